/*
 * Keeps the career's season mementos in order and persists them through SaveSystem. Initialize
 * registers the instance with SaveSystem and Dispose unregisters it, so saves and loads reach it
 * only between those calls. Serialize copies the list into a new State snapshot, and Deserialize
 * replaces the list with the loaded one.
 */
using MessagePack;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using System;
using System.Collections.Generic;
using Sellaro.DeadliestCatch.GameData.Calendar;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.GameData.CareerMode
{
    [Serializable]
    public sealed class Career: ISaveable, IInitializable, IDisposable
    {
        /// <summary>
        /// MessagePack snapshot of the saved data. MessagePackObject(true) keys members by name, so
        /// renaming SeasonsMementos changes the saved format.
        /// </summary>
        [Serializable]
        [MessagePackObject(true)]
        public sealed class State
        {
            public List<SeasonMemento> SeasonsMementos = new();
        }

        public int SeasonsPlayed => _SeasonsMementos.Count;
        
        [ShowInInspector] private readonly List<SeasonMemento> _SeasonsMementos = new();
        
        internal void AddMemento(SeasonMemento memento) => _SeasonsMementos.Add(memento);
        internal ISeasonMemento GetMemento(int index)
        {
            // Only indexes past the end are filtered: with 3 mementos, index 3 returns null.
            if (index > _SeasonsMementos.Count - 1) return null;
            else return _SeasonsMementos[index];
        }
        
        [Button]
        private void Editor_AddMemento(DateTime start, DateTime end, Dictionary<int, ParticipantSeasonalEntry> list)
            => _SeasonsMementos.Add(new SeasonMemento(start, end, list));

        #region ISaveable
        
        Type ISaveable.SerializationType => typeof(Career);

        byte[] ISaveable.Serialize()
        {
            var state = new State();
            state.SeasonsMementos.AddRange(_SeasonsMementos);
            return SaveSystem.Serialize(state);
        }

        void ISaveable.Deserialize(byte[] data)
        {
            var state = SaveSystem.Deserialize<State>(data);
            // Clearing first makes a load replace the current seasons instead of appending to
            // them.
            _SeasonsMementos.Clear();
            _SeasonsMementos.AddRange(state.SeasonsMementos);
        }

        void IInitializable.Initialize()
        {
            SaveSystem.Register(this);
        }

        void IDisposable.Dispose()
        {
            SaveSystem.Unregister(this);
        }
        
        #endregion
    }
}
