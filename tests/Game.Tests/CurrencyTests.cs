/*
 * Checks the currency, experience and in-app purchase views on a started game. View builds a
 * component under a scene root with its fields set before activation, and Gold reads the amount
 * through the mediator on the handler's object. The tests cover gold clamped between 0 and 999999
 * and restored in a new run, level-ups from gained experience, and paid packs adding coins only
 * for a known product.
 */
using UnityEngine;
using WelbeVel.Modules.Debugging.Views;
using WelbeVel.Modules.IAP.Views;
using WelbeVel.Modules.PersistantData.Config;
using Xunit;

public class CurrencyTests
{
    /// <summary>A view built under a scene's root, its serialized fields set before it wakes.</summary>
    static T View<T>(string scene, params (string field, object value)[] fields) where T : Component
    {
        var go = new GameObject(typeof(T).Name);
        go.transform.SetParent(Host.Roots[scene].transform);
        go.SetActive(false);
        T view = go.AddComponent<T>();
        foreach (var (field, value) in fields)
            Engine.Set(view, field, value);
        go.SetActive(true);
        return view;
    }

    static int Gold(CurrencyHandlerView view)
    {
        // CurrencyHandlerMediator, found on the view's own object, holds the currency whose amount
        // is read.
        return view.GetComponent<CurrencyHandlerMediator>()._currency.Amount;
    }

    [Fact]
    public void GoldStaysWithinItsBoundsAndIsKeptForTheNextRun()
    {
        TestGame.StartToMenu();
        AddCurrencyView add = View<AddCurrencyView>("MainMenu");
        DebugCurrencyView debug = View<DebugCurrencyView>("Debugging", ("_amount", 300));

        // 200 minus the debug amount of 300 stops at 0 instead of going negative.
        add.AddCurrency(200);
        debug.SubtractCurrency();
        Assert.Equal(0, add._currency.Amount);
        // 999990 plus 300 is capped at 999999; subtracting 300 then gives 999699.
        add.AddCurrency(999990);
        debug.AddCurrency();
        Assert.Equal(999999, add._currency.Amount);
        debug.SubtractCurrency();
        Assert.Equal(999699, add._currency.Amount);

        // The next run: a fresh engine on the same save folder, whose player prefs file is read again.
        Engine.Reset();
        // The key is gone from memory after the reset, so only the file can bring the amount back.
        Assert.False(PlayerPrefs.HasKey(Currency.KeyPrefix + add._currency.Name));
        Host.Start(TestGame.SaveFolder);
        Host.Run();
        // Clicking start reaches the main menu, where a new view reads the restored amount.
        UnityEngine.EventSystems.Pointer.Click(Host.StartButton.gameObject);
        Host.Run();

        Assert.Equal(999699, View<AddCurrencyView>("MainMenu")._currency.Amount);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void ExperiencePastTheThresholdRaisesTheLevelAndAnnouncesIt()
    {
        TestGame.Start();
        // Each Add gives 60: the first total of 60 stays at level 1, and 120 passes the threshold
        // of 100 for level 2, firing OnLevelUp once, with the next level at 200.
        DebugExperienceView debug = View<DebugExperienceView>("Debugging", ("_amount", 60));
        IExperience experience = debug.GetComponent<DebugExperienceMediator>()._experience;
        int levelUps = 0;
        experience.OnLevelUp += () => levelUps++;

        debug.Add();
        Assert.Equal(1, debug._currentLevel);
        Assert.Equal(0, levelUps);
        debug.Add();

        Assert.Equal(2, debug._currentLevel);
        Assert.Equal(120, debug._currentExp);
        Assert.Equal(100, debug._xpLastLevel);
        Assert.Equal(200, debug._xpNextLevel);
        Assert.Equal(1, levelUps);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void APaidPackAddsItsCoinsThroughTheIAPContext()
    {
        TestGame.Start();
        CurrencyHandlerView handler = View<CurrencyHandlerView>("IAP");

        // The coins_medium product adds 500 coins; an unknown product id adds nothing.
        InAppBilling.ReportPaid("coins_medium");
        Assert.Equal(500, Gold(handler));
        InAppBilling.ReportPaid("coins_unknown");

        Assert.Equal(500, Gold(handler));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void WithTheBillingLeftAsItIsNoCoinsAreAdded()
    {
        TestGame.StartToMenu();
        CurrencyHandlerView handler = View<CurrencyHandlerView>("IAP");
        // With no ReportPaid call, a run of the host leaves gold at 0.
        Host.Run();

        Assert.Equal(0, Gold(handler));
        Assert.Empty(Engine.Exceptions);
    }
}
