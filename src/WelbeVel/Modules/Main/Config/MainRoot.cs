using UnityEngine;
using strange.extensions.context.impl;

namespace WelbeVel.Modules.Main.Config
{
    /// <summary>
    /// Root of the first scene; it creates the main context in Awake.
    /// </summary>
    public class MainRoot : ContextView
    {
        private void Awake()
        {
            context = new MainContext(this);
        }
    }
}
