/*
 * Models a can of penetrating oil that can be picked up, stored and used as a repair tool. Repair
 * is meant to be called every frame while repairing. Each call adds progress to the target, scaled
 * by frame time and the injected repair-speed modifier, drains the can's own durability and raises
 * Repairing. Which item types it can fix comes from the RepairToolSettings passed to the
 * constructor, where a null entry means unsupported. Durability is kept directly in State, so
 * Serialize only needs to copy the pose in before encoding.
 */
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sellaro.DeadliestCatch.Systems;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using System;
using UnityEngine;
using Zenject;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.GameData.Equipment;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
	/// <summary>
	/// Entity implementation of IEntity interface.
	/// </summary>
	[System.Serializable]
	public sealed class PenetratingOil : IStoredItem, IPickableItem, IEntity, ISaveable, IRepairTool, IDurableEquipment
	{
		#region EVENTS

		public event EventHandler<GrabbedArgs> Grabbed;
		public event EventHandler<DroppedArgs> Dropped;
		public event EventHandler<RepairingArgs> Repairing;

		public enum WorldStateEnum
		{
			Idle,
			InPlayerHand,
		}

		public sealed class GrabbedArgs : GameEventArgs
		{
		}

		public sealed class DroppedArgs : GameEventArgs
		{
		}

		public sealed class RepairingArgs : GameEventArgs
		{
		}

		#endregion EVENTS

		/// <summary>
		/// Holds per-item-type repair rates plus the can's usage rate; indexing by a type yields
		/// null for types it cannot repair.
		/// </summary>
		private readonly GameData.Equipment.RepairToolSettings _RepairToolSettings;

		[Sirenix.OdinInspector.ShowInInspector]
		private State _State = new State();

		#region INJECTIONS

		[Inject] private ItemsSystem _ItemsSystem;

		#endregion INJECTIONS

		#region PROPERTIES

		public WorldStateEnum WorldState
		{
			get { return _State.WorldState; }
			internal set { _State.WorldState = value; }
		}

		public float Durability
		{
			get { return _State.Durability; }
			internal set { _State.Durability = value; }
		}
		
		public Vector3 Position { get; set; }
		public Quaternion Rotation { get; set; }

		#endregion PROPERTIES

		/// <summary>
		/// The settings stay fixed for the life of the item; Repair and IsAbleToRepair read from
		/// them.
		/// </summary>
		internal PenetratingOil(GameData.Equipment.RepairToolSettings repairToolSettings)
		{
			_RepairToolSettings = repairToolSettings;
		}

		#region IStoredItem

		public int CompareTo(IStoredItem other)
		{
			// Throws InvalidCastException for items that are not oil cans; sorts by remaining
			// durability, ascending.
			var otherScrappingOil = (PenetratingOil)other;

			if (this.Durability < otherScrappingOil.Durability)
			{
				return -1;
			}
			else if (this.Durability > otherScrappingOil.Durability)
			{
				return 1;
			}

			return 0;
		}

		#endregion IStoredItem

		#region IRepairTool

		bool IRepairTool.IsAbleToRepair(IRepairable repairableItem)
		{
			return _RepairToolSettings[repairableItem.Type] != null;
		}

		void IRepairTool.Repair(IRepairable repairableItem)
		{
			if (_RepairToolSettings[repairableItem.Type] == null)
			{
				return;
			}

			// Durability can dip below zero in the last frame of use. The next call then takes the
			// else branch and sets it to exactly zero without repairing.
			if (this.Durability > 0.0f)
			{
				// Example: RepairLevelPerSecond 0.1 and a modifier maximum of 2 give 0.2 per
				// second; at a deltaTime of 0.02 the target gains 0.004 this frame.
				float repairLevelGain = _RepairToolSettings[repairableItem.Type].RepairLevelPerSecond *
				                        _ItemsSystem.RepairSpeedModifier.GetMax();

				float durabilityLoss = _RepairToolSettings.UsageRatePerSecond;

				repairableItem.Repair(repairLevelGain * Time.deltaTime);

				// With UsageRatePerSecond 0.05 and the same 0.02 frame, the can loses 0.001,
				// whatever the repair-speed modifier is.
				this.Durability -= durabilityLoss * Time.deltaTime;

				Repairing?.Invoke(this, new RepairingArgs());
			}
			else
			{
				this.Durability = 0.0f;
			}
		}

		#endregion IRepairTool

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
			// Accepts any origin when no validator is attached; with several combined, the last
			// one's result wins.
			return _IsDropPossible == null || _IsDropPossible(origin);
		}

		#endregion IPickableItem

		#region ISaveable

		Type ISaveable.SerializationType => typeof(State);

		#endregion ISaveable

		#region IEntity

		IEntityState IEntity.State => _State;

		EntityType IEntity.Type => EntityType.PenetratingOil;

		public void Initialize(IEntityState entity)
		{
			_State = (State)entity;

			Position = _State.Position;
			Rotation = _State.Rotation;

			this.Durability = _State.Durability;
		}

		#endregion IEntity

		#region ISerializable

		public byte[] Serialize()
		{
			_State.Position = Position;
			_State.Rotation = Rotation;
			_State.Durability = this.Durability;

			byte[] bytes = SaveSystem.Serialize(_State);

			return bytes;
		}

		public void Deserialize(byte[] bytes)
		{
			State state = SaveSystem.Deserialize<State>(bytes);

			Initialize(state);
		}

		#endregion ISerializable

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
			public float Durability = 1.0f;

			[MessagePack.IgnoreMember]
			public Type EntityType => typeof(PenetratingOil);
		}

		#endregion STATE
	}
}
