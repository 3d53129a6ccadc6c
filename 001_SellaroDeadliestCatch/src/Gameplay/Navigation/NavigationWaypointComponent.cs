/*
 * Scene object that registers its serialized waypoint with the injected NavigationSystem in Awake
 * and removes it in OnDestroy. The editor callbacks OnValidate and Reset copy the transform's
 * position into the waypoint. Moving the object at runtime therefore does not change Position, and
 * a second waypoint of the same type makes Awake throw.
 */
#region Usings

using Zenject;
using UnityEngine;

#endregion

namespace Sellaro.DeadliestCatch.Gameplay.Navigation
{
    public sealed class NavigationWaypointComponent : MonoBehaviour
    {
        #region Public Properties

        public WaypointType Type => _Waypoint.Type;

        public Vector3 Position => _Waypoint.Position;

        #endregion


        #region Unity's Methods

        private void Awake()
        {
            _NavigationSystem.AddWaypoint(_Waypoint);
        }

        private void OnDestroy()
        {
            _NavigationSystem.RemoveWaypoint(_Waypoint);
        }

        private void OnValidate()
        {
            _Waypoint.Position = transform.position;
        }

        private void Reset()
        {
            _Waypoint.Position = transform.position;
        }

        #endregion


        #region Private Fields

        [SerializeField]
        private NavigationWaypoint _Waypoint;

        [Zenject.Inject]
        private NavigationSystem _NavigationSystem;

        #endregion
    }
}
