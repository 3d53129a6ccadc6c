/*
 * Binds one shared WaterEvents instance in Zenject, created eagerly.
 */
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay
{
	public sealed class WaterEventsInstaller : MonoInstaller
	{
		public override void InstallBindings() => this.Container.BindInterfacesAndSelfTo<WaterEvents>().AsSingle().NonLazy();
	}
}
