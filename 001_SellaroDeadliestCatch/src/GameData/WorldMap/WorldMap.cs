/*
 * Central world map controller built by Zenject: the constructor creates view, filters, tracking
 * and drawing helpers and subscribes to the pointer interaction's events, and Initialize wires the
 * buttons. While the pointer hovers the map, Tick turns the mouse position into a world position
 * and raises Move, drags pan the view, and clicks are reported as world positions. Notifications
 * go out through the WorldMapEvents instance, and the conversion methods map between world,
 * normalized map, content UI and screen space.
 */
using System;
using System.Linq;
using DG.Tweening;
using MEC;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Zenject;
using static Sellaro.DeadliestCatch.GameData.WorldMap.WorldMapFilters;

namespace Sellaro.DeadliestCatch.GameData.WorldMap
{
    [Serializable]
    public class WorldMap : IInitializable, ITickable
    {
        // Events ======================================================
        
        public class WorldMapEvents
        {
            /// <summary>
            /// Only this assembly can raise these events through the internal methods; the
            /// EventHandler events pass this WorldMapEvents object as sender, not the WorldMap.
            /// </summary>
            public event EventHandler<WorldMapArgs.Shown> OnShow;
            public event EventHandler<WorldMapArgs.Hidden> OnHide;
            public event EventHandler<WorldMapArgs.FilterUsed> OnUseWorldMapFilter;
            public event EventHandler<WorldMapArgs.FastTravelUsed> OnFastTravelUsed;
            
            public event Action<Vector3> OnMove;
            public event Action<float, MoveData> OnZoom;
            public event Action<MoveData> OnDrag;
            public event Action<PointerEventData.InputButton, Vector3> OnClick;
            
            internal void Show()
            {
                var e = new WorldMapArgs.Shown();
                OnShow?.Invoke(this, e);
            }

            internal void Hide()
            {
                var e = new WorldMapArgs.Hidden();
                OnHide?.Invoke(this, e);
            }

            internal void Zoom(float value, MoveData moveData)
            {
                OnZoom?.Invoke(value, moveData);
            }

            internal void Drag(MoveData moveData)
            {
                OnDrag?.Invoke(moveData);
            }

            internal void Click(PointerEventData.InputButton button, Vector3 position)
            {
                OnClick?.Invoke(button, position);
            }
            
            internal void Move(Vector3 position)
            {
                OnMove?.Invoke(position);
            }

            internal void FilterUsed(FilterTypes filter)
            {
                var e = new WorldMapArgs.FilterUsed(filter);
                OnUseWorldMapFilter?.Invoke(this, e);
            }

            internal void FastTravelUsed(Vector3 location)
            {
                var e = new WorldMapArgs.FastTravelUsed(location);
                OnFastTravelUsed?.Invoke(this, e);
            }
        }
        
        /// <summary>
        /// Absolute is the content's local position after a move and Relative the change in its
        /// world position; zoom changes made through CurrentZoom send both as zero.
        /// </summary>
        public class MoveData
        {
            public Vector2 Absolute;
            public Vector2 Relative;
        }

        // Fields ======================================================
        
        [Serializable]
        public class Settings
        {
            public IWorldMapInteraction Interaction;
            public GameObject WorldMap;
            public Button SeabedButton;
            public Button TemperatureButton;
            public Button CloseButton;
            public Button FastTravelStop;
            public float MaxClickDistance = 10f;
        }
        private readonly Settings _Settings;
        private readonly WorldMapData _Data;
        /// <summary>
        /// True between pointer enter and exit; zoom input and the per-frame Move event are ignored
        /// while it is false.
        /// </summary>
        private bool _Hover;

        // Properties =====================================================

        public WorldMapView View { get; }
        public WorldMapFilters Filters { get; }
        public WorldMapTracking Tracking { get; }
        public WorldMapDrawing Drawer { get; }
        public WorldMapEvents Events { get; } = new WorldMapEvents();

        // Methods ========================================================

        internal WorldMap(Settings settings, WorldMapData data,
            WorldMapView.Settings viewSettings,
            WorldMapFilters.Settings filtersSettings, 
            WorldMapTracking.Settings trackingSettings,
            WorldMapDrawing.Settings drawerSettings)
        {
            _Settings = settings;
            _Data = data;

            // The view gets this map so it can raise Zoom and Drag events; Events is already
            // assigned by its initializer before this body runs.
            View = new WorldMapView(viewSettings, data, this);
            Filters = new WorldMapFilters(filtersSettings);
            Tracking = new WorldMapTracking(trackingSettings, this);
            Drawer = new WorldMapDrawing(drawerSettings);

            // Settings.Interaction must be set before construction, since the pointer events are
            // subscribed here rather than in Initialize.
            _Settings.Interaction.OnPointerEnter += OnEnter;
            _Settings.Interaction.OnPointerExit += OnExit;
            _Settings.Interaction.OnPointerDrag += OnPointerDrag;
            _Settings.Interaction.OnPointerClick += OnPointerClick;
        }

        public void Initialize()
        {
            _Settings.SeabedButton.onClick.AddListener(HandleSeabed);
            _Settings.TemperatureButton.onClick.AddListener(HandleTemperature);
            _Settings.CloseButton.onClick.AddListener(HandleClose);
        }

        public void Show()
        {
            // Show activates the object before notifying, and Hide notifies before deactivating,
            // so listeners run while the map object is active.
            _Settings.WorldMap.SetActive(true);
            Events.Show();
        }

        public void Hide()
        {
            Events.Hide();
            _Settings.WorldMap.SetActive(false);
        }

        public void OnZoom(float value)
        {
            // Scroll input only zooms while hovering; View.Zoom also drops the request if a
            // previous zoom animation is still running.
            if (!_Hover)
                return;

            View.Zoom(value, 1f);
        }

        // WorldSpace -> UI Space Normalized
        [Button]
        public Vector3 WorldToNormalizedSpace(Vector3 worldSpace)
        {
            // Scales world units to a map fraction, shifts by the map center's offset from 0.5,
            // then adds 0.5. Example: world (1000,0,500), WorldToRealUnits 1,
            // MapWithToRealKilometers 10 gives (0.1,0,0.05); with MapNormalizedCenterPoint
            // (0.4,0.6) the delta is (0.1,-0.1), so the result is (0.5,0,0.65). The y component
            // stays as scaled world y.
            var position = worldSpace * _Data.WorldToRealUnits / (_Data.MapWithToRealKilometers * 1000f);
            var deltaCenterPoint = new Vector2(.5f, .5f) - _Data.MapNormalizedCenterPoint;
            var offsetWorldSpace = position - new Vector3(deltaCenterPoint.x, 0f, deltaCenterPoint.y);
            var normalizedSpace = offsetWorldSpace + new Vector3(.5f, 0f, .5f);
        
            return normalizedSpace;
        }
        
        [Button]
        public Vector3 WorldToUISpace(Vector3 worldSpace)
        {
            // Same scaling and center shift as WorldToNormalizedSpace but without adding 0.5, so
            // the map center lands at 0, then multiplied by the content rect size. Example:
            // shifted (0.1,0,0.05) on a 2000x1000 content gives (200,50); world x and z become UI
            // x and y, and unscaled world y is carried in z.
            var position = worldSpace * _Data.WorldToRealUnits / (_Data.MapWithToRealKilometers * 1000f);
            var deltaCenterPoint = new Vector2(.5f, .5f) - _Data.MapNormalizedCenterPoint;
            var offsetWorldSpace = position - new Vector3(deltaCenterPoint.x, 0f, deltaCenterPoint.y);
            var contentSpace = offsetWorldSpace;
            var size = View._Settings.Content.rect;
            var uiSpace = new Vector3(contentSpace.x * size.width, contentSpace.z * size.height, worldSpace.y);
        
            return uiSpace;
        }

        [Button]
        public Vector3 UIToWorldSpace(Vector3 uiSpace)
        {
            // Divides by the content's on-screen pixel size, so uiSpace is expected as pixels
            // relative to the content's screen center, as ScreenToUISpace produces. Example:
            // (200,50) over a 2000x1000 screen rect gives (0.1,0.05); the center delta is added
            // back, the result scaled by MapWithToRealKilometers*1000 and divided by
            // WorldToRealUnits, and uiSpace.z returns as world y.
            var size = RectTransformToScreenSpace(View._Settings.Content, View._Settings.Camera);
            var contentSpace = new Vector2(uiSpace.x / size.width, uiSpace.y / size.height);
            var deltaCenterPoint = new Vector2(.5f, .5f) - _Data.MapNormalizedCenterPoint;
            var offsetWorldSpace = contentSpace + deltaCenterPoint;
            var worldSpace = offsetWorldSpace;
            var position = (_Data.MapWithToRealKilometers * 1000f) * new Vector3(worldSpace.x, 0f, worldSpace.y);
        
            return position / _Data.WorldToRealUnits + new Vector3(0f, uiSpace.z, 0f);
        }
        
        [Button]
        public Vector2 ScreenToUISpace(Vector2 screenSpace)
        {
            var size = RectTransformToScreenSpace(View._Settings.Content, View._Settings.Camera);
            var center = size.center;
            return screenSpace - center;
        }

        public void Tick()
        {
            if (_Hover)
            {
                var mousePosition = Input.mousePosition;
                var screenToUISpace = ScreenToUISpace(mousePosition);
                var worldSpace = UIToWorldSpace(screenToUISpace);
                Events.Move(worldSpace);
            }
        }

        // Common =====================================================================

        private void HandleSeabed()
        {
            // XOR toggles the seabed flag; the event reports which filter was toggled, not whether
            // it is now on.
            Filters.Filter ^= FilterTypes.Seabed;
            Events.FilterUsed(FilterTypes.Seabed);
        }

        private void HandleTemperature()
        {
            Filters.Filter ^= FilterTypes.Temperature;
            Events.FilterUsed(FilterTypes.Temperature);
        }

        private void HandleClose()
        {
            Hide();
        }
        
        private void OnEnter()
        {
            _Hover = true;
        }

        private void OnExit()
        {
            _Hover = false;
        }

        private void OnPointerDrag(PointerEventData.InputButton inputButton, Vector2 dragDelta)
        {
            View.MoveRelative(dragDelta);
        }

        private void OnPointerClick(PointerEventData eventData)
        {
            var uiSpace = ScreenToUISpace(eventData.position);
            var worldSpace = UIToWorldSpace(uiSpace);
            worldSpace = new Vector3(worldSpace.x, 0f, worldSpace.z);

            Events.Click(eventData.button, worldSpace);
        }

        /// <summary>
        /// One static buffer is reused for every call instead of allocating four corners each time.
        /// </summary>
        private static readonly Vector3[] _Corners = new Vector3[4];
        
        private static Rect RectTransformToScreenSpace(RectTransform transform, Camera camera)
        {
            transform.GetWorldCorners(_Corners);
            _Corners[0] = camera.WorldToScreenPoint(_Corners[0]);
            _Corners[1] = camera.WorldToScreenPoint(_Corners[1]);
            _Corners[2] = camera.WorldToScreenPoint(_Corners[2]);
            _Corners[3] = camera.WorldToScreenPoint(_Corners[3]);
            // Taking min and max over all projected corners gives the bounding rect whatever the
            // corner order or rotation.
            var xMin = _Corners.Min(p => p.x);
            var yMin = _Corners.Min(p => p.y);
            var xMax = _Corners.Max(p => p.x);
            var yMax = _Corners.Max(p => p.y);

            return Rect.MinMaxRect(xMin, yMin, xMax, yMax);
        }
    }
}
