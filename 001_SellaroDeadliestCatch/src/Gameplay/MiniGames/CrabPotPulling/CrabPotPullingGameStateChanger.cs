/*
 * Switches game state when the crab pot pulling mini-game opens and closes, but only for sessions
 * the player started. While enabled it listens to the facade's open and close events and remembers
 * whether the current open came from the player. On the matching close it returns to the character
 * movement state. Each state change is deferred by one frame through a MEC coroutine.
 */
using System.Collections.Generic;
using MEC;
using Sellaro.DeadliestCatch.GameData.GameState;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.MiniGames.CrabPotPulling
{
    public sealed class CrabPotPullingGameStateChanger : MonoBehaviour
    {
        [SerializeField] GameStateComponent _CharacterMovementState;
        [SerializeField] GameStateComponent _MiniGameState;

        [Inject] CrabPotPullingFacade _MiniGameController;
        
        /// <summary>
        /// Set on open and cleared on the matching close, so a close that follows a session the
        /// player did not start is ignored.
        /// </summary>
        bool _MiniGameOpenedByPlayer;

        void OnEnable()
        {
            _MiniGameController.MiniGameOpen += OnMiniGameOpen;
            _MiniGameController.MiniGameClose += OnMiniGameClose;
        }
        void OnDisable()
        {
            _MiniGameController.MiniGameOpen -= OnMiniGameOpen;
            _MiniGameController.MiniGameClose -= OnMiniGameClose;
        }

        void OnMiniGameOpen(object sender, CrabPotPullingController.OnOpenArgs args)
        {
            _MiniGameOpenedByPlayer = args.OpenedByPlayer;
            
            if (!_MiniGameOpenedByPlayer) return;
            // The open switch runs in the LateUpdate segment, while the close switch below uses
            // the default segment.
            Timing.RunCoroutine(ChangeStateNextFrame(_MiniGameState), Segment.LateUpdate);
        }
        void OnMiniGameClose(object sender, CrabPotPullingController.OnCloseArgs args)
        {
            if (!_MiniGameOpenedByPlayer)
                return;

            _MiniGameOpenedByPlayer = false;
            Timing.RunCoroutine(ChangeStateNextFrame(_CharacterMovementState));
        }
        IEnumerator<float> ChangeStateNextFrame(GameStateComponent component)
        {
            yield return Timing.WaitForOneFrame;
            component.ChangeState();
        }
    }
}
