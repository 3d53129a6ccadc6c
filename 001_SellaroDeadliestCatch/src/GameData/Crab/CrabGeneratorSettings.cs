/*
 * Asset of tuning values for crab generation, edited in the inspector and exposed read-only. It
 * holds a draw interval, a draw frequency curve, three condition curves (temperature, seabed,
 * depth), two efficiency curves (pot coefficient, bait) and two catch probabilities. Nothing here
 * evaluates the curves; consumers read them through the getters.
 */
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.Crab
{
    [HideMonoScript]
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Crab/CrabGeneratorSettings")]
    public sealed class CrabGeneratorSettings : ScriptableObject
    {
        [SerializeField, Tooltip("Minutes in game time")] private int _DrawInterval;

        [SerializeField] private AnimationCurve _CrabDrawFrequencyCurve;
        
        // Conditions
        [SerializeField, BoxGroup("Condition curves")] private AnimationCurve _TemperatureCurve;
        /// <summary>
        /// Named without the Curve suffix the other condition curves use, and its getter is Seabed.
        /// </summary>
        [SerializeField, BoxGroup("Condition curves")] private AnimationCurve _Seabed;
        [SerializeField, BoxGroup("Condition curves")] private AnimationCurve _DepthCurve;
        
        // Efficiency
        [SerializeField, BoxGroup("Efficiency curves")] private AnimationCurve _CrabPotCoefficientCurve;
        [SerializeField, BoxGroup("Efficiency curves")] private AnimationCurve _BaitEfficiencyCurve;

        /// <summary>
        /// Range(0, 1) limits only inspector input. The getters return the stored values unchanged.
        /// </summary>
        [SerializeField, Range(0, 1), BoxGroup("Probability")] private float _CatchMaleCrabProbability;
        [SerializeField, Range(0, 1), BoxGroup("Probability")] private float _CatchAcceptableMaturityCrabProbability;

        /// <summary>
        /// Whole game minutes: the field is an int, so it cannot hold a fractional interval.
        /// </summary>
        public int DrawInterval => _DrawInterval;

        public AnimationCurve CrabDrawFrequencyCurve => _CrabDrawFrequencyCurve;

        public AnimationCurve TemperatureCurve => _TemperatureCurve;

        public AnimationCurve Seabed => _Seabed;

        public AnimationCurve DepthCurve => _DepthCurve;

        public AnimationCurve CrabPotCoefficientCurve => _CrabPotCoefficientCurve;

        public AnimationCurve BaitEfficiencyCurve => _BaitEfficiencyCurve;

        public float CatchMaleCrabProbability => _CatchMaleCrabProbability;

        public float CatchAcceptableMaturityCrabProbability => _CatchAcceptableMaturityCrabProbability;
    }
}
