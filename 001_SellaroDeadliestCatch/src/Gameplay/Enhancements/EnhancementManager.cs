/*
 * Contracts for managing enhancements and for parameters that can be changed by a percentage. The
 * manager looks up definitions by EnhancementId, lists skill and upgrade definitions and their
 * runtime instances, and unlocks, resets and checks each id and its prerequisites. Unlocks are
 * announced through the Unlocked event.
 */
using System;
using System.Collections.Generic;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Enhancements
{
    public interface IEnhancementsManager
    {
        public IEnhancementDefinition this[EnhancementId identifier] { get; }
        public IReadOnlyList<IEnhancementDefinition> SkillsDefinitions  { get; }
        public IReadOnlyList<IEnhancementDefinition> UpgradesDefinitions  { get; }
        public IReadOnlyList<ISkill> Skills { get; }
        public IReadOnlyList<IUpgrade> Upgrades { get; }
        public event EventHandler<EnhancementsManager.UnlockedArgs> Unlocked;
        public void Unlock(EnhancementId enhancementId);
        public void Reset(EnhancementId enhancementId);
        public bool IsUnlocked(EnhancementId enhancementId);
        public bool HasPrerequisitesUnlocked(EnhancementId enhancementId);
    }

    /// <summary>
    /// Both methods take the same percentageChange, so undoing a change needs the value that was
    /// applied.
    /// </summary>
    public interface IModifiableParameter
    {
        void ModifyParameter(float percentageChange);
        void ReverseModifyParameter(float percentageChange);
    }
}
