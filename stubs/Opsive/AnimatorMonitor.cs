// Stand-in for Opsive's AnimatorMonitor, CharacterFootEffects (they store what is set, nothing animates) and CameraController (pitches the view).
using UnityEngine;

namespace Opsive.UltimateCharacterController.Character
{
    public class AnimatorMonitor : MonoBehaviour
    {
        public float Speed { get; private set; }
        public float Yaw { get; private set; }
        public bool Moving { get; private set; }

        public void SetSpeedParameter(float value, float timeScale, float dampingTime = 0f) => Speed = value;

        public void SetYawParameter(float value, float timeScale, float dampingTime = 0f) => Yaw = value;

        public void SetMovingParameter(bool value) => Moving = value;
    }

    public class CharacterFootEffects : MonoBehaviour
    {
    }
}

namespace Opsive.UltimateCharacterController.Camera
{
    /// <summary>Pitches its own transform from the LookVertical action; yaw comes from the character it sits under.</summary>
    public class CameraController : MonoBehaviour
    {
        /// <summary>Pitch in degrees per second at full look input.</summary>
        public float LookSpeed = 120f;

        private float _Pitch;

        private void Update()
        {
            _Pitch = Mathf.Clamp(_Pitch - Rewired.ReInput.players.GetPlayer(0).GetAxis("LookVertical") * LookSpeed * Time.deltaTime, -80f, 80f);
            transform.localRotation = Quaternion.Euler(_Pitch, 0f, 0f);
        }
    }
}
