/*
 * Moves the thrown hook through the air and holds a caught pot. OnThrow enables the catch trigger,
 * starts listening for water submersion, and tweens the hook along the given points while a
 * coroutine turns it to face its motion. A catch reported by the collision detector stops the
 * tween and starts a coroutine that drags the pot's control point to the hook each fixed update. A
 * path that finishes without a catch raises OnThrowTerminated instead. Turning the hook off
 * releases a held pot and stops any flight.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using JetBrains.Annotations;
using Sellaro.Core;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.FloatingPot;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.Systems.Transpose;
using MEC;
using UltimateWater;
using UnityEngine;
using UnityEngine.Events;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.MiniGames.CrabPotPulling
{
    public sealed class ThrowableHookComponent : MonoBehaviour
    {
        [SerializeField] private Collider _Trigger;
        [SerializeField] private ThrowableHookCrabPotCollisionDetector _CrabPotCollisionDetector;

        [SerializeField] private WaterSampler _WaterSampler;

        [SerializeField] private UnityEvent _OnFallIntoTheWater;

        private Tweener _PathTweener;
        private CoroutineHandle _RotationCoroutine;
        private CoroutineHandle _PotControlPointCoroutine;

        [Inject] private TransposeSystem _TransposeSystem;

        public void SetActive(bool active)
        {
            if (!active)
            {
                gameObject.SetActive(false);

                // Stops the coroutine holding the pot and runs the detector's Release callback,
                // letting go of any pot held from an earlier catch.
                Release();

                _PathTweener?.Kill();
                _WaterSampler.OnSubmersionStateChanged.RemoveListener(OnSubmersionStateChanged);
            }
            else
                gameObject.SetActive(true);

            gameObject.SetActive(active);
        }

        public void OnThrow(Vector3[] trajectory, float duration)
        {
            _Trigger.enabled = true;

            // Added per throw and removed in OnPathComplete, OnCatch or when the hook is turned off.
            _WaterSampler.OnSubmersionStateChanged.AddListener(OnSubmersionStateChanged);

            FollowTrajectory(trajectory, duration);
        }

        public void OnCatch(Transform controlPoint, ICoilerAttachableComponent cage)
        {
            _Trigger.enabled = false;

            // Killing the tween without completing it keeps OnPathComplete from running, so a
            // caught throw does not also raise OnThrowTerminated.
            _PathTweener.Kill();

            _WaterSampler.OnSubmersionStateChanged.RemoveListener(OnSubmersionStateChanged);

            OnCrabPotCaught.Invoke(this, new OnCatchArgs(controlPoint, cage));

            // CancelWith ties the coroutine to the control point's GameObject, and
            // Segment.FixedUpdate keeps it in step with physics.
            _PotControlPointCoroutine = Timing.RunCoroutine(KeepPotControlPointOnHook(controlPoint).CancelWith(controlPoint.gameObject), Segment.FixedUpdate);
        }

        public class OnCatchArgs : GameEventArgs
        {
            public OnCatchArgs(Transform controlPoint, ICoilerAttachableComponent crabPot)
            {
                ControlPoint = controlPoint;
                CrabPot = crabPot;
            }

            public Transform ControlPoint { get; }

            public ICoilerAttachableComponent CrabPot { get; }
        }

        public sealed class OnThrowTerminatedArgs : GameEventArgs
        { }

        public EventHandler<OnCatchArgs> OnCrabPotCaught;

        public EventHandler<OnThrowTerminatedArgs> OnThrowTerminated;

        [UsedImplicitly]
        [UsedInInspector]
        public void OnSubmersionStateChanged(WaterSampler.SubmersionState submersionState)
        {
            // Only the Under state fires the inspector event; every other state is ignored.
            if (submersionState == WaterSampler.SubmersionState.Under)
                _OnFallIntoTheWater?.Invoke();
        }

        private void Awake()
        {
            _CrabPotCollisionDetector.Catch += OnCatch;
        }

        private void OnDestroy()
        {
            _CrabPotCollisionDetector.Catch -= OnCatch;

            Timing.KillCoroutines(_RotationCoroutine);
        }

        private void FollowTrajectory(Vector3[] trajectory, float duration)
        {
            transform.DOMove(trajectory[0], 0);

            _PathTweener = transform.DOPath(trajectory, duration);

            _RotationCoroutine = Timing.RunCoroutine(AdjustRotation(duration));

            _PathTweener.onComplete += OnPathComplete;
        }

        private void OnPathComplete()
        {
            OnThrowTerminated?.Invoke(this, new OnThrowTerminatedArgs());

            Timing.KillCoroutines(_RotationCoroutine);

            _Trigger.enabled = false;

            _WaterSampler.OnSubmersionStateChanged.RemoveListener(OnSubmersionStateChanged);

            _PathTweener.onComplete -= OnPathComplete;
        }

        private void Release()
        {
            Timing.KillCoroutines(_PotControlPointCoroutine);

            _CrabPotCollisionDetector.Release?.Invoke();
        }

        private IEnumerator<float> KeepPotControlPointOnHook(Transform controlPoint)
        {
            // The hook is first moved to the point that TransposeSystem maps the control point to.
            // After that, the pot's control point follows the detector every frame until the
            // coroutine is killed or cancelled.
            Vector3 offset = _TransposeSystem.DestinationToSourcePoint(controlPoint.position);
            transform.position = offset;

            while (true)
            {
                controlPoint.position = _CrabPotCollisionDetector.transform.position;
                yield return Timing.WaitForOneFrame;
            }
        }

        private IEnumerator<float> AdjustRotation(float duration)
        {
            // The first frame only records a starting position, because facing needs the movement
            // between two frames.
            Vector3 previousPosition = transform.position;
            yield return Timing.WaitForOneFrame;

            float time = 0;
            while (time <= duration)
            {
                // The hook faces its frame-to-frame movement, with a fixed 45-degree tilt that
                // turns up toward forward applied on top. Time is summed from Timing.DeltaTime, so
                // the loop runs for about the path duration plus one frame.
                transform.rotation = Quaternion.LookRotation(transform.position - previousPosition, Vector3.up) * Quaternion.FromToRotation(Vector3.up, Vector3.up + Vector3.forward);
                previousPosition = transform.position;
                time += Timing.DeltaTime;

                yield return Timing.WaitForOneFrame;
            }
        }
    }
}
