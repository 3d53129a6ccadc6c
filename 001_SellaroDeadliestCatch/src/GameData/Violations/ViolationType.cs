/*
 * Kinds of violation, with Undefined first so that it is the default (0) value.
 */
namespace Sellaro.DeadliestCatch.GameData.Violations
{   
    public enum ViolationType
    {
        Undefined,
        TowingServices,
        OffSeasonCrabsCatching,
        InappropriateCrabsCatching,
        AbandonedCrabPot,
        MislaidCrabPot
    }
}   
