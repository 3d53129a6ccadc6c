/*
 * Switches the attached camera to physical camera mode with a sensor sized to the screen in
 * pixels, so the chosen gate fit mode decides how the view adapts to the aspect ratio. Start sets
 * the initial field of view. Update keeps the sensor matched to the screen and, when the flag is
 * set, overwrites the field of view every frame.
 */
using UnityEngine;

namespace Sellaro.DeadliestCatch.Systems.Camera
{
    [RequireComponent(typeof(UnityEngine.Camera))]
    public class CameraFitter : MonoBehaviour
    {
        [SerializeField] private int _InitialFOV = 70;
        [SerializeField] private float _FOVToForce = 30;
        [SerializeField] private UnityEngine.Camera.GateFitMode _GateFitMode;
        [SerializeField] private bool _ForceFOVOnCamera;
        private UnityEngine.Camera _Camera;

        private void Start()
        {
            _Camera = GetComponent<UnityEngine.Camera>();
            _Camera.usePhysicalProperties = true;
            _Camera.gateFit = _GateFitMode;
            _Camera.sensorSize = new Vector2(Screen.width, Screen.height);
            _Camera.fieldOfView = _InitialFOV;
        }

        private void Update()
        {
            _Camera.sensorSize = new Vector2(Screen.width, Screen.height);
            
            if(_ForceFOVOnCamera)
                _Camera.fieldOfView = _FOVToForce;
        }
    }
}
