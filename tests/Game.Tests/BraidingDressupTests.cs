/*
 * Tests the braiding and dress-up mini-games and tab navigation on a started game. Braiding builds
 * a horse with a decoration container and a palette item whose drag chain clones, follows and
 * removes. Dressup builds three categories of three items under the Dressup root, with a back
 * button wired to SaveGirl.Save. The tests drive these with pointer events and Host.Run and check
 * ownership gating, cloning, removal, outfit save and reload, the main menu reload signal, and tab
 * stepping with and without looping.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Assets.PrincessCastleStory.Scripts.Tabs;
using strange.extensions.context.impl;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using WelbeVel.HorseBraiding.Drag;
using WelbeVel.HorseBraiding.SaveLoad;
using WelbeVel.Modules.MainMenu.Config;
using WelbeVel.Modules.MiniGames.Config;
using Xunit;
using Zenrodor;

public class BraidingDressupTests
{
    static GameObject Child(string name, GameObject parent)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform);
        return go;
    }

    /// <summary>
    /// The main menu's MVCS context; its injection binder supplies the signals these tests dispatch
    /// or listen to.
    /// </summary>
    static MVCSContext Menu()
    {
        return Host.Roots["MainMenu"].GetComponent<MainMenuRoot>().context;
    }

    // The braiding scene: the current horse with its decoration container, a palette with one
    // decoration that clones on pick-up, follows the pointer and is removed when dropped off the horse.
    static (GameObject palette, GameObject bow, GameObject decorations, HorsePrefab horse, Collider2D horseCollider, DecorationItem item) Braiding()
    {
        // The current horse is set first so that the prefab ends up with it, as the first
        // assertion checks.
        Persistance.SetCurrentHorse(Persistance.HorseList[0]);
        var scene = new GameObject("Braiding");
        scene.SetActive(false);
        var camera = Child("Camera", scene);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        var horseObject = Child("Horse", scene);
        var horse = horseObject.AddComponent<HorsePrefab>();
        Engine.Set(horse, "_bodyImages", new Image[0]);
        Engine.Set(horse, "_maneImages", new Image[0]);
        horseObject.AddComponent<LoadHorseWithScene>()._horsePrefab = horse;
        var horseCollider = horseObject.AddComponent<Collider2D>();
        var decorations = Child("Decorations", horseObject);
        // The horse sits at x 100, far from the bow at (5, 5) in the palette.
        horseObject.transform.position = new Vector3(100f, 0f, 0f);
        var palette = Child("Palette", scene);
        var bow = Child("Bow", palette);
        bow.transform.position = new Vector3(5f, 5f, 0f);
        var item = bow.AddComponent<DecorationItem>();
        Engine.Set(item, "_decorationID", 4);
        var drag = bow.AddComponent<BaseDrag>();
        var clone = bow.AddComponent<CloneDrag>();
        clone._container = decorations;
        bow.AddComponent<Collider2D>();
        var remove = bow.AddComponent<CollisionRemoveDrag>();
        remove._colliderTarget = horseCollider;
        drag._startDragReaction = clone;
        drag._dragReaction = bow.AddComponent<PositionShiftDrag>();
        drag._endDragReaction = remove;
        // PurchaseDrag links the decoration to a lock child and to the drag it disables until the
        // item is owned.
        var purchase = bow.AddComponent<PurchaseDrag>();
        purchase._item = item;
        purchase._lock = Child("Lock", bow);
        purchase._disableTarget = drag;
        scene.SetActive(true);
        // Two host frames let every component in the scene finish its startup.
        Host.Run(2);
        return (palette, bow, decorations, horse, horseCollider, item);
    }

    [Fact]
    public void DraggingAnOwnedDecorationPutsItOnTheHorseAndLeavesACloneAndOneDroppedOffIsRemoved()
    {
        TestGame.Start();
        var b = Braiding();
        Assert.Same(Persistance.HorseList[0], b.horse.HorseBase);

        // Not owned yet: the drag is switched off. Bought: it drags.
        Assert.False(Pointer.BeginDrag(b.bow, new Vector2(5f, 5f)));
        b.item.ItemUnlock();
        Assert.True(Pointer.BeginDrag(b.bow, new Vector2(5f, 5f)));
        // On pick-up the dragged bow itself moves into the horse's decoration container, still at
        // its palette position.
        Assert.Same(b.decorations.transform, b.bow.transform.parent);
        Assert.Equal(new Vector3(5f, 5f, 0f), b.bow.transform.position);
        Pointer.Drag(b.bow, new Vector2(120f, 30f));
        // Entering the horse's trigger before release keeps the bow on the horse.
        Engine.Send(b.bow, "OnTriggerEnter2D", b.horseCollider);
        Pointer.EndDrag(b.bow, new Vector2(120f, 30f));
        Host.Run(2);

        Assert.Equal(new Vector3(120f, 30f, 0f), b.bow.transform.position);
        // The clone left in the palette is a different object sitting at the old spot.
        GameObject copy = b.palette.transform.GetChild(0).gameObject;
        Assert.NotSame(b.bow, copy);
        Assert.Equal(new Vector3(5f, 5f, 0f), copy.transform.position);

        // The copy, dragged and dropped off the horse, is removed; a new copy stays in the palette.
        Pointer.BeginDrag(copy, new Vector2(5f, 5f));
        Pointer.Drag(copy, new Vector2(-50f, 80f));
        Pointer.EndDrag(copy, new Vector2(-50f, 80f));
        Host.Run(2);

        // Unity's overloaded == reports the destroyed copy as null; the counts of one show that
        // the horse kept only the first bow.
        Assert.True(copy == null);
        Assert.Equal(1, b.decorations.transform.childCount);
        Assert.Equal(1, b.palette.transform.childCount);
        Assert.Empty(Engine.Exceptions);
    }

    // The dress-up scene under its root: three categories of three items each, and the back button
    // that saves the outfit and returns to the main menu.
    static (SaveGirl girl, Catagory[] catagories, Button back) Dressup()
    {
        // Parented to the Dressup root, so the tests open the dress-up game first.
        var scene = Child("Girl", Host.Roots["Dressup"]);
        scene.SetActive(false);
        var girl = scene.AddComponent<SaveGirl>();
        girl._startGirl = new Girl();
        girl._catagories = new List<Catagory>();
        foreach (int id in new[] { 3, 5, 8 })
        {
            var catagory = Child("Catagory" + id, scene).AddComponent<Catagory>();
            catagory.ID = id;
            // Picking the shown item again keeps it, so a load of "none" leaves the pool as it was.
            catagory._hideOnDoubleClick = false;
            catagory._itemList = new Item[3];
            for (int i = 0; i < 3; i++)
            {
                var item = Child("Item" + i, catagory.gameObject);
                // Items start inactive, so the active flag shows which one is displayed.
                item.SetActive(false);
                catagory._itemList[i] = item.AddComponent<ItemAppear>();
            }
            girl._catagories.Add(catagory);
        }
        var backObject = Child("Back", scene);
        var back = backObject.AddComponent<Button>();
        girl._reload = backObject.AddComponent<ReloadMainView>();
        girl._destroy = scene.AddComponent<DestroyObject>();
        // The back click runs Save, which the back button test expects to reload the main menu and
        // destroy the scene.
        back.onClick.AddListener(girl.Save);
        scene.SetActive(true);
        Host.Run(2);
        return (girl, girl._catagories.ToArray(), back);
    }

    static void OpenDressup()
    {
        // Dispatches the main menu's start signal for dress-up, and one host run lets it load.
        Menu().injectionBinder.GetInstance<WelbeVel.Modules.MainMenu.Config.StartDressupMiniGameSignal>().Dispatch();
        Host.Run();
    }

    static int Shown(Catagory catagory)
    {
        // Index of the first active item, or -1 when none is shown.
        return System.Array.FindIndex(catagory._itemList, item => item.gameObject.activeSelf);
    }

    [Fact]
    public void AnOutfitPickedInTwoCategoriesComesBackAfterSavingAndLoading()
    {
        TestGame.StartToMenu();
        OpenDressup();
        var d = Dressup();

        // An owned item's button picks it; a locked one's button does nothing.
        Persistance.AddDecoration(40);
        foreach (var pick in new[] { (d.catagories[0], 2, 40), (d.catagories[1], 1, 41) })
        {
            var buttonObject = Child("Pick", pick.Item1.gameObject);
            buttonObject.SetActive(false);
            var button = buttonObject.AddComponent<Button>();
            var owned = buttonObject.AddComponent<DecorationItem>();
            Engine.Set(owned, "_decorationID", pick.Item3);
            var purchase = buttonObject.AddComponent<PurchaseDressup>();
            purchase._button = button;
            purchase._item = owned;
            purchase._lock = Child("Lock", buttonObject);
            Catagory catagory = pick.Item1;
            int index = pick.Item2;
            button.onClick.AddListener(() => catagory.ShowItem(index));
            buttonObject.SetActive(true);
            Host.Run(1);
            Pointer.Click(buttonObject);
        }
        // The blocked pick for 41 left the second category showing nothing.
        Assert.Equal(-1, d.catagories[1].CurrentItem);
        // Shown directly, without going through the purchase button.
        d.catagories[1].ShowItem(1);
        // Without hide-on-double-click, picking the shown item again keeps it.
        d.catagories[0]._hideOnDoubleClick = false;
        d.catagories[0].ShowItem(2);

        Pointer.Click(d.back.gameObject);
        Host.Run(1);
        // The in-memory girl data is replaced through reflection, so the rebuilt scene's outfit
        // has to come from what was saved.
        var girlData = typeof(Persistance).GetField("_girlData", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
        girlData.SetValue(null, new GirlData());
        var again = Dressup();

        // Category 0 shows item 2, category 1 shows item 1 and category 2 shows nothing, both by
        // CurrentItem and by the active objects.
        Assert.Equal(new[] { 2, 1, -1 }, again.catagories.Select(c => c.CurrentItem));
        Assert.Equal(new[] { 2, 1, -1 }, again.catagories.Select(Shown));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void TheBackButtonSavesTheOutfitAndReloadsTheMainMenu()
    {
        TestGame.StartToMenu();
        int reloads = 0;
        Menu().injectionBinder.GetInstance<ReloadMainMenuSignal>().AddListener(() => reloads++);
        OpenDressup();
        var d = Dressup();

        Pointer.Click(d.back.gameObject);
        Host.Run(2);

        // The reload signal fired once, the girl component was destroyed, and GirlSave.dat was
        // written to the save folder.
        Assert.Equal(1, reloads);
        Assert.True(d.girl == null);
        Assert.True(File.Exists(Path.Combine(TestGame.SaveFolder, "GirlSave.dat")));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void TabsStepWithinTheListWrapOnlyWhenLoopingAndADragSwitchesTabs()
    {
        TestGame.Start();
        var scene = new GameObject("Tabs");
        scene.SetActive(false);
        var manager = scene.AddComponent<TabManager>();
        var tabs = new Tab[3];
        for (int i = 0; i < tabs.Length; i++)
            tabs[i] = Child("Tab" + i, scene).AddComponent<SelectableTab>();
        manager.startTab = tabs[0];
        var step = scene.AddComponent<TabStep>();
        step._tabManager = manager;
        step._tabList = tabs;
        var opener = Child("Opener", scene);
        var drag = opener.AddComponent<BaseDrag>();
        var switchTab = opener.AddComponent<SwitchTabDrag>();
        switchTab._tabManager = manager;
        switchTab._tabSelect = tabs[1];
        drag._endDragReaction = switchTab;
        scene.SetActive(true);
        Host.Run(1);
        System.Func<int[]> active = () => Enumerable.Range(0, 3).Where(i => tabs[i].ActiveState()).ToArray();

        Assert.Equal(new[] { 0 }, active());
        // From tab 0, three NextTab calls stop at the last tab, 2, without wrapping; three
        // PreviousTab calls then stop at 0.
        step.NextTab();
        step.NextTab();
        step.NextTab();
        Assert.Equal(new[] { 2 }, active());
        step.PreviousTab();
        step.PreviousTab();
        step.PreviousTab();
        Assert.Equal(new[] { 0 }, active());
        // With looping on, previous from 0 wraps to 2 and next from 2 wraps back to 0.
        step._loop = true;
        step.PreviousTab();
        Assert.Equal(new[] { 2 }, active());
        step.NextTab();
        Assert.Equal(new[] { 0 }, active());

        // Ending a drag on the opener selects tab 1 and destroys the opener.
        Pointer.EndDrag(opener, new Vector2(0f, 0f));
        Host.Run(1);
        Assert.Equal(new[] { 1 }, active());
        Assert.True(opener == null);
        Assert.Empty(Engine.Exceptions);
    }
}
