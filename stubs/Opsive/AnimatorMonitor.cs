// Stand-in for Opsive's AnimatorMonitor, CharacterFootEffects and CameraController; they store what is set, nothing animates.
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
    public class CameraController : MonoBehaviour
    {
    }
}
