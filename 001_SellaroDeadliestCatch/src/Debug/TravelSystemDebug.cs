using UnityEngine;
using Sellaro.DeadliestCatch.Gameplay.TravelSystem;
using Sellaro.DeadliestCatch.GameData.WorldMap;
using Sirenix.OdinInspector;
using UnityEngine.UI;

namespace Sellaro.DeadliestCatch.Debug
{

    /// <summary>
    /// Debug use for the fast travel system, used as an example of how to use the system.
    /// </summary>
    public class TravelSystemDebug : MonoBehaviour, TravelSystem.IScene, TravelSystem.IFastTravel
    {
        /// <summary>
        /// World map tracker for the harbour, returned as DutchHarbourTracker.
        /// </summary>
        [SerializeField]
        private WorldMapTracker _DutchHarbour;

        [SerializeField]
        private WorldMapTracker _ShipTracker;

        [BoxGroup("Debug UI"), SerializeField]
        private GameObject _FastTravelPopup;

        /// <summary>
        /// Yes button for in-game popup for fast travel option.
        /// </summary>
        [BoxGroup("Debug UI"), SerializeField]
        private Button _PopupYes;

        /// <inheritdoc/>
        public ITracker Tracker => _ShipTracker;

        /// <inheritdoc/>
        public ITracker DutchHarbourTracker => _DutchHarbour;

        /// <inheritdoc/>
        public ITracker ShipTracker => _ShipTracker;

        /// <inheritdoc/>
        public void OnFastTravelBegin(TravelSystem travelSystem, Vector3 worldPosition)
        {
            // Stored so that the popup button and EndFastTravel can call back into the travel
            // system that started the travel.
            _TravelSystem = travelSystem;
            _FastTravelPopup.SetActive(true);
        }

        /// <inheritdoc/>
        public void OnFastTravelEnd(TravelSystem travelSystem)
        {
            _TravelSystem.EndTravel();
        }

        private void Awake()
        {
            _PopupYes.onClick.AddListener(BeginFastTravel);
        }

        private void BeginFastTravel()
        {
            // Requires OnFastTravelBegin to have run first, since that sets the travel system.
            _TravelSystem.BeginTravel();
        }

        [Button]
        private void EndFastTravel() => _TravelSystem.EndTravel();

        private TravelSystem _TravelSystem;
    }
}
