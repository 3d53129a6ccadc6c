namespace Sellaro.DeadliestCatch.Systems.Entities
{
    /// <summary>
    /// Marks a component as the scene side of one entity class, so it can be looked up by entity
    /// type, e.g. GetComponent&lt;IEntityComponent&lt;CrabPot&gt;&gt;().
    /// </summary>
    public interface IEntityComponent<T> : IEntityComponent
    {
    }
}
