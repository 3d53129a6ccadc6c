/*
 * Binds the inspector-set enemy settings and one EnemiesController under all its interfaces, so
 * Zenject drives its lifecycle calls.
 */
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Enemies
{
	public sealed class EnemiesInstaller : MonoInstaller
	{
		[SerializeField] private EnemiesController.Settings _Settings;

		public override void InstallBindings()
		{
			Container.BindInstance(_Settings);
			Container.BindInterfacesAndSelfTo<EnemiesController>().AsSingle();
		}
	}
}
