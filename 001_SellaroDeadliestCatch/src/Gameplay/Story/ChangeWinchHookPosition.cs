/*
 * Story task that completes when the winch reaches Up if _MoveUp is set, or Down if it is not;
 * other world states never complete it.
 */
using System;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    [Serializable]
    public sealed class ChangeWinchHookPosition : StoryTask<Winch.StateChanged>
    {
        [SerializeField] private bool _MoveUp;

        internal override void Notify(Winch.StateChanged args)
        {
            if ((_MoveUp && args.WorldState == Winch.WorldStateEnum.Up) ||
                (!_MoveUp && args.WorldState == Winch.WorldStateEnum.Down))
                Complete();
        }
    }
}
