/*
 * Keeps the player's route of waypoint markers on the world map, draws it as one UI line and
 * forwards fast-travel start and stop requests to the IFastTravel in Settings. Zenject calls
 * Initialize, which subscribes to map click, show and hide events and takes a line renderer from
 * the map drawer, then Tick each frame and Dispose to return the renderer. _Waypoints is shared by
 * every handler: while the map is shown, OnShow frames it with the ship marker at the front and
 * the Dutch Harbour marker at the end, and OnHide strips them. Clicks add, remove or travel to
 * markers, and drags move them. Each of these changes redraws the line, and most also raise
 * OnMarkerUse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sellaro.DeadliestCatch.GameData.WorldMap;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using Zenject;
using static Sellaro.DeadliestCatch.Gameplay.GameEvents.WorldMapArgs;
using static Sellaro.DeadliestCatch.Gameplay.GameEvents.TravelSystemArgs;
using Sirenix.OdinInspector;

namespace Sellaro.DeadliestCatch.Gameplay.TravelSystem
{
    public class TravelSystem : IInitializable, ITickable, IDisposable
    {
        /// <summary>
        /// Raised with the kind of action after each drag, removal, fast-travel click, creation or
        /// path split.
        /// </summary>
        public event EventHandler<MarkerUsed> OnMarkerUse;

        private State _State = State.Idle;

        /// <summary>
        /// List order is route order; RefreshWaypointPositions copies it into the line's points.
        /// </summary>
        private readonly List<WorldMapMarker> _Waypoints = new List<WorldMapMarker>();

        /// <summary>
        /// Null until Initialize takes it from the map drawer; Dispose hands it back.
        /// </summary>
        private UILineRenderer _Renderer = null;

        private readonly Settings _Settings;
        private readonly TravelSystemData _Data;
        private readonly WorldMap _WorldMap;

        public TravelSystem(Settings settings, TravelSystemData data, WorldMap worldMap)
        {
            _Settings = settings;
            _Data = data;
            _WorldMap = worldMap;
        }

        public void Initialize()
        {
            _WorldMap.Events.OnClick += OnMapClick;
            _WorldMap.Events.OnShow += OnShow;
            _WorldMap.Events.OnHide += OnHide;

            _Renderer = _WorldMap.Drawer.Add();

            // The stop button stays hidden until BeginTravel.
            _Settings.FastTravelStopButton.gameObject.SetActive(false);
        }

        public void Tick()
        {
            // While the map is open index 1 is the next waypoint after the ship and the harbour
            // endpoint is last; while closed only player waypoints remain, starting at index 0.
            bool open = _Waypoints.Count > 0 && _Waypoints[0] == _Settings.Scene.ShipTracker.Marker;
            int next = open ? 1 : 0;
            int end = open ? _Waypoints.Count - 1 : _Waypoints.Count;
            // At most one waypoint is cleared per frame, once the fast-travel tracker comes within
            // WaypointClearDistance world meters of it, 100 by default.
            if (next < end && Vector3.Distance(_Waypoints[next].WorldPosition, _Settings.FastTravel.Tracker.Marker.WorldPosition) < _Data.WaypointClearDistance)
            {
                WorldMapMarker reached = _Waypoints[next];
                _Waypoints.RemoveAt(next);
                _WorldMap.Tracking.Destroy(reached);
                RefreshWaypointPositions();
            }
        }

        public void Dispose()
        {
            _WorldMap.Drawer.Remove(_Renderer);
        }

        public void BeginTravel()
        {
            _State = State.Traveling;
            _Settings.FastTravelStopButton.gameObject.SetActive(true);
            // Clearing first leaves exactly one RequestTravelEnd handler however often BeginTravel
            // is called.
            _Settings.FastTravelStopButton.onClick.RemoveAllListeners();
            _Settings.FastTravelStopButton.onClick.AddListener(RequestTravelEnd);
        }

        /// <summary>
        /// Only hides the button and resets the state; it does not call OnFastTravelEnd.
        /// </summary>
        public void EndTravel()
        {
            _Settings.FastTravelStopButton.gameObject.SetActive(false);
            _State = State.Idle;
        }

        private void OnShow(object sender, Shown args)
        {
            // Ship first and harbour last make the drawn line run from the ship through the player
            // waypoints to the harbour.
            _Waypoints.Insert(0, _Settings.Scene.ShipTracker.Marker);
            _Waypoints.Add(_Settings.Scene.DutchHarbourTracker.Marker);
            RefreshWaypointPositions();
        }

        private void OnHide(object sender, Hidden args)
        {
            // Otherwise the two endpoints OnShow added are removed, relying on them still being
            // first and last.
            if (_Waypoints.Count == 0)
            {
                return;
            }

            _Waypoints.RemoveAt(0);
            _Waypoints.RemoveAt(_Waypoints.Count - 1);
        }

        private void OnMapClick(PointerEventData.InputButton button, Vector3 worldPoint)
        {
            // Both checks run, so a button bound to both actions adds a waypoint and requests fast
            // travel with one click; by default adding is Right and fast travel Left.
            if (button == _Data.AddWaypoint)
            {
                AddWaypoint(worldPoint);
            }


            if (button == _Data.FastTravel)
            {
                RequestTravelBegin(worldPoint);
            }
        }

        private void OnWaypointDrag(WorldMapMarker marker, PointerEventData.InputButton inputButton, Vector2 dragDelta)
        {
            if (inputButton != _Data.Drag)
            {
                return;
            }

            // Dividing by the zoom turns a screen drag into map UI units; 10 pixels at zoom 2
            // moves the marker 5 units.
            marker.UIPosition += (Vector3)dragDelta / _WorldMap.View.CurrentZoom;
            RefreshWaypointPositions();

            OnMarkerUse?.Invoke(this, new MarkerUsed(MarkerActionTypes.Drag));
        }

        private void OnWaypointClick(WorldMapMarker marker, PointerEventData eventData)
        {
            // As with map clicks, both checks run, so one button bound to both actions removes the
            // marker and then travels to it.
            if (eventData.button == _Data.RemoveWaypoint)
            {
                _Waypoints.Remove(marker);
                _WorldMap.Tracking.Destroy(marker);
                RefreshWaypointPositions();

                OnMarkerUse?.Invoke(this, new MarkerUsed(MarkerActionTypes.Remove));
            }

            if (eventData.button == _Data.FastTravel)
            {
                RequestTravelBegin(marker.WorldPosition);

                OnMarkerUse?.Invoke(this, new MarkerUsed(MarkerActionTypes.Click));
            }
        }

        private void AddWaypoint(Vector3 worldPoint)
        {
            WorldMapMarker marker = _WorldMap.Tracking.Create(_Settings.Pin);
            // Each handler captures its own marker, so clicks and drags act on the marker that was
            // hit.
            marker.Interaction.OnPointerClick += inputButton => OnWaypointClick(marker, inputButton);
            marker.Interaction.OnPointerDrag += (inputButton, dragDelta) => OnWaypointDrag(marker, inputButton, dragDelta);
            marker.Refresh(worldPoint, Quaternion.identity);

            Vector3 worldPointInUISpace = _WorldMap.WorldToUISpace(worldPoint);
            // Segments are measured in UI space, so MaxDistanceToLine is in map pixels.
            Vector2[] segments = _Waypoints.Select(x => (Vector2)_WorldMap.WorldToUISpace(x.WorldPosition)).ToArray();

            int index = FindClosest(worldPointInUISpace, segments, out var closestDistance);
            // Near enough to the closest segment, the marker goes in at that segment's end index
            // and splits it; otherwise it goes in before the last entry, so the harbour marker
            // stays last.
            bool inside = index != -1 && closestDistance < _Data.MaxDistanceToLine;

            if (inside)
            {
                _Waypoints.Insert(index, marker);

                OnMarkerUse?.Invoke(this, new MarkerUsed(MarkerActionTypes.SplitLine));
            }

            else
            {
                _Waypoints.Insert(_Waypoints.Count - 1, marker);

                OnMarkerUse?.Invoke(this, new MarkerUsed(MarkerActionTypes.Create));
            }

            RefreshWaypointPositions();
        }

        private void RequestTravelBegin(Vector3 worldPoint)
        {
            _Settings.FastTravel.OnFastTravelBegin(this, worldPoint);
        }

        private void RequestTravelEnd()
        {
            _Settings.FastTravel.OnFastTravelEnd(this);
        }

        private void RefreshWaypointPositions()
        {
            // The array is reallocated only when the count changes; otherwise it is overwritten in
            // place.
            if (_Renderer.Points == null || _Renderer.Points.Length != _Waypoints.Count)
            {
                _Renderer.Points = new Vector2[_Waypoints.Count];
            }

            for (int i = 0; i < _Waypoints.Count; i++)
            {
                _Renderer.Points[i] = (Vector2)_Waypoints[i].UIPosition;
            }

            // Switching the renderer off and on makes the line graphic rebuild with the new
            // points.
            _Renderer.enabled = false;
            _Renderer.enabled = true;
        }

        /// <summary>
        /// Returns the end index i of the nearest segment (i-1, i), so inserting there lands
        /// between those two points; with A, B, C and the point nearest B–C it returns 2. Fewer
        /// than two points give -1 and float.MaxValue.
        /// </summary>
        private int FindClosest(Vector2 point, Vector2[] segments, out float minDistance)
        {
            var bestIndex = -1;
            minDistance = float.MaxValue;

            for (var i = 1; i < segments.Length; i++)
            {
                float distance = PointToSegmentDistance(segments[i - 1], segments[i], point);
                // Strict less-than keeps the earlier segment on ties.
                if (distance < minDistance)
                {
                    minDistance = distance;
                    bestIndex = i;
                }
            }

            return bestIndex;
        }

        private float PointToSegmentDistance(Vector2 v, Vector2 w, Vector2 p)
        {
            var l2 = Vector2.SqrMagnitude(v - w);

            // A zero-length segment is measured to its single point.
            if (Mathf.Approximately(l2, 0))
            {
                return Vector2.Distance(p, v);
            }

            // t is the projection of p onto the segment, clamped to [0, 1]; v (0,0), w (10,0), p
            // (5,3) gives t 0.5 and distance 3, while p (15,0) clamps to t 1 and gives 5.
            float t = Mathf.Max(0, Mathf.Min(1, Vector2.Dot(p - v, w - v) / l2));
            Vector2 projection = v + t * (w - v);
            return Vector2.Distance(p, projection);
        }

        [Serializable]
        public class Settings
        {
            /// <summary>
            /// Prefab instanced for each new waypoint.
            /// </summary>
            [BoxGroup("Prefabs"), AssetsOnly] public WorldMapMarker Pin;

            [BoxGroup("References"), SceneObjectsOnly] public Button FastTravelStopButton;
            /// <summary>
            /// Supplies the two trackers whose markers frame the route while the map is open.
            /// </summary>
            [BoxGroup("References")] public IScene Scene;
            /// <summary>
            /// Provides the tracker Tick measures against and receives begin and end requests with
            /// this TravelSystem as sender.
            /// </summary>
            [BoxGroup("References")] public IFastTravel FastTravel;
        }

        public interface IScene
        {
            ITracker DutchHarbourTracker { get; }
            ITracker ShipTracker { get; }
        }

        public interface IFastTravel
        {
            ITracker Tracker { get; }

            void OnFastTravelBegin(TravelSystem travelSystem, Vector3 worldPosition);

            void OnFastTravelEnd(TravelSystem travelSystem);
        }

        public enum State
        {
            Idle,
            Traveling
        }

        public enum MarkerActionTypes
        {
            /// <summary>
            /// Creating a marker in map.
            /// </summary>
            Create,

            /// <summary>
            /// Remove a marker by right clicking on it.
            /// </summary>
            Remove,

            /// <summary>
            /// Clicking (Starting to fast travel) on the marker.
            /// </summary>
            Click,

            /// <summary>
            /// Dragging a marker while it is in query.
            /// </summary>
            Drag,

            /// <summary>
            /// Creating a marker by clicking (Spliting) in the path.
            /// </summary>
            SplitLine
        }
    }
}
