/*
 * Connects the plain organizer to the Unity scene: builds one slot GameObject per organizer slot,
 * turns trigger contacts into Put and Take calls, and draws debug gizmos. On Start it subscribes
 * to the organizer's events and positions each slot object at the settings' destination transform
 * for that slot's index. A trigger enter or exit first stores the touching component in a field,
 * then asks the organizer to raise OnEnter or OnExit, whose handler here reads that field and
 * calls Put or Take. Each object's two flags let it be put once, then taken once, in turn, so
 * repeated passes through the collider do not repeat the action.
 */
using System;
using System.Collections.Generic;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.ItemOrganization;
using Sellaro.DeadliestCatch.Systems;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.ItemOrganization
{
    [Serializable]
    public class ObjectOrganizerComponent : MonoBehaviour
    {
        [Inject]
        [SerializeField]
        private ObjectOrganizer _ObjectOrganizer;

        [Inject]
        private GameObjectFactory _GameObjectFactory;

        private IOrganizableObjectComponent _NextObjectToTake;
        private IOrganizableObjectComponent _NextObjectToPut;

        [Inject]
        private PlayerController _PlayerController;
        
        public List<ObjectOrganizerSlotComponent> Slots { get; } = new List<ObjectOrganizerSlotComponent>();

        /// <summary>
        /// Public entry points that let another collider forward its trigger contacts to this
        /// component.
        /// </summary>
        public void ObjectEnteredTrigger(Collider other) => 
            OnTriggerEnter(other);

        public void ObjectExitedTrigger(Collider other) =>
            OnTriggerExit(other);

        private void Start()
        {
            
            _ObjectOrganizer.OnPut += _ObjectOrganizer_OnPut;
            _ObjectOrganizer.OnTake += _ObjectOrganizer_OnTake;
            _ObjectOrganizer.OnEnter += _ObjectOrganizerComponent_OnOrganizableObjectComponentEnter;
            _ObjectOrganizer.OnExit += _ObjectOrganizerComponent_OnOrganizableObjectComponentExit;

            // Runs once at Start, so slots added later by RecreateSlots get no GameObject here.
            foreach (var slot in _ObjectOrganizer.Slots)
            {
                // The factory result is cast to the slot component type; the prefab comes from the
                // organizer settings.
                var slotComponent = _GameObjectFactory
                    .Create<ObjectOrganizerSlotComponent>(
                        _ObjectOrganizer.Data.ObjectOrganizerComponentPrefab) as ObjectOrganizerSlotComponent;
                    
                slotComponent.gameObject.transform.SetParent(transform);
                    
                slotComponent.gameObject.name = $"{typeof(ObjectOrganizerSlotComponent)}({slot.Index})";
                // SlotDestinationTransforms must have an entry at every slot index, or this lookup
                // throws.
                slotComponent.gameObject.transform.position =
                    _ObjectOrganizer.Data.SlotDestinationTransforms[slot.Index].position;

                slotComponent.RegisterSlot(slot);
                    
                Slots.Add(slotComponent);
            }
        }

        private void OnDestroy()
        {
            
            // Unsubscribes the same four handlers so a destroyed component is not called by the
            // organizer, which may outlive it.
            _ObjectOrganizer.OnPut -= _ObjectOrganizer_OnPut;
            _ObjectOrganizer.OnTake -= _ObjectOrganizer_OnTake;
            _ObjectOrganizer.OnEnter -= _ObjectOrganizerComponent_OnOrganizableObjectComponentEnter;
            _ObjectOrganizer.OnExit -= _ObjectOrganizerComponent_OnOrganizableObjectComponentExit;
        }

        private void OnTriggerEnter(Collider other)
        {
            var organizableObjectComponent = other.GetComponent<IOrganizableObjectComponent>();
            if(organizableObjectComponent == null)
                return;
            
            // The field must be set before the next call, because that call raises OnEnter right
            // away and the handler reads this field.
            _NextObjectToPut = organizableObjectComponent;
            _ObjectOrganizer.ObjectEnteredOrganizer(organizableObjectComponent.OrganizableObject);
        }

        private void OnTriggerExit(Collider other)
        {
            var organizableObjectComponent = other.GetComponent<IOrganizableObjectComponent>();
            if(organizableObjectComponent == null)
                return;
            
            // Set before raising OnExit for the same reason as the enter case.
            _NextObjectToTake = organizableObjectComponent;
            _ObjectOrganizer.ObjectExitedOrganizer(organizableObjectComponent.OrganizableObject);
        }

        private void OnDrawGizmos()
        {
            var lastColor = Gizmos.color;
            foreach (var slotComponent in Slots)
            {
                // Cube colour shows occupancy: green for a free slot, red for a held one.
                Gizmos.color = slotComponent.Slot.IsFree ? Color.green : Color.red;
                Gizmos.DrawWireCube(slotComponent.transform.position, Vector3.one);

                // Distance is measured on the horizontal XZ plane only; e.g. player at (1, 5, 1)
                // and slot at (2, 0, 1) are 1 apart, under 2, so the line is red.
                var playerPosition = new Vector2(_PlayerController.Position.x, _PlayerController.Position.z);
                var slotPos = new Vector2(slotComponent.Slot.Position.x, slotComponent.Slot.Position.z);

                Gizmos.color = Vector2.Distance(playerPosition, slotPos) > 2 ? Color.green : Color.red;
                Gizmos.DrawLine(slotComponent.Slot.Position, _PlayerController.Position);
            }
            
            // Restores the gizmo colour so later drawing code is not affected.
            Gizmos.color = lastColor;
        }

        /// <summary>
        /// The event argument is ignored; the object comes from the field set in OnTriggerExit.
        /// </summary>
        private void _ObjectOrganizerComponent_OnOrganizableObjectComponentExit(object sender, ObjectOrganizerArgs.Exit e) => 
            Take(_NextObjectToTake);

        private void _ObjectOrganizerComponent_OnOrganizableObjectComponentEnter(object sender, ObjectOrganizerArgs.Enter e) => 
            Put(_NextObjectToPut);

        private void _ObjectOrganizer_OnTake(object sender, ObjectOrganizerArgs.Take e)
        {
        }

        private void _ObjectOrganizer_OnPut(object sender, ObjectOrganizerArgs.Put e)
        {
        }

        private void Put(IOrganizableObjectComponent organizableObjectComponent)
        {
            // Only objects flagged as putable are accepted, so an object already put is ignored
            // until it has been taken.
            if(!organizableObjectComponent.CanBePutIntoOrganizer)
                return;
            
            // The flags are switched before the organizer call and whatever it does, so the next
            // allowed action for this object is a Take.
            organizableObjectComponent.CanBePutIntoOrganizer = false;
            organizableObjectComponent.CanBeTakenFromOrganizer = true;
                           
            _ObjectOrganizer.Put(organizableObjectComponent.OrganizableObject);
            // Clearing the field ends this trigger cycle.
            _NextObjectToPut = null;
        }

        private void Take(IOrganizableObjectComponent organizableObjectComponent)
        {
            if(!organizableObjectComponent.CanBeTakenFromOrganizer)
                return;
            
            // Reverses the flags set by Put, so the object can be put in again later.
            organizableObjectComponent.CanBePutIntoOrganizer = true;
            organizableObjectComponent.CanBeTakenFromOrganizer = false;
            
            _ObjectOrganizer.Take(organizableObjectComponent.OrganizableObject);
            _NextObjectToTake = null;
        }
    }
}
