using UnityEngine;

namespace Opsive.UltimateCharacterController.Traits
{
    /// <summary>
    /// Interface used for objects with an InteractableObject component to determine if the AIAgent can interact with the object.
    /// </summary>
    public interface IInteractableTarget
    {
        /// <summary>
        /// Can the object be interacted with?
        /// </summary>
        /// <param name="character">The character interacting with the object.</param>
        /// <returns>True if the interactable can be interacted with.</returns>
        bool CanInteract(GameObject character);

        /// <summary>
        /// Callback after the object has been interacted with.
        /// </summary>
        /// <param name="character">The character interacting with the object.</param>
        void Interact(GameObject character);
    }
}
