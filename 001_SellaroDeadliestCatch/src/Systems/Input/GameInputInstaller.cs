/*
 * Registers GameInput as one shared instance under its own type and interfaces, and queues the
 * handler asset so its GameInput field is injected.
 */
using UnityEngine;

using Zenject;

namespace Sellaro.DeadliestCatch.Systems.Input
{
    public sealed class GameInputInstaller : MonoInstaller
    {
        public override void InstallBindings()
        {
            Container.BindInterfacesAndSelfTo<GameInput>().AsSingle();
            Container.QueueForInject(_GameInputEventHandler);
        }

        [SerializeField] private GameInputEventHandler _GameInputEventHandler;
    }
}
