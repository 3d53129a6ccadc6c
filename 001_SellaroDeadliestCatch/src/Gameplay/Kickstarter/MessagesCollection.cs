/*
 * Bottle-message pool that hands out each message once, in random order, and saves which messages
 * were already used. The container's Initialize registers it with the save system and Dispose
 * unregisters it. Saving stores the source-list positions of the used messages. Loading resets the
 * pool and then moves those messages back to used. Editor buttons draw or show messages for
 * testing.
 */
using System;
using System.Collections.Generic;
using MessagePack;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;
using Random = UnityEngine.Random;

namespace Sellaro.DeadliestCatch.Gameplay.Kickstarter
{
    public sealed class MessagesCollection : NonRepeatingCollection<BottleMessages.MessageInfo>,
        ISaveable, IInitializable, IDisposable
    {
        [Serializable]
        [MessagePackObject(true)]
        private sealed class State
        {
            /// <summary>
            /// Indices into the source message list, in the order in which the messages were used.
            /// </summary>
            public List<int> UsedMessages = new List<int>();
        }
    
        Type ISaveable.SerializationType => typeof(State);
    
        public MessagesCollection(List<BottleMessages.MessageInfo> sourceCollection) : base(sourceCollection) {
        }

        byte[] ISaveable.Serialize() {
            var state = new State();
            foreach (var info in _UsedCollection) {
                // Stores a position rather than the message, so a save stays valid only while the
                // source list keeps the same order.
                state.UsedMessages.Add(_SourceCollection.IndexOf(info));
            }

            return SaveSystem.Serialize(state);
        }

        void ISaveable.Deserialize(byte[] data) {
            var state = SaveSystem.Deserialize<State>(data);

            // Resetting first makes a load replace the current state rather than add to it. For
            // example, saved indices [2, 0] leave every message available except entries 2 and 0,
            // which become used.
            ResetCollections();
        
            foreach (int index in state.UsedMessages) {
                var info = _SourceCollection[index];
                _AvailableCollection.Remove(info);
                _UsedCollection.Add(info);
            }
        }

        void IInitializable.Initialize() {
            SaveSystem.Register(this);
        }

        void IDisposable.Dispose() {
            SaveSystem.Unregister(this);
        }

        [Button("Print Next Item")]
        private void Editor_PrintNext() {
            // Draws a message just as gameplay does, so pressing this changes what gets saved.
            Debug.Log(NextItem().Message);
        }

        [Button("Show next message")]
        private void Editor_ShowNextMessage() {
            Messages.MessageDispatcher.Signal(new UserInterface.Windows.BottleMessageWindow.ShowMessage {
                Properties = new UserInterface.Windows.BottleMessageWindowProperties(NextItem().Message)
            }, this);
        }

        [Button("Show custom message")]
        private void Editor_ShowMessage(string message) {
            Messages.MessageDispatcher.Signal(new UserInterface.Windows.BottleMessageWindow.ShowMessage {
                Properties = new UserInterface.Windows.BottleMessageWindowProperties(message)
            }, this);
        }
    }
}
