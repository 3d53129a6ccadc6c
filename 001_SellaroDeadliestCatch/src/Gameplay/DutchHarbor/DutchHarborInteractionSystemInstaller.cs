/*
 * Registers the interaction system as a non-lazy Zenject singleton, bound to its interfaces so its
 * tick, initialize and dispose hooks run, and supplies the inspector settings as its constructor
 * argument.
 */
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.DutchHarbor
{
    internal sealed class DutchHarborInteractionSystemInstaller : MonoInstaller
    {
        [SerializeField] private DutchHarborInteractionSystem.Settings _InteractionSettings;

        public override void InstallBindings()
        {
            Container.BindInterfacesAndSelfTo<DutchHarborInteractionSystem>().AsSingle()
                .WithArguments(_InteractionSettings).NonLazy();
        }
    }
}
