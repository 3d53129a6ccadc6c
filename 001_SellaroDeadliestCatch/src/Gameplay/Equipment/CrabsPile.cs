/*
 * Holds the crabs gathered in one pile on the vessel, along with the pile's position and rotation,
 * and raises an event for every crab that actually enters or leaves the list. Add and Remove skip
 * duplicates and absent crabs, so listeners such as the pile's scene component see each change
 * once. Position and rotation live directly in the saved State, while the crab list is rebuilt
 * into a fresh State on Serialize. Deserialize or Initialize first clears the current crabs, then
 * recreates each saved crab through the object factory and adds it, raising the same events a live
 * change would.
 */
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.Crab;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.Systems;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
	/// <summary>
	/// Entity implementation of IEntity interface.
	/// </summary>
	[System.Serializable]
	public sealed class CrabsPile : IEntity, ISaveable
	{
		#region PROPERTIES

		/// <summary>
		/// Live crab list, separate from State.Crabs; State.Crabs is only read in Initialize and
		/// only filled by Serialize.
		/// </summary>
		public List<Crab.Crab> Crabs { get; } = new List<Crab.Crab>();

		#endregion PROPERTIES

		[Inject]
		private ItemsSystem _ItemsSystem;
		[Inject]
		private ObjectFactory _ObjectFactory;

		[Sirenix.OdinInspector.ShowInInspector]
		private State _State = new State();

		/// <summary>
		/// Events definition.
		/// </summary>
		#region EVENTS

		public event EventHandler<Added> OnCrabAdded;

		public event EventHandler<Removed> OnCrabRemoved;

		public sealed class Added : GameEventArgs
		{
			public Crab.Crab Crab { get; }

			public Added([NotNull] Crab.Crab crab)
			{
				Crab = crab;
			}
		}

		public sealed class Removed : GameEventArgs
		{
			public Crab.Crab Crab { get; }

			public Removed([NotNull] Crab.Crab crab)
			{
				Crab = crab;
			}
		}

		#endregion

		#region PROPERTIES

		public Vector3 PositionOnVessel
		{
			get { return _State.Position; }
			set { _State.Position = value; }
		}

		public Quaternion RotationOnVessel
		{
			get { return _State.Rotation; }
			set { _State.Rotation = value; }
		}

		#endregion PROPERTIES

		/// <summary>
		/// Methods fow work
		/// </summary>
		#region METHODS

		public void Add(Crab.Crab crab)
		{
			// Contains compares with Equals, so adding the same crab twice leaves one entry and
			// raises no second event.
			if (Crabs.Contains(crab))
			{
				return;
			}

			Crabs.Add(crab);

			OnCrabAdded?.Invoke(this, new Added(crab));
		}

		public void Add(List<Crab.Crab> crabs)
		{
			foreach (var crab in crabs)
			{
				Add(crab);
			}
		}

		public void Remove(Crab.Crab crab)
		{
			if (!Crabs.Contains(crab))
			{
				return;
			}

			Crabs.Remove(crab);

			OnCrabRemoved?.Invoke(this, new Removed(crab));
		}

		public void Remove(List<Crab.Crab> crabs)
		{
			foreach (var crab in crabs)
			{
				Remove(crab);
			}
		}

		public void RemoveAll()
		{
			// Remove changes Crabs, so enumerating Crabs directly would throw once the list is
			// modified; the copy lets every crab be removed with one event each.
			var crabsCopy = new List<Crab.Crab>(Crabs);

			Remove(crabsCopy);
		}

		#endregion METHODS

		public void Destroy()
		{
			_ItemsSystem.Remove(this);
		}

		#region ISaveable

		Type ISaveable.SerializationType => typeof(State);

		#endregion ISaveable

		#region IEntity

		IEntityState IEntity.State => _State;

		EntityType IEntity.Type => EntityType.CrabPile;

		public void Initialize(IEntityState entity)
		{
			_State = (State)entity;

			// Clears the crabs held before this load and raises OnCrabRemoved for each, so
			// listeners drop them before the saved crabs are added.
			RemoveAll();

			foreach (var crab in _State.Crabs)
			{
				Crab.Crab crabEntity = _ObjectFactory.Create<Crab.Crab>(crab);

				Add(crabEntity);
			}
		}

		#endregion IEntity

		#region ISerializable

		public byte[] Serialize()
		{
			var state = new State
			{
				Position = PositionOnVessel,
				Rotation = RotationOnVessel,
				Crabs = Crabs.Select(x => (Crab.Crab.State)((IEntity)x).State).ToList(),
			};

			byte[] bytes = SaveSystem.Serialize(state);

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

			[MessagePack.IgnoreMember]
			public Type EntityType => typeof(CrabsPile);

			public List<Crab.Crab.State> Crabs = new List<Crab.Crab.State>();
		}

		#endregion STATE
	}
}
