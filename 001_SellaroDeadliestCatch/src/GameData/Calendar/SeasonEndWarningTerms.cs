using Sellaro.DeadliestCatch.Localization;
using UnityEngine;
using Sirenix.OdinInspector;

namespace Sellaro.DeadliestCatch.GameData.Calendar
{
    /// <summary>
    /// Named terms for the season end warning system texts.
    /// </summary>
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Season/SeasonEndWarningTerms")]
    public class SeasonEndWarningTerms : ScriptableObject
    {
        /// <summary>
        /// Selects which of the three season-end situations this set of texts is shown for.
        /// </summary>
        [BoxGroup("General settings"), SerializeField]
        private WarningType _WarningType;

        /// <summary>
        /// Holds a localization term, not display text; the caption is looked up through the
        /// localization system.
        /// </summary>
        [BoxGroup("Localization keys"), SerializeField]
        private localized_string _BoxCaption;

        /// <summary>
        /// Body text term for the warning box shown to the player.
        /// </summary>
        [BoxGroup("Localization keys"), SerializeField]
        private localized_string _MessageText;

        /// <summary>
        /// Label term for the button that dismisses the warning.
        /// </summary>
        [BoxGroup("Localization keys"), SerializeField]
        private localized_string _CancelText;

        /// <summary>
        /// Label term for the button that goes ahead despite the warning.
        /// </summary>
        [BoxGroup("Localization keys"), SerializeField]
        private localized_string _ContinueText;

        /// <summary>
        /// Returns the enum type of the warning message.
        /// </summary>
        public WarningType MessageType => _WarningType;
        /// <summary>
        /// Gets the name of the original, non-translated term identifier of the 'Box Caption'.
        /// </summary>
        public localized_string BoxCaption => _BoxCaption;

        /// <summary>
        /// Gets the name of the original, non-translated term identifier of the 'Message Text'.
        /// </summary>
        public localized_string MessageText => _MessageText;

        /// <summary>
        /// Gets the name of the original, non-translated term identifier of the 'Cancel Button Label'.
        /// </summary>
        public localized_string CancelText => _CancelText;
        
        /// <summary>
        /// Gets the name of the original, non-translated term identifier of the 'Continue Button Label'.
        /// </summary>
        public localized_string ContinueText => _ContinueText;
        
        /// <summary>
        /// Types of possible season warning messages.
        /// </summary>
        public enum WarningType
        {
            /// <summary>
            /// Serialized by index, so reordering or inserting members changes which type existing
            /// assets point to.
            /// </summary>
            OnShip,
            FastTravel,
            Resting
        }
    }
}
