/*
 * Runtime enhancement state, with unlock, reset and a string value, and the definition data: id,
 * icon, name, description and a Currency unlock price.
 */
using UnityEngine;
using UnityEngine.Serialization;

namespace Sellaro.DeadliestCatch.Gameplay.Enhancements
{
    public interface IEnhancement
    {
        public bool IsUnlocked { get; }
        public string EnhancementValue { get; }
        public void Unlock();
        public void Reset();
    }

    public interface IEnhancementDefinition
    {
        EnhancementId Id { get; }
        Sprite Icon { get; }
        string Name { get; }
        string Description { get;}
        GameData.SystemsOfMeasurement.Currency UnlockPrice { get; }
    }
}
