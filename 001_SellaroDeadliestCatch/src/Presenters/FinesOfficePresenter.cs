/*
 * Shows the fines office window and handles its season-completion request. ShowFinesOfficeWindow
 * sends a show message whose properties hold the unpaid total, the player's money, one view model
 * per unpaid fine, and callbacks for leaving, paying all fines and completing the season. If
 * completion is requested while the season is running, RestTime is asked to rewind to the season's
 * end date and a flag is set. The next DateTimeMoved event clears the flag and completes the
 * season. That handler is subscribed only while the component is enabled, so completion waits for
 * the date to actually move.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.GameData.Calendar;
using Sellaro.DeadliestCatch.GameData.CareerMode;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.GameData.Violations;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.RestTime;
using Sellaro.DeadliestCatch.Gameplay.Services;
using Sellaro.DeadliestCatch.Structure;
using Sellaro.DeadliestCatch.UserInterface.Windows;
using Sellaro.Messages;
using UnityEngine;
using UnityEngine.Events;
using Zenject;

namespace Sellaro.DeadliestCatch.Presenters
{
    public sealed class FinesOfficePresenter : MonoBehaviour, IMessageSender
    {
        #region Internal

        [SerializeField] private UnityEvent _OnInteractionExit;

        #endregion

        #region External

        [Inject] private Game _Game;
        [Inject] private IFinesService _FinesService;
        [Inject] private ViolationsDatabase _ViolationsDatabase;
        [Inject] private InitialValues _InitialValues;
        [Inject] private RestTime _RestTime;
        [Inject] private ISeasonManagement _SeasonManagement;
        [Inject] private CalendarFacade _GameDateTime;
        [Inject] private PlayerProfileManager _PlayerProfile;

        #endregion

        /// <summary>
        /// Marks a season completion that is waiting for the rewind; OnDateTimeMoved acts on it
        /// once and then clears it.
        /// </summary>
        private bool _WasSeasonCompleted;

        public void ShowFinesOfficeWindow()
        {
            var message = this.Allocate<FinesWindow.ShowMessage>();
            // The pay-all flag is true only when money covers the unpaid total and that total is
            // above zero. With 0 dollars owed it stays false however much money the player has.
            // The last argument is false during the tutorial.
            message.Properties = new FinesWindowProperties(
                string.Empty,
                _FinesService.TotalUnpaidAmount.GetValue(),
                _Game.Money.GetValue(),
                GetAllFineViewModels(),
                _OnInteractionExit.Invoke,
                _FinesService.PayAllFines,
                _Game.Money >= _FinesService.TotalUnpaidAmount && _FinesService.TotalUnpaidAmount
                                .TotalUnitedStatesDollars >
                0,
                RequestSeasonCompletion,
                !_InitialValues.IsTutorial);
            this.Signal(message);
        }

        public List<FinesOfficeEntry.ViewModel> GetAllFineViewModels()
        {
            List<FinesOfficeEntry.ViewModel> _Result = new List<FinesOfficeEntry.ViewModel>();
            // Counts only the entries actually added, so Ids run 1, 2, 3… across all unpaid fines
            // of every violation, in dictionary iteration order.
            int _BiggerThanZeroId = 0;
            // Each key is a violation id looked up in the database for name and description, and
            // each value is the list of fine records for that violation; paid records are skipped.
            foreach (var _ViolationData in _FinesService.Violations)
            {
                var _Violation = _ViolationsDatabase[_ViolationData.Key];
                foreach (var _Data in _ViolationData.Value)
                {
                    if (!_Data.IsPaid)
                    {
                        // Amount is fixed at 1, so FormattedTotalCost equals the single fine's
                        // dollar cost, e.g. a 250-dollar fine formats as 250 × 1.
                        FinesOfficeEntry.ViewModel _Model = new FinesOfficeEntry.ViewModel
                        {
                            Name = _Violation.Name,
                            Details = _Violation.Description,
                            Amount = 1,
                            Cost = (float) _Data.Amount.TotalUnitedStatesDollars,
                            Id = _BiggerThanZeroId + 1,
                        };
                        _Model.FormattedTotalCost =
                            Currency.FormatCurrencyToString(new Currency(_Model.Cost * _Model.Amount));
                        _Result.Add(_Model);
                        _BiggerThanZeroId++;
                    }
                }
            }

            return _Result;
        }

        private void OnEnable()
        {
            _GameDateTime.DateTimeMoved += OnDateTimeMoved;
        }

        private void OnDisable()
        {
            _GameDateTime.DateTimeMoved -= OnDateTimeMoved;
        }

        /// <summary>
        /// Every date move reaches this handler, but only one that follows a deferred completion
        /// request has any effect.
        /// </summary>
        private void OnDateTimeMoved(object sender, CalendarFacade.DateTimeMovedArgs args)
        {
            if (_WasSeasonCompleted)
            {
                _WasSeasonCompleted = false;
                CompleteSeason();
            }
        }

        /// <summary>
        /// A running season is completed only after the rewind moves the calendar. Otherwise the
        /// season completes at once, and any pending flag is cleared so a later date move cannot
        /// complete it a second time.
        /// </summary>
        private void RequestSeasonCompletion()
        {
            if (_SeasonManagement.IsRunning)
            {
                _WasSeasonCompleted = true;
                _RestTime.RewindTimeWithLoadingScreen(_SeasonManagement.EndDateTime);
            }
            else
            {
                _WasSeasonCompleted = false;
                CompleteSeason();
            }
        }

        private void CompleteSeason()
        {
            // The player profile is notified before the season manager completes the season.
            _PlayerProfile.OnSeasonCompleted();
            _SeasonManagement.CompleteSeason();
        }
    }
}
