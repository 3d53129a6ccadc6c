/*
 * Holds the payload for a game state change, a GameStates value that is set once in the
 * constructor.
 */
using Sellaro.DeadliestCatch.GameData.GameState;

namespace Sellaro.DeadliestCatch.Gameplay.GameEvents
{
    public sealed class GameStateArgs
    {
        public sealed class GameStateChanged : GameEventArgs
        {
            public GameStates GameStates { get; }

            public GameStateChanged(GameStates gameStates)
            {
                GameStates = gameStates;
            }
        }
    }
}
