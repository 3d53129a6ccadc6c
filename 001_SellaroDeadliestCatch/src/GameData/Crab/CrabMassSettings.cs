/*
 * Asset of two crab mass ranges, a correct one and an incorrect one, each given as a min and a max
 * Mass and exposed read-only. Nothing here checks that a min stays below its max or that the two
 * ranges stay apart.
 */
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.Crab
{    
    [HideMonoScript]
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Crab/CrabMassSettings")]
    public sealed class CrabMassSettings : ScriptableObject
    {
        [SerializeField, BoxGroup("Correct Crab Mass")] private Mass _MinCorrectMass;
        [SerializeField, BoxGroup("Correct Crab Mass")] private Mass _MaxCorrectMass;
        [SerializeField, BoxGroup("Incorrect Crab Mass")] private Mass _MinIncorrectMass;
        [SerializeField, BoxGroup("Incorrect Crab Mass")] private Mass _MaxIncorrectMass;

        public Mass MinCorrectMass => _MinCorrectMass;

        public Mass MaxCorrectMass => _MaxCorrectMass;

        public Mass MinIncorrectMass => _MinIncorrectMass;

        public Mass MaxIncorrectMass => _MaxIncorrectMass;
    }
}
