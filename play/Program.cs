// Starts the game the way Unity would: the first scene, the scenes it asks for, frames stepped,
// then the title's start button pressed. The log goes to the console.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;

public static class Program
{
    public static int Main(string[] args)
    {
        string saves = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "game-saves");
        Debug.Log("Save folder: " + saves);
        Host.Start(saves);
        Host.Run();
        Debug.Log("Title: start button pressed");
        Pointer.Click(Host.StartButton.gameObject);
        Host.Run();
        Debug.Log("Scenes loaded: " + string.Join(", ", Engine.LoadedScenes));
        Debug.Log("Saved horses: " + WelbeVel.HorseBraiding.SaveLoad.Persistance.HorseList.Count
            + ", tokens: " + WelbeVel.HorseBraiding.SaveLoad.Persistance.GetTokens());
        Debug.Log("Exceptions: " + Engine.Exceptions.Count);
        // The engine writes the player prefs when the game quits.
        PlayerPrefs.Save();
        return Engine.Exceptions.Count == 0 ? 0 : 1;
    }
}
