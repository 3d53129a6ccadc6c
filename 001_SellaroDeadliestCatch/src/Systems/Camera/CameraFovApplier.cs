/*
 * Keeps the field of view of the camera on this object equal to the stored_float setting. It
 * applies the setting once in Start and again on each change event until the object is destroyed.
 */
using UnityEngine;
using Sellaro.DeadliestCatch.Systems.Settings;

namespace Sellaro.DeadliestCatch.Systems.Camera
{
    public class CameraFovApplier : MonoBehaviour
    {
        [SerializeField] private stored_float _Fov;
        private UnityEngine.Camera _Camera;

        private void Awake()
        {
            _Camera = base.gameObject.GetComponent<UnityEngine.Camera>();        

            _Fov.OnValueChanged += FovOnOnValueChanged;
        }

        private void Start()
        {
            FovOnOnValueChanged(_Fov.Value);
        }

        private void OnDestroy()
        {
            _Fov.OnValueChanged -= FovOnOnValueChanged;
        }

        private void FovOnOnValueChanged(float value)
        {
            // Reads the setting's AsFloat rather than the passed value, so the argument itself is
            // not used.
            _Camera.fieldOfView = _Fov.AsFloat;
        }
    }
}
