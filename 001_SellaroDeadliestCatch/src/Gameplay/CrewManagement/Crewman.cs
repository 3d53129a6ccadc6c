/*
 * Models one crew member as data plus events. Appearance and speed come from its runtime preset,
 * and position and priority are pushed in from outside. Movement is requested by raising
 * DestinationChanged for whatever walks the character, which reports arrival through
 * InformAboutReachedDestination, and that raises DestinationReached. Status changes raise
 * StatusChanged with both the old and new values, and item handling is forwarded to the
 * InteractionHand.
 */
using System;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
	[Serializable]
	public sealed class Crewman
	{
		#region Nested types
		[Serializable]
		public class State
		{
			public int	    Priority;
			public Vector3  Position;
			public Vector3  Rotation;

			public Type EntityType => typeof(Crewman);
		}
		/// <summary>
		/// Zenject factory taking the runtime preset; the remaining constructor argument, the hand,
		/// is resolved by the container.
		/// </summary>
		public class Factory : PlaceholderFactory<CrewmanRuntimePreset, Crewman> { }

		public enum Status
		{
			Idling,
			Working
		}
		
		public sealed class StatusChangedArgs : GameEventArgs
		{
			public Status PreviousStatus { get; }
			public Status CurrentStatus  { get; }

			public StatusChangedArgs(Status previousStatus, Status currentStatus)
			{
				PreviousStatus = previousStatus;
				CurrentStatus  = currentStatus;
			}
		}
		public sealed class DestinationReachedArgs : GameEventArgs
		{
			public Vector3 Destination { get; }

			public DestinationReachedArgs(Vector3 destination)
			{
				Destination = destination;
			}
		}
		public sealed class DestinationChangedArgs : GameEventArgs
		{
			public Vector3 TargetPosition { get; }

			public DestinationChangedArgs(Vector3 targetPosition)
			{
				TargetPosition = targetPosition;
			}
		}
		#endregion

		#region Fields & Properties

		/// <summary>
		/// Static, so one multiplier scales every crewman's MovementSpeed.
		/// </summary>
		public static ModifiedValue<float> MovementSpeedMultiplier = new ModifiedValue<float>(1.0f);

		private readonly CrewmanRuntimePreset         _RuntimePreset;
		private readonly Interaction.InteractionHand  _Hand;

		private Status _PreviousStatus;
		private Status _CurrentStatus;

		private readonly State	_State = new State();

		public event EventHandler<StatusChangedArgs>     StatusChanged;
		public event EventHandler<DestinationReachedArgs> DestinationReached;
		public event EventHandler<DestinationChangedArgs> DestinationChanged;

		public CrewmanPreset      Preset       => _RuntimePreset.Preset;
		public CrewmenNames.CrewmanName NamePreset     => _RuntimePreset.NamePreset;
		[ShowInInspector]
		public string             FullName     => _RuntimePreset.FullName;
		public Sprite             Avatar       => _RuntimePreset.Avatar;
		/// <summary>
		/// Preset speed times the shared multiplier's GetMax(); for example, a preset of 2.0 with a
		/// max of 1.5 gives 3.0.
		/// </summary>
		public float              MovementSpeed       => _RuntimePreset.MovementSpeed * MovementSpeedMultiplier.GetMax();
		public float			  InteractionDistance => _RuntimePreset.InteractionDistance;
		public Material           JacketMaterial      => _RuntimePreset.JacketMaterial;
		public Material           TrousersMaterial    => _RuntimePreset.TrousersMaterial;
		
		public Vector3     Position    => _State.Position;
		public int		   Priority    => _State.Priority;
		public InteractionHand Hand	   => _Hand;
	
		/// <summary>
		/// Use it for setting actual status. It's not accessible for public.
		/// </summary>
		/// <returns>Actual status of <see cref="Crewman"/> object.</returns>
		[ShowInInspector]
		public Status CurrentStatus
		{
			get => _CurrentStatus;
			// Setting the current value again does nothing: the previous status is kept and no
			// event fires, so StatusChanged always reports two different values.
			internal set
			{
				if (_CurrentStatus == value)
					return;

				_PreviousStatus = _CurrentStatus;
				_CurrentStatus  = value;

				OnStatusChanged();
			}
		}
		#endregion

		public Crewman(CrewmanRuntimePreset runtimePreset, InteractionHand hand)
		{
			_RuntimePreset = runtimePreset;
			_Hand		   = hand;
		}

		/// <summary>
		/// Only updates the cached state read by Position; it does not move anything in the scene.
		/// </summary>
		public void UpdatePosition(Vector3 newPosition)
		{
			_State.Position = newPosition;
		}
		public void UpdatePriority(int priority)
		{
			_State.Priority = priority;
		}
		
		/// <summary>
		/// Raises DestinationChanged only; the crewman walks only if a subscriber acts on it.
		/// </summary>
		public void SetWalkDestination(Vector3 position)
		{
			OnDestinationChanged(position);
		}
		/// <summary>
		/// Meant for the mover to call on arrival; it raises DestinationReached, which assignments
		/// use to know that walking has ended.
		/// </summary>
		public void InformAboutReachedDestination(Vector3 destination)
		{
			OnDestinationReached(destination);
		}

		public void Grab(IPickableItem item)
		{
			_Hand.Grab(item);
		}
		public IPickableItem Drop()
		{
			return _Hand.Drop();
		}

		private void OnDestinationChanged(Vector3 targetPosition)
		{
			DestinationChanged?.Invoke(this, new DestinationChangedArgs(targetPosition));
		}
		private void OnDestinationReached(Vector3 destination)
		{
			DestinationReached?.Invoke(this, new DestinationReachedArgs(destination));
		}

		private void OnStatusChanged()
		{
			StatusChanged?.Invoke(this, new StatusChangedArgs(_PreviousStatus, _CurrentStatus));
		}
	}
}
