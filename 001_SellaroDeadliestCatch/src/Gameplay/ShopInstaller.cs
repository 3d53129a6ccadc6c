/*
 * Binds one ShopBasket, then one eagerly built Shop that receives the inspector settings and that
 * basket. It also binds a StoreTileFactory whose Create instantiates the store tile prefab and
 * returns its StoreTile component.
 */
using UnityEngine;
using Zenject;
using Sellaro.DeadliestCatch.UserInterface.Windows;
using Sellaro.DeadliestCatch.GameData.ShopData;

namespace Sellaro.DeadliestCatch.Gameplay
{
	public sealed class ShopInstaller : MonoInstaller
	{
		public class StoreTileFactory : PlaceholderFactory<StoreTile> {}

		[SerializeField] private Shop.Settings _ShopSettings;
		[SerializeField] private GameObject _StoreTilePrefab;

		public override void InstallBindings()
		{
			Container.BindInterfacesAndSelfTo<ShopBasket>()
				.AsSingle();

			Container.BindInterfacesAndSelfTo<Shop>()
				.AsSingle()
				.WithArguments(_ShopSettings)
				.NonLazy();

			Container.BindFactory<StoreTile, StoreTileFactory>()
				.FromComponentInNewPrefab(_StoreTilePrefab);
		}
	}
}
