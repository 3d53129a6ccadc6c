/*
 * Story task that completes when any crab pot reports its door entering the state chosen in the
 * inspector.
 */
using System;
using Sellaro.DeadliestCatch.Gameplay.CrabPot;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    [Serializable]
    public sealed class ChangeCrabPotDoorStateStoryTask : StoryTask<CrabPot.CrabPot.DoorStateChanged>
    {
        [SerializeField] private CrabPot.CrabPot.DoorStateEnum _DoorState;

        internal override void Notify(CrabPot.CrabPot.DoorStateChanged args)
        {
            if (args.DoorState == _DoorState)
                Complete();
        }
    }
}
