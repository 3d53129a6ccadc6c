/*
 * Binds the grappling hook slot as an eagerly created singleton under itself and all its
 * interfaces.
 */
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.MiniGames.CrabPotPulling
{
    public sealed class GrapplingHookSlotInstaller : MonoInstaller
    {
        public override void InstallBindings()
        {
            Container.BindInterfacesAndSelfTo<GrapplingHookSlot>().AsSingle().NonLazy();
        }
    }
}
