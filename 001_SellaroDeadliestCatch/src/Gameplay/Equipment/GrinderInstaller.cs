/*
 * Binds one eagerly created Grinder per container, with this installer's preset as a constructor
 * argument. All its interfaces resolve to that same instance, so Zenject calls its Initialize and
 * Dispose.
 */
using Sellaro.DeadliestCatch.GameData.Equipment;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
	public sealed class GrinderInstaller : MonoInstaller
	{
		[SerializeField]
		private GrinderPreset _GrinderPreset;

		public override void InstallBindings()
		{
			Container.Bind<Grinder>().AsSingle()
				.WithArguments(_GrinderPreset)
				.NonLazy();
			
			Container.BindInterfacesTo<Grinder>()
				.FromResolve();
		}
	}
}
