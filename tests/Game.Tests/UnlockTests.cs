/*
 * Tests ownership locks on backgrounds and purchasable items. Helpers build BackgroundItem,
 * BaseBackground, SwitchBackgrounds and ActivationAction objects under the MainMenu root, each
 * created inactive so its fields are set before it enables. Tests then step the Host, move the
 * switcher, buy through GameItem and BuyNotification, and check lock objects, sprite names, tint,
 * animator speed and particle emission. Per the assertions, ID 0 counts as owned in a fresh game
 * and IDs 901 to 905 do not until they are unlocked or bought.
 */
using BindingFlags = System.Reflection.BindingFlags;
using FieldInfo = System.Reflection.FieldInfo;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using WelbeVel.HorseBraiding.SaveLoad;
using WelbeVel.Modules.Database.Views;
using Xunit;

public class UnlockTests
{
    /// <summary>
    /// The switcher's _disabledColour is set to this same value, so the locked-tint assertion
    /// compares against it.
    /// </summary>
    static readonly Color Grey = new Color(0.5f, 0.5f, 0.5f);

    /// <summary>
    /// With active false, the object is deactivated before it is parented. Components added
    /// afterwards then wait to enable until the caller calls SetActive(true).
    /// </summary>
    static GameObject Child(GameObject parent, string name, bool active = true)
    {
        var go = new GameObject(name);
        go.SetActive(active);
        go.transform.SetParent(parent.transform);
        return go;
    }

    /// <summary>
    /// The ID is written before the item enables, so any ownership check it runs on enable uses
    /// this ID.
    /// </summary>
    static BackgroundItem Item(GameObject parent, int id)
    {
        var go = Child(parent, "Item" + id, false);
        var item = go.AddComponent<BackgroundItem>();
        Engine.Set(item, "_backgroundID", id);
        go.SetActive(true);
        return item;
    }

    /// <summary>
    /// The sprite is named "bg" plus the ID, which lets tests tell which background is shown from
    /// sprite.name. The item child carries the same ID. A null action gives a background with no
    /// effects.
    /// </summary>
    static BaseBackground Background<T>(GameObject parent, int id, ActivationAction action = null) where T : BaseBackground
    {
        var go = Child(parent, "Background" + id, false);
        var background = go.AddComponent<T>();
        Engine.Set(background, "m_bgSprite", new Sprite { name = "bg" + id });
        Engine.Set(background, "_item", Item(go, id));
        Engine.Set(background, "_action", action);
        go.SetActive(true);
        return background;
    }

    /// <summary>
    /// NextBackground and PreviousBackground walk the backgrounds in this array order.
    /// </summary>
    static SwitchBackgrounds Switcher(GameObject parent, params BaseBackground[] backgrounds)
    {
        var go = Child(parent, "Switcher", false);
        var switcher = go.AddComponent<SwitchBackgrounds>();
        switcher._image = go.AddComponent<Image>();
        switcher._lock = Child(go, "Lock");
        switcher._disabledColour = Grey;
        switcher._backgrounds = backgrounds;
        go.SetActive(true);
        return switcher;
    }

    static T Action<T>(GameObject parent) where T : ActivationAction
    {
        var go = Child(parent, typeof(T).Name, false);
        var action = go.AddComponent<T>();
        // Each action gets its Animator or ParticleSystem on a child object. The tests read the
        // animator speed and the particle emission to see whether the action is running.
        if (action is ActivateAnimation animation) animation._animation = Child(go, "Animated").AddComponent<Animator>();
        if (action is ActivateParticles particles) particles._particles = Child(go, "Particles").AddComponent<ParticleSystem>();
        go.SetActive(true);
        return action;
    }

    /// <summary>
    /// CanDisplay always returns false, so the switcher can be tested when no background can be
    /// shown.
    /// </summary>
    class HiddenBackground : BaseBackground
    {
        public override bool CanDisplay() { return false; }
    }

    [Fact]
    public void SwitcherShowsOwnedBackgroundUnlockedAndLocksTheOthers()
    {
        TestGame.StartToMenu();
        var root = Child(Host.Roots["MainMenu"], "Backgrounds");
        var animation = Action<ActivateAnimation>(root);
        var particles = Action<ActivateParticles>(root);
        var both = Action<MultipleActions>(root);
        // Attached to the owned background, this runs the animation and the particles together.
        both._actions = new ActivationAction[] { animation, particles };
        var lockedParticles = Action<ActivateParticles>(root);
        var owned = Background<BaseBackground>(root, 0, both);
        var locked1 = Background<BaseBackground>(root, 901, lockedParticles);
        var locked2 = Background<BaseBackground>(root, 902);
        // This object is tied to locked2 and is expected to be hidden while locked2 is shown
        // locked.
        var shown = Child(root, "Locked2Objects", false);
        shown.AddComponent<BackgroundActivation>()._background = locked2;
        shown.SetActive(true);
        var switcher = Switcher(root, owned, locked1, locked2);
        // Two host steps let the components enable and start before the first check.
        Host.Run(2);

        // The first background is shown on enable, owned: unlocked, its actions running.
        Assert.Equal("bg0", switcher._image.sprite.name);
        Assert.False(switcher._lock.activeSelf);
        // Speed 1 and emission on show that the owned background's actions are running. After
        // moving away, both drop to 0 and off.
        Assert.Equal(1f, animation._animation.speed);
        Assert.True(particles._particles.enableEmission);

        switcher.NextBackground();
        Assert.Equal("bg901", switcher._image.sprite.name);
        Assert.True(switcher._lock.activeSelf);
        Assert.Equal(Grey, switcher._image.color);
        Assert.False(owned.gameObject.activeSelf);
        Assert.Equal(0f, animation._animation.speed);
        Assert.False(particles._particles.enableEmission);
        // The locked background's particles stay off while it is locked.
        Assert.False(lockedParticles._particles.enableEmission);

        switcher.NextBackground();
        Assert.Equal("bg902", switcher._image.sprite.name);
        Assert.True(switcher._lock.activeSelf);
        Assert.False(shown.activeSelf);

        // Another background's unlock leaves the locked one shown locked.
        locked1.Item.ItemUnlock();
        Assert.True(switcher._lock.activeSelf);

        // Back on 901, which is now unlocked, the lock hides and its particles start.
        switcher.PreviousBackground();
        Assert.Equal("bg901", switcher._image.sprite.name);
        Assert.False(switcher._lock.activeSelf);
        Assert.True(lockedParticles._particles.enableEmission);

        // From 901, two steps back go to 0 and then wrap to 902, the last entry, so the switcher
        // wraps at the start.
        switcher.PreviousBackground();
        switcher.PreviousBackground();
        Assert.Equal("bg902", switcher._image.sprite.name);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void SwitcherStaysWhenNoBackgroundCanDisplay()
    {
        TestGame.StartToMenu();
        var root = Child(Host.Roots["MainMenu"], "Backgrounds");
        var switcher = Switcher(root, Background<HiddenBackground>(root, 0), Background<HiddenBackground>(root, 903));

        // Neither background can display, so the sprite stays bg0.
        switcher.NextBackground();

        Assert.Equal("bg0", switcher._image.sprite.name);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void BuyingLockedBackgroundUnlocksLiftsItsLocksAndSavesIt()
    {
        TestGame.StartToMenu();
        // The dialog needs a store for its currency. The store is built inactive and then enabled
        // like the other objects.
        var store = Child(Host.Roots["MainMenu"], "Store", false).AddComponent<ItemStoreView>();
        store.gameObject.SetActive(true);
        var root = Child(Host.Roots["MainMenu"], "Shop");
        var background = Background<BaseBackground>(root, 904);
        var switcher = Switcher(root, background);
        // The dressup item shares the background's item, so buying the background must also lift
        // its lock and make its button usable.
        var dressup = Child(root, "Dressup", false).AddComponent<PurchaseDressup>();
        dressup._item = background.Item;
        dressup._lock = Child(dressup.gameObject, "Lock");
        dressup._button = dressup.gameObject.AddComponent<Button>();
        dressup.gameObject.SetActive(true);

        var dialog = Child(root, "BuyNotification", false).AddComponent<BuyNotification>();
        dialog._itemStore = store;
        dialog._thankYouNotification = Child(root, "ThankYou", false);
        dialog._notEnoughMoneyNotification = Child(root, "NoMoney", false);
        var yes = Child(dialog.gameObject, "Yes").AddComponent<Button>();
        // Yes calls BuyItem on the dialog, and the entry button calls BuyItem on the entry, which
        // opens the dialog.
        yes.onClick.AddListener(dialog.BuyItem);
        var entry = Child(root, "Entry", false).AddComponent<GameItem>();
        var entryButton = entry.gameObject.AddComponent<Button>();
        Engine.Set(entry, "m_price", 300);
        Engine.Set(entry, "_button", entryButton);
        Engine.Set(entry, "_item", background.Item);
        Engine.Set(entry, "_buyNotification", dialog);
        entryButton.onClick.AddListener(entry.BuyItem);
        entry.gameObject.SetActive(true);
        // Before the purchase, 904 is unowned: both locks show and the dressup button is not
        // interactable.
        Host.Run(2);
        Assert.True(switcher._lock.activeSelf);
        Assert.True(dressup._lock.activeSelf);
        Assert.False(dressup._button.interactable);

        // Gold is topped up to exactly 500 whatever it was before, so the 300 price leaves 200.
        store._currency.AddAmount(500 - store._currency.Amount);
        Pointer.Click(entryButton.gameObject);
        Pointer.Click(yes.gameObject);
        Host.Run(2);

        Assert.Equal(200, store._currency.Amount);
        Assert.True(dialog._thankYouNotification.activeSelf);
        // After the purchase the shop entry hides itself.
        Assert.False(entry.gameObject.activeSelf);
        Assert.False(switcher._lock.activeSelf);
        Assert.False(dressup._lock.activeSelf);
        Assert.True(dressup._button.interactable);
        FieldInfo purchases = typeof(Persistance).GetField("_purchaseData", BindingFlags.NonPublic | BindingFlags.Static);
        // Swapping in an empty PurchaseData drops what is held in memory, so LoadPurchases has to
        // read the save folder. This proves 904 was written to disk.
        purchases.SetValue(null, new PurchaseData());
        Assert.True(Persistance.LoadPurchases());
        Assert.True(Persistance.IsBackgroundOwned(904));
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>
    /// ID 0 is owned in a fresh game and 905 is not.
    /// </summary>
    [Theory]
    [InlineData(0, true)]
    [InlineData(905, false)]
    public void PurchaseLockLiftsOnlyForOwnedItem(int backgroundID, bool owned)
    {
        TestGame.StartToMenu();
        var root = Child(Host.Roots["MainMenu"], "Horse");
        var drag = Child(root, "Drag", false).AddComponent<PurchaseDrag>();
        drag._item = Item(root, backgroundID);
        drag._lock = Child(drag.gameObject, "Lock");
        // The drag target is enabled only when the item is owned, and the lock shows only when it
        // is not.
        drag._disableTarget = drag.gameObject.AddComponent<WelbeVel.HorseBraiding.Drag.BaseDrag>();
        drag.gameObject.SetActive(true);
        Host.Run(2);

        Assert.Equal(!owned, drag._lock.activeSelf);
        Assert.Equal(owned, drag._disableTarget.enabled);
        Assert.Equal(owned, drag.IsOwned());
        Assert.Empty(Engine.Exceptions);
    }
}
