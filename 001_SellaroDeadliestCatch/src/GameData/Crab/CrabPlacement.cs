/*
 * Asset that captures the local position and rotation of a set of transforms and stores them
 * sorted by height.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace Sellaro.DeadliestCatch.GameData.Crab
{
    using Sirenix.OdinInspector;

    [CreateAssetMenu(menuName = "Sellaro/DeadliestCatch/CrabPlacement")]
    public sealed class CrabPlacement : ScriptableObject
    {
        [SerializeField, BoxGroup("Data")]
        private List<Entry> _Entries;

        public List<Entry> Entries => _Entries;

        public void Save(List<Transform> transforms)
        {
            if (_Entries == null) _Entries = new List<Entry>();
            else _Entries.Clear();
            foreach (var transform in transforms)
            {
                Entry entry = new Entry { Position = transform.localPosition, Rotation = transform.localRotation };
                _Entries.Add(entry);
            }

            // OrderBy builds a new list with the lowest local y first. For example, y values 2, 0,
            // 1 give 0, 1, 2, and equal heights keep their capture order. A list obtained from
            // Entries before this call keeps the unsorted entries.
            _Entries = _Entries.OrderBy(x => x.Position.y).ToList();
        }

        [System.Serializable]
        public struct Entry
        {
            public Vector3 Position;
            public Quaternion Rotation;
        }
    }
}
