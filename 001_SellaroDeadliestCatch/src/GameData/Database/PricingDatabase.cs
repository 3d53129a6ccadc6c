/*
 * Gives the crab sell price per kilogram as the preset price multiplied by Modifier.GetMax(). The
 * value is recomputed on each read, and Modifier is constructed with 1.
 */
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.GameData.Pricing;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.Database
{
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Pricing/Pricing Database")]
    public sealed class PricingDatabase : ScriptableObject
    {
        [SerializeField] private PricePerUnitPreset _CrabsSellPricePerKG;
        
        public Currency CrabsSellPricePerKG => _CrabsSellPricePerKG.Price * Modifier.GetMax();
        public ModifiedValue<float> Modifier = new (1);
    }
}
