// Stand-in for Cinemachine's paths and dolly cart; they store their values only.
using UnityEngine;

namespace Cinemachine
{
    public abstract class CinemachinePathBase : MonoBehaviour
    {
        public enum PositionUnits { PathUnits, Distance, Normalized }
    }

    public class CinemachinePath : CinemachinePathBase
    {
    }

    public class CinemachineDollyCart : MonoBehaviour
    {
        public CinemachinePathBase m_Path;
        public CinemachinePathBase.PositionUnits m_PositionUnits;
        public float m_Position;
        public float m_Speed;
    }
}
