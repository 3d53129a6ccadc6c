/*
 * Registers two process singletons with Zenject. WinchHookMaxDistanceCheck receives the settings
 * assigned in the inspector.
 */
using Zenject;
using UnityEngine;
using static Sellaro.DeadliestCatch.Gameplay.Processes.WinchHookMaxDistanceCheck;

namespace Sellaro.DeadliestCatch.Gameplay.Processes
{
    public sealed class ProcessesInstaller : MonoInstaller
    {
        [SerializeField] private Settings _WinchHookMaxDistanceCheckSettings;

        public override void InstallBindings()
        {
            // BindInterfacesAndSelfTo also binds IInitializable and IDisposable, and NonLazy
            // creates the instance at container start, so its Initialize and Dispose are called.
            Container
                .BindInterfacesAndSelfTo<CollectingCrabPotFromLauncher>()
                .AsSingle()
                .NonLazy();


            // WithArguments supplies the Settings constructor parameter; the PlayerInteractionHand
            // parameter is resolved from the container.
            Container
                .BindInterfacesAndSelfTo<WinchHookMaxDistanceCheck>()
                .AsSingle()
                .WithArguments(_WinchHookMaxDistanceCheckSettings)
                .NonLazy();
        }
    }
}
