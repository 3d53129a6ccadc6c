/*
 * Puts into each crewman prefab's subcontainer the Crewman given to the factory, and exposes that
 * Crewman's Hand as its InteractionHand.
 */
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using JetBrains.Annotations;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
	public sealed class CrewmanComponentInstaller : MonoInstaller
	{
		[Inject, UsedImplicitly]
		private Crewman _Crewman;

		public override void InstallBindings()
		{
			Container.BindInstance(_Crewman).AsSingle();
			Container.Bind<InteractionHand>().FromResolveGetter<Crewman>(x => x.Hand);
		}
	}
}
