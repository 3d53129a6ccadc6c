/*
 * Drives the scene object of a GrapplingHook from its entity. It subscribes to the entity's grab,
 * drop, hide and lock events and switches the rigidbody between physics and kinematic to match. It
 * hands grabs and drops to the PickableComponent and registers that component's drop check on the
 * entity. Each frame the world state decides which way the pose syncs: a held hook takes its pose
 * from the entity, an idle hook writes its pose into the entity, a slotted hook is left alone, and
 * a destroyed hook removes its object.
 */
using Sellaro.DeadliestCatch.Systems.Entities;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
	/// <summary>
	/// Entity Component implementation of IEntityComponent interface.
	/// </summary>

	public sealed class GrapplingHookComponent : MonoBehaviour, IEntityComponent<GrapplingHook>
	{
		[Sirenix.OdinInspector.ShowInInspector]
		private GrapplingHook _Entity;

		private Transform _Transform;
		private Rigidbody _Rigidbody;

		private PickableComponent _Pickable;

		#region IEntityComponent

		IEntity IEntityComponent.Entity => _Entity;
		public GrapplingHook Entity => _Entity;
		public IEntity Item => _Entity;

		void IEntityComponent.Initialize(IEntity entity)
		{
			_Entity = (GrapplingHook)entity;

			_Rigidbody = GetComponent<Rigidbody>();
			_Transform = GetComponent<Transform>();

			_Pickable = GetComponent<PickableComponent>();
			
			_Entity.Grabbed += EntityOnGrabbed;
			_Entity.Dropped += EntityOnDropped;
			_Entity.Hidden += EntityOnHidden;
			_Entity.Locked += EntityOnLocked;

			// Combining with += lets OnEnable and OnDisable detach exactly this validator without
			// clearing any others.
			_Entity._IsDropPossible += _Pickable.ValidateDropPosition;

			Transform hookTransform = GetComponent<Transform>();
			hookTransform.position = _Entity.Position;
			hookTransform.rotation = _Entity.Rotation;
		}

		void IEntityComponent.Dispose()
		{
			Destroy(gameObject);
		}

		#endregion IEntityComponent

		private void OnEnable()
		{
			// OnEnable can run before Initialize, when there is no entity yet.
			if (_Entity == null)
			{
				return;
			}

			// Removing before adding leaves exactly one subscription per handler, even though
			// Initialize already added them.
			_Entity.Grabbed -= EntityOnGrabbed;
			_Entity.Dropped -= EntityOnDropped;
			_Entity.Hidden -= EntityOnHidden;
			_Entity.Locked -= EntityOnLocked;
			_Entity._IsDropPossible -= _Pickable.ValidateDropPosition;
			_Entity.Grabbed += EntityOnGrabbed;
			_Entity.Dropped += EntityOnDropped;
			_Entity.Hidden += EntityOnHidden;
			_Entity.Locked += EntityOnLocked;
			_Entity._IsDropPossible += _Pickable.ValidateDropPosition;
		}

		/// <summary>
		/// Subscriptions are removed on disable and added again in OnEnable, so a component that
		/// is disabled and enabled again keeps reacting to the entity.
		/// </summary>
		private void OnDisable()
		{
			_Entity.Grabbed -= EntityOnGrabbed;
			_Entity.Dropped -= EntityOnDropped;
			_Entity.Hidden -= EntityOnHidden;
			_Entity.Locked -= EntityOnLocked;
					
			_Entity._IsDropPossible -= _Pickable.ValidateDropPosition;
		}

		private void Update()
		{
			switch (_Entity.WorldState)
			{
				case GrapplingHook.WorldStateEnum.InPlayerHand:
					_Transform.position = _Entity.Position;
					_Transform.rotation = _Entity.Rotation;
					break;
				case GrapplingHook.WorldStateEnum.Idle:
					_Entity.Position = _Transform.position;
					_Entity.Rotation = _Transform.rotation;
					break;
				case GrapplingHook.WorldStateEnum.Destroyed:
					Destroy(gameObject);
					break;
				case GrapplingHook.WorldStateEnum.InSlot:
					break;
			}
		}

		#region EVENTS

		private void EntityOnGrabbed(object sender, GrapplingHook.GrabbedArgs args)
		{
			_Rigidbody.isKinematic = true;
			_Rigidbody.detectCollisions = false;

			_Pickable.Grab(_Entity);
		}
		
		private void EntityOnDropped(object sender, GrapplingHook.DroppedArgs args)
		{
			_Rigidbody.isKinematic = false;
			_Rigidbody.detectCollisions = true;

			_Pickable.Drop(_Entity);
		}

		private void EntityOnHidden(object sender, GrapplingHook.HiddenArgs args)
		{
			// Only the first child is toggled, so the root with its rigidbody stays active while
			// that child is hidden.
			transform.GetChild(0).gameObject.SetActive(!args.Hidden);
		}
		
		private void EntityOnLocked(object sender, GrapplingHook.LockedArgs args)
		{
			_Rigidbody.isKinematic = args.Locked;
			_Rigidbody.detectCollisions = !args.Locked;

			// The pose from the event is applied on unlock too; LockInPlace uses its default
			// position and rotation when none are passed.
			transform.position = args.Position;
			transform.rotation = args.Rotation;
		}

		#endregion EVENTS
	}
}
