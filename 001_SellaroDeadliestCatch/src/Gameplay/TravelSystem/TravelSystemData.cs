/*
 * Designer asset with the travel system's tuning. It sets how near, in map pixels, a new waypoint
 * must be to the route to split it and how near, in world meters, the fast-travel tracker must
 * come to clear a waypoint. It also picks the mouse button for each waypoint action.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Sirenix.OdinInspector;

namespace Sellaro.DeadliestCatch.Gameplay.TravelSystem
{
    [CreateAssetMenu(menuName = "Deadliest Catch/Gameplay/TravelSystem Data")]
    [HideMonoScript]
    public sealed class TravelSystemData : ScriptableObject
    {
        public float MaxDistanceToLine => _MaxDistanceToLine;
        public int WaypointClearDistance => _WaypointClearDistance;
        public PointerEventData.InputButton FastTravel => _FastTravel;
        public PointerEventData.InputButton AddWaypoint => _AddWaypoint;
        public PointerEventData.InputButton RemoveWaypoint => _RemoveWaypoint;
        public PointerEventData.InputButton Drag => _Drag;

        [SerializeField] [Tooltip("In pixels on map")] private float _MaxDistanceToLine = 20;
        [SerializeField] [Tooltip("In world space meters")] private int _WaypointClearDistance = 100;
        /// <summary>
        /// Left when unset, the first InputButton value; adding, removing and dragging all default
        /// to Right.
        /// </summary>
        [SerializeField] private PointerEventData.InputButton _FastTravel;
        [SerializeField] private PointerEventData.InputButton _AddWaypoint = PointerEventData.InputButton.Right;
        [SerializeField] private PointerEventData.InputButton _RemoveWaypoint = PointerEventData.InputButton.Right;
        [SerializeField] private PointerEventData.InputButton _Drag = PointerEventData.InputButton.Right;
    }
}
