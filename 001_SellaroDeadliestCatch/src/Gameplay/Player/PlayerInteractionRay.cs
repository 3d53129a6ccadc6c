/*
 * Each frame, through Zenject's ITickable, casts the shared InteractionRay from the settings
 * transform along its forward axis for RayDistance and keeps whatever handler comes back. Readers
 * see the result of the latest tick, not a fresh cast.
 */
#region Usings

using System;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.Systems.Interaction;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

#endregion

namespace Sellaro.DeadliestCatch.Gameplay.Player
{
    public sealed class PlayerInteractionRay : ITickable
    {
        #region Construction

        internal PlayerInteractionRay(Settings settings, InteractionRay interactionRay)
        {
            _Settings = settings;
            _InteractionRay = interactionRay;
        }

        #endregion


        #region Public Properties

        /// <summary>
        /// An explicit cast: a null result stays null, but a handler that does not implement
        /// ICharacterInteractionEventHandler throws InvalidCastException.
        /// </summary>
        public ICharacterInteractionEventHandler CurrentCharacterInteractionEventHandler => (ICharacterInteractionEventHandler) _CurrentInteractionEventHandler;

        public Vector3 RayOrigin => _Settings.RayTransform.position;

        public Vector3 RayDirection => _Settings.RayTransform.forward;

        #endregion

        #region ITickable Implementation

        /// <summary>
        /// Explicit interface implementation, so only code holding an ITickable, such as the
        /// container's kernel, can call it.
        /// </summary>
        void ITickable.Tick()
        {
            _CurrentInteractionEventHandler = _InteractionRay.UseInteractionRayAndGetResult(_Settings.RayTransform.position, _Settings.RayTransform.forward, _Settings.RayDistance);
        }

        #endregion


        #region Private Fields

        private readonly Settings _Settings;

        private readonly InteractionRay _InteractionRay;

        private IInteractionEventHandler _CurrentInteractionEventHandler;

        #endregion


        #region Nested: Settings

        [Serializable]
        internal sealed class Settings
        {
            #region Public Fields

            public float RayDistance;
            public Transform RayTransform;

            #endregion
        }

        #endregion
    }
}
