/*
 * Settings for throwing the hook in crab pot pulling: the trajectory sampling step and the lowest
 * height it samples to, the velocity range and charge rate, the throw angle, and where hook and
 * rope sit relative to the camera. Only the maximum velocity is scaled by a modifier.
 */
using System;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.MiniGames.CrabPotPulling
{
    [Serializable, CreateAssetMenu(menuName = "Deadliest Catch/Game Data/MiniGames/CrabPotPulling/Throw")]
    public sealed class SubMiniGameThrowData : ScriptableObject
    {
        public ModifiedValue<float> MaxThrowVelocityModifier = new ModifiedValue<float>(1.0f);

        [Tooltip("Delta time between calculation steps")]
        [SerializeField] private float _ThrowCalculationDeltaTime = 0.25f;
        public float ThrowCalculationDeltaTime => _ThrowCalculationDeltaTime;

        [Tooltip("Minimum y-coord value that the hook should reach.")]
        [SerializeField] private float _ThrowCalculationMinY = -15.0f;
        public float ThrowCalculationMinY => _ThrowCalculationMinY;

        /// <summary>
        /// Charging starts here, so the velocity range runs from this value up to MaxThrowVelocity.
        /// </summary>
        [Tooltip("Minimum throwing velocity, also initial throwing velocity.")]
        [SerializeField] private float _MinThrowVelocity = 5.0f;
        public float MinThrowVelocity => _MinThrowVelocity;

        [Tooltip("Maximum throwing velocity.")]
        [SerializeField] private float _MaxThrowVelocity = 25.0f;
        /// <summary>
        /// The stored maximum is multiplied by the modifier's GetMax result; for example, if GetMax
        /// returns 2, the default 25 becomes 50, while the minimum stays at 5.
        /// </summary>
        public float MaxThrowVelocity => _MaxThrowVelocity * MaxThrowVelocityModifier.GetMax();

        [Tooltip("delta V added to throwing velocity per second")]
        [SerializeField] private float _ThrowChargeSpeed = 5.0f;
        /// <summary>
        /// At the default 5 per second, charging from the minimum of 5 to the unmodified maximum of
        /// 25 takes four seconds.
        /// </summary>
        public float ThrowChargeSpeed => _ThrowChargeSpeed;

        [Tooltip("x-angle at which the hook is thrown, relative to minigame camera x-angle")]
        [SerializeField] private float _ThrowAngleOffset = 10.0f;
        public float ThrowAngleOffset => _ThrowAngleOffset;

        [Tooltip("hook offset from minigame camera")]
        [SerializeField] private Vector3 _HookOffsetFromCamera = new Vector3(0.3f, -0.2f, 0.5f);
        public Vector3 HookOffsetFromCamera => _HookOffsetFromCamera;

        [Tooltip("rope offset from minigame caemra")]
        [SerializeField] private Vector3 _RopeOffsetFromCamera = new Vector3(0.3f, -0.2f, 0.0f);
        public Vector3 RopeOffsetFromCamera => _RopeOffsetFromCamera;

        [Tooltip("rope offset from hook")]
        [SerializeField] private Vector3 _RopeOffsetFromHook = new Vector3(0.0f, -0.2f, 0.0f);
        public Vector3 RopeOffsetFromHook => _RopeOffsetFromHook;
    }
}
