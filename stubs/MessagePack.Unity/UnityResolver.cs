// Stand-in for MessagePack's Unity extension resolver: formatters for the Unity value types the saves hold.
using System;
using System.Collections.Generic;
using MessagePack;
using MessagePack.Formatters;
using UnityEngine;

namespace MessagePack.Unity
{
    /// <summary>
    /// Vector2/3/4, Quaternion, Color, Rect are written as arrays of floats, Vector2Int as an array of ints (in
    /// field order); their nullable forms write nil or that array. Other types get null so a CompositeResolver
    /// falls through to the next resolver (whose collection formatters come back here for the elements).
    /// </summary>
    public sealed class UnityResolver : IFormatterResolver
    {
        public static readonly IFormatterResolver Instance = new UnityResolver();

        private static readonly Dictionary<Type, object> _Formatters = new Dictionary<Type, object>();

        /// <summary>
        /// Only these seven types and their nullable forms get formatters in this stub, unlike
        /// MessagePack's Unity resolver, which also covers types such as Bounds, Color32 and
        /// Matrix4x4; here those types get null and fall through to the next resolver.
        /// </summary>
        static UnityResolver()
        {
            Add(new ValuesFormatter<Vector2, float>(2, SingleFormatter.Instance, v => new[] { v.x, v.y }, f => new Vector2(f[0], f[1])));
            Add(new ValuesFormatter<Vector3, float>(3, SingleFormatter.Instance, v => new[] { v.x, v.y, v.z }, f => new Vector3(f[0], f[1], f[2])));
            Add(new ValuesFormatter<Vector4, float>(4, SingleFormatter.Instance, v => new[] { v.x, v.y, v.z, v.w }, f => new Vector4(f[0], f[1], f[2], f[3])));
            Add(new ValuesFormatter<Quaternion, float>(4, SingleFormatter.Instance, v => new[] { v.x, v.y, v.z, v.w }, f => new Quaternion(f[0], f[1], f[2], f[3])));
            Add(new ValuesFormatter<Color, float>(4, SingleFormatter.Instance, v => new[] { v.r, v.g, v.b, v.a }, f => new Color(f[0], f[1], f[2], f[3])));
            Add(new ValuesFormatter<Rect, float>(4, SingleFormatter.Instance, v => new[] { v.x, v.y, v.width, v.height }, f => new Rect(f[0], f[1], f[2], f[3])));
            Add(new ValuesFormatter<Vector2Int, int>(2, Int32Formatter.Instance, v => new[] { v.x, v.y }, i => new Vector2Int(i[0], i[1])));
        }

        private UnityResolver()
        {
        }

        private static void Add<T>(IMessagePackFormatter<T> formatter) where T : struct
        {
            _Formatters.Add(typeof(T), formatter);
            _Formatters.Add(typeof(T?), new StaticNullableFormatter<T>(formatter));
        }

        public IMessagePackFormatter<T> GetFormatter<T>() => Cache<T>.Formatter;

        private static class Cache<T>
        {
            public static readonly IMessagePackFormatter<T> Formatter =
                _Formatters.TryGetValue(typeof(T), out var formatter) ? (IMessagePackFormatter<T>)formatter : null;
        }

        private sealed class ValuesFormatter<T, TValue> : IMessagePackFormatter<T>
        {
            private readonly int _Count;
            private readonly IMessagePackFormatter<TValue> _ValueFormatter;
            private readonly Func<T, TValue[]> _ToValues;
            private readonly Func<TValue[], T> _FromValues;

            public ValuesFormatter(int count, IMessagePackFormatter<TValue> valueFormatter, Func<T, TValue[]> toValues, Func<TValue[], T> fromValues)
            {
                _Count = count;
                _ValueFormatter = valueFormatter;
                _ToValues = toValues;
                _FromValues = fromValues;
            }

            public int Serialize(ref byte[] bytes, int offset, T value, IFormatterResolver formatterResolver)
            {
                int start = offset;
                offset += MessagePackBinary.WriteArrayHeader(ref bytes, offset, _Count);
                foreach (TValue v in _ToValues(value))
                    offset += _ValueFormatter.Serialize(ref bytes, offset, v, formatterResolver);
                return offset - start;
            }

            public T Deserialize(byte[] bytes, int offset, IFormatterResolver formatterResolver, out int readSize)
            {
                if (MessagePackBinary.IsNil(bytes, offset))
                    throw new InvalidOperationException("typecode is null, struct not supported");

                int start = offset;
                int length = MessagePackBinary.ReadArrayHeader(bytes, offset, out readSize);
                offset += readSize;
                var values = new TValue[_Count];
                for (int i = 0; i < length; i++)
                {
                    if (i < _Count)
                        values[i] = _ValueFormatter.Deserialize(bytes, offset, formatterResolver, out readSize);
                    else
                        readSize = MessagePackBinary.ReadNextBlock(bytes, offset);
                    offset += readSize;
                }

                readSize = offset - start;
                return _FromValues(values);
            }
        }
    }
}
