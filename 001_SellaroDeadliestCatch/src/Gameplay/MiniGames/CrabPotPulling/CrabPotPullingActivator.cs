/*
 * Hides the player's grappling hook and turns off an interaction collider while the pot-pulling
 * mini-game runs, then restores them on close. The hook is read from the hand once, in the
 * constructor, so the hand must already hold a GrapplingHook or the cast throws. If the hook is
 * not recovered, it is dropped and destroyed.
 */
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.MiniGames.CrabPotPulling
{
    public sealed class CrabPotPullingActivator
    {
        private readonly Collider                  _ActiveArea;
        private readonly GrapplingHook             _HookItem;
        private readonly PlayerInteractionHand     _PlayerHand;

        public CrabPotPullingActivator(Collider activeArea, PlayerInteractionHand playerHand)
        {
            _ActiveArea = activeArea;
            _HookItem   = (GrapplingHook)playerHand.CurrentItem;
            _PlayerHand = playerHand;
        }

        public void OnMiniGameOpen()
        {
            _ActiveArea.enabled = false;
            _HookItem.Hide(true);
        }
        
        public void OnMiniGameClosed(bool hookRecovered)
        {
            if (hookRecovered)
            {
                _HookItem.Hide(false);
            }
            else
            {
                _PlayerHand.Drop();
                _HookItem.Destroy();
            }

            // Re-enabled in both branches, so the area can be used again whether or not the hook
            // survived.
            _ActiveArea.enabled = true;
        }
    }
}
