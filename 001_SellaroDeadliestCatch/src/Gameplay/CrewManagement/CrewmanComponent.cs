/*
 * Drives the scene view of one crewman. Once BindCrewman links it to a Crewman, each frame copies
 * the navigation agent's position and speed onto the model and animations, and feeds that position
 * back into the Crewman. A destination change on the Crewman restarts agent movement and the walk
 * animation. The agent's arrival is reported back to the Crewman, whose arrival and status events
 * choose between idle and crab-sorting animations. Turns run as MEC coroutines that tween the
 * model and agent with DOTween, pausing the agent for the turn.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Sellaro.DeadliestCatch.Gameplay.Navigation;
using Sellaro.DeadliestCatch.Gameplay.PointsOfInterest;
using MEC;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
	public sealed class CrewmanComponent : MonoBehaviour
	{
		/// <summary>
		/// Bound in CrewmanPrefabInstaller, so Create(crewman) instantiates the crewman prefab in
		/// its own subcontainer and returns this component.
		/// </summary>
		public sealed class Factory : PlaceholderFactory<Crewman, CrewmanComponent>
		{
		}

		public string FullName =>
			_Crewman.FullName;

		public Crewman Crewman =>
			_Crewman;

		#region Debug Inspector

		[BoxGroup("Debug Settings")]
		#region  Debug References
		[SerializeField, FoldoutGroup("Debug Settings/Debug References")]
		private Vector3 _CrewmanPosition;

		[SerializeField, FoldoutGroup("Debug Settings/Debug References")]
		private Vector3 _GizmosOffset = Vector3.up;

		[SerializeField, FoldoutGroup("Debug Settings/Debug References")]
		private Color _GizmosColor = Color.red;

		[SerializeField, FoldoutGroup("Debug Settings/Debug References"), Range(0f, 1f)]
		private float _GizmosSize = 0.25f;
		#endregion

		#endregion

		#region Movement Settings
		[BoxGroup("Settings")]
		#region References
		[SerializeField, FoldoutGroup("Settings/References")]
		private CrewmanAnimationsComponent _AnimationsComponent = default;

		[SerializeField, FoldoutGroup("Settings/References")]
		private Transform _ModelRoot = default;

		[SerializeField, FoldoutGroup("Settings/References")]
		private SkinnedMeshRenderer _UpperBodyRenderer = default;

		[SerializeField, FoldoutGroup("Settings/References")]
		private SkinnedMeshRenderer _LowerBodyRenderer = default;

		[SerializeField, FoldoutGroup("Settings/References")]
		private List<GameObject> _Heads = default;

		/// <summary>
		/// When true, the model turns by timed coroutines instead of snapping to the agent's
		/// rotation each frame.
		/// </summary>
		[SerializeField, FoldoutGroup("Settings/References")]
		private bool _WaitForModelRotation = default;

		/// <summary>
		/// Angle tolerance in degrees, since it is compared with Vector3.Angle; its absolute value
		/// is used.
		/// </summary>
		[SerializeField, FoldoutGroup("Settings/References"), ShowIf("_WaitForModelRotation")]
		private float _RotationMargin = 0.05f;
		
		[SerializeField, FoldoutGroup("Settings/References"), ShowIf("_WaitForModelRotation")]
		private float _RotationDuration = 0.45f;

		/// <summary>
		/// Distance tolerance passed to GetWaypointByPosition when matching a position to a
		/// waypoint.
		/// </summary>
		[SerializeField, FoldoutGroup("Settings/References")]
		private float _NavigationDistanceMargin = 0.75f;
		#endregion

		#region Injects
		[SerializeField, FoldoutGroup("Settings/References")]
		private NavigationAgentComponent _NavigationAgent;

		[SerializeField, Inject, FoldoutGroup("Settings/Injects")]
		private NavigationSystem _NavigationSystem;
		
		[SerializeField, Inject, FoldoutGroup("Settings/Injects")]
		private PointsOfInterestSystem _PointsOfInterestSystem;
		#endregion

		#endregion

		private Crewman _Crewman;

		/// <summary>
		/// Handle of the corner-turn coroutine; EnsureRotation checks IsRunning so that only one
		/// such turn runs at a time, while FaceTarget's turns are not tracked here.
		/// </summary>
		private CoroutineHandle _RotationHandle;

		/// <summary>
		/// Call once, after the object is placed. It subscribes three Crewman events, which
		/// OnDestroy releases. It sets the body materials and shows only the head at the preset's
		/// HeadIndex, which must be a valid index into _Heads.
		/// </summary>
		public void BindCrewman(Crewman crewman)
		{
			_Crewman = crewman;

			_Crewman.DestinationChanged += OnCrewmanDestinationChanged;
			_Crewman.DestinationReached += OnCrewmanDestinationReached;
			_NavigationAgent.TeleportToPosition(
															transform.position);
			_Crewman.StatusChanged += OnStatusChanged;

			// Copy materials
			_UpperBodyRenderer.sharedMaterial = _Crewman.JacketMaterial;
			_LowerBodyRenderer.sharedMaterial = _Crewman.TrousersMaterial;

			// Toggle heads
			_Heads.ForEach(x => x.SetActive(false));
			_Heads[crewman.Preset.HeadIndex].SetActive(true);
		}

		/// <summary>
		/// Without an assigned agent the arrival event is not subscribed, and a warning is logged
		/// instead.
		/// </summary>
		private void Start()
		{
			if (_NavigationAgent == null)
			{
				Debug.LogWarning("NavigationAgentComponent was null at CrewmanComponent Start!");
				return;
			}

			_NavigationAgent.DestinationReached += OnAgentDestinationReached;
		}

		private void Update()
		{
			// Nothing runs until BindCrewman has set the crewman.
			if (_Crewman == null)
			{
				return;
			}
			
			_CrewmanPosition = _Crewman.Position;

			_NavigationAgent.Priority = _Crewman.Priority;

			_AnimationsComponent.SetMovementSpeed(_NavigationAgent.CurrentSpeed);
			_ModelRoot.position = _NavigationAgent.Position;
			// Position flows from the agent to the model root and then into the Crewman, so the
			// agent is the single source of movement.
			_Crewman.UpdatePosition(_NavigationAgent.Position);

			if (_WaitForModelRotation)
			{
				EnsureRotation();
			}
			else
			{
				_ModelRoot.rotation = _NavigationAgent.Rotation;
			}
		}

		private void OnDrawGizmos()
		{
			var cachedGizmosColor = Gizmos.color;
			Gizmos.color = _GizmosColor;
			Gizmos.DrawSphere(_CrewmanPosition + _GizmosOffset, _GizmosSize);
			Gizmos.color = cachedGizmosColor;
		}

		/// <summary>
		/// Expects BindCrewman to have run, since the Crewman unsubscriptions below use _Crewman
		/// unchecked.
		/// </summary>
		private void OnDestroy()
		{
			if (_NavigationAgent == null)
			{
				Debug.LogWarning("NavigationAgentComponent was null at CrewmanComponent OnDestroy!");
			}
			else
			{
				_NavigationAgent.DestinationReached -= OnAgentDestinationReached;
			}
			
			_Crewman.DestinationChanged -= OnCrewmanDestinationChanged;
			_Crewman.DestinationReached -= OnCrewmanDestinationReached;
			_Crewman.StatusChanged -= OnStatusChanged;
		}

		/// <summary>
		/// The inspector button goes through the Crewman rather than the agent, so the move is
		/// handled by OnCrewmanDestinationChanged exactly like a gameplay move; it does nothing
		/// while unbound.
		/// </summary>
		[Button]
		private void Move(Vector3 target)
		{
			_Crewman?.SetWalkDestination(target);
		}
		
		/// <summary>
		/// Stops the walk animation and passes the reached point to the Crewman, which owns the
		/// decision about what happens next.
		/// </summary>
		private void OnAgentDestinationReached(object sender, NavigationAgentComponent.DestinationReachedArgs args)
		{
			_AnimationsComponent.StopAnimation(CrewmanAnimationsComponent.Animation.Moving);
			_Crewman?.InformAboutReachedDestination(args.NewDestination);
		}

		/// <summary>
		/// At arrival, Idling clears the movement and sorting animations, Working looks for a work
		/// waypoint at the destination, and any other status changes nothing.
		/// </summary>
		private void OnCrewmanDestinationReached(object sender, Crewman.DestinationReachedArgs args)
		{
			switch (Crewman.CurrentStatus)
			{
				case Crewman.Status.Idling:
					_AnimationsComponent.StopMovementAnimations();

					_AnimationsComponent.StopAnimation(CrewmanAnimationsComponent.Animation.SortingCrabs);
					break;
				case Crewman.Status.Working:
					LaunchAnimationBasedOnPosition(args.Destination);
					break;
			}
		}

		private void OnCrewmanDestinationChanged(object sender, Crewman.DestinationChangedArgs args)
		{
			// The current path is stopped and the walk and sorting animations are cleared before
			// the new destination is set, so a new order replaces the old one instead of queueing.
			_NavigationAgent.StopMovement();
			
			_AnimationsComponent.StopMovementAnimations();

			_AnimationsComponent.StopAnimation(CrewmanAnimationsComponent.Animation.SortingCrabs);
			
			_AnimationsComponent.SetMovementSpeed(_Crewman.MovementSpeed);
			_AnimationsComponent.RunAnimation(CrewmanAnimationsComponent.Animation.Moving);
			
			// The same MovementSpeed feeds both the animation and the NavMeshAgent, which keeps
			// the stride matched to the actual speed.
			_NavigationAgent.NavMeshAgent.speed = _Crewman.MovementSpeed;
			_NavigationAgent.SetDestination(args.TargetPosition);

			if (_WaitForModelRotation)
			{
				EnsureRotation();
			}
		}

		/// <summary>
		/// Uses the same choice as arrival, but tests the agent's current position, so a crewman
		/// already standing at a sorting waypoint starts sorting as soon as it becomes Working.
		/// </summary>
		private void OnStatusChanged(object sender, Crewman.StatusChangedArgs args)
		{
			switch (args.CurrentStatus)
			{
				case Crewman.Status.Idling:
					_AnimationsComponent.StopMovementAnimations();

					_AnimationsComponent.StopAnimation(CrewmanAnimationsComponent.Animation.SortingCrabs);
				break;
				case Crewman.Status.Working:
					LaunchAnimationBasedOnPosition(_NavigationAgent.Position);
					break;
			}
		}

		/// <summary>
		/// Without a waypoint within _NavigationDistanceMargin, nothing happens. Only CrabsSorting
		/// has an action: the model turns toward the crab-sorting point while the sorting animation
		/// starts at once.
		/// </summary>
		private void LaunchAnimationBasedOnPosition(Vector3 position)
		{
			var waypoint = _NavigationSystem.GetWaypointByPosition(position, _NavigationDistanceMargin);

			if (waypoint == null)
			{
				return;
			}

			switch (waypoint.Type)
			{
				case WaypointType.CrabsSorting:
					FaceTarget(_PointsOfInterestSystem.GetPointOfInterest(PointOfInterestType.CrabsSorting).Position,
					                                                      _RotationDuration);
					
					_AnimationsComponent.RunAnimation(CrewmanAnimationsComponent.Animation.SortingCrabs);
					break;
			}
		}
		
		/// <summary>
		/// For example, with a margin of 0.05 and the model facing 30 degrees away from the agent's
		/// direction, 30 &gt; 0.05, so a turn toward the next path corner starts over
		/// _RotationDuration, provided no turn is running and a corner exists. Update calls this
		/// every frame in this mode.
		/// </summary>
		private void EnsureRotation()
		{
			if (!_RotationHandle.IsRunning && Vector3.Angle(_ModelRoot.forward, _NavigationAgent.Direction) > Mathf.Abs(_RotationMargin))
			{
				if (_NavigationAgent.NextCorner != null)
				{
					_RotationHandle = Timing.RunCoroutine(
						RotationCoroutine(_NavigationAgent.NextCorner.Value, _RotationDuration).CancelWith(gameObject));
				}
			}
		}

		private void FaceTarget(Vector3 target, float duration)
		{
			Timing.RunCoroutine(RotationCoroutine(target, duration, useCrewmanTransformHeight: true, runMovementAnimation: false)
			                    .CancelWith(gameObject));
		}

		/// <summary>
		/// By default the target's height is flattened to the model's, so the turn stays
		/// horizontal. The model root and the agent transform tween together so that they end up
		/// aligned. The agent stays paused until the wait of the full duration ends, and CancelWith
		/// stops the coroutine if the object is destroyed.
		/// </summary>
		private IEnumerator<float> RotationCoroutine(Vector3 target,
		                                             float duration,
		                                             bool useCrewmanTransformHeight = true,
		                                             bool runMovementAnimation = true)
		{
			if (useCrewmanTransformHeight)
			{
				target.y = _ModelRoot.position.y;
			}

			PauseComponents();
			
			_ModelRoot.DOLookAt(target, duration);
			_NavigationAgent.transform.DOLookAt(target, duration);

			yield return Timing.WaitForSeconds(duration);

			ResumeComponents(runMovementAnimation);
		}
		
		private void PauseComponents()
		{
			_NavigationAgent.Pause();
			_AnimationsComponent.StopAnimation(CrewmanAnimationsComponent.Animation.Moving);
		}
		
		/// <summary>
		/// FaceTarget passes false, so a crewman turning at a work point ends the turn with the
		/// walk animation stopped instead of restarted.
		/// </summary>
		private void ResumeComponents(bool runMovementAnimation = true)
		{
			_NavigationAgent.Resume();
			
			if (runMovementAnimation)
			{
				_AnimationsComponent.RunAnimation(CrewmanAnimationsComponent.Animation.Moving);
			}
			else
			{
				_AnimationsComponent.StopAnimation(CrewmanAnimationsComponent.Animation.Moving);
			}
		}
	}
}
