/*
 * Story task that completes when a crab container is used on the pile matching the configured one.
 * Other piles are ignored.
 */
using System;
using static Sellaro.DeadliestCatch.Gameplay.CrabsSorting.SortingTable;
using UnityEngine;
using UnityEngine.Serialization;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    /// <summary>
    /// Тривиальный квест на использование контейнера для крабов на куче крабов
    /// </summary>
    [Serializable] 
    public sealed class UseCrabContainerOnCrabPileStoryTask : StoryTask<CrabContainerUsedOnCrabPile>
    {
        /// <summary>
        /// FormerlySerializedAs keeps values stored under the old field name Type when existing
        /// assets load.
        /// </summary>
        [FormerlySerializedAs("Type")]
        [SerializeField] private Pile _Type;

        internal override void Notify(CrabContainerUsedOnCrabPile args)
        {
            if (args.Pile == _Type)
                Complete();
        }
    }
}
