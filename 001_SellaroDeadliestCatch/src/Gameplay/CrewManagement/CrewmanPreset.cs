/*
 * Describes one hireable crewman: avatar, movement speed, interaction distance, daily recruiting
 * cost, jacket and trousers materials, and a head index. In the inspector the avatar preview sits
 * on the left of a horizontal split, and the other fields stack on the right in Statistics,
 * Employment and Clothes boxes. Code sees these fields only through read-only properties, some of
 * which use different names from the fields.
 */
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    [HideMonoScript]
    [CreateAssetMenu(menuName = "Deadliest Catch/Gameplay/Crew Management/Crewman")]
    public sealed class CrewmanPreset : ScriptableObject
    {
        private const string _GeneralInfoGroup = "General Info";
        /// <summary>
        /// Split paths are joined onto the general info path, so the statistics box path becomes
        /// "General Info/Split/Right/Statistics".
        /// </summary>
        private const string _LeftVerticalGroup = "Split/Left";
        private const string _RightVerticalGroup = "Split/Right";

        [BoxGroup(_GeneralInfoGroup, showLabel: false)]
        [HideLabel]
        [PreviewField(180)]
        [HorizontalGroup(_GeneralInfoGroup + "/" + "Split", 180)]
        [SerializeField]
        private Sprite _Avatar;

        [BoxGroup(_GeneralInfoGroup + "/" + _RightVerticalGroup + "/" + "Statistics")]
        [VerticalGroup(_GeneralInfoGroup + "/" + _RightVerticalGroup)]
        [SerializeField]
        private float _WalkingSpeed = 3.5F;

        [BoxGroup(_GeneralInfoGroup + "/" + _RightVerticalGroup + "/" + "Statistics")]
        [VerticalGroup(_GeneralInfoGroup + "/" + _RightVerticalGroup)]
        [SerializeField]
        private float _InteractionDistance = 1;

        /// <summary>
        /// Exposed as RecruitingCostPerDay, and the suffix label marks the unit as per day.
        /// </summary>
        [BoxGroup(_GeneralInfoGroup + "/" + _RightVerticalGroup + "/" + "Employment")]
        [VerticalGroup(_GeneralInfoGroup + "/" + _RightVerticalGroup)]
        [SuffixLabel("per day")]
        [SerializeField]
        private float _RecruitingCost;

        [BoxGroup(_GeneralInfoGroup + "/" + _RightVerticalGroup + "/" + "Clothes")]
        [VerticalGroup(_GeneralInfoGroup + "/" + _RightVerticalGroup)]
        [SerializeField]
        private Material _JacketMaterial;

        [BoxGroup(_GeneralInfoGroup + "/" + _RightVerticalGroup + "/" + "Clothes")]
        [VerticalGroup(_GeneralInfoGroup + "/" + _RightVerticalGroup)]
        [SerializeField]
        private Material _TrousersMaterial;

        [BoxGroup(_GeneralInfoGroup + "/" + _RightVerticalGroup + "/" + "Clothes")]
        [VerticalGroup(_GeneralInfoGroup + "/" + _RightVerticalGroup)]
        [SerializeField]
        private int _HeadIndex;

        public Sprite Avatar => _Avatar;
        /// <summary>
        /// Both name properties return fixed strings that do not depend on the asset. Per-crewman
        /// names come from a CrewmenNames entry, which is paired with a preset when building a
        /// CrewmanRuntimePreset.
        /// </summary>
        public string FirstName => "Not used";
        public string LastName => "Anymore";

        public float RecruitingCostPerDay => _RecruitingCost;
        public float MovementSpeed => _WalkingSpeed;
        public float InteractionDistance => _InteractionDistance;
        public Material JacketMaterial => _JacketMaterial;
        public Material TrousersMaterial => _TrousersMaterial;
        public int HeadIndex => _HeadIndex;
    }
}
