namespace Opsive.UltimateCharacterController.Traits
{
    /// <summary>
    /// Interface used for interactable objects which want to show an ability text from the InteractableObjectAbility.
    /// </summary>
    public interface IInteractableMessage
    {
        /// <summary>
        /// The custom message to display on the text.
        /// </summary>
        /// <returns>The message to display on the text.</returns>
        string AbilityMessage();
    }
}
