/*
 * Models a bait grinder. It takes one permitted item at a time, runs a timed grind, converts that
 * item through the preset's conversion extension into ground portions, and hands them out one by
 * one. Grind starts GrindingRoutine, which sets WorldState to Grinding and later back to Idle,
 * raising StateChanged at each change. Take or TryTakeBait then drains the content that routine
 * filled. _Content holds the live entities and _State holds the saved mirror: Serialize copies the
 * first into the second, and Initialize rebuilds the first after loading. Zenject's Initialize and
 * Dispose register and unregister the grinder with SaveSystem.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using MEC;
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sellaro.DeadliestCatch.GameData.Equipment;
using Sellaro.DeadliestCatch.Systems;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using Sirenix.OdinInspector;
using MessagePack;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
	[Serializable]
	public sealed class Grinder : IInitializable, IDisposable, ITaskManageableGrinder, IEntity, ISaveable
	{
		/// <summary>
		/// Ground output grouped by entity type; Take and FillAmount both read only one non-empty
		/// group.
		/// </summary>
		[ShowInInspector, HideInEditorMode]
		Dictionary<EntityType, List<IEntity>> _Content;
		
		private readonly GrinderPreset _GrinderPreset;
		private readonly ObjectFactory _ObjectFactory;
		private readonly ItemsSystem _ItemsSystem;

		public event EventHandler<BaitGround> OnBaitGround;
		public event EventHandler<BaitTaken> OnBaitTaken;

		public Dictionary<EntityType, List<IEntity>> Content => _Content;
		public IItem CurrentBaitBlock { get; private set; }
		
		public bool IsEmpty => FillAmount <= 0;

		/// <summary>
		/// Non-throwing form of the checks in Grind; with only two states, requiring Idle matches
		/// Grind's rejection of Grinding.
		/// </summary>
		public bool IsGrindingPossible(IItem item) => IsEmpty && WorldState == WorldStateEnum.Idle && _GrinderPreset.Constraints.Includes(item.Type);
		
		/// <summary>
		/// Fraction of the last batch still inside: the first non-empty list's count divided by
		/// GroundPortions, the number produced since the grinder was last emptied. E.g. OutCount 2
		/// with multiplier 2 gives 4 portions; after one Take this is 3 / 4 = 0.75.
		/// </summary>
		public float FillAmount
		{
			get
			{
				foreach (var kvp in _Content)
				if (kvp.Value.Count > 0)
					return kvp.Value.Count / (float) _State.GroundPortions;
	
				return 0;
			}
		}
		
		public WorldStateEnum WorldState
		{
			get => _State.WorldState;
			// Raises StateChanged only on a real change, so setting the same state twice is
			// silent; GrinderComponent starts its animation on the Grinding notification.
			internal set
			{
				if (_State.WorldState == value) return;
		
				_State.WorldState = value;
				StateChanged?.Invoke(this, new StateChangedArgs(_State.WorldState));
			}
		}

		/// <summary>
		/// Scales the conversion's output count; GrindingRoutine uses its GetMax value.
		/// </summary>
		public ModifiedValue<float> AdditionalBaitsMultiplier { get; set; } = new ModifiedValue<float>(1);

		[ShowInInspector]
		State _State = new State();
		public event EventHandler<StateChangedArgs> StateChanged;
		
		public Grinder(GrinderPreset grinderPreset, ObjectFactory objectFactory, ItemsSystem itemsSystem)
		{
			_GrinderPreset = grinderPreset;
			_ObjectFactory = objectFactory;
			_ItemsSystem = itemsSystem;
			_Content = new Dictionary<EntityType, List<IEntity>>();
		}

		/// <summary>
		/// Turns Grind's precondition exceptions into false; any other exception still propagates
		/// to the caller.
		/// </summary>
		public bool TryGrind(IItem item)
		{
			try
			{
				Grind(item);
			}
			catch (ArgumentException _)
			{
				return false;
			}
			catch (InvalidOperationException _)
			{
				return false;
			}
			
			return true;
		}
		
		public void Grind(IItem itemType)
		{
			// Checks run in this order, so an unsupported item is reported before a full or busy
			// grinder.
			if (!_GrinderPreset.Constraints.Includes(itemType.Type))
				throw new ArgumentException($"Grinder could not grind {itemType.Type}!");

			if (!IsEmpty)
				throw new InvalidOperationException("Grinder is not empty!");
			
			if(WorldState == WorldStateEnum.Grinding)
				throw new InvalidOperationException("Grinder is currently grinding!");
			
			// The block is kept here because GrindingRoutine and GrinderComponent's animation read
			// it after this call returns; the cast requires a BaitBlock.
			CurrentBaitBlock = itemType;
			((BaitBlock) CurrentBaitBlock).Grind();

			// The grind length is a fixed 3 seconds, the same value as _GrindTime in
			// GrinderComponent.
			Timing.RunCoroutine(GrindingRoutine(3));
		}

		public IEntity Take()
		{
			if (IsEmpty)
				throw new InvalidOperationException("Grinder is empty!");
			
			// Single throws InvalidOperationException if more than one type holds items; only the
			// first item of that type is handed out, and it is added to ItemsSystem before leaving
			// the content.
			var contentKvp = _Content.Single(kvp => kvp.Value.Count > 0);
			var item = contentKvp.Value[0];
			_ItemsSystem.Add(item);
			RemoveFromContent(contentKvp.Key, item);
			OnBaitTaken?.Invoke(this, new BaitTaken(item.Type));
			return item;
		}

		private void AddToContent(EntityType itemType, IEntity item)
		{
			if (!_Content.ContainsKey(itemType))
				_Content.Add(itemType, new List<IEntity>());
			
			_Content[itemType].Add(item);
			_State.GroundPortions++;
		}

		private void RemoveFromContent(EntityType itemType, IEntity item)
		{
			_Content[itemType].Remove(item);
			// Resetting the counter once empty lets the next batch's FillAmount start again from
			// 1.
			if (IsEmpty)
				_State.GroundPortions = 0;
		}

		/// <summary>
		/// Runs as an MEC coroutine: the switch to Grinding happens on its first step, and output
		/// appears only after the wait.
		/// </summary>
		private IEnumerator<float> GrindingRoutine(float duration)
		{
			WorldState = WorldStateEnum.Grinding;
			yield return Timing.WaitForSeconds(duration);

			if (_GrinderPreset.TryQueryExtension(out GrinderConversionPreset conversionPreset))
			{
				var conversion = conversionPreset.Convert(CurrentBaitBlock.Type);
				if (conversion != null)
				{
					// The consumed block leaves ItemsSystem here, but its type and durability are
					// still read below through the kept reference.
					_ItemsSystem.Remove(CurrentBaitBlock);

					// E.g. OutCount 3 and a multiplier maximum of 1.5 give 4.5, so the loop
					// creates 5 items.
					var count = conversion.OutCount * AdditionalBaitsMultiplier.GetMax();
					for (int i = 0; i < count; i++)
					{
						// Each portion takes the block's durability as its quality, so the block
						// must be an IDurableEquipment and the created entity an IGroundItem.
						var entity = _ObjectFactory.Create(conversion.OutType);
						((IGroundItem) entity).SetQuality(((IDurableEquipment) CurrentBaitBlock).Durability);
						
						AddToContent(conversion.OutType, entity);
					}
					OnBaitGround?.Invoke(this, new BaitGround(CurrentBaitBlock.Type));
				}
				else
					Debug.LogWarning($"Could not find exact conversion for type {CurrentBaitBlock.Type}!");
			}
			else
				Debug.LogWarning("Could not find grinder conversion preset!");

			// Reached on every path, so a missing conversion still returns the grinder to Idle,
			// empty, with the block left in ItemsSystem.
			WorldState = WorldStateEnum.Idle;
		}
		
		#region States
		public enum WorldStateEnum
		{
			Idle,
			Grinding
		}

		public sealed class BaitGround : GameEventArgs
		{
			public EntityType EntityType { get; }

			public BaitGround(EntityType type)
			{
				EntityType = type;
			}
		}

		public sealed class BaitTaken : GameEventArgs
		{
			public EntityType EntityType { get; }

			public BaitTaken(EntityType type)
			{
				EntityType = type;
			}
		}

		public sealed class StateChangedArgs : GameEventArgs
		{
			public WorldStateEnum WorldState { get; }

			public StateChangedArgs(WorldStateEnum worldState)
			{
				WorldState = worldState;
			}
		}

		#endregion

		#region Serialization
		
		System.Type ISaveable.SerializationType => typeof(State);
		IEntityState IEntity.State => _State;
		EntityType IEntity.Type => EntityType.Grinder;
		
		// Prepare received data
		public void Initialize(IEntityState state)
		{
			// Adopts the loaded state, including GroundPortions, so FillAmount resumes from the
			// saved batch size.
			_State = (State) state;
			// No grinding routine survives a load, so a grinder saved mid-grind resumes as Idle.
			WorldState = WorldStateEnum.Idle;
			_Content.Clear();
			foreach (var kvp in _State.Content)
			foreach (var entry in kvp.Value)
			{
				// Each saved entry is rebuilt from its assembly-qualified type name and then fills
				// itself from its own bytes.
				IEntity item = _ObjectFactory.Create(Type.GetType(entry.Type));
				item.Deserialize(entry.Data);
				
				if(!_Content.ContainsKey(kvp.Key))
					_Content.Add(kvp.Key, new List<IEntity>());
				_Content[kvp.Key].Add(item);
			}
		}
		
		byte[] ISaveable.Serialize()
		{
			// Store items
			_State.Content.Clear();
			foreach (var kvp in _Content)
			foreach (var item in kvp.Value)
			{
				// The assembly-qualified name is what Initialize passes to Type.GetType to
				// recreate the item.
				var entry = new State.Entry() { Type = item.GetType().AssemblyQualifiedName, Data = item.Serialize() };
				if(!_State.Content.ContainsKey(kvp.Key))
					_State.Content.Add(kvp.Key, new List<State.Entry>());
				_State.Content[kvp.Key].Add(entry);
			}

			return SaveSystem.Serialize(_State);
		}

		void ISaveable.Deserialize(byte[] data)
		{
			// Replaces the whole state object; Initialize then rebuilds the live content from it.
			_State = SaveSystem.Deserialize<State>(data);
			Initialize(_State);
		}
		
		[Serializable, MessagePackObject(true)]
		internal sealed class State : IEntityState
		{
			public WorldStateEnum WorldState;
			public int GroundPortions;
			
			[IgnoreMember]
			public System.Type EntityType => typeof(Grinder);
			
			public Dictionary<EntityType, List<Entry>> Content = new Dictionary<EntityType, List<Entry>>();
			
			[Serializable, MessagePackObject(true)]
			internal sealed class Entry
			{
				public String Type;
				public byte[] Data;
			}
		}

		#endregion

		#region Jobs

		/// <summary>
		/// Any InvalidOperationException from Take becomes false: the empty case, and also Single's
		/// error when several types hold items.
		/// </summary>
		bool ITaskManageableGrinder.TryTakeBait(out IItem itemData)
		{
			try
			{
				itemData = (IItem) Take();
			}
			catch (InvalidOperationException _)
			{
				itemData = null;
				return false;
			}

			return true;
		}

		void IInitializable.Initialize()
		{
			// Called by Zenject through the interface binding in GrinderInstaller, so the grinder
			// is saved for as long as its container lives.
			SaveSystem.Register(this);
		}

		void IDisposable.Dispose()
		{
			SaveSystem.Unregister(this);
		}

		#endregion
	}
}
