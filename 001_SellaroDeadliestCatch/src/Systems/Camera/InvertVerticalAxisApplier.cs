/*
 * Writes the stored_bool setting into the vertical axis of the POV component on this virtual
 * camera, storing the negation of the setting as the invert flag. It listens only while enabled
 * and applies nothing until the setting raises a change, so the current value is not pushed on
 * startup.
 */
using Cinemachine;
using Sellaro.DeadliestCatch.Systems.Settings;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Systems.Camera
{
    [RequireComponent(typeof(CinemachineVirtualCamera))]
    public sealed class InvertVerticalAxisApplier : MonoBehaviour
    {
        [BoxGroup("References")]
        [SerializeField] private stored_bool _InvertVerticalAxis;

        private CinemachinePOV _POV;
        
        private void Awake()
        {
            var vcam = GetComponent<CinemachineVirtualCamera>();
            _POV = vcam.GetCinemachineComponent<CinemachinePOV>();
        }

        private void OnEnable()
        {
            _InvertVerticalAxis.OnValueChanged += OnValueChanged;
        }

        private void OnDisable()
        {
            _InvertVerticalAxis.OnValueChanged -= OnValueChanged;
        }

        private void OnValueChanged(bool value)
        {
            _POV.m_VerticalAxis.m_InvertInput = !value;
        }
    }
}
