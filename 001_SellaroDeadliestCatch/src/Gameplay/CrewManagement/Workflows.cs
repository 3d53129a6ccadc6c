/*
 * Crew workflows: pot throwing, pot catching or resting, with Undefined as the 0 default.
 */
namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    public enum Workflows
    {
        Undefined = 0,
        PotThrowing = 1,
        PotCatching = 2,
        Resting = 3
    }
}
