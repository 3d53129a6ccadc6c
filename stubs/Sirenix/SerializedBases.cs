// Stand-in for Odin's serialized Unity bases and value-dropdown types (plain bases; Odin's own serializer is not here).
using System;
using System.Collections.Generic;

namespace Sirenix.OdinInspector
{
    /// <summary>
    /// Empty in this stub: unlike Odin's base, it adds no Odin serialization, so OdinSerialize
    /// fields get only Unity's own serialization.
    /// </summary>
    public abstract class SerializedMonoBehaviour : UnityEngine.MonoBehaviour
    {
    }

    public abstract class SerializedScriptableObject : UnityEngine.ScriptableObject
    {
    }

    public struct ValueDropdownItem
    {
        public string Text;
        public object Value;

        public ValueDropdownItem(string text, object value)
        {
            Text = text;
            Value = value;
        }

        public override string ToString() => Text ?? Value?.ToString() ?? string.Empty;
    }

    public struct ValueDropdownItem<T>
    {
        public string Text;
        public T Value;

        public ValueDropdownItem(string text, T value)
        {
            Text = text;
            Value = value;
        }

        public override string ToString() => Text ?? Value?.ToString() ?? string.Empty;
    }

    public class ValueDropdownList<T> : List<ValueDropdownItem<T>>
    {
        public void Add(string text, T value)
        {
            Add(new ValueDropdownItem<T>(text, value));
        }

        public void Add(T value)
        {
            Add(new ValueDropdownItem<T>(value?.ToString(), value));
        }
    }
}

namespace Sirenix.Serialization
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class OdinSerializeAttribute : Attribute
    {
    }
}
