/*
 * Installs the gameplay services as non-lazy singletons, so each one is built when the container
 * starts. Binding each to its interfaces as well as its own type is what lets GameServices be
 * injected as IFinesService and IEnhancementsService. It also lets RecruitmentOffice receive its
 * Initialize and Dispose calls. The two inspector assets are bound as single instances for the
 * services to inject.
 */
using Sellaro.DeadliestCatch.GameData.Violations;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Services
{
    public sealed class GameServicesInstaller : MonoInstaller
    {
        [SerializeField] private ScheduleOfFines _ScheduleOfFines;
        [SerializeField] private ViolationsDatabase _ViolationsDatabase;

        /// <inheritdoc/>
        public override void InstallBindings()
        {
            Container.BindInterfacesAndSelfTo<FinesOffice>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<GameServices>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<EventHandlers>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<ModifiedScheduleOfFines>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<RecruitmentOffice>().AsSingle().NonLazy();

            Container.BindInstance(_ScheduleOfFines).AsSingle();
            Container.BindInstance(_ViolationsDatabase).AsSingle();
        }
    }
}
