/*
 * Gives the generic filter a closed type over enhancement statuses, so it can be created as a
 * tablet upgrades filter asset.
 */
using Sellaro.DeadliestCatch.Gameplay.Enhancements;
using Sellaro.DeadliestCatch.GameData.Tablet;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData
{
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/User Interface/Tablet/Upgrades/Filter")]
    public class UpgradesFilter : FilterGeneric<EnhancementStatus> { }
}
