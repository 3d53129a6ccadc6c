/*
 * Models a grappling hook item: its world state (idle, held, locked in a slot or destroyed), its
 * pose and its durability-based quality. Grab, Drop, Hide and LockInPlace only change state and
 * raise events. The scene component listens to those events, moves the physical object and
 * supplies the drop check through _IsDropPossible. Initialize takes a saved State, restores the
 * pose, hands the hook back to the injected slot when it was saved in one, and rebuilds Quality
 * from the saved durability. Serialize writes the current pose and durability back into that same
 * State object before encoding it.
 */
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using System;
using UnityEngine;
using Zenject;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.Gameplay.MiniGames.CrabPotPulling;
using Sellaro.DeadliestCatch.GameData.Equipment;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
	/// <summary>
	/// Entity implementation of IEntity interface.
	/// </summary>
	[System.Serializable]
	public sealed class GrapplingHook : IStoredItem, IPickableItem, IEntity, ISaveable, IDurableEquipment, IDeteriorable
	{
		#region EVENTS

		public event EventHandler<GrabbedArgs> Grabbed;
		public event EventHandler<DroppedArgs> Dropped;
		public event EventHandler<HiddenArgs> Hidden;
		public event EventHandler<LockedArgs> Locked;

		public enum WorldStateEnum
		{
			Idle,
			InPlayerHand,
			InSlot,
			Destroyed
		}

		public sealed class GrabbedArgs : GameEventArgs
		{
		}

		public sealed class DroppedArgs : GameEventArgs
		{
		}

		public sealed class HiddenArgs : GameEventArgs
		{
			public bool Hidden { get; }

			public HiddenArgs(bool hidden)
			{
				Hidden = hidden;
			}
		}
		
		public sealed class LockedArgs : GameEventArgs
		{
			public bool Locked { get; }
			
			public Vector3 Position { get; }
			
			public Quaternion Rotation { get; }

			public LockedArgs(bool locked, Vector3 position, Quaternion rotation)
			{
				Locked = locked;
				Position = position;
				Rotation = rotation;
			}
		}

		#endregion EVENTS

		#region PROPERTIES

		public WorldStateEnum WorldState
		{
			get { return _State.WorldState; }
			internal set { _State.WorldState = value; }
		}
		
		/// <summary>
		/// True only while something handles Locked; the other events are not checked.
		/// </summary>
		public bool HasListeners => Locked != null;
		
		public Vector3 Position { get; set; }
		public Quaternion Rotation { get; set; }

		#endregion PROPERTIES

		#region INJECTIONS

		[Inject] private GrapplingHookSlot _Slot;

		#endregion INJECTIONS

		[Sirenix.OdinInspector.ShowInInspector]
		private State _State = new State();

		#region IStoredItem

		public int CompareTo(IStoredItem other)
		{
			// The cast throws InvalidCastException when the other item is not a GrapplingHook.
			// Ordering is by durability, ascending: 0.4 against 0.7 gives -1.
			var otherGrappingHook = (GrapplingHook)other;

			float otherDurability = otherGrappingHook.Quality.Durability.Value;

			if (this.Quality.Durability.Value < otherDurability)
			{
				return -1;
			}
			else if (this.Quality.Durability.Value > otherDurability)
			{
				return 1;
			}

			return 0;
		}

		#endregion IStoredItem

		#region IPickableItem

		bool IPickableItem.IsInHand => WorldState == WorldStateEnum.InPlayerHand;

		void IPickableItem.Grab()
		{
			WorldState = WorldStateEnum.InPlayerHand;

			Grabbed?.Invoke(this, new GrabbedArgs());
		}

		void IPickableItem.Drop()
		{
			WorldState = WorldStateEnum.Idle;

			Dropped?.Invoke(this, new DroppedArgs());
		}

		void IItem.Use()
		{
			
		}

		internal Func<Vector3, bool> _IsDropPossible;

		public bool IsDropPossibleFromOrigin(Vector3 origin)
		{
			// With no validator, every origin is accepted. If several delegates are combined, only
			// the last one's result is returned.
			return _IsDropPossible == null || _IsDropPossible(origin);
		}

		#endregion IPickableItem

		public void Hide(bool hidden)
		{
			Hidden?.Invoke(this, new HiddenArgs(hidden));
		}

		public void LockInPlace(bool locked, Vector3 position = new Vector3(), Quaternion rotation = new Quaternion())
		{
			Locked?.Invoke(this, new LockedArgs(locked, position, rotation));

			// Unlocking leaves WorldState as it was; only locking moves it to InSlot.
			if (locked)
			{
				WorldState = WorldStateEnum.InSlot;
			}
		}
		
		public void Destroy()
		{
			WorldState = WorldStateEnum.Destroyed;
		}

		#region ISaveable

		Type ISaveable.SerializationType => typeof(State);

		#endregion ISaveable

		#region IEntity

		IEntityState IEntity.State => _State;

		EntityType IEntity.Type => EntityType.GrapplingHook;

		public void Initialize(IEntityState entity)
		{
			_State = (State)entity;

			Position = _State.Position;
			Rotation = _State.Rotation;

			// Only hooks saved while in a slot are registered with the slot on load.
			if (_State.WorldState == WorldStateEnum.InSlot)
			{
				_Slot.AddGrapplingHook(this, true);
			}

			// Replaces the quality object, so handlers added through QualityLevelChanged before
			// this call stay on the previous instance.
			this.Quality = new Quality(_State.Durability);
		}

		#endregion IEntity

		#region ISerializable

		public byte[] Serialize()
		{
			_State.Position = Position;
			_State.Rotation = Rotation;
			_State.Durability = this.Quality.Durability.Value;

			byte[] bytes = SaveSystem.Serialize(_State);

			return bytes;
		}

		public void Deserialize(byte[] bytes)
		{
			State state = SaveSystem.Deserialize<State>(bytes);

			Initialize(state);
		}

		#endregion ISerializable

		#region IDurabilityEquipment

		public event EventHandler<Quality.LevelChangedArgs> QualityLevelChanged
		{
			// Attaches to whichever Quality instance exists at subscribe time, creating one on
			// first access.
			add { Quality.LevelChanged += value; }
			remove { Quality.LevelChanged -= value; }
		}

		public QualityLevel QualityLevel => Quality.Level;

		float IDurableEquipment.Durability => Quality.Durability.Value;

		void IDeteriorable.Deteriorate(float value)
		{
			// Lowers durability on Quality only; State.Durability catches up at the next
			// Serialize.
			Quality.Durability.Decrease(value);
		}

		#endregion IDurableEquipment

		private Quality Quality
		{
			// Created lazily with default settings, so Quality is usable before Initialize runs.
			get { return _Quality ?? (_Quality = new Quality()); }
			set { _Quality = value; }
		}

		[Sirenix.OdinInspector.ShowInInspector]
		private Quality _Quality;

		/// <summary>
		/// Entity state definition.
		/// </summary>
		#region STATE

		[System.Serializable]
		[MessagePack.MessagePackObject(keyAsPropertyName: true)]
		public sealed class State : IEntityState
		{
			public Vector3 Position;
			public Quaternion Rotation;
			public WorldStateEnum WorldState;
			/// <summary>
			/// Default durability for a fresh State.
			/// </summary>
			public float Durability = 1.0f;

			[MessagePack.IgnoreMember]
			public Type EntityType => typeof(GrapplingHook);
		}

		#endregion STATE
	}
}
