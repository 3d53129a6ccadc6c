/*
 * Applies five stored settings to the virtual camera on this object and its POV component: field
 * of view, look sensitivity, vertical inversion, acceleration and deceleration. Each setting has
 * its own handler, which writes either into the lens or into both POV axes. Field of view goes to
 * the virtual camera's lens rather than to a Unity camera. The other four settings go to the POV
 * axes, and none of them pass through a range mapping except sensitivity.
 */
using Cinemachine;
using Sellaro.DeadliestCatch.Systems.Settings;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Systems.Camera
{
    public class PlayerVcamSettingsApplier : MonoBehaviour
    {
        [SerializeField] private stored_float _MouseSensitivity;
        /// <summary>
        /// These have no default, so both stay 0 unless set in the inspector, and then every
        /// sensitivity maps to a speed of 0.
        /// </summary>
        [SerializeField] private float _MinCameraSpeed;
        [SerializeField] private float _MaxCameraSpeed;
        [SerializeField] private stored_float _Fov;
        [SerializeField] private stored_bool _InvertYAxis;
        [SerializeField] private stored_float _CameraAcceleration;
        [SerializeField] private stored_float _CameraDeceleration;

        private CinemachineVirtualCamera _PlayerVcam;
        private CinemachinePOV _PlayerVcamPov;

        /// <summary>
        /// Subscribes before the lookups; OnDestroy unsubscribes. Start pushes every
        /// current value once, because the handlers fire only on change.
        /// </summary>
        private void Awake()
        {
            _Fov.OnValueChanged += FovOnOnValueChanged;
            _MouseSensitivity.OnValueChanged += MouseSensitivityOnOnValueChanged;
            _InvertYAxis.OnValueChanged += InvertYAxisOnOnValueChanged;
            _CameraAcceleration.OnValueChanged += CameraAccelerationOnOnValueChanged;
            _CameraDeceleration.OnValueChanged += CameraDecelerationOnOnValueChanged;
            
            _PlayerVcam = base.gameObject.GetComponent<CinemachineVirtualCamera>();
            _PlayerVcamPov = _PlayerVcam.GetCinemachineComponent<CinemachinePOV>();
        }

        private void Start()
        {
            FovOnOnValueChanged(_Fov.Value);
            MouseSensitivityOnOnValueChanged(_MouseSensitivity.Value);
            InvertYAxisOnOnValueChanged(_InvertYAxis.Value);
            CameraAccelerationOnOnValueChanged(_CameraAcceleration.Value);
            CameraDecelerationOnOnValueChanged(_CameraDeceleration.Value);
        }

        private void OnDestroy()
        {
            _Fov.OnValueChanged -= FovOnOnValueChanged;
            _MouseSensitivity.OnValueChanged -= MouseSensitivityOnOnValueChanged;
            _InvertYAxis.OnValueChanged -= InvertYAxisOnOnValueChanged;
            _CameraAcceleration.OnValueChanged -= CameraAccelerationOnOnValueChanged;
            _CameraDeceleration.OnValueChanged -= CameraDecelerationOnOnValueChanged;
        }

        private void FovOnOnValueChanged(float value)
        {
            // Uses the setting's AsFloat instead of the passed argument.
            _PlayerVcam.m_Lens.FieldOfView = _Fov.AsFloat;
        }
        
        private void MouseSensitivityOnOnValueChanged(float value)
        {
            // Mathf.Lerp clamps the value to 0..1. With a range of 100 to 300, 0.25 gives 100 +
            // 0.25 × 200 = 150 on both axes.
            float speed = Mathf.Lerp(_MinCameraSpeed, _MaxCameraSpeed, value);
            _PlayerVcamPov.m_HorizontalAxis.m_MaxSpeed = speed;
            _PlayerVcamPov.m_VerticalAxis.m_MaxSpeed = speed;
        }

        private void InvertYAxisOnOnValueChanged(bool value)
        {
            // The invert flag is stored as the negation of the setting, so a true setting leaves
            // vertical input uninverted.
            _PlayerVcamPov.m_VerticalAxis.m_InvertInput = !value;
        }

        private void CameraAccelerationOnOnValueChanged(float value)
        {
            // The same time goes to both axes and is written as it arrives, with no range mapping;
            // deceleration below works the same way.
            _PlayerVcamPov.m_HorizontalAxis.m_AccelTime = value;
            _PlayerVcamPov.m_VerticalAxis.m_AccelTime = value;
        }
        
        private void CameraDecelerationOnOnValueChanged(float value)
        {
            _PlayerVcamPov.m_HorizontalAxis.m_DecelTime = value;
            _PlayerVcamPov.m_VerticalAxis.m_DecelTime = value;
        }
    }
}
