/*
 * Drives the crew's throw-and-pull cycle. Open reparents the hook and rope, subscribes to the
 * hook's catch and miss events and shows both tools. TryThrowAtCrabPot is then polled until it
 * returns true. Each throw follows a trajectory computed toward the pot. A miss reels the hook
 * back at the recovery speed, and a catch marks the pot ready. StartPullingProcess then reels the
 * caught pot in and raises OnComplete with it.
 */
using System;
using System.Collections.Generic;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.GameData.MiniGames.CrabPotPulling;
using MEC;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.MiniGames.CrabPotPulling
{
    public sealed class SubMiniGameCrew : ISubMiniGame, IDisposable
    {
        readonly SubMiniGamePullData _PullData;
        readonly SubMiniGameThrowData _ThrowData;
        readonly CrabPotPullingTools _Tools;
        readonly ThrowableHookTrajectory _TrajectoryCalculator;

        RopeLengthData _RopeLengthData;
        CoroutineHandle _PullRoutine;

        /// <summary>
        /// True from a throw until a catch, the end of a pull coroutine, or ForceReset; while set,
        /// no new throw starts.
        /// </summary>
        bool _IsThrowing;
        /// <summary>
        /// Set by the hook's throw-terminated event and consumed by the next TryThrowAtCrabPot,
        /// which starts reeling the hook back.
        /// </summary>
        bool _CrabPotMissed;
        /// <summary>
        /// Set on catch and cleared when StartPullingProcess starts, so each catch can be pulled
        /// only once.
        /// </summary>
        bool _ReadyToPull;

        ICoilerAttachableComponent _CrabPotCaught;
        
        public bool IsActive { get; private set; }

        public event EventHandler OnOpen;
        public event EventHandler OnClose;
        public event EventHandler OnComplete;

        [Inject]
        public SubMiniGameCrew(SubMiniGamePullData pullData, SubMiniGameThrowData throwData,
            CrabPotPullingTools tools, ThrowableHookTrajectory trajectoryCalculator)
        {
            _PullData = pullData;
            _ThrowData = throwData;
            _Tools = tools;
            _TrajectoryCalculator = trajectoryCalculator;
        }
        public void Open()
        {
            IsActive = true;
            
            _Tools.Hook.transform.SetParent(_Tools.StaticParent);
            _Tools.Rope.transform.SetParent(_Tools.StaticParent);
            
            // Removed again in Close.
            _Tools.Hook.OnCrabPotCaught += OnCatch;
            _Tools.Hook.OnThrowTerminated += OnMiss;
            
            _Tools.Rope.SetParameters(begin: _Tools.DynamicParent, end: _Tools.DynamicHook,
                offsetFromBeginTransform: _ThrowData.RopeOffsetFromCamera,
                offsetFromEndTransform: _ThrowData.RopeOffsetFromHook);

            _Tools.Hook.SetActive(true);
            _Tools.Rope.SetActive(true);
            
            OnOpen?.Invoke(this, new OnOpenArgs());
        }
        public void Close()
        {
            IsActive = false;
            
            _Tools.Hook.OnCrabPotCaught -= OnCatch;
            _Tools.Hook.OnThrowTerminated -= OnMiss;
            
            OnClose?.Invoke(this, new OnCloseArgs());
        }
        public void Complete()
        {
            OnComplete?.Invoke(this, new OnCompleteArgs(_CrabPotCaught));
        }
        /// <summary>
        /// Clears only the throwing flag so the next poll can throw again; a running pull and the
        /// missed and ready flags are left as they are.
        /// </summary>
        public void ForceReset()
        {
            _IsThrowing = false;
        }
        /// <summary>
        /// Stops any running pull or miss-recovery coroutine, and Dispose calls it too; no flags
        /// are changed.
        /// </summary>
        public void Reset()
        {
            Timing.KillCoroutines(_PullRoutine);
        }
        public bool StartPullingProcess(float speed)
        {
            if (!_ReadyToPull)
                return false;
            
            // CompleteCoroutine is appended, so OnComplete fires with the caught pot once the rope
            // has shrunk to the minimum length.
            _PullRoutine = Timing.RunCoroutine(PullCoroutine(speed).Append(CompleteCoroutine()));
            _ReadyToPull = false;
            return true;
        }
        public bool TryThrowAtCrabPot(Vector3 crabPotPosition, float recoverySpeed)
        {
            if (!IsActive)
                return false;

            // A caught pot waiting to be pulled reports success without throwing again.
            if (_ReadyToPull) 
                return true;

            // The recovery pull leaves _IsThrowing set until it ends, so no new throw starts while
            // the hook is still coming back.
            if (_CrabPotMissed)
            {
                _PullRoutine = Timing.RunCoroutine(PullCoroutine(recoverySpeed));
                _CrabPotMissed = false;
            }
            
            if (!_IsThrowing)
            {
                ThrowAtCrabPot(crabPotPosition);
                _IsThrowing = true;
            }

            // False while a throw or recovery is in progress or nothing has been caught, so
            // callers keep polling.
            return false;
        }
        public void Dispose()
        {
            Reset();
        }
        void OnCatch(object sender, ThrowableHookComponent.OnCatchArgs args)
        {
            _CrabPotCaught = args.CrabPot;
            _ReadyToPull = true;
            _IsThrowing = false;
        }
        void OnMiss(object sender, ThrowableHookComponent.OnThrowTerminatedArgs args)
        {
            _CrabPotMissed = true;
        }
        void ThrowAtCrabPot(Vector3 crabPotPosition)
        {
            if (!IsActive)
                return;
            
            // The hook is reset to the static parent's origin before each throw, matching the
            // trajectory's start position.
            _Tools.Hook.transform.SetParent(_Tools.StaticParent);
            _Tools.Hook.transform.localPosition = Vector3.zero;

            // The direction is measured from the dynamic parent, while the start is the static
            // parent; the dynamic parent's yaw is passed as the ship angle.
            var yRot = _Tools.DynamicParent.rotation.eulerAngles.y;
            var data = _TrajectoryCalculator.CalculateThrow(startPosition: _Tools.StaticParent.position,
                direction: crabPotPosition - _Tools.DynamicParent.position, dynamicShipAngle: yRot,
                deltaT: _ThrowData.ThrowCalculationDeltaTime, minY: _ThrowData.ThrowCalculationMinY);
            
            _Tools.Hook.OnThrow(data.Positions, data.Duration);
        }
        IEnumerator<float> PullCoroutine(float speed)
        {
            // Start length is the hook's current distance, e.g. 12 units with MinRopeLength 2 and
            // speed 5 takes about 2 seconds to reel in.
            var initialLength = (_Tools.Hook.transform.position - _Tools.StaticParent.position).magnitude;
            _RopeLengthData = new RopeLengthData(initialLength);
            
            while (_RopeLengthData.RopeLength > _PullData.MinRopeLength)
            {
                _RopeLengthData.PullRope(Time.deltaTime * speed);
                _Tools.Rope.ScrollTexture(Time.deltaTime * speed);
                // Each frame the hook is placed along its current bearing from the static parent
                // at the shortened length, so it comes straight in.
                var offset = (_Tools.Hook.transform.position - _Tools.StaticParent.position).normalized
                             * _RopeLengthData.RopeLength;
                _Tools.Hook.transform.position = _Tools.StaticParent.position + offset;
                yield return Timing.WaitForOneFrame;
            }

            // Clearing the flag here lets the next poll throw again after a miss recovery.
            _IsThrowing = false;
        }
        IEnumerator<float> CompleteCoroutine()
        {
            Complete();
            yield return Timing.WaitForOneFrame;
        }

        public sealed class OnOpenArgs : GameEventArgs { }
        public sealed class OnCloseArgs : GameEventArgs { }
        public sealed class OnCompleteArgs : GameEventArgs
        {
            /// <summary>
            /// Most recently caught pot; it is not cleared between cycles.
            /// </summary>
            public ICoilerAttachableComponent CrabPot { get; }

            public OnCompleteArgs(ICoilerAttachableComponent crabPot)
            {
                CrabPot = crabPot;
            }
        }
    }
}
