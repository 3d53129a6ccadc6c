/*
 * Game state asset for GameStates.ShipConsole; it only supplies that value and overrides no enter
 * or exit behaviour.
 */
using Sellaro.DeadliestCatch.Gameplay.GameState;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.GameState
{
    [HideMonoScript]
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Game State/States/Ship Console")]
    internal sealed class VesselConsoleState : BaseGameState
    {
        public override GameStates GameState => GameStates.ShipConsole;
    }
}
