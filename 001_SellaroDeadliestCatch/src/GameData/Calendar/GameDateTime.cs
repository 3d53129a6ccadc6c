/*
 * Keeps an in-game clock that advances from a configured start date as real time passes. The
 * nested Settings supplies the start date and a compression value, and Tick turns each frame's
 * real seconds into game seconds. Tick must be called repeatedly to move Current forward, and
 * Current can also be set directly.
 */
using System;
using Sellaro.DeadliestCatch.Systems.Settings;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.Calendar
{
    [Serializable]
    public sealed class GameDateTime
    {
        private const int _RealTimeDayInMinutes = 1440;

        private readonly Settings _Settings;

        [field: ShowInInspector]
        public DateTime Current { get; set; }
        /// <summary>
        /// Local multiplier; the exposed TimeScale also multiplies by Unity's Time.timeScale, so a
        /// global timeScale of 0 freezes the game clock.
        /// </summary>
        private float _TimeScale = 1.0f;

        public float TimeScale => _TimeScale * Time.timeScale;
        
        public DateTime StartDateTime => _Settings.StartDateTime;

        public void Tick(float deltaTime)
        {
            // Each real second adds 1440 / (TimeCompression * 24) game seconds. With
            // TimeCompression 1 that is 60, so a game day lasts 24 real minutes; with 60 it is 1,
            // so game time runs at real speed.
            double seconds = deltaTime * TimeScale * (_RealTimeDayInMinutes / (_Settings.TimeCompression * 24.0f));
            Current = Current.AddSeconds(seconds);
        }

        internal GameDateTime(Settings settings)
        {
            _Settings = settings;
            // The clock starts at the configured start date; Current has Unspecified Kind because
            // StartDateTime builds it from plain parts.
            Current = _Settings.StartDateTime;
        }

        [Serializable]
        #pragma warning disable CS0649
        internal sealed class Settings
        {
            [SerializeField, TitleGroup("GameDateTime/Runtime"), BoxGroup("GameDateTime", false)]
            private stored_int _TimeCompression;

            [SerializeField]
            [HorizontalGroup("GameDateTime/Initial Settings/Clock")]
            [LabelText("Y:"), LabelWidth(24), MinValue(1), MaxValue(int.MaxValue)]
            private int _Year = 1;

            [SerializeField]
            [HorizontalGroup("GameDateTime/Initial Settings/Clock")]
            [LabelText("M:"), LabelWidth(24), MinValue(1), MaxValue(12)]
            private int _Month = 1;

            [SerializeField]
            [HorizontalGroup("GameDateTime/Initial Settings/Clock")]
            [LabelText("D:"), LabelWidth(24), MinValue(1), MaxValue(31)]
            private int _Day = 1;

            [SerializeField, TitleGroup("GameDateTime/Initial Settings")]
            [HorizontalGroup("GameDateTime/Initial Settings/Clock")]
            [LabelText("H:"), LabelWidth(24), MinValue(00), MaxValue(23)]
            private int _Hours;

            [SerializeField]
            [HorizontalGroup("GameDateTime/Initial Settings/Clock")]
            [LabelText("M:"), LabelWidth(24), MinValue(00), MaxValue(59)]
            private int _Minutes;

            [SerializeField]
            [HorizontalGroup("GameDateTime/Initial Settings/Clock")]
            [LabelText("S:"), LabelWidth(24), MinValue(00), MaxValue(59)]
            private int _Seconds;

            /// <summary>
            /// Read through the wrapper's Value on every access, so Tick uses whatever the wrapper
            /// currently holds.
            /// </summary>
            public int TimeCompression => _TimeCompression.Value;

            /// <summary>
            /// A new DateTime is built on each call. The inspector ranges check each part on its
            /// own, so a day that is not in the month (for example 30 with month 2) makes the
            /// DateTime constructor throw ArgumentOutOfRangeException.
            /// </summary>
            public DateTime StartDateTime => new DateTime(_Year, _Month, _Day, _Hours, _Minutes, _Seconds);
        }
    }
}
