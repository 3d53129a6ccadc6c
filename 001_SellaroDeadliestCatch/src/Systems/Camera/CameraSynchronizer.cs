/*
 * Makes the camera on this object mirror the lens and clipping settings of a source camera. Start
 * copies the full set once, including the viewport rect, projection mode and per-layer cull
 * distances. Update then re-copies only the field of view, the clip planes and the physical camera
 * flag. While that flag is on, it also re-copies focal length, sensor size, lens shift and gate
 * fit. Later changes to the source's rect, orthographic settings or cull distances are therefore
 * not followed.
 */
using UnityEngine;

namespace Sellaro.DeadliestCatch.Systems.Camera
{
    [RequireComponent(typeof(UnityEngine.Camera))]
    public sealed class CameraSynchronizer : MonoBehaviour
    {
        [SerializeField] private UnityEngine.Camera _Source;
        private UnityEngine.Camera _Camera;

        private void Awake()
        {
            _Camera = GetComponent<UnityEngine.Camera>();
        }

        private void Start()
        {
            _Camera.fieldOfView = _Source.fieldOfView;
            _Camera.farClipPlane = _Source.farClipPlane;
            _Camera.nearClipPlane = _Source.nearClipPlane;
            _Camera.usePhysicalProperties = _Source.usePhysicalProperties;
            _Camera.focalLength = _Source.focalLength;
            _Camera.sensorSize = _Source.sensorSize;
            _Camera.lensShift = _Source.lensShift;
            _Camera.gateFit = _Source.gateFit;
            _Camera.rect = _Source.rect;
            _Camera.orthographic = _Source.orthographic;
            _Camera.orthographicSize = _Source.orthographicSize;
            _Camera.layerCullDistances = _Source.layerCullDistances;
            _Camera.layerCullSpherical = _Source.layerCullSpherical;
        }

        private void Update()
        {
            // Each property is written only when it differs, with floats compared by
            // Mathf.Approximately, so unchanged values are not reassigned every frame.
            if (!Mathf.Approximately(_Camera.fieldOfView, _Source.fieldOfView))
            {
                _Camera.fieldOfView = _Source.fieldOfView;
            }

            if (!Mathf.Approximately(_Camera.nearClipPlane, _Source.nearClipPlane))
            {
                _Camera.nearClipPlane = _Source.nearClipPlane;
            }

            if (!Mathf.Approximately(_Camera.farClipPlane, _Source.farClipPlane))
            {
                _Camera.farClipPlane = _Source.farClipPlane;
            }

            if (_Camera.usePhysicalProperties != _Source.usePhysicalProperties)
            {
                // The flag is synced before the physical branch so that branch follows the
                // source's current mode.
                _Camera.usePhysicalProperties = _Source.usePhysicalProperties;
            }

            if (_Camera.usePhysicalProperties)
            {
                if (!Mathf.Approximately(_Camera.focalLength, _Source.focalLength))
                {
                    _Camera.focalLength = _Source.focalLength;
                }
                
                if (!Approximately(_Camera.sensorSize, _Source.sensorSize))
                {
                    _Camera.sensorSize = _Source.sensorSize;
                }

                if (!Approximately(_Camera.lensShift, _Source.lensShift))
                {
                    _Camera.lensShift = _Source.lensShift;
                }

                if (_Camera.gateFit != _Source.gateFit)
                {
                    _Camera.gateFit = _Source.gateFit;
                }
            }
        }

        /// <summary>
        /// Compares two vectors per component with Mathf.Approximately; both components must match.
        /// </summary>
        private bool Approximately(Vector2 a, Vector2 b) => Mathf.Approximately(a.x, b.x) && Mathf.Approximately(a.y, b.y);
    }
}
