/*
 * Registers InfiniteWorld in Zenject as a non-lazy singleton, bound to itself and its interfaces,
 * and passes the inspector-edited settings into its constructor.
 */
using Sellaro.DeadliestCatch.Shared;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch
{
	public class InfiniteWorldInstaller : PreviewInstaller<InfiniteWorld>
	{
		[SerializeField, BoxGroup("Settings"), HideLabel, InlineProperty]
		private InfiniteWorld.Settings _InfiniteWorldSettings;

		public override void Install()
		{
			Container.BindInterfacesAndSelfTo<InfiniteWorld>().AsSingle()
				.WithArguments(_InfiniteWorldSettings).NonLazy();
		}
	}
}
