// Replacement of StrangeIoC's contexts: ContextView, MVCSContext and the registration of views (with delayed retry).
using System;
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.injector.impl;
using strange.extensions.mediation.impl;

namespace strange.extensions.context.api
{
    [Flags]
    public enum ContextStartupFlags
    {
        AUTOMATIC = 0,
        MANUAL_MAPPING = 1,
        MANUAL_LAUNCH = 2
    }
}

namespace strange.extensions.context.impl
{
    public class ContextView : MonoBehaviour
    {
        public MVCSContext context;

        protected virtual void OnDestroy()
        {
            if (context != null)
                context.Remove();
        }
    }

    public class MVCSContext
    {
        // The first context made while none lives; cleared when its ContextView is destroyed.
        public static MVCSContext firstContext;

        // Views whose registration waits for a context or a binding; retried when a context is made, dropped at frame end.
        private static readonly List<View> pendingViews = new List<View>();

        public MonoBehaviour contextView;
        public InjectionBinder injectionBinder;
        public CommandBinder commandBinder;
        public MediationBinder mediationBinder;

        static MVCSContext()
        {
            Engine.FrameEnded += OnFrameEnded;
            Engine.Resetting += OnResetting;
        }

        public MVCSContext(MonoBehaviour view) : this(view, ContextStartupFlags.AUTOMATIC)
        {
        }

        // Flags are ignored: the context maps its bindings and launches at once.
        public MVCSContext(MonoBehaviour view, ContextStartupFlags flags)
        {
            contextView = view;
            // Set now (the root assigns the same afterwards), so views under it find it during the launch.
            ContextView root = view as ContextView;
            if ((object)root != null)
                root.context = this;
            if (firstContext == null)
                firstContext = this;
            injectionBinder = new InjectionBinder();
            commandBinder = new CommandBinder(injectionBinder);
            mediationBinder = new MediationBinder();
            addCoreComponents();
            mapBindings();
            postBindings();
            Launch();
            RetryPending(false);
        }

        protected virtual void addCoreComponents()
        {
        }

        protected virtual void mapBindings()
        {
        }

        protected virtual void postBindings()
        {
        }

        public virtual void Launch()
        {
        }

        // The ContextView is destroyed: the context's commands stop listening. Its cross-context bindings stay.
        internal void Remove()
        {
            commandBinder.UnbindAll();
            if (firstContext == this)
                firstContext = null;
        }

        internal static void RegisterView(View view)
        {
            view.registrationTried = true;
            if (TryRegister(view) != null)
                pendingViews.Add(view);
        }

        internal static void RemoveView(View view)
        {
            pendingViews.RemoveAll(v => ReferenceEquals(v, view));
            if ((object)view.mediator != null)
                view.mediator.OnRemove();
        }

        // Registers the view with its context; returns null, or why it cannot be registered yet (nothing done then).
        private static string TryRegister(View view)
        {
            MVCSContext context = FindContext(view);
            if (context == null)
                return "no context";
            Type viewType = view.GetType();
            // The mediator's view property may be typed as the view's type or a base of it.
            Dictionary<Type, object> viewValues = new Dictionary<Type, object>();
            for (Type type = viewType; type != typeof(MonoBehaviour); type = type.BaseType)
                viewValues[type] = view;
            Type mediatorType = context.mediationBinder.GetMediatorType(viewType);
            Type missing = context.injectionBinder.FindMissing(viewType, null);
            if (missing == null && mediatorType != null)
                missing = context.injectionBinder.FindMissing(mediatorType, viewValues);
            if (missing != null)
                return "no binding for " + missing.FullName;

            context.injectionBinder.Inject(view);
            if (mediatorType != null)
            {
                Mediator mediator = (Mediator)view.gameObject.AddComponent(mediatorType);
                view.mediator = mediator;
                context.injectionBinder.Inject(mediator, viewValues);
                mediator.PreRegister();
                mediator.OnRegister();
            }
            return null;
        }

        // The nearest ContextView on the view's object or its parents; a view under a ContextView waits
        // for that one's context. With no ContextView above it, the first context.
        private static MVCSContext FindContext(View view)
        {
            for (Transform t = view.transform; t != null; t = t.parent)
            {
                ContextView root = t.GetComponent<ContextView>();
                if (root != null)
                    return root.context;
            }
            return firstContext;
        }

        private static void RetryPending(bool final)
        {
            foreach (View view in pendingViews.ToArray())
            {
                // Skip one that a nested retry (a context made during a registration) already handled.
                if (!pendingViews.Exists(v => ReferenceEquals(v, view)))
                    continue;
                pendingViews.RemoveAll(v => ReferenceEquals(v, view));
                if (view == null)
                    continue;
                string error;
                try
                {
                    error = TryRegister(view);
                }
                catch (Exception e)
                {
                    Debug.LogError(e);
                    continue;
                }
                if (error == null)
                    continue;
                if (final)
                    Debug.LogError("View " + view.GetType().FullName + " on '" + view.name + "' was not registered: " + error);
                else
                    pendingViews.Add(view);
            }
        }

        private static void OnFrameEnded()
        {
            RetryPending(true);
        }

        private static void OnResetting()
        {
            firstContext = null;
            pendingViews.Clear();
            InjectionBinder.crossContext.Clear();
        }
    }
}
