/*
 * Jumps game time to a given date behind a loading screen, ignoring new requests until the
 * screen's callback has run. The callback sets the date, hides the loading screen and releases the
 * lock.
 */
using System;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.GameData;
using Sellaro.DeadliestCatch.GameData.Calendar;
using static Sellaro.DeadliestCatch.UserInterface.External.Messages;
using Sellaro.DeadliestCatch.UserInterface.Windows;
using Sellaro.Messages;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.RewindTime
{
    public sealed class RewindTime : MonoBehaviour
    {
        [SerializeField] private RestTimeSettings _RestTimeSettings;

        [Inject] private IGameDateTimeManagement _GameDateTime;

        //    Private members
        private bool _LockMessageSending;

        [UsedImplicitly]
        public void RewindTimeWithLoadingScreen(DateTime rewindToDate)
        {
            // Guards against stacking loading screens while one rewind is still pending.
            if (_LockMessageSending is true) return;

            MessageDispatcher.Signal(new ShowLoadingScreen { Properties = new LoadingScreenProperties(true, () =>
            {
                _GameDateTime.Current = rewindToDate;
                MessageDispatcher.Signal(new HideLoadingScreen(), this);
                _LockMessageSending = false;
            })}, this);

            // Cleared inside the loading screen callback after the date has been set and the hide
            // message sent.
            _LockMessageSending = true;
        }
    }
}
