/*
 * Asks the player to confirm fast travel and, once they accept, hides the world map or loads
 * another scene. OnFastTravelBegin stores the travel system and shows a confirmation box whose
 * accept button leads to ConfirmResult. The Dutch Harbour button shows its own box that loads the
 * harbour scene. The world map is hidden at Start, opens on the L key, and unlocks the cursor
 * whenever it is shown.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.GameData.WorldMap;
using Sellaro.DeadliestCatch.Systems.SceneLoading;
using static Sellaro.DeadliestCatch.UserInterface.External.Messages;
using Sellaro.DeadliestCatch.UserInterface.Windows;
using Sellaro.Messages;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.SceneManagement;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.TravelSystem
{
    public class FastTravelManager : MonoBehaviour, TravelSystem.IScene, TravelSystem.IFastTravel
    {
        [SerializeField] private WorldMapTracker _DutchHarbour;
        [SerializeField] private WorldMapTracker _ShipTracker;

        public ITracker DutchHarbourTracker => _DutchHarbour;
        public ITracker ShipTracker => _ShipTracker;

        /// <summary>
        /// Gives the ship's tracker as this scene's tracker.
        /// </summary>
        public ITracker Tracker => _ShipTracker;
        
        private TravelSystem _TravelSystem;

        public void OnFastTravelBegin(TravelSystem travelSystem, Vector3 worldPosition)
        {
            // Stored for OnFastTravelEnd and EndFastTravel, which both use this field, not their
            // parameter.
            _TravelSystem = travelSystem;

            MessageDispatcher.Signal(new ShowMessageBox
            {
                Properties = new MessageBoxProperties(
                    "WORLDMAP/FAST_TRAVEL_CONFIRMATION_CAPTION_TEXT",
                    "WORLDMAP/FAST_TRAVEL_CONFIRMATION_MESSAGE_TEXT",
                    "UI/UI_BUTTON_ACCEPT",
                    () => { ConfirmResult(worldPosition);},
                    "UI/UI_BUTTON_CANCEL",
                    () => { Debug.Log("Cancelled fast travel."); })
            }, this, 0f);
        }

        private void ConfirmResult(Vector3 worldPosition)
        {
            // Checks every loaded scene, so if scenes at both build indices are loaded, both
            // actions happen.
            for (int i = 0; i < SceneManager.sceneCount; i++)
            {
                Scene scene = SceneManager.GetSceneAt(i);
                if (scene.buildIndex == 3)
                {
                    _WorldMap.Hide();
                }
                else if (scene.buildIndex == 4)
                {
                    _SceneManager.LoadCrabVessel();
                }
            }
        }

        public void OnFastTravelEnd(TravelSystem travelSystem)
        {
            // Uses the stored travel system and ignores the argument, so OnFastTravelBegin must
            // have run first or the field is still null.
            _TravelSystem.EndTravel();
        }

        [UsedImplicitly]
        public void OnDutchHarbourClicked()
        {
            MessageDispatcher.Signal(new ShowMessageBox
            {
                Properties = new MessageBoxProperties(
                    "WORLDMAP/FAST_TRAVEL_CONFIRMATION_CAPTION_TEXT",
                    "WORLDMAP/FAST_TRAVEL_CONFIRMATION_PORT_MESSAGE_TEXT",
                    "UI/UI_BUTTON_ACCEPT",
                    () => { _SceneManager.LoadDutchHarbor(); },
                    "UI/UI_BUTTON_CANCEL",
                    () => { Debug.Log("Fast travel cancelled."); })
            }, this, 0f);
        }

        private DeadliestCatchSceneManager _SceneManager;
        private WorldMap _WorldMap;

        /// <summary>
        /// Zenject calls this method to inject the scene manager and world map used by Start,
        /// OnEnable, OnDisable and the confirm handlers.
        /// </summary>
        [Inject]
        public void Construct(DeadliestCatchSceneManager sceneManager, WorldMap worldMap)
        {
            _SceneManager = sceneManager;
            _WorldMap = worldMap;
        }
        
        private void Start()
        {
            _WorldMap.Hide();
        }
        
        private void OnEnable()
        {
            // The subscription lives only while the component is enabled and is removed in
            // OnDisable.
            _WorldMap.Events.OnShow += EventsOnOnShow;
        }

        private void OnDisable()
        {
            _WorldMap.Events.OnShow -= EventsOnOnShow;
        }

        private void EventsOnOnShow(object sender, WorldMapArgs.Shown args)
        {
            // Unlocks the cursor so the player can click on the map. Nothing in this class locks
            // it again.
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
        }

        private void Update()
        {
            if (Input.GetKeyDown(KeyCode.L))
            {
                _WorldMap.Show();
            }
        }

        private void BeginFastTravel()
        {
            _TravelSystem.BeginTravel();
        }

        private IEnumerator<float> HideMapOnSceneLoad()
        {
            _WorldMap.Hide();
            yield return 0;
        }

        /// <summary>
        /// Odin shows this as an inspector button, so travel can be ended by hand. It also needs
        /// the stored travel system.
        /// </summary>
        [Button]
        private void EndFastTravel()
        {
            _TravelSystem.EndTravel();
        }
    }
}
