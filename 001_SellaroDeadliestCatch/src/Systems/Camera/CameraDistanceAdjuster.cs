/*
 * Moves a camera along the line between two marker transforms according to the screen's aspect
 * ratio, and recomputes only when the screen size differs from the last one seen. Update detects
 * the change, and ApplyDistance maps the aspect ratio through a curve into a factor. It then
 * places the camera at the far marker plus that fraction of the offset toward the near marker.
 */
using UnityEngine;

namespace Sellaro.DeadliestCatch.Systems.Camera
{
    public class CameraDistanceAdjuster : MonoBehaviour
    {
        [SerializeField] private Transform _CameraTransform;
        [SerializeField] private AnimationCurve _TuneStrength;
        [SerializeField] private float _MinRatio = 1;
        [SerializeField] private float _MaxRatio = 3.55f;
        [SerializeField] private Transform _MaxDistance;
        [SerializeField] private Transform _MinDistance;
        /// <summary>
        /// Starts as a default Resolution with zero width and height, so the first Update with a
        /// nonzero screen size places the camera once.
        /// </summary>
        private Resolution _LastResolution;

        private void Update()
        {
            if (_LastResolution.width != Screen.width || _LastResolution.height != Screen.height)
            {
                ApplyDistance();
                UpdateLastResolution();
            }
        }

        private Vector3 CalculateTranslation(float distance)
        {
            Debug.LogWarning("@jordan - possible bug");
            return (_MinDistance.position - _MaxDistance.position) * distance;
        }
        
        private float CalculateDistance()
        {
            // Maps the aspect ratio into the range set by the two ratios. With 1 and 3.55, a
            // 1920x1080 screen (1.778) gives (1.778 - 1) / 2.55 ≈ 0.305. Ratios outside the range
            // give values below 0 or above 1.
            return ((float)Screen.width / Screen.height - _MinRatio) / (_MaxRatio - _MinRatio);
        }
        
        private void UpdateLastResolution()
        {
            _LastResolution.width = Screen.width;
            _LastResolution.height = Screen.height;
        }

        private void ApplyDistance()
        {
            var distance = _TuneStrength.Evaluate(CalculateDistance());
            var translation = CalculateTranslation(distance);
            // Resetting to the far marker first makes the result absolute, so translations do not
            // accumulate across resolution changes.
            _CameraTransform.position = _MaxDistance.position;
            _CameraTransform.position += translation;
        }
    }
}
