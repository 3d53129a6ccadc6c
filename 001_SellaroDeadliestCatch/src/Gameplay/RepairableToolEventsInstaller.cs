/*
 * Binds one shared RepairableToolEvents instance in Zenject, created eagerly at container start.
 */
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay
{
	public sealed class RepairableToolEventsInstaller : MonoInstaller
	{
		public override void InstallBindings() => this.Container.BindInterfacesAndSelfTo<RepairableToolEvents>().AsSingle().NonLazy();
	}
}
