/*
 * Asset storing a usage rate from 0 to 100 percent per second and exposing it as a fraction.
 */
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.Equipment
{
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Equipment/Usage Rate")]
    [HideMonoScript]
    public sealed class UsageRatePreset : ScriptableObject
    {
        [PropertyRange(0.0f, 100.0f)]
        [SuffixLabel("percent per second")]
        [SerializeField] private float _UsageRate;

        /// <summary>
        /// Divides by 100, so a stored 5 becomes 0.05 per second.
        /// </summary>
        public float NormalizedUsageRate => _UsageRate / 100.0f;
    }
}
