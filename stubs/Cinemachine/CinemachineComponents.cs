// Stand-in for Cinemachine's pipeline stages (POV, TrackedDolly, Composer) and AxisState; they store values only.
using System;
using UnityEngine;

namespace Cinemachine
{
    /// <summary>
    /// Unlike Cinemachine, where pipeline stages are MonoBehaviours, stages here are plain objects
    /// that only hold values.
    /// </summary>
    public abstract class CinemachineComponentBase
    {
    }

    [Serializable]
    public struct AxisState
    {
        public float Value;
        public float m_MaxSpeed;
        public float m_AccelTime;
        public float m_DecelTime;
        public bool m_InvertInput;
    }

    public class CinemachinePOV : CinemachineComponentBase
    {
        public AxisState m_VerticalAxis = new AxisState { m_MaxSpeed = 300f, m_AccelTime = 0.1f, m_DecelTime = 0.1f };
        public AxisState m_HorizontalAxis = new AxisState { m_MaxSpeed = 300f, m_AccelTime = 0.1f, m_DecelTime = 0.1f };
    }

    public class CinemachineTrackedDolly : CinemachineComponentBase
    {
        public CinemachinePathBase m_Path;
        public CinemachinePathBase.PositionUnits m_PositionUnits;
        public float m_PathPosition;
    }

    public class CinemachineComposer : CinemachineComponentBase
    {
        public Vector3 m_TrackedObjectOffset;
    }
}
