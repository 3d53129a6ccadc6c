/*
 * Exposes a read-only collection of crabs and a Clear operation that empties it.
 */
using System.Collections.ObjectModel;
using Sellaro.DeadliestCatch.Gameplay.Crab;

namespace Sellaro.DeadliestCatch.Gameplay.Ship
{
    public interface ICrabCargoHold
    {
        public ReadOnlyCollection<Crab.Crab> Crabs { get; }
        void Clear();
    }
}
