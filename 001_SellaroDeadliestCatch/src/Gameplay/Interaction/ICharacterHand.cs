/*
 * A hand with one current IPickableItem: Grab takes an item, Drop returns it, and events announce
 * both.
 */
using System;

namespace Sellaro.DeadliestCatch.Gameplay.Interaction
{
    public interface ICharacterHand
    {
        public IPickableItem CurrentItem { get; }
        public event EventHandler<Interactions.ItemGrabbedArgs> ItemGrabbed;
        public event EventHandler<Interactions.ItemDroppedArgs> ItemDropped;
        public void Grab(IPickableItem item);
        public IPickableItem Drop();
    }
}
