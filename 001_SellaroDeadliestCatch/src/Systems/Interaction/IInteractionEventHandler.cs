/*
 * Interaction target contract with activity and blocking flags, focus in and out notifications,
 * and a parameterless use.
 */
namespace Sellaro.DeadliestCatch.Systems.Interaction
{
    public interface IInteractionEventHandler
    {
        public bool IsActive { get; }
        public bool IsBlocking { get; }
        
        public void OnFocusIn();
        public void OnFocusOut();

        public void OnUse();
    }
}
