/*
 * Holds what a fines window displays and the callbacks it fires: a title, the fine total and the
 * player's money, a list of fine entry view models, two button-enable flags, and three actions.
 * The constructor takes plain doubles and wraps each in a Currency, so callers never build
 * Currency values themselves. Every value is exposed through a read-only getter. The entry list is
 * stored by reference, so later changes to the caller's list show through FineEntries.
 */
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;

namespace Sellaro.DeadliestCatch.UserInterface.Windows 
{
    [Serializable]
    public sealed class FinesWindowProperties : WindowProperties
    {
        /// <summary>
        /// FormerlySerializedAs lets Unity load data saved under the old unprefixed field name into
        /// this renamed field.
        /// </summary>
        [SerializeField]
        [FormerlySerializedAs("WindowName")]
        private string _WindowName;

        [SerializeField]
        [FormerlySerializedAs("TotalCost")]
        private Currency _TotalCost;

        [SerializeField]
        [FormerlySerializedAs("PlayerMoney")]
        private Currency _PlayerMoney;

        [SerializeField]
        [FormerlySerializedAs("FineEntries")]
        private List<FinesOfficeEntry.ViewModel> _FineEntries;

        [SerializeField]
        [FormerlySerializedAs("EnablePayButton")]
        private bool _EnablePayButton;

        /// <summary>
        /// Unlike the fields above, this one has no former name, so it loads only under its current
        /// name.
        /// </summary>
        [SerializeField]
        private bool _EnableSeasonFinishedButton;

        /// <summary>
        /// The callbacks can be assigned only in the constructor and cannot be reassigned later.
        /// </summary>
        public readonly Action OnInteractionExit;
        public readonly Action OnConfirmed;
        public readonly Action OnSeasonFinished;

        public string WindowName => _WindowName;
        public Currency TotalCost => _TotalCost;
        public Currency PlayerMoney => _PlayerMoney;
        public List<FinesOfficeEntry.ViewModel> FineEntries => _FineEntries;
        public bool EnablePayButton => _EnablePayButton;
        public bool EnableSeasonFinishedButton => _EnableSeasonFinishedButton;

        public FinesWindowProperties(
            string windowName,
            double totalCost,
            double playerMoney,
            List<FinesOfficeEntry.ViewModel> fineEntries,
            Action onInteractionExit,
            Action onConfirmed,
            bool enablePayButton,
            Action onSeasonFinished,
            bool enableSeasonFinishedButton)
        {
            _WindowName = windowName;
            _TotalCost = new Currency(totalCost);
            _PlayerMoney = new Currency(playerMoney);
            _FineEntries = fineEntries;
            _EnablePayButton = enablePayButton;
            _EnableSeasonFinishedButton = enableSeasonFinishedButton;
            // Adding to a field that is still unset yields just the passed delegate. A null
            // argument leaves the field null, so whoever invokes these must check for null.
            this.OnInteractionExit += onInteractionExit;
            this.OnConfirmed += onConfirmed;
            this.OnSeasonFinished += onSeasonFinished;
        }
    }
}
