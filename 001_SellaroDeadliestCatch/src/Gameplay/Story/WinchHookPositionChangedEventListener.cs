/*
 * Forwards every winch state change to the story journal under the ChangeWinchHookPosition
 * identifier, whatever the new state, since no filtering happens here. The subscription starts in
 * the constructor and ends in the explicit Dispose.
 */
using System;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.Services;
using Sellaro.DeadliestCatch.GameData.WorldMap;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    public class WinchHookPositionChangedEventListener : StoryEventListener<Winch.StateChanged>, IDisposable
    {
        private readonly Winch _Winch;

        [UsedImplicitly]
        public WinchHookPositionChangedEventListener(Winch winch)
        {
            _Winch = winch;
            _Winch.OnStateChanged += OnWinchStateChanged;
        }

        void IDisposable.Dispose()
        {
            _Winch.OnStateChanged -= OnWinchStateChanged;
        }

        protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.ChangeWinchHookPosition;

        private void OnWinchStateChanged(object sender, Winch.StateChanged args)
        {
            // Sender and args are passed on unchanged.
            NotifyStoryJournal(sender, args);
        }
    }
}
