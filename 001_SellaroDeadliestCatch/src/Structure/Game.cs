/*
 * Holds the player's money, plus the current season's earnings and caught crab mass, and saves
 * them together with the fines office's data. The constructor seeds money from the bound settings.
 * Initialize registers with SaveSystem, zeroes the season stats and hooks the debugger's money
 * command. Saving asks the fines office for its bytes and stores them inside this object's State,
 * and loading hands them back, so both are kept in one save entry.
 */
using MessagePack;
using Sellaro.DeadliestCatch.GameData.Game;
using Sellaro.DeadliestCatch.GameData.Settings;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.Gameplay.Services;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using Sirenix.OdinInspector;
using System;
using JetBrains.Annotations;
using UnityEngine.Serialization;
using Zenject;

namespace Sellaro.DeadliestCatch.Structure
{
    [Serializable]
    public sealed class Game : IInitializable, IDisposable, ISaveable
    {
        private readonly Settings _Settings;

        [Inject, UsedImplicitly] private SRDebuggerSettings _DebuggerSettings;
        private readonly FinesOffice _FinesOffice;
        [Serializable]
        [MessagePackObject(true)]
        private class State
        {
            public Currency Money;
            public byte[] Fines;
            [FormerlySerializedAs("CatchedCrabsMassInSeason")] // Fix typo in mass name
            public Mass CaughtCrabsMassInSeason;
            public Currency TotalEarnedInSeason;
        }

        [Serializable]
        internal class Settings
        {
            public GameData.Game.GameplaySettings Default;
        }

        public sealed class MoneyChanged : GameEventArgs
        {
            public Currency Money { get; }

            public MoneyChanged(Currency money)
            {
                Money = money;
            }
        }

        public event EventHandler<MoneyChanged> OnMoneyChanged;

        /// <summary>
        /// Every member reads and writes through this object, and Deserialize replaces the whole
        /// object.
        /// </summary>
        private State _State;

        /// <summary>
        /// The setter raises OnMoneyChanged with the difference rather than the new total, before
        /// storing it: going from 100 to 150 reports 50.
        /// </summary>
        public Currency Money
        {
            get => _State.Money;
            set
            {
                var moneyChange = value - Money;
                OnMoneyChanged?.Invoke(this, new MoneyChanged(moneyChange));
                _State.Money = value;
            }
        }

        public Currency TotalEarnedMoneyInSeason => _State.TotalEarnedInSeason;

        public Mass CaughtCrabsMassInSeason => _State.CaughtCrabsMassInSeason;

        public bool WasLoadedUsedInSeasonSummary { get; set; }

        /// <summary>
        /// Both totals keep growing until ResetSeasonStats; the first argument is added unchanged
        /// to the season earnings.
        /// </summary>
        public void RegisterCrabSold(Currency pricePerCrabMass, Mass processedCrabsMass)
        {
            _State.TotalEarnedInSeason += pricePerCrabMass;
            _State.CaughtCrabsMassInSeason += processedCrabsMass;
        }

        public void ResetSeasonStats()
        {
            _State.TotalEarnedInSeason = Currency.FromUnitedStatesDollars(0);
            _State.CaughtCrabsMassInSeason = Mass.FromKilograms(0);
        }

        internal Game(Settings settings, FinesOffice finesOffice)
        {
            _Settings = settings;
            _FinesOffice = finesOffice;

            _State = new State
            {
                Money = new Currency(_Settings.Default.Money)
            };
        }

        #region Initialization&Disposal
        void IInitializable.Initialize()
        {
            SaveSystem.Register(this);

            // Runs on every Initialize, so season stats start at zero; a later Deserialize
            // overwrites them with the saved values.
            ResetSeasonStats();

            // Add money when debug log command was used
            _DebuggerSettings.GetMoney += GetMoney;
        }

        void IDisposable.Dispose()
        {
            SaveSystem.Unregister(this);
            _DebuggerSettings.GetMoney -= GetMoney;
        }
        #endregion

        #region Saving
        Type ISaveable.SerializationType => typeof(State);

        byte[] ISaveable.Serialize()
        {
            // The fines office's bytes go inside this state and are restored from it in
            // Deserialize.
            _State.Fines = ((ISaveable)_FinesOffice).Serialize();

            return SaveSystem.Serialize(_State);
        }

        void ISaveable.Deserialize(byte[] bytes)
        {
            _State = SaveSystem.Deserialize<State>(bytes);

            ((ISaveable)_FinesOffice).Deserialize(_State.Fines);

            // Stays true after a load until other code resets it through the public setter.
            WasLoadedUsedInSeasonSummary = true;
        }
        #endregion

        [Button]
        private void Editor_GetMoney(int value) => Money += Currency.FromUnitedStatesDollars(value);

        /// <summary>
        /// Both this handler and Editor_GetMoney go through the Money setter, so each grant raises
        /// OnMoneyChanged with the added dollar amount.
        /// </summary>
        private void GetMoney(object sender, int args) => Money += Currency.FromUnitedStatesDollars(args);
    }
}
