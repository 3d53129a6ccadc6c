// Stand-in for Opsive's UltimateCharacterLocomotion and its handler: the handler reads the move and look actions, the locomotion walks and turns.
using System;
using Opsive.UltimateCharacterController.Character.Abilities;
using UnityEngine;

namespace Opsive.UltimateCharacterController.Character
{
    public class UltimateCharacterLocomotion : MonoBehaviour
    {
        /// <summary>The character's abilities, as set up on the character.</summary>
        public Ability[] Abilities { get; set; } = Array.Empty<Ability>();

        /// <summary>Whether the character stands on ground; without physics it stays as set (standing).</summary>
        public bool Grounded { get; set; } = true;

        public bool Moving { get; set; }

        /// <summary>Walking speed in m/s at full input.</summary>
        public float MotorSpeed = 3f;

        private Vector2 _InputVector;
        private float _DeltaYaw;

        public void SetPosition(Vector3 position) => transform.position = position;

        /// <summary>Input for the next update: sideways and forward in -1..1, yaw in degrees.</summary>
        public void Move(float horizontalMovement, float forwardMovement, float deltaYawRotation)
        {
            _InputVector = new Vector2(horizontalMovement, forwardMovement);
            _DeltaYaw = deltaYawRotation;
        }

        private void Update()
        {
            transform.rotation = Quaternion.Euler(0f, _DeltaYaw, 0f) * transform.rotation;
            Vector3 local = Vector3.ClampMagnitude(new Vector3(_InputVector.x, 0f, _InputVector.y), 1f);
            transform.position += transform.rotation * local * (MotorSpeed * Time.deltaTime);
            _InputVector = Vector2.zero;
            _DeltaYaw = 0f;
        }

        public bool IsAbilityTypeActive<T>() where T : Ability => Array.Exists(Abilities, a => a is T && a.IsActive);

        /// <summary>Starts an enabled ability of an enabled character; returns whether it is now active.</summary>
        public bool TryStartAbility(Ability ability)
        {
            if (enabled && ability.Enabled) ability.IsActive = true;
            return ability.IsActive;
        }

        /// <summary>Stops the ability; returns whether it is now stopped.</summary>
        public bool TryStopAbility(Ability ability)
        {
            ability.IsActive = false;
            return true;
        }
    }

    /// <summary>Reads the game's Rewired actions for player 0 and feeds them to the locomotion each frame.</summary>
    public class UltimateCharacterLocomotionHandler : MonoBehaviour
    {
        /// <summary>Turn in degrees per second at full look input.</summary>
        public float LookSpeed = 120f;

        private UltimateCharacterLocomotion _Locomotion;

        private void Awake() => _Locomotion = GetComponent<UltimateCharacterLocomotion>();

        private void Update()
        {
            var player = Rewired.ReInput.players.GetPlayer(0);
            _Locomotion.Move(player.GetAxis("MoveHorizontal"), player.GetAxis("MoveVertical"),
                             player.GetAxis("LookHorizontal") * LookSpeed * Time.deltaTime);
        }
    }
}
