/*
 * Declares the dispatch enums and some small helpers: a foldout-state map filled on first read, a
 * lazy append, a reflective shallow clone and a child-component query that leaves out the object's
 * own components.
 */
using System.Collections.Generic;
using System.Reflection;
using JetBrains.Annotations;
using UnityEngine;

namespace Sellaro.Messages
{
    public enum DispatchPriority
    {
        /// <summary>
        /// MessageBindings.Add keeps receivers in ascending priority order, so High at -65536 sorts
        /// ahead of Default and Low.
        /// </summary>
        High = -65536,
        Default = 0,
        Low = 65536
    }
    
    public enum BroadcastType
    {
        All,
        Upstream,
        Downstream
    }
    
    public enum DispatchMethod
    {
        Unknown = -1,
        Subscriber = 0,
        Observer = 1,
        AlwaysReceive = 2,
        Direct = 3,
        Immediate = 4,
        Async = 5
    }
    
    public enum DispatchCoroutine
    {
        Single = 0,
        Multiple = 1,
        Reset = 2
    }

    public static class Utils
    {
        public class Foldout
        {
            /// <summary>
            /// Keys use the objects' own equality, and entries are kept until Clear.
            /// </summary>
            private readonly Dictionary<object, bool> _Data = new Dictionary<object, bool>();

            public bool this[object obj]
            {
                get
                {
                    // Reading an unknown key stores false, so reading alone makes the map grow.
                    if (!_Data.ContainsKey(obj))
                    {
                        _Data.Add(obj, false);
                    }

                    return _Data[obj];
                }
                set
                {
                    if (!_Data.ContainsKey(obj))
                    {
                        _Data.Add(obj, value);
                        return;
                    }

                    _Data[obj] = value;
                }
            }

            public void Clear()
            {
                _Data.Clear();
            }
        }

        [PublicAPI]
        public static IEnumerable<T> Append<T>(this IEnumerable<T> target, T item)
        {
            // Lazy: target is enumerated only when the result is iterated, and again on each
            // iteration.
            foreach (var targetItem in target)
                yield return targetItem;

            yield return item;
        }

        [PublicAPI]
        public static T CloneObject<T>(this T obj) where T : class
        {
            if (obj == null)
                return default;
            
            // Invokes object.MemberwiseClone, which gives a shallow copy whose reference fields
            // still point at the same objects.
            MethodInfo inst = obj.GetType().GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

            return (T)inst?.Invoke(obj, null);
        }

        [PublicAPI]
        public static List<T> GetOnlyChildrenComponents<T>(this GameObject obj, bool includeChildren = false) where T : Component
        {
            int selfID = obj.GetInstanceID();

            List<T> components = new List<T>();

            // The flag is passed as GetComponentsInChildren's includeInactive argument, so it
            // controls whether components on inactive objects are returned; children are searched
            // either way.
            T[] childrenComponents = obj.GetComponentsInChildren<T>(includeChildren);
            foreach (T component in childrenComponents)
            {
                // Drops the components on obj itself by comparing instance IDs, so only components
                // on descendants remain.
                if (component.gameObject.GetInstanceID() == selfID)
                    continue;
                
                components.Add(component);
            }

            return components;
        }
    }
}
