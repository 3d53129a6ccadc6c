/*
 * Forwards each bait-ground event from the injected Grinder to the story journal under the
 * GrindBait identifier. The handler is attached in the constructor, so events arrive from the
 * moment the container builds the listener until Dispose detaches it.
 */
using System;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using JetBrains.Annotations;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    public sealed class BaitGroudEventListener : StoryEventListener<Equipment.Grinder.BaitGround>, IDisposable
    {
        private readonly Equipment.Grinder _Grinder;

        [UsedImplicitly]
        public BaitGroudEventListener(Equipment.Grinder grinder)
        {
            _Grinder = grinder;
            _Grinder.OnBaitGround += OnBaitGround;
        }

        #region IDisposable
        void IDisposable.Dispose()
        {
            _Grinder.OnBaitGround -= OnBaitGround;
        }
        #endregion

        protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.GrindBait;

        /// <summary>
        /// Reports this listener as the sender, not the grinder, and passes the event arguments
        /// unchanged.
        /// </summary>
        private void OnBaitGround(object sender, Equipment.Grinder.BaitGround args)
        {
            NotifyStoryJournal(this, args);
        }
    }
}
