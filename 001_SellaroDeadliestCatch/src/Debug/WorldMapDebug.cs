/*
 * Drives the injected world map from mouse input and logs its events for testing. Awake subscribes
 * logging handlers to the map's show, hide and click events. Update raises OnPointer on every
 * frame the left button is held, and turns scroll-wheel movement into a new zoom level that it
 * passes to the map. The Show and Hide buttons appear only in play mode and call the map directly.
 */
using static Sellaro.DeadliestCatch.Gameplay.GameEvents.WorldMapArgs;
using JetBrains.Annotations;
using UnityEngine;
using Sirenix.OdinInspector;
using Zenject;
using System;
using UnityEngine.EventSystems;

namespace Sellaro.DeadliestCatch.Debug
{
    /// <summary>
    /// Used to debug the world map functionality.
    /// </summary>    
    public class WorldMapDebug : MonoBehaviour
    {
        [Inject]
        private GameData.WorldMap.WorldMap _WorldMap;

        /// <summary>
        /// Written only in Update and shown read-only, so the last requested zoom can be watched in
        /// the inspector.
        /// </summary>
        [SerializeField]
        [ReadOnly]
        private float _Zoom = 1;

        private Vector2 _Position;

        public event Action OnPointer;

        [UsedImplicitly]
        public void OnDutchHarbour()
        {
            UnityEngine.Debug.Log("WorldMap: clicked Dutch Harbour");
        }

        [UsedImplicitly]
        public void OnShip()
        {
            UnityEngine.Debug.Log("WorldMap: clicked Ship");
        }

        private void Awake()
        {
            _WorldMap.Events.OnShow += DebugMessageOnShow;
            _WorldMap.Events.OnHide += DebugMessageOnHide;

            _WorldMap.Events.OnClick += (input, position) =>
            {
                UnityEngine.Debug.Log("WorldMap: clicked at: " + position);
            };
        }

        private void Update()
        {
            if (Input.GetMouseButton(0))
            {
                OnPointer?.Invoke();
            }
            if (!Mathf.Approximately(Input.mouseScrollDelta.y, 0))
            {
                // Starts from the map's current zoom, not the cached field, so zoom changes made
                // elsewhere are kept; each scroll step of 1 adds 0.5.
                _Zoom = _WorldMap.View.CurrentZoom;
                _Zoom += Input.mouseScrollDelta.y * 0.5f;

                // A result at or below zero resets to 1 instead of being clamped: from zoom 0.5,
                // one step down gives 0, which snaps to 1.
                if (_Zoom <= 0)
                {
                    _Zoom = 1;
                }

                _WorldMap.OnZoom(_Zoom);
            }
        }

        private void OnValidate()
        {
            if (!Application.isPlaying)
            {
                return;
            }
        }

        private void DebugMessageOnShow(object sender, Shown args)
        {
            UnityEngine.Debug.Log("WorldMap: Shown");
        }

        private void DebugMessageOnHide(object sender, Hidden args)
        {
            UnityEngine.Debug.Log("WorldMap: Hidden");
        }

        [Button, HideInEditorMode]
        private void Show()
        {
            _WorldMap.Show();
        }

        [Button, HideInEditorMode]
        private void Hide()
        {
            _WorldMap.Hide();
        }
    }
}
