/*
 * Entity state that reports the runtime Type of its entity.
 */
using System;

namespace Sellaro.DeadliestCatch.Systems.Entities
{
    public interface IEntityState
    {
        public Type EntityType { get; }
    }
}
