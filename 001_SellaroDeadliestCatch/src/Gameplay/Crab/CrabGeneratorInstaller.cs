/*
 * Registers one shared CrabGenerator that is created when the container starts, and passes the
 * inspector-filled settings to its constructor.
 */
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Crab
{
	public sealed class CrabGeneratorInstaller : MonoInstaller
	{
		[UnityEngine.SerializeField]
		private CrabGenerator.Settings _Settings;
		
		public override void InstallBindings()
		{
			Container.BindInterfacesAndSelfTo<CrabGenerator>().AsSingle().WithArguments(_Settings).NonLazy();
		}
	}
}
