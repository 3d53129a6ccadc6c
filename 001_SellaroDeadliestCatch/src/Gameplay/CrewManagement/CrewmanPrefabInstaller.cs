/*
 * Binds CrewmanComponent.Factory so that each Create(crewman) instantiates the prefab in a new
 * context, runs CrewmanComponentInstaller with that crewman, and returns the prefab's
 * CrewmanComponent.
 */
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
	public sealed class CrewmanPrefabInstaller : MonoInstaller
	{
		[SerializeField]
		private GameObject _CrewmanPrefab;

		public override void InstallBindings()
		{
			Container.BindFactory<Crewman, CrewmanComponent, CrewmanComponent.Factory>()
			         .FromSubContainerResolve()
			         .ByNewContextPrefab<CrewmanComponentInstaller>(_CrewmanPrefab);
		}
	}
}
