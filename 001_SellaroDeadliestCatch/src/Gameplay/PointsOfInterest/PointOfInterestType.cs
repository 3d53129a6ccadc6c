/*
 * Points of interest numbered 0-14, sharing names and numbers with the first fifteen WaypointType
 * members, so a cast between the two keeps the name.
 */
using System;

namespace Sellaro.DeadliestCatch.Gameplay.PointsOfInterest
{
    [Serializable]
    public enum PointOfInterestType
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
        CrabsSorting = 14
    }
}
