/*
 * Scene component that passes its inspector-assigned game state to the shared state manager when
 * ChangeState is invoked, so scene objects can switch the game state without any code reference to
 * the manager.
 */
using JetBrains.Annotations;
using UnityEngine;
using Zenject;

using Sellaro.DeadliestCatch.Gameplay.GameState;

namespace Sellaro.DeadliestCatch.GameData.GameState
{
    public sealed class GameStateComponent : MonoBehaviour
    {
        #region Editor Fields

        [SerializeField]
        internal BaseGameState GameState = default;
                
        #endregion

        #region Fields

        [UsedImplicitly, Inject]
        private GameStateManager _GameStateManager;

        #endregion

        #region Methods
        
        /// <summary>
        /// Marked as used implicitly. It relies on Zenject having injected the manager first;
        /// otherwise _GameStateManager is null and the call throws.
        /// </summary>
        [UsedImplicitly]
        public void ChangeState()
        {
            _GameStateManager.ChangeState(GameState);
        }

        #endregion
    }
}
