/*
 * Membership test for elements; the in modifier makes it contravariant, so an IFilter<object> can
 * stand in for an IFilter<string>.
 */
namespace Sellaro.DeadliestCatch.GameData.Tablet
{
    public interface IFilter<in T>
    {
        bool Contains(T element);
    }
}
