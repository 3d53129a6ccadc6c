/*
 * Binds one PlayerAreasEvents under its own type and interfaces; NonLazy creates it during install
 * rather than at first injection.
 */
#region Usings

using Zenject;

#endregion

namespace Sellaro.DeadliestCatch.Gameplay.PlayerAreasEvents
{
    public sealed class PlayerAreasEventsInstaller : MonoInstaller
    {
        #region Public Methods

        public override void InstallBindings()
        {
            Container.BindInterfacesAndSelfTo<global::Sellaro.DeadliestCatch.Gameplay.PlayerAreasEvents.PlayerAreasEvents>().AsSingle().NonLazy();
        }

        #endregion
    }
}
