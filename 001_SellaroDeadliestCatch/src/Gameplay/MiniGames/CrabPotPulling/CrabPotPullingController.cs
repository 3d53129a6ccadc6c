/*
 * Runs the crab pot pulling mini-game as a state machine that opens and closes five sub-games.
 * Open attaches handlers to the sub-games' events and enters Enter when the player opened it, or
 * Crew otherwise. The handlers then move the state, and each assignment to MiniGameState runs the
 * matching opens and closes. The player path goes Enter, Charge, Throw, Pull, Attach; a throw
 * cancelled after charging goes through Recover back to Enter. The crew path goes from Crew to
 * Attach. Close sets Exit, removes the handlers and raises OnClose, so Open and Close must come in
 * pairs.
 */
using Sellaro.DeadliestCatch.Gameplay.CrabPot;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.GameData.GameState;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using static Sellaro.DeadliestCatch.UserInterface.External.Messages;
using Sellaro.DeadliestCatch.UserInterface.Windows;
using Sellaro.Messages;
using System;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.MiniGames.CrabPotPulling
{
    public sealed class CrabPotPullingController : IMessageSender
    {
        /// <summary>
        /// Raised by Open before any state change; tells listeners whether the player or the crew
        /// started the session.
        /// </summary>
        public sealed class OnOpenArgs : GameEventArgs
        {
            public bool OpenedByPlayer { get; }

            public OnOpenArgs(bool openedByPlayer)
            {
                OpenedByPlayer = openedByPlayer;
            }
        }

        /// <summary>
        /// Within this class, HookRecovered is false only when the player confirms letting go in
        /// the warning popup; the other Close calls use the default true.
        /// </summary>
        public sealed class OnCloseArgs : GameEventArgs
        {
            public bool HookRecovered { get; }

            public OnCloseArgs(bool hookRecovered)
            {
                HookRecovered = hookRecovered;
            }
        }

        public sealed class CatchingStartedArgs : GameEventArgs { }

        public sealed class CatchingEndedArgs : GameEventArgs { }

        public sealed class PullStartedArgs : GameEventArgs { }

        public sealed class PullInterruptedArgs : GameEventArgs { }

        public sealed class PullCompletedArgs : GameEventArgs { }

        public sealed class GrapplingHookStateChangedArgs : GameEventArgs { }

        /// <summary>
        /// Exit is both the starting state and the closed state; IsOpen is true in every other one.
        /// </summary>
        public enum State
        {
            Enter,
            Charge,
            Throw,
            Pull,
            Recover,
            Attach,
            Crew,
            Exit
        }

        private readonly GameStateManager   _GameStateManager;
        private readonly InitialValues      _InitialValues;
        private readonly CrabPotPullingTools  _Tools;

        private readonly SubMiniGameThrow   _ThrowMinigame;
        private readonly SubMiniGamePull    _PullMinigame;
        private readonly SubMiniGameAttach  _AttachMinigame;
        private readonly SubMiniGameRecover _RecoverMinigame;
        private readonly SubMiniGameCrew    _CrewMinigame;

        private State _MiniGameState            = State.Exit;

        /// <summary>
        /// Pot taken from the throw or crew sub-game's completion args. It is handed to the attach
        /// sub-game when Attach is entered and is not cleared on Close.
        /// </summary>
        private ICoilerAttachableComponent _CrabPotCaught;

        /// <summary>
        /// Set on each Open. It picks the starting state, decides whether CatchingStarted and
        /// CatchingEnded are raised, and is passed to the attach sub-game.
        /// </summary>
        private bool _OpenedByPlayer;

        public State MiniGameState
        {
            get => _MiniGameState;
            // Stores the state before running the side effects, so code reached from an Open or
            // Close below already sees the new value. Assigning the same state again reruns its
            // opens and closes.
            set
            {
                _MiniGameState = value;
                switch (value)
                {
                    // Closing Recover first lets the Recover-to-Enter step restart the throw
                    // sub-game. Enter is also reached from Charge after a cancel has closed the
                    // throw.
                    case State.Enter:
                        _RecoverMinigame.Close();
                        _ThrowMinigame.Open();
                        break;
                    // Charge and Throw touch no sub-game. They are only recorded for
                    // OnThrowCancelled, OnExitRequested and OnGameStateChanged to read.
                    case State.Charge:
                        break;
                    case State.Throw:
                        break;
                    case State.Pull:
                        _ThrowMinigame.Close();
                        _PullMinigame.Open();
                        break;
                    // Entered only from OnThrowCancelled when the cancel came after charging;
                    // OnRecoveryComplete then returns to Enter.
                    case State.Recover:
                        _ThrowMinigame.Close();
                        _RecoverMinigame.Open();
                        break;
                    // Closes both pull sources because Attach follows either Pull or Crew.
                    // Initialize runs before Open so the attach sub-game has the caught pot and
                    // the opener flag.
                    case State.Attach:
                        _PullMinigame.Close();
                        _CrewMinigame.Close();
                        _AttachMinigame.Initialize(_CrabPotCaught, _OpenedByPlayer);
                        _AttachMinigame.Open();
                        break;
                    case State.Crew:
                        _CrewMinigame.Open();
                        break;
                    // Closes every sub-game whatever the previous state, and hides the hook, rope
                    // and trajectory tools.
                    case State.Exit:
                        _ThrowMinigame.Close();
                        _PullMinigame.Close();
                        _AttachMinigame.Close();
                        _RecoverMinigame.Close();
                        _CrewMinigame.Close();

                        _Tools.Hook.SetActive(false);
                        _Tools.Rope.SetActive(false);
                        _Tools.Trajectory.SetActive(false);
                        break;
                }
                
            }
        }

        public event EventHandler<OnOpenArgs>  OnOpen;
        public event EventHandler<OnCloseArgs> OnClose;

        public event EventHandler CatchingStarted;
        public event EventHandler CatchingEnded;
        public event EventHandler PullStarted;
        public event EventHandler PullInterrupted;
        public event EventHandler PullCompleted;
        public event EventHandler ThrowCompleted;

        /// <summary>
        /// True from Open until Close or Interrupt sets Exit.
        /// </summary>
        public bool IsOpen => _MiniGameState != State.Exit;

        [Inject]
        public CrabPotPullingController(GameStateManager gameStateManager,
                                  InitialValues initialValues,
                                  CrabPotPullingTools tools,
                                  SubMiniGameThrow throwMinigame,
                                  SubMiniGamePull pullMinigame,
                                  SubMiniGameAttach attachMinigame,
                                  SubMiniGameRecover recoverMinigame,
                                  SubMiniGameCrew crewMinigame)
        {
            _GameStateManager = gameStateManager;
            _InitialValues    = initialValues;
            _Tools            = tools;
            _ThrowMinigame    = throwMinigame;
            _PullMinigame     = pullMinigame;
            _AttachMinigame   = attachMinigame;
            _RecoverMinigame  = recoverMinigame;
            _CrewMinigame     = crewMinigame;
        }

        /// <summary>
        /// Events are raised before the handlers are attached and before the first state is set, so
        /// OnOpen listeners still see the previous state.
        /// </summary>
        public void Open(bool openedByPlayer = true)
        {
            _OpenedByPlayer = openedByPlayer;
            OnOpen?.Invoke(this, new OnOpenArgs(_OpenedByPlayer));

            if (_OpenedByPlayer)
                CatchingStarted?.Invoke(this, new CatchingStartedArgs());

            // These handlers stay attached until Close. A second Open without a Close in between
            // would attach them twice and run each handler twice per event.
            _ThrowMinigame.OnChargingStarted += OnThrowChargingStarted;
            _ThrowMinigame.OnThrow           += OnThrowThrow;
            _ThrowMinigame.OnCancel          += OnThrowCancelled;
            _ThrowMinigame.OnComplete        += OnThrowComplete;
            _PullMinigame.OnComplete         += OnPullComplete;
            _AttachMinigame.OnComplete       += OnAttachComplete;
            _RecoverMinigame.OnComplete      += OnRecoveryComplete;
            _CrewMinigame.OnComplete         += OnCrewComplete;
            _GameStateManager.OnGameStateChanged += OnGameStateChanged;

            // Example: Open(false) never opens the throw sub-game; only the crew sub-game opens
            // and waits for TryCatch and TryPull.
            MiniGameState = _OpenedByPlayer
                ? State.Enter
                : State.Crew;
        }

        public void Close(bool hookRecovered = true)
        {
            // Setting Exit first closes the sub-games while their handlers are still attached;
            // only then are the handlers removed and OnClose raised.
            MiniGameState = State.Exit;

            _ThrowMinigame.OnChargingStarted -= OnThrowChargingStarted;
            _ThrowMinigame.OnThrow           -= OnThrowThrow;
            _ThrowMinigame.OnCancel          -= OnThrowCancelled;
            _ThrowMinigame.OnComplete        -= OnThrowComplete;
            _PullMinigame.OnComplete         -= OnPullComplete;
            _AttachMinigame.OnComplete       -= OnAttachComplete;
            _RecoverMinigame.OnComplete      -= OnRecoveryComplete;
            _CrewMinigame.OnComplete         -= OnCrewComplete;
            _GameStateManager.OnGameStateChanged -= OnGameStateChanged;

            OnClose?.Invoke(this, new OnCloseArgs(hookRecovered));

            if (_OpenedByPlayer)
                CatchingEnded?.Invoke(this, new CatchingEndedArgs());
        }

        /// <summary>
        /// Leaving at once is allowed in a tutorial, or before the hook is thrown (Enter or
        /// Charge). From Throw onward the player must confirm in the popup.
        /// </summary>
        public void OnExitRequested()
        {
            if (_InitialValues.IsTutorial || _MiniGameState == State.Enter || _MiniGameState == State.Charge)
            {
                Close();
                return;
            }

            ShowWarningPopup();
        }

        /// <summary>
        /// Unlike Close, this only sets Exit and raises PullInterrupted. The handlers stay
        /// attached, and OnClose and CatchingEnded are not raised.
        /// </summary>
        public void Interrupt()
        {
            MiniGameState = State.Exit;
            PullInterrupted?.Invoke(this, new PullInterruptedArgs());
        }

        /// <summary>
        /// Works only in the Crew state. Only the position and the speed reach the crew sub-game,
        /// with the speed converted from its total metres per second to float.
        /// </summary>
        public bool TryCatch(CrabPot.CrabPot crabPot, Vector3 crabPotPosition, Speed speed)
        {
            if (_MiniGameState != State.Crew)
            {
                return false;
            }

            return _CrewMinigame.TryThrowAtCrabPot(crabPotPosition, (float)speed.TotalMetersPerSecond);
        }

        /// <summary>
        /// Returns the crew sub-game's result, and raises PullStarted only when that result is
        /// true.
        /// </summary>
        public bool TryPull(Speed speed)
        {
            if (_MiniGameState != State.Crew)
            {
                return false;
            }

            bool pullStarted = _CrewMinigame.StartPullingProcess((float)speed.TotalMetersPerSecond);
            if (pullStarted)
                PullStarted?.Invoke(this, new PullStartedArgs());

            return pullStarted;
        }
        
        private void OnThrowChargingStarted(object sender, SubMiniGameThrow.OnChargingStartedArgs args)
        {
            MiniGameState = State.Charge;
        }

        private void OnThrowThrow(object sender, SubMiniGameThrow.OnThrowArgs args)
        {
            MiniGameState = State.Throw;
        }

        /// <summary>
        /// ThrowCompleted is raised even for a cancel, before the state is checked. Example: a
        /// cancel in Charge closes the throw and re-enters Enter, which reopens it. A cancel in
        /// Throw or later goes to Recover. A cancel in Enter changes nothing.
        /// </summary>
        private void OnThrowCancelled(object sender, EventArgs args)
        {
            ThrowCompleted?.Invoke(this, EventArgs.Empty);

            switch (_MiniGameState)
            {
                case State.Enter:
                    break;
                case State.Charge:
                    _ThrowMinigame.Close();
                    MiniGameState = State.Enter;
                    break;
                default:
                    MiniGameState = State.Recover;
                    break;
            }
        }

        /// <summary>
        /// The args must be the throw sub-game's OnCompleteArgs, or the cast throws. The pot is
        /// stored before the state change so the later Attach can use it.
        /// </summary>
        private void OnThrowComplete(object sender, EventArgs args)
        {
            _CrabPotCaught = ((SubMiniGameThrow.OnCompleteArgs)args).CrabPot;
            MiniGameState = State.Pull;
            ThrowCompleted?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Crew path: the pot comes from the crew sub-game's args, then Attach opens with it.
        /// </summary>
        private void OnCrewComplete(object sender, EventArgs args)
        {
            _CrabPotCaught = ((SubMiniGameCrew.OnCompleteArgs)args).CrabPot;
            MiniGameState  = State.Attach;
            PullCompleted?.Invoke(this, new PullCompletedArgs());
        }

        /// <summary>
        /// Attach receives the pot that OnThrowComplete stored earlier.
        /// </summary>
        private void OnPullComplete(object sender, EventArgs args)
        {
            MiniGameState = State.Attach;
            PullCompleted?.Invoke(this, new PullCompletedArgs());
        }

        /// <summary>
        /// A finished attach ends the whole session with the hook recovered.
        /// </summary>
        private void OnAttachComplete(object sender, EventArgs args)
        {
            Close();
        }

        private void OnRecoveryComplete(object sender, EventArgs args)
        {
            MiniGameState = State.Enter;
        }

        /// <summary>
        /// Pausing while charging cancels the throw. Every other state or game state is ignored.
        /// </summary>
        private void OnGameStateChanged(object sender, GameEvents.GameStateArgs.GameStateChanged args)
        {
            if (_MiniGameState == State.Charge)
            {
                if (args.GameStates == GameStates.Pause)
                {
                    _ThrowMinigame.Cancel();
                }
            }
        }

        /// <summary>
        /// Confirming closes with hookRecovered false; cancelling leaves the mini-game running as
        /// it was.
        /// </summary>
        private void ShowWarningPopup()
        {
            var message = MessageDispatcher.Allocate<ShowMessageBox>();
            message.Properties = new MessageBoxProperties(
                captionKey:      "UI/UI_GRAPPLING_HOOK_WARNING_TITLE",
                messageKey:      "UI/UI_GRAPPLING_HOOK_WARNING_TEXT",
                confirmLabelKey: "UI/UI_BUTTON_LETGO",
                confirmResult:   () => Close(false),
                cancelLabelKey:  "UI/UI_BUTTON_BACK",
                cancelResult:    () => { });

            MessageDispatcher.Signal(message, this);
        }
    }
}
