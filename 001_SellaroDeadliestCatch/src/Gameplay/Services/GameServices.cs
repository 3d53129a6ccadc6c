/*
 * Implements the fines and enhancements services as a facade over FinesOffice, EnhancementsManager
 * and the Game's money. Queries and events pass straight through to the underlying objects.
 * Operations that cost money check Game.Money and deduct it here before delegating, and tickets
 * are stamped with the current game date and time.
 */
using System;
using System.Collections.ObjectModel;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.GameData.Calendar;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.GameData.Violations;
using Sellaro.DeadliestCatch.Gameplay.Enhancements;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using static Sellaro.DeadliestCatch.Gameplay.GameEvents.FinesOfficeArgs;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Services
{
    public sealed class GameServices : IFinesService, IEnhancementsService
    {
        [Inject, UsedImplicitly] private Structure.Game _Game;
        [Inject, UsedImplicitly] private IGameDateTimeInfo _GameDateTime;
        [Inject, UsedImplicitly] private IEnhancementsManager _EnhancementsManager;
        [Inject, UsedImplicitly] private FinesOffice _FinesOffice;

        /// <inheritdoc/>
        Currency IFinesService.TotalAmount => _FinesOffice.TotalAmount;

        /// <inheritdoc/>
        Currency IFinesService.TotalAmountInSeason => _FinesOffice.TotalAmountInSeason;

        /// <inheritdoc/>
        Currency IFinesService.TotalUnpaidAmount => _FinesOffice.TotalUnpaidAmount;

        /// <inheritdoc/>
        ReadOnlyDictionary<ViolationType, ReadOnlyCollection<Violation>> IFinesService.Violations => _FinesOffice.Violations;

        /// <inheritdoc/>
        event EventHandler<FinesPaid> IFinesService.FinesPaid
        {
            // Subscribers attach directly to the office's event, so they are notified by
            // FinesOffice itself.
            add => _FinesOffice.FinesPaid += value;
            remove => _FinesOffice.FinesPaid -= value;
        }

        /// <inheritdoc/>
        event EventHandler<FineRegistered> IFinesService.FineRegistered
        {
            add => _FinesOffice.FineRegistered += value;
            remove => _FinesOffice.FineRegistered -= value;
        }

        /// <inheritdoc/>
        void IFinesService.IssueTicket(ViolationType violationType, Currency fine)
        {
            // Each ticket records the game time at the moment it is issued, together with the
            // given fine.
            var violation = new Violation(_GameDateTime.Current, fine);
            _FinesOffice.RegisterViolation(violationType, violation);
        }

        /// <inheritdoc/>
        void IFinesService.PayAllFines()
        {
            // Payment is all or nothing. With Money 100 and 150 unpaid, nothing changes. With
            // Money 200, Money drops to 50 and the office marks the fines paid. With nothing
            // unpaid, the check passes and zero is deducted.
            if (_Game.Money < _FinesOffice.TotalUnpaidAmount) return;
            _Game.Money -= _FinesOffice.TotalUnpaidAmount;
            _FinesOffice.PayAllFines(true);
        }

        /// <inheritdoc/>
        IEnhancementDefinition IEnhancementsService.this[EnhancementId identifier] => _EnhancementsManager[identifier];

        /// <inheritdoc/>
        event EventHandler<EnhancementsManager.UnlockedArgs> IEnhancementsService.Unlocked
        {
            add => _EnhancementsManager.Unlocked += value;
            remove => _EnhancementsManager.Unlocked -= value;
        }

        /// <inheritdoc/>
        void IEnhancementsService.Unlock(EnhancementId enhancementId)
        {
            // Only money is checked before unlocking; ownership and prerequisites are reported
            // separately by GetStatusFor.
            var price = _EnhancementsManager[enhancementId].UnlockPrice;
            if (_Game.Money < price)
            {
                UnityEngine.Debug.LogWarning("[GameServices] Trying to buy skill without required amount of money. This should not be possible!");
                return;
            }
            _Game.Money -= price;
            _EnhancementsManager.Unlock(enhancementId);
        }

        /// <inheritdoc/>
        EnhancementStatus IEnhancementsService.GetStatusFor(EnhancementId enhancementId)
        {
            // The check order sets precedence: Owned beats Locked, Locked beats NotAffordable, and
            // Available is reached only when all three checks pass. An owned enhancement reads
            // Owned even when the player is broke, and one with unmet prerequisites reads Locked
            // even when affordable.
            if (_EnhancementsManager.IsUnlocked(enhancementId)) return EnhancementStatus.Owned;
            if (!_EnhancementsManager.HasPrerequisitesUnlocked(enhancementId)) return EnhancementStatus.Locked;
            if (_Game.Money < _EnhancementsManager[enhancementId].UnlockPrice) return EnhancementStatus.NotAffordable;
            return EnhancementStatus.Available;
        }
    }
}
