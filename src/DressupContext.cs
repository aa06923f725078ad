/*
 * Strange MVCS context for the dressup scene. Its one binding gives each ReloadMainView a
 * ReloadMainMediator when that view registers, and both constructors only pass through to the
 * base.
 */
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using UnityEngine;


public class DressupContext : MVCSContext
{
    public DressupContext(MonoBehaviour view) : base(view)
    {
    }

    public DressupContext(MonoBehaviour view, ContextStartupFlags flags) : base(view, flags)
    {
    }

    protected override void mapBindings()
    {
        mediationBinder.Bind<ReloadMainView>().To<ReloadMainMediator>();
    }
}
