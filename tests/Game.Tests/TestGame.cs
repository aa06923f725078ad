using System.IO;
using System.Reflection;
using UnityEngine;
using WelbeVel.HorseBraiding.SaveLoad;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game through the host, from a clean engine and an empty save folder.</summary>
public static class TestGame
{
    public static readonly string SaveFolder = Path.Combine(Path.GetTempPath(), "game-tests-" + System.Environment.ProcessId);

    /// <summary>A clean engine and save folder, with nothing started.</summary>
    public static void Clean()
    {
        Engine.Reset();
        Directory.CreateDirectory(SaveFolder);
        Application.persistentDataPath = SaveFolder;
        foreach (string file in Directory.GetFiles(SaveFolder)) File.Delete(file);
        foreach (string field in new[] { "_gameData", "_purchaseData", "_girlData" })
        {
            FieldInfo info = typeof(Persistance).GetField(field, BindingFlags.NonPublic | BindingFlags.Static);
            info.SetValue(null, System.Activator.CreateInstance(info.FieldType));
        }
        Persistance.SetCurrentHorse(null);
    }

    /// <summary>Starts the game as the host does and steps until the module scenes are up.</summary>
    public static void Start()
    {
        Clean();
        Host.Start(SaveFolder);
        Host.Run();
    }

    /// <summary>Starts, then presses the title's start button so the main menu loads.</summary>
    public static void StartToMenu()
    {
        Start();
        UnityEngine.EventSystems.Pointer.Click(Host.StartButton.gameObject);
        Host.Run();
    }
}
