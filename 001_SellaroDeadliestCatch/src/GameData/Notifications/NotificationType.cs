/*
 * ScriptableObject asset defining a notification type, which holds a colour read through the Color
 * property.
 */
using UnityEngine;
using UnityEngine.Serialization;
using Sirenix.OdinInspector;

namespace Sellaro.DeadliestCatch.GameData.Notifications
{
    /// <summary>
    /// Notification type with all settings.
    /// </summary>
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Notifications/Type")]
    [HideMonoScript]
    public sealed class NotificationType : ScriptableObject
    {
        /// <summary>
        /// Notification color.
        /// </summary>
        public Color Color => _Color;
       
        /// <summary>
        /// FormerlySerializedAs lets assets saved under the old field name Color load into this
        /// field.
        /// </summary>
        [FormerlySerializedAs("Color")]
        [SerializeField, BoxGroup("Notification Type"), BoxGroup("Notification Type/Settings", false)]
        private Color _Color;
    }
}
