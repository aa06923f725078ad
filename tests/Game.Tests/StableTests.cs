/*
 * Tests the main menu's stable: one stall per saved horse built from its configuration's colours
 * and sprite IDs, tapping stalls and doors, renaming, buying a random horse with tokens,
 * rebuilding after results or reloads, and fallbacks for bad configuration data. StartStable
 * assembles the scene the menu would hold. It builds a Stall prefab with a horse, door and mane
 * spawn point, a Mane prefab, the stable doors view with its list parent, the stable control with
 * a SaveGirl, and the random horse button. Each object is built inactive, filled and then
 * activated, and Host.Run(2) lets the mediators attach before the Scene record is returned.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using WelbeVel.HorseBraiding.SaveLoad;
using WelbeVel.Modules.MiniGames.Config;
using Xunit;

public class StableTests
{
    // The main menu's stable as its scene would hold it, built under the MainMenu root after the start.
    class Scene
    {
        public Transform List;
        public CanvasGroup Options;
        public StableDoorsMediator Doors;
        public StableControlMediator Control;
        public RandomHorseView Random;

        /// <summary>
        /// Stalls are looked up on each access, so the array reflects stalls added or removed since
        /// the last read.
        /// </summary>
        public Stable[] Stalls { get { return List.GetComponentsInChildren<Stable>(); } }
    }

    static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform);
        return go;
    }

    /// <summary>
    /// Images start disabled so a test can tell which ones the horse setup turned on.
    /// </summary>
    static Image Hidden(GameObject parent, string name)
    {
        Image image = Child(parent, name).AddComponent<Image>();
        image.enabled = false;
        return image;
    }

    static Scene StartStable()
    {
        TestGame.StartToMenu();
        GameObject menu = Host.Roots["MainMenu"];
        var scene = new Scene();

        // The doors view is expected to copy this prefab once per horse, so every field set here
        // appears in each stall.
        GameObject stall = Engine.Prefab("Stall");
        Stable stable = stall.AddComponent<Stable>();
        stable._button = Child(stall, "ShowOptions").AddComponent<Button>();
        stable._maneSpawnPoint = Child(stall, "ManeSpawn");
        GameObject horseObj = Child(stall, "Horse");
        HorsePrefab horse = horseObj.AddComponent<HorsePrefab>();
        Engine.Set(horse, "_bodyImages", new[] { Child(horseObj, "Body").AddComponent<Image>() });
        // The horse has no mane images; hair colour is checked on the Mane prefab's image under
        // the mane spawn point instead.
        Engine.Set(horse, "_maneImages", new Image[0]);
        Engine.Set(horse, "_markingsImageHead", Hidden(horseObj, "MarkingsHead"));
        Engine.Set(horse, "_markingsImageBody", Hidden(horseObj, "MarkingsBody"));
        Engine.Set(horse, "_spotsImageHead", Hidden(horseObj, "SpotsHead"));
        Engine.Set(horse, "_spotsImageBody", Hidden(horseObj, "SpotsBody"));
        Engine.Set(horse, "_nameText", Child(horseObj, "Name").AddComponent<InputField>());
        Engine.Set(stable, "m_horsePrefab", horse);
        GameObject doorObj = Child(stall, "Door");
        StableDoor door = doorObj.AddComponent<StableDoor>();
        Engine.Set(door, "_button", doorObj.AddComponent<Button>());
        Engine.Set(door, "_image", doorObj.AddComponent<Image>());

        GameObject mane = Engine.Prefab("Mane");
        Engine.Set(mane.AddComponent<Mane>(), "_maneImages", new[] { Child(mane, "Hair").AddComponent<Image>() });

        GameObject doors = Child(menu, "Stable");
        doors.SetActive(false);
        // The Mane prefab held here is what the test expects to find spawned at each stall's mane
        // spawn point.
        doors.AddComponent<ManeContainer>().manes = new[] { mane };
        scene.List = Child(doors, "List").transform;
        scene.Options = Child(menu, "Options").AddComponent<CanvasGroup>();
        // The options start hidden; tapping a stall is expected to raise alpha to 1.
        scene.Options.alpha = 0;
        StableDoorsView view = doors.AddComponent<StableDoorsView>();
        Engine.Set(view, "StablePrefab", stall);
        Engine.Set(view, "_maneContainer", doors.GetComponent<ManeContainer>());
        Engine.Set(view, "_stableListParent", scene.List);
        Engine.Set(view, "_options", scene.Options);
        Engine.Set(view, "_buttonSound", doors.AddComponent<AudioSource>());
        doors.SetActive(true);

        GameObject control = Child(menu, "StableControl");
        control.SetActive(false);
        SaveGirl girl = control.AddComponent<SaveGirl>();
        // Both fields are given values so neither is null when the control view wakes.
        girl._catagories = new List<Catagory>();
        girl._startGirl = new Girl();
        control.AddComponent<StableControlView>()._girl = girl;
        control.SetActive(true);

        GameObject random = Child(menu, "RandomHorse");
        random.SetActive(false);
        scene.Random = random.AddComponent<RandomHorseView>();
        scene.Random._button = random.AddComponent<Button>();
        scene.Random._text = Child(random, "Tokens").AddComponent<Text>();
        scene.Random._horseNotification = Child(random, "HorseNotification");
        scene.Random._showTokenNotification = Child(random, "TokenNotification");
        // Both notifications start inactive so a test can see which one a click shows.
        scene.Random._horseNotification.SetActive(false);
        scene.Random._showTokenNotification.SetActive(false);
        random.SetActive(true);

        Host.Run(2);
        // The mediators are read only after the host runs, which is when the test expects them to
        // exist.
        scene.Doors = doors.GetComponent<StableDoorsMediator>();
        scene.Control = control.GetComponent<StableControlMediator>();
        return scene;
    }

    /// <summary>
    /// ColorUtility needs the leading #. The parse result is not checked, so every expected value
    /// passed here must be valid hex.
    /// </summary>
    static Color Hex(string hex)
    {
        Color color;
        ColorUtility.TryParseHtmlString("#" + hex, out color);
        return color;
    }

    [Fact]
    public void TheMenuBuildsOneStallPerSavedHorseFromItsConfiguration()
    {
        Scene scene = StartStable();

        Stable[] stalls = scene.Stalls;
        Assert.Equal(2, stalls.Length);
        // Each row holds the name, the body hex and the mane hex for horses 0 and 1. Sprite names
        // below add the horse index, so the first horse expects MarkingsHead0.
        var expected = new[] { new[] { "Star", "f2e6d8", "e8c07a" }, new[] { "Luna", "8b5a2b", "1a1a1a" } };
        for (int i = 0; i < 2; i++)
        {
            HorsePrefab horse = stalls[i].Prefab;
            Image[] images = horse.GetComponentsInChildren<Image>();
            Image hair = stalls[i]._maneSpawnPoint.GetComponentInChildren<Image>();
            Assert.Same(Persistance.HorseList[i], horse.HorseBase);
            // The rename test shows horse 1's saved name is empty, yet its stall shows Luna, so
            // the name text is expected to fall back to the configuration's HorseName.
            Assert.Equal(expected[i][0], horse.NameText.text);
            Assert.Equal(Hex(expected[i][1]), images.First(x => x.name == "Body").color);
            Assert.Equal(Hex(expected[i][2]), hair.color);
            foreach (string part in new[] { "MarkingsHead", "MarkingsBody", "SpotsHead", "SpotsBody" })
            {
                Image image = images.First(x => x.name == part);
                Assert.True(image.enabled, part);
                Assert.Equal(part + i, image.sprite.name);
            }
            Assert.Equal("Door" + i, stalls[i].GetComponentInChildren<StableDoor>().GetComponent<Image>().sprite.name);
        }
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void TappingAStallMakesItsHorseCurrentAndItsDoorSetsTheOptionType()
    {
        Scene scene = StartStable();
        Stable stall = scene.Stalls[1];

        Assert.True(Pointer.Click(stall._button.gameObject));

        Assert.Same(Persistance.HorseList[1], Persistance.GetCurrentHorse());
        Assert.Equal(1f, scene.Options.alpha);
        Assert.True(scene.Options.blocksRaycasts && scene.Options.interactable);

        Assert.True(Pointer.Click(stall.GetComponentInChildren<StableDoor>().gameObject));
        // The door click on stall 1 is expected to make the color ID factory map Body to Body1,
        // matching that stall's index.
        Assert.Equal("Body1", ((HorseColorIDFactory)scene.Doors._colorIDFactory).GetColorID("Body"));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void EditingAStallsNameSavesIt()
    {
        Scene scene = StartStable();

        // onEndEdit is invoked directly with the new name. LoadGame then reads the save back to
        // show the name was written to the file, not only held in memory.
        scene.Stalls[0].Prefab.NameText.onEndEdit.Invoke("Blaze");

        Assert.True(Persistance.LoadGame());
        // Horse 1 was never named, so it reads back as an empty string.
        Assert.Equal(new[] { "Blaze", "" }, Persistance.HorseList.Select(h => h.GetName()));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void TheRandomHorseCostsItsTokensAndIsRefusedWithoutThem()
    {
        Scene scene = StartStable();
        // With 4 tokens and a cost of 3, one purchase leaves 1 token and a second purchase is
        // refused.
        Persistance.AddTokens(4);

        Assert.True(Pointer.Click(scene.Random._button.gameObject));

        Assert.Equal(1, Persistance.GetTokens());
        Assert.Equal("1", scene.Random._text.text);
        Assert.True(scene.Random._horseNotification.activeSelf);
        // The new horse's stall is appended as the third, at index 2.
        Assert.Equal(3, scene.Stalls.Length);
        Assert.Same(Persistance.HorseList[2], scene.Stalls[2].Prefab.HorseBase);
        // Loading the save back shows the new horse was written to the file.
        Assert.True(Persistance.LoadGame());
        Assert.Equal(3, Persistance.HorseList.Count);

        Assert.True(Pointer.Click(scene.Random._button.gameObject));

        // The refused purchase keeps the balance at 1 and shows the token notification instead of
        // adding a horse.
        Assert.Equal(1, Persistance.GetTokens());
        Assert.True(scene.Random._showTokenNotification.activeSelf);
        Assert.Equal(3, Persistance.HorseList.Count);
        Assert.Equal(3, scene.Stalls.Length);
        Assert.Empty(Engine.Exceptions);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void AResultOrAReloadLeavesOneStallPerHorse(bool reload)
    {
        Scene scene = StartStable();

        // The signal runs twice, and the test expects the stalls to be rebuilt each time rather
        // than added to, leaving exactly IDs 0 and 1.
        for (int i = 0; i < 2; i++)
        {
            if (reload)
                scene.Control._reloadMainMenuSignal.Dispatch();
            else
                scene.Control._submitResultSignal.Dispatch(new Result("Spa", 1f));
            Host.Run(1);
        }

        Assert.Equal(new[] { 0, 1 }, scene.Stalls.Select(s => s.Prefab.HorseBase.GetID()));

        // Once the stable control is gone, the signals build no stalls through it.
        Object.Destroy(scene.Control.gameObject);
        Host.Run(1);
        scene.Control._reloadMainMenuSignal.Dispatch();
        scene.Control._submitResultSignal.Dispatch(new Result("Spa", 1f));
        Host.Run(1);
        // The list ends empty: the earlier stalls are gone and no new ones are built.
        Assert.Empty(scene.Stalls);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void AnUnparsedColourIsWhiteAndEmptyMarkingOrSpotIDsAreSkipped()
    {
        Scene scene = StartStable();
        // The repository is a static member of HorseFactory, so editing entry 3 changes what the
        // next stall build reads.
        HorseConfiguration config = HorseFactory._configurationRepository.Get("3");
        config.BodyColor = "not a colour";
        config.MarkingsHeadImageID = "";
        config.SpotsBodyImageID = "";
        var horse = new Horse();
        horse.SetID(3);
        // The horse is added to Persistance before the signal, so its stall becomes the third one,
        // at index 2.
        Persistance.AddHorse(horse);

        scene.Doors._createNewStableSignal.Dispatch(horse);

        Image[] images = scene.Stalls[2].Prefab.GetComponentsInChildren<Image>();
        // The text "not a colour" fails to parse, and the body falls back to white.
        Assert.Equal(Color.white, images.First(x => x.name == "Body").color);
        // The check also covers MarkingsBody and SpotsHead, which this test leaves as configured
        // for ID 3, so they must stay hidden as well.
        Assert.DoesNotContain(images, x => x.name != "Body" && x.enabled);
        Assert.Equal("Cinnamon", scene.Stalls[2].Prefab.NameText.text);
        Assert.Empty(Engine.Exceptions);
    }
}
