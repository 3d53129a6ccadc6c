// Stand-in for Zenject's lifecycle interfaces and the kernel that drives them (the Zenject library is not available here).
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Zenject
{
    public interface IInitializable
    {
        void Initialize();
    }

    public interface ITickable
    {
        void Tick();
    }

    public interface IFixedTickable
    {
        void FixedTick();
    }

    /// <summary>
    /// Runs a container's own IInitializable, ITickable, IFixedTickable and IDisposable bindings in binding order (dispose in
    /// reverse). A sub-container kernel is itself bound in its parent under those interfaces. An instance reached through
    /// several bindings or kernels is driven once, by the kernel that gathered it first. Errors are logged and the rest go on.
    /// </summary>
    internal sealed class Kernel : IInitializable, ITickable, IFixedTickable, IDisposable
    {
        private enum State
        {
            Created,
            Gathering,
            Running,
            Disposed,
        }

        private static readonly ConditionalWeakTable<object, Kernel> s_Initializing = new ConditionalWeakTable<object, Kernel>();
        private static readonly ConditionalWeakTable<object, Kernel> s_Ticking = new ConditionalWeakTable<object, Kernel>();
        private static readonly ConditionalWeakTable<object, Kernel> s_FixedTicking = new ConditionalWeakTable<object, Kernel>();
        private static readonly ConditionalWeakTable<object, Kernel> s_Disposing = new ConditionalWeakTable<object, Kernel>();

        private readonly DiContainer _Container;
        private readonly List<IInitializable> _Initializables = new List<IInitializable>();
        private readonly List<ITickable> _Tickables = new List<ITickable>();
        private readonly List<IFixedTickable> _FixedTickables = new List<IFixedTickable>();
        private readonly List<IDisposable> _Disposables = new List<IDisposable>();
        private readonly HashSet<(Binding, Type)> _Gathered = new HashSet<(Binding, Type)>();
        private State _State;

        public Kernel(DiContainer container)
        {
            _Container = container;
        }

        public void Initialize()
        {
            if (_State != State.Created)
            {
                return;
            }
            _State = State.Gathering;
            // Building one list may create sub-containers that bind more kernels here, so gather until nothing new appears.
            bool found;
            do
            {
                found = Gather(_Tickables, s_Ticking);
                found |= Gather(_FixedTickables, s_FixedTicking);
                found |= Gather(_Initializables, s_Initializing);
                found |= Gather(_Disposables, s_Disposing);
            }
            while (found);
            _State = State.Running;
            foreach (var initializable in _Initializables.ToArray())
            {
                // If an Initialize call throws, this kernel logs it and still runs the remaining
                // initializables, unlike Zenject's InitializableManager, which throws a wrapped
                // exception.
                Run(() => initializable.Initialize(), "initializing", initializable);
            }
        }

        /// <summary>A sub-container kernel created after this one started joins it at once.</summary>
        public void OnChildKernelAdded(Kernel child)
        {
            if (_State != State.Running)
            {
                return;
            }
            if (Claim(s_Ticking, child))
            {
                _Tickables.Add(child);
            }
            if (Claim(s_FixedTicking, child))
            {
                _FixedTickables.Add(child);
            }
            if (Claim(s_Disposing, child))
            {
                _Disposables.Add(child);
            }
            if (Claim(s_Initializing, child))
            {
                child.Initialize();
            }
        }

        public void Tick()
        {
            if (_State != State.Running)
            {
                return;
            }
            for (int i = 0; i < _Tickables.Count; i++)
            {
                var tickable = _Tickables[i];
                Run(() => tickable.Tick(), "ticking", tickable);
            }
        }

        public void FixedTick()
        {
            if (_State != State.Running)
            {
                return;
            }
            for (int i = 0; i < _FixedTickables.Count; i++)
            {
                var tickable = _FixedTickables[i];
                Run(() => tickable.FixedTick(), "fixed-ticking", tickable);
            }
        }

        public void Dispose()
        {
            if (_State == State.Disposed)
            {
                return;
            }
            _State = State.Disposed;
            for (int i = _Disposables.Count - 1; i >= 0; i--)
            {
                var disposable = _Disposables[i];
                Run(() => disposable.Dispose(), "disposing", disposable);
            }
        }

        private bool Gather<T>(List<T> into, ConditionalWeakTable<object, Kernel> owners)
        {
            bool found = false;
            foreach (var binding in _Container.LocalBindings(typeof(T)))
            {
                if (!_Gathered.Add((binding, typeof(T))))
                {
                    continue;
                }
                found = true;
                object instance = null;
                DiContainer.RunLogged(() => instance = binding.GetInstance(typeof(T), new InjectContext { MemberType = typeof(T), ObjectType = typeof(Kernel) }));
                if (instance != null && Claim(owners, instance))
                {
                    into.Add((T)instance);
                }
            }
            return found;
        }

        private bool Claim(ConditionalWeakTable<object, Kernel> owners, object instance)
        {
            if (owners.TryGetValue(instance, out _))
            {
                return false;
            }
            owners.Add(instance, this);
            return true;
        }

        private static void Run(Action action, string what, object target)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.LogException(new ZenjectException("Error while " + what + " '" + target.GetType().Name + "': " + e.Message, e));
            }
        }
    }
}
