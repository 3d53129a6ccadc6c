/*
 * Turns the player's light object on only while the game state is CharacterMovement, listening to
 * GameStateManager from Awake until OnDestroy. Until the first state change arrives, the light
 * keeps its scene state. Injection must happen before Awake, or the subscription meets a null
 * manager.
 */
using JetBrains.Annotations;
using static Sellaro.DeadliestCatch.Gameplay.GameEvents.GameStateArgs;
using Sellaro.DeadliestCatch.GameData.GameState;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Player
{
    public sealed class PlayerLight : MonoBehaviour
    {
        [SerializeField]
        private GameObject _PlayerLightObject;
        
        #region Private Fields

        [Inject, UsedImplicitly]
        private GameStateManager _GameStateManager;

        #endregion


        #region Private Methods

        private void Awake()
        {
            _GameStateManager.OnGameStateChanged += RefreshLightState;
        }

        private void OnDestroy()
        {
            _GameStateManager.OnGameStateChanged -= RefreshLightState;            
        }

        private void RefreshLightState(object sender, GameStateChanged args)
        {
            _PlayerLightObject.SetActive(args.GameStates == GameStates.CharacterMovement);
        }

        #endregion
    }
}
