/*
 * Relays the processing factory's OnCrabsSold event into the story system under the SellCrabs
 * identifier. It subscribes in the constructor and unsubscribes in the explicit Dispose.
 */
using System;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    [UsedImplicitly]
    public sealed class CrabsSoldEventListener: StoryEventListener<ProcessingFactoryArgs.CrabsSold>, IDisposable
    {
        private readonly ProcessingFactory _ProcessingFactory;

        [UsedImplicitly]
        public CrabsSoldEventListener(ProcessingFactory processingFactory)
        {
            _ProcessingFactory = processingFactory;
            _ProcessingFactory.OnCrabsSold += OnCrabsSold;
        }

        void IDisposable.Dispose()
        {
            _ProcessingFactory.OnCrabsSold -= OnCrabsSold;
        }

        protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.SellCrabs;

        private void OnCrabsSold(object sender, ProcessingFactoryArgs.CrabsSold args)
        {
            // This listener is passed as sender instead of the factory, so the journal never sees
            // the factory here.
            NotifyStoryJournal(this, args);
        }
    }
}
