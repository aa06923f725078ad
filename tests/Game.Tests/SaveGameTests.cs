/*
 * Tests Persistance saving and loading: values set through its static API survive a restart, a
 * first start seeds presets and writes save files, loads with no file fail without clearing
 * memory, and token removal refuses overdrafts. Restart imitates a new run of the game. It
 * replaces Persistance's private static data with fresh instances through reflection, resets the
 * engine and starts the host again over the same save folder. Anything asserted after a restart
 * must therefore have come from the files.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using WelbeVel.HorseBraiding.SaveLoad;
using Xunit;

public class SaveGameTests
{
    // Forgets what Persistance holds in memory (the files stay), as a new run of the game starts.
    static void ForgetMemory()
    {
        // Each field name must match a private static field of Persistance, and its type needs a
        // public parameterless constructor for Activator.CreateInstance.
        foreach (string field in new[] { "_gameData", "_purchaseData", "_girlData" })
        {
            FieldInfo info = typeof(Persistance).GetField(field, BindingFlags.NonPublic | BindingFlags.Static);
            info.SetValue(null, System.Activator.CreateInstance(info.FieldType));
        }
        // The current horse is cleared through its setter as well, so no horse stays selected from
        // the earlier run.
        Persistance.SetCurrentHorse(null);
    }

    // The next run of the start: a clean engine, then the host's start over the same save folder.
    static void Restart()
    {
        ForgetMemory();
        // The engine is reset after memory is forgotten and before Host.Start, so the new host
        // begins on an empty engine and rebuilds its state from the saved files.
        Engine.Reset();
        Host.Start(TestGame.SaveFolder);
        Host.Run();
    }

    [Fact]
    public void HorsesTokensBackgroundAndDecorationsComeBackOnTheNextStart()
    {
        TestGame.Start();
        Persistance.HorseList[1].SetName("Star");
        Persistance.AddTokens(25);
        Persistance.AddBackground(3);
        // SavePurchase is called explicitly; the test expects tokens and backgrounds to be stored
        // by this call.
        Persistance.SavePurchase();

        // The braiding scene's container stores what lies on the current horse, and saves it.
        Persistance.SetCurrentHorse(Persistance.HorseList[0]);
        var containerObject = new GameObject("Decorations");
        containerObject.SetActive(false);
        var container = containerObject.AddComponent<DecorationContainerView>();
        Engine.Set(container, "_container", containerObject);
        var bow = new GameObject("Bow");
        bow.transform.SetParent(containerObject.transform);
        bow.transform.position = new Vector3(1f, 2f, 0f);
        containerObject.SetActive(true);
        // SaveContainer stores the bow, a child of the container, with its world position (1, 2,
        // 0) set above.
        container.SaveContainer();

        Restart();

        Assert.Equal(new[] { 0, 1 }, Persistance.HorseList.Select(h => h.GetID()));
        Assert.Equal("Star", Persistance.HorseList[1].GetName());
        Assert.Equal(25, Persistance.GetTokens());
        Assert.Equal(new[] { 0, 3 }, Persistance.BackgroundList);
        IDecoration[] items = Persistance.HorseList[0].GetItems();
        Assert.Single(items);
        Assert.Equal(new Vector3(1f, 2f, 0f), ((Decoration)items[0]).GetPosition());
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void FirstStartSeedsThePresetHorsesAndBackgroundsAndWritesThemInTheSaveFolder()
    {
        TestGame.Start();

        Assert.Equal(new[] { 0, 1 }, Persistance.HorseList.Select(h => h.GetID()));
        Assert.Equal(new[] { 0 }, Persistance.BackgroundList);
        Assert.True(File.Exists(Path.Combine(TestGame.SaveFolder, "SaveGame.sav")));
        Assert.True(File.Exists(Path.Combine(TestGame.SaveFolder, "SaveGame.dat")));

        // The second start reads them instead of seeding again.
        Restart();
        Assert.Equal(new[] { 0, 1 }, Persistance.HorseList.Select(h => h.GetID()));
        Assert.Equal(new[] { 0 }, Persistance.BackgroundList);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void LoadingWithNoFileReportsFalseAndKeepsWhatIsInMemory()
    {
        TestGame.Start();
        Persistance.AddTokens(7);
        // DeleteSave runs after AddTokens, so the 7 tokens exist only in memory when the loads
        // fail.
        Persistance.DeleteSave();

        Assert.False(Persistance.LoadGame());
        Assert.False(Persistance.LoadPurchases());
        Assert.False(Persistance.LoadGirl());
        Assert.Equal(2, Persistance.HorseList.Count);
        Assert.Equal(7, Persistance.GetTokens());
        Assert.Equal(new[] { 0 }, Persistance.BackgroundList);
        Assert.Null(Persistance.GetGirl());
    }

    [Fact]
    public void RemovingMoreTokensThanTheBalanceIsRefusedAndLeavesTheBalance()
    {
        TestGame.Clean();
        Persistance.AddTokens(3);

        // Removing 5 from 3 is refused and the balance stays at 3. Removing exactly the balance is
        // allowed and leaves 0.
        Assert.False(Persistance.RemoveTokens(5));
        Assert.Equal(3, Persistance.GetTokens());
        Assert.True(Persistance.RemoveTokens(3));
        Assert.Equal(0, Persistance.GetTokens());
    }
}
