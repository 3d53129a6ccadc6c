/*
 * Bridges winch and hook events to scene-level UnityEvents. While enabled it subscribes to the
 * injected Winch's state changes and to the WinchHook's Grabbed and Dropped events. A grab or drop
 * writes HookPicked or HookDropped into the winch's WorldState. Each state change raises
 * OnStopWorking or OnStartWorking according to the new state.
 */
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using UnityEngine.Events;
using UnityEngine;
using Zenject;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.Interaction;

namespace Sellaro.DeadliestCatch.Presenters
{
    public class WinchPresenter : MonoBehaviour
    {
        [SerializeField]
        UnityEvent OnStartWorking;
        [SerializeField]
        UnityEvent OnStopWorking;
        
        
        [Inject]
        [UsedImplicitly]
        PlayerInteractionHand _PlayerHand;

        [Inject]
        [UsedImplicitly]
        Gameplay.Winch _Winch;

        [Inject]
        [UsedImplicitly]
        WinchHook _WinchHook;

        WinchHook.WorldStateEnum _WinchHookState = WinchHook.WorldStateEnum.Idle;

        #region UnityMethods

        void OnEnable()
        {
            _Winch.OnStateChanged += OnWinchStateChanged;
            _WinchHook.Grabbed += OnPickupItem;
            _WinchHook.Dropped += OnDropItem;
        }

        void OnDisable()
        {
            _Winch.OnStateChanged -= OnWinchStateChanged;
            _WinchHook.Grabbed -= OnPickupItem;
            _WinchHook.Dropped -= OnDropItem;
        }
        #endregion

        /// <summary>
        /// Only the fact of the grab is recorded; the grab arguments are not read.
        /// </summary>
        void OnPickupItem(object sender, WinchHook.GrabbedArgs grabbedArgs)
        {
            _Winch.WorldState = Gameplay.Winch.WorldStateEnum.HookPicked;
        }
        
        void OnDropItem(object sender, WinchHook.DroppedArgs droppedArgs)
        {
            _Winch.WorldState = Gameplay.Winch.WorldStateEnum.HookDropped;
        }
        
        void OnWinchStateChanged(object sender, Gameplay.Winch.StateChanged args)
        {
            // Any other state, HookDropped included, raises neither event. The null-conditional
            // calls keep an unassigned event silent.
            switch (args.WorldState)
            {
                case Gameplay.Winch.WorldStateEnum.Up:
                case Gameplay.Winch.WorldStateEnum.Down:
                case Gameplay.Winch.WorldStateEnum.HookPicked:
                    OnStopWorking?.Invoke();
                    break;

                case Gameplay.Winch.WorldStateEnum.MovingUp:
                case Gameplay.Winch.WorldStateEnum.MovingDown:
                    OnStartWorking?.Invoke();
                    break;
            }
        }
    }
}
