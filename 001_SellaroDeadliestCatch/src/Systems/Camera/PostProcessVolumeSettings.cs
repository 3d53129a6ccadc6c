/*
 * Applies the injected graphics settings for gamma and brightness as offsets on top of color
 * grading values saved from the volume's profile. Start records those base values, applies the
 * current settings and then subscribes so later changes are applied too. Each setter adds to the
 * saved base rather than to the current value, so repeated changes do not accumulate.
 */
using Sellaro.DeadliestCatch.GameData.Settings;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;
using Zenject;

namespace Sellaro.DeadliestCatch.Systems.Camera
{
    [RequireComponent(typeof(PostProcessVolume))]
    public sealed class PostProcessVolumeSettings : MonoBehaviour
    {
        [SerializeField] private PostProcessVolume _PostProcessVolume;
        [SerializeField] private float _BrightnessEVRatio = 0.03f;
        [Inject] private GraphicsSettings _GraphicsSettings;

        private ColorGrading _ColorGrading;

        private Vector4 _InitialGamma;
        private float _InitialBrightness;
        private float _InitialPostExposure;
        
        private void Start()
        {
            if (_PostProcessVolume.profile.TryGetSettings(out _ColorGrading))
            {
                // If the profile has no color grading, nothing is saved and both setters do
                // nothing.
                _InitialGamma = _ColorGrading.gamma.value;
                _InitialBrightness = _ColorGrading.brightness.value;
                _InitialPostExposure = _ColorGrading.postExposure.value;
            }

            SetGamma(_GraphicsSettings.Gamma.Value);
            SetBrightness(_GraphicsSettings.Brightness.Value);
            
            _GraphicsSettings.Gamma.OnValueChanged += SetGamma;
            _GraphicsSettings.Brightness.OnValueChanged += SetBrightness;
        }

        private void OnDestroy()
        {
            _GraphicsSettings.Gamma.OnValueChanged -= SetGamma;
            _GraphicsSettings.Brightness.OnValueChanged -= SetBrightness;
        }

        private void SetGamma(float gamma)
        {
            if (_ColorGrading != null)
            {
                // The offset is added to all four components. For example, a base of (1, 1, 1, 0)
                // with gamma 0.2 becomes (1.2, 1.2, 1.2, 0.2).
                _ColorGrading.gamma.value = _InitialGamma + Vector4.one * gamma;
            }
        }

        private void SetBrightness(float brightness)
        {
            if (_ColorGrading != null)
            {
                _ColorGrading.brightness.value = _InitialBrightness + brightness;
                // Exposure moves by a fraction of the brightness. With the default ratio 0.03,
                // brightness 10 raises brightness by 10 and post exposure by 0.3.
                _ColorGrading.postExposure.value = _InitialPostExposure + _BrightnessEVRatio * brightness;
            }
        }
    }
}
