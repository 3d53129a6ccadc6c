/*
 * Component-level facade over one slot that puts and takes whole organizable components.
 */
namespace Sellaro.DeadliestCatch.ItemOrganization
{
    public interface ISlotComponent
    {
        public ISlot Slot { get; }

        public void Put(IOrganizableObjectComponent organizableObjectComponent);
        public IOrganizableObjectComponent Take();

    }
}
