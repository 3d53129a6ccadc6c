/*
 * Holds designer-tuned values for the crab sorting table as a ScriptableObject asset that is
 * created from the editor's asset menu. It covers crab limits for the pile and the table, scale
 * divisors, outline colors, examination-mode speeds and animation speeds. Each serialized field is
 * private and is exposed only through a read-only property of the same name, so gameplay code can
 * read the asset but cannot change it at runtime. SortingTableInstaller binds either a regular
 * instance or a tutorial instance of this type, so the two assets can carry different values for
 * the same fields.
 */
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.CrabsSorting
{
    [CreateAssetMenu(fileName = "SortingTableSettings", menuName = "Deadliest Catch/Game Data/Devices/Sorting Table Settings")]
    [HideMonoScript]
    public class SortingTableSettings : ScriptableObject
    {
        [Header("Main Data")]
        [SerializeField, Tooltip("Max number of crabs that can be placed on main pile. This is also the limit for all crabs on the table when we want to add new ones.")] private int _MaxNumberOfCrabs;
        [SerializeField] private int _MaxCrabsOnTable;
        /// <summary>
        /// As a divisor, a value of 2 halves the crab's original scale while it lies on the table.
        /// </summary>
        [SerializeField, Tooltip("Original crab scale will be divided by this number.")] private float _OnTableCrabSizeReducer;
        [SerializeField] private float _MaxMovementToNotRandomisePosition;
        
        [Header("Colors")]
        [SerializeField] private Color _StandardCrabOutline;
        [SerializeField, Tooltip("This color is only applied when the 'CrabCorrectHighlights' option is enabled.")] private Color _GoodCrabOutline;
        [SerializeField, Tooltip("This color is only applied when the 'CrabCorrectHighlights' option is enabled.")] private Color _BadCrabOutline;
        [SerializeField, Tooltip("Outline color when we have crab above good pile. All good crabs will have that outline color.")] private Color _AboveGoodPileCrabOutline;
        [SerializeField, Tooltip("Outline color when we have crab above bad pile. All bad crabs will have that outline color.")] private Color _AboveBadPileCrabOutline;
        
        [Header("Examination Mode")]
        [SerializeField, Tooltip("Original crab scale will be divided by this number in examination mode.")] private float _ExaminationCrabSizeReducer;
        [SerializeField] private float _ExaminationEnterExitAnimSpeed;
        [SerializeField] private float _ExaminationRotationSpeed;
        [SerializeField] private float _ZoomSpeed;
        
        [Header("Animation Speeds")]
        [SerializeField] private float _MoveToPileAnimSpeed;   
        [SerializeField] private float _MoveToPositionAnimSpeed;   
        [SerializeField] private float _FlipCrabAnimSpeed;
        [SerializeField] private float _MoveCrabsFromCageSpeed;


        /// <summary>
        /// The properties are getters only, so values stay as authored in the asset; changing one
        /// at runtime would need a setter added here.
        /// </summary>
        public int MaxNumberOfCrabs => _MaxNumberOfCrabs;
        public int MaxCrabsOnTable => _MaxCrabsOnTable;
        public float OnTableCrabSizeReducer => _OnTableCrabSizeReducer;
        public float MaxMovementToNotRandomisePosition => _MaxMovementToNotRandomisePosition;
        public Color StandardCrabOutline => _StandardCrabOutline;
        public Color GoodCrabOutline => _GoodCrabOutline;
        public Color BadCrabOutline => _BadCrabOutline;
        public Color AboveGoodPileCrabOutline => _AboveGoodPileCrabOutline;
        public Color AboveBadPileCrabOutline => _AboveBadPileCrabOutline;
        
        public float ExaminationCrabSizeReducer => _ExaminationCrabSizeReducer;
        public float ExaminationEnterExitAnimSpeed => _ExaminationEnterExitAnimSpeed;
        public float ExaminationRotationSpeed => _ExaminationRotationSpeed;
        public float ZoomSpeed => _ZoomSpeed;
        
        public float MoveToPileAnimSpeed => _MoveToPileAnimSpeed;
        public float MoveToPositionAnimSpeed => _MoveToPositionAnimSpeed;
        public float FlipCrabAnimSpeed => _FlipCrabAnimSpeed;
        public float MoveCrabsFromCageSpeed => _MoveCrabsFromCageSpeed;
    }
}
