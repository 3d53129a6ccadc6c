/*
 * Connects the world map object to its UI window and to fast travel. While enabled it listens to
 * the map's show, hide and click events and registers for direct messages. Map show and hide
 * become WorldMapWindow signals, while "through presenter" messages show or hide the map itself. A
 * left click signals a FastTravelMessage unless FishingConditions rates the spot as land, and the
 * port button signals one with the Port marker unless the current scene is DutchHarbour. Each
 * frame it applies mouse-wheel zoom and sets the map camera depth from the UI controller's current
 * window.
 */
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.GameData.WorldMap;
using Sellaro.DeadliestCatch.UserInterface.Windows;
using UnityEngine;
using UnityEngine.EventSystems;
using Zenject;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.GamePlay.FishingConditions;
using Sellaro.DeadliestCatch.Systems.SceneLoading;
using Sellaro.DeadliestCatch.UserInterface;
using Sellaro.Messages;
using Sirenix.OdinInspector;

namespace Sellaro.DeadliestCatch.Presenters.WorldMap {
    public sealed class WorldMapPresenter : MonoBehaviour, IMessageSender, IMessageReceiver
    {   
        [BoxGroup("Notifications")]
        [SerializeField]
        GameData.Notifications.Notification _CantFastTravel;

        Vector3 _TravelPosition;

        GameData.WorldMap.WorldMap _WorldMap;
        FishingConditions _FishingConditions;
        UserInterfaceController _UIController;

        /// <summary>
        /// Depth used when the WorldMapWindow is the current window (high) or when any other window
        /// is current (low).
        /// </summary>
        const float _CameraDepthLow = 10;
        const float _CameraDepthHigh = 60;

        [Inject]
        public void Construct(
            GameData.WorldMap.WorldMap worldMap,
            FishingConditions fishingConditions)
        {
            _WorldMap = worldMap;
            _FishingConditions = fishingConditions;
        }

#region UnityCallbacks

        void OnEnable() {

           _WorldMap.Events.OnShow += OnMapShown;
           _WorldMap.Events.OnHide += OnMapHidden;
           _WorldMap.Events.OnClick += OnMapClickedEvent;
           // The map starts hidden every time this component is enabled.
           _WorldMap.Hide();
            this.Register();

        }

        void OnDisable() {

            _WorldMap.Events.OnShow -= OnMapShown;
            _WorldMap.Events.OnHide -= OnMapHidden;
            _WorldMap.Events.OnClick -= OnMapClickedEvent;
            this.Unregister();
        }

        void Update() {
            // Zoom starts from the view's current zoom and adds half the wheel delta: 3 with delta
            // 1 gives 3.5. A result at or below zero resets to 1, so 0.5 with delta -1 gives 1,
            // while 0.75 with delta -1 keeps 0.25.
            if (!Mathf.Approximately(Input.mouseScrollDelta.y, 0)) {
                _Zoom = _WorldMap.View.CurrentZoom;
                _Zoom += Input.mouseScrollDelta.y * 0.5f;
                if (_Zoom <= 0) {
                    _Zoom = 1;
                }
                _WorldMap.OnZoom(_Zoom);
            }

            // Depth changes only while a controller has been received through its enable message
            // and has a current window; otherwise the last depth stays. The exact type check gives
            // a subclass of WorldMapWindow the low depth.
            if (_UIController != null && _UIController.CurrentWindow != null) {
                _WorldMap.View.SetCameraDepth(_UIController.CurrentWindow.GetType() == typeof(WorldMapWindow) ? _CameraDepthHigh : _CameraDepthLow);
            }
        }

        [UsedImplicitly]
        public void OnPortClicked() {
            DisplayPortTravelPopup();
        }
#endregion

        void OnMapShown(object sender, WorldMapArgs.Shown args) {
            DisplayWorldMapWindow();   
        }

        void OnMapHidden(object sender, WorldMapArgs.Hidden args) {
            HideWorldMapWindow();
        }

        /// <summary>
        /// Right and middle clicks are ignored. The position is stored so the popup request can
        /// read it.
        /// </summary>
        void OnMapClickedEvent(PointerEventData.InputButton button, Vector3 worldPosition) {
            if (button == PointerEventData.InputButton.Left) {
                _TravelPosition = worldPosition;
                DisplayWorldTravelPopup();
            }
        }

        void DisplayWorldMapWindow() {
            this.Signal<WorldMapWindow.ShowMessage>();
        }

        void HideWorldMapWindow() {
            this.Signal<WorldMapWindow.HideMessage>();
        }

        void DisplayPortTravelPopup() {
            
            // There is no port popup while already in DutchHarbour.
            if (DeadliestCatchSceneManager.CurrentScene == DeadliestCatchSceneManager.Scenes.DutchHarbour) {
                return;
            }

            RequestFastTravelPopup(true);
        }

        void RequestFastTravelPopup(bool travelToPort) {

            var properties = this.Allocate<FastTravelMessage>();
            // Port travel sends Vector3.zero with the Port marker; map travel sends the stored
            // click position with no marker.
            properties.TravelPosition = travelToPort ? Vector3.zero : _TravelPosition;
            properties.Marker = travelToPort ? FastTravelMessage.MarkerType.Port : FastTravelMessage.MarkerType.None;

            this.Signal(properties);

        }

        void DisplayWorldTravelPopup() {

            // Only a Land result blocks the popup; every other result type opens it.
            var type = _FishingConditions.Evaluate(_TravelPosition).Type;
            if(type == FishingConditions.Result.ResultType.Land) {
                return;
            }

            RequestFastTravelPopup(false);
        }

        /// <summary>
        /// Direct dispatch slots; the map's own show and hide events then drive the window signals
        /// above.
        /// </summary>
        [MessageSlot(DispatchMethod.Direct)]
        void OnShowThroughPresenter(WorldMapWindow.ShowThroughPresenterMessage message) {
            _WorldMap.Show();
        }

        [MessageSlot(DispatchMethod.Direct)]
        void OnHideThroughPresenter(WorldMapWindow.HideThroughPresenterMessage message) {
            _WorldMap.Hide();
        }

        [MessageSlot(DispatchMethod.Direct)]
        void OnUIControllerEnabled(UserInterfaceControllerCrabVessel.EnableMessage message) {
            // The controller is held only between the crab vessel controller's enable and disable
            // messages, and Update reads it for camera depth.
            _UIController = message.Controller;
        }

        [MessageSlot(DispatchMethod.Direct)]
        void OnUIControllerDisabled(UserInterfaceControllerCrabVessel.DisableMessage message) {
            _UIController = null;
        }

        /// <summary>
        /// Last zoom sent to the map. Update reloads it from the view before applying wheel input,
        /// so this initial value is always overwritten first.
        /// </summary>
        float _Zoom = 1.0f;
    }
}
