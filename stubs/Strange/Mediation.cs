// Replacement of StrangeIoC's mediation: views register with their context, which adds and injects the bound mediator.
using System;
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.context.impl;

namespace strange.extensions.mediation.impl
{
    public class View : MonoBehaviour
    {
        // Set once registration was tried (registered, pending or dropped).
        internal bool registrationTried;
        internal Mediator mediator;

        protected virtual void Awake()
        {
            if (!registrationTried)
                MVCSContext.RegisterView(this);
        }

        // Registers a view whose Awake is hidden by a subclass.
        protected virtual void Start()
        {
            if (!registrationTried)
                MVCSContext.RegisterView(this);
        }

        protected virtual void OnDestroy()
        {
            MVCSContext.RemoveView(this);
        }
    }

    public class Mediator : MonoBehaviour
    {
        public virtual void PreRegister()
        {
        }

        public virtual void OnRegister()
        {
        }

        public virtual void OnRemove()
        {
        }
    }

    public class MediationBinding
    {
        internal Type mediatorType;

        public MediationBinding To<T>()
        {
            mediatorType = typeof(T);
            return this;
        }
    }

    public class MediationBinder
    {
        private readonly Dictionary<Type, MediationBinding> bindings = new Dictionary<Type, MediationBinding>();

        internal MediationBinder()
        {
        }

        // By exact view type.
        public MediationBinding Bind<T>()
        {
            MediationBinding binding = new MediationBinding();
            bindings[typeof(T)] = binding;
            return binding;
        }

        internal Type GetMediatorType(Type viewType)
        {
            MediationBinding binding;
            return bindings.TryGetValue(viewType, out binding) ? binding.mediatorType : null;
        }
    }
}
