/*
 * Rolls for a bottle message when a crab pot that has been in the water has its door opened. The
 * class listens to the launcher's placed and taken events and adds a door-state handler to each
 * crab pot placed on it. Initialize also handles the pot already on the launcher as if it had just
 * been placed. When the door opens on a pot flagged as having been in water, the flag is cleared
 * and the spawn chance is rolled. On success, if messages remain, the next one is sent to the
 * bottle message window.
 */
using Zenject;
using System;
using Sellaro.DeadliestCatch.Gameplay.CrabPot;
using static Sellaro.DeadliestCatch.Gameplay.Equipment.Launcher;
using Sellaro.DeadliestCatch.UserInterface.Windows;
using Random = System.Random;

namespace Sellaro.DeadliestCatch.Gameplay.Kickstarter
{
    public sealed class MessagesTrigger : IInitializable, IDisposable
    {
        /// <summary>
        /// Static, so every trigger instance draws from one shared random sequence.
        /// </summary>
        private static Random _Random = new Random();
    
        private readonly float _SpawnChance;
        private readonly MessagesCollection _Messages;
        private readonly WorldStates _WorldStates;

        public MessagesTrigger(float spawnChance, MessagesCollection messages, WorldStates worldStates) {
            _SpawnChance = spawnChance;
            _Messages = messages;
            _WorldStates = worldStates;
        }

        void IInitializable.Initialize() {
            _WorldStates.Launcher.LaunchablePlaced += OnLaunchablePlaced;
            _WorldStates.Launcher.LaunchableTaken += OnLaunchableTaken;
            // Without this call, a crab pot already on the launcher at startup would get no door
            // handler.
            OnLaunchablePlaced(this, new LaunchablePlacedArgs(_WorldStates.LauncherCrabPot));
        }

        void IDisposable.Dispose() {
            _WorldStates.Launcher.LaunchablePlaced -= OnLaunchablePlaced;
            _WorldStates.Launcher.LaunchableTaken -= OnLaunchableTaken;
        }

        private void OnLaunchablePlaced(object sender, LaunchablePlacedArgs args) {
            if (args.Launchable is CrabPot.CrabPot crabPot) {
                // The lambda captures the pot so that the handler knows whose in-water flag to
                // clear.
                crabPot.OnDoorStateChanged += (x, y) => OnDoorStateChanged(x, y, crabPot);
            }
        }

        private void OnLaunchableTaken(object sender, LaunchableTakenArgs args) {
            if (args.Launchable is CrabPot.CrabPot crabPot) {
                crabPot.OnDoorStateChanged -= (x, y) => OnDoorStateChanged(x, y, crabPot);
            }
        }
    
        private void OnDoorStateChanged(object sender, CrabPot.CrabPot.DoorStateChanged args, CrabPot.CrabPot crabPot) {
            if (args.DoorState == CrabPot.CrabPot.DoorStateEnum.Open && crabPot.WasInWater) {
                // The flag is cleared before rolling, so each trip into the water gives at most
                // one roll.
                crabPot.WasInWater = false;
                RequestMessageInABottle();
            }
        }

        private void RequestMessageInABottle() {
            // NextDouble returns a value in [0, 1), so with a chance of 0.02 about 2 rolls in 100
            // succeed, and a chance of 1 succeeds every time.
            if (_Random.NextDouble() <= _SpawnChance) {
                TriggerMessage();
            }
        }

        private void TriggerMessage() {
            // Once every message has been used, successful rolls show nothing.
            if (_Messages.AvailableCount <= 0) {
                return;
            }
        
            string rewardMessage = _Messages.NextItem().Message;
        
            Messages.MessageDispatcher.Signal(new BottleMessageWindow.ShowMessage {
                Properties = new BottleMessageWindowProperties(rewardMessage)
            }, this);
        }
    }
}
