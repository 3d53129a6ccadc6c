/*
 * Binds one CameraManager, created when the container starts rather than on first use. It also
 * queues the event-handler asset so that its CameraManager field gets injected.
 */
using UnityEngine;
using UnityEngine.Serialization;
using Zenject;

namespace Sellaro.DeadliestCatch.Systems.CameraManager
{
    public sealed class CameraManagerInstaller : MonoInstaller
    {
        [SerializeField]
        private CameraManagerEventHandler _CameraManagerEventHandler;

        public override void InstallBindings()
        {
            Container.BindInterfacesAndSelfTo<CameraManager>().AsSingle().NonLazy();
            Container.QueueForInject(_CameraManagerEventHandler);
        }

    }
}
