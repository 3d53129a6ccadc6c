/*
 * Relays enhancement unlocks into the story system under the SkillBought identifier. It depends on
 * the IEnhancementsService interface, while the args type comes from EnhancementsManager.
 */
using System;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.Enhancements;
using Sellaro.DeadliestCatch.Gameplay.Services;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    [UsedImplicitly]
    public sealed class SkillBoughtEventListener: StoryEventListener<EnhancementsManager.UnlockedArgs>, IDisposable
    {
        private readonly IEnhancementsService _EnhancementsService;

        public SkillBoughtEventListener(IEnhancementsService enhancementsService)
        {
            _EnhancementsService = enhancementsService;
            _EnhancementsService.Unlocked += OnSkillBought;
        }

        void IDisposable.Dispose()
        {
            // Detaching here stops the service from holding and calling this listener.
            _EnhancementsService.Unlocked -= OnSkillBought;
        }

        protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.SkillBought;

        private void OnSkillBought(object sender, EnhancementsManager.UnlockedArgs args)
        {
            // This listener is passed as sender, not the service.
            NotifyStoryJournal(this, args);
        }
    }
}
