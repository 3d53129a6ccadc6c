/*
 * Binds one Crewman and one InteractionHand in a crewman's container. The preset passed to the
 * constructor is given only to Crewman's injection, so other types in the container cannot resolve
 * it.
 */
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using JetBrains.Annotations;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
	public sealed class CrewmanInstaller : Installer<CrewmanInstaller>
	{
		private readonly CrewmanRuntimePreset _CrewmanPreset;

		public CrewmanInstaller(CrewmanRuntimePreset crewmanPreset)
		{
			_CrewmanPreset = crewmanPreset;
		}

		public override void InstallBindings()
		{
			Container.Bind<Crewman>()
			         .AsSingle();
			Container.Bind<InteractionHand>()
			         .AsSingle();
			
			Container.BindInstance(_CrewmanPreset)
			         .WhenInjectedInto<Crewman>();
		}
	}
}
