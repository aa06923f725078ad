/*
 * Tests three main-menu buttons: the Spa button loading the Spa scene with the chosen option's
 * items, the braiding button setting Persistance's current horse, and the purchase button
 * unlocking after a buy. Each test starts the game to the menu and builds the view's objects under
 * the MainMenu root while the view's object is inactive. It then fills the private fields with
 * Engine.Set, activates the object and runs the host so the mediators are in place before any
 * click. Clicks go through Pointer.Click, and scene state is read from Host.Roots and
 * Engine.LoadedScenes.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using WelbeVel.Data.Entities;
using WelbeVel.HorseBraiding.SaveLoad;
using WelbeVel.Modules.Database.Config;
using WelbeVel.Modules.Main.Views;
using WelbeVel.Modules.MainMenu.Views;
using Xunit;

public class MainMenuTests
{
    static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform);
        return go;
    }

    static Button NewButton(GameObject parent, string name)
    {
        return Child(parent, name).AddComponent<Button>();
    }

    /// <summary>
    /// Builds a Button on an object that also carries an Image, the form used for the three option
    /// buttons.
    /// </summary>
    static Button NewImageButton(GameObject parent, string name)
    {
        var go = Child(parent, name);
        go.AddComponent<Image>();
        return go.AddComponent<Button>();
    }

    /// <summary>
    /// Reads the item repository from the Database root's context, where the test expects the
    /// chosen option's items to end up after a mini-game loads.
    /// </summary>
    static IItemRepository ItemRepository()
    {
        return Host.Roots["Database"].GetComponent<DatabaseRoot>().context.injectionBinder.GetInstance<IItemRepository>();
    }

    [Fact]
    public void SpaButtonSecondOptionLoadsSpaWithThatOptionsItemsAndCloseButtonRemovesIt()
    {
        TestGame.StartToMenu();
        GameObject menu = Host.Roots["MainMenu"];
        var go = Child(menu, "SpaButton");
        // Kept inactive until every private field below is set, so the view does not wake with
        // null references.
        go.SetActive(false);
        var view = go.AddComponent<SpaMiniGameButtonView>();
        Button start = NewButton(menu, "Start");
        Button[] options = { NewImageButton(menu, "Option1"), NewImageButton(menu, "Option2"), NewImageButton(menu, "Option3") };
        var canvas = Child(menu, "Options").AddComponent<CanvasGroup>();
        Engine.Set(view, "_miniGameType", MiniGameType.Spa);
        Engine.Set(view, "_startButton", start);
        Engine.Set(view, "_closeButton", NewButton(menu, "Close"));
        Engine.Set(view, "_optionButtons", options);
        Engine.Set(view, "_canvas", canvas);
        Engine.Set(view, "_images", new[] { new Sprite() });
        go.SetActive(true);
        // Two host runs before the first click give the view's mediator time to attach.
        Host.Run(2);

        // The start button is expected to reveal the option panel, with alpha 1, before any option
        // is picked.
        Pointer.Click(start.gameObject);
        Assert.Equal(1f, canvas.alpha);
        // Picking the second option hides the panel again. After the host runs, the Spa scene is
        // loaded and its root is registered.
        Pointer.Click(options[1].gameObject);
        Host.Run();

        Assert.Equal(0f, canvas.alpha);
        Assert.Contains("Spa", Engine.LoadedScenes);
        GameObject spa = Host.Roots["Spa"];
        Assert.NotNull(spa);
        // The IDs are sorted here, so only the set of items matters. The DatabaseTests check of
        // the same items also relies on their order.
        Assert.Equal(new[] { "SpaMask", "SpaOil" }, ItemRepository().GetAll().Select(i => i.UniqueID).OrderBy(s => s));

        // The mini-game scene's root closes through the Main module's close button.
        spa.AddComponent<RemoveRootView>();
        var closeGo = Child(Host.Roots["Main"], "CloseContext");
        closeGo.SetActive(false);
        Button close = closeGo.AddComponent<Button>();
        Engine.Set(closeGo.AddComponent<CloseContextButtonView>(), "_button", close);
        closeGo.SetActive(true);
        Host.Run(2);
        Pointer.Click(close.gameObject);
        Host.Run(2);

        // The comparison uses Unity's overloaded == operator, which is true for a destroyed
        // object; Assert.Null would see the C# reference as non-null.
        Assert.True(spa == null);
        Assert.NotNull(Host.Roots["MainMenu"]);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void BraidingButtonShowsItsScreenAndSetsTheCurrentHorseUntilRemoved()
    {
        TestGame.StartToMenu();
        GameObject menu = Host.Roots["MainMenu"];
        var horse = new Horse();
        horse.SetID(1);
        var prefab = Child(menu, "Horse").AddComponent<HorsePrefab>();
        prefab.HorseBase = horse;
        var go = Child(menu, "BraidingButton");
        go.SetActive(false);
        var view = go.AddComponent<BraidingMiniGameButtonView>();
        Button button = NewButton(menu, "Braiding");
        var canvas = Child(menu, "BraidingScreen").AddComponent<CanvasGroup>();
        Engine.Set(view, "_button", button);
        Engine.Set(view, "_canvas", canvas);
        Engine.Set(view, "_horse", prefab);
        go.SetActive(true);
        Host.Run(2);

        Pointer.Click(button.gameObject);

        // Assert.Same checks that the very Horse object held by the prefab becomes current.
        Assert.Same(horse, Persistance.GetCurrentHorse());
        Assert.Equal(1f, canvas.alpha);
        Assert.True(canvas.interactable);

        // Once the view is gone, its mediator no longer answers the button.
        Object.Destroy(go);
        Host.Run(2);
        // The current horse is cleared first, so a non-null value after the click would show that
        // the removed view's mediator still reacts.
        Persistance.SetCurrentHorse(null);
        Pointer.Click(button.gameObject);
        Assert.Null(Persistance.GetCurrentHorse());
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void BuyingAMiniGameUnlocksItsPurchaseButton()
    {
        TestGame.StartToMenu();
        GameObject menu = Host.Roots["MainMenu"];
        var go = Child(menu, "MiniGamePurchase");
        go.SetActive(false);
        var purchaseView = go.AddComponent<MiniGamePurchaseView>();
        var item = go.AddComponent<MinigameItem>();
        // The item links to the purchase view and carries mini-game ID 3, which the test later
        // checks as owned in Persistance.
        item._purchaseView = purchaseView;
        item._minigameID = 3;
        var buttonGo = Child(menu, "PurchaseButton");
        buttonGo.SetActive(false);
        var purchaseButton = buttonGo.AddComponent<PurchaseButtonView>();
        purchaseButton._button = buttonGo.AddComponent<Button>();
        // The lock is a child object whose active state shows whether the button is locked.
        purchaseButton._lock = Child(buttonGo, "Lock");
        purchaseButton._item = item;
        go.SetActive(true);
        buttonGo.SetActive(true);
        Host.Run(2);

        // On a fresh start the button is expected to be locked and not interactable, so mini-game
        // 3 must begin unowned.
        Assert.True(purchaseButton._lock.activeSelf);
        Assert.False(purchaseButton._button.interactable);

        // No host run follows ItemUnlock, so marking the game as owned and refreshing the button
        // must both happen within this call.
        item.ItemUnlock();

        Assert.True(Persistance.IsManeGameOwned(3));
        Assert.False(purchaseButton._lock.activeSelf);
        Assert.True(purchaseButton._button.interactable);
        Assert.Empty(Engine.Exceptions);
    }
}
