/*
 * Shows a Winch entity in the scene. On initialization the hook is snapped to its top or bottom
 * transform according to the winch's world state. When the winch reports a moving state, a tween
 * moves and rotates the hook, and on completion it writes Up or Down back to the winch. Only one
 * move sequence exists at a time; a new move, or picking up the hook, kills the old one. Each
 * frame the rope line is drawn from the start point to the hook's rope end.
 */
using System;
using DG.Tweening;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.Systems.Transpose;
using Sellaro.Core;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay
{
	public sealed class WinchComponent : MonoBehaviour, IEntityComponent<Winch>
	{
		[SerializeField, BoxGroup("References")] private Transform _HookItem = null;
		[SerializeField, BoxGroup("References")] private Transform _StartingTransform = null;
		[SerializeField, BoxGroup("References")] private Transform _PickableTransform = null;
		[SerializeField, BoxGroup("References")] private Transform _HookEndRopeTransform = null;
		[SerializeField, BoxGroup("References")] private LineRenderer _LineRenderer = null;

		[Inject, ShowInInspector, BoxGroup("Preview")]	private Winch _Winch = null;
		[Inject] private TransposeSystem _TransposeSystem = null;

		private Sequence _MoveSequence = null;

		public IEntity Entity => _Winch;
		public Vector3 StartPosition => _StartingTransform.position;

		void IEntityComponent.Initialize(IEntity entity)
		{
			// Up and MovingUp put the hook at the starting transform; the other listed states put
			// it at the pickable point; any other value throws.
			_Winch = (Winch)entity;

			switch (_Winch.WorldState)
			{
				case Winch.WorldStateEnum.Up:
				case Winch.WorldStateEnum.MovingUp:
				{
					_HookItem.position = _StartingTransform.position;
					_HookItem.rotation = _StartingTransform.rotation;
					break;
				}
				case Winch.WorldStateEnum.Down:
				case Winch.WorldStateEnum.MovingDown:
				case Winch.WorldStateEnum.HookPicked:
				case Winch.WorldStateEnum.HookDropped:
				{
					_HookItem.position = _PickableTransform.position;
					_HookItem.rotation = _PickableTransform.rotation;
					break;
				}
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		void IEntityComponent.Dispose()
		{
			Destroy(gameObject);
		}

		/// <summary>
		/// Applies the injected winch's world state to the hook's starting pose.
		/// </summary>
		private void Awake()
		{
			((IEntityComponent)this).Initialize(_Winch);
		}

		private void Start()
		{
			// The line has two points, the winch start and the rope end on the hook.
			_LineRenderer.positionCount = 2;
		}

		private void OnEnable()
		{
			// The subscription follows enable and disable, so a disabled component ignores state
			// changes.
			_Winch.OnStateChanged += OnWinchStateChanged;
		}

		private void OnDisable()
		{
			_Winch.OnStateChanged -= OnWinchStateChanged;
		}

		private void LateUpdate()
		{
			// The rope is set in LateUpdate so it uses the hook position reached during this
			// frame.
			_LineRenderer.SetPosition(0, _StartingTransform.position);
			_LineRenderer.SetPosition(1, _HookEndRopeTransform.position);
		}

		private void OnWinchStateChanged(object sender, Winch.StateChanged args)
		{
			switch (args.WorldState)
			{
				case Winch.WorldStateEnum.HookPicked:
				{	
					// Picking up the hook stops any tween and leaves the hook where it is.
					KillCurrentTweens();
					break;
				}
				case Winch.WorldStateEnum.MovingUp:
				{
					// The duration is the remaining distance divided by the speed setting.
					Move(_StartingTransform, GetMoveDuration(_StartingTransform), () => {
						_Winch.WorldState = Winch.WorldStateEnum.Up;
					});
					break;
				}
				case Winch.WorldStateEnum.MovingDown:
				case Winch.WorldStateEnum.HookDropped:
				{
					// Lowering and dropping the hook both tween it to the pickable point and end
					// in Down.
					Move(_PickableTransform, GetMoveDuration(_PickableTransform), () => {
						_Winch.WorldState = Winch.WorldStateEnum.Down;
					});
					break;
				}
				// The resting states need no movement.
				case Winch.WorldStateEnum.Up:
				case Winch.WorldStateEnum.Down:
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		private void Move(Transform to, float duration, Action onComplete)
		{
			// Killing the previous sequence stops a new move from competing with an old one for
			// the hook.
			_MoveSequence?.Kill();
			_MoveSequence = DOTween.Sequence();

			// The target point goes through TransposeSystem.DestinationToSourcePoint. Movement is
			// linear, while the rotation tween keeps DOTween's default ease.
			Tween tweenMove = _HookItem.DOMove(_TransposeSystem.DestinationToSourcePoint(to.position), duration).SetEase(Ease.Linear);
			Tween tweenRotate = _HookItem.DORotate(to.localEulerAngles, duration);

			_MoveSequence.Join(tweenMove);
			_MoveSequence.Join(tweenRotate);
			// The completion callback is where the winch's state moves from moving to resting.
			if (onComplete != null) _MoveSequence.onComplete += onComplete.Invoke;
			_MoveSequence.Play();
		}

		private float GetMoveDuration(Transform to)
		{
			Vector3 target = _TransposeSystem.DestinationToSourcePoint(to.position);
			// For example, 6 meters left at a speed of 2 meters per second gives a 3-second tween.
			return Vector3.Distance(_HookItem.position, target) / (float)_Winch._Settings.Speed.TotalMetersPerSecond;
		}

		private void KillCurrentTweens()
		{
			_MoveSequence?.Kill();
			// The reference is cleared so a later Move finds no old sequence to kill.
			_MoveSequence = default;
		}
	}
}
