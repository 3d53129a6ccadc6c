/*
 * Crew assignments numbered in decades by stage: 10s for throwing a pot, 20s for catching it, 30s
 * for other deck jobs.
 */
namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    public enum Assignments
    {
        /// <summary>
        /// Undefined is 0, so default(Assignments) and any unset field read as Undefined.
        /// </summary>
        Undefined = 0,
        MoveCrabPotTowardLauncher = 10,
        PrepareCrabPot = 11,
        ThrowCrabPot = 12,
        CatchCrabPot = 20,
        PutCrabPotOnLauncher = 21,
        SpillOutCrabs = 22,
        MoveCrabPotTowardDeck = 23,
        CrabsSorting = 30,
        EquipmentRepairing = 31,
        Cooking = 32,
        BaitPreparation = 33,
        DeckCleaning = 34
    }
}
