/*
 * Binds a scene object to a world map marker. In the editor, the type becomes Scene when the
 * referenced marker lives in a scene and Runtime when it is a prefab asset. On enable, a scene
 * marker is registered with the map's tracking, while a prefab is instantiated as a new marker,
 * and the marker's pointer events are forwarded to this component's Unity events. On disable, the
 * forwarding is removed and a runtime marker is destroyed. Each frame, the marker follows the
 * object's position and, in Transform mode, its rotation.
 */
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI.Extensions;
using Zenject;

namespace Sellaro.DeadliestCatch.GameData.WorldMap
{
    public class WorldMapTracker : MonoBehaviour, ITracker
    {
        enum TrackingType
        {
            None, Position, Transform
        }

        enum AssetType
        {
            Scene, Runtime
        }

        [FoldoutGroup("Events")]
        [PropertyOrder(1)]
        public UnityEngine.Events.UnityEvent OnEnter;
        [FoldoutGroup("Events")]
        [PropertyOrder(1)]
        public UnityEngine.Events.UnityEvent OnExit;
        [FoldoutGroup("Events")]
        [PropertyOrder(1)]
        public UnityInputButtonEvent OnClick;

        [SerializeField]
        [BoxGroup("Settings")]
        [ReadOnly]
        [Tooltip("Based on Marker")]
        private AssetType _Type;

        [SerializeField]
        [BoxGroup("Settings")]
        private string _Name;

        [SerializeField]
        [BoxGroup("Settings")]
        private string _Description;

        [SerializeField]
        [BoxGroup("Settings")]
        private TrackingType _TrackingType;

        [SerializeField]
        [BoxGroup("References")]
        private WorldMapMarker _Marker;

        [Inject]
        private WorldMap _WorldMap;

        private Transform _Transform;

        private WorldMapMarker _MarkerPrefab;

        public WorldMapMarker Marker => _Marker;

        void Awake()
        {
            _Transform = GetComponent<Transform>();
            // Keeps the serialized reference as the prefab, because for runtime markers OnEnable
            // replaces _Marker with the new instance.
            _MarkerPrefab = _Marker;
        }

        void OnEnable()
        {
            switch (_Type)
            {
                case AssetType.Scene: _WorldMap.Tracking.Add(_Marker); break;
                // Every enable creates a fresh instance, and the matching destroy happens in
                // OnDisable.
                case AssetType.Runtime: _Marker = _WorldMap.Tracking.Create(_MarkerPrefab); break;
            }

            // Each Invoke method group makes a new delegate, but delegates to the same target and
            // method compare equal, so the removals in OnDisable work.
            _Marker.Interaction.OnPointerEnter += OnEnter.Invoke;
            _Marker.Interaction.OnPointerExit += OnExit.Invoke;
            _Marker.Interaction.OnPointerClick += OnClick.Invoke;
        }

        void OnDisable()
        {
            _Marker.Interaction.OnPointerEnter -= OnEnter.Invoke;
            _Marker.Interaction.OnPointerExit -= OnExit.Invoke;
            _Marker.Interaction.OnPointerClick -= OnClick.Invoke;

            switch (_Type)
            {
                // Scene markers stay registered and alive after this component is disabled.
                case AssetType.Scene: break;
                case AssetType.Runtime: _WorldMap.Tracking.Destroy(_Marker); break;
            }
        }

        void Update()
        {
            switch (_TrackingType)
            {
                case TrackingType.None:
                    return;
                case TrackingType.Position:
                    // hasChanged is set on any change to the transform and is not cleared in this
                    // component.
                    if (!transform.hasChanged)
                    {
                        return;
                    }

                    // Refresh marker position
                    _Marker.Refresh(_Transform.position, Quaternion.identity);
                    break;
                case TrackingType.Transform:
                    if (!transform.hasChanged)
                    {
                        return;
                    }

                    _Marker.Refresh(_Transform.position, _Transform.rotation);
                    break;
            }
        }

        void OnValidate()
        {
            // With no marker assigned, the type keeps its last value.
            if (_Marker != null)
            {
                // A prefab asset has no valid scene, so referencing an asset makes the tracker
                // Runtime.
                bool isMarkerInScene = _Marker.gameObject.scene.IsValid();
                _Type = isMarkerInScene ? AssetType.Scene : AssetType.Runtime;
            }
        }
    }
}
