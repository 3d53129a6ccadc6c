/*
 * Story task that completes when the player enters an area whose type matches the configured one;
 * entering other areas does nothing.
 */
using System;
using UnityEngine;
using Sellaro.DeadliestCatch.Gameplay.PlayerAreasEvents;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    [Serializable]
    public sealed class GoToPlayerAreaStoryTask : StoryTask<PlayerAreasEvents.PlayerAreasEvents.PlayerEnterArea>
    {
        [SerializeField] private PlayerAreasEvents.PlayerAreasEvents.AreaType _AreaType;

        internal override void Notify(PlayerAreasEvents.PlayerAreasEvents.PlayerEnterArea args)
        {
            if (args.AreaAreaType == _AreaType)
                Complete();
        }
    }
}
