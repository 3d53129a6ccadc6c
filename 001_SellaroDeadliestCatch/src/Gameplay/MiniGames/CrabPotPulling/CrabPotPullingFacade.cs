/*
 * Gives the rest of the game one long-lived entry point to the crab pot pulling mini-game, whose
 * parts live in a context object that can be thrown away and rebuilt. CurrentContext builds that
 * context on first use and hooks every event the facade re-raises. Each public method and property
 * forwards to the controller, detection task, activation task or tools inside the context. Each
 * private handler re-raises the matching public event with the original sender and args. Loading a
 * save or entering Dutch Harbour destroys the context, and the next access builds a fresh one with
 * new subscriptions.
 */
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.CrabPot;
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using Sellaro.DeadliestCatch.Systems.SceneLoading;
using System;
using System.Collections.ObjectModel;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.MiniGames.CrabPotPulling
{
    /// <summary>
    /// Zenject's lifetime interfaces follow save loads and scene changes; the three task interfaces
    /// are served by the forwarding members below.
    /// </summary>
    public sealed class CrabPotPullingFacade : IInitializable, IDisposable, ITaskManageablePotCatching, ITaskManageablePotDetection, ITaskManageablePotActivation
    {
        public sealed class CatchingStartedArgs : GameEventArgs { }

        public sealed class CatchingEndedArgs : GameEventArgs { }

        public sealed class PullStartedArgs : GameEventArgs { }

        public sealed class PullInterruptedArgs : GameEventArgs { }

        public sealed class PullCompletedArgs : GameEventArgs { }

        [Inject, UsedImplicitly]
        private CrabPotPullingContext.Factory _ContextFactory;

        /// <summary>
        /// Null until first read, and again after DiscardCurrentContext; go through CurrentContext
        /// instead of this field.
        /// </summary>
        private CrabPotPullingContext _CurrentContext;

        public CrabPotPullingContext CurrentContext
        {
            get
            {
                // Uses Unity's overloaded equality, so a context whose GameObject was destroyed
                // elsewhere also counts as null and is rebuilt.
                if (_CurrentContext == null)
                {
                    // Creation happens inside a getter, so reading any forwarding property, such
                    // as IsLocked, can instantiate the context and its GameObject.
                    _CurrentContext = _ContextFactory.Create();

                    // Subscribe to global events
                    _CurrentContext.CrabPotPullingController.CatchingStarted += OnCatchingStarted;
                    // Each new context gets these subscriptions once, right after creation, so
                    // callers of the facade's events never need to resubscribe after a rebuild.
                    _CurrentContext.CrabPotPullingController.CatchingEnded   += OnCatchingEnded;
                    _CurrentContext.CrabPotPullingController.PullStarted     += OnPullStarted;
                    _CurrentContext.CrabPotPullingController.PullInterrupted += OnPullInterrupted;
                    _CurrentContext.CrabPotPullingController.PullCompleted   += OnPullCompleted;
                    _CurrentContext.CrabPotPullingController.ThrowCompleted  += OnThrowCompleted;
                    _CurrentContext.CrabPotPullingController.OnOpen          += OnMiniGameOpen;
                    _CurrentContext.CrabPotPullingController.OnClose         += OnMiniGameClose;

                    // The detection task's own events are relayed here; the in-range detector
                    // reaches the task through the public overloads that take a pot.
                    _CurrentContext.CrabPotDetectionTask.PotEntersZone += OnPotEntersZone;
                    _CurrentContext.CrabPotDetectionTask.PotLeavesZone += OnPotLeavesZone;

                    _CurrentContext.CrabPotPullingActivationTask.GrapplingHookStateChanged += OnGrapplingHookStateChanged;

                    _CurrentContext.SubMiniGameThrow.OnComplete += OnSubMiniGameThrowCompleted;
                }

                return _CurrentContext;
            }
        }

        void IInitializable.Initialize()
        {
            // These are static events, so Dispose must remove the handlers or the static lists
            // would keep this facade reachable.
            SaveSystem.LoadCompleted += OnGameLoaded;
            DeadliestCatchSceneManager.OnSceneChanged += OnSceneChanged;
        }

        void IDisposable.Dispose()
        {
            SaveSystem.LoadCompleted -= OnGameLoaded;
            DeadliestCatchSceneManager.OnSceneChanged -= OnSceneChanged;
        }

        private void OnGameLoaded(object sender, EventArgs args)
        {
            DiscardCurrentContext();
        }

        private void OnSceneChanged(DeadliestCatchSceneManager.Scenes scene)
        {
            // Only the Dutch Harbour scene triggers a reset; other scene changes keep the current
            // context.
            if (scene == DeadliestCatchSceneManager.Scenes.DutchHarbour)
            {
                DiscardCurrentContext();
            }
        }

        private void DiscardCurrentContext()
        {
            if (_CurrentContext != null)
            {
                // Unity destroys the object at the end of the frame, but the field is cleared at
                // once, so a CurrentContext read later in the same frame already builds a new
                // context.
                UnityEngine.Object.Destroy(_CurrentContext.gameObject);
            }

            _CurrentContext = null;
        }

        /// <inheritdoc />
        public event EventHandler CatchingStarted;

        /// <inheritdoc />
        public event EventHandler CatchingEnded;

        /// <inheritdoc />
        public event EventHandler PullStarted;

        /// <inheritdoc />
        public event EventHandler PullInterrupted;

        /// <inheritdoc />
        public event EventHandler PullCompleted;

        /// <inheritdoc />
        public event EventHandler ThrowCompleted;

        /// <inheritdoc />
        public void Interrupt()
        {
            // Goes through CurrentContext, so it builds a context if none exists. The controller
            // then sets Exit and raises PullInterrupted, which is relayed as PullInterrupted here.
            CurrentContext.CrabPotPullingController.Interrupt();
        }

        /// <inheritdoc />
        public bool TryCatch(CrabPot.CrabPot crabPot, Vector3 localPosition, Speed recoverySpeed)
        {
            // Returns false unless the controller is in the Crew state, which Open(false) enters.
            return CurrentContext.CrabPotPullingController.TryCatch(crabPot, localPosition, recoverySpeed);
        }

        /// <inheritdoc />
        public bool TryPull(Speed speed)
        {
            // Also false outside the Crew state; PullStarted fires only when the crew sub-game
            // reports that the pull began.
            return CurrentContext.CrabPotPullingController.TryPull(speed);
        }

        /// <inheritdoc />
        public void Open(bool openedByPlayer = true)
        {
            // Passing false skips the throw stage and the CatchingStarted and CatchingEnded
            // events, going straight to the crew stage.
            CurrentContext.CrabPotPullingController.Open(openedByPlayer);
        }

        /// <summary>
        /// The relays from here to OnThrowCompleted pass sender and args through unchanged, so
        /// listeners see the controller as sender and its own args types.
        /// </summary>
        private void OnCatchingStarted(object sender, EventArgs args)
        {
            CatchingStarted?.Invoke(sender, args);
        }

        private void OnCatchingEnded(object sender, EventArgs args)
        {
            CatchingEnded?.Invoke(sender, args);
        }

        private void OnPullStarted(object sender, EventArgs args)
        {
            PullStarted?.Invoke(sender, args);
        }

        private void OnPullInterrupted(object sender, EventArgs args)
        {
            PullInterrupted?.Invoke(sender, args);
        }

        private void OnPullCompleted(object sender, EventArgs args)
        {
            PullCompleted?.Invoke(sender, args);
        }

        private void OnThrowCompleted(object sender, EventArgs args)
        {
            ThrowCompleted?.Invoke(sender, args);
        }

        /// <inheritdoc />
        public event EventHandler PotEntersZone;

        /// <inheritdoc />
        public event EventHandler PotLeavesZone;

        /// <inheritdoc />
        public ReadOnlyCollection<CrabPot.CrabPot> ResolveAll()
        {
            // Returns the detection task's read-only collection of pots.
            return CurrentContext.CrabPotDetectionTask.ResolveAll();
        }

        /// <inheritdoc />
        public void OnPotEntersZone(CrabPot.CrabPot crabPot)
        {
            // Called by the in-range detector when a pot first enters the renderer's area;
            // forwards to the current detection task.
            CurrentContext.CrabPotDetectionTask.OnPotEntersZone(crabPot);
        }

        /// <inheritdoc />
        public void OnPotLeavesZone(CrabPot.CrabPot crabPot)
        {
            CurrentContext.CrabPotDetectionTask.OnPotLeavesZone(crabPot);
        }

        private void OnPotEntersZone(object sender, EventArgs args)
        {
            PotEntersZone?.Invoke(sender, args);
        }

        private void OnPotLeavesZone(object sender, EventArgs args)
        {
            PotLeavesZone?.Invoke(sender, args);
        }

        /// <inheritdoc />
        public bool IsGrapplingHookReady => CurrentContext.CrabPotPullingActivationTask.IsGrapplingHookReady;

        /// <inheritdoc />
        public bool SlotContainsGrapplingHook => CurrentContext.CrabPotPullingActivationTask.SlotContainsGrapplingHook;

        /// <inheritdoc />
        public bool IsLocked => CurrentContext.CrabPotPullingActivationTask.IsLocked;

        /// <inheritdoc />
        public event EventHandler GrapplingHookStateChanged;

        /// <inheritdoc />
        public void Lock()
        {
            // Lock, Unlock and the hook slot members act on the activation task of whichever
            // context is current. After a reset they act on the new one.
            CurrentContext.CrabPotPullingActivationTask.Lock();
        }

        /// <inheritdoc />
        public void PutGrapplingHookInSlot(IPickableItem hook)
        {
            CurrentContext.CrabPotPullingActivationTask.PutGrapplingHookInSlot(hook);
        }

        /// <inheritdoc />
        public IPickableItem TakeGrapplingHookFromSlot()
        {
            return CurrentContext.CrabPotPullingActivationTask.TakeGrapplingHookFromSlot();
        }

        /// <inheritdoc />
        public bool TryMountGrapplingHook(IEntity grapplingHook)
        {
            // Returns the activation task's answer unchanged; the facade adds no checks.
            return CurrentContext.CrabPotPullingActivationTask.TryMountGrapplingHook(grapplingHook);
        }

        /// <inheritdoc />
        public bool TryRemoveGrapplingHook(out IEntity grapplingHook)
        {
            return CurrentContext.CrabPotPullingActivationTask.TryRemoveGrapplingHook(out grapplingHook);
        }

        /// <inheritdoc />
        public void Unlock()
        {
            CurrentContext.CrabPotPullingActivationTask.Unlock();
        }

        /// <summary>
        /// Relays the activation task's hook-state event with its original sender.
        /// </summary>
        private void OnGrapplingHookStateChanged(object sender, EventArgs args)
        {
            GrapplingHookStateChanged?.Invoke(sender, args);
        }

        /// <inheritdoc />
        public event EventHandler SubMiniGameThrowCompleted;
        
        /// <summary>
        /// Unlike ThrowCompleted, which the controller also raises after a cancel, this relays only
        /// the throw sub-game's own OnComplete. It stays subscribed for the context's whole life,
        /// not just while the controller is open.
        /// </summary>
        private void OnSubMiniGameThrowCompleted(object sender, EventArgs args)
        {
            SubMiniGameThrowCompleted?.Invoke(sender, args);
        }
        
        /// <inheritdoc />
        public event EventHandler<CrabPotPullingController.OnOpenArgs> MiniGameOpen;

        /// <inheritdoc />
        public event EventHandler<CrabPotPullingController.OnCloseArgs> MiniGameClose;
        
        /// <summary>
        /// MiniGameOpen carries OpenedByPlayer and MiniGameClose carries HookRecovered, both passed
        /// unchanged from the controller.
        /// </summary>
        private void OnMiniGameOpen(object sender, CrabPotPullingController.OnOpenArgs args)
        {
            MiniGameOpen?.Invoke(sender, args);
        }

        private void OnMiniGameClose(object sender, CrabPotPullingController.OnCloseArgs args)
        {
            MiniGameClose?.Invoke(sender, args);
        }

        /// <inheritdoc />
        public void RegisterComponents(Transform toolsCamera, Transform staticParent, ThrowableHookComponent hook, RopeComponent rope, ThrowableHookTrajectoryComponent trajectory)
        {
            // Hands the scene's tool components to the context's tools object; the controller's
            // Exit state deactivates the hook, rope and trajectory through that object.
            CurrentContext.CrabPotPullingTools.RegisterComponents(toolsCamera,
                                                            staticParent,
                                                            hook,
                                                            rope,
                                                            trajectory);
        }
    }
}
