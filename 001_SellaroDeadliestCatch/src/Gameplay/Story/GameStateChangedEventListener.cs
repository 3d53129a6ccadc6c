/*
 * Feeds game state to the story journal as ChangeGameState in two ways: each OnGameStateChanged
 * event is forwarded as it arrives, and a MEC coroutine on the SlowUpdate segment re-sends the
 * current state on every tick, even when nothing changed. The event subscription is made in the
 * constructor and the coroutine starts in Initialize; Dispose removes the subscription and stops
 * the coroutine through its handle.
 */
using System;
using System.Collections.Generic;
using static Sellaro.DeadliestCatch.Gameplay.GameEvents.GameStateArgs;
using Sellaro.DeadliestCatch.GameData.GameState;
using JetBrains.Annotations;
using MEC;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    public sealed class GameStateChangedEventListener : StoryEventListener<GameStateChanged>, IInitializable, IDisposable
    {
        private readonly GameStateManager _GameStateManager;
        /// <summary>
        /// Holds the coroutine started in Initialize so Dispose can stop it.
        /// </summary>
        private CoroutineHandle           _SlowUpdateHandle;

        [UsedImplicitly]
        public GameStateChangedEventListener(GameStateManager gameStateManager)
        {
            _GameStateManager = gameStateManager;

            _GameStateManager.OnGameStateChanged += OnGameStateChanged;
        }

        #region IInitializable
        void IInitializable.Initialize()
        {
            _SlowUpdateHandle = Timing.RunCoroutine(SlowUpdateRoutine(), Segment.SlowUpdate);
        }
        #endregion

        #region IDisposable
        void IDisposable.Dispose()
        {
            _GameStateManager.OnGameStateChanged -= OnGameStateChanged;
            _SlowUpdateHandle.IsRunning = false;
        }
        #endregion

        protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.ChangeGameState;

        private void OnGameStateChanged(object sender, GameStateChanged args)
        {
            NotifyStoryJournal(this, args);
        }

        /// <summary>
        /// Builds a fresh GameStateChanged from CurrentState on each pass, so the journal sees the
        /// present state without waiting for a change event.
        /// </summary>
        private IEnumerator<float> SlowUpdateRoutine()
        {
            while (true)
            {
                NotifyStoryJournal(this, new GameStateChanged(_GameStateManager.CurrentState));
                // Negative infinity tells MEC to resume on the next SlowUpdate tick; the loop has
                // no exit of its own and ends only when the handle is stopped.
                yield return float.NegativeInfinity;
            }
        }
    }
}
