/*
 * Zenject installer for crew management. It binds the crew, sized from the tutorial or normal
 * settings, then the management services, the emergency and rest managers, the three workflows and
 * the player crew state, and finally the settings assets as single instances. Each workflow, and
 * the other-assignments manager, is built in its own sub-container together with its concrete
 * assignments. Each is also exposed as IAssignmentCollection, and together with the emergency and
 * rest managers' interface bindings these make up the collection list CrewManagement receives.
 */
using Sellaro.DeadliestCatch.Shared;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    public sealed class CrewManagementInstaller : PreviewInstaller<CrewManagement>
    {
        private const string _SettingsGroup = "Settings (scriptable objects)";

        [SerializeField, FoldoutGroup(_SettingsGroup)]
        private CrewSettings _CrewSettings;
        [SerializeField, FoldoutGroup(_SettingsGroup)]
        private CrewSettings _TutorialCrewSettings;

        [SerializeField, FoldoutGroup(_SettingsGroup)]
        private CrabsSortingSettings _CrabsSortingSettings;

        [SerializeField, FoldoutGroup(_SettingsGroup)]
        private AssignmentDefinitions _AssignmentDefinitions;

        [SerializeField, FoldoutGroup(_SettingsGroup)]
        private SubtaskBlockerSprites _SubtaskBlockers;

        [SerializeField, HideLabel, FoldoutGroup(_SettingsGroup)]
        private PlayerCrewState.Settings _PlayerCrewStateSettings;

        public override void Install()
        {
            base.Install();

            InstallCrew();
            InstallManagement();
            InstallEmergencies();
            InstallRest();
            InstallWorkflows();
            InstallCrewState();

            Container.BindInstance(_CrabsSortingSettings).AsSingle();
            Container.BindInstance(_AssignmentDefinitions).AsSingle();
            Container.BindInstance(_SubtaskBlockers).AsSingle();
            Container.BindInstance(_PlayerCrewStateSettings).AsSingle();
        }

        private void InstallCrew()
        {
            // Resolves InitialValues during install, so it must already be bound in this or a
            // parent container. The tutorial uses its own crew size.
            if (Container.Resolve<InitialValues>().IsTutorial)
            {
                Container.Bind<Crew>().AsSingle().WithArguments(_TutorialCrewSettings.CrewSize);
            }
            else
            {
                Container.Bind<Crew>().AsSingle().WithArguments(_CrewSettings.CrewSize);
            }

            Container.BindInterfacesAndSelfTo<CrewInteractions>().AsSingle().NonLazy();

            // Each crewman gets a sub-container built by CrewmanInstaller from a runtime preset;
            // CrewmenManagement.Hire creates crewmen through this factory.
            Container.BindFactory<CrewmanRuntimePreset, Crewman, Crewman.Factory>().FromSubContainerResolve()
                .ByInstaller<CrewmanInstaller>();
        }

        private void InstallWorkflows()
        {
            // Each workflow is one shared instance under three contracts (Workflow, its concrete
            // type and IAssignmentCollection), so the same object appears wherever any of those is
            // injected.
            Container.Bind(typeof(Workflow), typeof(PotCatchingFlow), typeof(IAssignmentCollection)).To<PotCatchingFlow>().FromSubContainerResolve().ByMethod(InstallPotCatchingFlow).AsSingle();
            Container.Bind(typeof(Workflow), typeof(PotThrowingFlow), typeof(IAssignmentCollection)).To<PotThrowingFlow>().FromSubContainerResolve().ByMethod(InstallPotThrowingFlow).AsSingle();
            Container.Bind(typeof(Workflow), typeof(RestingWorkflow), typeof(IAssignmentCollection)).To<RestingWorkflow>().FromSubContainerResolve().ByMethod(InstallRestingWorkflow).AsSingle();
        }

        /// <summary>
        /// Each assignment is bound both as Assignment and as its concrete type, so it can be
        /// injected as part of a list or on its own.
        /// </summary>
        private void InstallPotThrowingFlow(DiContainer subContainer)
        {
            subContainer.BindInterfacesAndSelfTo<PotThrowingFlow>().AsSingle();
            subContainer.Bind(typeof(Assignment), typeof(MoveCrabPotTowardLauncher)).To<MoveCrabPotTowardLauncher>().AsSingle();
            subContainer.Bind(typeof(Assignment), typeof(PrepareCrabPot)).To<PrepareCrabPot>().AsSingle();
            subContainer.Bind(typeof(Assignment), typeof(ThrowCrabPot)).To<ThrowCrabPot>().AsSingle();
        }
        private void InstallPotCatchingFlow(DiContainer subContainer)
        {
            subContainer.BindInterfacesAndSelfTo<PotCatchingFlow>().AsSingle();
            subContainer.Bind(typeof(Assignment), typeof(CatchCrabPot)).To<CatchCrabPot>().AsSingle();
            subContainer.Bind(typeof(Assignment), typeof(PutCrabPotOnLauncher)).To<PutCrabPotOnLauncher>().AsSingle();
            subContainer.Bind(typeof(Assignment), typeof(SpillOutCrabs)).To<SpillOutCrabs>().AsSingle();
            subContainer.Bind(typeof(Assignment), typeof(MoveCrabPotTowardDeck)).To<MoveCrabPotTowardDeck>().AsSingle();
        }
        /// <summary>
        /// No assignments are bound in the resting workflow's sub-container.
        /// </summary>
        private void InstallRestingWorkflow(DiContainer subContainer)
        {
            subContainer.BindInterfacesAndSelfTo<RestingWorkflow>().AsSingle();
        }

        private void InstallCrewState()
        {
            Container.BindInterfacesAndSelfTo<PlayerCrewState>().AsSingle().NonLazy();
        }
        
        private void InstallManagement()
        {
            // NonLazy makes these resolve during install even if nothing asks for them.
            Container.BindInterfacesAndSelfTo<WorkflowManagement>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<CrewmenManagement>().AsSingle().NonLazy();
            // WithKernel gives this sub-container its own kernel, so the manager's ITickable Tick
            // is driven from inside it.
            Container.Bind(typeof(OtherAssignmentsManagement), typeof(IAssignmentCollection)).To<OtherAssignmentsManagement>().FromSubContainerResolve().ByMethod(InstallOtherAssignments).WithKernel().AsSingle();
        }

        private void InstallEmergencies()
        {
            // BindInterfacesAndSelfTo also registers it as IAssignmentCollection, IInitializable,
            // ITickable and IDisposable.
            Container.BindInterfacesAndSelfTo<EmergencyManagement>().AsSingle();
        }
        
        private void InstallRest()
        {
            Container.BindInterfacesAndSelfTo<RestManagement>().AsSingle();
        }

        /// <summary>
        /// The five chores are each bound as Assignment and as their concrete type, feeding both
        /// the manager's individual fields and its list.
        /// </summary>
        private void InstallOtherAssignments(DiContainer subContainer)
        {
            subContainer.BindInterfacesAndSelfTo<OtherAssignmentsManagement>().AsSingle();
            subContainer.Bind(typeof(Assignment), typeof(CrabsSorting)).To<CrabsSorting>().AsSingle();
            subContainer.Bind(typeof(Assignment), typeof(DeckCleaning)).To<DeckCleaning>().AsSingle();
            subContainer.Bind(typeof(Assignment), typeof(EquipmentRepairing)).To<EquipmentRepairing>().AsSingle();
            subContainer.Bind(typeof(Assignment), typeof(Cooking)).To<Cooking>().AsSingle();
            subContainer.Bind(typeof(Assignment), typeof(BaitPreparation)).To<BaitPreparation>().AsSingle();
        }
    }
}
