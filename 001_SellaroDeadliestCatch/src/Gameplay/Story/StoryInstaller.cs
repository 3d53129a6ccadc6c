/*
 * Registers the story system in the Zenject container: the journal, story input, the information
 * event sources, crab pot fill tracking, two settings assets and a long set of game-event
 * listeners. Each class is bound as one shared instance. Bindings marked NonLazy are built as soon
 * as the container starts, so those objects exist without anything injecting them. The
 * StoryMission taken from the input settings is what the journal later clones as its opening
 * mission.
 */
using Sellaro.DeadliestCatch.Shared;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    public sealed class StoryInstaller : PreviewInstaller<StoryJournal>
    {
        [SerializeField] private StoryInput.Settings _StoryInputSettings = null!;
        [SerializeField] private StoryMarkerSettings _StoryMarkerSettings = null!;

        /// <summary>
        /// Runs while the container is being built and reads both serialized fields, so the two
        /// settings assets must be assigned in the inspector. The null! initializers only silence
        /// nullable warnings.
        /// </summary>
        public override void Install()
        {
            // Binding to the class and all its interfaces lets Zenject's tickable, initializable
            // and disposable handling drive the journal, so its Tick, save registration and
            // cleanup run without extra wiring.
            Container.BindInterfacesAndSelfTo<StoryJournal>().AsSingle();
            // WithArguments hands the serialized input settings to StoryInput as an extra injected
            // value. NonLazy builds it at startup even if nothing requests it.
            Container.BindInterfacesAndSelfTo<StoryInput>().AsSingle().WithArguments(_StoryInputSettings).NonLazy();
            // The two information event sources are not NonLazy, so each is built only when
            // something resolves it or one of its interfaces.
            Container.BindInterfacesAndSelfTo<StoryInformationEvents>().AsSingle();
            Container.BindInterfacesAndSelfTo<StoryInformationImageEvents>().AsSingle();
            Container.BindInterfacesAndSelfTo<CrabPotsToFill>().AsSingle().NonLazy();
            // FromInstance shares the serialized asset as it is; the container neither creates nor
            // copies it.
            Container.Bind<StoryMarkerSettings>().FromInstance(_StoryMarkerSettings);
            // The mission is read from the input settings at install time, so a missing input
            // settings asset fails here. StoryJournal injects this mission and clones it instead
            // of running it directly.
            Container.Bind<StoryMission>().FromInstance(_StoryInputSettings.StoryMission);
            InstallEventListeners();
        }

        /// <summary>
        /// Every listener is bound as a single NonLazy instance, so each one exists from container
        /// start for the life of the context. A new listener class needs its own line here before
        /// the container will construct it.
        /// </summary>
        private void InstallEventListeners()
        {
            Container.BindInterfacesAndSelfTo<ItemBoughtEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<FuelBoughtEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<CrabsSoldEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<FinesPaidEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<SkillBoughtEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<GearChangedEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<GameStateChangedEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<TimeSkippedEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<RopeAttachedEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<DoorStateChangedEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<LauncherStateChangedEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<CoilerTurnedOnEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<BaitGroudEventListener>().AsSingle().NonLazy();
            // This handler is registered exactly like the listeners around it: one shared
            // instance, created at startup.
            Container.BindInterfacesAndSelfTo<LaunchablePlacedEventHandler>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<BaitTakenEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<FridgeOpenedEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<WarehouseOpenedEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<BuoyBasketOpenedEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<TakeItemFromFridgeEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<TakeItemFromWarehouseEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<TakeItemFromBuoyBasketEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<BaitMountedEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<PickupItemEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<DescriptionShownEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<WinchHookPositionChangedEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<CrabAddedEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<ItemSubmersionStateChangedEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<WorldMapShownEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<UseWorldMapFilterEvetnListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<OnPutCrabPotIntoOrganizerEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<OnTakeCrabPotIntoOrganizerEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<CrabMaturityCheckedEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<CrabGenderCheckedEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<CrabAddedToPileEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<ToolRepairedEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<FastTravelUsedEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<MarkerUsedEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<VesselReachedAreaEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<CrabPotThrownOutEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<CrabPotAttachedToGrapplingHookEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<PlayerEnterAreaEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<BuoyMountedEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<PutItemIntoBuoyBasketEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<PutItemIntoFridgeEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<PutItemIntoWarehouseEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<WinchHookAttachedEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<SortingTableStateChangedEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<CrabContainerUsedOnPileEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<HatchStateChangedEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<SpillOutCrabsFromCrabPotEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<StoryInformationEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<ItemDroppedEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<CrabPotPullingEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<OpenTabletAppEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<CrewmanHiredEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<LookAtCrewmanEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<AssignCrewmanEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<WorkflowChangedEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<StoryInformationImageEventListener>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<UnassignCrewmanEventListener>().AsSingle().NonLazy();
        }
    }
}
