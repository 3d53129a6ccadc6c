/*
 * Turns pointer input into use calls on interaction targets. Each tick it casts a ray from the
 * configured camera through the pointer position and keeps the handler InteractionRay reports. A
 * press remembers that handler, and a release calls OnUse only if the ray still points at the same
 * one, which acts as a click. Initialize subscribes to the input events and Dispose unsubscribes
 * them.
 */
using System;
using Sellaro.DeadliestCatch.Systems.Interaction;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.DutchHarbor
{
    public sealed class DutchHarborInteractionSystem : ITickable, IInitializable, IDisposable
    {
        [Serializable]
        public sealed class Settings
        {
            public Camera RayCamera;
            public float RayDistance;
        }

        private readonly InteractionRay _Ray;
        private readonly IDutchHarborInput _Input;
        private readonly Settings _Settings;

        private Ray _Raycast;
        private IInteractionEventHandler _ClickTarget;

        private IInteractionEventHandler _CurrentRayTarget;

        [Inject]
        public DutchHarborInteractionSystem(InteractionRay interactionRay, IDutchHarborInput input, Settings settings)
        {
            _Ray = interactionRay;
            _Input = input;
            _Settings = settings;
        }

        public void Initialize()
        {
            _Input.OnPointerDown += OnPointerDown;
            _Input.OnPointerUp += OnPointerUp;
        }

        public void Dispose()
        {
            _Input.OnPointerDown -= OnPointerDown;
            _Input.OnPointerUp -= OnPointerUp;
        }

        public void Tick()
        {
            // PointerPosition is used as a screen position for ScreenPointToRay, and RayCamera
            // must be assigned in the settings.
            _Raycast = _Settings.RayCamera.ScreenPointToRay(_Input.PointerPosition);
            _CurrentRayTarget = _Ray.UseInteractionRayAndGetResult(_Raycast.origin, _Raycast.direction, _Settings.RayDistance);
        }

        private void OnPointerDown()
        {
            // The target seen at the moment of pressing is remembered, and it may be null when
            // nothing was under the pointer.
            _ClickTarget = _CurrentRayTarget;
        }

        private void OnPointerUp()
        {
            // For example, a press on one building followed by a drag to another and a release
            // there compares unequal, so nothing is used; when both are null, the null-conditional
            // call skips OnUse.
            if (_ClickTarget == _CurrentRayTarget) _ClickTarget?.OnUse();
        }
    }
}
