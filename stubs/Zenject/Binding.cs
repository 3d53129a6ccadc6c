// Stand-in for Zenject's bindings and their fluent binders (the Zenject library is not available here).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zenject
{
    internal enum BindingScope
    {
        Unset,
        Transient,
        Single,
        Cached,
    }

    /// <summary>One bind statement: its contracts, what it builds (To types + provider), scope, id, arguments and condition.</summary>
    internal sealed class Binding
    {
        public readonly DiContainer Container;
        public readonly Type[] Contracts;
        public Type[] ToTypes;
        public object Id;
        public BindingScope Scope;
        public bool NonLazy;
        public bool CreateKernel;
        public Func<InjectContext, bool> Condition;
        public Provider Provider = new NewProvider();
        public readonly List<TypeValuePair> Arguments = new List<TypeValuePair>();

        private readonly Dictionary<Type, object> _Cache = new Dictionary<Type, object>();
        private readonly HashSet<Type> _Creating = new HashSet<Type>();

        public Binding(DiContainer container, Type[] contracts)
        {
            Container = container;
            Contracts = contracts.Distinct().ToArray();
        }

        public Type ConcreteFor(Type contract)
        {
            if (ToTypes == null)
            {
                return contract;
            }
            // Each resolve gets a single concrete type: the first one the contract accepts, else
            // the first one listed. For example, with To(A, B) where only B implements IB,
            // resolving IB gives B. Zenject instead yields one match per To type, so resolving a
            // single instance from such a binding throws there.
            return ToTypes.FirstOrDefault(contract.IsAssignableFrom) ?? ToTypes[0];
        }

        /// <summary>
        /// AsSingle/AsCached keep one instance per concrete type for all contracts of the binding. The instance is cached before its
        /// members are injected, so field/method injection may be circular; constructor cycles are reported.
        /// </summary>
        public object GetInstance(Type contract, InjectContext context)
        {
            var concrete = ConcreteFor(contract);
            bool cached = Scope == BindingScope.Single || Scope == BindingScope.Cached;
            if (cached && _Cache.TryGetValue(concrete, out var hit))
            {
                return hit;
            }
            if (!_Creating.Add(concrete))
            {
                throw new ZenjectException("Circular dependency found while creating '" + DiContainer.TypeName(concrete) + "'." + DiContainer.GraphText());
            }
            object instance;
            try
            {
                instance = Provider.Create(this, concrete, context, out var inject);
                if (instance != null && !contract.IsInstanceOfType(instance))
                {
                    throw new ZenjectException("Binding of '" + DiContainer.TypeName(contract) + "' produced '" + DiContainer.TypeName(instance.GetType()) + "', which does not derive from it.");
                }
                if (cached)
                {
                    _Cache[concrete] = instance;
                    _Creating.Remove(concrete);
                }
                inject?.Invoke();
            }
            finally
            {
                _Creating.Remove(concrete);
            }
            return instance;
        }
    }

    internal abstract class Provider
    {
        /// <summary>Creates or finds the instance; inject (may be null) finishes it after it is cached.</summary>
        public abstract object Create(Binding binding, Type concrete, InjectContext context, out Action inject);
    }

    internal sealed class NewProvider : Provider
    {
        public override object Create(Binding binding, Type concrete, InjectContext context, out Action inject)
        {
            var args = new List<TypeValuePair>(binding.Arguments);
            var instance = binding.Container.Construct(concrete, args);
            inject = () => binding.Container.InjectExplicit(instance, args);
            return instance;
        }
    }

    internal sealed class InstanceProvider : Provider
    {
        private readonly object _Instance;

        public InstanceProvider(object instance)
        {
            _Instance = instance;
        }

        public override object Create(Binding binding, Type concrete, InjectContext context, out Action inject)
        {
            inject = null;
            if (_Instance != null)
            {
                binding.Container.LazyInject(_Instance);
            }
            return _Instance;
        }
    }

    internal sealed class ResolveProvider : Provider
    {
        private readonly object _Id;
        private readonly Func<object, object> _Getter;
        private readonly Type _SourceType;

        public ResolveProvider(object id, Type sourceType, Func<object, object> getter)
        {
            _Id = id;
            _SourceType = sourceType;
            _Getter = getter;
        }

        public override object Create(Binding binding, Type concrete, InjectContext context, out Action inject)
        {
            inject = null;
            var source = binding.Container.Resolve(new InjectContext
            {
                MemberType = _SourceType ?? concrete,
                Id = _Id,
                ObjectType = context.ObjectType,
                MemberName = context.MemberName,
            });
            return _Getter != null ? _Getter(source) : source;
        }
    }

    /// <summary>FromSubContainerResolve().ByMethod: one sub-container per binding, built on first use.</summary>
    internal sealed class SubContainerProvider : Provider
    {
        private readonly Action<DiContainer> _Install;
        private DiContainer _SubContainer;

        public SubContainerProvider(Action<DiContainer> install)
        {
            _Install = install;
        }

        public override object Create(Binding binding, Type concrete, InjectContext context, out Action inject)
        {
            inject = null;
            if (_SubContainer == null)
            {
                _SubContainer = SubContainers.ByMethod(binding.Container, _Install, binding.CreateKernel);
            }
            return _SubContainer.ResolveId(concrete, binding.Id);
        }
    }

    internal static class SubContainers
    {
        public static DiContainer ByMethod(DiContainer parent, Action<DiContainer> install, bool withKernel)
        {
            var subContainer = parent.CreateSubContainer();
            if (withKernel)
            {
                subContainer.Kernel = new Kernel(subContainer);
            }
            install(subContainer);
            subContainer.ResolveRoots();
            if (withKernel)
            {
                AttachKernel(parent, subContainer.Kernel);
            }
            return subContainer;
        }

        /// <summary>The sub-kernel is bound in the parent as its lifecycle interfaces, so the parent's kernel drives it.</summary>
        private static void AttachKernel(DiContainer parent, Kernel kernel)
        {
            var binding = parent.AddBinding(new[] { typeof(IInitializable), typeof(ITickable), typeof(IFixedTickable), typeof(IDisposable) });
            binding.ToTypes = new[] { typeof(Kernel) };
            binding.Provider = new InstanceProvider(kernel);
            parent.Kernel?.OnChildKernelAdded(kernel);
        }
    }

    public class ConcreteBinder
    {
        internal readonly Binding Binding;

        internal ConcreteBinder(Binding binding)
        {
            Binding = binding;
        }

        public ConcreteBinder WithId(object id)
        {
            Binding.Id = id;
            return this;
        }

        public ConcreteBinder To<TConcrete>()
        {
            return To(typeof(TConcrete));
        }

        public ConcreteBinder To(params Type[] concreteTypes)
        {
            Binding.ToTypes = concreteTypes;
            return this;
        }

        public ConcreteBinder FromInstance(object instance)
        {
            Binding.Provider = new InstanceProvider(instance);
            return this;
        }

        public ConcreteBinder FromResolve()
        {
            return FromResolve(null);
        }

        public ConcreteBinder FromResolve(object id)
        {
            Binding.Provider = new ResolveProvider(id, null, null);
            return this;
        }

        public SubContainerBinder FromSubContainerResolve()
        {
            return new SubContainerBinder(this);
        }

        public ConcreteBinder AsSingle()
        {
            Binding.Scope = BindingScope.Single;
            return this;
        }

        public ConcreteBinder AsCached()
        {
            Binding.Scope = BindingScope.Cached;
            return this;
        }

        public ConcreteBinder AsTransient()
        {
            Binding.Scope = BindingScope.Transient;
            return this;
        }

        public ConcreteBinder NonLazy()
        {
            Binding.NonLazy = true;
            return this;
        }

        /// <summary>Only after FromSubContainerResolve().ByMethod: the sub-container gets a kernel driven by this container's.</summary>
        public ConcreteBinder WithKernel()
        {
            // Zenject offers WithKernel only on the binders returned by sub-container methods such
            // as ByMethod, so misuse fails at compile time; this stub exposes it on every binder
            // and checks at run time instead.
            if (!(Binding.Provider is SubContainerProvider))
            {
                throw new ZenjectException("WithKernel() needs FromSubContainerResolve().ByMethod(...) first.");
            }
            Binding.CreateKernel = true;
            return this;
        }

        public ConcreteBinder WithArguments(params object[] args)
        {
            Binding.Arguments.AddRange(DiContainer.ToArgs(args));
            return this;
        }

        public ConcreteBinder WithArguments<TArg1>(TArg1 arg1)
        {
            Binding.Arguments.Add(new TypeValuePair(typeof(TArg1), arg1));
            return this;
        }

        public ConcreteBinder WithArguments<TArg1, TArg2>(TArg1 arg1, TArg2 arg2)
        {
            Binding.Arguments.Add(new TypeValuePair(typeof(TArg1), arg1));
            Binding.Arguments.Add(new TypeValuePair(typeof(TArg2), arg2));
            return this;
        }

        public ConcreteBinder WhenInjectedInto<T>()
        {
            Binding.Condition = context => context.ObjectType != null && typeof(T).IsAssignableFrom(context.ObjectType);
            return this;
        }
    }

    public sealed class ConcreteBinder<TContract> : ConcreteBinder
    {
        internal ConcreteBinder(Binding binding) : base(binding) { }

        public ConcreteBinder FromResolveGetter<TObj>(Func<TObj, TContract> method)
        {
            Binding.Provider = new ResolveProvider(null, typeof(TObj), source => method((TObj)source));
            return this;
        }
    }

    public sealed class SubContainerBinder
    {
        private readonly ConcreteBinder _Binder;

        internal SubContainerBinder(ConcreteBinder binder)
        {
            _Binder = binder;
        }

        public ConcreteBinder ByMethod(Action<DiContainer> installMethod)
        {
            _Binder.Binding.Provider = new SubContainerProvider(installMethod);
            return _Binder;
        }
    }
}
