/*
 * Creating the context in Awake with the default startup flags starts it and maps its bindings.
 */
using UnityEngine;
using strange.extensions.context.impl;

namespace WelbeVel.Modules.MainMenu.Config
{
    public class MainMenuRoot : ContextView
    {
        private void Awake()
        {
            context = new MainMenuContext(this);
        }
    }
}
