/*
 * Asset that owns the running game state. ChangeState exits the current handler, records it as the
 * previous one, enters the new one and then raises OnGameStateChanged. The kernel reads
 * CurrentStateHandler each tick, so whatever handler ChangeState stores is the one being updated.
 * The camera is preserved on exit when entering Tablet or Map, and on entry when leaving Tablet,
 * Map or Pause. The paused handler is not exited when pausing, only when pause is left for a
 * different state. Runtime fields are cleared after deserialization, so each load starts at None.
 */
using System;
using System.Linq;
using Sellaro.Core;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.Gameplay.GameState;

using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.GameState
{
    [HideMonoScript]
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Game State/Manager")]
    public sealed class GameStateManager
        : SerializedScriptableObject, ISerializationCallbackReceiver
    {
        #region Public events

        public EventHandler<GameStateArgs.GameStateChanged> OnGameStateChanged;

        #endregion

        #region Fields

        [ShowInInspector, ReadOnly]
        private GameStates _CurrentState;

        [ShowInInspector, ReadOnly]
        private IGameState _CurrentStateHandler;

        [ShowInInspector, ReadOnly]
        private IGameState _PreviousStateHandler;

        #endregion

        #region Properties

        public GameStates CurrentState => _CurrentState;

        public GameStates PreviousState { get; private set; }

        #endregion

        #region Methods

        public void ChangeState(IGameState stateHandler)
        {
            // Compares GameStates values, not handler instances, so a different handler carrying
            // the same GameState is ignored.
            if (_CurrentState == stateHandler.GameState)
            {
                return;
            }

            Debug.Log($"[GameState] Change state from {_CurrentState} to {stateHandler.GameState}.");

            // The enum history in PreviousState is tracked separately from _PreviousStateHandler.
            PreviousState = _CurrentState;
            _CurrentState = stateHandler.GameState;

            if (_CurrentStateHandler != null)
            {
                // Switching into pause skips the exit, so the current handler stays live
                // underneath and is then kept as _PreviousStateHandler.
                if (!(stateHandler is PauseState))
                {
                    if (stateHandler is TabletState || stateHandler is MapState || stateHandler is PauseState)
                    {
                        _CurrentStateHandler.ExitState(preserveCamera: true);
                    }
                    else
                    {
                        _CurrentStateHandler.ExitState(preserveCamera: false);
                    }
                }

                // Leaving pause for a state other than the paused one exits the paused handler.
                if (_CurrentStateHandler is PauseState && _PreviousStateHandler != null
                    && _PreviousStateHandler.GameState != stateHandler.GameState)
                {
                    _PreviousStateHandler.ExitState(preserveCamera: false);
                }

                _PreviousStateHandler = _CurrentStateHandler;
                _CurrentStateHandler = null;
            }

            _CurrentStateHandler = stateHandler;

            // The choice depends on the handler just left. On the first change after
            // deserialization, _PreviousStateHandler is still null, so entry uses preserveCamera
            // false.
            if (_PreviousStateHandler is TabletState || _PreviousStateHandler is MapState || _PreviousStateHandler is PauseState)
            {
                _CurrentStateHandler.EnterState(preserveCamera: true);
            }
            else
            {
                _CurrentStateHandler.EnterState(preserveCamera: false);
            }

            OnGameStateChanged?.Invoke(this,
                new GameStateArgs.GameStateChanged(_CurrentState));
        }

        #endregion

        #region Public methods

        [UsedInInspector]
        public void RestorePreviousState()
        {
            if (_PreviousStateHandler != null)
            {
                ChangeState(_PreviousStateHandler);
            }
        }

        #endregion

        #region Overridden methods

        /// <summary>
        /// Clears runtime-only state so values left in the asset from an earlier session don't
        /// carry over. PreviousState is not reset here.
        /// </summary>
        void ISerializationCallbackReceiver.OnAfterDeserialize()
        {
            _CurrentState = GameStates.None;

            _CurrentStateHandler = null;
            _PreviousStateHandler = null;
        }

        void ISerializationCallbackReceiver.OnBeforeSerialize()
        {
        }

        #endregion

        /// <summary>
        /// Read by the kernel each tick; null until the first ChangeState.
        /// </summary>
        internal IGameState CurrentStateHandler => _CurrentStateHandler;
    }
}
