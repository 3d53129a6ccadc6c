/*
 * Settings asset edited in the inspector for notification queue timing and overload behaviour; the
 * two overload fields are shown only while EnableOverload is ticked.
 */
using UnityEngine;
using Sirenix.OdinInspector;

namespace Sellaro.DeadliestCatch.GameData.Notifications
{

    /// <summary>
    /// Controlls the notifications system behaviour.
    /// </summary>
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Notifications/Queue Settings")]
    [HideMonoScript]
    public sealed class NotificationsQueueSettings : ScriptableObject
    {
        [BoxGroup("Queue Settings")] 
        public float ProcessingTime;
        
        [BoxGroup("Queue Settings")] 
        public bool EnableOverload;
        
        /// <summary>
        /// ShowIf only hides this field in the inspector; its value stays serialized when
        /// EnableOverload is off.
        /// </summary>
        [BoxGroup("Queue Settings"), ShowIf("EnableOverload")]
        public float OverloadLimit;

        [BoxGroup("Queue Settings"), ShowIf("EnableOverload")] 
        public float OverloadProcessingTime;
    }
}
