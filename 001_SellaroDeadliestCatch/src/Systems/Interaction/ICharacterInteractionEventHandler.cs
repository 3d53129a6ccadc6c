/*
 * Extends interaction handlers with normal, long and alternative use variants that receive the
 * Rewired input player.
 */
using Rewired;

namespace Sellaro.DeadliestCatch.Systems.Interaction
{
    public interface ICharacterInteractionEventHandler : IInteractionEventHandler
    {
        public void OnUse(Player player);
        public void OnLongUse(Player player);
        public void OnAlternativeUse(Player player);
    }
}
