/*
 * Exercises the mini-game animation components in a simulated engine. Each test resets game state,
 * builds components through Build so their serialized fields are filled before the object wakes,
 * then advances time with Engine.Step or Engine.Steps and checks events, transforms, alphas and
 * sprites. The tests cover a chained collection of scale animations, timing when the update
 * interval is coarser than the frame, canvas group fades, sprite sheet looping and ping-pong,
 * particle and texture effects, the version and colour views, and a random name generator. Each
 * test other than the name generator's ends by asserting that the engine recorded no exceptions.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.PrinsesCastleStory.Scripts.Modules.MiniGames.Common;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AnimationToolTests
{
    // An inactive object with the component added and its fields set, then activated.
    static T Build<T>(string name, params (string field, object value)[] fields) where T : Component
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        // Every built object gets an Image, so the sprite sheet, colour and texture tests can read
        // one with GetComponent; the texture test checks that re-enabling does not add a second
        // one.
        go.AddComponent<Image>();
        T component = go.AddComponent<T>();
        foreach (var (field, value) in fields)
            Engine.Set(component, field, value);
        // Activating here runs the component's enable logic with the fields already in place.
        go.SetActive(true);
        return component;
    }

    [Fact]
    public void CollectionOfThreeScaleAnimationsPlaysThemInTurnAndEndsOnce()
    {
        TestGame.Clean();
        // Three scale animations that each grow to 2 on every axis; they start at the default
        // scale of 1, which the check after the reset relies on.
        ScaleAnimation[] scales = Enumerable.Range(0, 3).Select(i => Build<ScaleAnimation>("Scale" + i, ("_targetScale", new Vector3(2f, 2f, 2f)))).ToArray();
        // A fourth object has no animation: reset skips its slot.
        GameObject[] objects = scales.Select(s => s.gameObject).Append(new GameObject("Plain")).ToArray();
        CollectionAnimations collection = Build<CollectionAnimations>("Collection", ("_animationObjects", objects));
        List<int> order = new List<int>();
        int ends = 0;
        float lastScaleAtEnd = 0f;
        // FindIndex records which scale is animating when each start fires; since at most one runs
        // at a time, this gives the play order.
        collection.OnAnimationStarted += () => order.Add(System.Array.FindIndex(scales, s => s.IsAnimating));
        collection.OnTotalAnimationCompleted += () => { ends++; lastScaleAtEnd = scales[2].transform.localScale.x; };

        // As a popup's Show does: reset, then init.
        collection.ResetAnimations();
        collection.Init(3, 0.25f);
        // 120 steps of 0.05 s give 6 simulated seconds, and the per-frame check holds that the
        // animations never overlap.
        for (int frame = 0; frame < 120; frame++)
        {
            Engine.Step(0.05f);
            Assert.True(scales.Count(s => s.IsAnimating) <= 1);
        }

        // The scales started in order 0, 1, 2, the total completion fired once, and the last scale
        // had already reached its target of 2 when it did.
        Assert.Equal(new[] { 0, 1, 2 }, order);
        Assert.Equal(1, ends);
        Assert.Equal(2f, lastScaleAtEnd);

        // A reset during a run ends it without a completion.
        int completions = 0;
        // Subscribed only now, so completions from the first run are not counted.
        collection.OnAnimationCompleted += () => completions++;
        collection.ResetAnimations();
        collection.Init(3, 0.25f);
        // Two 0.05 s steps let the second run begin before the next reset cuts it off.
        Engine.Steps(2, 0.05f);
        collection.ResetAnimations();
        Engine.Steps(40, 0.05f);
        Assert.Equal(0, completions);
        // The reset returns the first animation to its starting scale of 1.
        Assert.Equal(1f, scales[0].transform.localScale.x);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void AnimationThatUpdatesLessOftenThanEachFrameStillLastsItsTime()
    {
        TestGame.Clean();
        ScaleAnimation scale = Build<ScaleAnimation>("Scale", ("_targetScale", new Vector3(2f, 2f, 2f)));
        int completions = 0;
        scale.OnCompleted += () => completions++;

        // One second long, with 0.1 as the second argument; the test name treats that as an update
        // interval coarser than the 0.02 s frame.
        scale.StartAnimation(1f, 0.1f);
        // 45 frames of 0.02 s reach 0.9 s, short of the 1 s duration, so no completion has fired
        // yet.
        Engine.Steps(45, 0.02f);
        Assert.Equal(0, completions);
        // 15 more frames reach 1.2 s, past the duration: exactly one completion, with the scale
        // landing on its target of 2.
        Engine.Steps(15, 0.02f);

        Assert.Equal(1, completions);
        Assert.Equal(2f, scale.transform.localScale.x);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void CanvasHandlerDisableFadesTheGroupOutAndStopsInput()
    {
        TestGame.Clean();
        CanvasGroup group = new GameObject("Panel").AddComponent<CanvasGroup>();
        CanvasHandler handler = Build<CanvasHandler>("Handler", ("_canvas", group), ("_animationTime", 1f));
        int completions = 0;
        handler.OnCompleted += () => completions++;

        handler.Enable();
        Engine.Steps(4, 0.1f);
        // Stopping mid-fade freezes alpha and suppresses the completion event; twenty further
        // steps change neither.
        handler.StopAnimation();
        float stoppedAlpha = group.alpha;
        Engine.Steps(20, 0.1f);
        Assert.Equal(stoppedAlpha, group.alpha);
        Assert.Equal(0, completions);

        handler.Enable();
        Engine.Steps(4, 0.1f);
        // Disable turns off interaction and raycast blocking immediately, before the fade has
        // finished.
        handler.Disable();
        Assert.False(group.interactable);
        Assert.False(group.blocksRaycasts);
        // Half a second into the 1 s fade, alpha is somewhere between 0.1 and 0.9; two seconds
        // later it is 0 and one completion has fired.
        Engine.Steps(5, 0.1f);
        Assert.InRange(group.alpha, 0.1f, 0.9f);
        Engine.Steps(20, 0.1f);
        Assert.Equal(0f, group.alpha);
        Assert.Equal(1, completions);
        Assert.Empty(Engine.Exceptions);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void LoopingSpriteSheetStepsFrameByFrameWithOneRun(bool pingPong)
    {
        TestGame.Clean();
        // Forty distinct sprites, so the index of the shown sprite identifies the frame.
        Sprite[] sheet = Enumerable.Range(0, 40).Select(i => new Sprite()).ToArray();
        AnimateSpriteSheet animation = Build<AnimateSpriteSheet>("Sheet", ("_sheet", sheet), ("_loop", true), ("_pingPong", pingPong));
        Image image = animation.GetComponent<Image>();
        image.sprite = sheet[0];
        int starts = 0, ends = 0, last = 0;
        List<int>[] moves = { new List<int>(), new List<int>(), new List<int>() };
        // Records each sprite change in the current pass's list: +1 when the index moved one
        // forward modulo 40, else -1. For example, 39 to 0 gives (0 - 39 + 40) % 40 = 1, so it
        // counts as forward, while 1 to 0 gives 39, so it counts as backward. Changes after the
        // third completion are ignored.
        void Track()
        {
            int now = System.Array.IndexOf(sheet, image.sprite);
            if (now != last && ends < 3) moves[ends].Add((now - last + 40) % 40 == 1 ? 1 : -1);
            last = now;
        }
        animation.OnStarted += () => starts++;
        List<int> turns = new List<int>();
        // Track runs first so a sprite set during completion is recorded before ends advances;
        // turns keeps the index shown at each completion.
        animation.OnCompleted += () => { Track(); turns.Add(last); ends++; };

        animation.StartAnimation(1f);
        // 610 steps of 0.005 s make 3.05 s: three one-second passes plus the start of a fourth,
        // which accounts for starts being one more than ends.
        for (int frame = 0; frame < 610; frame++)
        {
            Engine.Step(0.005f);
            Track();
        }

        // Three passes of a second, one run each, a step for each fortieth of a pass.
        Assert.Equal(3, ends);
        Assert.Equal(ends + 1, starts);
        for (int pass = 0; pass < 3; pass++)
        {
            // Each pass makes 39 or 40 moves depending on where frame boundaries fall; in
            // ping-pong mode the second pass runs backwards.
            Assert.InRange(moves[pass].Count, 39, 40);
            Assert.All(moves[pass], m => Assert.Equal(pingPong && pass == 1 ? -1 : 1, m));
        }
        // A ping-pong pass turns on the sprite at its own end, not on one from the other end.
        if (pingPong) Assert.Equal(new[] { 39, 0, 39 }, turns);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void SpriteSheetThatDoesNotLoopStepsAgainWhenStartedAfterOrDuringARun()
    {
        TestGame.Clean();
        // A four-sprite sheet without looping, so each run ends after its last sprite.
        Sprite[] sheet = Enumerable.Range(0, 4).Select(i => new Sprite()).ToArray();
        AnimateSpriteSheet animation = Build<AnimateSpriteSheet>("Sheet", ("_sheet", sheet));
        Image image = animation.GetComponent<Image>();
        int[] changes = new int[4];

        // The third run starts in the middle of the second.
        for (int run = 0; run < 4; run++)
        {
            animation.StartAnimation(1f);
            // The second run gets half the frames, so the third StartAnimation arrives while it is
            // still going; the second run's count is left unchecked.
            for (int frame = 0; frame < (run == 1 ? 40 : 80); frame++)
            {
                Sprite before = image.sprite;
                Engine.Step();
                if (image.sprite != before) changes[run]++;
            }
        }

        // Four steps a run, the last one only if the run's progress ends past 1.
        foreach (int run in new[] { 0, 2, 3 })
            Assert.InRange(changes[run], 3, 4);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void EffectComponentsKeepTheirOwnStateAcrossEnables()
    {
        TestGame.Clean();
        LoadTexture texture = Build<LoadTexture>("Texture", ("_textureLocation", "Texture"));
        // Disabling and re-enabling the texture loader must not leave a second Image behind.
        texture.gameObject.SetActive(false);
        texture.gameObject.SetActive(true);
        Assert.Single(texture.GetComponents<Image>());

        ParticleSystem system = new GameObject("Particles").AddComponent<ParticleSystem>();
        ParticleData data = new ParticleData();
        Engine.Set(data, "_particleSystem", system);
        // An entry without a particle system is skipped, and the next still gets the overrides.
        Build<ParticleCollection>("Collection", ("_overrideDuration", 2f), ("_particles", new[] { new ParticleData(), data }), ("_randomDuration", new Randomize()), ("_randomStartDelay", new Randomize()));
        // After one step the collection has applied the 2 s duration, put the system back to time
        // 0 and is playing it.
        Engine.Step();
        Assert.Equal(2f, system.main.duration);
        Assert.Equal(0f, system.time);
        Assert.True(system.isPlaying);

        // Show plays and keeps the particles; only Hide stops them and then destroys them.
        ChangeParticleState state = Build<ChangeParticleState>("State", ("_particles", new[] { system }), ("_destroyAfterDisabling", true));
        state.Show();
        Assert.True(system.isPlaying);
        // Show leaves the system alive across a step. After Hide the destruction takes effect on
        // the next step, where Unity's overloaded == reports the destroyed object as null.
        Engine.Step();
        Assert.False(system == null);
        state.Hide();
        Assert.False(system.isPlaying);
        Engine.Step();
        Assert.True(system == null);

        // With default fields the wobble leaves the local position at zero after 100 steps.
        WobbleAnimation wobble = Build<WobbleAnimation>("Wobble");
        Engine.Steps(100);
        Assert.Equal(Vector3.zero, wobble.transform.localPosition);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void TestVersionButtonsIncrementAndKeepEveryPart()
    {
        TestGame.Clean();
        TestVersion version = Build<TestVersion>("Version");
        Engine.Step();
        // Each IMGUI button is pressed by its label, with a step after each press so it is
        // handled.
        foreach (string button in new[] { "Add Build", "Add Release", "Switch Automatic", "Add Minor" })
        {
            GUILayout.Press(button);
            Engine.Step();
        }
        // Reads the four stored version parts, with -1 marking a missing key.
        int[] Stored() => new[] { "Major", "Minor", "Release", "Build" }.Select(p => PlayerPrefs.GetInt("Version_" + p, -1)).ToArray();
        // After Add Build, Add Release, Switch Automatic and Add Minor, the parts read major 0,
        // minor 1, release 0, build 0, so the earlier build and release increments did not survive
        // the minor one.
        Assert.Equal(new[] { 0, 1, 0, 0 }, Stored());

        // A new instance starts from the stored parts: one more Add Build gives build 1 while
        // minor stays 1.
        Object.Destroy(version.gameObject);
        Build<TestVersion>("Version");
        Engine.Step();
        GUILayout.Press("Add Build");
        Engine.Step();
        Assert.Equal(new[] { 0, 1, 0, 1 }, Stored());
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void TestColourTintsFromTheColourCodeOfItsId()
    {
        TestGame.Start();
        TestColour colour = Build<TestColour>("Colour");

        // The image tint must equal this parsed colour exactly; the test uses Start rather than
        // Clean.
        ColorUtility.TryParseHtmlString("#c8a27a", out Color expected);
        Assert.Equal(expected, colour.GetComponent<Image>().color);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void NameGeneratorRepeatsNoNameUntilAllAreUsed()
    {
        TestGame.Clean();
        // Six unique GUIDs, so any repeated draw would show up as a duplicate.
        string[] names = Enumerable.Range(0, 6).Select(i => System.Guid.NewGuid().ToString()).ToArray();
        NameGenerator generator = new NameGenerator(names);
        // A high retry limit for the generator's search for an unused name.
        generator.SetMaxRetries(1000);

        string[] given = Enumerable.Range(0, names.Length).Select(i => generator.ReturnRandomName()).ToArray();

        // The sorted sequences are compared, so the first six draws are a permutation of the
        // names.
        Assert.Equal(names.OrderBy(n => n), given.OrderBy(n => n));
        // A seventh draw, after all names have been used, still returns one of them.
        Assert.Contains(generator.ReturnRandomName(), names);
    }
}
