/*
 * Gives other code the two inspector-assigned transforms that mark the bottom and the top of a
 * ladder.
 */
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Ladder {
    public sealed class Ladder : MonoBehaviour {
        [SerializeField]
        private Transform _DownTransform = default;

        [SerializeField]
        private Transform _UpTransform = default;

        public Transform DownTransform => _DownTransform;
        public Transform UpTransform => _UpTransform;
    }
}
