namespace Opsive.UltimateCharacterController.Networking.Character
{
    /// <summary>
    /// The NetworkCharacter component allows the character to interface with the network.
    /// </summary>
    public interface INetworkCharacter
    {
        /// <summary>
        /// Is this architecture using server authoritative networking?
        /// </summary>
        /// <returns>True if server authoritative.</returns>
        bool IsServerAuthoritative();

        /// <summary>
        /// Is the instance the server?
        /// </summary>
        /// <returns>True if the instance is the server.</returns>
        bool IsServer();

        /// <summary>
        /// Is the instance the local player?
        /// </summary>
        /// <returns>True if the instance is the local player.</returns>
        bool IsLocalPlayer();
    }
}
