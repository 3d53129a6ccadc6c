/*
 * Binds the automated lighting system as one eagerly created instance, under its own type and its
 * interfaces, so the container calls its Initialize and Tick. The inspector-set settings are
 * passed to it.
 */
using Zenject;
using Sellaro.DeadliestCatch.Shared;

namespace Sellaro.DeadliestCatch.Gameplay.Lights
{
    public sealed class AutomatedLightningSystemInstaller : PreviewInstaller<AutomatedLightningSystem>
    {
        [UnityEngine.SerializeField]
        private AutomatedLightningSystem.Settings _AutomatedLightningSettings = default;

        public override void Install() {
            Container
                .BindInterfacesAndSelfTo<AutomatedLightningSystem>()
                .AsSingle()
                .WithArguments(_AutomatedLightningSettings)
                .NonLazy();
        }
    }
}
