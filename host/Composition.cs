// The start's scenes: which game objects the project and each scene hold, filled from the data files.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine;
using UnityEngine.Events;
using Zenject;
using Object = UnityEngine.Object;

namespace Host
{
    /// <summary>
    /// Each scene is a list of objects: (object name, component type, field values). Field values and the data files
    /// under 001_SellaroDeadliestCatch/data/ use Unity's JSON form for values; where a field holds an object, a string
    /// names it (an object of the scene, or an asset: the data file of that name, else a blank one), an inline JSON
    /// object makes a new asset, and "$type" names the asset's (or a plain value's) type. A UnityEvent field takes
    /// "Object.Method" or "Object.Method:argument" strings, kept as persistent calls. An object may hold "$components",
    /// "$children" (each with "$name"), "$active", "$position", "$tag" and "$layer"; a data file with "$resource": true is loadable
    /// through Resources. Dictionaries take a JSON object, or a list of {"Key", "Value"}.
    /// </summary>
    internal static class Composition
    {
        /// <summary>
        /// Scene asset paths by build index. Each file's two-digit prefix is its index, and the
        /// file name without folder or extension is that scene's key in Scenes; e.g. index 3 is
        /// 03-CrabVessel.
        /// </summary>
        public static readonly string[] BuildList =
        {
            "Assets/Scenes/00-Start.unity", "Assets/Scenes/01-Menu.unity", "Assets/Scenes/02-Gameplay.unity",
            "Assets/Scenes/03-CrabVessel.unity", "Assets/Scenes/04-DutchHarbor.unity", "Assets/Scenes/05-SplashScreens.unity",
        };

        /// <summary>
        /// Objects that ComposeProject makes as children of the ProjectContext object. Each tuple
        /// gives the object name, which other JSON uses to reach it, then the main component's type
        /// name, then inline JSON written with single quotes. Null Fields means only the type's
        /// data file, if there is one, fills the component. The MonoInstallers among these are
        /// handed to the context in this order.
        /// </summary>
        public static readonly (string Name, string Type, string Fields)[] Project =
        {
            ("SceneLoaderInstaller", "SceneLoaderInstaller", null),
            ("SaveSystemInstaller", "SaveSystemInstaller", null),
            ("InitialValuesInstaller", "InitialValuesInstaller", null),
            ("SettingsInstaller", "SettingsInstaller", "{'_GameSettings': 'GameSettings', '_MainAudioMixer': 'MainAudioMixer'}"),
            ("GameInputInstaller", "GameInputInstaller", "{'_GameInputEventHandler': 'GameInputEventHandler'}"),
            ("ControlMapperInstaller", "ControlMapperInstaller", null),
            ("GameStateInstaller", "GameStateInstaller", "{'_GameStateManager': 'GameStateManager'}"),
            ("GameTimeScaleInstaller", "GameTimeScaleInstaller", null),
            ("SteamworksInstaller", "SteamworksInstaller", null),
            ("SRDebuggerInstaller", "SRDebuggerInstaller", null),
            ("BugReporterInstaller", "BugReporterInstaller", null),
            ("UserInterface", "UserInterfaceControllerProject", "{'_UISettings': 'ProjectUI'}"),
        };

        /// <summary>
        /// Each scene's objects by scene name, for Compose. A table composed without a parent gets
        /// as its context the first Context among its main components, here the SceneContext at the
        /// top of every table. Any entry's JSON may name an entry further down, since fields are
        /// filled only after every object of the table exists.
        /// </summary>
        public static readonly Dictionary<string, (string Name, string Type, string Fields)[]> Scenes =
            new Dictionary<string, (string, string, string)[]>
        {
            // Keys are not in build order; lookups go by name. A scene that lists 'Gameplay' in
            // its parent contract names gets, through Zenject, the loaded scene context whose
            // contract names include 'Gameplay' as its parent, here 02-Gameplay.
            ["00-Start"] = new[]
            {
                ("SceneContext", "SceneContext", (string)null),
            },
            ["05-SplashScreens"] = new[]
            {
                ("SceneContext", "SceneContext", (string)null),
                ("EventSystem", "EventSystem", null),
                ("UserInterface", "UserInterfaceControllerSplashScreen", "{'_UISettings': 'SplashScreenUI'}"),
            },
            ["01-Menu"] = new[]
            {
                ("SceneContext", "SceneContext", (string)null),
                ("SceneActivator", "SceneActivator", null),
                ("SceneStateInstaller", "SceneStateInstaller", "{'_SceneStates': 'SceneStates'}"),
                ("SceneStates", "SceneStateSettings", "{'_GameStates': ['MainMenuState']}"),
                ("EnterMainMenuState", "GameStateComponent", "{'GameState': 'MainMenuState'}"),
                ("SceneEvents", "SceneLoaderEventsHandler", "{'_OnSceneLoaded': ['EnterMainMenuState.ChangeState']}"),
                ("EventSystem", "EventSystem", null),
                ("HideUI", "HideUIComponent", null),
                ("UserInterface", "UserInterfaceControllerMainMenu", "{'_UISettings': 'MainMenuUI', '_HideUiComponent': 'HideUI'}"),
                ("MainMenuPresenter", "MainMenuWindowPresenter", "{'_UserInterfaceController': 'UserInterface'}"),
                ("Changelog", "ChangelogPanel", "{'_EntryPrefab': 'ChangelogEntryPrefab', '_EntriesRoot': 'ChangelogEntries', '$children': [{'$name': 'ChangelogEntries'}]}"),
            },
            // The model layer, parent (contract "Gameplay") of the locations 03 and 04. Binding order is the order of starting and
            // of registering with the save system, so also the order in which a load restores the saveables.
            ["02-Gameplay"] = new[]
            {
                ("SceneContext", "SceneContext", "{'_ContractNames': ['Gameplay']}"),
                // Factories, money and fines, services (InitialValues is read while installing the game)
                ("ObjectFactoryInstaller", "ObjectFactoryInstaller", null),
                ("GameInstaller", "GameInstaller", null),
                ("GameServicesInstaller", "GameServicesInstaller", null),
                ("CareerModeInstaller", "CareerModeInstaller", null),
                // Storages, pots, calendar, enhancements. The calendar's sub-container starts after every object bound in this table, so
                // Season registers and loads last and re-raises the season start (Season.cs:210) over the loaded state.
                ("StorageInstaller", "StorageInstaller", null),
                ("CrabPotSystemInstaller", "CrabPotSystemInstaller", null),
                ("CalendarContextInstaller", "CalendarContextInstaller", null),
                ("EnhancementsInstaller", "EnhancementsInstaller", null),
                // Crew (InitialValues is read while installing)
                ("CrewmenNamesInstaller", "CrewmenNamesInstaller", null),
                ("CrewmanPrefabInstaller", "CrewmanPrefabInstaller", null),
                ("CrewManagementInstaller", "CrewManagementInstaller", null),
                // Map, travel and world systems
                ("WorldMap", "WorldMapInstaller", null),
                ("TravelSystem", "TravelSystemInstaller", null),
                // Beside the map, whose port tracker's click it takes (offering the trip back)
                ("WorldMapPresenter", "WorldMapPresenter", null),
                ("WeatherSystemInstaller", "WeatherSystemInstaller", null),
                ("FishingConditionsInstaller", "FishingConditionsInstaller", null),
                ("CrabPopulationSystemInstaller", "CrabPopulationSystemInstaller", null),
                ("CrabGeneratorInstaller", "CrabGeneratorInstaller", null),
                // Vessel, harbour services and events
                ("VesselGameplayInstaller", "VesselGameplayInstaller", null),
                ("ProcessingFactoryInstaller", "ProcessingFactoryInstaller", null),
                ("ShopInstaller", "ShopInstaller", null),
                ("GasStationInstaller", "GasStationInstaller", null),
                ("RestTimeInstaller", "RestTimeInstaller", null),
                ("NotificationsInstaller", "NotificationsInstaller", null),
                ("TowingEventListenerInstaller", "TowingEventListenerInstaller", null),
                ("KickstarterRewardsInstaller", "KickstarterRewardsInstaller", null),
                ("SteamworksGameplayInstaller", "SteamworksGameplayInstaller", null),
                ("RepairableToolEventsInstaller", "RepairableToolEventsInstaller", null),
                ("WaterEventsInstaller", "WaterEventsInstaller", null),
                // Player and deck services and deck equipment that the model's objects inject (WorldStates, story listeners, enhancement
                // effects); the launcher before the deterioration, which resolves it while installing
                ("PlayerControllerInstaller", "PlayerControllerInstaller", null),
                ("NavigationSystemInstaller", "NavigationSystemInstaller", null),
                ("PointsOfInterestSystemInstaller", "PointsOfInterestSystemInstaller", null),
                ("InteractionEventsInstaller", "InteractionEventsInstaller", null),
                ("PlayerAreasEventsInstaller", "PlayerAreasEventsInstaller", null),
                ("TabletInstaller", "TabletInstaller", null),
                ("CrabPotsToCollectInstaller", "CrabPotsToCollectInstaller", null),
                ("GrapplingHookSlotInstaller", "GrapplingHookSlotInstaller", null),
                ("CrabPotPullingContextInstaller", "CrabPotPullingContextInstaller", null),
                ("WorldStatesInstaller", "WorldStatesInstaller", null),
                ("EquipmentInstaller", "EquipmentInstaller", null),
                ("LauncherInstaller", "LauncherInstaller", null),
                ("CraneInstaller", "CraneInstaller", null),
                ("WinchInstaller", "WinchInstaller", null),
                ("WinchHookInstaller", "WinchHookInstaller", null),
                ("CoilerInstaller", "CoilerInstaller", null),
                ("GrinderInstaller", "GrinderInstaller", null),
                ("ObjectOrganizerInstaller", "ObjectOrganizerInstaller", null),
                ("SortingTableInstaller", "SortingTableInstaller", null),
                ("DeteriorationInstaller", "DeteriorationInstaller", null),
                ("StoryInstaller", "StoryInstaller", null),
                // Enhancements, items and crew register after the deck they act on, then the item in hand, which indexes the loaded items
                ("ZenjectExecutionOrderInstaller", "ZenjectExecutionOrderInstaller", null),
                ("ItemsSystemInstaller", "ItemsSystemInstaller", null),
                // The captain's profile, shared with the menu's career window; registers participant 0 at the season start
                ("PlayerProfileManager", "PlayerProfileManager", "{'_Data': 'PlayerProfileData'}"),
                ("PlayerProfileManagerInstaller", "PlayerProfileManagerInstaller", "{'_PlayerProfileManager': 'PlayerProfileManager'}"),
                ("EnemiesInstaller", "EnemiesInstaller", null),
                ("SeasonSummaryPresenter", "SeasonSummaryPresenter", null),
                ("InfiniteWorldInstaller", "InfiniteWorldInstaller", null),
            },
            ["04-DutchHarbor"] = new[]
            {
                ("SceneContext", "SceneContext", "{'_ParentContractNames': ['Gameplay']}"),
                ("SceneActivator", "SceneActivator", (string)null),
                ("StorySceneValidator", "StorySceneValidator", null),
                ("EventSystem", "EventSystem", null),
                ("Camera", "Camera", "{'$tag': 'MainCamera'}"),
                ("SceneStateInstaller", "SceneStateInstaller", "{'_SceneStates': 'SceneStates'}"),
                ("SceneStates", "SceneStateSettings", "{'_GameStates': ['DutchHarborState', 'PauseState', 'MapState', 'TabletState']}"),
                ("EnterDutchHarborState", "GameStateComponent", "{'GameState': 'DutchHarborState'}"),
                ("EnterPauseState", "GameStateComponent", "{'GameState': 'PauseState'}"),
                ("EnterTabletState", "GameStateComponent", "{'GameState': 'TabletState'}"),
                ("SceneEvents", "SceneLoaderEventsHandler", "{'_OnSceneLoaded': ['EnterDutchHarborState.ChangeState']}"),
                ("HideUI", "HideUIComponent", null),
                ("UserInterface", "UserInterfaceControllerDutchHarbour", "{'_UISettings': 'DutchHarborUI', '_HideUiComponent': 'HideUI',"
                    + " '_OnVisible': ['EnterPauseState.ChangeState'], '_OnInvisible': ['GameStateManager.RestorePreviousState'],"
                    + " '_OnMapVisible': ['EnterMapState.ChangeState'], '_OnTabletVisible': ['EnterTabletState.ChangeState']}"),
                ("PausePresenter", "PauseWindowPresenter", "{'_UIController': 'UserInterface'}"),
                ("EnterMapState", "GameStateComponent", "{'GameState': 'MapState'}"),
                ("FastTravelSystem", "FastTravelSystem", null),
                ("Sky", "EnviroSkyMgr", null),
                ("SkyTime", "EnviroSetTimeEvenHandler", null),
                ("Ocean", "WaterProfileBlend", "{'_Weights': [1, 0, 0]}"),
                ("Weather", "WeatherInitializer", "{'_WaterProfileBlend': 'Ocean', '_Mode': 1}"),
                ("InteractionRayInstaller", "InteractionRayInstaller", null),
                ("DebugInputInstaller", "DebugInputInstaller", null),
                ("DutchHarborInteractionSystemInstaller", "DutchHarborInteractionSystemInstaller", "{'_InteractionSettings': {'RayCamera': 'Camera', 'RayDistance': 1000}}"),
                ("CameraBrain", "CinemachineBrain", "{'m_DefaultBlend': {'m_Time': 0.5}}"),
                Building("Shop", "ShopPresenter", "OpenShopWindow", "OnShopClosedInteraction", 0),
                Building("GasStation", "GasStationComponent", "ShowGasStationWindow", "OnInteractionExit", 20),
                Building("ProcessingFactory", "ProcessingFactoryPresenter", "ShowProcessingFactoryWindow", "OnInteractionExit", 40),
                Building("FinesOffice", "FinesOfficePresenter", "ShowFinesOfficeWindow", "_OnInteractionExit", 60),
                Building("RecruitmentOffice", "RecruitmentOfficePresenter", "OpenWindow", "CrewmenClosedInteraction", 80),
                Building("Upgrades", "UpgradesPresenter", "ShowUpgrades", "OnInteractionExit", 100),
                Building("Skills", "SkillsPresenter", "ShowSkills", "OnInteractionExit", 120),
                ("RestTime", "RestTimePresenter", null),
            },
            ["03-CrabVessel"] = new[]
            {
                ("SceneContext", "SceneContext", "{'_ParentContractNames': ['Gameplay']}"),
                ("SceneActivator", "SceneActivator", (string)null),
                ("StorySceneValidator", "StorySceneValidator", null),
                ("EventSystem", "EventSystem", null),
                ("Camera", "Camera", "{'$tag': 'MainCamera'}"),
                ("SceneStateInstaller", "SceneStateInstaller", "{'_SceneStates': 'SceneStates'}"),
                ("SceneStates", "SceneStateSettings", "{'_GameStates': ['CharacterMovementState', 'PauseState', 'VesselSteeringState', 'MapState', 'TabletState', 'GrapplingHookMinigameState', 'CraneSteeringState', 'CrabSortingState']}"),
                ("EnterCharacterMovementState", "GameStateComponent", "{'GameState': 'CharacterMovementState'}"),
                ("EnterPauseState", "GameStateComponent", "{'GameState': 'PauseState'}"),
                ("EnterTabletState", "GameStateComponent", "{'GameState': 'TabletState'}"),
                ("SceneEvents", "SceneLoaderEventsHandler", "{'_OnSceneLoaded': ['EnterCharacterMovementState.ChangeState']}"),
                ("HideUI", "HideUIComponent", null),
                ("UserInterface", "UserInterfaceControllerCrabVessel", "{'_UISettings': 'CrabVesselUI', '_HideUiComponent': 'HideUI',"
                    + " '_OnVisible': ['EnterPauseState.ChangeState'], '_OnInvisible': ['GameStateManager.RestorePreviousState'],"
                    + " '_OnMapVisible': ['EnterMapState.ChangeState'], '_OnTabletVisible': ['EnterTabletState.ChangeState']}"),
                ("PausePresenter", "PauseWindowPresenter", "{'_UIController': 'UserInterface'}"),
                // The vessel sails the world; the transpose system's source (last in the table, so that the deck has placed itself when
                // the system maps it) stands still and holds the ship, its deck and the objects that the factory makes, mirrored onto the
                // vessel (its destination).
                ("Vessel", "AdvancedShipController", "{'speedPerGear': 2.67, 'maxSpeed': 8, '$components': [{'$type': 'VesselComponent', '_Controller': 'Vessel'}]}"),
                ("GameObjectFactoryInstaller", "GameObjectFactoryInstaller", null),
                ("CrabSpawnerInstaller", "CrabSpawnerInstaller", null),
                // The player walks the ship's deck (the camera tilts under the character, the eye under the camera).
                ("CameraManagerInstaller", "CameraManagerInstaller", "{'_CameraManagerEventHandler': 'CameraManagerEventHandler'}"),
                ("Ship", "Transform", "{'$parent': 'TransposeSource',"
                    + " '$children': [{'$name': 'Player', '$type': 'UltimateCharacterLocomotion', '$position': [0, 2, 0], '$components': [{'$type': 'UltimateCharacterLocomotionHandler'},"
                    + " {'$type': 'AnimatorMonitor'}, {'$type': 'CharacterFootEffects'}], '$children': [{'$name': 'PlayerCamera', '$type': 'CameraController', '$position': [0, 1.6, 0], '$components': [{'$type': 'TransposeDescriptor', '_Settings': {'UpdatePosition': true}}],"
                    + " '$children': [{'$name': 'PlayerEye'}]}]}, {'$name': 'Deck', '$type': 'BoxCollider', 'm_Size': {'x': 10, 'y': 1, 'z': 40}, '$position': [0, 0.5, 0]}]}"),
                ("InfiniteWorldInstaller", "InfiniteWorldInstaller", "{'_InfiniteWorldSettings': {'POITransform': 'Vessel', 'WorldTransform': 'Vessel', 'Size': 1000000}}"),
                ("CharacterControllerInstaller", "CharacterControllerInstaller", "{'_CharacterControllerSettings': {'CharacterTransform': 'Player', 'CharacterLocomotion': 'Player',"
                    + " 'CharacterLocomotionHandler': 'Player', 'AnimatorMonitor': 'Player', 'CharacterFootEffects': 'Player', 'CameraController': 'PlayerCamera'}}"),
                ("InteractionRayInstaller", "InteractionRayInstaller", null),
                ("PlayerInteractionRayInstaller", "PlayerInteractionRayInstaller", "{'_PlayerInteractionRaySettings': {'RayDistance': 3, 'RayTransform': 'PlayerEye'}}"),
                ("EnterSteeringState", "GameStateComponent", "{'GameState': 'VesselSteeringState'}"),
                ("EnterMapState", "GameStateComponent", "{'GameState': 'MapState'}"),
                ("BridgeEntrance", "BridgeEntrance", "{'OnEnterBridge': ['EnterSteeringState.ChangeState'], '$components': [{'$type': 'BridgeEntrancePresenter'}, {'$type': 'BoxCollider'}]}"),
                ("VesselInputHandler", "VesselInputHandler", "{'OnExit': ['EnterCharacterMovementState.ChangeState']}"),
                ("ThrusterLever", "ThrusterLever", "{'_MaxAngle': 60, '_LeverTransform': 'ThrusterLeverHandle', '_LeverAnimationSpeed': 0.3,"
                    + " '$components': [{'$type': 'ThrusterLeverPresenter'}], '$children': [{'$name': 'ThrusterLeverHandle'}]}"),
                ("RudderLever", "RudderLeverComponent", "{'_MaxAngle': 40, '_LeverTransform': 'RudderLeverHandle', '$children': [{'$name': 'RudderLeverHandle'}]}"),
                ("FastTravelSystem", "FastTravelSystem", null),
                ("Sky", "EnviroSkyMgr", null),
                ("SkyTime", "EnviroSetTimeEvenHandler", null),
                ("Ocean", "WaterProfileBlend", "{'_Weights': [1, 0, 0]}"),
                ("Weather", "WeatherInitializer", "{'_WaterProfileBlend': 'Ocean', '_Mode': 0}"),
                // The organizer's trigger spans its rack of slots: a pot that the crane lifts out of it leaves its slot.
                ("ObjectOrganizer", "ObjectOrganizerComponent", "{'$parent': 'TransposeSource', '$components': [{'$type': 'BoxCollider', 'm_IsTrigger': true, 'm_Center': {'x': 0, 'y': 2.2, 'z': -4}, 'm_Size': {'x': 10, 'y': 3.4, 'z': 1}}]}"),
                ("CrabPotRuntimeGenerator", "CrabPotRuntimeGenerator", "{'_CrabPlacement': 'CrabPlacement'}"),
                ("Coiler", "CoilerComponent", "{'$parent': 'TransposeSource', '_StartPullingLocation': 'CoilerStart', '_TargetPlace': 'CoilerTarget', '$children': [{'$name': 'CoilerStart', '$position': [6, 0.5, 2]}, {'$name': 'CoilerTarget', '$position': [6, 2, 0]}, {'$name': 'CoilerRope', '$type': 'SkinnedMeshRenderer', 'm_Materials': ['CoilerRopeMaterial']}], '_RopeMeshRenderer': 'CoilerRope',"
                    + " '$components': [{'$type': 'CoilerPresenter', '_ActionText': 'UseActionText', '_Extensions': ['Coiler']}, {'$type': 'DescriptionExtension', '_NameLocalizedString': {'_TranslationKey': 'DEVICES/COILER_NAME'}}, {'$type': 'BoxCollider'}]}"),
                ("Warehouse", "WarehouseDoorPresenter", "{'$parent': 'TransposeSource', '_AcceptableEquipmentTypes': 'WarehouseItems', '_GetItemsActionText': 'UseActionText', '_PutItemsActionText': 'UseActionText', '$components': [{'$type': 'BoxCollider'}]}"),
                ("Fridge", "FridgePresenter", "{'$parent': 'TransposeSource', '_AcceptableEquipmentTypes': 'FridgeItems', '_GetItemsActionText': 'UseActionText', '_PutItemsActionText': 'UseActionText', '$components': [{'$type': 'BoxCollider'}]}"),
                ("BuoyBasket", "BuoyBasketPresenter", "{'$parent': 'TransposeSource', '_AcceptableEquipmentTypes': 'BuoyBasketItems', '_GetItemsActionText': 'UseActionText', '_PutItemsActionText': 'UseActionText', '$components': [{'$type': 'BoxCollider'}]}"),
                // Sorting: the table's camera looks along +z at its stacks (the main one at the screen's centre, the good one right, the bad one left).
                ("SortingTable", "SortingTableComponent", "{'$parent': 'TransposeSource', '$position': [-3, 1, 4], '$children': [{'$name': 'GoodPile', '$type': 'SortingTablePileTablePresenter', '_Pile': 'Good', '_ActionText': 'UseActionText',"
                    + " '_SortingTableComponent': 'SortingTable', '_BoxCollider': 'GoodPile', '_Highlighter': 'GoodPile', '$components': [{'$type': 'BoxCollider'}, {'$type': 'Highlighter'}]},"
                    + " {'$name': 'SortingCamera', '$type': 'Camera', '$position': [0, 0, -3]}, {'$name': 'MainStack', '$type': 'BoxCollider', 'm_IsTrigger': true, '$components': [{'$type': 'Highlighter'}]},"
                    + " {'$name': 'GoodStack', '$type': 'BoxCollider', 'm_IsTrigger': true, '$position': [1, 0, 0], '$components': [{'$type': 'Highlighter'}]},"
                    + " {'$name': 'BadStack', '$type': 'BoxCollider', 'm_IsTrigger': true, '$position': [-1, 0, 0], '$components': [{'$type': 'Highlighter'}]}],"
                    + " '$components': [{'$type': 'SortingTablePresenter', '_ActionText': 'UseActionText', '_RepairActionText': 'UseActionText',"
                    + " '_MoveTableBackwardNotification': 'MoveTableBackwardNotification', 'OnEnterCrabSorting': ['EnterCrabSortingState.ChangeState'],"
                    + " 'OnExitCrabSorting': ['EnterCharacterMovementState.ChangeState'], '_Extensions': ['SortingTable']}, {'$type': 'DescriptionExtension', '_NameLocalizedString': {'_TranslationKey': 'DEVICES/SORTING_TABLE_NAME'}},"
                    + " {'$type': 'BoxCollider'}, {'$type': 'SortingTableInputComponent', '_Camera': 'SortingCamera', '_SortingTableComponent': 'SortingTable',"
                    + " '_MainStackTrigger': 'MainStack', '_GoodStackTrigger': 'GoodStack', '_BadStackTrigger': 'BadStack', '_SortingPlane': 'SortingTable', '_MainStackHighlighter': 'MainStack',"
                    + " '_GoodStackHighlighter': 'GoodStack', '_BadStackHighlighter': 'BadStack'}]}"),
                ("EnterCrabSortingState", "GameStateComponent", "{'GameState': 'CrabSortingState'}"),
                ("Grinder", "GrinderComponent", "{'$parent': 'TransposeSource', '$components': [{'$type': 'GrinderPresenter', '_ActionText': 'UseActionText', '_TakeBaitActionText': 'UseActionText', '_CantPutItHereNotification': 'CantPutThereNotification'}, {'$type': 'BoxCollider'}]}"),
                ("ItemsRuntimeGeneratorInstaller", "ItemsRuntimeGeneratorInstaller", null),
                ("SortingTableOpenButton", "SortingTableButtonPresenter", "{'$parent': 'TransposeSource', '_SortingTableComponent': 'SortingTable', '_Open': true, '_ActionText': 'UseActionText',"
                    + " '_BadLauncherStateNotification': 'LiftLauncherMoveTableNotification', '$position': [-5, 1, 4], '$components': [{'$type': 'BoxCollider'}]}"),
                ("SortingTableCloseButton", "SortingTableButtonPresenter", "{'$parent': 'TransposeSource', '_SortingTableComponent': 'SortingTable', '_ActionText': 'UseActionText', '$position': [-5, 1, 5], '$components': [{'$type': 'BoxCollider'}]}"),
                ("Hatch", "HatchComponent", "{'$parent': 'TransposeSource', '_UnscrewTransitionWaypoint': {'x': 0, 'y': 0.2, 'z': 1}, '$position': [-3, 1, -2], '$components': [{'$type': 'HatchPresenter', '_ActionText': 'UseActionText'}, {'$type': 'BoxCollider'}]}"),
                ("CargoHold", "CargoHoldPresenter", "{'$parent': 'TransposeSource', '_ActionText': 'UseActionText', '_InteractableEquipmentTypes': [4, 1], '$components': [{'$type': 'BoxCollider'}]}"),
                ("Launcher", "LauncherComponent", "{'$parent': 'TransposeSource', '$tag': 'CraneDropArea', '_Animator': 'Launcher', '_LaunchableHolder': 'LaunchableHolder', '_SafeCollider': 'LauncherSafeCollider', '$position': [6, 1, -8],"
                    + " '$children': [{'$name': 'LaunchableHolder'}, {'$name': 'LauncherSafeCollider', '$type': 'BoxCollider', '$position': [0, 0, 3]}],"
                    + " '$components': [{'$type': 'Animator', 'm_Controller': 'LauncherAnimator'}, {'$type': 'BoxCollider', 'm_IsTrigger': true}, {'$type': 'LauncherPresenter', '_ActionText': 'UseActionText', '_PutItemOnLauncherWithCrane': 'UseActionText',"
                    + " '_Extensions': ['Launcher']}, {'$type': 'DescriptionExtension', '_NameLocalizedString': {'_TranslationKey': 'DEVICES/LAUNCHER_NAME'}}]}"),
                ("LauncherLever", "LauncherLeverPresenter", "{'_LeverTransform': 'LauncherLever', '_MaxAngle': 60, '_ActionText': 'UseActionText', '_LowerText': 'UseActionText', '_LauncherCraneObstacleDetector': 'LauncherLever',"
                    + " '_CannotRiseNotification': 'CantRiseLauncherNotification', '_CannotLowerNotification': 'CantLowerLauncherNotification', '_LauncherBlockedNotification': 'LauncherIsBlockedNotification',"
                    + " '_CloseSortingTableNotification': 'CloseTableBeforeLowerLauncherNotification', '_TableIsBeingOpenedNotification': 'TableIsBeingOpenedNotification', '_RemoveCraneNotification': 'MoveCraneAwayFromLauncherNotification',"
                    + " '$position': [2, 1, -6], '$components': [{'$type': 'LauncherCraneObstacleDetector', '_Bounds': {'x': 2, 'y': 2, 'z': 2}}, {'$type': 'BoxCollider'}]}"),
                ("LauncherThrowCrabsButton", "LauncherThrowCrabsButtonPresenter", "{'_ActionText': 'UseActionText', '_PutCrabPotFirstNotification': 'PutCrabPotFirstNotification', '_LiftLauncherNotification': 'LiftLauncherNotification',"
                    + " '_OpenCrabPotFirstNotification': 'OpenPotNotification', '_MoveTableForwardNotification': 'MoveTableForwardNotification', '_SortingTableIsOverload': 'SortingTableIsOverloadedNotification',"
                    + " '$position': [-2, 1, -6], '$components': [{'$type': 'BoxCollider'}]}"),
                ("LauncherCageHolder", "LauncherCageHolderPresenter", "{'_PossibleEquipmentTypes': 'CageHolderItems', '_ActionText': 'UseActionText', '$position': [0, 1, -6], '$components': [{'$type': 'BoxCollider'}]}"),
                // The crane: the joystick enters its state; its axes move the head over the deck, CraneUse picks a pot below it
                // (the pots' layer 8) and drops it over the launcher, whose ghost tells the launcher what the crane carries.
                ("EnterCraneSteeringState", "GameStateComponent", "{'GameState': 'CraneSteeringState'}"),
                ("CraneJoystick", "CraneJoystickPresenter", "{'OnUseCraneJoystick': ['EnterCraneSteeringState.ChangeState', 'CraneInteraction.SwitchCraneMode:Top'], '_ActionText': 'UseActionText',"
                    + " '$position': [-4, 1, -8], '$components': [{'$type': 'BoxCollider'}]}"),
                ("CraneInteraction", "CraneInteractionController", "{'_CraneComponent': 'Crane', '_OnExitCrane': ['EnterCharacterMovementState.ChangeState'], '_CameraManagerEventHandler': 'CameraManagerEventHandler',"
                    + " '_CraneArmTargetProjector': 'CraneTargetProjector', '$children': [{'$name': 'CraneTargetProjector'}]}"),
                ("Crane", "CraneComponent", "{'$parent': 'TransposeSource', '_IKPointToFollow': 'CraneHead', '_HeadRoot': 'CraneHead', '_RootParent': 'Crane', '_HeadAlignComponent': 'CraneHeadAlign', '_AttachementTransform': 'CraneAttachment',"
                    + " '_MovementRoot': 'Crane', '_RaycastComponent': 'CraneRaycast', '_RaycastCheckLayers': {'m_Mask': 256}, '$position': [0, 1, -12],"
                    + " '$children': [{'$name': 'CraneHead', '$position': [6, 5, 4], '$children': [{'$name': 'CraneRaycast', '$type': 'CraneRaycastComponent'}, {'$name': 'CraneAttachment'},"
                    + " {'$name': 'CraneHeadAlign', '$type': 'HeadAlignComponent', '_HingeJoint': 'CraneHeadAlign', '$components': [{'$type': 'HingeJoint'}]}]}],"
                    + " '$components': [{'$type': 'CranePresenter', '_ActionText': 'UseActionText', '_Extensions': ['Crane']}, {'$type': 'DescriptionExtension', '_NameLocalizedString': {'_TranslationKey': 'DEVICES/CRANE_NAME'}},"
                    + " {'$type': 'BoxCollider'}]}"),
                ("LauncherGhost", "LauncherGhost", "{'_Ghost': 'LauncherGhostModel', '_LauncherComponent': 'Launcher', '$children': [{'$name': 'LauncherGhostModel', '$active': false}]}"),
                ("SpillOutCrabsProcessInstaller", "SpillOutCrabsProcessInstaller", "{'_LauncherComponent': 'Launcher', '_SortingTableComponent': 'SortingTable'}"),
                ("GrapplingHookSlot", "GrapplingHookSlotComponent", "{'_Presenter': 'GrapplingHookSlot', '$position': [4, 1, 4], '$components': [{'$type': 'GrapplingHookSlotPresenter', '_TakeHookActionText': 'UseActionText',"
                    + " '_PutAwayHookActionText': 'UseActionText', '_NoHookActionText': 'UseActionText', '_StartMinigameActionText': 'UseActionText',"
                    + " '_CantPutItHereNotification': 'CantPutThereNotification', '_ActionUnavailableNotification': 'ActionUnavailableInTutorialNotification'},"
                    + " {'$type': 'CrabPotPullingPresenter', '_Collider': 'GrapplingHookSlot', '_ActionText': 'UseActionText', '_DamagedHookNotification': 'GrapplingHookDamagedNotification'}, {'$type': 'BoxCollider'}]}"),
                ("CrabPotPullingTools", "CrabPotPullingToolsSpawner", "{'$parent': 'TransposeSource', '_ToolsCamera': 'PlayerCamera', '_StaticParent': 'Ship', '_Hook': 'ThrowableHook', '_Rope': 'HookRope', '_Trajectory': 'HookTrajectory',"
                    + " '$children': [{'$name': 'ThrowableHook', '$type': 'ThrowableHookComponent', '_Trigger': 'HookCatcher', '_CrabPotCollisionDetector': 'HookCatcher', '_WaterSampler': 'ThrowableHook',"
                    + " '$components': [{'$type': 'Rigidbody', 'm_IsKinematic': true}, {'$type': 'WaterSampler'}],"
                    // The part that catches a floating pot is moved onto the hook's copy, where the floating pots are.
                    + " '$children': [{'$name': 'HookCatcher', '$type': 'ThrowableHookCrabPotCollisionDetector', '$components': [{'$type': 'SphereCollider', 'm_IsTrigger': true}, {'$type': 'Rigidbody', 'm_IsKinematic': true},"
                    + " {'$type': 'TransposeDescriptor', '_Settings': {'TransposeMode': 'Move'}}]}]},"
                    + " {'$name': 'HookRope', '$type': 'RopeComponent', '_Renderer': 'HookRope', '$components': [{'$type': 'LineRenderer', 'm_Materials': ['HookRopeMaterial']}]},"
                    + " {'$name': 'HookTrajectory', '$type': 'ThrowableHookTrajectoryComponent', '_LineRenderer': 'HookTrajectory', '$components': [{'$type': 'LineRenderer'}]}]}"),
                ("EnterGrapplingHookState", "GameStateComponent", "{'GameState': 'GrapplingHookMinigameState'}"),
                ("CrabPotPullingGameStateChanger", "CrabPotPullingGameStateChanger", "{'_CharacterMovementState': 'EnterCharacterMovementState', '_MiniGameState': 'EnterGrapplingHookState'}"),
                ("Winch", "WinchComponent", "{'$parent': 'TransposeSource', '_HookItem': 'WinchHook', '_StartingTransform': 'WinchTop', '_PickableTransform': 'WinchBottom', '_HookEndRopeTransform': 'WinchHook', '_LineRenderer': 'Winch', '$position': [6, 1, -8],"
                    + " '$children': [{'$name': 'WinchTop', '$position': [0, 4, 0], '$components': [{'$type': 'TransposeDescriptor', '_Settings': {'TransposeMode': 'Move'}}]},"
                    + " {'$name': 'WinchBottom', '$position': [0, 1, 0], '$components': [{'$type': 'TransposeDescriptor', '_Settings': {'TransposeMode': 'Move'}}]}], '$components': [{'$type': 'LineRenderer'}, {'$type': 'WinchPresenter'}]}"),
                ("WinchHook", "WinchHookComponent", "{'$parent': 'TransposeSource', '_CageHolder': 'WinchCageHolder', '$position': [6, 5, -8], '$children': [{'$name': 'WinchCageHolder'}],"
                    + " '$components': [{'$type': 'Rigidbody', 'm_IsKinematic': true, 'm_UseGravity': false}, {'$type': 'PickableComponent'}, {'$type': 'WinchHookPresenter', '_ActionText': 'UseActionText'}, {'$type': 'BoxCollider'}]}"),
                ("CoilerButton", "CoilerButtonPresenter", "{'_ActionText': 'UseActionText', '_AttachRopeNotification': 'AttachRopeNotification', '$position': [4, 1, 0], '$components': [{'$type': 'BoxCollider'}]}"),
                ("WinchUpButton", "WinchButtonPresenter", "{'_Up': true, '_ActionText': 'UseActionText', '$position': [4, 1, -4], '$components': [{'$type': 'BoxCollider'}]}"),
                ("ProcessesInstaller", "ProcessesInstaller", "{'_WinchHookMaxDistanceCheckSettings': {'MaxDistance': 20, 'WinchHook': 'WinchHook', 'WinchComponent': 'Winch'}}"),
                // The crew on the deck: the hired crewmen stand at their spots and walk between the waypoints of their assignments.
                ("CrewInitializer", "CrewInitializer", "{'$parent': 'TransposeSource', '_TurnOffInitialization': false, '_TransposeSystem': 'TransposeSystem', '_NavigationAgentRoot': 'CrewInitializer',"
                    + " '_PositionTransforms': [{'Transform': 'CrewSpot0'}, {'Transform': 'CrewSpot1'}, {'Transform': 'CrewSpot2'}, {'Transform': 'CrewSpot3'}, {'Transform': 'CrewSpot4'}, {'Transform': 'CrewSpot5'}],"
                    + " '$children': [{'$name': 'CrewSpot0', '$position': [-2, 1, 0]}, {'$name': 'CrewSpot1', '$position': [-1, 1, 0]}, {'$name': 'CrewSpot2', '$position': [0, 1, 0]},"
                    + " {'$name': 'CrewSpot3', '$position': [1, 1, 0]}, {'$name': 'CrewSpot4', '$position': [2, 1, 0]}, {'$name': 'CrewSpot5', '$position': [3, 1, 0]}]}"),
                ("CrabsSortingPoint", "PointOfInterestComponent", "{'$parent': 'TransposeSource', '_PointOfInterest': {'_Position': {'x': -3, 'y': 1, 'z': 4}, '_Type': 'CrabsSorting'}}"),
                Waypoint("Console", -4, 1, -8),
                Waypoint("LauncherButtons", 2, 1, -6),
                Waypoint("Launcher", 5, 1, -8),
                Waypoint("SortingTableButtons", -5, 1, 4),
                Waypoint("CrabsSorting", -3, 1, 3),
                Waypoint("Basket", 1, 1, 2),
                Waypoint("Fridge", -1, 1, 2),
                Waypoint("Warehouse", 0, 1, 3),
                Waypoint("MeatGrinder", -2, 1, 2),
                Waypoint("GrapplingHook", 4, 1, 4),
                // The crane's head: over the launcher (where it lets a pot go), its rest away from it, over the organizer.
                Waypoint("LauncherCraneSafeSpot", 6, 4, -8),
                Waypoint("DefaultCraneSafeSpot", 0, 6, -8),
                Waypoint("OrganizerCraneSafeSpot", 0, 8, -4),
                ("TransposeInstaller", "TransposeInstaller", null),
            },
        };

        /// <summary>
        /// A harbour building: its collider, the building that the pointer clicks, and its presenter, whose opener the
        /// click calls and whose exit event unlocks the other buildings.
        /// </summary>
        private static (string, string, string) Building(string name, string presenter, string opener, string exitEvent, int x) =>
            (name, "InteractableBuilding", $"{{'_BuildingName': '{name}', '_DescriptionIcon': '{name}Icon', '_CinemachineBrain': 'CameraBrain',"
                + $" 'OnClickEvent': ['{name}.{opener}'], '$position': [{x}, 0, 100], '$children': [{{'$name': '{name}Icon', '$type': 'DescriptionIcon'}}],"
                + $" '$components': [{{'$type': 'BoxCollider'}}, {{'$type': '{presenter}', '{exitEvent}': ['{name}.ExitInteraction']}}]}}");

        /// <summary>
        /// A place on the deck that the crew's assignments walk to (or the crane's head moves to), by its type.
        /// </summary>
        private static (string, string, string) Waypoint(string type, int x, int y, int z) =>
            (type + "Waypoint", "NavigationWaypointComponent", $"{{'$parent': 'TransposeSource', '_Waypoint': {{'Position': {{'x': {x}, 'y': {y}, 'z': {z}}}, 'Type': '{type}'}}}}");

        /// <summary>
        /// Assets made so far, by name: ScriptableObjects, prefab GameObjects and other engine
        /// objects. Named looks here before making anything, so each named asset is made once and
        /// shared by every later reference, across scenes too, until ComposeProject clears it.
        /// </summary>
        private static readonly Dictionary<string, Object> _Assets = new Dictionary<string, Object>();
        /// <summary>
        /// Name scopes of the prefabs now being made, one per nested Make, innermost last. Scoped
        /// searches them from last to first and only then the scene's scope, so a name inside a
        /// prefab's JSON means that prefab's own object first.
        /// </summary>
        private static readonly List<Dictionary<string, GameObject>> _Prefabs = new List<Dictionary<string, GameObject>>();
        /// <summary>
        /// Names of the objects of the scene being composed: each table entry under its name, plus
        /// children made from "$children". Compose starts a fresh one at every call, so names from
        /// an earlier scene are not seen while a new one is built.
        /// </summary>
        private static Dictionary<string, GameObject> _Scope = new Dictionary<string, GameObject>();
        /// <summary>
        /// Objects whose JSON asked for a "$parent", with that parent's name. They are moved only
        /// at the end of Compose, once every object of the table exists, so the parent may be any
        /// object of the scene, even one made later in the table or a child that a data file
        /// creates.
        /// </summary>
        private static readonly List<(GameObject, string)> _Parents = new List<(GameObject, string)>();
        /// <summary>
        /// Data file paths by file name without extension; filled on first use by DataFiles and
        /// then kept for the rest of the process.
        /// </summary>
        private static Dictionary<string, string> _DataFiles;

        /// <summary>
        /// The project context, with the project's objects under it; assets are made anew, and those that the code loads
        /// through Resources ("$resource": true) are registered.
        /// </summary>
        public static void ComposeProject()
        {
            // Clearing first makes every asset anew, since Named would otherwise hand back objects
            // from an earlier composition. The Resources registry is emptied for the same reason
            // before the loop below fills it.
            _Assets.Clear();
            Stubs.Engine.Resources.Clear();
            // Every data file is parsed here, whether or not any object refers to it, only to find
            // those flagged as loadable through Resources.
            foreach (string name in DataFiles().Keys)
            {
                using var document = JsonDocument.Parse(File.ReadAllText(DataFile(name)));
                // A "$resource" that is not a JSON true or false makes GetBoolean throw; a file
                // without the key is made later, only if some field names it.
                if (document.RootElement.TryGetProperty("$resource", out JsonElement resource) && resource.GetBoolean())
                {
                    // Made now through Named and registered under its file name. Asked for as a
                    // plain Object, Make needs a "$type" in the file or a type bearing the file's
                    // name, else it throws; a file that describes a component comes back as its
                    // prefab GameObject.
                    Stubs.Engine.Resources.Register(name, (Object)Named(name, typeof(Object)));
                }
            }
            // The project's objects are made as its children, so Compose finds this ProjectContext
            // through its parent and hands it their installers.
            var project = new GameObject("ProjectContext");
            project.AddComponent<ProjectContext>();
            Compose(Project, project.transform);
        }

        /// <summary>
        /// Makes the objects (under parent, if given) with their components and children, fills them, and runs the
        /// context among them with the installers among them in table order.
        /// </summary>
        public static void Compose((string Name, string Type, string Fields)[] objects, Transform parent = null)
        {
            // The main component of each entry, in table order. Only these are searched for the
            // context and its installers; components added through "$components" or on children
            // are not.
            var components = new List<Component>();
            // Each component's JSON, queued so that no field is filled before every object of the
            // table exists. The order of this list is the order the JSON is applied, which is what
            // lets later JSON overwrite earlier.
            var pending = new List<(Component, string)>();
            // A fresh scope per call: names resolve only within this table and within any prefab
            // being made while it is filled.
            _Scope = new Dictionary<string, GameObject>();
            foreach (var entry in objects)
            {
                var gameObject = new GameObject(entry.Name);
                if (parent != null)
                {
                    // False keeps local rather than world coordinates, so the object sits at its
                    // parent's origin until "$position" moves it.
                    gameObject.transform.SetParent(parent, false);
                }
                // The indexer lets a later entry of the same name replace an earlier one; children
                // added in Build use TryAdd, so they never displace a name already taken.
                _Scope[entry.Name] = gameObject;
                // FindType throws ArgumentException when none of the searched assemblies has a
                // type of this name.
                Component component = gameObject.AddComponent(FindType(entry.Type));
                components.Add(component);
                // The type's data file is queued first and the inline Fields second, and pending
                // is applied in order, so a field set in both keeps the inline value; e.g. if
                // UserInterfaceControllerProject's data file also set '_UISettings', 'ProjectUI'
                // from the table is what remains. A type without a data file passes null, which
                // Build skips.
                Build(gameObject, component, DataFile(entry.Type), _Scope, pending);
                if (entry.Fields != null)
                {
                    // Inline JSON is written with single quotes and every apostrophe becomes a
                    // double quote, so a value here can hold no apostrophe of its own.
                    Build(gameObject, component, entry.Fields.Replace('\'', '"'), _Scope, pending);
                }
            }
            // The parent name must be in this call's scope, otherwise the dictionary throws
            // KeyNotFoundException. The child keeps its local position, so its "$position" ends up
            // relative to the named parent.
            foreach (var (child, parentName) in _Parents)
            {
                child.transform.SetParent(_Scope[parentName].transform, false);
            }
            // Emptied here so the next Compose starts with no leftover requests.
            _Parents.Clear();
            // Fields are filled only now, when every object of the table exists and sits under its
            // final parent.
            Fill(pending);
            // Under a parent, the parent's own Context, the ProjectContext, is used; otherwise the
            // first Context among the main components, the SceneContext that heads each scene
            // table. With neither, the objects are still made but no installer runs.
            var context = (parent != null ? parent.GetComponent<Context>() : null) ?? components.OfType<Context>().FirstOrDefault();
            if (context != null)
            {
                // Installers join in table order, the order in which Zenject installs them; main
                // components that are not MonoInstallers are not handed over. Only the Run
                // matching the context's kind is called.
                context.Installers.AddRange(components.OfType<MonoInstaller>());
                (context as ProjectContext)?.Run();
                (context as SceneContext)?.Run();
            }
        }

        /// <summary>
        /// A type of the game, else of the stand-ins, else of the game's debug tools, by name.
        /// </summary>
        private static Type FindType(string name) => FindTypeOrNull(name) ?? throw new ArgumentException("no type " + name);

        /// <summary>
        /// Searches in turn the assembly holding SceneLoader, the one holding GameObject and the
        /// one holding DebugInput; the first type whose simple or full name matches wins, so a
        /// simple name shared by two types resolves to whichever comes first in that order. The
        /// types are read again at every call; nothing is cached.
        /// </summary>
        private static Type FindTypeOrNull(string name) =>
            new[] { typeof(Sellaro.DeadliestCatch.Systems.SceneLoading.SceneLoader).Assembly, typeof(GameObject).Assembly, typeof(Sellaro.DeadliestCatch.Debug.DebugInput).Assembly }
                .SelectMany(a => a.GetTypes()).FirstOrDefault(t => t.Name == name || t.FullName == name);

        #region Data

        /// <summary>
        /// The object's other components ("$components") and children ("$children"), made now and named in scope;
        /// the JSON of each component waits in pending until every object exists.
        /// </summary>
        private static void Build(GameObject gameObject, Component component, string json, Dictionary<string, GameObject> scope, List<(Component, string)> pending)
        {
            // Null stands for a type without a data file, or a bare Transform child, and adds
            // nothing.
            if (json == null)
            {
                return;
            }
            // Text that does not open a JSON object is taken for a file path, which is what
            // DataFile returns; inline Fields and entries of "$components" and "$children" are
            // already JSON.
            if (!json.TrimStart().StartsWith("{"))
            {
                json = File.ReadAllText(json);
            }
            // Queued before its "$components" are handled, so the reuse check below can tell this
            // component apart from an unclaimed one of the same type.
            pending.Add((component, json));
            using var document = JsonDocument.Parse(json);
            JsonElement root = document.RootElement;
            // Only an explicit false deactivates, and it does so while the object is still being
            // built, before any of its fields is filled.
            if (root.TryGetProperty("$active", out JsonElement active) && !active.GetBoolean())
            {
                gameObject.SetActive(false);
            }
            if (root.TryGetProperty("$tag", out JsonElement tag))
            {
                gameObject.tag = tag.GetString();
            }
            if (root.TryGetProperty("$parent", out JsonElement parent))
            {
                // Not moved yet, since the parent may be made later in the table; Compose moves it
                // once all objects exist.
                _Parents.Add((gameObject, parent.GetString()));
            }
            if (root.TryGetProperty("$layer", out JsonElement layer))
            {
                // A layer number, e.g. 8; a layer given by name makes GetInt32 throw.
                gameObject.layer = layer.GetInt32();
            }
            if (root.TryGetProperty("$position", out JsonElement position))
            {
                // Needs at least three numbers, read as local x, y, z; e.g. PlayerCamera's [0,
                // 1.6, 0] places it 1.6 above its parent, the Player object.
                float[] xyz = position.EnumerateArray().Select(p => p.GetSingle()).ToArray();
                gameObject.transform.localPosition = new Vector3(xyz[0], xyz[1], xyz[2]);
            }
            // Further components on the same object, each naming its type in "$type"; like the
            // main one, each takes its type's data file and then its own JSON.
            if (root.TryGetProperty("$components", out JsonElement more))
            {
                foreach (JsonElement other in more.EnumerateArray())
                {
                    Type type = FindType(other.GetProperty("$type").GetString());
                    // One that [RequireComponent] has added already is filled, not added again.
                    Component added = gameObject.GetComponents(type).FirstOrDefault(c => c.GetType() == type && pending.All(p => p.Item1 != c)) ?? gameObject.AddComponent(type);
                    // Data file first, then the entry's own JSON, so the entry wins where both set
                    // a field; the entry's "$type" key matches no field, so JsonUtility and
                    // Resolve pass over it.
                    Build(gameObject, added, DataFile(type.Name), scope, pending);
                    Build(gameObject, added, other.GetRawText(), scope, pending);
                }
            }
            // Each child needs "$name", since GetProperty throws otherwise, and is parented at
            // once with its local coordinates kept.
            if (root.TryGetProperty("$children", out JsonElement children))
            {
                foreach (JsonElement child in children.EnumerateArray())
                {
                    var childObject = new GameObject(child.GetProperty("$name").GetString());
                    childObject.transform.SetParent(gameObject.transform, false);
                    // TryAdd keeps the first object of a name, so a child never replaces an entry
                    // or earlier child of the same name; e.g. the Changelog entry's child
                    // ChangelogEntries becomes reachable by that name for '_EntriesRoot'.
                    scope.TryAdd(childObject.name, childObject);
                    // Without "$type" a child is a bare object whose Transform stands as its
                    // component.
                    Type type = child.TryGetProperty("$type", out JsonElement typeName) ? FindType(typeName.GetString()) : typeof(Transform);
                    Component added = type == typeof(Transform) ? childObject.transform : childObject.AddComponent(type);
                    // A bare child has no data file to apply; a typed one takes its type's file
                    // before its own JSON.
                    Build(childObject, added, type == typeof(Transform) ? null : DataFile(type.Name), scope, pending);
                    // The child's JSON goes through Build like any object's, so it may carry its
                    // own "$components", "$children", "$position" or "$parent".
                    Build(childObject, added, child.GetRawText(), scope, pending);
                }
            }
        }

        private static void Fill(List<(Component Component, string Json)> pending)
        {
            // Applied in queue order, so for any one component its data file comes before its
            // inline values.
            foreach (var (component, json) in pending)
            {
                Apply(component, json);
            }
            // Placeholders come last and once per component, so only object fields that no JSON
            // filled get a blank widget; components from the engine assembly, such as a
            // BoxCollider, get none.
            foreach (Component component in pending.Select(p => p.Component).Where(c => c.GetType().Assembly != typeof(GameObject).Assembly).Distinct())
            {
                AddPlaceholders(component);
            }
        }

        /// <summary>
        /// Unity's JSON into the serialized fields, then the object references, calls and values that it leaves out.
        /// </summary>
        private static void Apply(object target, string json)
        {
            // JsonUtility sets the plain values and nested serializable data; Resolve then walks
            // the same JSON for what needs more, such as object names, enum names, event calls,
            // dictionaries and list items, reading on top of what JsonUtility left.
            JsonUtility.FromJsonOverwrite(json, target);
            using var document = JsonDocument.Parse(json);
            Resolve(document.RootElement, target);
        }

        private static void Resolve(JsonElement json, object target)
        {
            // Only fields named in the JSON are touched; the rest keep what construction or
            // JsonUtility gave them. Each one is written back even when Read returns the value it
            // already held, which is how a boxed struct altered in Read reaches the target.
            foreach (FieldInfo field in SerializedFields(target.GetType()))
            {
                if (json.TryGetProperty(field.Name, out JsonElement value))
                {
                    field.SetValue(target, Read(value, field.FieldType, field.GetValue(target)));
                }
            }
        }

        /// <summary>
        /// A value as the JSON gives it, on top of what JsonUtility has read into existing.
        /// </summary>
        private static object Read(JsonElement value, Type type, object existing)
        {
            // The element type for arrays and List<T>, else null; other collection types are not
            // read as lists.
            Type element = type.IsArray ? type.GetElementType() : type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0] : null;
            // Enum names match case-insensitively, e.g. 'Move' for a TransposeMode; an enum given
            // as a number falls through and keeps what JsonUtility read.
            if (type.IsEnum && value.ValueKind == JsonValueKind.String)
            {
                return Enum.Parse(type, value.GetString(), true);
            }
            // Engine objects and interfaces always go through Reference; an abstract non-engine
            // type does so only when given as a JSON object, whose "$type" names the concrete
            // class.
            if (IsReference(type) || (type.IsAbstract && value.ValueKind == JsonValueKind.Object))
            {
                return Reference(value, type);
            }
            if (element != null && value.ValueKind == JsonValueKind.Array)
            {
                // The items JsonUtility already read are reused by position, so each new item is
                // read on top of its old one; past their end an item starts from Plain.
                var old = existing as IList;
                // E.g. '_PositionTransforms': [{'Transform': 'CrewSpot0'}, …]: each item starts as
                // the element JsonUtility made and its 'Transform' string is then resolved to the
                // CrewSpot0 object; a string item of a reference type, like 'CoilerRopeMaterial'
                // in 'm_Materials', becomes the named asset.
                var items = value.EnumerateArray().Select((item, i) => Read(item, element, old != null && i < old.Count ? old[i] : Plain(item, element))).ToList();
                // The field gets a new array or list of the JSON's length; the old one is dropped,
                // not edited.
                IList list = type.IsArray ? Array.CreateInstance(element, items.Count) : (IList)Activator.CreateInstance(type);
                for (int i = 0; i < items.Count; i++)
                {
                    if (type.IsArray) list[i] = items[i]; else list.Add(items[i]);
                }
                return list;
            }
            // An event takes strings "Object.Method" or "Object.Method:argument"; each becomes a
            // persistent call on the event already in the field, or on a new one if the field is
            // null.
            if (typeof(UnityEventBase).IsAssignableFrom(type) && value.ValueKind == JsonValueKind.Array)
            {
                var unityEvent = (UnityEventBase)(existing ?? Activator.CreateInstance(type));
                foreach (JsonElement call in value.EnumerateArray())
                {
                    string text = call.GetString();
                    // The first colon ends the call and the rest, colons included, is the
                    // argument; e.g. 'CraneInteraction.SwitchCraneMode:Top' gives head
                    // 'CraneInteraction.SwitchCraneMode', receiver 'CraneInteraction', method
                    // 'SwitchCraneMode' and argument 'Top'.
                    int colon = text.IndexOf(':');
                    string head = colon < 0 ? text : text.Substring(0, colon);
                    // The last dot splits receiver from method, so a receiver name may itself
                    // contain dots; a call without any dot makes Substring throw.
                    int dot = head.LastIndexOf('.');
                    string method = head.Substring(dot + 1);
                    // Without a colon the call gets a null argument.
                    Stubs.Engine.Events.AddPersistent(unityEvent, Receiver(head.Substring(0, dot), method), method, colon < 0 ? null : text.Substring(colon + 1));
                }
                return unityEvent;
            }
            // Entries come either from a list of {"Key", "Value"} objects or from a JSON object's
            // property names; a name is first turned into a JSON string, so it converts like any
            // string, e.g. key "3" for an int key becomes 3 through Plain.
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Dictionary<,>))
            {
                Type[] arguments = type.GetGenericArguments();
                // A new dictionary replaces the field; a key given twice keeps its last value.
                var dictionary = (IDictionary)Activator.CreateInstance(type);
                IEnumerable<(JsonElement Key, JsonElement Value)> entries = value.ValueKind == JsonValueKind.Array
                    ? value.EnumerateArray().Select(e => (e.GetProperty("Key"), e.GetProperty("Value")))
                    : value.EnumerateObject().Select(p => (JsonDocument.Parse(JsonSerializer.Serialize(p.Name)).RootElement, p.Value));
                foreach (var (key, entry) in entries)
                {
                    // Each key and value starts from Plain and then passes through Read, so
                    // reference values resolve by name and enum keys may be given by name.
                    dictionary[Read(key, arguments[0], Plain(key, arguments[0]))] = Read(entry, arguments[1], Plain(entry, arguments[1]));
                }
                return dictionary;
            }
            if (value.ValueKind == JsonValueKind.Object && existing != null)
            {
                // A nested serializable object that JsonUtility already made gets its references
                // resolved in place; e.g. in '_InteractionSettings': {'RayCamera': 'Camera',
                // 'RayDistance': 1000}, RayDistance comes from JsonUtility and RayCamera from the
                // object named Camera. With no existing instance nothing more is read.
                Resolve(value, existing);
            }
            // Numbers, strings, booleans, numeric enums and anything else unhandled keep the value
            // JsonUtility read.
            return existing;
        }

        /// <summary>
        /// A value that holds no engine object, read as JsonUtility reads it (enums also by name).
        /// </summary>
        private static object Plain(JsonElement value, Type type)
        {
            if (IsReference(type) || type.IsAbstract)
            {
                // References and abstract types start empty; Read hands them to Reference, which
                // fills them from the JSON.
                return null;
            }
            if (type.IsEnum)
            {
                // Enums by name, case-insensitively, or by their integer value.
                return value.ValueKind == JsonValueKind.String ? Enum.Parse(type, value.GetString(), true) : Enum.ToObject(type, value.GetInt64());
            }
            if (type == typeof(string) || type.IsPrimitive)
            {
                // A string converts with the invariant culture, e.g. "2.67" gives 2.67 for a float
                // on any locale; a number goes through double, so 8 becomes 8 for an int; any
                // other kind is read as a boolean, and GetBoolean throws on null.
                return value.ValueKind == JsonValueKind.String ? Convert.ChangeType(value.GetString(), type, CultureInfo.InvariantCulture)
                    : value.ValueKind == JsonValueKind.Number ? Convert.ChangeType(value.GetDouble(), type, CultureInfo.InvariantCulture)
                    : value.GetBoolean();
            }
            // Serializable classes and structs are made fresh by JsonUtility from the item's own
            // JSON.
            return JsonUtility.FromJson(value.GetRawText(), type);
        }

        /// <summary>
        /// Engine objects and interfaces are always looked up by name or made, never read as plain
        /// data.
        /// </summary>
        private static bool IsReference(Type type) => typeof(Object).IsAssignableFrom(type) || type.IsInterface;

        private static object Reference(JsonElement value, Type type)
        {
            switch (value.ValueKind)
            {
                case JsonValueKind.String:
                    // A string names an object, a component or an asset, found or made by Named.
                    return Named(value.GetString(), type);
                case JsonValueKind.Object:
                    // An inline object makes a new value: of the type its "$type" names, else of
                    // the field's type.
                    Type made = value.TryGetProperty("$type", out JsonElement typeName) ? FindType(typeName.GetString()) : type;
                    if (typeof(Object).IsAssignableFrom(made))
                    {
                        // An engine object is made without a name, so it is not cached and every
                        // such inline object yields its own instance; Make reads "$type" again
                        // itself.
                        return Make(value.GetRawText(), type, null);
                    }
                    // Any other class is built with its non-public constructor allowed, then
                    // filled like a component, references included.
                    object instance = Activator.CreateInstance(made, true);
                    Apply(instance, value.GetRawText());
                    return instance;
                default:
                    // Null and any other kind, such as a number or an array, give null, which
                    // clears the field.
                    return null;
            }
        }

        /// <summary>
        /// An object so named in the prefabs being made, innermost first, else in the scene being made.
        /// </summary>
        private static GameObject Scoped(string name) =>
            _Prefabs.AsEnumerable().Reverse().Append(_Scope).Select(s => s.TryGetValue(name, out GameObject o) ? o : null).FirstOrDefault(o => o != null);

        /// <summary>
        /// The target of a call: the component of a named object that has the method, else an asset.
        /// </summary>
        private static Object Receiver(string name, string method)
        {
            // An object of the scene or of a prefab being made comes first; the asset lookup only
            // serves names that no such object has.
            GameObject found = Scoped(name);
            const BindingFlags methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            // The first component with a method of that name, public or not, wins, the Transform
            // included; e.g. 'EnterMainMenuState.ChangeState' lands on the GameStateComponent, and
            // a found object without such a method makes First throw. With no object, e.g.
            // 'GameStateManager.RestorePreviousState' in the harbour scene, the name resolves to
            // the GameStateManager asset already made for the project's GameStateInstaller.
            return found != null
                ? found.GetComponents<Component>().First(c => c.GetType().GetMethods(methods).Any(m => m.Name == method))
                : (Object)Named(name, typeof(Object));
        }

        /// <summary>
        /// An object of the prefabs being made, else of the scene being made ("Object.Component" names one of its
        /// components), else an asset: made once from its data file, or blank.
        /// </summary>
        private static object Named(string name, Type type)
        {
            GameObject found = Scoped(name);
            int dot = name.LastIndexOf('.');
            // A dotted name with no object of its own picks a component, e.g.
            // 'Player.CameraController' would give that component of the Player object; the part
            // after the dot must be a type name, or FindType throws.
            if (found == null && dot > 0 && Scoped(name.Substring(0, dot)) is GameObject owner)
            {
                return owner.GetComponent(FindType(name.Substring(dot + 1)));
            }
            // A cached asset that is not a prefab is returned whatever type was asked for; a
            // prefab is treated below like a found object.
            if (found == null && _Assets.TryGetValue(name, out Object asset))
            {
                if (!(asset is GameObject prefab))
                {
                    return asset;
                }
                found = prefab;
            }
            if (found != null)
            {
                // The requested type picks what is handed over: the GameObject itself for
                // GameObject or Object, its transform for Transform, else its component of that
                // type, which is null when the object has none.
                return type == typeof(GameObject) ? found : type == typeof(Transform) ? found.transform : type == typeof(Object) ? found : (object)found.GetComponent(type);
            }
            string file = DataFile(name);
            // Found nowhere: the asset is made from its data file, or from empty JSON, and cached
            // under the name, so the next reference gets the same object.
            return Make(file != null ? File.ReadAllText(file) : "{}", type, name);
        }

        /// <summary>
        /// A ScriptableObject, a prefab (a GameObject holding the component, its other components and children, with
        /// placeholder widgets) or another asset.
        /// </summary>
        private static object Make(string json, Type requested, string name)
        {
            // The made type is the requested one unless the JSON names another in "$type".
            Type type = requested;
            using (var document = JsonDocument.Parse(json))
            {
                if (document.RootElement.TryGetProperty("$type", out JsonElement typeName))
                {
                    type = FindType(typeName.GetString());
                }
                else if (type.IsAbstract || type.IsInterface || type == typeof(GameObject) || type == typeof(Object))
                {
                    // A request for an abstract type, an interface, GameObject or Object takes the
                    // type named like the asset itself; a GameObject request with no such type
                    // becomes an empty prefab carrying only its Transform, and any other throws.
                    type = FindTypeOrNull(name) ?? (type == typeof(GameObject) ? typeof(Transform) : throw new ArgumentException("no type " + name));
                }
            }
            Object made;
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                // The callback names, caches and fills the new ScriptableObject; it is cached
                // under its name before Apply, so a reference to that name met while filling it
                // finds this object rather than making another.
                made = Stubs.Engine.Assets.CreateScriptableObject(type, so =>
                {
                    so.name = name ?? type.Name;
                    if (name != null)
                    {
                        _Assets[name] = so;
                    }
                    Apply(so, json);
                });
            }
            else if (typeof(Component).IsAssignableFrom(type))
            {
                // A component type becomes a prefab, a GameObject holding the component, cached
                // before it is built for the same reason.
                GameObject prefab = Stubs.Engine.Assets.NewPrefab(name ?? type.Name);
                if (name != null)
                {
                    _Assets[name] = prefab;
                }
                // A Transform request uses the prefab's own transform, which every GameObject
                // already has.
                Component component = type == typeof(Transform) ? prefab.transform : prefab.AddComponent(type);
                // The prefab's scope starts with the prefab under its own name; its children add
                // themselves while it is built.
                var scope = new Dictionary<string, GameObject> { [prefab.name] = prefab };
                var pending = new List<(Component, string)>();
                // Pushed for the build, so names in the prefab's JSON find its own parts first,
                // then those of any enclosing prefab, then the scene's.
                _Prefabs.Add(scope);
                try
                {
                    Build(prefab, component, json, scope, pending);
                    // The prefab's JSON is applied here at once, apart from the scene's pending
                    // queue.
                    Fill(pending);
                }
                finally
                {
                    // Popped even when building throws, so the names of a failed prefab do not
                    // linger in later lookups.
                    _Prefabs.Remove(scope);
                }
                made = prefab;
            }
            else
            {
                // Any other engine object, e.g. a material, is only constructed and named; its
                // JSON is not applied.
                made = (Object)Activator.CreateInstance(type, true);
                made.name = name ?? type.Name;
            }
            if (name != null)
            {
                // Cached once more after making, which also covers the plain branch above; unnamed
                // inline objects are never cached.
                _Assets[name] = made;
            }
            // A prefab asked for as one of its components yields that component, null if absent;
            // asked for as GameObject or Object it yields the prefab itself.
            return made is GameObject gameObject && requested != typeof(GameObject) && requested != typeof(Object) ? gameObject.GetComponent(requested) : made;
        }

        /// <summary>
        /// Blank engine widgets (text, buttons, images, transforms…) for the empty object fields a prefab would fill,
        /// each on a child object named after the field.
        /// </summary>
        private static void AddPlaceholders(Component component)
        {
            foreach (FieldInfo field in SerializedFields(component.GetType()))
            {
                Type type = field.FieldType;
                // Only GameObject fields and component types defined in the engine assembly get a
                // widget; fields typed with the game's own components stay empty.
                bool engineType = type == typeof(GameObject) || (typeof(Component).IsAssignableFrom(type) && type.Assembly == typeof(GameObject).Assembly);
                // A field already set, by JSON or construction, is left as it is.
                if (!engineType || field.GetValue(component) as Object != null)
                {
                    continue;
                }
                if (type.IsAbstract)
                {
                    // For an abstract engine type the first concrete subtype in its assembly is
                    // used, in the order GetTypes lists them.
                    type = type.Assembly.GetTypes().FirstOrDefault(t => type.IsAssignableFrom(t) && !t.IsAbstract);
                }
                // The widget sits on a new child of the component's object, named after the field,
                // e.g. a field _Title gets a child _Title.
                GameObject child = Stubs.Engine.Assets.NewPrefab(field.Name, component.transform);
                object widget = type == typeof(GameObject) ? child : type == typeof(Transform) ? child.transform : (object)child.AddComponent(type);
                field.SetValue(component, widget);
            }
        }

        private static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            // Climbs from the component's class up to, but not including, MonoBehaviour,
            // ScriptableObject, Object or object, so engine base classes add no fields while
            // private fields of the game's own base classes do, e.g. UIScreen's _Properties for a
            // window.
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                // DeclaredOnly returns each class's own fields, so no inherited field is met twice
                // on the way up.
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Readonly fields are skipped; the rest count when public, marked
                    // SerializeField, or marked for Odin serialization.
                    if (!field.IsInitOnly && (field.IsPublic || field.IsDefined(typeof(SerializeField), false) || field.IsDefined(typeof(Sirenix.Serialization.OdinSerializeAttribute), false)))
                    {
                        yield return field;
                    }
                }
            }
        }

        /// <summary>
        /// Null when no data file has that name, which Build reads as nothing to apply and Named as
        /// a blank asset.
        /// </summary>
        private static string DataFile(string name) => DataFiles().TryGetValue(name, out string file) ? file : null;

        /// <summary>
        /// Each data file by its name, the first found where two share one; read once from the folder.
        /// </summary>
        private static Dictionary<string, string> DataFiles() => _DataFiles ??=
            Directory.EnumerateFiles(FindDataFolder(), "*.json", SearchOption.AllDirectories)
                .GroupBy(Path.GetFileNameWithoutExtension).ToDictionary(g => g.Key, g => g.First());

        private static string FindDataFolder()
        {
            // Climbs from the program's base directory through each parent in turn, so the data
            // folder is found however deep the running build sits below it.
            for (var directory = new DirectoryInfo(AppContext.BaseDirectory); directory != null; directory = directory.Parent)
            {
                string candidate = Path.Combine(directory.FullName, "001_SellaroDeadliestCatch", "data");
                if (Directory.Exists(candidate))
                {
                    // The nearest match going upward wins.
                    return candidate;
                }
            }
            // Reaching the file system root without a match throws, naming the directory the
            // search began from.
            throw new DirectoryNotFoundException("001_SellaroDeadliestCatch/data not found above " + AppContext.BaseDirectory);
        }

        #endregion
    }
}
