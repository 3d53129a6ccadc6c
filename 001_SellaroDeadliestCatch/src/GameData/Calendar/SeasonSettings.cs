/*
 * Groups the season's settings in one asset. It holds the asset that sets the season's length and
 * start offset, and the settings passed to SeasonEndWarningSystem.
 */
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.Calendar
{
    [HideMonoScript, CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Season/Season Settings")]
    public sealed class SeasonSettings : ScriptableObject
    {
        [SerializeField]
        private SeasonDuration _Duration;
        public SeasonDuration Duration => _Duration;

        [SerializeField]
        private SeasonEndWarningSystem.Settings _EndWarningSystem;
        public SeasonEndWarningSystem.Settings EndWarningSystem => _EndWarningSystem;
    }
}
