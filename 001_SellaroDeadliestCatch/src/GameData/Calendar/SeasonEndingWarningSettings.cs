/*
 * Designer settings for the end-of-season warning, both in game minutes. MaxPlayerReactionTime is
 * the safety margin used in the travel checks, and CheckFrequency is the repeat interval of the
 * warning task.
 */
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.Calendar
{
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Season/SeasonEndingWarningSettings")]
    public class SeasonEndingWarningSettings : ScriptableObject
    {
        [SerializeField]
        [BoxGroup("WarningSettings")] [SuffixLabel("in minutes")] 
        private int _MaxPlayerReactionTime;

        [SerializeField]
        [BoxGroup("WarningSettings")] [SuffixLabel("in minutes")] 
        private int _CheckFrequency;

        public int MaxPlayerReactionTime => _MaxPlayerReactionTime;
        public int CheckFrequency => _CheckFrequency;
    }
}
