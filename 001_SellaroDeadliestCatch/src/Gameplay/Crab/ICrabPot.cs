/*
 * Crab pot contract: world position, crab capacity, adding a Crab, the current amount and two
 * float coefficients.
 */
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Crab
{
    public interface ICrabPot
    {
        Vector3 Position { get; }
        int MaxCrabAmount { get; }
        void AddCrab(Crab crabRuntimeData);
        float GetCoefficient();
        float GetBaitCoefficient();
        int GetAmount();
    }
}
