// Stand-in for Sirenix.Utilities' ImmutableList<T> (a read-only view over a list; writes throw).
using System;
using System.Collections;
using System.Collections.Generic;

namespace Sirenix.Utilities
{
    public class ImmutableList<T> : IList<T>, IReadOnlyList<T>
    {
        private readonly IList<T> _Inner;

        public ImmutableList(IList<T> innerList)
        {
            _Inner = innerList ?? throw new ArgumentNullException(nameof(innerList));
        }

        public int Count => _Inner.Count;
        public bool IsReadOnly => true;

        public T this[int index]
        {
            get => _Inner[index];
            set => throw new NotSupportedException("Immutable list cannot be edited.");
        }

        public bool Contains(T item) => _Inner.Contains(item);
        public int IndexOf(T item) => _Inner.IndexOf(item);
        public void CopyTo(T[] array, int arrayIndex) => _Inner.CopyTo(array, arrayIndex);
        public IEnumerator<T> GetEnumerator() => _Inner.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => _Inner.GetEnumerator();

        void ICollection<T>.Add(T item) => throw new NotSupportedException("Immutable list cannot be edited.");
        void ICollection<T>.Clear() => throw new NotSupportedException("Immutable list cannot be edited.");
        void IList<T>.Insert(int index, T item) => throw new NotSupportedException("Immutable list cannot be edited.");
        bool ICollection<T>.Remove(T item) => throw new NotSupportedException("Immutable list cannot be edited.");
        void IList<T>.RemoveAt(int index) => throw new NotSupportedException("Immutable list cannot be edited.");
    }
}

namespace Sirenix.Serialization.Utilities
{
    public sealed class ImmutableList<T> : Sirenix.Utilities.ImmutableList<T>
    {
        public ImmutableList(IList<T> innerList) : base(innerList)
        {
        }
    }
}
