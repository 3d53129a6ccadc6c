/*
 * Registers one eagerly built ProcessingFactory under its interfaces and own type, passing the
 * inspector-set settings.
 */
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay
{
	public sealed class ProcessingFactoryInstaller : MonoInstaller
	{
		[SerializeField] private ProcessingFactory.Settings _ProcessingFactorySettings;

		public override void InstallBindings() =>
			Container.BindInterfacesAndSelfTo<ProcessingFactory>()
				.AsSingle()
				.WithArguments(_ProcessingFactorySettings)
				.NonLazy();
	}
}
