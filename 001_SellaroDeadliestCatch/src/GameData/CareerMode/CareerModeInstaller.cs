/*
 * Runs the base PreviewInstaller<Career> installation, then binds CareerProgressHandler as an
 * eagerly created singleton under its interfaces and its own type.
 */
using Sellaro.DeadliestCatch.GameData.Calendar;
using Sellaro.DeadliestCatch.Shared;
using Zenject;

namespace Sellaro.DeadliestCatch.GameData.CareerMode
{
    public sealed class CareerModeInstaller : PreviewInstaller<Career>
    {
        public override void Install()
        {
            base.Install();
            Container.BindInterfacesAndSelfTo<CareerProgressHandler>().AsSingle().NonLazy();
        }
    }
}
