using System;
using Sellaro.DeadliestCatch.Gameplay.Vessel;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    /// <summary>
    /// Тривиальный квест на достижение зоны
    /// </summary>
    [Serializable] 
    public sealed class ReachAreaByVesselStoryTask : StoryTask<Vessel.Vessel.ReachedTheArea>
    { 
        /// <summary>
        /// То в какой зоне нужно находится для выполнения задания
        /// </summary>
        [SerializeField] private Vessel.Vessel.ReachedTheArea.AreaType _AreaType;

        /// <summary>
        /// Reaching any other area type is ignored.
        /// </summary>
        internal override void Notify(Vessel.Vessel.ReachedTheArea args)
        {
            if (args.Type == _AreaType)
                Complete();
        }
    }
}
