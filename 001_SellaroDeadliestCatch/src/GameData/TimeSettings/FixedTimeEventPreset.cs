/*
 * Asset holding one date-and-time setting for a fixed-time event, stored in a nested serializable
 * struct with read-only getters. The struct keeps an hour and a minute, plus a year, month and day
 * that the inspector hides when the hours-and-minutes flag is set.
 */
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.Localization;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.TimeSettings
{
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Fixed Time Events/Fixed Time Event Preset")]
    public sealed class FixedTimeEventPreset : ScriptableObject
    {
        [FoldoutGroup("Task settings")] [SerializeField]
        private FixedTimeTaskSettings _FixedTimeTaskSettings;

        public FixedTimeTaskSettings TimeSettings => _FixedTimeTaskSettings;

        [System.Serializable]
        public struct FixedTimeTaskSettings
        {
            /// <summary>
            /// The flag only hides fields in the inspector and has no getter. Year, Month and Day
            /// still return whatever was last serialized.
            /// </summary>
            [SerializeField, InfoBox("This should be checked if you want to specify just hour and minute and you want to use this preset in event that should be repeated with some interval.", InfoMessageType.Info)] private bool _JustHoursAndMinutes;
            
            [SerializeField] private int _Hour;
            [SerializeField] private int _Minute;

            [SerializeField, HideIf(nameof(_JustHoursAndMinutes))] private int _Year;
            /// <summary>
            /// Range limits Month and Day only in the inspector, and Hour and Minute carry no range
            /// attribute.
            /// </summary>
            [SerializeField, Range(1, 12), HideIf(nameof(_JustHoursAndMinutes))] private int _Month;
            [SerializeField, Range(1, 31), HideIf(nameof(_JustHoursAndMinutes))] private int _Day;

            public int Hour => _Hour;
            public int Minute => _Minute;
            public int Year => _Year;
            public int Month => _Month;
            public int Day => _Day;
        }
    }
}
