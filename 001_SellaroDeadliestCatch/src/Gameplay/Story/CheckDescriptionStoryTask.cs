/*
 * Story task that completes when a description is shown for an item of the configured entity type;
 * descriptions of other types are ignored.
 */
using System;
using UnityEngine;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    [Serializable]
    public sealed class CheckDescriptionStoryTask : StoryTask<InteractionEventsArgs.DescriptionShown>
    {
        [SerializeField] private EntityType _ItemType;

        internal override void Notify(InteractionEventsArgs.DescriptionShown args)
        {
            if (args.ItemType == _ItemType)
                Complete();
        }
    }
}
