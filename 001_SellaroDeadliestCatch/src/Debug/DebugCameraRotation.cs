/*
 * Adds mouse movement, scaled by the speed fields, into yaw and pitch, and writes them each frame
 * as the camera's absolute Euler angles, with no clamping.
 */
using UnityEngine;

namespace Sellaro.DeadliestCatch.Debug
{
    public class DebugCameraRotation : MonoBehaviour
    {
        [SerializeField]
        private Camera _Camera;

        public float speedH = 2.0f;
        public float speedV = 2.0f;


        private float yaw = 0.0f;
        private float pitch = 0.0f;

        public Camera Camera => _Camera;

        private void Update()
        {
            yaw += speedH * Input.GetAxis("Mouse X");
            pitch -= speedV * Input.GetAxis("Mouse Y");

            Camera.transform.eulerAngles = new Vector3(pitch, yaw, 0.0f);
        }
    }
}
