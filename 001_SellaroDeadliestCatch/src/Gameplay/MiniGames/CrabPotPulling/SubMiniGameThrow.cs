/*
 * Runs the throwing phase. Open parents the hook under the camera at a fixed offset and subscribes
 * to its catch and end-of-flight events. StartCharging shows the trajectory preview, Charge raises
 * the throw speed and redraws the preview, and Throw launches the hook along the same computed
 * path. A caught pot leads to Complete carrying that pot, while a flight that ends without a catch
 * leads to Cancel. Close removes the subscriptions and hides the preview, so Open and Close must
 * be called in pairs or the handlers are attached twice.
 */
using System;
using Sellaro.DeadliestCatch.GameData.MiniGames.CrabPotPulling;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.MiniGames.CrabPotPulling
{
    public sealed class SubMiniGameThrow : ISubMiniGame
    {
        private readonly SubMiniGameThrowData _Data;

        private readonly CrabPotPullingTools _Tools;

        private readonly ThrowableHookTrajectory _TrajectoryCalculator;

        /// <summary>
        /// Current launch speed; StartCharging resets it to MinThrowVelocity and Charge keeps it
        /// within the min/max range.
        /// </summary>
        private float _ThrowingVelocity;

        /// <summary>
        /// Set by StartCharging and cleared by Throw, so Throw does nothing unless charging has
        /// started since the last throw.
        /// </summary>
        private bool _CanThrow;

        /// <summary>
        /// True from Open until Throw, which allows only one throw per Open.
        /// </summary>
        private bool _CanCharge;

        private ICoilerAttachableComponent _CrabPot;

        public bool IsActive { get; private set; }

        [Inject]
        public SubMiniGameThrow(ThrowableHookTrajectory trajectoryCalculator, CrabPotPullingTools tools, SubMiniGameThrowData data)
        {
            _Data = data;
            _TrajectoryCalculator = trajectoryCalculator;
            _Tools = tools;
        }

        public void Open()
        {
            IsActive = true;
            _CanThrow = false;
            _CanCharge = true;

            _Tools.Hook.OnThrowTerminated += OnHookThrowTerminated;
            _Tools.Hook.OnCrabPotCaught += OnCatch;

            _Tools.Hook.transform.SetParent(_Tools.Camera);
            _Tools.Hook.transform.localPosition = _Data.HookOffsetFromCamera;
            _Tools.Hook.transform.localRotation = Quaternion.identity;

            _Tools.Hook.SetActive(true);
            _Tools.Rope.SetParameters(_Tools.DynamicCamera, _Tools.DynamicHook, _Data.RopeOffsetFromCamera, _Data.RopeOffsetFromHook);

            OnOpen?.Invoke(this, new OnOpenArgs());
        }

        public void Close()
        {
            IsActive = false;

            _Tools.Hook.OnThrowTerminated -= OnHookThrowTerminated;
            _Tools.Hook.OnCrabPotCaught -= OnCatch;

            _Tools.Trajectory.SetActive(false);

            OnClose?.Invoke(this, new OnCloseArgs());
        }

        public void Complete()
        {
            OnComplete?.Invoke(this, new OnCompleteArgs(_CrabPot));
        }

        public void Cancel()
        {
            if (!IsActive) return;

            OnCancel?.Invoke(this, new OnCancelArgs());
        }

        public void StartCharging()
        {
            if (!IsActive || !_CanCharge)
                return;

            _CanThrow = true;

            OnChargingStarted?.Invoke(this, new OnChargingStartedArgs());

            _ThrowingVelocity = _Data.MinThrowVelocity;

            _Tools.Trajectory.SetActive(true);
        }

        public void Charge(float deltaTime)
        {
            if (!IsActive || !_CanCharge)
                return;

            // With MinThrowVelocity 5, MaxThrowVelocity 15, ThrowChargeSpeed 10 and a deltaTime of
            // 0.1, each call adds 1, so the speed reaches the cap after ten calls and stays there.
            // Charge is not gated on _CanThrow, so calls before StartCharging still work from the
            // leftover speed.
            _ThrowingVelocity += deltaTime * _Data.ThrowChargeSpeed;
            _ThrowingVelocity = Mathf.Clamp(_ThrowingVelocity, _Data.MinThrowVelocity, _Data.MaxThrowVelocity);

            ThrowableHookTrajectory.TrajectoryData trajectory = _TrajectoryCalculator.CalculateTrajectory(
                                                                     _Tools.Camera.position + _Data.HookOffsetFromCamera,
                                                                     _Tools.Camera.localRotation,
                                                                     _ThrowingVelocity,
                                                                     _Data.ThrowCalculationDeltaTime,
                                                                     _Data.ThrowCalculationMinY,
                                                                     _Data.ThrowAngleOffset);

            // The preview is recomputed on every call from the camera's current pose. The negated
            // position of the trajectory object is passed to UpdateLine as an offset for these
            // world positions.
            _Tools.Trajectory.UpdateLine(trajectory.Positions, -_Tools.Trajectory.transform.position);
        }

        public void Throw()
        {
            if (!IsActive || !_CanThrow)
                return;

            _CanThrow = false;
            _CanCharge = false;

            OnThrow?.Invoke(this, new OnThrowArgs());

            _Tools.Rope.SetActive(true);
            _Tools.Trajectory.SetActive(false);

            // These are the same inputs as the last Charge, so the flight follows the drawn
            // preview as long as the camera has not moved since.
            ThrowableHookTrajectory.TrajectoryData trajectoryData = _TrajectoryCalculator.CalculateTrajectory(
                                                                         _Tools.Camera.position + _Data.HookOffsetFromCamera,
                                                                         _Tools.Camera.localRotation,
                                                                         _ThrowingVelocity,
                                                                         _Data.ThrowCalculationDeltaTime,
                                                                         _Data.ThrowCalculationMinY,
                                                                         _Data.ThrowAngleOffset);
            // The hook reports the outcome through OnCrabPotCaught or OnThrowTerminated, which
            // this class handles in OnCatch and OnHookThrowTerminated.
            _Tools.Hook.OnThrow(trajectoryData.Positions, trajectoryData.Duration);
        }

        public event EventHandler OnOpen;

        public event EventHandler OnClose;

        public event EventHandler OnComplete;

        public event EventHandler OnCancel;

        public event EventHandler<OnChargingStartedArgs> OnChargingStarted;

        public event EventHandler<OnThrowArgs> OnThrow;

        private void OnCatch(object sender, ThrowableHookComponent.OnCatchArgs args)
        {
            // The pot is stored before Complete so that OnCompleteArgs carries it; before the
            // first catch Complete reports null.
            _CrabPot = args.CrabPot;

            Complete();
        }

        private void OnHookThrowTerminated(object sender, ThrowableHookComponent.OnThrowTerminatedArgs args)
        {
            Cancel();
        }

        #region Events

        public sealed class OnOpenArgs : GameEventArgs
        {
            public OnOpenArgs()
            { }
        }

        public sealed class OnCloseArgs : GameEventArgs
        {
            public OnCloseArgs()
            { }
        }

        public sealed class OnCompleteArgs : GameEventArgs
        {
            public OnCompleteArgs(ICoilerAttachableComponent crabPot)
            {
                this.CrabPot = crabPot;
            }

            public ICoilerAttachableComponent CrabPot { get; }
        }

        public sealed class OnCancelArgs : GameEventArgs
        {
            public OnCancelArgs()
            { }
        }

        public class OnChargingStartedArgs : GameEventArgs
        {
            public OnChargingStartedArgs()
            { }
        }

        public sealed class OnThrowArgs : GameEventArgs
        {
            public OnThrowArgs()
            { }
        }

        #endregion
    }
}
