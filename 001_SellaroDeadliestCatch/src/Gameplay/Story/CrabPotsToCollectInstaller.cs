/*
 * Registers one eagerly created CrabPotsToCollect, bound to itself and to IInitializable and
 * IDisposable.
 */
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
	public sealed class CrabPotsToCollectInstaller : MonoInstaller
	{
		public override void InstallBindings()
		{
			Container.BindInterfacesAndSelfTo<CrabPotsToCollect>()
				.AsSingle()
				.NonLazy();
		}
	}
}
