/*
 * Models one place in an object organizer that holds at most one organizable object. TryPut and
 * TryTake change the slot's IsFree and the object's IsOrganized together, then raise OnPut or
 * OnTake, which a scene component listens to. Only the pose and world state in State are saved;
 * index, occupancy and the slot underneath come from the constructor and are not restored by
 * Deserialize.
 */
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using System;
using UnityEngine;
using Sirenix.OdinInspector;

namespace Sellaro.DeadliestCatch.ItemOrganization
{
	[Serializable]
	public class ObjectOrganizerSlot : IEntity, ISaveable, ISlot
	{
		public class PositionChanged
		{
			public Vector3 Position { get; }
			public PositionChanged(Vector3 position)
			{
				Position = position;
			}
		}

		[Serializable]
		[MessagePack.MessagePackObject(true)]
		public class State : IEntityState
		{
			public Vector3 Position; 
			public Quaternion Rotation; 
			public Gameplay.Bait.Bait.WorldStateEnum WorldState; 

			[MessagePack.IgnoreMember]
			public Type EntityType => typeof(ObjectOrganizerSlot);
		}

		[ShowInInspector]
		public int Index { get; private set; }
		[ShowInInspector]
		public bool IsFree { get; private set; }
		[ShowInInspector]
		public ObjectOrganizerSlot SlotUnder { get; private set; }
		[ShowInInspector]
		public IOrganizableObject OrganizableObject { get; private set; }

		public Vector3 Position
		{
			get => _State.Position;
			// Every set raises OnPositionChanged, including the one in the constructor, before any
			// handler can be attached.
			set
			{
				_State.Position = value;
				OnPositionChanged?.Invoke(this, new PositionChanged(_State.Position));
			}
		}

		[ShowInInspector] private State _State = new State();

		public event EventHandler<ObjectOrganizerArgs.Put> OnPut;
		public event EventHandler<ObjectOrganizerArgs.Take> OnTake;
		public event EventHandler<PositionChanged> OnPositionChanged;

		public ObjectOrganizerSlot(int index, Vector3 position, ObjectOrganizerSlot slotUnder)
		{
			Index = index;
			IsFree = true;
			Position = position;
			SlotUnder = slotUnder;
		}

		public bool TryPut(IOrganizableObject organizable)
		{
			// An object already organized, here or in another slot, is rejected and the slot stays
			// unchanged.
			if (organizable.IsOrganized)
				return false;

			OrganizableObject = organizable;
			OrganizableObject.IsOrganized = true;

			// The object records this index, which the scene component checks before letting it
			// leave on trigger exit.
			OrganizableObject.OccupiedOrganizerSlotIndex = Index;
			OrganizableObject.AttachToSlot(this);

			IsFree = false;
			OnPut?.Invoke(this, new ObjectOrganizerArgs.Put(OrganizableObject, this));
			return true;
		}

		public IOrganizableObject TryTake()
		{
			if (!OrganizableObject.IsOrganized)
				return null;

			var organizableToReturn = OrganizableObject;

			organizableToReturn.IsOrganized = false;
			OrganizableObject = null;
			IsFree = true;
			OnTake?.Invoke(this, new ObjectOrganizerArgs.Take(organizableToReturn, this));
			return organizableToReturn;
		}

		#region Save system

		public Type SerializationType => typeof(State);

		IEntityState IEntity.State => _State;
		EntityType IEntity.Type => EntityType.ObjectOrganizerSlot;


		public void Initialize(IEntityState entity)
		{
			// The whole state object is replaced, so Position reads the loaded value without
			// raising OnPositionChanged.
			_State = (State)entity;
		}

		public byte[] Serialize()
		{
			return SaveSystem.Serialize(_State);
		}

		public void Deserialize(byte[] bytes)
		{
			var state = SaveSystem.Deserialize<State>(bytes);

			Initialize(state);
		}


		#endregion
	}
}
