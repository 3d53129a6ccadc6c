/*
 * Binds one BugReporter instance to itself and all of its interfaces, created eagerly so that it
 * registers for messages, ticks and disposes.
 */
using Zenject;

namespace Sellaro.DeadliestCatch.Systems.BugReporter
{
    public sealed class BugReporterInstaller : MonoInstaller
    {
        //----------------------------------------------------------------------------------------------
        public override void InstallBindings()
        {
            Container.BindInterfacesAndSelfTo<BugReporter>().AsSingle().NonLazy();
        }
    }
}
