/*
 * Enhancement states: available, owned, locked or not affordable; Available is the 0 default.
 */
namespace Sellaro.DeadliestCatch.Gameplay.Enhancements
{
    public enum EnhancementStatus
    {
        Available,
        Owned,
        Locked,
        NotAffordable
    }
}
