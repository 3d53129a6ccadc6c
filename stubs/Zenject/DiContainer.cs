// Stand-in for Zenject's DiContainer (the Zenject library is not available here).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Zenject
{
    public class ZenjectException : Exception
    {
        public ZenjectException(string message) : base(message) { }

        public ZenjectException(string message, Exception inner) : base(message, inner) { }
    }

    internal struct TypeValuePair
    {
        public Type Type;
        public object Value;

        public TypeValuePair(Type type, object value)
        {
            Type = type;
            Value = value;
        }
    }

    /// <summary>What is being resolved and for whom.</summary>
    internal sealed class InjectContext
    {
        public Type MemberType;
        public object Id;
        public bool Optional;
        public Type ObjectType;
        public string MemberName;
    }

    public class DiContainer
    {
        private static readonly Type[] s_ListDefinitions =
        {
            typeof(List<>), typeof(IList<>), typeof(IEnumerable<>), typeof(IReadOnlyList<>), typeof(ICollection<>), typeof(IReadOnlyCollection<>),
        };

        // Types being built or injected right now, for error messages.
        private static readonly List<Type> s_Graph = new List<Type>();

        private readonly DiContainer[] _Parents;
        // This container and every ancestor, nearest first, with their distance.
        private readonly List<KeyValuePair<DiContainer, int>> _Lookup = new List<KeyValuePair<DiContainer, int>>();
        private readonly Dictionary<Type, List<Binding>> _Bindings = new Dictionary<Type, List<Binding>>();
        private readonly List<Binding> _Ordered = new List<Binding>();
        private readonly List<object> _InjectQueue = new List<object>();
        private readonly HashSet<object> _Queued = new HashSet<object>(ReferenceEqualityComparer.Instance);
        private bool _RootsResolved;

        internal Kernel Kernel;

        public DiContainer() : this(new DiContainer[0]) { }

        public DiContainer(IEnumerable<DiContainer> parentContainers)
        {
            _Parents = parentContainers.Where(p => p != null).Distinct().ToArray();
            var depths = new Dictionary<DiContainer, int> { [this] = 0 };
            _Lookup.Add(new KeyValuePair<DiContainer, int>(this, 0));
            foreach (var parent in _Parents)
            {
                foreach (var pair in parent._Lookup)
                {
                    if (!depths.TryGetValue(pair.Key, out var known) || known > pair.Value + 1)
                    {
                        depths[pair.Key] = pair.Value + 1;
                    }
                }
            }
            foreach (var pair in depths.Where(p => p.Key != this).OrderBy(p => p.Value))
            {
                _Lookup.Add(pair);
            }
        }

        public DiContainer[] ParentContainers => _Parents.ToArray();

        /// <summary>
        /// Always false in this stub, because it has no validation mode; Zenject's own container
        /// returns true while it is validating bindings.
        /// </summary>
        public bool IsValidating => false;

        public DiContainer CreateSubContainer()
        {
            return new DiContainer(new[] { this });
        }

        #region Binding

        public ConcreteBinder<TContract> Bind<TContract>()
        {
            return new ConcreteBinder<TContract>(AddBinding(new[] { typeof(TContract) }));
        }

        public ConcreteBinder Bind(params Type[] contractTypes)
        {
            return new ConcreteBinder(AddBinding(contractTypes));
        }

        public ConcreteBinder BindInterfacesTo<TConcrete>()
        {
            return new ConcreteBinder(AddBinding(typeof(TConcrete).GetInterfaces())).To<TConcrete>();
        }

        public ConcreteBinder BindInterfacesAndSelfTo<TConcrete>()
        {
            return new ConcreteBinder(AddBinding(typeof(TConcrete).GetInterfaces().Append(typeof(TConcrete)).ToArray())).To<TConcrete>();
        }

        public ConcreteBinder BindInstance<TContract>(TContract instance)
        {
            return Bind<TContract>().FromInstance(instance);
        }

        public FactoryBinder BindFactory<TValue, TFactory>() where TFactory : PlaceholderFactory<TValue>
        {
            return new FactoryBinder(this, typeof(TValue), typeof(TFactory));
        }

        public FactoryBinder BindFactory<TParam1, TValue, TFactory>() where TFactory : PlaceholderFactory<TParam1, TValue>
        {
            return new FactoryBinder(this, typeof(TValue), typeof(TFactory));
        }

        public bool Unbind<TContract>()
        {
            return Unbind(typeof(TContract));
        }

        /// <summary>Removes this container's bindings of the contract without an id.</summary>
        public bool Unbind(Type contractType)
        {
            return _Bindings.TryGetValue(contractType, out var list) && list.RemoveAll(b => b.Id == null) > 0;
        }

        public bool HasBinding<TContract>()
        {
            return HasBinding(typeof(TContract));
        }

        public bool HasBinding(Type contractType)
        {
            return _Lookup.Any(p => p.Key._Bindings.TryGetValue(contractType, out var list) && list.Any(b => b.Id == null));
        }

        internal Binding AddBinding(Type[] contractTypes)
        {
            var binding = new Binding(this, contractTypes);
            _Ordered.Add(binding);
            foreach (var contract in binding.Contracts)
            {
                if (!_Bindings.TryGetValue(contract, out var list))
                {
                    _Bindings[contract] = list = new List<Binding>();
                }
                list.Add(binding);
            }
            return binding;
        }

        /// <summary>This container's own unconditional bindings of the contract without an id, in binding order.</summary>
        internal Binding[] LocalBindings(Type contractType)
        {
            return _Bindings.TryGetValue(contractType, out var list) ? list.Where(b => b.Id == null && b.Condition == null).ToArray() : new Binding[0];
        }

        #endregion

        #region Resolving

        public TContract Resolve<TContract>()
        {
            return (TContract)Resolve(typeof(TContract));
        }

        public object Resolve(Type contractType)
        {
            return ResolveId(contractType, null);
        }

        public TContract ResolveId<TContract>(object id)
        {
            return (TContract)ResolveId(typeof(TContract), id);
        }

        public object ResolveId(Type contractType, object id)
        {
            return Resolve(new InjectContext { MemberType = contractType, Id = id });
        }

        public TContract TryResolve<TContract>() where TContract : class
        {
            return (TContract)Resolve(new InjectContext { MemberType = typeof(TContract), Optional = true });
        }

        public List<TContract> ResolveAll<TContract>()
        {
            return (List<TContract>)Resolve(typeof(List<TContract>));
        }

        internal object Resolve(InjectContext context)
        {
            var elementType = ListElementType(context.MemberType);
            if (elementType != null)
            {
                return ResolveList(context, elementType);
            }
            if (context.MemberType == typeof(DiContainer) && context.Id == null)
            {
                return this;
            }

            // The nearest container that has matches wins; two matches there are ambiguous.
            var matches = new List<Binding>();
            int depth = -1;
            foreach (var pair in _Lookup)
            {
                if (matches.Count > 0 && pair.Value > depth)
                {
                    break;
                }
                pair.Key.AddLocalMatches(context, context.MemberType, matches);
                if (matches.Count > 0)
                {
                    depth = pair.Value;
                }
            }
            if (matches.Count == 1)
            {
                return matches[0].GetInstance(context.MemberType, context);
            }
            if (matches.Count > 1)
            {
                throw new ZenjectException("Found multiple matches when only one was expected for " + Describe(context) + "." + GraphText());
            }
            if (context.Optional)
            {
                return null;
            }
            throw new ZenjectException("Unable to resolve " + Describe(context) + "." + GraphText());
        }

        private object ResolveList(InjectContext context, Type elementType)
        {
            var matches = new List<Binding>();
            foreach (var pair in _Lookup)
            {
                pair.Key.AddLocalMatches(context, elementType, matches);
            }
            var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(elementType));
            foreach (var binding in matches)
            {
                list.Add(binding.GetInstance(elementType, context));
            }
            if (context.MemberType.IsArray)
            {
                var array = Array.CreateInstance(elementType, list.Count);
                list.CopyTo(array, 0);
                return array;
            }
            return list;
        }

        private void AddLocalMatches(InjectContext context, Type contractType, List<Binding> into)
        {
            if (_Bindings.TryGetValue(contractType, out var list))
            {
                into.AddRange(list.Where(b => Equals(b.Id, context.Id) && (b.Condition == null || b.Condition(context))));
            }
        }

        private static Type ListElementType(Type type)
        {
            if (type.IsArray && type.GetArrayRank() == 1)
            {
                return type.GetElementType();
            }
            if (type.IsGenericType && s_ListDefinitions.Contains(type.GetGenericTypeDefinition()))
            {
                return type.GetGenericArguments()[0];
            }
            return null;
        }

        /// <summary>Builds every NonLazy binding in binding order, then injects everything queued for injection; errors are logged.</summary>
        public void ResolveRoots()
        {
            foreach (var binding in _Ordered.ToArray())
            {
                if (!binding.NonLazy)
                {
                    continue;
                }
                foreach (var contract in binding.Contracts)
                {
                    if (_Bindings.TryGetValue(contract, out var list) && list.Contains(binding))
                    {
                        // A failing NonLazy root here is only logged, and the remaining roots and
                        // queued injections still run. Zenject's own ResolveRoots lets the
                        // exception propagate instead.
                        RunLogged(() => binding.GetInstance(contract, new InjectContext { MemberType = contract, Id = binding.Id }));
                    }
                }
            }
            // Injecting may queue more (an [Inject] method calling QueueForInject).
            while (_InjectQueue.Count > 0)
            {
                var batch = _InjectQueue.ToArray();
                _InjectQueue.Clear();
                foreach (var instance in batch)
                {
                    if (_Queued.Remove(instance))
                    {
                        RunLogged(() => Inject(instance));
                    }
                }
            }
            _RootsResolved = true;
        }

        /// <summary>A root that fails is logged and the others still start (as the engine keeps running after an error).</summary>
        internal static void RunLogged(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        #endregion

        #region Instantiating and injecting

        public T Instantiate<T>()
        {
            return (T)Instantiate(typeof(T), null);
        }

        public T Instantiate<T>(IEnumerable<object> extraArgs)
        {
            return (T)Instantiate(typeof(T), extraArgs);
        }

        public object Instantiate(Type concreteType)
        {
            return Instantiate(concreteType, null);
        }

        public object Instantiate(Type concreteType, IEnumerable<object> extraArgs)
        {
            return InstantiateExplicit(concreteType, ToArgs(extraArgs));
        }

        public void Inject(object injectable)
        {
            InjectExplicit(injectable, new List<TypeValuePair>());
        }

        /// <summary>Injects the object when the roots are resolved (or on first resolve through FromInstance); at once if that already happened.</summary>
        public void QueueForInject(object instance)
        {
            if (instance == null)
            {
                return;
            }
            if (_RootsResolved)
            {
                Inject(instance);
            }
            else if (_Queued.Add(instance))
            {
                _InjectQueue.Add(instance);
            }
        }

        internal void LazyInject(object instance)
        {
            if (_Queued.Remove(instance))
            {
                Inject(instance);
            }
        }

        internal object InstantiateExplicit(Type concreteType, List<TypeValuePair> args)
        {
            var instance = Construct(concreteType, args);
            InjectExplicit(instance, args);
            return instance;
        }

        /// <summary>Runs the constructor only; its parameters take matching extra arguments first.</summary>
        internal object Construct(Type concreteType, List<TypeValuePair> args)
        {
            if (concreteType.IsAbstract || concreteType.IsInterface)
            {
                throw new ZenjectException("Cannot instantiate abstract type '" + TypeName(concreteType) + "'." + GraphText());
            }
            if (typeof(Object).IsAssignableFrom(concreteType))
            {
                throw new ZenjectException("Cannot construct Unity object type '" + TypeName(concreteType) + "'; use InstantiatePrefab or InstantiateComponent." + GraphText());
            }
            var info = InjectTypeInfo.Get(concreteType);
            s_Graph.Add(concreteType);
            try
            {
                if (info.Constructor == null)
                {
                    return Activator.CreateInstance(concreteType);
                }
                var values = info.ConstructorParameters.Select(p => ResolveSpec(p, concreteType, args)).ToArray();
                return Invoke(() => info.Constructor.Invoke(values), "instantiating", concreteType);
            }
            finally
            {
                s_Graph.RemoveAt(s_Graph.Count - 1);
            }
        }

        /// <summary>Fills [Inject] fields and properties, then calls [Inject] methods; every extra argument must be used.</summary>
        internal void InjectExplicit(object instance, List<TypeValuePair> args)
        {
            var type = instance.GetType();
            var info = InjectTypeInfo.Get(type);
            s_Graph.Add(type);
            try
            {
                foreach (var member in info.Members)
                {
                    var value = ResolveSpec(member, type, args);
                    if (value != null || !member.Optional)
                    {
                        member.Setter(instance, value);
                    }
                }
                foreach (var method in info.Methods)
                {
                    var values = method.Parameters.Select(p => ResolveSpec(p, type, args)).ToArray();
                    Invoke(() => method.Method.Invoke(instance, values), "calling [Inject] method " + method.Method.Name + " of", type);
                }
                if (args.Count > 0)
                {
                    throw new ZenjectException("Passed unused arguments (" + string.Join(", ", args.Select(a => TypeName(a.Type))) + ") when injecting into '" + TypeName(type) + "'." + GraphText());
                }
            }
            finally
            {
                s_Graph.RemoveAt(s_Graph.Count - 1);
            }
        }

        private object ResolveSpec(InjectSpec spec, Type objectType, List<TypeValuePair> args)
        {
            var index = args.FindIndex(a => spec.MemberType.IsAssignableFrom(a.Type));
            if (index >= 0)
            {
                var argument = args[index].Value;
                args.RemoveAt(index);
                return argument;
            }
            var value = Resolve(new InjectContext { MemberType = spec.MemberType, Id = spec.Id, Optional = spec.Optional, ObjectType = objectType, MemberName = spec.Name });
            if (value == null && spec.HasDefault)
            {
                return spec.DefaultValue;
            }
            if (value == null && spec.MemberType.IsValueType && !spec.Optional)
            {
                return Activator.CreateInstance(spec.MemberType);
            }
            return value;
        }

        private static object Invoke(Func<object> call, string action, Type type)
        {
            try
            {
                return call();
            }
            catch (TargetInvocationException e) when (e.InnerException is ZenjectException)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
            catch (TargetInvocationException e)
            {
                throw new ZenjectException("Error while " + action + " '" + TypeName(type) + "': " + e.InnerException?.Message + GraphText(), e.InnerException);
            }
        }

        internal static List<TypeValuePair> ToArgs(IEnumerable<object> extraArgs)
        {
            var args = new List<TypeValuePair>();
            foreach (var argument in extraArgs ?? Enumerable.Empty<object>())
            {
                if (argument == null)
                {
                    throw new ZenjectException("A null extra argument was given; its type cannot be known. Use the typed WithArguments<T>(...) form.");
                }
                args.Add(new TypeValuePair(argument.GetType(), argument));
            }
            return args;
        }

        #endregion

        #region Game objects

        public GameObject InstantiatePrefab(Object prefab)
        {
            return InstantiatePrefab(prefab, null);
        }

        public GameObject InstantiatePrefab(Object prefab, Transform parentTransform)
        {
            var clone = CloneInactive(prefab, parentTransform, out var wasActive);
            InjectGameObjectExplicit(clone, null, null);
            if (wasActive)
            {
                clone.SetActive(true);
            }
            return clone;
        }

        public T InstantiatePrefabForComponent<T>(Object prefab)
        {
            return InstantiatePrefabForComponent<T>(prefab, null);
        }

        public T InstantiatePrefabForComponent<T>(Object prefab, Transform parentTransform)
        {
            return (T)(object)InstantiatePrefabForComponentExplicit(typeof(T), prefab, parentTransform, new List<TypeValuePair>());
        }

        public T InstantiateComponent<T>(GameObject gameObject) where T : Component
        {
            var component = gameObject.AddComponent<T>();
            Inject(component);
            return component;
        }

        public void InjectGameObject(GameObject gameObject)
        {
            InjectGameObjectExplicit(gameObject, null, null);
        }

        internal Component InstantiatePrefabForComponentExplicit(Type componentType, Object prefab, Transform parentTransform, List<TypeValuePair> args)
        {
            var clone = CloneInactive(prefab, parentTransform, out var wasActive);
            var component = InjectGameObjectExplicit(clone, componentType, args);
            if (wasActive)
            {
                clone.SetActive(true);
            }
            return component;
        }

        /// <summary>Clones the prefab while it is inactive, so the clone's Awake runs only after injection.</summary>
        internal static GameObject CloneInactive(Object prefab, Transform parentTransform, out bool wasActive)
        {
            var source = prefab as GameObject;
            if (source == null && prefab is Component component && component != null)
            {
                source = component.gameObject;
            }
            if (source == null)
            {
                throw new ZenjectException("Cannot instantiate a null prefab." + GraphText());
            }
            wasActive = source.activeSelf;
            if (wasActive)
            {
                source.SetActive(false);
            }
            try
            {
                return parentTransform != null ? Object.Instantiate(source, parentTransform) : Object.Instantiate(source);
            }
            finally
            {
                if (wasActive)
                {
                    source.SetActive(true);
                }
            }
        }

        /// <summary>Injects the MonoBehaviours under the object (bottom-up); the requested component gets the extra arguments.</summary>
        internal Component InjectGameObjectExplicit(GameObject gameObject, Type componentType, List<TypeValuePair> args)
        {
            Component requested = componentType != null ? gameObject.GetComponentInChildren(componentType, true) : null;
            if (componentType != null && requested == null)
            {
                throw new ZenjectException("Could not find a component of type '" + TypeName(componentType) + "' on '" + gameObject.name + "'." + GraphText());
            }
            var behaviours = new List<MonoBehaviour>();
            CollectInjectables(gameObject, null, behaviours);
            foreach (var behaviour in behaviours)
            {
                if (ReferenceEquals(behaviour, requested))
                {
                    InjectExplicit(behaviour, args);
                }
                else
                {
                    Inject(behaviour);
                }
            }
            if (requested != null && !behaviours.Contains(requested))
            {
                InjectExplicit(requested, args);
            }
            return requested;
        }

        /// <summary>
        /// MonoBehaviours under the object, children before parents, leaving out installers and contexts. A subtree with another
        /// context belongs to that context: only a GameObjectContext itself is listed (injecting it runs it).
        /// </summary>
        internal static void CollectInjectables(GameObject gameObject, Context owner, List<MonoBehaviour> into)
        {
            var behaviours = gameObject.GetComponents<MonoBehaviour>();
            foreach (var behaviour in behaviours)
            {
                if (behaviour is Context context && context != owner)
                {
                    if (context is GameObjectContext)
                    {
                        into.Add(context);
                    }
                    return;
                }
            }
            var transform = gameObject.transform;
            for (int i = 0; i < transform.childCount; i++)
            {
                CollectInjectables(transform.GetChild(i).gameObject, owner, into);
            }
            into.AddRange(behaviours.Where(b => b != null && !(b is Context) && !(b is MonoInstaller)));
        }

        #endregion

        #region Messages

        internal static string GraphText()
        {
            return s_Graph.Count == 0 ? "" : " Object graph: " + string.Join(" -> ", s_Graph.Select(TypeName));
        }

        private static string Describe(InjectContext context)
        {
            var text = "'" + TypeName(context.MemberType) + "'";
            if (context.Id != null)
            {
                text += " with id '" + context.Id + "'";
            }
            if (context.ObjectType != null)
            {
                text += " for " + (context.MemberName != null ? "'" + context.MemberName + "' of " : "") + "'" + TypeName(context.ObjectType) + "'";
            }
            return text;
        }

        internal static string TypeName(Type type)
        {
            if (type == null)
            {
                return "null";
            }
            if (!type.IsGenericType)
            {
                return type.Name;
            }
            var name = type.Name.Substring(0, type.Name.IndexOf('`'));
            return name + "<" + string.Join(", ", type.GetGenericArguments().Select(TypeName)) + ">";
        }

        #endregion
    }
}
