// Stand-in for Opsive's UltimateCharacterLocomotion and its handler; they store state, no physics or input.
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

        public void SetPosition(Vector3 position) => transform.position = position;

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

    public class UltimateCharacterLocomotionHandler : MonoBehaviour
    {
    }
}
