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

        static UnityResolver()
        {
            Add(new FloatsFormatter<Vector2>(2, v => new[] { v.x, v.y }, f => new Vector2(f[0], f[1])));
            Add(new FloatsFormatter<Vector3>(3, v => new[] { v.x, v.y, v.z }, f => new Vector3(f[0], f[1], f[2])));
            Add(new FloatsFormatter<Vector4>(4, v => new[] { v.x, v.y, v.z, v.w }, f => new Vector4(f[0], f[1], f[2], f[3])));
            Add(new FloatsFormatter<Quaternion>(4, v => new[] { v.x, v.y, v.z, v.w }, f => new Quaternion(f[0], f[1], f[2], f[3])));
            Add(new FloatsFormatter<Color>(4, v => new[] { v.r, v.g, v.b, v.a }, f => new Color(f[0], f[1], f[2], f[3])));
            Add(new FloatsFormatter<Rect>(4, v => new[] { v.x, v.y, v.width, v.height }, f => new Rect(f[0], f[1], f[2], f[3])));
            Add(new IntsFormatter<Vector2Int>(2, v => new[] { v.x, v.y }, i => new Vector2Int(i[0], i[1])));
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

        private sealed class FloatsFormatter<T> : IMessagePackFormatter<T>
        {
            private readonly int _Count;
            private readonly Func<T, float[]> _ToValues;
            private readonly Func<float[], T> _FromValues;

            public FloatsFormatter(int count, Func<T, float[]> toValues, Func<float[], T> fromValues)
            {
                _Count = count;
                _ToValues = toValues;
                _FromValues = fromValues;
            }

            public int Serialize(ref byte[] bytes, int offset, T value, IFormatterResolver formatterResolver)
            {
                int start = offset;
                offset += MessagePackBinary.WriteArrayHeader(ref bytes, offset, _Count);
                foreach (float f in _ToValues(value))
                    offset += MessagePackBinary.WriteSingle(ref bytes, offset, f);
                return offset - start;
            }

            public T Deserialize(byte[] bytes, int offset, IFormatterResolver formatterResolver, out int readSize)
            {
                if (MessagePackBinary.IsNil(bytes, offset))
                    throw new InvalidOperationException("typecode is null, struct not supported");

                int start = offset;
                int length = MessagePackBinary.ReadArrayHeader(bytes, offset, out readSize);
                offset += readSize;
                var values = new float[_Count];
                for (int i = 0; i < length; i++)
                {
                    if (i < _Count)
                        values[i] = MessagePackBinary.ReadSingle(bytes, offset, out readSize);
                    else
                        readSize = MessagePackBinary.ReadNextBlock(bytes, offset);
                    offset += readSize;
                }

                readSize = offset - start;
                return _FromValues(values);
            }
        }

        private sealed class IntsFormatter<T> : IMessagePackFormatter<T>
        {
            private readonly int _Count;
            private readonly Func<T, int[]> _ToValues;
            private readonly Func<int[], T> _FromValues;

            public IntsFormatter(int count, Func<T, int[]> toValues, Func<int[], T> fromValues)
            {
                _Count = count;
                _ToValues = toValues;
                _FromValues = fromValues;
            }

            public int Serialize(ref byte[] bytes, int offset, T value, IFormatterResolver formatterResolver)
            {
                int start = offset;
                offset += MessagePackBinary.WriteArrayHeader(ref bytes, offset, _Count);
                foreach (int v in _ToValues(value))
                    offset += MessagePackBinary.WriteInt32(ref bytes, offset, v);
                return offset - start;
            }

            public T Deserialize(byte[] bytes, int offset, IFormatterResolver formatterResolver, out int readSize)
            {
                if (MessagePackBinary.IsNil(bytes, offset))
                    throw new InvalidOperationException("typecode is null, struct not supported");

                int start = offset;
                int length = MessagePackBinary.ReadArrayHeader(bytes, offset, out readSize);
                offset += readSize;
                var values = new int[_Count];
                for (int i = 0; i < length; i++)
                {
                    if (i < _Count)
                        values[i] = MessagePackBinary.ReadInt32(bytes, offset, out readSize);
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
