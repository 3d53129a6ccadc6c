/*
 * Registry of navigation waypoints keyed by WaypointType, so it holds at most one waypoint per
 * type. Waypoint components add and remove themselves, and callers look waypoints up by type or by
 * nearness to a point.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Linq;
using Sirenix.OdinInspector;
using UnityEngine;

#endregion

namespace Sellaro.DeadliestCatch.Gameplay.Navigation
{
    [Serializable]
    public sealed class NavigationSystem
    {
        #region Public Properties

        public bool IsSystemReady => _Waypoints.Count > 0 && _Waypoints.All(x => x.Value != null);

        #endregion


        #region Public Methods

        public NavigationWaypoint GetWaypoint(WaypointType waypointType)
        {
            return !_Waypoints.TryGetValue(waypointType, out var waypoint) ? null : waypoint;
        }

        public void AddWaypoint(NavigationWaypoint waypoint)
        {
            // Dictionary.Add throws ArgumentException when a waypoint of the same type is already
            // registered.
            _Waypoints.Add(waypoint.Type, waypoint);
        }

        public void RemoveWaypoint(NavigationWaypoint waypoint)
        {
            // Removes by type alone, so it drops whatever waypoint holds that type, even a
            // different instance.
            _Waypoints.Remove(waypoint.Type);
        }

        public NavigationWaypoint GetWaypointByPosition(Vector3 position, float distance = 0f)
        {
            try
            {
                // First throws when nothing lies within distance plus Mathf.Epsilon, and the catch
                // turns that into null. With the default of 0, only a near-exact match counts. If
                // several waypoints match, which one is returned follows the dictionary's
                // unspecified order.
                var el = _Waypoints.First(x => Vector3.Distance(x.Value.Position, position) <= distance + Mathf.Epsilon);
                return el.Value;
            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion


        #region Private Properties

        [ShowInInspector]
        private Dictionary<WaypointType, NavigationWaypoint> _Waypoints { get; } = new Dictionary<WaypointType, NavigationWaypoint>();

        #endregion
    }
}
