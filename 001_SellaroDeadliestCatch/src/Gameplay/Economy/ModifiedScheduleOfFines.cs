/*
 * Wraps the injected base schedule of fines. The player-facing amounts are scaled by one minus the
 * largest active discount, while the enemy-facing amounts are read from the base schedule
 * unchanged. The fines discount applies to the crab pot, inappropriate-crab and off-season fines,
 * and the towing discount applies to both towing amounts. The player's inappropriate-crab
 * threshold comes from a modified value created in Initialize, so it must not be read before
 * Initialize has run.
 */
using Sellaro.DeadliestCatch.GameData;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.GameData.Violations;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay
{
    public class ModifiedScheduleOfFines : IInitializable
    {
        public bool LongerSeason;

        public ModifiedValue<int> InappropriateCrabsLimit;

        public ModifiedValue<float> TowingDiscount = new ModifiedValue<float>(0f);

        /// <summary>
        /// Both discounts start at zero, which makes the scale factor 1; a GetMax of 0.25 turns a
        /// base fine of 100 into 75.
        /// </summary>
        public ModifiedValue<float> FinesDiscount = new ModifiedValue<float>(0f);


        public Currency AbandonedCrabPotFineAmount => _Fines.AbandonedCrabPotFineAmount * (1f - FinesDiscount.GetMax());

        public Currency EnemyAbandonedCrabPotFineAmount => _Fines.AbandonedCrabPotFineAmount;


        /// <summary>
        /// Unlike the enemy threshold, this reads the modified limit rather than the base schedule
        /// directly.
        /// </summary>
        public int InappropriateCrabsCatchingThreshold => InappropriateCrabsLimit.GetMax();

        public int EnemyInappropriateCrabsCatchingThreshold => _Fines.InappropriateCrabsCatchingThreshold;


        public Currency InappropriateCrabsCatchingFineAmount => _Fines.InappropriateCrabsCatchingFineAmount * (1f - FinesDiscount.GetMax());

        public Currency EnemyInappropriateCrabsCatchingFineAmount => _Fines.InappropriateCrabsCatchingFineAmount;


        public Currency OffSeasonCrabsCatchingFineAmount => _Fines.OffSeasonCrabsCatchingFineAmount * (1f - FinesDiscount.GetMax());

        public Currency EnemyOffSeasonCrabsCatchingFineAmount => _Fines.OffSeasonCrabsCatchingFineAmount;


        public Currency TowingServicesBaseFineAmount => _Fines.TowingServicesBaseFineAmount * (1f - TowingDiscount.GetMax());

        public Currency EnemyTowingServicesBaseFineAmount => _Fines.TowingServicesBaseFineAmount;


        public Currency TowingServicesAdditionalFineAmount => _Fines.TowingServicesAdditionalFineAmount * (1f - TowingDiscount.GetMax());

        public Currency EnemyTowingServicesAdditionalFineAmount => _Fines.TowingServicesAdditionalFineAmount;


        [Inject]
        private ScheduleOfFines _Fines;

        public void Initialize()
        {
            // Runs after injection, so _Fines is set here; the base threshold becomes the limit's
            // initial value.
            InappropriateCrabsLimit = new ModifiedValue<int>(_Fines.InappropriateCrabsCatchingThreshold);
        }
    }
}
