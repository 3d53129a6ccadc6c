/*
 * Registers the crab pot detection and pulling activation tasks as eagerly created singletons,
 * bound to themselves and to every interface they implement.
 */
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.MiniGames.CrabPotPulling
{
    public class CrabPotTasksInstaller : MonoInstaller
    {
        public override void InstallBindings()
        {
            Container.BindInterfacesAndSelfTo<CrabPotDetectionTask>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<CrabPotPullingActivationTask>().AsSingle().NonLazy();
        }
    }
}
