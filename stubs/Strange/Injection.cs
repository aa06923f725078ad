// Replacement of StrangeIoC's injector: bindings by type (To, ToValue, ToSingleton, CrossContext) and property injection.
using System;
using System.Collections.Generic;
using System.Reflection;
using strange.extensions.injector.api;

namespace strange.extensions.injector.api
{
    /// <summary>
    /// Carries only a message here, whereas StrangeIoC's InjectionException also takes an
    /// InjectionExceptionType.
    /// </summary>
    public class InjectionException : Exception
    {
        public InjectionException(string message) : base(message)
        {
        }
    }
}

namespace strange.extensions.injector.impl
{
    public class InjectionBinding
    {
        internal readonly InjectionBinder binder;
        internal readonly Type key;
        internal Type concrete;
        internal object value;
        internal bool hasValue;
        internal bool singleton;
        internal object instance;

        internal InjectionBinding(InjectionBinder binder, Type key)
        {
            this.binder = binder;
            this.key = key;
            concrete = key;
        }

        public InjectionBinding To<T>()
        {
            concrete = typeof(T);
            return this;
        }

        public InjectionBinding ToValue(object o)
        {
            value = o;
            hasValue = true;
            return this;
        }

        public InjectionBinding ToSingleton()
        {
            singleton = true;
            return this;
        }

        // Moves the binding into the binder that every context shares.
        public InjectionBinding CrossContext()
        {
            if (binder.bindings.TryGetValue(key, out InjectionBinding local) && local == this)
                binder.bindings.Remove(key);
            InjectionBinder.crossContext[key] = this;
            return this;
        }
    }

    public class InjectionBinder
    {
        // Cross-context bindings, shared by every context; a local binding shadows one of these.
        internal static readonly Dictionary<Type, InjectionBinding> crossContext = new Dictionary<Type, InjectionBinding>();

        internal readonly Dictionary<Type, InjectionBinding> bindings = new Dictionary<Type, InjectionBinding>();

        public InjectionBinding Bind<T>()
        {
            InjectionBinding binding = new InjectionBinding(this, typeof(T));
            bindings[typeof(T)] = binding;
            return binding;
        }

        public T GetInstance<T>()
        {
            return (T)GetInstance(typeof(T));
        }

        public object GetInstance(Type type)
        {
            InjectionBinding binding = Find(type);
            if (binding == null)
                throw new InjectionException("No binding for " + type.FullName);
            if (binding.hasValue)
                return binding.value;
            if (binding.singleton)
            {
                if (binding.instance == null)
                {
                    // Stored before injecting, so a cycle sees the same instance.
                    binding.instance = Activator.CreateInstance(binding.concrete);
                    Inject(binding.instance);
                }
                return binding.instance;
            }
            // Activator.CreateInstance needs a public parameterless constructor here, because
            // unlike StrangeIoC there is no constructor injection and no [PostConstruct] method is
            // called after the properties are set.
            object created = Activator.CreateInstance(binding.concrete);
            Inject(created);
            return created;
        }

        /// <summary>
        /// Looks up by type alone, with no counterpart to StrangeIoC's ToName bindings or named
        /// [Inject] keys.
        /// </summary>
        internal InjectionBinding Find(Type type)
        {
            if (bindings.TryGetValue(type, out InjectionBinding binding))
                return binding;
            crossContext.TryGetValue(type, out binding);
            return binding;
        }

        // Sets every public settable [Inject] property: from extras (by exact type) first, else from the bindings.
        public void Inject(object target, Dictionary<Type, object> extras = null)
        {
            foreach (PropertyInfo property in InjectedProperties(target.GetType()))
            {
                object value;
                if (extras == null || !extras.TryGetValue(property.PropertyType, out value))
                {
                    if (Find(property.PropertyType) == null)
                        throw new InjectionException(target.GetType().FullName + "." + property.Name + ": no binding for " + property.PropertyType.FullName);
                    value = GetInstance(property.PropertyType);
                }
                property.SetValue(target, value);
            }
        }

        // The first [Inject] property type of targetType that neither extras nor a binding can give, else null.
        internal Type FindMissing(Type targetType, Dictionary<Type, object> extras)
        {
            foreach (PropertyInfo property in InjectedProperties(targetType))
            {
                if ((extras == null || !extras.ContainsKey(property.PropertyType)) && Find(property.PropertyType) == null)
                    return property.PropertyType;
            }
            return null;
        }

        private static IEnumerable<PropertyInfo> InjectedProperties(Type type)
        {
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.SetMethod != null && property.SetMethod.IsPublic && property.IsDefined(typeof(InjectAttribute), true))
                    yield return property;
            }
        }
    }
}
