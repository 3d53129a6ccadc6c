using UnityEngine;

namespace Opsive.UltimateCharacterController.Objects
{
    /// <summary>
    /// The ForceObject component allows the object to be moved based on an outside force.
    /// </summary>
    public interface IForceObject
    {
        /// <summary>
        /// Adds a force to the GameObject one time.
        /// </summary>
        /// <param name="force">The amount of force to add.</param>
        void AddForce(Vector3 force);

        /// <summary>
        /// Adds a force to the GameObject.
        /// </summary>
        /// <param name="force">The amount of force to add.</param>
        /// <param name="frames">The number of frames to add the force.</param>
        void AddForce(Vector3 force, int frames);
    }
}
