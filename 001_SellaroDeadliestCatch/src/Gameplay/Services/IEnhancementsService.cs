/*
 * Service view of enhancements: definition lookup by id, unlocking with an Unlocked event, and an
 * EnhancementStatus for each id.
 */
using System;
using Sellaro.DeadliestCatch.Gameplay.Enhancements;

namespace Sellaro.DeadliestCatch.Gameplay.Services
{
    public interface IEnhancementsService
    {
        public event EventHandler<EnhancementsManager.UnlockedArgs> Unlocked;
        public IEnhancementDefinition this[EnhancementId identifier] { get; }
        public void Unlock(EnhancementId enhancementId);
        public EnhancementStatus GetStatusFor(EnhancementId enhancementId);
    }
}
