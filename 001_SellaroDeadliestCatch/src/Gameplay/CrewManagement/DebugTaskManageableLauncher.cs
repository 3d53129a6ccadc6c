/*
 * Drives a crab-pot launcher and one crab pot from the inspector. Zenject injects both into the
 * component; its buttons step the launcher angle, place or take the pot, and change the pot's
 * door, bait and buoy. The nested TaskManageableLauncher keeps a three-step WorldState (Down,
 * Middle, Up) that starts at Middle, and each rise or lower raises StateChanged with the new and
 * previous state. Placing or taking sets HasLaunchable and raises the matching event with the pot
 * cast to ILaunchable.
 */
using System;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using static Sellaro.DeadliestCatch.Gameplay.Equipment.Launcher;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    [Serializable]
    public class DebugTaskManageableLauncher : MonoBehaviour
    {
        /// <summary>
        /// Concrete nested type, so the binding must provide TaskManageableLauncher itself.
        /// </summary>
        [Inject] private TaskManageableLauncher _TaskManageableLauncher;
        /// <summary>
        /// One pot is shared by every button; placing and taking always pass this same instance.
        /// </summary>
        [Inject] private ITaskManageableCrabPot _CrabPot;

        [Sirenix.OdinInspector.Button]
        private void DebugIncrementAngle() => _TaskManageableLauncher.TryRise();
        
        [Sirenix.OdinInspector.Button]
        private void DebugDecrementAngle() => _TaskManageableLauncher.TryLower();
        
        
        [Sirenix.OdinInspector.Button]
        private void DebugPlaceItem() => _TaskManageableLauncher.TryPlaceCrabPot(_CrabPot);

        /// <summary>
        /// Public twin of DebugPlaceItem, whose Odin button method is private, so another component
        /// can place the pot. The crab pot generator in this folder calls it from a trigger.
        /// </summary>
        public void DebugPlaceItem_OnlyForDebugCrabPotGenerator() => _TaskManageableLauncher.TryPlaceCrabPot(_CrabPot);

        [Sirenix.OdinInspector.Button]
        private void DebugTakeItem() => _TaskManageableLauncher.TryTakeCrabPot(_CrabPot);

        
        [Sirenix.OdinInspector.Button]
        private void DebugOpenCrabPot()
        {
            _CrabPot.TryOpenDoor();
        }
        
        [Sirenix.OdinInspector.Button]
        private void DebugCloseCrabPot()
        {
            _CrabPot.TryCloseDoor();
        }
        
        [Sirenix.OdinInspector.Button]
        private void DebugMountBait()
        {
            _CrabPot.TryMountBait(null);
        }
        
        [Sirenix.OdinInspector.Button]
        private void DebugRemoveBait()
        {
            _CrabPot.TryRemoveBait();
        }
        
        [Sirenix.OdinInspector.Button]
        private void DebugMountBuoy()
        {
            _CrabPot.TryMountBuoy(null);
        }
        
        [Sirenix.OdinInspector.Button]
        private void DebugRemoveBuoy()
        {
            _CrabPot.TryRemoveBuoy();
        }

        [Sirenix.OdinInspector.Button]
        private void DebugClearCrabPot()
        {
            // Each call raises its own event, in this order: buoy removed, bait removed, door
            // closed.
            _CrabPot.TryRemoveBuoy();
            _CrabPot.TryRemoveBait();
            _CrabPot.TryCloseDoor();
        }
        
        #region Internal classes
        
        public class TaskManageableLauncher : ITaskManageableLauncher
        {
            #region Events
            
            public event EventHandler<StateChangedArgs> StateChanged;
            public event EventHandler<LaunchablePlacedArgs> LaunchablePlaced;
            public event EventHandler<LaunchableTakenArgs> LaunchableTaken;
            
            #endregion
            
            #region Implementation of ITaskManageableLauncher

            /// <summary>
            /// Starts at Middle, so one rise reaches Up and one lower reaches Down.
            /// </summary>
            public WorldState CurrentState { get; private set; } = WorldState.Middle;
            public bool HasLaunchable { get; private set; }
            /// <summary>
            /// Never assigned, so it reads null even after a pot is placed; HasLaunchable is the
            /// only placement state kept.
            /// </summary>
            public ILaunchable CurrentLaunchable { get; }
            public bool IsMoving { get; private set; }

            public bool TryLower()
            {
                DecrementAngle();
                return true;
            }
            
            public bool TryRise()
            {
                IncrementAngle();
                return true;
            }
            
            public bool TryAction()
            {
                return true;
            }

            public bool TryPlace(ILaunchable launchable)
            {
                return true;
            }

            public bool TryTakeCrabPot(ITaskManageableCrabPot crabPot)
            {
                TakeCrabPot(crabPot);
                return true;
            }

            public bool TryPlaceCrabPot(ITaskManageableCrabPot crabPot)
            {
                PlaceCrabPot(crabPot);
                return true;
            }

            /// <summary>
            /// At Up the angle does not change. Instead the launcher is emptied with a null pot, so
            /// LaunchableTaken carries null and StateChanged fires with Up as both new and previous
            /// state. Example: Down, rise to Middle, rise to Up, a third rise empties the launcher.
            /// </summary>
            private void IncrementAngle()
            {
                var previous = CurrentState;
                
                switch (CurrentState)
                {
                    case WorldState.Up:
                        TakeCrabPot(null);
                        break;
                    case WorldState.Middle: CurrentState = WorldState.Up; break;
                    case WorldState.Down: CurrentState = WorldState.Middle; break;
                }
                
                StateChanged?.Invoke(this, new StateChangedArgs(CurrentState, previous));
            }
            
            /// <summary>
            /// At Down nothing changes, but StateChanged still fires with Down as both new and
            /// previous state.
            /// </summary>
            private void DecrementAngle()
            {
                var previous = CurrentState;
                
                switch (CurrentState)
                {
                    case WorldState.Up:     CurrentState = WorldState.Middle;   break;
                    case WorldState.Middle: CurrentState = WorldState.Down;     break;
                    case WorldState.Down:                                       break;
                }
                
                StateChanged?.Invoke(this, new StateChangedArgs(CurrentState, previous));
            }
            
            private void PlaceCrabPot(ITaskManageableCrabPot launchableItem)
            {
                // Placement is not checked, so placing twice raises LaunchablePlaced twice.
                HasLaunchable = true;
                
                // The cast throws InvalidCastException if the pot does not also implement
                // ILaunchable, and a null pot gives null. The crab pot model in this folder
                // implements both interfaces.
                LaunchablePlaced?.Invoke(this, new LaunchablePlacedArgs((ILaunchable)launchableItem));

                Debug.Log("Item placed.");
            }
            
            private void TakeCrabPot(ITaskManageableCrabPot launchableItem)
            {
                HasLaunchable = false;
                
                // The cast turns a null argument, as sent from IncrementAngle at Up, into a null
                // payload.
                LaunchableTaken?.Invoke(this, new LaunchableTakenArgs((ILaunchable)launchableItem));
                
                Debug.Log("Item taken.");
            }

            public bool TryTake(out ILaunchable launchable)
            {
                throw new NotImplementedException();
            }

            #endregion
        }
        
        #endregion
        
    }
}
