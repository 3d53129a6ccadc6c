/*
 * Holds designer settings for the length of a season and a random offset for its start, and draws
 * random whole-day values from them. UnityEngine.Random.Range with integer arguments excludes the
 * upper bound, so both methods add 1 to include the configured maximum.
 */
using System;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.Calendar
{
    [HideMonoScript, CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Season/Season Duration")]
    public sealed class SeasonDuration : ScriptableObject
    {
        [SerializeField, TitleGroup("Start"), Range(1, 30)]
        private int _StartOffset;

        [SerializeField, TitleGroup("Duration"), MinMaxSlider(1, 30)]
        private Vector2Int _Duration;

        [SerializeField, TitleGroup("Duration")]
        private int _DemoFixedDuration = 7;
        public int DemoFixedDuration => _DemoFixedDuration;

        /// <summary>
        /// Example: a range of (3, 10) gives a whole number of days from 3 to 10 inclusive.
        /// </summary>
        public TimeSpan RandomDuration() => TimeSpan.FromDays(UnityEngine.Random.Range(_Duration.x, _Duration.y + 1));
        
        /// <summary>
        /// Example: an offset of 5 gives a whole number of days from -5 to +5.
        /// </summary>
        public TimeSpan RandomStartOffset() => TimeSpan.FromDays(UnityEngine.Random.Range(-_StartOffset, _StartOffset + 1));
    }
}
