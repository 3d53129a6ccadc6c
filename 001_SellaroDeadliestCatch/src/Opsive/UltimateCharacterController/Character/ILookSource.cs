using UnityEngine;

namespace Opsive.UltimateCharacterController.Character
{
    /// <summary>
    /// LookPosition gives the origin and LookDirection gives the direction; together they form a
    /// ray. The overload that takes lookPosition also filters hits by layerMask. layerMask is a bit
    /// mask of Unity layers: for example 1 &lt;&lt; 8, which is 256, limits hits to layer 8 only.
    /// </summary>
    public interface ILookSource
    {
        /// <summary>
        /// Returns the GameObject
        /// </summary>
        GameObject GameObject { get; }

        /// <summary>
        /// Returns the Transform
        /// </summary>
        Transform Transform { get; }

        /// <summary>
        /// Returns the distance of the look direction.
        /// </summary>
        float LookDirectionDistance { get; }

        /// <summary>
        /// Returns the pitch of the object.
        /// </summary>
        float Pitch { get; }

        /// <summary>
        /// The origin of the look direction.
        /// </summary>
        Vector3 LookPosition();

        /// <summary>
        /// The direction of the look direction.
        /// </summary>
        Vector3 LookDirection(bool characterLookDirection);

        /// <summary>
        /// Returns the direction that the object is looking based on the position.
        /// </summary>
        /// <param name="lookPosition">The position that the character should look towards.</param>
        /// <param name="characterLookDirection">Should the character's look direction be used?</param>
        /// <param name="layerMask">The LayerMask of the objects that the look direction can collide with.</param>
        /// <param name="useRecoil">Should recoil be added to the raycast?</param>
        /// <returns>The direction that the object is looking based on the position.</returns>
        Vector3 LookDirection(Vector3 lookPosition, bool characterLookDirection, int layerMask, bool useRecoil);
    }
}
