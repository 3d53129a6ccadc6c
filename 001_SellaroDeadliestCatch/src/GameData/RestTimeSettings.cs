/*
 * Holds the time scale used during rest time, read through TimeScale; the field is zero if it is
 * never set in the asset.
 */
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData
{
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Rest Time/Rest Time Settings")]
    public sealed class RestTimeSettings : ScriptableObject
    {
        [SerializeField]
        private float _TimeScaleWhileRestTime;

        public float TimeScale => _TimeScaleWhileRestTime;
    }
}
