/*
 * Story task that completes when a game-state change event carries exactly the GameStates value
 * chosen in the inspector; other states leave it open.
 */
using System;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using UnityEngine;
using Sellaro.DeadliestCatch.GameData.GameState;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    [Serializable]
    public sealed class ChangeGameStateStoryTask : StoryTask<GameStateArgs.GameStateChanged>
    {
        [SerializeField] private GameStates _GameStates;
        internal override void Notify(GameStateArgs.GameStateChanged args)
        {
            if (args.GameStates == _GameStates)
                Complete();
        }
    }
}
