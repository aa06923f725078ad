// Replacement of StrangeIoC's signal commands: a dispatch builds each bound command, injects it (payload first) and runs Execute.
using System;
using System.Collections.Generic;
using strange.extensions.command.api;
using strange.extensions.injector.impl;
using strange.extensions.signal.impl;

namespace strange.extensions.command.api
{
    /// <summary>
    /// Only Execute is declared here, whereas StrangeIoC's ICommand also has Retain, Release, Fail
    /// and Cancel.
    /// </summary>
    public interface ICommand
    {
        void Execute();
    }
}

namespace strange.extensions.command.impl
{
    public class Command : ICommand
    {
        /// <summary>
        /// This empty Execute does nothing, whereas StrangeIoC's Command throws a CommandException
        /// when a subclass does not override Execute.
        /// </summary>
        public virtual void Execute()
        {
        }
    }

    public class CommandBinding
    {
        internal readonly List<Type> commands = new List<Type>();
        internal readonly Dictionary<Type, Command> pool = new Dictionary<Type, Command>();
        internal bool once;
        internal bool pooled;
        internal BaseSignal signal;
        internal Action<object[]> listener;

        public CommandBinding To<T>()
        {
            commands.Add(typeof(T));
            return this;
        }

        // Unbound after its first run.
        public CommandBinding Once()
        {
            once = true;
            return this;
        }

        // One instance per command type, injected again on each dispatch.
        public CommandBinding Pooled()
        {
            pooled = true;
            return this;
        }
    }

    public class CommandBinder
    {
        private readonly InjectionBinder injectionBinder;
        private readonly Dictionary<Type, CommandBinding> bindings = new Dictionary<Type, CommandBinding>();

        internal CommandBinder(InjectionBinder injectionBinder)
        {
            this.injectionBinder = injectionBinder;
        }

        // The signal is the context's injectable singleton (an existing binding, local or cross-context, else a new local one).
        public CommandBinding Bind<T>()
        {
            if (bindings.TryGetValue(typeof(T), out CommandBinding old))
                Unbind(old);
            if (injectionBinder.Find(typeof(T)) == null)
                injectionBinder.Bind<T>().ToSingleton();
            CommandBinding binding = new CommandBinding();
            binding.signal = (BaseSignal)injectionBinder.GetInstance(typeof(T));
            binding.listener = args => Run(binding, args);
            binding.signal.commandListeners.Add(binding.listener);
            bindings[typeof(T)] = binding;
            return binding;
        }

        private void Run(CommandBinding binding, object[] args)
        {
            if (binding.once)
                Unbind(binding);
            Dictionary<Type, object> payload = new Dictionary<Type, object>();
            Type[] types = binding.signal.PayloadTypes;
            for (int i = 0; i < args.Length; i++)
                payload[types[i]] = args[i];
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] != null && !payload.ContainsKey(args[i].GetType()))
                    payload[args[i].GetType()] = args[i];
            }
            foreach (Type type in binding.commands)
            {
                Command command;
                if (!binding.pooled || !binding.pool.TryGetValue(type, out command))
                {
                    command = (Command)Activator.CreateInstance(type);
                    if (binding.pooled)
                        binding.pool[type] = command;
                }
                injectionBinder.Inject(command, payload);
                command.Execute();
            }
        }

        private void Unbind(CommandBinding binding)
        {
            binding.signal.commandListeners.Remove(binding.listener);
            foreach (KeyValuePair<Type, CommandBinding> pair in bindings)
            {
                if (pair.Value == binding)
                {
                    bindings.Remove(pair.Key);
                    break;
                }
            }
        }

        // The context is gone: its commands stop listening.
        internal void UnbindAll()
        {
            foreach (CommandBinding binding in new List<CommandBinding>(bindings.Values))
                Unbind(binding);
        }
    }
}
