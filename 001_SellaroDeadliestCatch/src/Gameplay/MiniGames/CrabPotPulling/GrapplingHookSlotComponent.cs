/*
 * Connects a scene grappling hook slot to its hook and presenter. While enabled it listens to the
 * slot. A taken hook is unlocked, and a put-away hook is locked at this object's position and
 * rotation. A mini-game start is passed to the presenter along with the player. If the slot
 * already holds a hook on enable, a coroutine waits until that hook exists and has listeners, then
 * locks it in place.
 */
using System.Collections.Generic;
using Sirenix.OdinInspector;
using MEC;
using Sellaro.DeadliestCatch.Presenters;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.MiniGames.CrabPotPulling
{
    public class GrapplingHookSlotComponent : MonoBehaviour
    {
        [SerializeField] CrabPotPullingPresenter _Presenter;

        [Inject] GrapplingHookSlot _Slot;

        /// <summary>
        /// Handle of the initial lock coroutine, killed in OnDisable so it cannot lock the hook
        /// after this component is disabled.
        /// </summary>
        CoroutineHandle _CoroutineHandle;

        void OnEnable()
        {
            if (_Slot.ContainsGrapplingHook)
                _CoroutineHandle = Timing.RunCoroutine(WaitOnHookComponentInitialize(), Segment.SlowUpdate, gameObject);
         
            _Slot.HookTaken += OnHookTaken;
            _Slot.HookPutAway += OnHookPutAway;
            _Slot.MiniGameStarted += OnMiniGameStarted;
        }
        void OnDisable()
        {
            Timing.KillCoroutines(_CoroutineHandle);
            
            _Slot.HookTaken -= OnHookTaken;
            _Slot.HookPutAway -= OnHookPutAway;
            _Slot.MiniGameStarted -= OnMiniGameStarted;
        }
        void OnHookTaken(object sender, GrapplingHookSlot.HookTakenArgs args)
        {
            // Unlocking passes default position and rotation, since they are not used for
            // placement here.
            args.Hook.LockInPlace(false, default, default);
        }
        void OnHookPutAway(object sender, GrapplingHookSlot.HookPutAwayArgs args)
        {
            args.Hook.LockInPlace(true, transform.position, transform.rotation);
        }

        void OnMiniGameStarted(object sender, GrapplingHookSlot.MiniGameStartedArgs args)
        {
            _Presenter.OnUse(args.Player);
        }

        IEnumerator<float> WaitOnHookComponentInitialize()
        {
            // Checks once per SlowUpdate frame with no limit, so the loop runs until a hook with
            // listeners appears or the coroutine is killed.
            while (_Slot.Hook == null || !_Slot.Hook.HasListeners)
                yield return Timing.WaitForOneFrame;
            
            _Slot.Hook.LockInPlace(true, transform.position, transform.rotation);
        }
    }
}
