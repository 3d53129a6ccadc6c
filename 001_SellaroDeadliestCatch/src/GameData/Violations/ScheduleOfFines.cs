/*
 * Asset holding the fine amounts and one threshold for crab-fishing violations, each exposed
 * through a read-only getter that does no computation. In the inspector, every field sits under a
 * General info box, inside one nested box per violation kind: abandoned pot, inappropriate catch,
 * off-season catch or towing.
 */
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.Violations
{
    [CreateAssetMenu(menuName = "Deadliest Catch/Violations/Schedule of fines")]
    public sealed class ScheduleOfFines : ScriptableObject
    {
        [SerializeField, LabelText("Fine (per unit)"), BoxGroup(_GeneralInfoGroup), BoxGroup(_AbandonedCrabPotGroup)]
        private Currency _AbandonedCrabPotFineAmount;
        
        /// <summary>
        /// Range clamps the threshold to 0–100 only while it is edited in the inspector; the getter
        /// returns the stored value unchecked.
        /// </summary>
        [SerializeField, LabelText("Threshold"), Range(0, 100), BoxGroup(_GeneralInfoGroup), BoxGroup(_InappropriateCrabsCatchingGroup)]
        private int _InappropriateCrabsCatchingThreshold;
        
        /// <summary>
        /// The labels mark the catch fines as per kilogram and the pot fine as per unit; the
        /// getters return the raw amounts without scaling.
        /// </summary>
        [SerializeField, LabelText("Fine (per kg)"), BoxGroup(_GeneralInfoGroup), BoxGroup(_InappropriateCrabsCatchingGroup)]
        private Currency _InappropriateCrabsCatchingFineAmount;
        
        [SerializeField, LabelText("Fine (per kg)"), BoxGroup(_GeneralInfoGroup), BoxGroup(_OffSeasonCrabsCatchingGroup)]
        private Currency _OffSeasonCrabsCatchingFineAmount;

        /// <summary>
        /// Towing has two amounts: a base fine and, by its label, an extra amount per kilometer.
        /// Nothing here combines them.
        /// </summary>
        [SerializeField, LabelText("Fine (base)"), BoxGroup(_GeneralInfoGroup), BoxGroup(_TowingServicesGroup)]
        private Currency _TowingServicesBaseFineAmount;
        
        [SerializeField, LabelText("Fine (per km)"), BoxGroup(_GeneralInfoGroup), BoxGroup(_TowingServicesGroup)]
        private Currency _TowingServicesAdditionalFineAmount;

        /// <summary>
        /// The sub-group paths are built from this constant at compile time, so renaming it moves
        /// every sub-box with it. The slash marks nesting in Odin group paths.
        /// </summary>
        private const string _GeneralInfoGroup = "General info";
        private const string _TowingServicesGroup  = _GeneralInfoGroup + "/Towing services";
        private const string _OffSeasonCrabsCatchingGroup = _GeneralInfoGroup + "/Off-season crabs catching";
        private const string _InappropriateCrabsCatchingGroup = _GeneralInfoGroup + "/Inappropriate crabs catching";
        private const string _AbandonedCrabPotGroup = _GeneralInfoGroup + "/Abandoned crab pot";
        private const string _MislaidCrabPotGroup = _GeneralInfoGroup + "/Mislaid crab pot";

        public Currency AbandonedCrabPotFineAmount => _AbandonedCrabPotFineAmount;
        public int InappropriateCrabsCatchingThreshold => _InappropriateCrabsCatchingThreshold;
        public Currency InappropriateCrabsCatchingFineAmount => _InappropriateCrabsCatchingFineAmount;
        public Currency OffSeasonCrabsCatchingFineAmount => _OffSeasonCrabsCatchingFineAmount;
        public Currency TowingServicesBaseFineAmount => _TowingServicesBaseFineAmount;
        public Currency TowingServicesAdditionalFineAmount => _TowingServicesAdditionalFineAmount;
    }
}
