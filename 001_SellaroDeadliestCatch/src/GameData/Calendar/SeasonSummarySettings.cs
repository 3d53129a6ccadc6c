/*
 * Turns a season's average daily earnings into a star rating, using a designer-set list of
 * daily-earning thresholds in US dollars.
 */
using System.Collections.Generic;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using UnityEngine;
using Sirenix.OdinInspector;
using TMPro;

namespace Sellaro.DeadliestCatch.GameData.Calendar
{
    [HideMonoScript, CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Season/Season Summary Settings")]
    public sealed class SeasonSummarySettings : ScriptableObject
    {
        [FoldoutGroup("Rating levels settings")]
        [InfoBox("Specify rating levels - daily earnings for 1/2/3/..n stars.\n" +
            "Summary method divides total earnings by season length in days and compares result with rating levels.")]
        [SerializeField] private List<Currency> _RatingLevelsDailyEarnings;

        /// <summary>
        /// Scans the list from the last threshold to the first and returns the 1-based position of
        /// the first one met, or 0 if none is met. Example: with [100, 250, 500], 300 USD a day
        /// gives 2 and 50 gives 0.
        /// </summary>
        public int GetRatingLevelFromDailyEarnings(Currency dailyEarnings)
        {
            for (int ratingIndex = _RatingLevelsDailyEarnings.Count - 1; ratingIndex >= 0; ratingIndex--)
            {
                if (dailyEarnings.TotalUnitedStatesDollars >= _RatingLevelsDailyEarnings[ratingIndex].TotalUnitedStatesDollars)
                {
                    return ratingIndex + 1;
                }
            }
            return 0;
        }
    }
}
