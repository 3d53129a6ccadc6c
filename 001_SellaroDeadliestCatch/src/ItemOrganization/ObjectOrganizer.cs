/*
 * Keeps a list of numbered slots that hold organizable objects, grows or shrinks that list to
 * match capacity, and raises events when objects are put, taken, or pass in or out. The injected
 * settings supply one slot definition per index. The constructor creates the initial slots in
 * index order, and RecreateSlots later adds or removes slots at the end to reach the initial
 * capacity plus upgrades. Every Put and Take overload picks a slot, asks it to accept or release
 * the object, and raises OnPut or OnTake only when the slot reports success. Events raised by the
 * slots themselves are re-raised through the same OnPut and OnTake.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.Enhancements;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.ItemOrganization
{
    [Serializable]
    public class ObjectOrganizer : IObjectOrganizer, ITaskManageableObjectOrganizer
    {
        public ObjectOrganizerSettings Data { get; }
        [ShowInInspector]
        public List<ObjectOrganizerSlot> Slots { get; } = new List<ObjectOrganizerSlot>();
        /// <summary>
        /// True when at least one slot is free; an organizer with no slots has no space.
        /// </summary>
        public bool HasSpace => Slots.Find(x => x.IsFree) != null;
        /// <summary>
        /// Capacity is the settings' starting count plus the sum of all upgrades, e.g. 8 initial
        /// with upgrades adding up to 2 gives 10; it only becomes the slot count after
        /// RecreateSlots runs.
        /// </summary>
        public int MaxCapacity => Data.InitialCapacity + CapacityUpgrades.Sum;
        /// <summary>
        /// Counts free slots, not the gap between MaxCapacity and the current slot count.
        /// </summary>
        public int LeftCapacity => Slots.FindAll(x => x.IsFree).Count;
        public AggregatedIntValue CapacityUpgrades { get; set; } = new AggregatedIntValue();

        [Inject]
        public ObjectOrganizer(ObjectOrganizerSettings settings)
        {
            Data = settings;
            
            // Indexes start at 0 and rise by one, so a slot's position in Slots matches its Index,
            // which Put and CreateSlot rely on.
            for (var i = 0; i < Data.InitialCapacity; i++)
            {
                CreateSlot(i);
            }
        }

        public void RecreateSlots()
        {
            // When capacity has not changed there is nothing to do.
            if (Slots.Count == MaxCapacity)
            {
                return;
            }
            
            if (Slots.Count < MaxCapacity)
            {
                // Each new slot takes the next index, e.g. 8 slots and capacity 10 creates indexes
                // 8 and 9 from the matching slot definitions.
                while (Slots.Count < MaxCapacity)
                {
                    // Stops adding when slot definitions run out, which ends the loop early
                    // while the count stays under capacity.
                    var countBefore = Slots.Count;
                    CreateSlot(Slots.Count);
                    if (Slots.Count == countBefore)
                        break;
                }
            }
            else
            {
                // Shrinking drops slots from the end, highest index first, until the count equals
                // capacity.
                while (Slots.Count > MaxCapacity)
                {
                    var temp = Slots[Slots.Count - 1];
                    Slots.Remove(temp);
                }
            }
        }

        /// <summary>
        /// Slot-level events are forwarded so listeners only need to subscribe to the organizer.
        /// </summary>
        private void SlotOnPut(object sender, ObjectOrganizerArgs.Put e) => 
            InformAboutPutObject(e.OrganizableObject, e.Slot);

        private void SlotOnTake(object sender, ObjectOrganizerArgs.Take e) => 
            InformAboutTakenObject(e.OrganizableObject, e.Slot);

        public event EventHandler<ObjectOrganizerArgs.Put> OnPut;
        public event EventHandler<ObjectOrganizerArgs.Take> OnTake;
        public event EventHandler<ObjectOrganizerArgs.Enter> OnEnter;
        public event EventHandler<ObjectOrganizerArgs.Exit> OnExit;

        /// <summary>
        /// Returns null when no slot has this index or the slot gives nothing back; OnTake is
        /// raised only for a real object.
        /// </summary>
        public IOrganizableObject Take(int slotIndex)
        {
            var slot = Slots.Find(x => x.Index == slotIndex);

            var objectToTake = slot?.TryTake();
            if (objectToTake == null) return null;

            OnTake?.Invoke(this, new ObjectOrganizerArgs.Take(objectToTake, slot));
            return objectToTake;
        }

        /// <summary>
        /// Takes from the first occupied slot in list order, which is the lowest index.
        /// </summary>
        public IOrganizableObject Take()
        {
            var slot = Slots.Find(x => x.OrganizableObject != null && !x.IsFree);

            var objectToTake = slot?.TryTake();
            if (objectToTake == null) return null;

            OnTake?.Invoke(this, new ObjectOrganizerArgs.Take(objectToTake, slot));
            return objectToTake;
        }

        public IOrganizableObject Take(ISlot slot)
        {
            var objectToTake = slot?.TryTake();
            if (objectToTake == null) return null;

            OnTake?.Invoke(this, new ObjectOrganizerArgs.Take(objectToTake, slot));
            return objectToTake;
        }

        /// <summary>
        /// Finds the slot by reference to the object it holds; an object not held by any slot gives
        /// null.
        /// </summary>
        public IOrganizableObject Take(IOrganizableObject organizableObject)
        {
            var slot = Slots.Find(x => x.OrganizableObject == organizableObject);

            var objectToTake = slot?.TryTake();
            if (objectToTake == null) return null;

            OnTake?.Invoke(this, new ObjectOrganizerArgs.Take(objectToTake, slot));
            return objectToTake;
        }

        public void Put(IOrganizableObject organizableObject)
        {
            // A slot with a slot under it is offered only once the lower slot is filled, so
            // objects stack bottom-up: if slot 4 sits on slot 0, slot 4 is skipped while slot 0 is
            // free. The first free slot left in index order is used.
            var slot = Slots.Where(x => x.SlotUnder == null || !x.SlotUnder.IsFree).ToList()
                .Find(x => x.IsFree);
            // A full organizer silently ignores the object and raises no event.
            if (slot == null)
                return;

            if (!slot.TryPut(organizableObject))
                return;
            
            OnPut?.Invoke(this, new ObjectOrganizerArgs.Put(organizableObject, slot));
        }

        public void Put(IOrganizableObject organizableObject, int slotIndex)
        {
            // Unlike the overload above, this does not check the slot underneath; the slot must
            // only match the index and be free.
            var slot = Slots.Find(x => x.Index == slotIndex && x.IsFree);
            if (slot == null)
                return;

            if (!slot.TryPut(organizableObject))
                return;
            
            OnPut?.Invoke(this, new ObjectOrganizerArgs.Put(organizableObject, slot));
        }

        /// <summary>
        /// Works with any ISlot passed in, free ones only; null is allowed and ignored.
        /// </summary>
        public void Put(IOrganizableObject organizableObject, [CanBeNull] ISlot slot)
        {
            if (slot == null || !slot.IsFree) return;
            
            if (!slot.TryPut(organizableObject))
                return;

            OnPut?.Invoke(this, new ObjectOrganizerArgs.Put(organizableObject, slot));
        }

        /// <summary>
        /// Gives the world position of the first held object that still has a transform, or null
        /// when none does.
        /// </summary>
        public Vector3? NextObjectPosition()
        {
            return Slots.Find(x => x.OrganizableObject != null && !x.IsFree && x.OrganizableObject.GetTransform() != null)?
                .OrganizableObject.GetTransform().position;
        }

        /// <summary>
        /// Objects are merely passing through trigger collider instead of entering the tank, due to waves and forces.
        /// So there is no guarantee, that when the components enter the collider, the tank registers it
        /// as passed into the tank.
        /// We need to inform the organizer beforehad, to make sure that we can set the organizable object inside the tank.
        /// </summary>
        /// <param name="organizableObject"></param>
        public void ObjectEnteredOrganizer(IOrganizableObject organizableObject) => 
            OnEnter?.Invoke(this, new ObjectOrganizerArgs.Enter(organizableObject));

        /// <summary>
        /// Objects are merely passing through trigger collider instead of leaving the tank, due to waves and forces.
        /// So there is no guarantee, that when the components leaves the collider, the tank registers it
        /// as passed outside of the tank.
        /// We need to inform the organizer beforehad, to make sure that we can take the organizable object from the tank.
        /// </summary>
        /// <param name="organizableObject"></param>
        public void ObjectExitedOrganizer(IOrganizableObject organizableObject) => 
            OnExit?.Invoke(this, new ObjectOrganizerArgs.Exit(organizableObject));

        /// <summary>
        /// Used by the slot event forwarders above.
        /// </summary>
        private void InformAboutTakenObject(IOrganizableObject organizableObject, ISlot slot) => 
            OnTake?.Invoke(this, new ObjectOrganizerArgs.Take(organizableObject, slot));

        private void InformAboutPutObject(IOrganizableObject organizableObject, ISlot slot) => 
            OnPut?.Invoke(this, new ObjectOrganizerArgs.Put(organizableObject, slot));

        private void CreateSlot(int index)
        {
            // With fewer definitions than the requested index, the slot is not created and an
            // error is logged; RecreateSlots relies on the count staying unchanged here to stop
            // its loop.
            if (Data.SlotDefinitions.Count - 1 < index)
            {
                Debug.LogError("Coulnd not create the slot with given index! Not enough slots available!");
                return;
            }
            
            var slotDefinition = Data.SlotDefinitions[index];
            ObjectOrganizerSlot lowerSlot = null;  
            if (slotDefinition.LowerTransform != null)
            {
                // The lower slot is matched by position, so only slots created earlier can be
                // found; a definition must come after the one whose destination it lists as its
                // lower transform. Unity's Vector3 equality tolerates tiny differences.
                lowerSlot = Slots.Find(x => x.Position == slotDefinition.LowerTransform.position);
            }

            // The slot takes its position from the definition's destination transform at creation
            // time; moving that transform later does not move the slot.
            var slot = new ObjectOrganizerSlot(index, slotDefinition.DestinationTransform.position, lowerSlot);
            // Subscribing here lets the slot's own put and take notifications reach OnPut and
            // OnTake.
            slot.OnTake += SlotOnTake;
            slot.OnPut += SlotOnPut;
            
            Slots.Add(slot);
        }
    }

    /// <summary>
    /// Event argument types for the organizer's four events; Put and Take carry the slot involved,
    /// while Enter and Exit carry only the object.
    /// </summary>
    public sealed class ObjectOrganizerArgs
    {
        public class Put : Gameplay.GameEvents.GameEventArgs
        {
            public IOrganizableObject OrganizableObject { get; }
            public ISlot Slot { get; }

            public Put(IOrganizableObject organizableObject, ISlot slot)
            {
                OrganizableObject = organizableObject;
                Slot = slot;
            }
        }

        public class Take : Gameplay.GameEvents.GameEventArgs
        {
            public IOrganizableObject OrganizableObject { get; }
            public ISlot Slot { get; }

            public Take(IOrganizableObject organizableObject, ISlot slot)
            {
                OrganizableObject = organizableObject;
                Slot = slot;
            }
        }

        public class Enter : Gameplay.GameEvents.GameEventArgs
        {
            public IOrganizableObject OrganizableObject { get; }

            public Enter(IOrganizableObject organizableObject)
            {
                OrganizableObject = organizableObject;
            }
        }
        
        public class Exit : Gameplay.GameEvents.GameEventArgs
        {
            public IOrganizableObject OrganizableObject { get; }

            public Exit(IOrganizableObject organizableObject)
            {
                OrganizableObject = organizableObject;
            }
        }
    }
}
