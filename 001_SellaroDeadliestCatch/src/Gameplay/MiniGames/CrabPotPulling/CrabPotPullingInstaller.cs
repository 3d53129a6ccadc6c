/*
 * Binds the per-context pieces: the controller under itself and its interfaces, the input poller
 * under its interfaces only so it is ticked, and this scene's context instance.
 */
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.MiniGames.CrabPotPulling
{
    public sealed class CrabPotPullingInstaller : MonoInstaller
    {
        [SerializeField] CrabPotPullingContext _Context;
        
        public override void InstallBindings()
        {
            Container.BindInterfacesAndSelfTo<CrabPotPullingController>().AsSingle().NonLazy();
            Container.BindInterfacesTo<CrabPotPullingInput>().AsSingle().NonLazy();
            Container.BindInstance(_Context).AsSingle().NonLazy();
        }
    }
}
