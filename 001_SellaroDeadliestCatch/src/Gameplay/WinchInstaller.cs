/*
 * Binds the WinchData asset assigned in the scene as a single instance, then one eagerly created
 * Winch under its interfaces and its own type, replacing the base Install.
 */
using Sellaro.DeadliestCatch.Shared;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay
{
	public sealed class WinchInstaller : PreviewInstaller<Winch>
	{
		[SerializeField] private WinchData _WinchData = default;

		public override void Install()
		{
			Container.BindInstance(_WinchData).AsSingle();

			Container.BindInterfacesAndSelfTo<Winch>().AsSingle().NonLazy();
		}
	}
}
