/*
 * Grappling hook control: lock and unlock, mount or remove the hook as an IEntity, and put it in
 * or take it from its slot as an IPickableItem.
 */
using System;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sellaro.DeadliestCatch.Systems.Entities;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    public interface ITaskManageablePotActivation
    {
        public event EventHandler GrapplingHookStateChanged;
        public bool IsGrapplingHookReady { get; }
        public bool SlotContainsGrapplingHook { get; }
        public void Lock();
        public void Unlock();
        public bool TryMountGrapplingHook(IEntity grapplingHook);
        public bool TryRemoveGrapplingHook(out IEntity grapplingHook);
        /// <summary>
        /// Slot methods use IPickableItem while mount methods use IEntity, so callers need the hook
        /// in the matching form.
        /// </summary>
        public void PutGrapplingHookInSlot(IPickableItem hook);
        public IPickableItem TakeGrapplingHookFromSlot();
    }   
}
