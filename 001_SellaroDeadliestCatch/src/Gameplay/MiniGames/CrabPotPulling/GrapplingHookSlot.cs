using System;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.Gameplay.Interaction;

namespace Sellaro.DeadliestCatch.Gameplay.MiniGames.CrabPotPulling
{
    /// <summary>
    /// The deck slot that holds at most one grappling hook. The player takes the hook out, puts it
    /// back, or starts the pulling mini-game from it; crewmen use Add/Remove without a hand.
    /// </summary>
    public sealed class GrapplingHookSlot
    {
        public sealed class HookTakenArgs : GameEventArgs
        {
            public GrapplingHook Hook { get; }

            public HookTakenArgs(GrapplingHook hook)
            {
                Hook = hook;
            }
        }

        public sealed class HookPutAwayArgs : GameEventArgs
        {
            public GrapplingHook Hook { get; }

            public HookPutAwayArgs(GrapplingHook hook)
            {
                Hook = hook;
            }
        }

        public sealed class MiniGameStartedArgs : GameEventArgs
        {
            public Rewired.Player Player { get; }

            public MiniGameStartedArgs(Rewired.Player player)
            {
                Player = player;
            }
        }

        public event EventHandler<HookTakenArgs> HookTaken;
        public event EventHandler<HookPutAwayArgs> HookPutAway;
        public event EventHandler<MiniGameStartedArgs> MiniGameStarted;

        public GrapplingHook Hook { get; private set; }

        public bool ContainsGrapplingHook => Hook != null;

        /// <summary>
        /// Puts a hook into the slot and raises HookPutAway. A live put into a full slot throws.
        /// A hook restored from a save may arrive more than once (the object factory initializes
        /// an entity twice), so a restore of the hook already held is ignored and a restore over
        /// another hook replaces it.
        /// </summary>
        public void AddGrapplingHook(IPickableItem hook, bool restoredFromSave)
        {
            var grapplingHook = (GrapplingHook)hook;

            if (Hook != null)
            {
                if (!restoredFromSave)
                {
                    throw new InvalidOperationException("Grappling hook slot is already occupied!");
                }

                if (Hook == grapplingHook)
                {
                    return;
                }
            }

            Hook = grapplingHook;
            HookPutAway?.Invoke(this, new HookPutAwayArgs(Hook));
        }

        /// <summary>
        /// Empties the slot and returns the hook, or null when the slot was empty.
        /// </summary>
        public IPickableItem RemoveGrapplingHook()
        {
            if (Hook == null)
            {
                return null;
            }

            var hook = Hook;
            Hook = null;
            HookTaken?.Invoke(this, new HookTakenArgs(hook));

            return hook;
        }

        /// <summary>
        /// Moves the hook from the slot into an empty hand; does nothing otherwise.
        /// </summary>
        public void TakeGrapplingHook(PlayerInteractionHand hand)
        {
            if (Hook == null || hand.CurrentItem != null)
            {
                return;
            }

            hand.Grab(RemoveGrapplingHook());
        }

        /// <summary>
        /// Moves a held grappling hook into the empty slot; does nothing if the slot is full or the
        /// hand holds anything else.
        /// </summary>
        public void PutAwayGrapplingHook(PlayerInteractionHand hand)
        {
            if (Hook != null || !(hand.CurrentItem is GrapplingHook))
            {
                return;
            }

            AddGrapplingHook(hand.Drop(), false);
        }

        /// <summary>
        /// Hands the hook to the player and asks the pulling presenter to start, which needs the
        /// hook in hand.
        /// </summary>
        public void StartMinigame(PlayerInteractionHand hand, Rewired.Player player)
        {
            if (Hook == null || hand.CurrentItem != null)
            {
                return;
            }

            TakeGrapplingHook(hand);
            MiniGameStarted?.Invoke(this, new MiniGameStartedArgs(player));
        }
    }
}
