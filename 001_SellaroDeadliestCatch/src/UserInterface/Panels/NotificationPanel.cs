/*
 * Shows a notification by pointing the I2 Localize component at the notification's term and
 * tinting the text with the notification type's color. A null notification changes nothing, so the
 * previous text stays. For a DynamicNotification, its first two entries are translated into the
 * current language and filled into the OBJECT_NAME and OBJECT_CONTAINER_NAME parameters.
 */
using I2.Loc;
using Sellaro.DeadliestCatch.GameData.Notifications;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Sellaro.DeadliestCatch.UserInterface.Panels
{
    public sealed class NotificationPanel : Panel<NotificationPanelProperties>
    {
        [SerializeField, FoldoutGroup("References/Panel"), TitleGroup("References")]
        private TextMeshProUGUI _Notification;

        [SerializeField, FoldoutGroup("References/Panel"), TitleGroup("References")]
        private Localize _LocalizeComponent;

        [SerializeField, FoldoutGroup("References/Panel"), TitleGroup("References")]
        private LocalizationParamsManager _ParamsManager;

        protected override void OnPropertiesSet()
        {
            if (Properties.Notification == null)
                return;

            _LocalizeComponent.SetTerm(Properties.Notification.MessageTerm.TranslationKey);
            _Notification.color = Properties.Notification.Type.Color;

            if (Properties.Notification is DynamicNotification notification)
            {
                _ParamsManager.SetParameterValue("OBJECT_NAME",
                    LocalizationManager.GetTranslation(notification[0]),
                    true);

                _ParamsManager.SetParameterValue("OBJECT_CONTAINER_NAME",
                    LocalizationManager.GetTranslation(notification[1]),
                    true);
            }
        }
    }
}
