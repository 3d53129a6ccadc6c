/*
 * Binds the throwable hook trajectory calculator as an eagerly created singleton under itself and
 * its interfaces.
 */
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.MiniGames.CrabPotPulling
{
    public sealed class ThrowableHookTrajectoryInstaller : MonoInstaller
    {
        public override void InstallBindings()
        {
            Container.BindInterfacesAndSelfTo<ThrowableHookTrajectory>().AsSingle().NonLazy();
        }
    }
}
