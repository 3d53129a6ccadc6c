/*
 * Holds inspector references to a text label and a queue settings asset, plus a coroutine handle,
 * and has no methods.
 */
using Sellaro.DeadliestCatch.GameData.Notifications;
using TMPro;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Debug
{
    public class NotificationsDebug : MonoBehaviour
    {
        [SerializeField]
        private TextMeshProUGUI _TextMesh;

        [SerializeField]
        private NotificationsQueueSettings _QueueSettings;
        
        private MEC.CoroutineHandle _CoroutineHandle;
    }
}
