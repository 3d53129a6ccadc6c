// Stand-in for Cinemachine's CinemachineBrain and CinemachineCore: picks the live camera by priority and raises the activation event.
using System;
using UnityEngine;
using UnityEngine.Events;

namespace Cinemachine
{
    [Serializable]
    public struct CinemachineBlendDefinition
    {
        public float m_Time;
    }

    public class CinemachineBrain : MonoBehaviour
    {
        [Serializable]
        public class VcamActivatedEvent : UnityEvent<ICinemachineCamera, ICinemachineCamera>
        {
        }

        public CinemachineBlendDefinition m_DefaultBlend = new CinemachineBlendDefinition { m_Time = 2f };

        public VcamActivatedEvent m_CameraActivatedEvent = new VcamActivatedEvent();

        private ICinemachineCamera _LastActive;

        /// <summary>The enabled virtual camera with the highest priority (the first found on a tie), or null.</summary>
        public ICinemachineCamera ActiveVirtualCamera
        {
            get
            {
                CinemachineVirtualCameraBase best = null;
                foreach (CinemachineVirtualCameraBase vcam in FindObjectsOfType<CinemachineVirtualCameraBase>())
                    if (vcam.isActiveAndEnabled && (best == null || vcam.Priority > best.Priority))
                        best = vcam;
                return best;
            }
        }

        private void LateUpdate()
        {
            ICinemachineCamera active = ActiveVirtualCamera;
            if (active == _LastActive) return;
            ICinemachineCamera previous = _LastActive;
            _LastActive = active;
            m_CameraActivatedEvent.Invoke(active, previous);
        }
    }

    public sealed class CinemachineCore
    {
        public delegate float AxisInputDelegate(string axisName);

        /// <summary>Where cameras read input axes; games replace it to redirect or mute camera input.</summary>
        public static AxisInputDelegate GetInputAxis = Input.GetAxis;
    }
}
