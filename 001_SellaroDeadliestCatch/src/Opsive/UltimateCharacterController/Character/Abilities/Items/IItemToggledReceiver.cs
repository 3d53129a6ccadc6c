namespace Opsive.UltimateCharacterController.Character.Abilities.Items
{
    /// <summary>
    /// One call covers both on and off; the receiver must read the item's state itself.
    /// </summary>
    public interface IItemToggledReceiver
    {
        /// <summary>
        /// The item has turned on or off.
        /// </summary>
        void ItemToggled();
    }
}
