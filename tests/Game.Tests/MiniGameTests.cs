/*
 * Tests the Spa mini-game's states, objectives and actions, and the result screen and rate prompt
 * that follow a game. StartSpa loads the Spa scene additively over the menu. State, Objective and
 * TimerObjective then build each state inactive, with a StateModel whose marker object shows once
 * the state completes, and attach trigger-driven objectives before the test activates the state.
 * Contact sends 2D trigger enter and exit messages, Input.SetTouch feeds swipes and Engine.Step
 * advances frames, so timer outcomes depend on how many steps run. Result screens sit on the
 * MainMenu root, and currency and experience come from the first context's binder.
 */
using Assets.PrinsesCastleStory.Scripts.Modules.MiniGames.Common;
using Assets.PrinsesCastleStory.Scripts.Modules.MiniGames.Spa.Config;
using Assets.PrinsesCastleStory.Scripts.Modules.MiniGames.Spa.Views;
using Assets.PrinsesCastleStory.Scripts.Modules.Objectives.Views;
using strange.extensions.context.impl;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using WelbeVel.Modules.MiniGames.Config;
using WelbeVel.Modules.MiniGames.Models;
using WelbeVel.Modules.MiniGames.Views;
using WelbeVel.Modules.Objectives.Views;
using WelbeVel.Modules.PersistantData.Config;
using WelbeVel.Rateme;
using Xunit;

public class MiniGameTests
{
    // The menu up, then the Spa scene requested as the menu's Spa button does.
    static GameObject StartSpa()
    {
        // One Engine.Step after LoadLevelAdditive is expected to be enough for the Spa root to
        // appear in Host.Roots.
        TestGame.StartToMenu();
        Application.LoadLevelAdditive("Spa");
        Engine.Step();
        return Host.Roots["Spa"];
    }

    /// <summary>
    /// The active flag is set before parenting. With false, components added later stay asleep
    /// until the test activates the object.
    /// </summary>
    static GameObject Child(GameObject parent, string name, bool active = true)
    {
        var go = new GameObject(name);
        go.SetActive(active);
        go.transform.SetParent(parent.transform);
        return go;
    }

    // An inactive Spa state whose marker object shows once the state is completed.
    static SpaStateView State(GameObject root, out GameObject marker)
    {
        // The state object is created inactive so that _stateModel is set before the view wakes.
        // The marker is created active, and the test expects the state to hide it when it wakes
        // and show it again on completion.
        GameObject go = Child(root, "State", false);
        marker = Child(go, "Done");
        var model = new StateModel();
        Engine.Set(model, "_objects", new[] { marker });
        var state = go.AddComponent<SpaStateView>();
        Engine.Set(state, "_stateModel", model);
        return state;
    }

    // An objective on the state: a 2D trigger driving the action T.
    static T Objective<T>(SpaStateView state, string name = "Objective") where T : BaseActionView
    {
        // The objective object is active, but under a still inactive state, so none of these
        // components wake until the state is activated.
        GameObject go = Child(state.gameObject, name);
        var helper = go.AddComponent<BaseTriggerHelper>();
        go.AddComponent<Trigger2DView>().Helper = helper;
        T action = go.AddComponent<T>();
        go.AddComponent<BaseObjectiveView>();
        return action;
    }

    static GameObject TimerObjective(SpaStateView state, float seconds)
    {
        TimerActionView timer = Objective<TimerActionView>(state);
        // Timer is in seconds. Across these tests, 30 held steps alone do not finish a 1-second
        // timer, but 70 do.
        timer.Timer = seconds;
        return timer.gameObject;
    }

    static T Button<T>(GameObject root, string name) where T : Component
    {
        // Created inactive so a test can set private fields such as _step before the view wakes.
        GameObject go = Child(root, name, false);
        go.AddComponent<Button>();
        T view = go.AddComponent<T>();
        return view;
    }

    /// <summary>
    /// Placed under MainMenu rather than the Spa root, so the result shows on the menu. _maxPlays
    /// is set before activation, and the rate-prompt test below relies on it.
    /// </summary>
    static MiniGameResultView ResultScreen(int maxPlays, out GameObject screen, out Text xp, out Text gold)
    {
        GameObject go = Child(Host.Roots["MainMenu"], "Result", false);
        screen = Child(go, "Screen", false);
        xp = Child(go, "Xp").AddComponent<Text>();
        gold = Child(go, "Gold").AddComponent<Text>();
        var view = go.AddComponent<MiniGameResultView>();
        Engine.Set(view, "_screen", screen);
        Engine.Set(view, "_closeButton", Child(go, "Close").AddComponent<Button>());
        Engine.Set(view, "_xpText", xp);
        Engine.Set(view, "_goldText", gold);
        Engine.Set(view, "_maxPlays", maxPlays);
        go.SetActive(true);
        return view;
    }

    static void Contact(GameObject objective, bool enter)
    {
        // Each call creates a new Finger object with a Collider2D to act as the other party of the
        // trigger message.
        Engine.Send(objective, enter ? "OnTriggerEnter2D" : "OnTriggerExit2D", new GameObject("Finger").AddComponent<Collider2D>());
    }

    [Fact]
    public void TriggerAndTimerStateCompletesOnceAfterTheContactIsHeldForTheTimer()
    {
        GameObject root = StartSpa();
        SpaStateView state = State(root, out GameObject marker);
        GameObject objective = TimerObjective(state, 1f);
        state.gameObject.SetActive(true);
        int completions = 0;
        state.OnCompleted += s => completions++;
        Assert.False(marker.activeSelf);

        Contact(objective, true);
        // The 36 steps of this first contact count toward the timer. Completion comes after only
        // 30 more steps in the second contact, and the reset test shows 30 steps alone are not
        // enough, so held time adds up across contacts.
        Engine.Steps(36);
        Contact(objective, false);
        // Sixty steps without contact leave the state incomplete, so time runs only while contact
        // is held.
        Engine.Steps(60);
        Assert.False(marker.activeSelf);

        Contact(objective, true);
        Engine.Steps(30);
        Assert.True(marker.activeSelf);
        Assert.Equal(1, completions);

        // A later completion of the same objective does not notify the completed state again.
        Contact(objective, false);
        Contact(objective, true);
        Engine.Steps(2);
        Assert.Equal(1, completions);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void EndingTheGameShowsTheResultOnTheMenuAndCreditsGoldAndXp()
    {
        GameObject root = StartSpa();
        ResultScreen(100, out GameObject screen, out Text xp, out Text gold);
        // The starting gold and XP are recorded so the credit can be checked as a difference.
        var currency = MVCSContext.firstContext.injectionBinder.GetInstance<ICurrency>();
        var experience = MVCSContext.firstContext.injectionBinder.GetInstance<IExperience>();
        int gold0 = currency.Amount, xp0 = experience.EXP;

        // Two steps; the first completes by a button trigger on a button action.
        SpaStateView first = State(root, out GameObject done);
        GameObject objective = Child(first.gameObject, "Objective");
        Button press = objective.AddComponent<Button>();
        // TriggerButtonView watches the Button on the same object, so a click on the objective is
        // what fires it.
        objective.AddComponent<TriggerButtonView>().helpers = new[] { press };
        objective.AddComponent<ButtonActionView>();
        objective.AddComponent<BaseObjectiveView>();
        // The second state's timer is never contacted, so only one of the two states is done when
        // the game ends.
        SpaStateView second = State(root, out _);
        TimerObjective(second, 1f);
        first.gameObject.SetActive(true);

        GameObject game = Child(root, "Game", false);
        var miniGame = game.AddComponent<BaseMiniGameView>();
        Engine.Set(miniGame, "_miniGameName", MiniGameName.Spa);
        Engine.Set(miniGame, "_states", new BaseStateView[] { first, second });
        game.SetActive(true);
        // The next button's _step is 1, and a click is expected to hide the first state and show
        // the second.
        var next = Button<SwitchStateButtonView>(root, "Next");
        Engine.Set(next, "_step", 1);
        next.gameObject.SetActive(true);
        var end = Button<EndMiniGameButtonView>(root, "End");
        end.gameObject.SetActive(true);

        Pointer.Click(objective);
        Assert.True(done.activeSelf);
        Pointer.Click(next.gameObject);
        Assert.False(first.gameObject.activeSelf);
        Assert.True(second.gameObject.activeSelf);

        Pointer.Click(end.gameObject);
        // One step after the end click is expected to show the result and credit the rewards.
        // Worked: half of 100 XP is 50, and half of 50 gold is 25.
        Engine.Step();

        // One of two steps done: half of the maxima (100 XP, 50 gold).
        Assert.True(screen.activeSelf);
        Assert.Equal("Xp : 50", xp.text);
        Assert.Equal("Gold : 25", gold.text);
        Assert.Equal(gold0 + 25, currency.Amount);
        Assert.Equal(xp0 + 50, experience.EXP);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void ResetButtonReturnsToTheFirstStepAndTheStepMustBeDoneAgain()
    {
        GameObject root = StartSpa();
        SpaStateView first = State(root, out GameObject done);
        GameObject objective = TimerObjective(first, 1f);
        SpaStateView second = State(root, out _);
        first.gameObject.SetActive(true);
        GameObject game = Child(root, "Game", false);
        Engine.Set(game.AddComponent<BaseMiniGameView>(), "_states", new BaseStateView[] { first, second });
        game.SetActive(true);
        var next = Button<SwitchStateButtonView>(root, "Next");
        Engine.Set(next, "_step", 1);
        next.gameObject.SetActive(true);
        var reset = Button<ResetMiniGameButtonView>(root, "Reset");
        reset.gameObject.SetActive(true);

        Contact(objective, true);
        // Seventy held steps finish the 1-second timer before the reset.
        Engine.Steps(70);
        Assert.True(done.activeSelf);
        Pointer.Click(next.gameObject);
        Assert.True(second.gameObject.activeSelf);

        // The reset is expected to reactivate the first state, deactivate the second and hide the
        // first state's marker again.
        Pointer.Click(reset.gameObject);
        Assert.True(first.gameObject.activeSelf);
        Assert.False(second.gameObject.activeSelf);
        Assert.False(done.activeSelf);

        // The timer starts over, and the state completes again.
        Contact(objective, false);
        Contact(objective, true);
        Engine.Steps(30);
        // Thirty steps alone leave it undone, so the 70 steps held before the reset were discarded
        // rather than carried over.
        Assert.False(done.activeSelf);
        Engine.Steps(40);
        Assert.True(done.activeSelf);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void ResettingTheStateStopsARunningTimerAndSwipeCheck()
    {
        GameObject root = StartSpa();
        SpaStateView state = State(root, out _);
        GameObject timer = TimerObjective(state, 1f);
        GameObject swipe = Objective<SwipeActionView>(state, "Swipe").gameObject;
        state.gameObject.SetActive(true);
        int timed = 0, swiped = 0;
        timer.GetComponent<BaseObjectiveView>().OnCompleted += o => timed++;
        swipe.GetComponent<BaseObjectiveView>().OnCompleted += o => swiped++;

        Contact(timer, true);
        Contact(swipe, true);
        Engine.Steps(30);
        // The signal is taken from the Spa root's own context, not the first context, and
        // Dispatch(true) triggers the reset.
        root.GetComponent<SpaRoot>().context.injectionBinder.GetInstance<ResetStateSignal>().Dispatch(true);

        // The stopped check misses a swipe, and the timer counts once from the next contact.
        Input.SetTouch(new Touch { deltaPosition = new Vector2(20f, 0f) });
        Engine.Step();
        Input.ClearTouches();
        Contact(timer, false);
        Contact(timer, true);
        // After the restart, 70 steps give exactly one completion. The 30 steps held before the
        // reset produced none and are not carried over.
        Engine.Steps(70);
        Assert.Equal(0, swiped);
        Assert.Equal(1, timed);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void ActionGroupCompletesItsListenerOnlyWhenEveryActionIsDone()
    {
        GameObject root = StartSpa();
        SpaStateView state = State(root, out GameObject done);
        // Each CollisionAction is expected to complete on a trigger entry from an object whose tag
        // equals _targetTag.
        CollisionAction Hit(string tag)
        {
            var action = Child(state.gameObject, "Hit " + tag).AddComponent<CollisionAction>();
            action._targetTag = tag;
            return action;
        }
        CollisionAction soap = Hit("Soap"), towel = Hit("Towel"), brush = Hit("Brush");
        // The third part moves once the brush hits, and counts as done then.
        GameObject tray = Child(state.gameObject, "Tray");
        var move = Child(state.gameObject, "Move").AddComponent<ChangeParentAction>();
        move._activationAction = brush;
        move._targetObject = tray;
        var group = Child(state.gameObject, "Group").AddComponent<ActionGroup>();
        // The group lists the soap, the towel and the move action, but not the brush. The brush
        // counts only through the move it activates.
        group._actionList = new EventAction[] { soap, towel, move };
        GameObject listener = Child(state.gameObject, "Listener");
        listener.AddComponent<ActionListenerView>()._action = group;
        listener.AddComponent<BaseObjectiveView>();
        state.gameObject.SetActive(true);

        void Touch(EventAction action, string tag)
        {
            var other = new GameObject(tag);
            other.tag = tag;
            Engine.Send(action.gameObject, "OnTriggerEnter2D", other.AddComponent<Collider2D>());
        }
        // The soap is touched by a Towel first, so a wrong tag must be ignored. After two of the
        // three parts, done is still off.
        Touch(soap, "Towel");
        Touch(soap, "Soap");
        Touch(towel, "Towel");
        Assert.False(done.activeSelf);
        Touch(brush, "Brush");
        Assert.Same(tray.transform, move.transform.parent);
        Assert.True(done.activeSelf);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void RatemeShowsOnEveryMaxPlaysthResultUnlessDisabled()
    {
        StartSpa();
        // With maxPlays 3, the prompt is expected on the third result, not on the first two.
        ResultScreen(3, out _, out _, out _);
        var submit = MVCSContext.firstContext.injectionBinder.GetInstance<SubmitResultSignal>();
        // ShownCount is read as a baseline because the handler is a static instance whose count
        // can carry over from earlier tests.
        int shown = RatemeHandler.Instance.ShownCount;

        submit.Dispatch(new Result("Spa", 1f));
        submit.Dispatch(new Result("Spa", 1f));
        Assert.Equal(shown, RatemeHandler.Instance.ShownCount);
        submit.Dispatch(new Result("Spa", 1f));
        Assert.Equal(shown + 1, RatemeHandler.Instance.ShownCount);

        // With the disabled key set, three more results reach the sixth result, the next multiple
        // of 3, yet no prompt is shown.
        PlayerPrefs.SetInt(RatemeHandler.DisabledKey, 1);
        for (int i = 0; i < 3; i++) submit.Dispatch(new Result("Spa", 1f));
        Assert.Equal(shown + 1, RatemeHandler.Instance.ShownCount);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void SwipeAnimationCompletesOnceWhenTheClipEndsUnderAHeldFinger()
    {
        GameObject root = StartSpa();
        SpaStateView state = State(root, out GameObject done);
        var action = Objective<SwipeAnimationActionView>(state);
        GameObject objective = action.gameObject;
        action._anim = objective.AddComponent<Animator>();
        // With _speed 3 and _maxSpeed 1, the test expects the clip to end within 90 held steps and
        // the animator to be stopped at speed 0 afterwards.
        action._speed = 3f;
        action._maxSpeed = 1f;
        state.gameObject.SetActive(true);
        int completions = 0;
        objective.GetComponent<BaseObjectiveView>().OnCompleted += o => completions++;

        // The touch is set before the contact, so the finger is already moving when the objective
        // is entered.
        Input.SetTouch(new Touch { deltaPosition = new Vector2(20f, 0f) });
        Contact(objective, true);
        Engine.Steps(90);
        Input.ClearTouches();

        Assert.True(done.activeSelf);
        Assert.Equal(1, completions);
        Assert.Equal(0f, action._anim.speed);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void SwipeActionCountsTheSwipeLengthAndTimesOut()
    {
        GameObject root = StartSpa();
        SpaStateView state = State(root, out GameObject done);
        var action = Objective<SwipeActionView>(state);
        // A delta of (20, -20) points the same diagonal way as the desired (1, -1).
        action._desiredSwipe = new Vector2(1f, -1f);
        GameObject objective = action.gameObject;
        state.gameObject.SetActive(true);
        var swipe = new Touch { deltaPosition = new Vector2(20f, -20f) };

        // No swipe within the check's time: a later swipe does not count.
        Contact(objective, true);
        // Each of the 101 steps advances one second, more than 100 seconds in all, which runs past
        // the check's time window.
        for (int i = 0; i < 101; i++) Engine.Step(1f);
        Input.SetTouch(swipe);
        Engine.Step();
        Assert.False(done.activeSelf);

        // A diagonal swipe (x = -y) is long enough.
        Input.ClearTouches();
        // Exiting and re-entering starts a new check, and a swipe in the very next step completes
        // it.
        Contact(objective, false);
        Contact(objective, true);
        Input.SetTouch(swipe);
        Engine.Step();
        Assert.True(done.activeSelf);
        Assert.Empty(Engine.Exceptions);
    }
}
