// The host's part at start, what Unity does when the game starts: paths, the assets the code
// loads by path, the first scene, and a root for each scene the code asks for.
using System;
using System.Collections.Generic;
using System.IO;
using SimpleSpritePacker;
using UnityEngine;
using UnityEngine.UI;
using WelbeVel.Data.Entities;
using WelbeVel.Data.UnityCommon;
using WelbeVel.HorseBraiding.SaveLoad;
using WelbeVel.Modules.Main.Config;
using WelbeVel.Modules.Main.Views;

public static class Host
{
    static bool s_Subscribed;

    /// <summary>The scenes whose root is in the code, by scene name.</summary>
    public static readonly Dictionary<string, Type> SceneRoots = new Dictionary<string, Type>
    {
        { "MainMenu", typeof(WelbeVel.Modules.MainMenu.Config.MainMenuRoot) },
        { "Database", typeof(WelbeVel.Modules.Database.Config.DatabaseRoot) },
        { "IAP", typeof(WelbeVel.Modules.IAP.Config.IAPRoot) },
        { "Notifications", typeof(WelbeVel.Modules.Notifications.Config.NotificationsRoot) },
        { "Debugging", typeof(WelbeVel.Modules.Debugging.Config.DebugRoot) },
        { "Spa", typeof(Assets.PrinsesCastleStory.Scripts.Modules.MiniGames.Spa.Config.SpaRoot) },
        { "Dressup", typeof(DressupRoot) },
    };

    /// <summary>The roots made so far, by scene name.</summary>
    public static readonly Dictionary<string, GameObject> Roots = new Dictionary<string, GameObject>();

    /// <summary>The title's start button (in the first scene).</summary>
    public static Button StartButton;

    /// <summary>Sets the paths, registers the assets and loads the first scene.</summary>
    public static GameObject Start(string saveFolder)
    {
        Application.dataPath = FindAssets();
        Directory.CreateDirectory(saveFolder);
        Application.persistentDataPath = saveFolder;
        Roots.Clear();
        if (!s_Subscribed)
        {
            s_Subscribed = true;
            Engine.SceneRequested += LoadScene;
        }
        Engine.RegisterResource("DatabaseContainer", CreateDatabaseContainer());
        return CreateFirstScene();
    }

    /// <summary>Steps frames until no scene is waiting and nothing new was asked for.</summary>
    public static void Run(int frames = 30)
    {
        Engine.Steps(frames);
    }

    /// <summary>The first scene: the Main module's root, the save loader and the title's start button.</summary>
    static GameObject CreateFirstScene()
    {
        var root = new GameObject("Main");
        root.SetActive(false);
        var autoLoad = root.AddComponent<AutoLoadData>();
        autoLoad._newGamePreset = new Horse[] { NewHorse(0), NewHorse(1) };
        autoLoad._defaultBackgroundIDs = new int[] { 0 };
        root.AddComponent<MainRoot>();
        var title = new GameObject("StartButton");
        title.transform.SetParent(root.transform);
        StartButton = title.AddComponent<Button>();
        title.AddComponent<StartGameButtonView>();
        Engine.Set(title.GetComponent<StartGameButtonView>(), "_button", StartButton);
        root.SetActive(true);
        Roots["Main"] = root;
        return root;
    }

    static Horse NewHorse(int id)
    {
        var horse = new Horse();
        horse.SetID(id);
        return horse;
    }

    static void LoadScene(string name)
    {
        Type rootType;
        if (SceneRoots.TryGetValue(name, out rootType))
        {
            var root = new GameObject(name);
            root.AddComponent(rootType);
            Roots[name] = root;
            Debug.Log("Scene " + name + " loaded with its root " + rootType.Name);
        }
        else
        {
            Debug.Log("Scene " + name + " loaded (no root in the code)");
        }
    }

    /// <summary>
    /// The DatabaseContainer asset, filled from StreamingAssets/Database.xml the way its "Test Read"
    /// menu fills it in the editor, with a blank atlas for each atlas name the data uses.
    /// </summary>
    static DatabaseContainer CreateDatabaseContainer()
    {
        var container = ScriptableObject.CreateInstance<DatabaseContainer>();
        var prefab = Engine.Prefab("CoroutineHost");
        prefab.AddComponent<EmptyMonoBehaviour>();
        Engine.Set(container, "_prefab", prefab);
        Engine.Set(container, "Atlassen", new SPInstance[0]);
        container.TestRead();
        Engine.Set(container, "Atlassen", BlankAtlases(container.GetCachedDatabase()));
        return container;
    }

    static SPInstance[] BlankAtlases(Database database)
    {
        var sprites = new Dictionary<string, List<string>>();
        foreach (MiniGame miniGame in database.MiniGames)
            foreach (MiniGameOption option in miniGame.MiniGameOptions)
                foreach (Item item in option.Items)
                    AddSprite(sprites, item.AtlasName, item.SpriteName);
        foreach (HorseConfiguration horse in database.HorseConfigurations)
        {
            AddSprite(sprites, horse.MarkingsAtlas, horse.MarkingsHeadImageID);
            AddSprite(sprites, horse.MarkingsAtlas, horse.MarkingsBodyImageID);
            AddSprite(sprites, horse.MarkingsAtlas, horse.SpotsHeadImageID);
            AddSprite(sprites, horse.MarkingsAtlas, horse.SpotsBodyImageID);
            AddSprite(sprites, horse.MarkingsAtlas, horse.DoorImageID);
        }
        var atlases = new List<SPInstance>();
        foreach (KeyValuePair<string, List<string>> atlas in sprites)
        {
            var instance = ScriptableObject.CreateInstance<SPInstance>();
            instance.name = atlas.Key;
            foreach (string spriteName in atlas.Value)
                instance.sprites.Add(new SPSpriteInfo { name = spriteName, targetSprite = new Sprite { name = spriteName } });
            atlases.Add(instance);
        }
        return atlases.ToArray();
    }

    static void AddSprite(Dictionary<string, List<string>> sprites, string atlas, string sprite)
    {
        if (string.IsNullOrEmpty(atlas) || string.IsNullOrEmpty(sprite)) return;
        if (!sprites.ContainsKey(atlas)) sprites[atlas] = new List<string>();
        if (!sprites[atlas].Contains(sprite)) sprites[atlas].Add(sprite);
    }

    static string FindAssets()
    {
        for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
        {
            string assets = Path.Combine(dir.FullName, "src", "Assets");
            if (Directory.Exists(Path.Combine(assets, "StreamingAssets"))) return assets;
        }
        throw new DirectoryNotFoundException("src/Assets/StreamingAssets");
    }
}
