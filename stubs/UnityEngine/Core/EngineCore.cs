// Stand-in for the engine's object registry and MonoBehaviour lifecycle (engine not available here).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;

namespace UnityEngine
{
    internal sealed class LifecycleMethods
    {
        static readonly Dictionary<Type, LifecycleMethods> s_Cache = new Dictionary<Type, LifecycleMethods>();

        public Func<object, object> Awake, OnEnable, Start, Update, FixedUpdate, LateUpdate, OnDisable, OnDestroy, OnApplicationQuit;
        public Action<object, bool> OnApplicationPause, OnApplicationFocus;
        public int ExecutionOrder;

        public static LifecycleMethods For(Type type)
        {
            if (s_Cache.TryGetValue(type, out LifecycleMethods m)) return m;
            m = new LifecycleMethods
            {
                Awake = Compile(type, "Awake"),
                OnEnable = Compile(type, "OnEnable"),
                Start = Compile(type, "Start"),
                Update = Compile(type, "Update"),
                FixedUpdate = Compile(type, "FixedUpdate"),
                LateUpdate = Compile(type, "LateUpdate"),
                OnDisable = Compile(type, "OnDisable"),
                OnDestroy = Compile(type, "OnDestroy"),
                OnApplicationQuit = Compile(type, "OnApplicationQuit"),
                OnApplicationPause = CompileBool(type, "OnApplicationPause"),
                OnApplicationFocus = CompileBool(type, "OnApplicationFocus"),
            };
            DefaultExecutionOrder order = type.GetCustomAttribute<DefaultExecutionOrder>(true);
            m.ExecutionOrder = order != null ? order.order : 0;
            s_Cache[type] = m;
            return m;
        }

        internal static MethodInfo Find(Type type, string name, Type[] parameters)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(Object); t = t.BaseType)
            {
                MethodInfo mi = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, parameters, null);
                if (mi != null && !mi.IsGenericMethodDefinition) return mi;
            }
            return null;
        }

        static Func<object, object> Compile(Type type, string name)
        {
            MethodInfo mi = Find(type, name, Type.EmptyTypes);
            if (mi == null) return null;
            ParameterExpression p = Expression.Parameter(typeof(object), "o");
            Expression call = Expression.Call(Expression.Convert(p, mi.DeclaringType), mi);
            Expression body = mi.ReturnType == typeof(void)
                ? Expression.Block(call, Expression.Constant(null, typeof(object)))
                : Expression.Convert(call, typeof(object));
            return Expression.Lambda<Func<object, object>>(body, p).Compile();
        }

        static Action<object, bool> CompileBool(Type type, string name)
        {
            MethodInfo mi = Find(type, name, new[] { typeof(bool) });
            if (mi == null) return null;
            ParameterExpression p = Expression.Parameter(typeof(object), "o");
            ParameterExpression b = Expression.Parameter(typeof(bool), "b");
            return Expression.Lambda<Action<object, bool>>(Expression.Call(Expression.Convert(p, mi.DeclaringType), mi, b), p, b).Compile();
        }
    }

    internal enum LoopPhase
    {
        FixedUpdate,
        Update,
        LateUpdate
    }

    internal static class EngineCore
    {
        static readonly List<GameObject> s_GameObjects = new List<GameObject>();
        static readonly List<ScriptableObject> s_ScriptableObjects = new List<ScriptableObject>();
        static readonly List<MonoBehaviour>[] s_PhaseLists = { new List<MonoBehaviour>(), new List<MonoBehaviour>(), new List<MonoBehaviour>() };
        static readonly MonoBehaviour[][] s_PhaseSnapshots = new MonoBehaviour[3][];
        static readonly List<MonoBehaviour> s_StartQueue = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> s_Deferred = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<Object, float>> s_PendingDestroys = new List<KeyValuePair<Object, float>>();
        static long s_Sequence;
        static int s_DeferDepth;
        static bool s_GameObjectsDirty;

        #region Registry

        internal static List<GameObject> AllGameObjects()
        {
            if (s_GameObjectsDirty)
            {
                s_GameObjects.RemoveAll(g => g.m_Destroyed);
                s_GameObjectsDirty = false;
            }
            return new List<GameObject>(s_GameObjects);
        }

        internal static void InitGameObject(GameObject go, bool rect)
        {
            Transform t = rect ? new RectTransform() : new Transform();
            t.m_GameObject = go;
            go.m_Transform = t;
            go.m_Components.Add(t);
            go.m_Scene = SceneData.CreationTarget();
            s_GameObjects.Add(go);
        }

        internal static void RegisterScriptableObject(ScriptableObject so) => s_ScriptableObjects.Add(so);

        internal static SceneData RootScene(GameObject go) => go.m_Transform.root.m_GameObject.m_Scene;

        internal static bool IsAsset(GameObject go) => go.m_Transform.root.m_GameObject.m_IsAsset;

        internal static int RootSiblingIndex(Transform t)
        {
            int i = 0;
            SceneData scene = t.m_GameObject.m_Scene;
            foreach (GameObject go in s_GameObjects)
            {
                if (go.m_Destroyed || go.m_Transform.m_Parent != null || go.m_Scene != scene) continue;
                if (ReferenceEquals(go.m_Transform, t)) return i;
                i++;
            }
            return -1;
        }

        internal static List<GameObject> RootObjects(SceneData scene)
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject go in s_GameObjects)
            {
                if (!go.m_Destroyed && go.m_Transform.m_Parent == null && go.m_Scene == scene && !go.m_IsAsset) list.Add(go);
            }
            return list;
        }

        internal static Object FindFirst(Type type, bool includeInactive)
        {
            List<Object> all = FindAll(type, includeInactive, true);
            return all.Count > 0 ? all[0] : null;
        }

        internal static List<Object> FindAll(Type type, bool includeInactive) => FindAll(type, includeInactive, false);

        static List<Object> FindAll(Type type, bool includeInactive, bool firstOnly)
        {
            List<Object> result = new List<Object>();
            bool wantGameObjects = type == typeof(GameObject) || type == typeof(Object);
            bool wantComponents = !type.IsSealed || typeof(Component).IsAssignableFrom(type) || type.IsInterface;
            foreach (GameObject go in AllGameObjects())
            {
                if (go.m_Destroyed || IsAsset(go)) continue;
                if (!includeInactive && !go.activeInHierarchy) continue;
                if (wantGameObjects) result.Add(go);
                if (wantComponents)
                {
                    foreach (Component c in go.m_Components)
                    {
                        if (type.IsInstanceOfType(c)) result.Add(c);
                    }
                }
                if (firstOnly && result.Count > 0) return result;
            }
            s_ScriptableObjects.RemoveAll(s => s.m_Destroyed);
            foreach (ScriptableObject so in s_ScriptableObjects)
            {
                if (type.IsInstanceOfType(so)) result.Add(so);
                if (firstOnly && result.Count > 0) return result;
            }
            return result;
        }

        #endregion

        #region Components

        internal static Component AddComponent(GameObject go, Type type)
        {
            if (go == null) throw new ArgumentNullException(nameof(go));
            if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
            {
                Debug.LogError("AddComponent: '" + type + "' is not a component type that can be added.");
                return null;
            }
            if (typeof(Transform).IsAssignableFrom(type)) return AddTransform(go, type);
            // No DisallowMultipleComponent check is made here, so a second instance of such a type
            // is still added; Unity logs an error and returns null instead.
            foreach (RequireComponent req in type.GetCustomAttributes<RequireComponent>(true))
            {
                foreach (Type needed in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                {
                    if (needed != null && typeof(Component).IsAssignableFrom(needed) && go.GetComponent(needed) == null && !needed.IsAbstract) AddComponent(go, needed);
                }
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = go;
            go.m_Components.Add(c);
            SerializedFields.FillDefaults(c);
            if (c is MonoBehaviour mb) RegisterBehaviour(mb);
            return c;
        }

        static Component AddTransform(GameObject go, Type type)
        {
            if (type.IsInstanceOfType(go.m_Transform)) return go.m_Transform;
            Transform old = go.m_Transform;
            Transform t = (Transform)Activator.CreateInstance(type, true);
            t.m_GameObject = go;
            t.m_LocalPosition = old.m_LocalPosition;
            t.m_LocalRotation = old.m_LocalRotation;
            t.m_LocalScale = old.m_LocalScale;
            t.m_Parent = old.m_Parent;
            t.m_Children.AddRange(old.m_Children);
            foreach (Transform child in t.m_Children) child.m_Parent = t;
            if (old.m_Parent != null) old.m_Parent.m_Children[old.m_Parent.m_Children.IndexOf(old)] = t;
            go.m_Components[go.m_Components.IndexOf(old)] = t;
            go.m_Transform = t;
            old.m_Destroyed = true;
            return t;
        }

        internal static void RegisterBehaviour(MonoBehaviour mb)
        {
            LifecycleMethods m = LifecycleMethods.For(mb.GetType());
            mb.m_Methods = m;
            mb.m_Sequence = ++s_Sequence;
            if (m.FixedUpdate != null) InsertOrdered(s_PhaseLists[(int)LoopPhase.FixedUpdate], mb);
            if (m.Update != null) InsertOrdered(s_PhaseLists[(int)LoopPhase.Update], mb);
            if (m.LateUpdate != null) InsertOrdered(s_PhaseLists[(int)LoopPhase.LateUpdate], mb);
            Activate(mb);
        }

        static int Compare(MonoBehaviour a, MonoBehaviour b)
        {
            int c = a.m_Methods.ExecutionOrder.CompareTo(b.m_Methods.ExecutionOrder);
            return c != 0 ? c : a.m_Sequence.CompareTo(b.m_Sequence);
        }

        static void InsertOrdered(List<MonoBehaviour> list, MonoBehaviour mb)
        {
            int lo = 0, hi = list.Count;
            while (lo < hi)
            {
                int mid = (lo + hi) / 2;
                if (Compare(list[mid], mb) <= 0) lo = mid + 1;
                else hi = mid;
            }
            list.Insert(lo, mb);
            for (int i = 0; i < 3; i++)
            {
                if (ReferenceEquals(s_PhaseLists[i], list)) s_PhaseSnapshots[i] = null;
            }
        }

        #endregion

        #region Activation

        internal static object Call(Object target, Func<object, object> method)
        {
            if (method == null) return null;
            try
            {
                return method(target);
            }
            catch (Exception e)
            {
                Debug.LogException(e, target);
                return null;
            }
        }

        internal static void Activate(MonoBehaviour mb)
        {
            if (mb.m_Destroyed || !mb.m_GameObject.activeInHierarchy) return;
            if (s_DeferDepth > 0)
            {
                if (!s_Deferred.Contains(mb)) s_Deferred.Add(mb);
                return;
            }
            if (!mb.m_Awoken)
            {
                mb.m_Awoken = true;
                Call(mb, mb.m_Methods.Awake);
                if (mb.m_Destroyed || !mb.m_GameObject.activeInHierarchy) return;
            }
            if (mb.m_Enabled && !mb.m_Live)
            {
                mb.m_Live = true;
                if (!mb.m_Started) s_StartQueue.Add(mb);
                Call(mb, mb.m_Methods.OnEnable);
            }
        }

        static void Deactivate(MonoBehaviour mb)
        {
            if (!mb.m_Live) return;
            mb.m_Live = false;
            Call(mb, mb.m_Methods.OnDisable);
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (!(b is MonoBehaviour mb) || mb.m_Methods == null) return;
            if (mb.m_Enabled) Activate(mb);
            else Deactivate(mb);
        }

        internal static void SetActive(GameObject go, bool value)
        {
            if (go.m_ActiveSelf == value) return;
            if (value)
            {
                go.m_ActiveSelf = true;
                if (go.activeInHierarchy) ActivateTree(go);
            }
            else
            {
                bool was = go.activeInHierarchy;
                go.m_ActiveSelf = false;
                if (was) DeactivateTree(go, true);
            }
        }

        static void ActivateTree(GameObject go)
        {
            if (!go.m_ActiveSelf || go.m_Destroyed) return;
            foreach (Component c in go.m_Components.ToArray())
            {
                if (c is MonoBehaviour mb && mb.m_Methods != null) Activate(mb);
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray()) ActivateTree(child.m_GameObject);
        }

        static void DeactivateTree(GameObject go, bool isRoot)
        {
            if (!isRoot && !go.m_ActiveSelf) return;
            foreach (Component c in go.m_Components.ToArray())
            {
                if (c is MonoBehaviour mb && mb.m_Methods != null)
                {
                    Coroutines.StopAll(mb);
                    Deactivate(mb);
                    s_Deferred.Remove(mb);
                }
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray()) DeactivateTree(child.m_GameObject, false);
        }

        internal static void Reparent(Transform t, Transform newParent)
        {
            GameObject go = t.m_GameObject;
            bool wasActive = go.activeInHierarchy;
            SceneData scene = RootScene(go);
            if (t.m_Parent != null) t.m_Parent.m_Children.Remove(t);
            t.m_Parent = newParent;
            if (newParent != null) newParent.m_Children.Add(t);
            else go.m_Scene = scene ?? SceneData.CreationTarget();
            bool isActive = go.activeInHierarchy;
            if (isActive && !wasActive) ActivateTree(go);
            else if (!isActive && wasActive) DeactivateTree(go, true);
        }

        internal static void BeginDefer() => s_DeferDepth++;

        internal static void EndDefer()
        {
            if (--s_DeferDepth > 0) return;
            while (s_Deferred.Count > 0)
            {
                List<MonoBehaviour> batch = new List<MonoBehaviour>(s_Deferred);
                s_Deferred.Clear();
                MonoBehaviour[] sorted = batch.ToArray();
                int[] keys = new int[sorted.Length];
                for (int i = 0; i < sorted.Length; i++) keys[i] = i;
                Array.Sort(keys, (a, b) =>
                {
                    int c = sorted[a].m_Methods.ExecutionOrder.CompareTo(sorted[b].m_Methods.ExecutionOrder);
                    return c != 0 ? c : a.CompareTo(b);
                });
                foreach (int k in keys) Activate(sorted[k]);
            }
        }

        #endregion

        #region Destroy

        internal static void QueueDestroy(Object obj, float delay)
        {
            if (obj.m_DestroyQueued && delay > 0f) return;
            obj.m_DestroyQueued = true;
            s_PendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        internal static void ProcessPendingDestroys()
        {
            if (s_PendingDestroys.Count == 0) return;
            float now = Time.time;
            List<KeyValuePair<Object, float>> due = s_PendingDestroys.FindAll(p => p.Value <= now);
            s_PendingDestroys.RemoveAll(p => p.Value <= now);
            foreach (KeyValuePair<Object, float> p in due) DestroyNow(p.Key);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed) return;
            switch (obj)
            {
                case GameObject go:
                    DestroyGameObject(go);
                    break;
                case Transform t:
                    Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
                    break;
                case Component c:
                    DestroyComponent(c);
                    break;
                case ScriptableObject so:
                    if (so.m_Live)
                    {
                        so.m_Live = false;
                        Call(so, so.m_Methods.OnDisable);
                    }
                    Call(so, so.m_Methods.OnDestroy);
                    so.m_Destroyed = true;
                    break;
                default:
                    obj.m_Destroyed = true;
                    break;
            }
        }

        static void DestroyGameObject(GameObject go)
        {
            List<GameObject> tree = new List<GameObject>();
            Collect(go, tree);
            foreach (GameObject g in tree)
            {
                foreach (Component c in g.m_Components.ToArray())
                {
                    if (c is MonoBehaviour mb && mb.m_Methods != null)
                    {
                        Coroutines.StopAll(mb);
                        Deactivate(mb);
                    }
                }
            }
            foreach (GameObject g in tree)
            {
                foreach (Component c in g.m_Components.ToArray())
                {
                    if (c is MonoBehaviour mb && mb.m_Awoken) Call(mb, mb.m_Methods.OnDestroy);
                    c.m_Destroyed = true;
                }
                g.m_Destroyed = true;
            }
            if (go.m_Transform.m_Parent != null) go.m_Transform.m_Parent.m_Children.Remove(go.m_Transform);
            s_GameObjectsDirty = true;
            MarkPhaseListsDirty();
        }

        static void Collect(GameObject go, List<GameObject> into)
        {
            into.Add(go);
            foreach (Transform child in go.m_Transform.m_Children) Collect(child.m_GameObject, into);
        }

        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour mb && mb.m_Methods != null)
            {
                Coroutines.StopAll(mb);
                Deactivate(mb);
                if (mb.m_Awoken) Call(mb, mb.m_Methods.OnDestroy);
            }
            c.m_GameObject?.m_Components.Remove(c);
            c.m_Destroyed = true;
            MarkPhaseListsDirty();
        }

        static bool s_PhaseListsDirty;

        static void MarkPhaseListsDirty() => s_PhaseListsDirty = true;

        internal static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.m_GameObject;
            if (go == null) return;
            // For a child object, this stub moves its whole root hierarchy to the preserved scene;
            // Unity only logs a warning for non-root objects and leaves them in their scene.
            Transform root = go.m_Transform.root;
            root.m_GameObject.m_Scene = SceneData.DontDestroyOnLoad;
        }

        internal static void DestroyScene(SceneData scene)
        {
            foreach (GameObject go in RootObjects(scene)) DestroyGameObject(go);
        }

        #endregion

        #region Loop

        internal static void RunStarts()
        {
            while (s_StartQueue.Count > 0)
            {
                MonoBehaviour[] batch = s_StartQueue.ToArray();
                s_StartQueue.Clear();
                int[] keys = new int[batch.Length];
                for (int i = 0; i < keys.Length; i++) keys[i] = i;
                Array.Sort(keys, (a, b) =>
                {
                    int c = batch[a].m_Methods.ExecutionOrder.CompareTo(batch[b].m_Methods.ExecutionOrder);
                    return c != 0 ? c : a.CompareTo(b);
                });
                foreach (int k in keys)
                {
                    MonoBehaviour mb = batch[k];
                    if (mb.m_Started || !mb.m_Live || mb.m_Destroyed) continue;
                    mb.m_Started = true;
                    if (Call(mb, mb.m_Methods.Start) is IEnumerator routine) Coroutines.Start(mb, routine, null);
                }
            }
        }

        internal static void RunPhase(LoopPhase phase)
        {
            if (s_PhaseListsDirty)
            {
                for (int i = 0; i < 3; i++)
                {
                    s_PhaseLists[i].RemoveAll(b => b.m_Destroyed);
                    s_PhaseSnapshots[i] = null;
                }
                s_PhaseListsDirty = false;
            }
            int index = (int)phase;
            MonoBehaviour[] snapshot = s_PhaseSnapshots[index] ?? (s_PhaseSnapshots[index] = s_PhaseLists[index].ToArray());
            foreach (MonoBehaviour mb in snapshot)
            {
                if (!mb.m_Started || !mb.m_Live || mb.m_Destroyed) continue;
                LifecycleMethods m = mb.m_Methods;
                Call(mb, phase == LoopPhase.Update ? m.Update : phase == LoopPhase.FixedUpdate ? m.FixedUpdate : m.LateUpdate);
            }
        }

        internal static void Broadcast(Func<LifecycleMethods, Func<object, object>> pick)
        {
            foreach (GameObject go in AllGameObjects())
            {
                foreach (Component c in go.m_Components.ToArray())
                {
                    if (c is MonoBehaviour mb && mb.m_Live && !mb.m_Destroyed) Call(mb, pick(mb.m_Methods));
                }
            }
        }

        internal static void BroadcastBool(Func<LifecycleMethods, Action<object, bool>> pick, bool value)
        {
            foreach (GameObject go in AllGameObjects())
            {
                foreach (Component c in go.m_Components.ToArray())
                {
                    if (!(c is MonoBehaviour mb) || !mb.m_Live || mb.m_Destroyed) continue;
                    Action<object, bool> a = pick(mb.m_Methods);
                    if (a == null) continue;
                    try
                    {
                        a(mb, value);
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e, mb);
                    }
                }
            }
        }

        internal static void DestroyEverything()
        {
            foreach (GameObject go in AllGameObjects())
            {
                if (!go.m_Destroyed && go.m_Transform.m_Parent == null) DestroyGameObject(go);
            }
            // The player's assets go with it, so a later player finds none of them alive.
            foreach (ScriptableObject so in s_ScriptableObjects.ToArray()) DestroyNow(so);
            s_ScriptableObjects.Clear();
        }

        #endregion

        internal static object InvokeByName(MonoBehaviour mb, string methodName, object value) => InvokeByName(mb, methodName, _ => value, out _);

        /// <summary>Calls the first method of that name taking at most one parameter, with argument(parameter type).</summary>
        internal static object InvokeByName(MonoBehaviour mb, string methodName, Func<Type, object> argument, out bool found)
        {
            found = false;
            for (Type t = mb.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    ParameterInfo[] parameters = mi.GetParameters();
                    if (mi.Name != methodName || mi.IsGenericMethodDefinition || parameters.Length > 1) continue;
                    found = true;
                    try
                    {
                        return mi.Invoke(mb, parameters.Length == 0 ? null : new[] { argument(parameters[0].ParameterType) });
                    }
                    catch (TargetInvocationException e)
                    {
                        Debug.LogException(e.InnerException ?? e, mb);
                        return null;
                    }
                }
            }
            return null;
        }
    }
}
