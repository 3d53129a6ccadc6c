/*
 * Hands the grappling hook between the player and the pot-pulling mini-game. Mounting is refused
 * while the mini-game controller is open; otherwise the hook entity is hidden, the controller is
 * opened and IsGrapplingHookReady turns true. Removing shows the stored hook again, returns it and
 * turns the flag false. Both paths raise GrapplingHookStateChanged with the new flag. The slot
 * methods pass straight through to the injected GrapplingHookSlot.
 */
using System;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sellaro.DeadliestCatch.Systems.Entities;

using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.MiniGames.CrabPotPulling
{
    public sealed class CrabPotPullingActivationTask
    {
        public sealed class GrapplingHookStateChangedArgs : GameEventArgs
        {
            public GrapplingHookStateChangedArgs(bool hookReady)
            {
                this.HookReady = hookReady;
            }

            public bool HookReady { get; }
        }

        private CrabPotPullingController _MiniGameController;

        private GrapplingHook _GrapplingHook;
        private GrapplingHookSlot _Slot;

        /// <summary>
        /// Lock and Unlock only flip this flag; nothing in this class reads it.
        /// </summary>
        public bool IsLocked { get; private set; }

        public bool IsGrapplingHookReady { get; private set; }

        public bool SlotContainsGrapplingHook
        {
            get { return _Slot.ContainsGrapplingHook; }
        }

        public event EventHandler GrapplingHookStateChanged;

        [Inject]
        public CrabPotPullingActivationTask(CrabPotPullingController miniGameController, GrapplingHookSlot slot)
        {
            _MiniGameController = miniGameController;
            _Slot = slot;
        }

        public void Lock()
        {
            IsLocked = true;
        }

        public void Unlock()
        {
            IsLocked = false;
        }

        public bool TryMountGrapplingHook(IEntity grapplingHook)
        {
            if (_MiniGameController.IsOpen)
                return false;

            // The entity must be a GrapplingHook; any other IEntity makes this cast throw before
            // anything has changed.
            _GrapplingHook = (GrapplingHook)grapplingHook;
            _GrapplingHook.Hide(true);

            _MiniGameController.Open(false);

            IsGrapplingHookReady = true;
            GrapplingHookStateChanged?.Invoke(this, new GrapplingHookStateChangedArgs(IsGrapplingHookReady));

            return true;
        }

        public bool TryRemoveGrapplingHook(out IEntity grapplingHook)
        {
            // Only a hook stored by a successful mount can be removed; before the first mount the
            // out value is null and no event is raised.
            if (_GrapplingHook == null)
            {
                grapplingHook = null;
                return false;
            }

            _GrapplingHook.Hide(false);

            grapplingHook = _GrapplingHook;

            IsGrapplingHookReady = false;
            GrapplingHookStateChanged?.Invoke(this, new GrapplingHookStateChangedArgs(IsGrapplingHookReady));

            return true;
        }

        public void PutGrapplingHookInSlot(IPickableItem hook)
        {
            _Slot.AddGrapplingHook(hook, false);
        }

        public IPickableItem TakeGrapplingHookFromSlot()
        {
            return _Slot.RemoveGrapplingHook();
        }
    }
}
