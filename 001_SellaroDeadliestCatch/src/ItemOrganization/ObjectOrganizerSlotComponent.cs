/*
 * Scene side of an organizer slot: a trigger volume that docks objects and hands them to an
 * ObjectOrganizerSlot. An object entering the trigger is put into the slot when allowed and the
 * slot below is filled; mounting makes its rigidbody kinematic and tweens it onto this transform
 * over 0.25 s. Leaving the trigger takes it back and restores the kinematic flag saved when it was
 * mounted. RegisterSlot must run before any trigger or Put call, since each of them goes through
 * the slot.
 */
using DG.Tweening;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using System;
using UnityEngine;

namespace Sellaro.DeadliestCatch.ItemOrganization
{
	[Serializable]
	public class ObjectOrganizerSlotComponent : MonoBehaviour, ISlotComponent
	{
		private bool _ShouldBeActive;
		/// <summary>
		/// The rigidbody's isKinematic from before mounting, put back by Take.
		/// </summary>
		private bool _WasObjectKinematic; 

		private ObjectOrganizerSlot _ObjectOrganizerSlot; 
		private IOrganizableObjectComponent _OrganizableObjectComponent;

		public ISlot Slot => _ObjectOrganizerSlot;

		public void RegisterSlot(ObjectOrganizerSlot objectOrganizerSlot)
		{
			_ObjectOrganizerSlot = objectOrganizerSlot;
			_ObjectOrganizerSlot.OnPut += _ObjectOrganizerSlot_OnPut;
			_ObjectOrganizerSlot.OnTake += _ObjectOrganizerSlot_OnTake;
		}

		public void UnregisterSlot()
		{
			_ObjectOrganizerSlot.OnPut -= _ObjectOrganizerSlot_OnPut;
			_ObjectOrganizerSlot.OnTake -= _ObjectOrganizerSlot_OnTake;
		}

		private void _ObjectOrganizerSlot_OnTake(object sender, ObjectOrganizerArgs.Take e)
		{
			_OrganizableObjectComponent = null;
		}

		private void _ObjectOrganizerSlot_OnPut(object sender, ObjectOrganizerArgs.Put e)
		{
			if (e.Slot == Slot)
			{
				// The mounted component is looked up as a CrabPotComponent on the put object's
				// transform.
				MountOrganizableObjectComponent(e.OrganizableObject.GetTransform().GetComponent<CrabPotComponent>());
			}
		}

		#region Put/Take 

		private void MountOrganizableObjectComponent(IOrganizableObjectComponent organizableObjectComponent)
		{
			// Without this check the second mount would save the true that the first mount just
			// set, losing the original flag.
			if (_OrganizableObjectComponent != organizableObjectComponent)
				_WasObjectKinematic = organizableObjectComponent.Rigidbody.isKinematic;
			_OrganizableObjectComponent = organizableObjectComponent;

			_OrganizableObjectComponent.Rigidbody.isKinematic = true;
			_OrganizableObjectComponent.Transform.DORotate(transform.rotation.eulerAngles, 0.25f);
			_OrganizableObjectComponent.Transform.DOMove(transform.position, 0.25f);
		}

		/// <summary>
		/// Mounting runs first; TryPut then raises OnPut, which mounts the same component again and
		/// keeps the saved kinematic flag.
		/// </summary>
		public void Put(IOrganizableObjectComponent organizableObjectComponent)
		{
			if (organizableObjectComponent.OrganizableObject.IsOrganized)
				return;

			MountOrganizableObjectComponent(organizableObjectComponent);
			_ObjectOrganizerSlot.TryPut(_OrganizableObjectComponent.OrganizableObject);
		}

		public IOrganizableObjectComponent Take()
		{
			if (_OrganizableObjectComponent.OrganizableObject.IsOrganized)
			{
				var returnedObject = _OrganizableObjectComponent;

				returnedObject.Rigidbody.isKinematic = _WasObjectKinematic; 
				_WasObjectKinematic = false;

				_ObjectOrganizerSlot.TryTake();
				return returnedObject;
			}

			return null;
		}

		#endregion

		private void OnDestroy()
		{
			UnregisterSlot();
		}

		private void OnTriggerEnter(Collider other)
		{
			var organizableObjectComponent = other.GetComponent<IOrganizableObjectComponent>();

			if (organizableObjectComponent == null)
				return;

			if (organizableObjectComponent.CanBePutIntoOrganizer && Slot.IsFree)
			{
				// Stacked slots fill bottom-up: while the slot below is free, the object is left
				// for that slot.
				if (Slot.SlotUnder != null && Slot.SlotUnder.IsFree)
					return;

				Put(organizableObjectComponent);
			}
		}

		private void OnTriggerExit(Collider other)
		{
			var organizableObjectComponent = other.GetComponent<IOrganizableObjectComponent>();

			if (organizableObjectComponent == null)
				return;

			// Only the object this slot holds, and whose recorded slot index is this one, is
			// taken.
			if (organizableObjectComponent == _OrganizableObjectComponent &&
				organizableObjectComponent.OrganizableObject.OccupiedOrganizerSlotIndex == _ObjectOrganizerSlot.Index)
			{
				if (organizableObjectComponent.CanBeTakenFromOrganizer)
				{
					Take();
				}
			}
		}
	}
}
