// Stand-in for UnityEngine's JsonUtility (engine not available here): Unity's serialization rules, System.Text.Json for the text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public interface ISerializationCallbackReceiver
    {
        void OnBeforeSerialize();
        void OnAfterDeserialize();
    }

    public static class JsonUtility
    {
        const int MaxDepth = 10;

        public static string ToJson(object obj) => ToJson(obj, false);

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return "";
            using MemoryStream stream = new MemoryStream();
            using (Utf8JsonWriter writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Indented = prettyPrint }))
            {
                WriteObject(writer, obj, 0);
            }
            return Encoding.UTF8.GetString(stream.ToArray());
        }

        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));

        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return null;
            if (typeof(Object).IsAssignableFrom(type)) throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + ".'");
            object obj = New(type);
            using (JsonDocument doc = JsonDocument.Parse(json))
            {
                obj = ReadObject(doc.RootElement, obj, 0);
            }
            return obj;
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            // A null objectToOverwrite returns silently in this stub, unlike Unity, which throws
            // ArgumentNullException.
            if (string.IsNullOrEmpty(json) || objectToOverwrite == null) return;
            using JsonDocument doc = JsonDocument.Parse(json);
            ReadObject(doc.RootElement, objectToOverwrite, 0);
        }

        static object New(Type type) =>
            type.IsValueType || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(type, true)
                : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);

        static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);

        static bool IsSerializable(Type t) =>
            t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || SerializedFields.IsSerializableComposite(t)
            || (t.IsArray && t.GetArrayRank() == 1 && IsElement(t.GetElementType())) || (IsList(t) && IsElement(t.GetGenericArguments()[0]));

        static bool IsElement(Type t) => t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || SerializedFields.IsSerializableComposite(t);

        #region Write

        static void WriteObject(Utf8JsonWriter w, object obj, int depth)
        {
            if (obj is ISerializationCallbackReceiver r) r.OnBeforeSerialize();
            w.WriteStartObject();
            if (depth <= MaxDepth)
            {
                foreach (FieldInfo f in SerializedFields.For(obj.GetType()))
                {
                    if (!IsSerializable(f.FieldType)) continue;
                    w.WritePropertyName(f.Name);
                    WriteValue(w, f.GetValue(obj), f.FieldType, depth);
                }
            }
            w.WriteEndObject();
        }

        static void WriteValue(Utf8JsonWriter w, object value, Type type, int depth)
        {
            if (type == typeof(string))
            {
                w.WriteStringValue((string)value ?? "");
                return;
            }
            if (type == typeof(bool))
            {
                w.WriteBooleanValue((bool)value);
                return;
            }
            if (type.IsEnum)
            {
                w.WriteNumberValue(Convert.ToInt64(value, CultureInfo.InvariantCulture));
                return;
            }
            if (type == typeof(float))
            {
                w.WriteRawValue(((float)value).ToString("R", CultureInfo.InvariantCulture));
                return;
            }
            if (type == typeof(double))
            {
                w.WriteRawValue(((double)value).ToString("R", CultureInfo.InvariantCulture));
                return;
            }
            if (type == typeof(char))
            {
                w.WriteNumberValue((char)value);
                return;
            }
            if (type.IsPrimitive)
            {
                if (type == typeof(ulong)) w.WriteNumberValue((ulong)value);
                else w.WriteNumberValue(Convert.ToInt64(value, CultureInfo.InvariantCulture));
                return;
            }
            if (typeof(Object).IsAssignableFrom(type))
            {
                w.WriteStartObject();
                w.WriteNumber("instanceID", value is Object o && o ? o.GetInstanceID() : 0);
                w.WriteEndObject();
                return;
            }
            if (type.IsArray || IsList(type))
            {
                Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                w.WriteStartArray();
                if (value != null && depth < MaxDepth)
                {
                    foreach (object item in (IList)value) WriteValue(w, item, element, depth + 1);
                }
                w.WriteEndArray();
                return;
            }
            WriteObject(w, value ?? New(type), depth + 1);
        }

        #endregion

        #region Read

        static object ReadObject(JsonElement e, object obj, int depth)
        {
            if (e.ValueKind != JsonValueKind.Object || depth > MaxDepth) return obj;
            foreach (FieldInfo f in SerializedFields.For(obj.GetType()))
            {
                if (!IsSerializable(f.FieldType) || !e.TryGetProperty(f.Name, out JsonElement v)) continue;
                f.SetValue(obj, ReadValue(v, f.FieldType, f.GetValue(obj), depth));
            }
            if (obj is ISerializationCallbackReceiver r) r.OnAfterDeserialize();
            return obj;
        }

        static object ReadValue(JsonElement v, Type type, object existing, int depth)
        {
            if (type == typeof(string)) return v.ValueKind == JsonValueKind.String ? v.GetString() : existing;
            if (type == typeof(bool)) return v.ValueKind == JsonValueKind.True ? true : v.ValueKind == JsonValueKind.False ? (object)false : existing ?? false;
            if (type.IsEnum) return v.ValueKind == JsonValueKind.Number ? Enum.ToObject(type, v.GetInt64()) : existing;
            if (type.IsPrimitive)
            {
                if (v.ValueKind != JsonValueKind.Number) return existing;
                if (type == typeof(float)) return (float)v.GetDouble();
                if (type == typeof(double)) return v.GetDouble();
                if (type == typeof(ulong)) return v.GetUInt64();
                if (type == typeof(char)) return (char)v.GetInt32();
                return Convert.ChangeType(v.TryGetInt64(out long l) ? l : (long)v.GetDouble(), type, CultureInfo.InvariantCulture);
            }
            if (typeof(Object).IsAssignableFrom(type)) return existing;
            if (type.IsArray || IsList(type))
            {
                if (v.ValueKind != JsonValueKind.Array) return existing;
                Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                List<object> items = new List<object>();
                foreach (JsonElement item in v.EnumerateArray()) items.Add(ReadValue(item, element, element.IsValueType ? Activator.CreateInstance(element) : null, depth + 1));
                if (type.IsArray)
                {
                    Array array = Array.CreateInstance(element, items.Count);
                    for (int i = 0; i < items.Count; i++) array.SetValue(items[i], i);
                    return array;
                }
                IList list = (IList)Activator.CreateInstance(type);
                foreach (object item in items) list.Add(item);
                return list;
            }
            return ReadObject(v, existing ?? New(type), depth + 1);
        }

        #endregion
    }
}
