/*
 * Binds the serialized settings, the queue and Notifications as singletons. NonLazy creates
 * Notifications at install time, which starts its display coroutine at once.
 */
using Sellaro.DeadliestCatch.Shared;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.GameData.Notifications
{
    internal sealed class NotificationsInstaller : PreviewInstaller<Notifications>
    {
        [SerializeField]
        private Notifications.Settings _NotificationsSettings;

        public override void Install()
        {
            Container.BindInstance(_NotificationsSettings).AsSingle();
            Container.BindInterfacesAndSelfTo<NotificationsQueue>().AsSingle();
            Container.BindInterfacesAndSelfTo<Notifications>().AsSingle().NonLazy();
        }
    }
}
