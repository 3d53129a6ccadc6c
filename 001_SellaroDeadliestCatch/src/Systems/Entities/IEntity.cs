/*
 * Saveable game entity with a type and a state object; Initialize supplies that state.
 */
using System;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Systems.SaveSystem;

namespace Sellaro.DeadliestCatch.Systems.Entities
{
    public interface IEntity : ISaveable
    {
        public IEntityState State { get; }
        public EntityType Type { get; }
        public void Initialize(IEntityState state);
    }
}
