/*
 * Each frame, reads the button states from GameInput and routes them. The primary action goes to
 * the interaction handler under the ray, or to the held item's Use when the ray has no handler.
 * Long and alternative presses reach only a handler. The held item is then dropped on a drop or
 * throw press if it allows that from the ray origin, and whatever is still held is placed at the
 * hand offset.
 */
#region Usings

using JetBrains.Annotations;
using Rewired;
using Sellaro.Core;
using Sellaro.DeadliestCatch.GameData.Database;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sellaro.DeadliestCatch.Systems.Input;
using UnityEngine;
using Zenject;

#endregion

namespace Sellaro.DeadliestCatch.Gameplay.Player
{
    /// <summary>
    /// Turns the player's input into uses of what the interaction ray holds, or of the held item
    /// when it holds nothing; lets the held item go and keeps it at the hand.
    /// </summary>
    public sealed class PlayerInteractionInput : ITickable
    {
        #region Construction

        [UsedImplicitly]
        internal PlayerInteractionInput(PlayerInteractionRay.Settings settings, PlayerInteractionRay interactionRay, GameInput gameInput, PlayerInteractionHand playerHand)
        {
            _Settings = settings;
            _InteractionRay = interactionRay;
            _GameInput = gameInput;
            _PlayerHand = playerHand;
            // Rewired player 0; every handler call below receives this same player.
            _Player = ReInput.players.GetPlayer(0);
        }

        #endregion


        #region ITickable Implementation

        void ITickable.Tick()
        {
            // Read once, so all three button checks in this tick use the same handler even if one
            // of the calls changes what the ray holds.
            var handler = _InteractionRay.CurrentCharacterInteractionEventHandler;

            if (_GameInput.PlayerActionButtonDown)
            {
                if (handler != null)
                {
                    handler.OnUse(_Player);
                }
                else
                {
                    _PlayerHand.CurrentItem?.Use();
                }
            }

            if (_GameInput.PlayerActionButtonLongPress)
            {
                handler?.OnLongUse(_Player);
            }

            if (_GameInput.PlayerAltenativeActionButtonDown)
            {
                handler?.OnAlternativeUse(_Player);
            }

            var item = _PlayerHand.CurrentItem;

            // Drop and throw both lead to Drop here. The item decides from the ray origin whether
            // letting go is possible, and if it refuses, it stays in hand.
            if (item != null && (_GameInput.PlayerDropItemButtonDown || _GameInput.PlayerThrowItemButtonDown) && item.IsDropPossibleFromOrigin(_InteractionRay.RayOrigin))
            {
                _PlayerHand.Drop();
            }

            // CurrentItem is read again instead of reusing item, so an item dropped just above is
            // not moved back to the hand.
            if (_PlayerHand.CurrentItem != null)
            {
                KeepAtHand(_PlayerHand.CurrentItem);
            }
        }

        #endregion


        #region Private Methods

        /// <summary>
        /// The item type's offset is taken in the ray transform's space, so the item turns with
        /// the view.
        /// </summary>
        private void KeepAtHand(IPickableItem item)
        {
            var offset = ScriptableObjectSingleton<GameDatabase>.Instance.Items.QueryHandOffsetWithType(item.Type);
            var hand = _Settings.RayTransform;

            // Example: an offset position of (0, 0, 0.5) with the hand turned 90 degrees about Y
            // puts the item 0.5 units along world +X from the hand.
            item.Position = hand.position + hand.rotation * offset.Position;
            item.Rotation = hand.rotation * Quaternion.Euler(offset.Rotation);
        }

        #endregion


        #region Private Fields

        private readonly PlayerInteractionRay.Settings _Settings;

        private readonly PlayerInteractionRay _InteractionRay;

        private readonly GameInput _GameInput;

        private readonly PlayerInteractionHand _PlayerHand;

        private readonly Rewired.Player _Player;

        #endregion
    }
}
