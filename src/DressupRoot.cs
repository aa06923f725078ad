/*
 * Context root that creates a DressupContext for itself in Awake.
 */
using strange.extensions.context.impl;
using UnityEngine;

public class DressupRoot : ContextView
{

    private void Awake()
    {
        context = new DressupContext(this);
    }
}
