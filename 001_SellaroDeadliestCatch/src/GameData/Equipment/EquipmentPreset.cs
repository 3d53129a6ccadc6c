/*
 * Abstract base asset holding the display data shared by equipment presets: an icon, a plain and a
 * localized name, an entity type, a plain and a localized description, and notes. The Odin
 * attributes lay these out as a two-column inspector. The left column has a "General Settings" box
 * with the icon beside the name fields, and the right column has Description and Notes boxes. The
 * protected group-path constants let subclasses add their own boxes into the same layout.
 */
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Localization;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.Equipment
{
    public abstract class EquipmentPreset : SerializedScriptableObject
    {
        /// <summary>
        /// Subclasses pass these paths to Odin group attributes so their fields nest inside the
        /// layout built here.
        /// </summary>
        protected const string _LeftVerticalGroup = "Split/Left";
        protected const string _RightVerticalGroup = "Split/Right";
        protected const string _GeneralSettingsVerticalGroup = "Split/Left/General Settings/Split/Right";

        [SerializeField]
        [HideLabel]
        [PreviewField(55)]
        [VerticalGroup("Split/Left")]
        [HorizontalGroup("Split/Left/General Settings/Split", 55, LabelWidth = 67)]
        public Sprite Icon;

        [BoxGroup("Split/Left/General Settings")]
        [VerticalGroup("Split/Left/General Settings/Split/Right")]
        public string Name;

        [BoxGroup("Split/Left/General Settings")]
        [VerticalGroup("Split/Left/General Settings/Split/Right")]
        public localized_string NameLocalizedString;

        /// <summary>
        /// Serialized privately and exposed only through the read-only property below, so code can
        /// read the entity type but cannot reassign it.
        /// </summary>
        [SerializeField]
        private EntityType _EntityType;
        [VerticalGroup("Split/Left/General Settings/Split/Right")]
        public EntityType EntityType => _EntityType;

        [VerticalGroup("Split/Right")]
        [BoxGroup("Split/Right/Description")]
        [HideLabel]
        [TextArea(4, 14)]
        public string Description;

        [VerticalGroup("Split/Right")]
        [BoxGroup("Split/Right/Description")]
        public localized_string DescriptionLocalizedString;

        /// <summary>
        /// This attribute sits on Notes but configures the root "Split" horizontal group that every
        /// other path nests in: the first column takes half the width, with a left margin of 5.
        /// </summary>
        [HorizontalGroup("Split", 0.5f, MarginLeft = 5, LabelWidth = 130)]
        [BoxGroup("Split/Right/Notes")]
        [HideLabel]
        [TextArea(4, 9)]
        public string Notes;
    }
}
