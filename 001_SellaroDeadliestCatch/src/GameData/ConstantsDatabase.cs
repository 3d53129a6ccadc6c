/*
 * Holds two game-wide physical constants, a crab pot's mass and the fuel's density, as an
 * editor-created asset that exposes them through read-only properties.
 */
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData
{
    [HideMonoScript]
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Constants Database")]
    public sealed class ConstantsDatabase : ScriptableObject
    {
        [SerializeField]
        private Mass _CrabPotWeight;

        [SerializeField]
        private Density _FuelDensity;

        public Mass CrabPotWeight => _CrabPotWeight;

        public Density FuelDensity => _FuelDensity;
    }
}
