/*
 * Plain class built by Zenject that exposes the player character's pose and movement state from
 * the Ultimate Character Controller and switches the whole character on or off. The movement flags
 * are read live from which locomotion abilities are active. IsActive pushes one value to the
 * camera controller, the locomotion handler, the locomotion, the animator parameters and the foot
 * effects together. All scene references come from the Settings object handed to the constructor.
 */
#region Usings
using System;
using JetBrains.Annotations;
using Opsive.UltimateCharacterController.Camera;
using Opsive.UltimateCharacterController.Character;
using Opsive.UltimateCharacterController.Character.Abilities;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

#endregion

namespace Sellaro.DeadliestCatch.Gameplay.Player
{
    public sealed class CharacterController
    {
        #region Construction

        /// <summary>
        /// Internal and marked as used implicitly because the container invokes it with the
        /// installer's Settings.
        /// </summary>
        [UsedImplicitly]
        internal CharacterController(Settings settings)
        {
            _Settings = settings;
        }

        #endregion


        #region Public Properties

        public Vector3 CharacterPosition => _Settings.CharacterTransform.position;

        public Quaternion CharacterRotation => _Settings.CharacterTransform.rotation;

        /// <summary>
        /// Running means the SpeedChange ability is active and crouching means HeightChange;
        /// falling and jumping below use Fall and Jump the same way.
        /// </summary>
        public bool IsRunning => _Settings.CharacterLocomotion.IsAbilityTypeActive<SpeedChange>();

        public bool IsCrouching => _Settings.CharacterLocomotion.IsAbilityTypeActive<HeightChange>();

        /// <summary>
        /// Returns the locomotion Grounded flag.
        /// </summary>
        public bool IsGrounded => _Settings.CharacterLocomotion.Grounded;

        public bool IsFallingDown => _Settings.CharacterLocomotion.IsAbilityTypeActive<Fall>();

        public bool IsJumping => _Settings.CharacterLocomotion.IsAbilityTypeActive<Jump>();

        public bool IsActive
        {
            get => _IsActive;
            // The setter does not compare against the old value, so every assignment reapplies the
            // full enable or disable sequence.
            set
            {
                _IsActive = value;
                _Settings.CameraController.enabled = _IsActive;
                OnIsActiveValueChange(_IsActive);
            }
        }

        #endregion


        #region Public Methods

        public void MoveCharacterToPosition(Vector3 position)
        {
            _Settings.CharacterLocomotion.SetPosition(position);
        }

        #endregion

        #region Private Methods

        private void OnIsActiveValueChange(bool active)
        {
            // Camera
            _Settings.CameraController.enabled = active;

            // Character
            _Settings.CharacterLocomotionHandler.enabled = active;

            _Settings.CharacterLocomotion.Moving = active;
            _Settings.CharacterLocomotion.enabled = active;

            // The speed and yaw calls are the same for both states; only the moving parameter
            // follows active.
            _Settings.AnimatorMonitor.SetSpeedParameter(0, 1f);
            _Settings.AnimatorMonitor.SetYawParameter(0, 1f, 0);
            _Settings.AnimatorMonitor.SetMovingParameter(active);

            _Settings.CharacterFootEffects.enabled = active;
        }

        #endregion


        #region Private Fields

        private readonly Settings _Settings;

        private bool _IsActive;

        #endregion


        #region Nested: Settings

        /// <summary>
        /// Inspector-filled references. The members read here are used without null checks, so each
        /// must be assigned.
        /// </summary>
        [Serializable]
        internal sealed class Settings
        {
            #region Public Properties

            [BoxGroup("Base", ShowLabel = false)]
            [TitleGroup("Base/Character Transform")]
            public Transform CharacterTransform;

            [TitleGroup("Base/Character Rigidbody")]
            public Rigidbody CharacterRigidbody;


            [TitleGroup("Base/Ultimate Character Controller")]
            public UltimateCharacterLocomotion CharacterLocomotion;

            [TitleGroup("Base/Ultimate Character Controller")]
            public UltimateCharacterLocomotionHandler CharacterLocomotionHandler;

            [TitleGroup("Base/Ultimate Character Controller")]
            public AnimatorMonitor AnimatorMonitor;

            [TitleGroup("Base/Ultimate Character Controller")]
            public CharacterFootEffects CharacterFootEffects;


            [TitleGroup("Base/Camera Controller")]
            public CameraController CameraController;

            #endregion
        }

        #endregion
    }
}
