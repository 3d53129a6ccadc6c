/*
 * Turns the stored_float sensitivity setting into the maximum speed of both POV axes on this
 * virtual camera. It reacts only to change events raised while the component is enabled.
 */
using Cinemachine;
using Sellaro.DeadliestCatch.Systems.Settings;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Systems.Camera
{
    [RequireComponent(typeof(CinemachineVirtualCamera))]
    public sealed class MouseSensitivityApplier : MonoBehaviour
    {
        [BoxGroup("Settings")]
        [SerializeField] private float _MinSpeed = 50f;
        [BoxGroup("Settings")]
        [SerializeField] private float _MaxSpeed = 400f;
        [BoxGroup("References")]
        [SerializeField] private stored_float _MouseSensitivity;

        private CinemachinePOV _POV;
        
        private void Awake()
        {
            var vcam = GetComponent<CinemachineVirtualCamera>();
            _POV = vcam.GetCinemachineComponent<CinemachinePOV>();
        }

        private void OnEnable()
        {
            _MouseSensitivity.OnValueChanged += OnValueChanged;
        }

        private void OnDisable()
        {
            _MouseSensitivity.OnValueChanged -= OnValueChanged;
        }

        private void OnValueChanged(float value)
        {
            // Mathf.Lerp clamps the value to 0..1. With the defaults, 0 gives 50, 0.5 gives 50 +
            // 0.5 × 350 = 225, and anything above 1 gives 400.
            float speed = Mathf.Lerp(_MinSpeed, _MaxSpeed, value);
            _POV.m_HorizontalAxis.m_MaxSpeed = speed;
            _POV.m_VerticalAxis.m_MaxSpeed = speed;
        }
    }
}
