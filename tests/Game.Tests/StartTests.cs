/*
 * Checks game start-up through TestGame: the root start must load the four module scenes in that
 * order, each with a registered root, and the title's start button must add the main menu, with no
 * exceptions logged.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class StartTests
{
    [Fact]
    public void RootStartLoadsTheModuleScenesWithTheirRoots()
    {
        TestGame.Start();

        Assert.Equal(new[] { "Database", "Notifications", "IAP", "Debugging" }, Engine.LoadedScenes);
        foreach (string scene in Engine.LoadedScenes)
            Assert.NotNull(Host.Roots[scene]);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void TitleStartButtonRequestsTheMainMenu()
    {
        TestGame.Start();

        Pointer.Click(Host.StartButton.gameObject);
        Host.Run();

        Assert.Contains("MainMenu", Engine.LoadedScenes);
        Assert.NotNull(Host.Roots["MainMenu"]);
        Assert.Empty(Engine.Exceptions);
    }
}
