/*
 * Draws items at random without repeats from a fixed list. A copy of the source list starts as the
 * available pool. Each draw moves one random item from available to used until none remain, and
 * ResetCollections refills the pool from the source.
 */
using System.Collections.Generic;
using System.Linq;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Kickstarter
{
    public abstract class NonRepeatingCollection<T>
    {
        protected readonly List<T> _SourceCollection = default;
        
        [ShowInInspector]
        protected readonly List<T> _AvailableCollection = default;
        [ShowInInspector]
        protected readonly List<T> _UsedCollection = default;

        public int AvailableCount => _AvailableCollection.Count;

        public NonRepeatingCollection(List<T> sourceCollection) {
            // The source list is kept as given. The available pool is a separate copy, so draws
            // never change the source.
            _SourceCollection = sourceCollection;
            _AvailableCollection = sourceCollection.ToList();
            _UsedCollection = new List<T>();
        }

        public virtual T NextItem() {
            if (AvailableCount <= 0) {
                // An empty pool returns default (null for reference types) instead of throwing.
                return default;
            }

            // The int overload excludes its maximum, so with 3 items the index is 0, 1 or 2.
            var index = Random.Range(0, AvailableCount);
            var selected = _AvailableCollection[index];

            _AvailableCollection.Remove(selected);
            _UsedCollection.Add(selected);
            return selected;
        }

        public virtual void ResetCollections() {
            _UsedCollection.Clear();
            _AvailableCollection.Clear();
            _AvailableCollection.AddRange(_SourceCollection);
        }
    }
}
