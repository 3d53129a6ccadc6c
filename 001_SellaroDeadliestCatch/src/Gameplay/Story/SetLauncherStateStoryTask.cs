/*
 * Story task that completes when a launcher reports a change into the configured world state.
 * Changes into other states are ignored.
 */
using System;
using static Sellaro.DeadliestCatch.Gameplay.Equipment.Launcher;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    /// <summary>
    /// Тривиальный квест 
    /// </summary> 
    [Serializable]
    public sealed class SetLauncherStateStoryTask : StoryTask<StateChangedArgs>
    {
        [SerializeField] private WorldState _State;

        internal override void Notify(StateChangedArgs args)
        {
            if (args.CurrentState == _State)
                Complete();
        }
    }
}
