/*
 * Binds CrabPotPullingTools as one eagerly created instance, under its own type and any interfaces
 * it implements.
 */
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.MiniGames.CrabPotPulling {
    public sealed class CrabPotPullingToolsInstaller : MonoInstaller {
        public override void InstallBindings() {
            Container
                .BindInterfacesAndSelfTo<CrabPotPullingTools>()
                .AsSingle()
                .NonLazy();
        }
    }
}
