/*
 * Drives the store and notification dialogs end to end. Helpers build object trees under the scene
 * roots that TestGame's start creates, fill private fields through Engine.Set, and return the
 * parts the tests inspect. Each object is created inactive and switched on only after its fields
 * are set, so Unity runs the component's Awake and OnEnable with everything already wired. The
 * tests then click through Pointer, step the Host, and check dialog visibility, label text, gold,
 * and what StoreHandler and Persistance report as bought. Store needs the Database root and
 * OpenRow the MainMenu root, so tests that open the store begin with StartToMenu.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using WelbeVel.Config.PersistantData;
using WelbeVel.HorseBraiding.SaveLoad;
using WelbeVel.Modules.Database.Config;
using WelbeVel.Modules.Database.Views;
using WelbeVel.Modules.Notifications.Config;
using WelbeVel.Modules.Notifications.Views;
using Xunit;

public class StoreTests
{
    static GameObject Child(Transform parent, string name)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent);
        return go;
    }

    static T Add<T>(Transform parent, string name) where T : Component
    {
        return Child(parent, name).AddComponent<T>();
    }

    /// <summary>
    /// The Text sits on a child named Label, which is where the Label helper finds the caption of a
    /// button such as Yes or Close.
    /// </summary>
    static Button LabelledButton(Transform parent, string name)
    {
        var button = Add<Button>(parent, name);
        Add<Text>(button.transform, "Label");
        return button;
    }

    /// <summary>A dialog under the Notifications root; returns its panel (shown = active).</summary>
    static GameObject Dialog<T>(NotificationType type) where T : BaseNotificationView
    {
        // Tests later reach the mediator with GetComponentInParent from the returned panel, so the
        // mediator has to sit on this object's ancestors under the Notifications root.
        var go = Child(Host.Roots["Notifications"].transform, typeof(T).Name);
        go.SetActive(false);
        var view = go.AddComponent<T>();
        var panel = Child(go.transform, "Panel");
        // Engine.Set writes the private field by name, so each string must match the view's field
        // name exactly.
        Engine.Set(view, "_notificationType", type);
        Engine.Set(view, "_notificationObject", panel);
        Engine.Set(view, "_titleLabel", Add<Text>(panel.transform, "Title"));
        Engine.Set(view, "_questionLabel", Add<Text>(panel.transform, "Question"));
        Engine.Set(view, "_closeButton", LabelledButton(panel.transform, "Close"));
        Engine.Set(view, "_yesButton", LabelledButton(panel.transform, "Yes"));
        Engine.Set(view, "_noButton", LabelledButton(panel.transform, "No"));
        // Only the level-up view has a level label, and TheLevelUpPopupShowsOnALevelUp reads it
        // through the child named Level.
        if (view is LevelUpNotificationView)
            Engine.Set(view, "_currentLevelLabel", Add<Text>(panel.transform, "Level"));
        // The panel is returned instead of the view object because the view shows and hides this
        // panel, and the tests read its activeSelf.
        go.SetActive(true);
        return panel;
    }

    static string Label(GameObject panel, string name)
    {
        // Searches all descendants, inactive ones included, for the first transform with that
        // exact name, then takes the first Text under it. For the Yes button this is its Label
        // child. First throws if no child has the name.
        return panel.GetComponentsInChildren<Transform>(true).First(t => t.name == name).GetComponentInChildren<Text>().text;
    }

    /// <summary>The store under the Database root, hidden, with its row and category prefabs.</summary>
    static ItemStoreView Store()
    {
        // Every row gets exactly one Button, Buy, which is why the tests click the row's first
        // Button in children to buy.
        var row = Engine.Prefab("Row").AddComponent<ItemBehaviour>();
        Engine.Set(row, "_buyButton", Add<Button>(row.transform, "Buy"));
        foreach (string field in new[] { "_itemImage", "_costImage", "_restrictionImage" })
            Engine.Set(row, field, Add<Image>(row.transform, field));
        foreach (string field in new[] { "_restrictionLevelText", "_costText", "_itemNameText" })
            Engine.Set(row, field, Add<Text>(row.transform, field));
        // OpenRow looks for an ItemCategory named "Button - MiniGame Spa". That name is not set
        // here, so it has to come from the store when it builds its categories from this prefab.
        var category = Engine.Prefab("Category");
        category.AddComponent<Button>();
        Add<Text>(category.transform, "Label");

        var go = Child(Host.Roots["Database"].transform, "Store");
        go.SetActive(false);
        var store = go.AddComponent<ItemStoreView>();
        var group = go.AddComponent<CanvasGroup>();
        // Raycasts start off so the close test can see them turn on once the store is opened and
        // off again after it is hidden.
        group.blocksRaycasts = false;
        var canvas = go.AddComponent<CanvasHandler>();
        // The store reaches its CanvasGroup only through this CanvasHandler. The close test reads
        // the group's alpha and blocksRaycasts to judge whether the store is shown.
        Engine.Set(canvas, "_canvas", group);
        Engine.Set(store, "_canvasHandler", canvas);
        Engine.Set(store, "_listParent", Child(go.transform, "List").transform);
        Engine.Set(store, "_buttonsParent", Child(go.transform, "Buttons").transform);
        Engine.Set(store, "_itemPrefab", row);
        Engine.Set(store, "_categoryPrefab", category.AddComponent<ItemCategory>());
        go.SetActive(true);
        return store;
    }

    /// <summary>Opens the store from the menu's shop button and the Spa category; returns the row.</summary>
    static ItemBehaviour OpenRow(ItemStoreView store, string itemID)
    {
        // The shop button is created inactive under the MainMenu root, and its ShowBoutiqueView
        // gets its Button before it is enabled. Clicking it is what opens the store.
        var show = Child(Host.Roots["MainMenu"].transform, "ShopButton");
        show.SetActive(false);
        Engine.Set(show.AddComponent<ShowBoutiqueView>(), "_showButton", show.AddComponent<Button>());
        show.SetActive(true);
        Pointer.Click(show);
        Pointer.Click(store.GetComponentsInChildren<ItemCategory>().First(c => c.name == "Button - MiniGame Spa").gameObject);
        // Each opened row is matched by its item ID. First throws if the Spa category does not
        // list that item.
        return store.GetComponentsInChildren<ItemBehaviour>().First(r => r.GetItemID() == itemID);
    }

    static bool Bought(string itemID)
    {
        // Only UniqueID is filled in on the Item, so the saved purchase is looked up by that ID
        // alone.
        return StoreHandler.Load(new WelbeVel.Data.Entities.Item { UniqueID = itemID });
    }

    [Fact]
    public void BuyingAnAffordableItemAtTheRightLevelTakesTheGoldAndMarksItBought()
    {
        TestGame.StartToMenu();
        GameObject buy = Dialog<BuyItemView>(NotificationType.BuyItem);
        ItemStoreView store = Store();
        // A "yes" with nothing chosen changes nothing.
        var reportItemBought = buy.GetComponentInParent<BuyItemMediator>()._reportItemBoughtSignal;
        // The stray report is sent before the listener is attached and before any gold is added.
        // That keeps it out of reports, so the exact match later sees only the click's report.
        reportItemBought.Dispatch(true);
        // The dialog prices Rose Soap at 20 Gold, so 50 gold becomes 50 − 20 = 30 after buying.
        store._currency.AddAmount(50);
        var reports = new System.Collections.Generic.List<bool>();
        reportItemBought.AddListener(reports.Add);

        ItemBehaviour row = OpenRow(store, "SpaSoap");
        Pointer.Click(row.GetComponentInChildren<Button>().gameObject);

        Assert.True(buy.activeSelf);
        Assert.Equal("Do you want to buy this Rose Soap for 20 Gold?", Label(buy, "Question"));
        Assert.Equal(new[] { "Y", "N" }, new[] { Label(buy, "Yes"), Label(buy, "No") });
        Pointer.Click(buy.transform.GetComponentsInChildren<Button>().First(b => b.name == "Yes").gameObject);

        // Yes reports the purchase once, and no "not bought" with it.
        Assert.Equal(new[] { true }, reports);
        Assert.False(buy.activeSelf);
        Assert.Equal(30, store._currency.Amount);
        Assert.True(Bought("SpaSoap"));
        Assert.True(row.IsBought);
        // SpaTowel stays unbought, which shows that only the chosen item was saved.
        Assert.False(Bought("SpaTowel"));

        // The store's close button hides it.
        var close = Child(store.transform, "CloseButton");
        close.SetActive(false);
        // The close button is wired like the shop button: created inactive, its Button set on the
        // HideBoutiqueView, then enabled.
        Engine.Set(close.AddComponent<HideBoutiqueView>(), "_hideButton", close.AddComponent<Button>());
        close.SetActive(true);
        Assert.True(store.GetComponent<CanvasGroup>().blocksRaycasts);
        Pointer.Click(close);
        // The hidden state is checked only after 70 host steps, so alpha and raycasts are read
        // once the canvas handler has had frames to finish.
        Host.Run(70);
        Assert.False(store.GetComponent<CanvasGroup>().blocksRaycasts);
        Assert.Equal(0f, store.GetComponent<CanvasGroup>().alpha);
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>
    /// Case one: 19 gold is one short of Rose Soap's 20, so the no-money dialog shows. Case two:
    /// 1000 gold is plenty, but SpaBathSalt needs level 2 and a fresh game is still at level 1, so
    /// the level dialog shows.
    /// </summary>
    [Theory]
    [InlineData("SpaSoap", 19, "Not Enough Money", "You don't have enough money to buy this item.")]
    [InlineData("SpaBathSalt", 1000, "Keep playing to go up level!", "Sorry, you have to be in level 2 to get this item")]
    public void TooLittleGoldOrTooLowALevelShowsItsDialogAndTakesNothing(string itemID, int gold, string title, string question)
    {
        TestGame.StartToMenu();
        GameObject buy = Dialog<BuyItemView>(NotificationType.BuyItem);
        GameObject noMoney = Dialog<NotEnoughMoneyView>(NotificationType.NoMoney);
        GameObject lowLevel = Dialog<NotPassedRestrictionLevelView>(NotificationType.NotPassedRestrictionLevel);
        ItemStoreView store = Store();
        store._currency.AddAmount(gold);

        Pointer.Click(OpenRow(store, itemID).GetComponentInChildren<Button>().gameObject);

        // Which dialog to expect is decided by gold alone: below 1000 means the money case. New
        // cases have to keep to that rule.
        GameObject shown = gold < 1000 ? noMoney : lowLevel;
        Assert.True(shown.activeSelf);
        Assert.False(buy.activeSelf);
        Assert.False((shown == noMoney ? lowLevel : noMoney).activeSelf);
        Assert.Equal(title, Label(shown, "Title"));
        Assert.Equal(question, Label(shown, "Question"));
        Assert.Equal("X", Label(shown, "Close"));
        Pointer.Click(shown.GetComponentsInChildren<Button>().First(b => b.name == "Close").gameObject);
        Assert.False(shown.activeSelf);
        // Neither dialog takes gold or saves the item, whichever one was shown.
        Assert.Equal(gold, store._currency.Amount);
        Assert.False(Bought(itemID));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void TheLevelUpPopupShowsOnALevelUp()
    {
        TestGame.Start();
        GameObject levelUp = Dialog<LevelUpNotificationView>(NotificationType.LevelUp);
        var experience = levelUp.GetComponentInParent<LevelUpNotificationMediator>()._experience;

        // 99 experience keeps the popup hidden. One more, 100 in total, reaches level 2, and the
        // popup then shows "2".
        experience.Add(99);
        Assert.False(levelUp.activeSelf);
        experience.Add(1);

        Assert.True(levelUp.activeSelf);
        Assert.Equal("2", Label(levelUp, "Level"));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void AHorseBoughtInTheShopIsAddedOnceAndNotOfferedAgain()
    {
        TestGame.StartToMenu();
        ItemStoreView store = Store();
        store._currency.AddAmount(100);
        var go = Child(Host.Roots["MainMenu"].transform, "HorseItem");
        var horse = go.AddComponent<HorseItem>();
        // Price 60 against 100 gold leaves 40 after the purchase.
        Engine.Set(horse, "m_price", 60);
        horse._horseID = 7;
        horse._itemStore = store;
        var notification = Child(Host.Roots["MainMenu"].transform, "BuyNotification").AddComponent<BuyNotification>();
        notification._itemStore = store;
        notification._thankYouNotification = Child(notification.transform, "Thanks");
        notification._notEnoughMoneyNotification = Child(notification.transform, "NoMoney");

        // The purchase is made by calling the notification directly, without clicks, so only the
        // buy logic is tested.
        notification.SetNotification(horse);
        notification.BuyItem();
        // Re-enabling the horse item after the purchase shows that it hides itself on enable once
        // horse 7 is owned.
        go.SetActive(true);

        Assert.False(go.activeSelf);
        Assert.Equal(40, store._currency.Amount);
        // Single checks that horse 7 was added exactly once.
        Assert.Single(Persistance.HorseList, h => h.GetID() == 7);
        Assert.Empty(Engine.Exceptions);
    }
}
