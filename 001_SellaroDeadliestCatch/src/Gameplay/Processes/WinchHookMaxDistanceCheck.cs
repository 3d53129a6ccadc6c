/*
 * Forces the player to let go once the winch hook is carried too far from the winch. Grabbing a
 * World-type item starts a MEC coroutine that measures, every frame, the distance from the winch
 * start position to the hook position mapped through TransposeSystem. Once that distance exceeds
 * MaxDistance, the coroutine drops the held item. Dropping an item or disposing stops the
 * coroutine.
 */
using System;
using System.Collections.Generic;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using static Sellaro.DeadliestCatch.Gameplay.Interaction.Interactions;
using Sellaro.DeadliestCatch.Shared;
using Sellaro.DeadliestCatch.Systems.Transpose;
using MEC;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Processes
{
    public sealed class WinchHookMaxDistanceCheck : IInitializable, IDisposable
    {
        [Serializable]
        public sealed class Settings
        {
            /// <summary>
            /// Compared with &lt;= in the loop, so a distance exactly equal to MaxDistance still
            /// keeps the item held.
            /// </summary>
            public float MaxDistance;
            public WinchHookComponent WinchHook;
            public WinchComponent WinchComponent;
        }

        //    Private members
        private readonly PlayerInteractionHand _PlayerHand;
        private readonly Settings _Settings;

        private CoroutineHandle _UpdateCoroutine;

        [Inject] private TransposeSystem _TransposeSystem;

        void IInitializable.Initialize()
        {
            _PlayerHand.ItemGrabbed += OnPickupItem;
            _PlayerHand.ItemDropped += OnDropItem;
        }

        void IDisposable.Dispose()
        {
            // Stops a running check so the coroutine does not run on after the container is torn
            // down.
            if(_UpdateCoroutine.IsRunning) Timing.KillCoroutines(_UpdateCoroutine);
            
            _PlayerHand.ItemGrabbed -= OnPickupItem;
            _PlayerHand.ItemDropped -= OnDropItem;
        }

        internal WinchHookMaxDistanceCheck(Settings settings, PlayerInteractionHand playerHand)
        {
            _Settings = settings;
            _PlayerHand = playerHand;
        }

        private void OnPickupItem(object sender, ItemGrabbedArgs args)
        {
            // Only World-type items start the check; any other grab leaves the coroutine handle
            // unchanged.
            if (args.Item.Type != InteractionType.World) return;

            _UpdateCoroutine = Timing.RunCoroutine(DistanceCheck());
        }

        private void OnDropItem(object sender, ItemDroppedArgs args)
        {
            if (_UpdateCoroutine.IsRunning) Timing.KillCoroutines(_UpdateCoroutine);
        }

        private IEnumerator<float> DistanceCheck()
        {
            float distance;
            do
            {
                // The hook position is converted with SourceToDestinationPoint before it is
                // compared, so both points are measured in the space that TransposeSystem maps
                // into.
                distance = Vector3.Distance(_Settings.WinchComponent.StartPosition,
                    _TransposeSystem.SourceToDestinationPoint(_Settings.WinchHook.transform.position));

                // The wait comes after the measurement, so the loop condition tests the previous
                // frame's distance. With MaxDistance 5 and a measured 5.2, one frame passes and
                // then the loop ends and Drop runs.
                yield return Timing.WaitForOneFrame;
            } while (distance <= _Settings.MaxDistance);

            // Reached only after the distance has exceeded MaxDistance, whereupon the held item is
            // released through the hand.
            _PlayerHand.Drop();
        }
    }
}
