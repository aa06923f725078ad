/*
 * Loads the named scene additively, keeping the scenes already open.
 */
using UnityEngine;

namespace WelbeVel.HorseBraiding.Transitions
{
    public class LoadScene : MonoBehaviour
    {
        public void SwitchScene(string levelName)
        {
            Application.LoadLevelAdditive(levelName);
        }
    }
}
