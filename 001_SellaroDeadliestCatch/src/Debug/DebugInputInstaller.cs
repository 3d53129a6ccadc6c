using Zenject;

namespace Sellaro.DeadliestCatch.Debug
{

    /// <summary>
    /// Debug input method for Dutch Harbor as a Zenject injectable.
    /// </summary>
    public class DebugInputInstaller : MonoInstaller
    {
        /// <summary>
        /// Automatically called by the Zenject framework when the mono binding is valid
        /// </summary>
        public override void InstallBindings()
        {
            // NonLazy creates it at once so that its Tick is registered.
            Container.BindInterfacesAndSelfTo<DebugInput>().AsSingle().NonLazy();
        }
    }
}
