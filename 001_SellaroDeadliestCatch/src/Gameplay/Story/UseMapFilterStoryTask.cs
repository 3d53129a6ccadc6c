/*
 * Story task that completes when the world-map filter of the configured type is used. Uses of
 * other filters leave it incomplete.
 */
using System;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.GameData.WorldMap;

using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    /// <summary>
    /// Тривиальтный квест на использование фильтра карты
    /// </summary>
    [Serializable]
    public sealed class UseMapFilterStoryTask : StoryTask<WorldMapArgs.FilterUsed>
    {
        /// <summary>
        /// Compared against the filter type of each filter-used event.
        /// </summary>
        [SerializeField] private WorldMapFilters.FilterTypes _FilterType;
        
        internal override void Notify(WorldMapArgs.FilterUsed args)
        {
            if (args.FilterType == _FilterType)
                Complete();
        }
    }
}
