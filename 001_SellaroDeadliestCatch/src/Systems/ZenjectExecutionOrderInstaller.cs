/*
 * Binds a non-lazy SaveSystemOrder that registers the enhancements manager, items system and crew
 * state with the save system in that order once they are injected. On dispose it unregisters them
 * in reverse.
 */
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;
using Sellaro.DeadliestCatch.Gameplay.Enhancements;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using System;
using Zenject;

namespace Sellaro.DeadliestCatch.Systems
{
	public sealed class ZenjectExecutionOrderInstaller : MonoInstaller
	{
		public override void InstallBindings()
		{
			// NonLazy makes Zenject build the instance when the container is set up, not when it
			// is first requested.
			Container
				.BindInterfacesAndSelfTo<SaveSystemOrder>()
				.AsSingle()
				.NonLazy();
		}

		public class SaveSystemOrder : IInitializable, IDisposable
		{
			[Inject, UsedImplicitly] private EnhancementsManager _EnhancementsManager;
			[Inject, UsedImplicitly] private PlayerCrewState _PlayerCrewState;
			[Inject, UsedImplicitly] private ItemsSystem _ItemsSystem;

			void IInitializable.Initialize()
			{
				SaveSystem.SaveSystem.Register(_EnhancementsManager);
				SaveSystem.SaveSystem.Register(_ItemsSystem);
				SaveSystem.SaveSystem.Register(_PlayerCrewState);
			}

			void IDisposable.Dispose()
			{
				SaveSystem.SaveSystem.Unregister(_PlayerCrewState);
				SaveSystem.SaveSystem.Unregister(_ItemsSystem);
				SaveSystem.SaveSystem.Unregister(_EnhancementsManager);
			}
		}
	}
}
