/*
 * Asset storing a repair rate from 0 to 100 percent per second and exposing it as a fraction.
 */
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.Equipment
{
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Equipment/Repair Level")]
    [HideMonoScript]
    public sealed class RepairLevelPreset : ScriptableObject
    {
        [PropertyRange(0.0f, 100.0f)]
        [SuffixLabel("percent per second")]
        [SerializeField] private float _RepairLevel;

        /// <summary>
        /// Divides by 100, so a stored 25 becomes 0.25 per second.
        /// </summary>
        public float NormalizedRepairLevel => _RepairLevel / 100.0f;
    }
}
