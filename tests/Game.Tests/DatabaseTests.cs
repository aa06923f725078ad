/*
 * Tests the database module in three ways: repositories and sprites reached through the Database
 * root's injection binder once the game has started, and a DatabaseContainer that writes a
 * Database to XML and reads it back. The helpers Shared and SpriteView reach into the running
 * Database root. Each test that uses them therefore first calls TestGame.Start or StartToMenu,
 * while the container test only cleans the save folder. The unknown-ID test expects exactly one
 * recorded engine exception; every other test expects none.
 */
using System;
using System.Collections.Generic;
using System.IO;
using strange.extensions.context.impl;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;
using WelbeVel.Data.Common;
using WelbeVel.Data.Entities;
using WelbeVel.Data.UnityCommon;
using WelbeVel.Modules.Database.Config;
using WelbeVel.Modules.Database.Views;
using WelbeVel.Modules.MiniGames.Config;
using Xunit;

public class DatabaseTests
{
    /// <summary>A view of the main menu that takes the shared repositories, as any view may.</summary>
    public class SharedRepositoriesView : View
    {
        /// <summary>
        /// The test reads these properties right after AddComponent, so it expects injection to
        /// have filled them by the time AddComponent returns.
        /// </summary>
        [Inject] public IHorseConfigurationRepository Horses { get; set; }
        [Inject] public IColorCodeRepository ColorCodes { get; set; }
        [Inject] public IMiniGameRepository MiniGames { get; set; }
    }

    /// <summary>
    /// Resolves T from the Database root's own context so a test can reach a binding without a
    /// view. It needs a started game, since Host.Roots must already hold a Database root.
    /// </summary>
    static T Shared<T>()
    {
        return Host.Roots["Database"].GetComponent<DatabaseRoot>().context.injectionBinder.GetInstance<T>();
    }

    /// <summary>
    /// Builds an Image with a SpriteView under the Database root and returns the Image, so the
    /// caller can read the sprite the view's mediator assigned.
    /// </summary>
    static Image SpriteView(string imageID)
    {
        var go = new GameObject("Sprite " + imageID);
        // The object stays inactive until both private fields are set, because an active object in
        // Unity wakes its components inside AddComponent, before _image and _imageID would be
        // filled.
        go.SetActive(false);
        go.transform.SetParent(Host.Roots["Database"].transform);
        var image = go.AddComponent<Image>();
        var view = go.AddComponent<SpriteView>();
        Engine.Set(view, "_image", image);
        Engine.Set(view, "_imageID", imageID);
        go.SetActive(true);
        return image;
    }

    [Fact]
    public void DatabaseRootGivesAMainMenuViewTheRepositoriesFromDatabaseXml()
    {
        // StartToMenu is needed here rather than Start, because the probe is parented to the
        // MainMenu root.
        TestGame.StartToMenu();

        var go = new GameObject("Probe");
        go.transform.SetParent(Host.Roots["MainMenu"].transform);
        var view = go.AddComponent<SharedRepositoriesView>();

        // Get takes the ID as a string. The values checked are those of the shipped database data.
        HorseConfiguration luna = view.Horses.Get("1");
        Assert.Equal("Luna", luna.HorseName);
        Assert.Equal("8b5a2b", luna.BodyColor);
        Assert.Equal(10, view.ColorCodes.GetAll().Length);
        // The color table is expected to hold a Body3 entry with the same hex string as Luna's
        // BodyColor.
        Assert.Contains(view.ColorCodes.GetAll(), c => c.ColorID == "Body3" && c.HexValue == "8b5a2b");
        Assert.Equal(3, view.MiniGames.Get("Spa").MiniGameOptions.Length);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void WriteThenReadRoundTripsADatabaseThroughXmlAndConvertsTheNamedFileOnce()
    {
        TestGame.Clean();
        // dataPath is redirected to the save folder's Assets directory, so it matches the
        // StreamingAssets folder created just before.
        string streamingAssets = Path.Combine(TestGame.SaveFolder, "Assets", "StreamingAssets");
        Directory.CreateDirectory(streamingAssets);
        Application.dataPath = Path.Combine(TestGame.SaveFolder, "Assets");
        var container = ScriptableObject.CreateInstance<DatabaseContainer>();
        var prefab = Engine.Prefab("CoroutineHost");
        // EmptyMonoBehaviour marks each host built from this prefab, so FindObjectsOfType can
        // count the instances at the end of the test.
        prefab.AddComponent<EmptyMonoBehaviour>();
        Engine.Set(container, "_prefab", prefab);
        var received = new List<Database>();
        // Every database the container reports is collected in arrival order.
        container.OnRecievedDatabase += received.Add;

        var item = new Item { UniqueID = "SpaSoap", Cost = 20, ImageID = "ItemSpaSoap", AtlasName = "Items", SpriteName = "ItemSpaSoap" };
        var database = new Database
        {
            MiniGames = new[] { new MiniGame { ID = "Spa", MiniGameOptions = new[] { new MiniGameOption { ID = "Option1", Items = new[] { item } } } } },
            ColorCodes = new[] { new ColorCode { ColorID = "Body2", HexValue = "f2e6d8" } },
            HorseConfigurations = new[] { new HorseConfiguration { ID = 0, HorseName = "Star", BodyColor = "f2e6d8", MarkingsHeadImageID = "MarkingsHead0" } },
            HorseNames = new[] { "Star", "Luna" },
        };
        container.SetPath(Path.Combine(streamingAssets, "Database.xml"));
        // The draft sets only HorseNames, so its first name, Draft, identifies it in the received
        // list.
        container.Write(new Database { HorseNames = new[] { "Draft" } }, DataType.Xml);
        container.SetPath(Path.Combine(streamingAssets, "RoundTrip.xml"));
        container.Write(database);
        // Read takes the data type, the file's base name and its extension as separate arguments;
        // together they name the RoundTrip.xml path set before the second Write.
        Database read = container.Read(DataType.Xml, "RoundTrip", ".xml");

        Assert.Equal("SpaSoap", read.MiniGames[0].MiniGameOptions[0].Items[0].UniqueID);
        Assert.Equal(20, read.MiniGames[0].MiniGameOptions[0].Items[0].Cost);
        Assert.Equal("f2e6d8", read.ColorCodes[0].HexValue);
        Assert.Equal("MarkingsHead0", read.HorseConfigurations[0].MarkingsHeadImageID);
        Assert.Equal(new[] { "Star", "Luna" }, read.HorseNames);

        // Each data-type change converts the file named at that time once, and reads it back:
        // Database.xml for the Write, RoundTrip.xml for the Read, both on one coroutine host.
        Engine.Steps(10);
        Assert.Empty(Engine.Exceptions);
        Assert.Equal(new[] { "Draft", "Star" }, received.ConvertAll(d => d.HorseNames[0]));
        // The cached database is the last one received, the RoundTrip read-back, not the draft.
        Assert.Same(received[1], container.GetCachedDatabase());
        Assert.Single(UnityEngine.Object.FindObjectsOfType<EmptyMonoBehaviour>());
    }

    [Fact]
    public void SpriteViewUnderTheDatabaseRootGetsTheSpriteItsImageIDNames()
    {
        TestGame.Start();

        Image image = SpriteView("MarkingsHead1");

        // The sprite's name equals the image ID, so the test expects each ID to lead to a sprite
        // asset of that same name.
        Assert.NotNull(image.sprite);
        Assert.Equal("MarkingsHead1", image.sprite.name);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void ChangingTheMiniGameAddsItemImageIDsAndKeepsTheHorseMarkings()
    {
        TestGame.Start();

        Shared<ChangeMiniGameSignal>().Dispatch(MiniGameName.Spa, OptionType.Option2);

        // The result is compared without sorting, so the repository must return the items in this
        // order.
        Assert.Equal(new[] { "SpaMask", "SpaOil" }, Array.ConvertAll(Shared<IItemRepository>().GetAll(), i => i.UniqueID));
        Assert.Equal("ItemSpaMask", SpriteView("ItemSpaMask").sprite.name);
        // Marking IDs still resolve after the change, through a SpriteView and through
        // HorseSpriteFactory.LoadSprite, so the test expects the item IDs to be added without
        // dropping the earlier entries.
        Assert.Equal("MarkingsBody0", SpriteView("MarkingsBody0").sprite.name);
        Assert.Equal("MarkingsHead2", HorseSpriteFactory.LoadSprite("MarkingsHead2").name);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void UnknownIDsFollowTheRulesOfTheirRepositories()
    {
        TestGame.Start();

        // An image ID that names no location: the sprite mediator throws and sets no sprite.
        Image image = SpriteView("NoSuchImage");
        Assert.Null(image.sprite);
        var error = Assert.IsType<NullReferenceException>(Assert.Single(Engine.Exceptions));
        // Matching spriteLocation in the message ties the exception to the mediator's lookup
        // rather than to some other null reference.
        Assert.Contains("spriteLocation", error.Message);

        // A horse or mini-game ID that the data lacks gives an empty or default entity, not null.
        HorseConfiguration horse = Shared<IHorseConfigurationRepository>().Get("99");
        Assert.NotNull(horse);
        // A null HorseName shows that the returned configuration is a fresh default object, not a
        // found entry.
        Assert.Null(horse.HorseName);
        Assert.Equal("DEFAULT_MINIGAME", Shared<IMiniGameRepository>().Get("NoSuchGame").ID);
    }
}
