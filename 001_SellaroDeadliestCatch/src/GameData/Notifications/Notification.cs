using Sellaro.DeadliestCatch.Localization;
using UnityEngine;
using UnityEngine.Serialization;
using Sirenix.OdinInspector;

namespace Sellaro.DeadliestCatch.GameData.Notifications
{
    /// <summary>
    /// Holds notification data that will be rendered in the GUI system.
    /// </summary>
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Notifications/Notification [Static]")]
    [HideMonoScript]
    public class Notification : ScriptableObject
    {
        /// <summary>
        /// Notification type.
        /// </summary>
        public NotificationType Type => _Type;

        /// <summary>
        /// Notification localized message term.
        /// </summary>
        public localized_string MessageTerm => _MessageTerm;

        /// <summary>
        /// Notification message.
        /// </summary>
        public string Message => _MessageTerm.Translation;

        /// <summary>
        /// Keeps values that were serialized under the old field name.
        /// </summary>
        [FormerlySerializedAs("Type")]
        [SerializeField, BoxGroup("Notification"), BoxGroup("Notification/Settings", false)]
        private NotificationType _Type;

        [SerializeField, BoxGroup("Notification"), BoxGroup("Notification/Message")]
        private localized_string _MessageTerm;
    }
}
