/*
 * Editor-authored asset that bundles a vessel's weight, crab weight, fuel, speed and pot values as
 * read-only properties. Each field is drawn inline in its own titled box, and its label is hidden
 * because the box title already names it.
 */
using Sirenix.OdinInspector;
using UnityEngine;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;

namespace Sellaro.DeadliestCatch.GameData.Ship
{
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Vessel/Configuration")]
    public sealed class VesselConfiguration : ScriptableObject
    {
        /// <summary>
        /// InlineProperty draws each unit struct's own editor in place rather than as a foldout.
        /// </summary>
        [SerializeField, InlineProperty, HideLabel, BoxGroup("Weight")]  private Mass _Weight;
        [SerializeField, InlineProperty, HideLabel, BoxGroup("Crab Weight")] private Mass _CrabWeight;
        [SerializeField, InlineProperty, HideLabel, BoxGroup("Fuel")] private Volume _Fuel;
        [SerializeField, InlineProperty, HideLabel, BoxGroup("Speed")] private Speed _Speed;
        [SerializeField, InlineProperty, HideLabel, BoxGroup("Pots")] private Trade _CrabPots;
        
        public Mass Weight => _Weight;
        public Mass CrabWeight => _CrabWeight;
        public Volume Fuel => _Fuel;
        public Trade CrabPots => _CrabPots;
        public Speed Speed => _Speed;
    }
}
