/*
 * Estimates a focus distance for depth of field each frame from what lies under the mouse pointer,
 * and exposes it to FocusSystem through IFocusProviderComponent. A ray is cast from the camera on
 * the chosen layers. The target is the camera's distance to the hit collider's transform. The
 * reported distance eases toward that target and adds a fixed offset.
 */
using Sellaro.DeadliestCatch.Systems.Interaction;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.Systems.DOF
{
    public sealed class FocusProvider : MonoBehaviour, FocusSystem.IFocusProviderComponent
    {
        [SerializeField, BoxGroup("Settings")] private LayerMask _Layers;
        [SerializeField, BoxGroup("Settings")] private float _Accommodation = 1.0f;
        [SerializeField, BoxGroup("Settings")] private float _MaxDistance = 100.0f;
        [SerializeField, BoxGroup("Settings")] private float _Offset = 0.0f;
        /// <summary>
        /// Adds the offset at read time, so changing _Offset takes effect at once instead of easing
        /// in.
        /// </summary>
        public float Distance => _Distance + _Offset;
        [SerializeField, BoxGroup("References")] private Camera _Camera;

        [ShowInInspector, ReadOnly, BoxGroup("Preview")] private float _TargetDistance = 0.0f;
        [ShowInInspector, ReadOnly, BoxGroup("Preview")] private float _Distance = 0.0f;
        
        private InteractionRay _InteractionRay;
        
        private void Awake()
        {
            if (_Camera == null)
            {
                _Camera = Camera.main;
            }

            _InteractionRay = new InteractionRay(new InteractionRay.Settings()
            {
                IgnoreLayerMask = ~_Layers
            });
        }

        private void Update()
        {
            if (_Camera == null)
            {
                return;
            }

            Ray ray = _Camera.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out var hit, _MaxDistance, _Layers.value))
            {
                // Measures to the collider's transform position, not the hit point, so large
                // objects focus on their pivot.
                _TargetDistance = Vector3.Distance(_Camera.transform.position, hit.collider.transform.position);
            }
            else
            {
                // A miss uses a fixed 100 rather than _MaxDistance.
                _TargetDistance = 100.0f;
            }

            // Mathf.Lerp clamps its factor to 1, so accommodation * deltaTime of 1 or more snaps.
            // For example, 10 toward 20 at factor 0.016 gives 10.16.
            _Distance = Mathf.Lerp(_Distance, _TargetDistance, _Accommodation * Time.deltaTime);
        }
    }
}
