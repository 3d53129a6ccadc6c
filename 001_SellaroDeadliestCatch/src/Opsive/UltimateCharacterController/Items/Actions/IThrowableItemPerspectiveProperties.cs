using UnityEngine;

namespace Opsive.UltimateCharacterController.Items.Actions
{
    /// <summary>
    /// Exposes the throw Location properties for the perspective item.
    /// </summary>
    public interface IThrowableItemPerspectiveProperties
    {
        /// <summary>
        /// The location that the object is thrown from.
        /// </summary>
        public Transform ThrowLocation { get; set; }

        /// <summary>
        /// The location to spawn the trajectory object.
        /// </summary>
        public Transform TrajectoryLocation { get; set; }
    }
}
