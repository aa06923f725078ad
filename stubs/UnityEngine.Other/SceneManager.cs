// Stand-in for the Unity engine's UnityEngine.SceneManagement: scene loads by name go to the host.
namespace UnityEngine.SceneManagement
{
    public class SceneManager
    {
        // No scene files here: the load is recorded and announced the way LoadLevelAdditive does,
        // and the host builds what the scene holds.
        public static void LoadScene(string sceneName)
        {
            Application.LoadLevelAdditive(sceneName);
        }
    }
}
