/*
 * Holds the payload for crabs sold to the processing factory: the sold crabs, a weight multiplier
 * and the factory's ProcessingData, all fixed at construction. The crabs come as a
 * ReadOnlyCollection, so handlers cannot add or remove crabs through it.
 */
using System.Collections.ObjectModel;
using Sellaro.DeadliestCatch.GameData.GameState;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.Gameplay.Crab;

namespace Sellaro.DeadliestCatch.Gameplay.GameEvents
{
    public sealed class ProcessingFactoryArgs
    {
        public sealed class CrabsSold : GameEventArgs
        {
            public ReadOnlyCollection<Crab.Crab> Crabs { get; }
            public float WeightMultiplier { get; }
            public ProcessingFactory.ProcessingData ProcessingData { get; }

            public CrabsSold(ReadOnlyCollection<Crab.Crab> crabs, float weightMultiplier, ProcessingFactory.ProcessingData processingData)
            {
                Crabs = crabs;
                WeightMultiplier = weightMultiplier;
                ProcessingData = processingData;
            }
        }
    }
}
