/*
 * Drives a crewman's Unity Animator through bool and float parameters. Each Animation enum value
 * maps to an action that sets one animator bool true (RunAnimation) or false (StopAnimation). The
 * two lookup tables are built lazily on first use, and parameter names are hashed once into static
 * IDs shared by all instances. Animations are independent bools, so running one does not stop
 * another, and callers must stop each one they ran.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    public class CrewmanAnimationsComponent : MonoBehaviour
    {
        public enum Animation
        {
            Moving,
            HandBuoys,
            HandBait,
            HandBaitBlock,
            HandGrapplingHook,
            HandPenetratingOil,
            HandPotRepairKit,
            HandCrabContainer,
            SortingCrabs
        }

        /// <summary>
        /// Only the hash reaches the Animator, so each string must equal the controller's parameter
        /// name exactly; the enum name of the matching animation need not match it.
        /// </summary>
        private static readonly int _MovementSpeed = Animator.StringToHash("MovementSpeed");
        private static readonly int _Moving = Animator.StringToHash("Moving");
        private static readonly int _SortingCrabs = Animator.StringToHash("SortingCrabs");
        private static readonly int _HandBuoys = Animator.StringToHash("HandBouys");
        private static readonly int _HandBait = Animator.StringToHash("HandBait");
        private static readonly int _HandBaitBlock = Animator.StringToHash("HanndBaitBlock");
        private static readonly int _HandPenetratingOil = Animator.StringToHash("HandBL420");
        private static readonly int _HandPotRepairKit = Animator.StringToHash("HandReperKit");
        private static readonly int _HandGrapplingHook = Animator.StringToHash("HandHook");
        private static readonly int _HandCrabContainer = Animator.StringToHash("HandCrabCointerner");

        /// <summary>
        /// Must be assigned in the inspector; Awake only logs an error when it is missing, and
        /// every other method calls into it.
        /// </summary>
        [SerializeField]
        private Animator _Animator;

        private Dictionary<Animation, Action> _RunAnimationActions;
        private Dictionary<Animation, Action> _StopAnimationActions;

        /// <summary>
        /// Writes the value as given, with no clamping or scaling.
        /// </summary>
        public void SetMovementSpeed(float speed)
        {
            _Animator.SetFloat(_MovementSpeed, speed);
        }
        
        public void StopAnimation(Animation animationType)
        {
            if (_StopAnimationActions == null)
            {
                InitializeStopAnimationActions();
            }
            
            // An enum value with no entry leaves stopAction null, so the call is silently ignored
            // rather than throwing.
            _StopAnimationActions.TryGetValue(animationType, out Action stopAction);
            stopAction?.Invoke();
        }
        /// <summary>
        /// Lazy setup mirrors StopAnimation; the two tables are built independently, so the first
        /// call of either builds only its own table.
        /// </summary>
        public void RunAnimation(Animation animationType)
        {
            if (_RunAnimationActions == null)
            {
                InitializeRunAnimationsActions();
            }
            
            _RunAnimationActions.TryGetValue(animationType, out Action runAction);
            runAction?.Invoke();
        }

        /// <summary>
        /// Same effect as StopAnimation(Animation.Moving): it clears only the Moving bool, not any
        /// hand or sorting animation.
        /// </summary>
        public void StopMovementAnimations()
        {
            if (_StopAnimationActions == null)
            {
                InitializeStopAnimationActions();
            }
            
            _StopAnimationActions.TryGetValue(Animation.Moving, out Action stopAction);
            stopAction?.Invoke();
        }

        private void Awake()
        {
            if (_Animator == null)
            {
                Debug.LogError("_Animator in " + typeof(CrewmanAnimationsComponent) + " is not assigned.");
            }
        }

        private void InitializeRunAnimationsActions()
        {
            // Every enum value has an entry. A new Animation member needs an entry here and in
            // InitializeStopAnimationActions, or it will do nothing.
            _RunAnimationActions = new Dictionary<Animation, Action>()
            {
                {Animation.Moving, () => { _Animator.SetBool(_Moving, true); } },
                {Animation.HandBuoys, () => { ActivateBool(_HandBuoys); } },
                {Animation.HandBait, () => { _Animator.SetBool(_HandBait, true); } },
                {Animation.SortingCrabs, () => { _Animator.SetBool(_SortingCrabs, true); } },
                {Animation.HandBaitBlock, () => { _Animator.SetBool(_HandBaitBlock, true); } },
                {Animation.HandPenetratingOil, () => { _Animator.SetBool(_HandPenetratingOil, true); } },
                {Animation.HandPotRepairKit, () => { _Animator.SetBool(_HandPotRepairKit, true); } },
                {Animation.HandGrapplingHook, () => { _Animator.SetBool(_HandGrapplingHook, true); } },
                {Animation.HandCrabContainer, () => { _Animator.SetBool(_HandCrabContainer, true); } }
            };
        }

        private void InitializeStopAnimationActions()
        {
            _StopAnimationActions = new Dictionary<Animation, Action>()
            {
                {Animation.Moving, () => { _Animator.SetBool(_Moving, false); } },
                {Animation.HandBuoys, () => { DeactivateBool(_HandBuoys); } },
                {Animation.HandBait, () => { _Animator.SetBool(_HandBait, false); } },
                {Animation.SortingCrabs, () => { _Animator.SetBool(_SortingCrabs, false); } },
                {Animation.HandBaitBlock, () => { _Animator.SetBool(_HandBaitBlock, false); } },
                {Animation.HandPenetratingOil, () => { _Animator.SetBool(_HandPenetratingOil, false); } },
                {Animation.HandPotRepairKit, () => { _Animator.SetBool(_HandPotRepairKit, false); } },
                {Animation.HandGrapplingHook, () => { _Animator.SetBool(_HandGrapplingHook, false); } },
                {Animation.HandCrabContainer, () => { _Animator.SetBool(_HandCrabContainer, false); } }
            };
        }

        /// <summary>
        /// Used only by the HandBuoys entries; same effect as the inline SetBool calls in the
        /// others.
        /// </summary>
        private void ActivateBool(int animation)
        {
            _Animator.SetBool(animation, true);
        }
        private void DeactivateBool(int animation)
        {
            _Animator.SetBool(animation, false);
        }
    }
}
