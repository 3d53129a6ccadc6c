/*
 * Registers the calendar services with Zenject. CalendarFacade is built inside its own
 * subcontainer and exposed to the parent container as itself and as its four season and date-time
 * interfaces, while ItemsSeasonalCleaner and SeasonEndWarningSystem are bound directly in the
 * parent container. The subcontainer holds GameDateTime and its settings, GameTaskRunner,
 * GameTaskManager, SeasonSettings and Season, so the parent container reaches them only through
 * the facade. WithKernel gives the subcontainer its own tick, initialize and dispose loop, and
 * that loop drives the ITickable, IInitializable and IDisposable bindings made inside it.
 */
using System;
using Sellaro.DeadliestCatch.GameData.Equipment;
using Sellaro.DeadliestCatch.Shared;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

#pragma warning disable CS0414
namespace Sellaro.DeadliestCatch.GameData.Calendar
{
	[HideMonoScript]
	public sealed class CalendarContextInstaller : PreviewInstaller<CalendarFacade>
	{
		[SerializeField, BoxGroup("References", false), TitleGroup("References/References")]
		private GameDateTime.Settings _GameDateTimeSettings;

		[SerializeField, BoxGroup("References", false), TitleGroup("References/References")]
		private SeasonSettings _SeasonSettings;

		[SerializeField, BoxGroup("References", false), TitleGroup("References/References"), Tooltip("Maximum amount of money player can have to be given free items.")]
		private float _MoneyTreshold;

		[SerializeField, BoxGroup("References", false), TitleGroup("References/References")] 
		private StartingItemsPreset _EndOfSeasonEmergencyItems;

		public override void Install()
		{
			// AsSingle on this parent binding makes all five contract types resolve to one facade
			// instance, built from one subcontainer.
			Container.Bind(typeof(CalendarFacade), typeof(ISeasonInfo), typeof(ISeasonManagement), typeof(IGameDateTimeInfo), typeof(IGameDateTimeManagement))
				.To<CalendarFacade>()
				.FromSubContainerResolve()
				.ByMethod(InstallCalendarContext)
				.WithKernel()
				.AsSingle();

			// The serialized emergency items and money threshold are passed as extra constructor
			// arguments, which Zenject matches by type.
			Container.BindInterfacesAndSelfTo<ItemsSeasonalCleaner>()
				.AsSingle()
				.WithArguments(_EndOfSeasonEmergencyItems, _MoneyTreshold)
				.NonLazy();

			// EndWarningSystem is read from _SeasonSettings while Install runs, so _SeasonSettings
			// has to be assigned by then.
			Container.BindInterfacesAndSelfTo<SeasonEndWarningSystem>()
				.AsSingle()
				.WithArguments(_SeasonSettings.EndWarningSystem)
				.NonLazy();
		}

		private void InstallCalendarContext(DiContainer subContainer)
		{
			subContainer.BindInterfacesAndSelfTo<CalendarFacade>().AsSingle().NonLazy();

			InstallGameDateTime();
			InstallGameTaskRunner();
			InstallGameplaySeasons();

			void InstallGameDateTime()
			{
				subContainer.Bind(typeof(GameDateTime))
					.To<GameDateTime>()
					.AsSingle()
					.NonLazy();

				subContainer.BindInstance(_GameDateTimeSettings)
					.AsSingle()
					.NonLazy();
			}

			void InstallGameTaskRunner()
			{
				subContainer.Bind(typeof(GameTaskRunner), typeof(ITickable))
					.To<GameTaskRunner>()
					.AsSingle()
					.NonLazy();

				subContainer.Bind(typeof(GameTaskManager), typeof(IGameTaskManager))
					.To<GameTaskManager>()
					.AsSingle()
					.NonLazy();
			}
			
			void InstallGameplaySeasons()
			{
				subContainer.Bind<SeasonSettings>().FromInstance(_SeasonSettings).AsSingle().NonLazy();
				subContainer.Bind(typeof(Season), typeof(IInitializable), typeof(IDisposable))
					.To<Season>()
					.AsSingle()
					.NonLazy();
			}
		}
	}
}
