/*
 * Asset holding a single Volume value, exposed read-only as ConsumptionPerMinute; nothing here
 * converts, scales or validates it.
 */
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.Ship
{
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Ship/FuelConsumptionSettings")]
    public sealed class FuelConsumptionSettings : ScriptableObject
    {
        [SerializeField]
        private Volume _ConsumptionPerInGameMinute;

        public Volume ConsumptionPerMinute => _ConsumptionPerInGameMinute;
    }
}
