using UnityEngine;

namespace Opsive.UltimateCharacterController.Game
{
    public interface IKinematicObject
    {
        /// <summary>
        /// The KinematicObjectIndex is the internal index that the KinematicObjectManager uses for fast access to the object.
        /// </summary>
        int KinematicObjectIndex { set; }
        
        /// <summary>
        /// This method is called before Physics.Simulate is called and should set the position and rotation prior to the simulation being ran.
        /// </summary>
        void Move();
        /// <summary>
        /// The lowercase name matches Component.transform, so any MonoBehaviour satisfies this
        /// member without extra code.
        /// </summary>
        Transform transform { get; }
    }
}
