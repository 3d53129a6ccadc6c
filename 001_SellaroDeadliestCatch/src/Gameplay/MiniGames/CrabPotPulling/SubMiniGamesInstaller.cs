/*
 * Binds the throw, pull, attach, recover and crew sub-mini-games as eagerly created singletons
 * under themselves and their interfaces. The four input pollers are bound under their interfaces
 * only, so they are ticked; the crew sub-mini-game gets no input binding.
 */
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.MiniGames.CrabPotPulling
{
    public sealed class SubMiniGamesInstaller : MonoInstaller
    {
        public override void InstallBindings()
        {
            Container.BindInterfacesAndSelfTo<SubMiniGameThrow>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<SubMiniGamePull>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<SubMiniGameAttach>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<SubMiniGameRecover>().AsSingle().NonLazy();
            // Binding its interfaces registers SubMiniGameCrew's IDisposable, so Zenject calls
            // Dispose and stops its pull coroutine when the container is disposed.
            Container.BindInterfacesAndSelfTo<SubMiniGameCrew>().AsSingle().NonLazy();
            
            Container.BindInterfacesTo<SubMiniGameThrowInput>().AsSingle().NonLazy();
            Container.BindInterfacesTo<SubMiniGamePullInput>().AsSingle().NonLazy();
            Container.BindInterfacesTo<SubMiniGameAttachInput>().AsSingle().NonLazy();
            Container.BindInterfacesTo<SubMiniGameRecoverInput>().AsSingle().NonLazy();
        }
    }
}
