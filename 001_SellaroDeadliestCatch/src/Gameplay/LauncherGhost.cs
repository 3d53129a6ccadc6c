/*
 * Shows or hides a ghost object for the launcher based on crane and winch-hook pickups, an
 * external message and the launcher's own events. Most handlers first update the shared
 * _ShouldBeActive flag and then call RefreshGhost. RefreshGhost decides visibility from that flag,
 * from whether the launcher already holds a launchable, and from the launcher's current world
 * state. Awake makes a set of subscriptions and OnDestroy removes the same set, and the injected
 * fields must already be filled when Awake runs, since it dereferences them.
 */
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.Messages;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay
{
    public sealed class LauncherGhost : MonoBehaviour, IMessageReceiver
    {
        [System.Serializable]
        public sealed class SetActiveLauncherGhost
        {
            public bool Active;
        }
    
        [SerializeField] private GameObject _Ghost;
        [SerializeField] private LauncherComponent _LauncherComponent;
        [Inject] private Launcher _Launcher;
        [Inject] private Crane _Crane;
        [Inject] private WinchHook _WinchHook;

        /// <summary>
        /// Starts false, so the ghost stays hidden until a pickup, a hook attach or a message with
        /// Active true arrives.
        /// </summary>
        private bool _ShouldBeActive = false;
    
        private void Awake()
        {
            this.Register();
            _Crane.OnObjectAttached += _Crane_OnObjectAttached;
            _Crane.OnObjectDetached += _Crane_OnObjectDetached;
        
            _WinchHook.Attached += WinchHook_Attached;
            _WinchHook.Detached += WinchHook_Detached;
            
            _Launcher.OnLaunchableExitTrigger += LauncherOnOnLaunchableExitTrigger;
            _Launcher.StateChanged += RefreshGhost;
        }

        private void OnDestroy()
        {
            this.Unregister();
            _Crane.OnObjectAttached -= _Crane_OnObjectAttached;
            _Crane.OnObjectDetached -= _Crane_OnObjectDetached;
        
            _WinchHook.Attached -= WinchHook_Attached;
            _WinchHook.Detached -= WinchHook_Detached;
            
            _Launcher.OnLaunchableExitTrigger -= LauncherOnOnLaunchableExitTrigger;
            _Launcher.StateChanged -= RefreshGhost;
        }
        
        private void LauncherOnOnLaunchableExitTrigger()
        {
            // The exit-trigger event carries no state, so the launcher's current state is wrapped
            // in args to reuse RefreshGhost; the flag is left unchanged.
            RefreshGhost(null, new Launcher.StateChangedArgs(_Launcher.CurrentState, _Launcher.CurrentState));
        }
        
        [MessageSlot]
        private void OnSetActiveMessage(SetActiveLauncherGhost message)
        {
            _ShouldBeActive = message.Active;
            // RefreshGhost ignores sender and reads only args.CurrentState, so handlers may pass
            // themselves or null.
            RefreshGhost(this, new Launcher.StateChangedArgs(Launcher.WorldState.Down, _Launcher.CurrentState));
        }

        private void WinchHook_Attached(object sender, WinchHook.AttachedArgs args)
        {
            _ShouldBeActive = true;
            RefreshGhost(this, new Launcher.StateChangedArgs(Launcher.WorldState.Down, _Launcher.CurrentState));
        }
    
        private void WinchHook_Detached(object sender, WinchHook.DetachedArgs args)
        {
            _ShouldBeActive = false;
            RefreshGhost(this, new Launcher.StateChangedArgs(Launcher.WorldState.Down, _Launcher.CurrentState));
        }
    
        private void _Crane_OnObjectAttached(object sender, ICraneAttachable e)
        {
            _ShouldBeActive = true;
            _LauncherComponent.InformAboutItemPicked(e);
            RefreshGhost(this, new Launcher.StateChangedArgs(Launcher.WorldState.Down, _Launcher.CurrentState));
        }
    
        private void _Crane_OnObjectDetached(object sender, System.EventArgs e)
        {
            _ShouldBeActive = false;
            _LauncherComponent.InformAboutItemDropped();
            RefreshGhost(this, new Launcher.StateChangedArgs(Launcher.WorldState.Down, _Launcher.CurrentState));
        }

        private void RefreshGhost(object sender, Launcher.StateChangedArgs args)
        {
            if (_Ghost == null)
            {
                return;
            }
        
            // Example: the crane attaches an object (flag true), the launcher is empty and its
            // state is Up, so the ghost is shown; the same case with state Down hides it.
            if (!_ShouldBeActive)
            {
                _Ghost.SetActive(_ShouldBeActive);
                return;
            }

            // Once the flag is true, a launchable already on the launcher hides the ghost whatever
            // the state.
            if (_Launcher.HasLaunchable)
            {
                _Ghost.SetActive(false);
                return;
            }
        
            // Only Up and Middle show the ghost; any other state falls through to hide it.
            if (args.CurrentState == Launcher.WorldState.Up || args.CurrentState == Launcher.WorldState.Middle)
            {
                _Ghost.SetActive(_ShouldBeActive);
                return;
            }
        
            _Ghost.SetActive(false);
        }
    }
}
