/*
 * Part attached to an entity, bound by Initialize and released by Dispose.
 */
namespace Sellaro.DeadliestCatch.Systems.Entities
{
    public interface IEntityComponent
    {
        public IEntity Entity { get; }
        public void Initialize(IEntity entity);
        public void Dispose();

    }
}
