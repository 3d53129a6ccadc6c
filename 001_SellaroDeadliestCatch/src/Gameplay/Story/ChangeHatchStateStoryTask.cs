/*
 * Story task that completes when a hatch state event matches the configured open or closed flag,
 * so it can require either opening or closing.
 */
using System;
using static Sellaro.DeadliestCatch.Gameplay.Ship.Hatch;
using Sirenix.OdinInspector;
using UnityEngine;
using CrabPot = Sellaro.DeadliestCatch.Gameplay.CrabPot.CrabPot;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    [Serializable]
    public sealed class ChangeHatchStateStoryTask : StoryTask<StateChanged>
    {
        [UnityEngine.Serialization.FormerlySerializedAs("Open")]
        [SerializeField] private bool _Open;
        internal override void Notify(StateChanged args)
        {
            if (_Open == args.IsOpen)
                Complete();
        }
    }
}
