/*
 * Holds at most one pickable item for a character hand. Grab and Drop must alternate. Each one
 * updates the held item, calls the item's own Grab or Drop, then raises ItemGrabbed or ItemDropped
 * so listeners see the new state.
 */
using System;
using Sirenix.OdinInspector;
using UnityEngine;
using Interactions = Sellaro.DeadliestCatch.Gameplay.Interaction.Interactions;

namespace Sellaro.DeadliestCatch.Gameplay.Interaction {
    [Serializable]
    public class InteractionHand : ICharacterHand {
        public event EventHandler<Interactions.ItemGrabbedArgs> ItemGrabbed = default;
        public event EventHandler<Interactions.ItemDroppedArgs> ItemDropped = default;

        [ShowInInspector]
        public IPickableItem CurrentItem { get; private set; }

        public void Grab(IPickableItem item) {
            // Grabbing while already holding something, or grabbing null, throws rather than
            // silently replacing the held item.
            if(CurrentItem != null || item == null) {
                throw new InvalidOperationException();
            }
            CurrentItem = item;
            CurrentItem.Grab();

            ItemGrabbed?.Invoke(this, new Interactions.ItemGrabbedArgs(CurrentItem));
        }

        public IPickableItem Drop() {
            if(CurrentItem == null) {
                throw new InvalidOperationException();
            }

            // Kept in a local because CurrentItem is cleared before the event is raised and before
            // the item is returned.
            IPickableItem itemToDrop = CurrentItem;
            CurrentItem.Drop();
            CurrentItem = null;

            ItemDropped?.Invoke(this, new Interactions.ItemDroppedArgs(itemToDrop));

            return itemToDrop;
        }
    }
}
