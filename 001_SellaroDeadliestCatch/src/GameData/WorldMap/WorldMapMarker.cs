/*
 * A UI marker on the world map whose position, rotation and scale follow the map. Refresh maps a
 * world position with its height zeroed into map space and turns world yaw into a UI rotation.
 * Construct subscribes to the map's zoom event, OnDestroy unsubscribes, and Start applies the
 * current zoom once, so each zoom counter-scales the marker.
 */
using JetBrains.Annotations;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Sellaro.DeadliestCatch.GameData.WorldMap
{
    public class WorldMapMarker : SerializedMonoBehaviour
    {
        [SerializeField]
        [BoxGroup("References")]
        private Image _Image;

        [SerializeField]
        [BoxGroup("References")]
        private TextMeshProUGUI _Text;

        [SerializeField, BoxGroup("References")]
        private IWorldMapInteraction _Interaction;

        [Inject]
        private WorldMap _WorldMap;

        private RectTransform _RectTransform;

        /// <summary>
        /// Converts the marker's current local UI position back to world space through the map.
        /// </summary>
        public Vector3 WorldPosition => _WorldMap.UIToWorldSpace(_RectTransform.localPosition);

        public Vector3 UIPosition
        {
            get => _RectTransform.localPosition;
            set => _RectTransform.localPosition = value;
        }

        public IWorldMapInteraction Interaction => _Interaction;

        /// <summary>
        /// Each call adds another zoom subscription, so calling it twice makes OnZoom run twice for
        /// each zoom event.
        /// </summary>
        public void Construct(WorldMap worldMap)
        {
            _WorldMap = worldMap;

            _WorldMap.Events.OnZoom += OnZoom;
        }

        public void SetText(string text)
        {
            _Text.SetText(text);
        }

        public void Show()
        {
            if (!gameObject.activeSelf)
            {
                gameObject.SetActive(true);
            }
        }

        public void Hide()
        {
            if (gameObject.activeSelf)
            {
                gameObject.SetActive(false);
            }
        }

        public void Refresh(Vector3 position, Quaternion rotation)
        {
            // Does nothing until a map has been set by injection or by Construct.
            if (_WorldMap == null)
            {
                return;
            }

            // Awake has not run if the marker was never active, so the RectTransform is fetched
            // here on first use.
            if (_RectTransform == null)
            {
                _RectTransform = GetComponent<RectTransform>();
            }

            position = new Vector3(position.x, 0.0f, position.z);

            Vector3 pos = _WorldMap.WorldToUISpace(position);
            _RectTransform.localPosition = pos;
            // The world yaw is negated into a z rotation, so a heading of 90 degrees becomes -90
            // degrees in the UI.
            _RectTransform.localRotation = Quaternion.Euler(0f, 0f, -rotation.eulerAngles.y);
        }

        void Awake()
        {
            _RectTransform = GetComponent<RectTransform>();
        }

        void Start()
        {
            OnZoom(_WorldMap.View.CurrentZoom, new WorldMap.MoveData());
        }

        void OnDestroy()
        {
            _WorldMap.Events.OnZoom -= OnZoom;
        }

        void OnZoom(float value, WorldMap.MoveData moveData)
        {
            // Unity's overloaded comparison is true for a destroyed component, so a zoom event
            // that arrives after destruction is ignored.
            if (this == null)
            {
                return;
            }

            // The inverse of the zoom, so at zoom 2 the marker is scaled to 0.5.
            float scale = (1.0f) / value;
            _RectTransform.localScale = new Vector3(scale, scale, scale);
        }
    }
}
