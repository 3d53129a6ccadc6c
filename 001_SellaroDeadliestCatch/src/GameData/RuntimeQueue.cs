/*
 * Adds first-in, first-out operations to the runtime list: Enqueue appends at the end, Dequeue
 * takes from the front, and Clear empties only the runtime items, not the initial ones.
 */
using System;

namespace Sellaro.DeadliestCatch.GameData
{
    public abstract class RuntimeQueue<T> : RuntimeList<T>
    {
        public int Count => RuntimeItems.Count;

        public virtual void Enqueue(T item)
        {
            RuntimeItems.Add(item);
        }

        public virtual T Dequeue()
        {
            if (RuntimeItems.Count > 0)
            {
                T returnInfo = RuntimeItems[0];
                // Removing index 0 shifts every later item down by one place.
                RuntimeItems.RemoveAt(0);
                return returnInfo;
            }

            // Reached only when the queue is empty.
            throw new InvalidOperationException();
        }

        public virtual void Clear()
        {
            RuntimeItems.Clear();
        }
    }
}
