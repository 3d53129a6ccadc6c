/*
 * Story task that completes on fast travel, filtered by the configured destination: any
 * destination, the harbor, or a sea location.
 */
using System;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    /// <summary>
    /// Тривиальтный квест на быстрое путешествие
    /// </summary>
    [Serializable]
    public sealed class UseFastTravelStoryTask : StoryTask<WorldMapArgs.FastTravelUsed>
    {
        private enum TravelLocation
        {
            AnyLocation = 0,
            DutchHarbor = 1,
            SeaLocation = 2,
        }
        
        [SerializeField] private TravelLocation _Location;
        
        internal override void Notify(WorldMapArgs.FastTravelUsed args)
        {
            // A location of exactly Vector3.zero counts as the harbor and any other position as
            // sea. For example, travel to (0,0,0) completes a DutchHarbor task but not a
            // SeaLocation one.
            if (_Location == TravelLocation.AnyLocation)
            {
                Complete();
            }
            else if (args.Location == Vector3.zero && _Location == TravelLocation.DutchHarbor)
            {
                Complete();
            }
            else if (args.Location != Vector3.zero && _Location == TravelLocation.SeaLocation)
            {
                Complete();
            }
        }
    }
}
