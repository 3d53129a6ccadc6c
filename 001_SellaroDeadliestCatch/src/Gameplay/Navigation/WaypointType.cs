/*
 * Named navigation spots; Unity stores enum fields by their integer value, so keep existing
 * numbers fixed.
 */
using System;

namespace Sellaro.DeadliestCatch.Gameplay.Navigation
{
    [Serializable]
    public enum WaypointType
    {
        Basket = 0,
        Center = 1,
        Coiler = 2,
        Console = 3,
        Crane = 4,
        CraneButtons = 5,
        Fridge = 6,
        Launcher = 7,
        LauncherButtons = 8,
        Table = 9,
        TableButtons = 10,
        Winch = 11,
        MeatGrinder = 12,
        SortingTableButtons = 13,
        CrabsSorting = 14,
        Warehouse = 15,
        GrapplingHook = 16,
        /// <summary>
        /// Values 0-14 match PointOfInterestType name for name; 15-19 exist only here.
        /// </summary>
        LauncherCraneSafeSpot = 17,
        DefaultCraneSafeSpot = 18,
        OrganizerCraneSafeSpot = 19
    }
}
