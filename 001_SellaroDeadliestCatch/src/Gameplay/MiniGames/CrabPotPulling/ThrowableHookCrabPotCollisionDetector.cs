/*
 * Acts as the hook's floating-pot interaction component. A catch is forwarded unchanged through
 * the Catch delegate, the release callback argument is not kept, and OnReleased does nothing.
 * Release is assigned from outside.
 */
using System;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.FloatingPot;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.MiniGames.CrabPotPulling
{
    [RequireComponent(typeof(Collider))]
    public class ThrowableHookCrabPotCollisionDetector : MonoBehaviour, FloatingPot.FloatingPot.IInteractionComponent
    {
        public Action Release { get; set; }

        public Action<Transform, ICoilerAttachableComponent> Catch;

        public void OnCatch(Transform controlPoint, ICoilerAttachableComponent cage, Action onReleasedAction)
        {
            Catch?.Invoke(controlPoint, cage);
        }

        public void OnReleased()
        { }
    }
}
