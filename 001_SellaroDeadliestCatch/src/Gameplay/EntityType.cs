/*
 * Numbers every interactable or tracked kind of thing: items, equipment, harbor buildings, UI
 * buttons, tablet shortcuts, crew assignments and crewman slots. Values are explicit and grouped
 * in ranges: 0-71 for world objects and controls, 256 for organizer slots, 300-310 for tablet
 * shortcuts, 400-415 for assignment and workflow buttons, 416-419 for crewman slots, and 1000 for
 * NONE.
 */
namespace Sellaro.DeadliestCatch.Gameplay
{
    public enum EntityType
    {
        /// <summary>
        /// WinchHook is 0, so default(EntityType) is WinchHook, not NONE; keep this in mind
        /// wherever an unset value matters.
        /// </summary>
        WinchHook = 0, 
        CrabItem = 1, 
        Buoy = 2, 
        GrapplingHook = 3, 
        CrabContainer = 4,
        CrabPot = 5, 
        CrabPile = 6, 
        PotRepairKit = 7, 
        PenetratingOil = 8, 
        HerringBait = 9, 
        /// <summary>
        /// Each bait has a loose kind and a block kind numbered one after it, for herring, sardines
        /// and saury.
        /// </summary>
        HerringBaitBlock = 10,
        SardinesBait = 11, 
        SardinesBaitBlock = 12, 
        SauryBait = 13, 
        SauryBaitBlock = 14, 
        CoilingSystem = 15,
        Crane = 16, 
        Grinder = 17, 
        Launcher = 18, 
        SortingTable = 19, 
        Winch = 20, 
        Shop = 21, 
        GasStation = 22, 
        ProcessingFactory = 23, 
        FinesOffice = 24, 
        Skill = 25,
        Crab = 26, 
        CrabPotDoor = 27, 
        EnemyController = 28, 
        Enemy = 29, 
        LauncherLever = 30,
        TurnCoilerButton = 31, 
        Fridge = 32, 
        Warehouse = 33, 
        BuoyBasket = 34, 
        CrabPotBaitHolder = 35,
        MoveWinchUpButton = 36, 
        MoveWinchDownButton = 37, 
        FloatingPotTrigger = 38, 
        CrabPotBuoyHolder = 39,
        LightSwitch = 40, 
        OpenSortingTableButton = 41, 
        CloseSortingTableButton = 42, 
        LauncherButton = 43,
        Hatch = 44, 
        GrapplingHookMinigame = 45, 
        DutchHarborVessel = 46,
        /// <summary>
        /// The three sorting-table pails, main, good and bad, take 47 to 49.
        /// </summary>
        SortingTableMainPail = 47,
        SortingTableGoodPail = 48,
        SortingTableBadPail = 49,
        SeabedMapButton = 50,
        TemperatureMapButton = 51,
        EquipmentUpgradesButton = 52,
        AutomationUpgradesButton = 53,
        ShipUpgradesButton = 54,
        ConsoleArea = 55,
        DeckhandsKnowHowSkillButton = 56,
        EquipmentUsageSkillButton = 57,
        ResourcefulnessSkillButton = 58,
        DiscountSkill = 59,
        UpgradesShop = 60,
        WheelhouseDoorLower = 61,
        WheelhouseDoorUpper = 62,
        Map = 63,
        CrabPotMapTracker = 64,
        CrabPotSlotsTrigger = 65,
        RestTime = 66,
        Vessel = 67,
        CargoHold = 68,
        GrapplingArea = 69,
        RecruitmentOffice = 70,
        CrewManagementPanel = 71,
        
        
        /// <summary>
        /// A member added without an explicit value takes the previous value plus one, so give new
        /// entries explicit numbers to keep them inside their range.
        /// </summary>
        ObjectOrganizerSlot = 256,

        TabletShortcutVessel = 300,
        TabletShortcutCaptainSkills = 301,
        TabletShortcutMission = 302,
        TabletShortcutLeaderboards = 303,
        TabletShortcutMap = 304,
        TabletShortcutNotifications = 305,
        TabletShortcutFines = 306,
        TabletShortcutGuidebook = 307,
        TabletShortcutCamera = 308,
        TabletShortcutCrew = 309,
        TabletShortcutHiringCrew = 310,

        /// <summary>
        /// The order here differs from Assignments: DeckCleaning and Cooking come before
        /// EquipmentRepairing, and the numbers have no gaps, so the two enums cannot be mapped by
        /// offset.
        /// </summary>
        AssignmentThrowingMoveCrabPotTowardLauncher = 400,
        AssignmentThrowingPrepareCrabPot = 401,
        AssignmentThrowingThrowCrabPot = 402,
        AssignmentCatchingCatchCrabPot = 403,
        AssignmentCatchingPutCrabPotOnLauncher = 404,
        AssignmentCatchingSpillOutCrabs = 405,
        AssignmentCatchingMoveCrabPotTowardDeck = 406,
        AssignmentOtherCrabsSorting = 407,
        AssignmentOtherDeckCleaning = 408,
        AssignmentOtherCooking = 409,
        AssignmentOtherEquipmentRepairing = 410,
        AssignmentOtherBaitPreparation = 411,
        WorkflowPotCatchingButton  = 412,
        WorkflowPotThrowingButton = 413,
        WorkflowRestingButton = 414,
        UnassignButtons = 415,

        CrewmanSlot1 = 416,
        CrewmanSlot2 = 417,
        CrewmanSlot3 = 418,
        CrewmanSlot4 = 419,


        /// <summary>
        /// NONE is 1000, clear of every range above.
        /// </summary>
        NONE = 1000
    }
}
