/*
 * onRemove destroys this view's GameObject and its children once the current update ends.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

namespace WelbeVel.Modules.MainMenu.Views
{
    public class RemoveRootView : View
    {
        internal void onRemove()
        {
            DestroyObject(gameObject);
        }
    }
}
