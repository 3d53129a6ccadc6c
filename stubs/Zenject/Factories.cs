// Stand-in for Zenject's factories: IFactory, PlaceholderFactory and BindFactory (the Zenject library is not available here).
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Zenject
{
    public interface IFactory<TValue>
    {
        TValue Create();
    }

    public interface IFactory<TParam1, TValue>
    {
        TValue Create(TParam1 param);
    }

    internal interface IPlaceholderFactory
    {
        FactoryBinder Binder { set; }
    }

    public class PlaceholderFactory<TValue> : IFactory<TValue>, IPlaceholderFactory
    {
        private FactoryBinder _Binder;

        FactoryBinder IPlaceholderFactory.Binder { set => _Binder = value; }

        public virtual TValue Create()
        {
            return (TValue)FactoryBinder.Create(_Binder, GetType(), new List<TypeValuePair>());
        }
    }

    public class PlaceholderFactory<TParam1, TValue> : IFactory<TParam1, TValue>, IPlaceholderFactory
    {
        private FactoryBinder _Binder;

        FactoryBinder IPlaceholderFactory.Binder { set => _Binder = value; }

        public virtual TValue Create(TParam1 param)
        {
            return (TValue)FactoryBinder.Create(_Binder, GetType(), new List<TypeValuePair> { new TypeValuePair(typeof(TParam1), param) });
        }
    }

    /// <summary>BindFactory: binds the factory type (one per binding) and says how each Create builds a value from its arguments.</summary>
    public sealed class FactoryBinder
    {
        private readonly DiContainer _Container;
        private readonly Type _ValueType;
        private Func<List<TypeValuePair>, object> _Create;

        internal FactoryBinder(DiContainer container, Type valueType, Type factoryType)
        {
            _Container = container;
            _ValueType = valueType;
            _Create = args => _Container.InstantiateExplicit(_ValueType, args);
            var binding = container.AddBinding(new[] { factoryType });
            binding.Scope = BindingScope.Cached;
            binding.Provider = new FactoryProvider(this);
        }

        public FactoryBinder FromComponentInNewPrefab(Object prefab)
        {
            _Create = args => _Container.InstantiatePrefabForComponentExplicit(_ValueType, prefab, null, args);
            return this;
        }

        public FactorySubContainerBinder FromSubContainerResolve()
        {
            return new FactorySubContainerBinder(this);
        }

        internal static object Create(FactoryBinder binder, Type factoryType, List<TypeValuePair> args)
        {
            if (binder == null)
            {
                throw new ZenjectException("Factory '" + DiContainer.TypeName(factoryType) + "' was not made by a BindFactory binding.");
            }
            return binder._Create(args);
        }

        /// <summary>Each Create installs a fresh sub-container with TInstaller, built with the Create arguments.</summary>
        internal void ByInstaller(Type installerType)
        {
            _Create = args =>
            {
                var subContainer = _Container.CreateSubContainer();
                var installer = (IInstaller)subContainer.InstantiateExplicit(installerType, args);
                installer.InstallBindings();
                subContainer.ResolveRoots();
                return subContainer.Resolve(_ValueType);
            };
        }

        /// <summary>
        /// Each Create clones the prefab and runs its GameObjectContext (added if the prefab has none) in a sub-container; the
        /// Create arguments reach only the given installer type. The value is resolved from that context, or else taken from
        /// the clone's components.
        /// </summary>
        internal void ByNewContextPrefab(Object prefab, Type installerType)
        {
            _Create = args =>
            {
                var parent = _Container;
                if (args.Count > 0)
                {
                    if (installerType == null)
                    {
                        throw new ZenjectException("ByNewContextPrefab without an installer type cannot take factory arguments.");
                    }
                    parent = _Container.CreateSubContainer();
                    foreach (var argument in args)
                    {
                        var binding = parent.AddBinding(new[] { argument.Type });
                        binding.Provider = new InstanceProvider(argument.Value);
                        binding.Condition = c => c.ObjectType != null && installerType.IsAssignableFrom(c.ObjectType);
                    }
                }
                var clone = DiContainer.CloneInactive(prefab, null, out var wasActive);
                if (clone.GetComponent<GameObjectContext>() == null)
                {
                    clone.AddComponent<GameObjectContext>();
                }
                parent.InjectGameObject(clone);
                var context = clone.GetComponent<GameObjectContext>();
                if (wasActive)
                {
                    clone.SetActive(true);
                }
                // When the context binds no such value, this stub falls back to a component on the
                // clone or its children, inactive ones included. Zenject takes the value only from
                // the sub-container's bindings, so a component that the context does not bind is
                // found here but not by Zenject.
                var value = context.Container.Resolve(new InjectContext { MemberType = _ValueType, Optional = true }) ?? (object)clone.GetComponentInChildren(_ValueType, true);
                if (value == null)
                {
                    throw new ZenjectException("The context prefab '" + clone.name + "' neither binds nor holds a '" + DiContainer.TypeName(_ValueType) + "'.");
                }
                return value;
            };
        }
    }

    public sealed class FactorySubContainerBinder
    {
        private readonly FactoryBinder _Binder;

        internal FactorySubContainerBinder(FactoryBinder binder)
        {
            _Binder = binder;
        }

        public FactoryBinder ByInstaller<TInstaller>() where TInstaller : InstallerBase
        {
            _Binder.ByInstaller(typeof(TInstaller));
            return _Binder;
        }

        public FactoryBinder ByNewContextPrefab(Object prefab)
        {
            _Binder.ByNewContextPrefab(prefab, null);
            return _Binder;
        }

        public FactoryBinder ByNewContextPrefab<TInstaller>(Object prefab) where TInstaller : IInstaller
        {
            _Binder.ByNewContextPrefab(prefab, typeof(TInstaller));
            return _Binder;
        }
    }

    internal sealed class FactoryProvider : Provider
    {
        private readonly FactoryBinder _Binder;

        public FactoryProvider(FactoryBinder binder)
        {
            _Binder = binder;
        }

        public override object Create(Binding binding, Type concrete, InjectContext context, out Action inject)
        {
            var args = new List<TypeValuePair>();
            var factory = binding.Container.Construct(concrete, args);
            ((IPlaceholderFactory)factory).Binder = _Binder;
            inject = () => binding.Container.InjectExplicit(factory, args);
            return factory;
        }
    }
}
