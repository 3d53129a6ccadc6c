// Stand-in for the engine's serializer: default filling and Instantiate copying (engine not available here).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class SerializedFields
    {
        const int MaxDepth = 10;
        static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();
        static readonly Dictionary<Type, bool> s_Serializable = new Dictionary<Type, bool>();
        static readonly Dictionary<Type, bool> s_Fillable = new Dictionary<Type, bool>();

        internal static FieldInfo[] For(Type type)
        {
            if (s_Fields.TryGetValue(type, out FieldInfo[] fields)) return fields;
            List<FieldInfo> list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(object) && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject)
                && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(ValueType); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) continue;
                    // Fields marked only with OdinSerialize are copied and filled here as well,
                    // whereas Unity's own serializer skips such private fields.
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false) && !f.IsDefined(typeof(SerializeReference), false) && !f.IsDefined(typeof(Sirenix.Serialization.OdinSerializeAttribute), false)) continue;
                    list.Add(f);
                }
            }
            fields = list.ToArray();
            s_Fields[type] = fields;
            return fields;
        }

        // A plain [Serializable] class or struct that Unity's serializer stores inline.
        internal static bool IsSerializableComposite(Type t)
        {
            if (s_Serializable.TryGetValue(t, out bool ok)) return ok;
            ok = (t.Attributes & TypeAttributes.Serializable) != 0
                && !t.IsPrimitive && !t.IsEnum && !t.IsInterface && !t.IsAbstract && !t.IsPointer
                && !t.ContainsGenericParameters && t != typeof(string) && t != typeof(object)
                && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t)
                && !(t.Namespace ?? "").StartsWith("System", StringComparison.Ordinal);
            s_Serializable[t] = ok;
            return ok;
        }

        static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);

        static bool IsElementType(Type t) => t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || IsSerializableComposite(t);

        #region Defaults

        internal static void FillDefaults(object obj)
        {
            if (HasFillable(obj.GetType())) Fill(obj, 0);
        }

        // Whether a type has (directly or in nested serializable structs/classes) a field that filling can change.
        static bool HasFillable(Type type)
        {
            if (s_Fillable.TryGetValue(type, out bool result)) return result;
            s_Fillable[type] = true;
            result = false;
            foreach (FieldInfo f in For(type))
            {
                Type ft = f.FieldType;
                if (ft.IsPrimitive || ft.IsEnum || typeof(Object).IsAssignableFrom(ft)) continue;
                if (!ft.IsValueType || !IsSerializableComposite(ft) || HasFillable(ft))
                {
                    result = true;
                    break;
                }
            }
            s_Fillable[type] = result;
            return result;
        }

        static void Fill(object obj, int depth)
        {
            if (depth > MaxDepth) return;
            foreach (FieldInfo f in For(obj.GetType()))
            {
                Type ft = f.FieldType;
                if (ft.IsPrimitive || ft.IsEnum || typeof(Object).IsAssignableFrom(ft) || (ft.IsValueType && !HasFillable(ft))) continue;
                object value = f.GetValue(obj);
                if (value == null)
                {
                    // A null field typed as a [Serializable] class gets a new instance here even
                    // when it is marked [SerializeReference], unlike Unity, which leaves such
                    // fields null.
                    value = MakeDefault(ft, depth);
                    if (value != null) f.SetValue(obj, value);
                }
                else if (ft.IsValueType && IsSerializableComposite(ft))
                {
                    Fill(value, depth + 1);
                    f.SetValue(obj, value);
                }
                else if (!ft.IsValueType && IsSerializableComposite(value.GetType()))
                {
                    Fill(value, depth + 1);
                }
            }
        }

        static object MakeDefault(Type ft, int depth)
        {
            if (ft == typeof(string)) return "";
            if (ft.IsArray)
            {
                Type e = ft.GetElementType();
                return ft.GetArrayRank() == 1 && IsElementType(e) ? Array.CreateInstance(e, 0) : null;
            }
            if (IsList(ft)) return IsElementType(ft.GetGenericArguments()[0]) ? Activator.CreateInstance(ft) : null;
            if (!ft.IsValueType && IsSerializableComposite(ft) && depth < MaxDepth && ft.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
            {
                object value = Activator.CreateInstance(ft, true);
                Fill(value, depth + 1);
                return value;
            }
            return null;
        }

        #endregion

        #region Copy

        internal static void CopyFields(object from, object to, Dictionary<Object, Object> map, int depth)
        {
            if (from is ISerializationCallbackReceiver before) before.OnBeforeSerialize();
            foreach (FieldInfo f in For(from.GetType()))
            {
                f.SetValue(to, CopyValue(f.GetValue(from), map, depth));
            }
            if (to is ISerializationCallbackReceiver after) after.OnAfterDeserialize();
        }

        internal static object CopyValue(object value, Dictionary<Object, Object> map, int depth)
        {
            switch (value)
            {
                case null:
                    return null;
                case string _:
                    return value;
                case Object o:
                    return map != null && map.TryGetValue(o, out Object mapped) ? mapped : o;
            }
            Type t = value.GetType();
            if (t.IsPrimitive || t.IsEnum) return value;
            if (depth > MaxDepth) return null;
            if (value is Array array)
            {
                // Multidimensional arrays get a shallow clone here, whereas Unity does not
                // serialize them, so a Unity clone keeps what its own field initializer gave.
                if (array.Rank != 1) return array.Clone();
                Array copy = Array.CreateInstance(t.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map, depth + 1), i);
                return copy;
            }
            if (IsList(t))
            {
                IList source = (IList)value;
                IList copy = (IList)Activator.CreateInstance(t, source.Count);
                foreach (object item in source) copy.Add(CopyValue(item, map, depth + 1));
                return copy;
            }
            // Dictionaries are copied entry by entry here, unlike Unity, which does not serialize
            // them, so there the clone holds what its own field initializer gave.
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Dictionary<,>))
            {
                IDictionary source = (IDictionary)value;
                IDictionary copy = (IDictionary)Activator.CreateInstance(t);
                foreach (DictionaryEntry e in source) copy[CopyValue(e.Key, map, depth + 1)] = CopyValue(e.Value, map, depth + 1);
                return copy;
            }
            if (IsSerializableComposite(t))
            {
                // Each occurrence is copied on its own, with no record of instances already
                // copied, so two [SerializeReference] fields sharing one instance end up with two
                // separate copies, unlike Unity, which keeps that sharing within a host object.
                object copy = t.IsValueType ? value
                    : t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null ? Activator.CreateInstance(t, true)
                    : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
                CopyFields(value, copy, map, depth + 1);
                return copy;
            }
            // Other values, such as a HashSet, are handed over by reference, so original and clone
            // share one instance, whereas Unity leaves such unserialized fields at their
            // initializer values.
            return value;
        }

        #endregion
    }

    internal static class Cloner
    {
        internal static Object Instantiate(Object original, Transform parent, bool worldSpace, Vector3? position, Quaternion? rotation)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            switch (original)
            {
                case GameObject go:
                    return CloneGameObject(go, parent, worldSpace, position, rotation, out _);
                case Component c:
                    CloneGameObject(c.m_GameObject, parent, worldSpace, position, rotation, out Dictionary<Object, Object> map);
                    return map[c];
                case ScriptableObject so:
                    return CloneScriptableObject(so);
                default:
                    Object copy = original.CloneRaw();
                    copy.name = original.name + "(Clone)";
                    return copy;
            }
        }

        static ScriptableObject CloneScriptableObject(ScriptableObject original)
        {
            ScriptableObject so = (ScriptableObject)Activator.CreateInstance(original.GetType(), true);
            Dictionary<Object, Object> map = new Dictionary<Object, Object> { [original] = so };
            SerializedFields.CopyFields(original, so, map, 0);
            so.name = original.name + "(Clone)";
            ScriptableObject.Init(so);
            return so;
        }

        static GameObject CloneGameObject(GameObject original, Transform parent, bool worldSpace, Vector3? position, Quaternion? rotation, out Dictionary<Object, Object> map)
        {
            map = new Dictionary<Object, Object>();
            EngineCore.BeginDefer();
            try
            {
                List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
                GameObject root = CreateShell(original, map, pairs);
                root.name = original.name + "(Clone)";
                foreach (KeyValuePair<Component, Component> p in pairs)
                {
                    if (p.Key is Transform from) ((Transform)p.Value).CopyLocalFrom(from);
                    else SerializedFields.CopyFields(p.Key, p.Value, map, 0);
                    if (p.Key is Behaviour b) ((Behaviour)p.Value).m_Enabled = b.m_Enabled;
                }
                Transform rt = root.m_Transform;
                if (parent != null)
                {
                    rt.m_Parent = parent;
                    parent.m_Children.Add(rt);
                    if (position.HasValue)
                    {
                        rt.position = position.Value;
                        rt.rotation = rotation.Value;
                    }
                    else if (worldSpace)
                    {
                        rt.position = original.m_Transform.position;
                        rt.rotation = original.m_Transform.rotation;
                    }
                }
                else if (position.HasValue)
                {
                    rt.m_LocalPosition = position.Value;
                    rt.m_LocalRotation = rotation.Value;
                }
                foreach (KeyValuePair<Component, Component> p in pairs)
                {
                    if (p.Value is MonoBehaviour mb) EngineCore.RegisterBehaviour(mb);
                }
                return root;
            }
            finally
            {
                EngineCore.EndDefer();
            }
        }

        static GameObject CreateShell(GameObject original, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject go = new GameObject(original.name);
            go.m_ActiveSelf = original.m_ActiveSelf;
            go.tag = original.tag;
            go.layer = original.layer;
            go.isStatic = original.isStatic;
            map[original] = go;
            foreach (Component c in original.m_Components)
            {
                Component copy;
                if (c is Transform)
                {
                    copy = c.GetType() == typeof(Transform) ? go.m_Transform : EngineCore.AddComponent(go, c.GetType());
                }
                else
                {
                    copy = (Component)Activator.CreateInstance(c.GetType(), true);
                    copy.m_GameObject = go;
                    go.m_Components.Add(copy);
                }
                map[c] = copy;
                pairs.Add(new KeyValuePair<Component, Component>(c, copy));
            }
            foreach (Transform child in original.m_Transform.m_Children)
            {
                GameObject childCopy = CreateShell(child.m_GameObject, map, pairs);
                childCopy.m_Transform.m_Parent = go.m_Transform;
                go.m_Transform.m_Children.Add(childCopy.m_Transform);
            }
            return go;
        }
    }
}
