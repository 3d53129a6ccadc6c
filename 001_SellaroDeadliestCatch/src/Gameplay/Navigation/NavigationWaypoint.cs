/*
 * Plain serializable data for one waypoint: a world position and the type that NavigationSystem
 * uses as its key.
 */
#region Usings

using System;
using UnityEngine;

#endregion

namespace Sellaro.DeadliestCatch.Gameplay.Navigation
{
    [Serializable]
    public sealed class NavigationWaypoint
    {
        #region Public Fields

        public Vector3 Position;
        public WaypointType Type;

        #endregion
    }
}
