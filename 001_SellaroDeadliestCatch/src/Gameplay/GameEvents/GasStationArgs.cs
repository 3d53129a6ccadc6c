/*
 * Holds the payload for a gas station purchase: the Volume bought and an IsFull flag, both fixed
 * at construction.
 */
using Sellaro.DeadliestCatch.GameData.GameState;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;

namespace Sellaro.DeadliestCatch.Gameplay.GameEvents
{
    public sealed class GasStationArgs
    {
        public sealed class UnitsBought : GameEventArgs
        {
            public bool IsFull { get; }
            public Volume Amount { get; }

            public UnitsBought(bool isFull, Volume amount)
            {
                IsFull = isFull;
                Amount = amount;
            }
        }
    }
}
