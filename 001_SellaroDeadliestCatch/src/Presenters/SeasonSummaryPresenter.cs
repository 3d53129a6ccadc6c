/*
 * Turns season lifecycle events from ISeasonManagement into two notices. A season-end message box
 * appears when the season ends while CrabVessel is the current scene. A new-season signal is sent
 * once per season after a scene load lands in DutchHarbour. Start subscribes to the season events
 * and the scene manager's OnAfter list, and OnDestroy removes the same handlers. Season completion
 * resets the season stats of Game and FinesOffice along with the local flags, so the next season
 * can show its notice again.
 */
using System.Collections.Generic;
using Sellaro.DeadliestCatch.GameData.Calendar;
using Sellaro.DeadliestCatch.Gameplay.Services;
using Sellaro.DeadliestCatch.Structure;
using Sellaro.DeadliestCatch.Systems.SceneLoading;
using static Sellaro.DeadliestCatch.UserInterface.External.Messages;
using Sellaro.DeadliestCatch.UserInterface.Windows;
using Sellaro.Messages;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Presenters
{
    
    /// <summary>
    /// Current logic assumes that only gameplay scene may hold the moment in which current season ends 
    /// </summary>
    public sealed class SeasonSummaryPresenter : MonoBehaviour
    {
        [Inject]
        Structure.Game _Game;

        [Inject]
        FinesOffice _FinesOffice;
        
        [Inject]
        ISeasonManagement _SeasonManagement;
        
        [Inject]
        DeadliestCatchSceneManager _SceneManager;

        bool _SeasonEnded;
        bool _AlreadyShown;
        /// <summary>
        /// _SeasonStarted and _StartedAlreadyShown together limit the new-season notice to one
        /// showing per started season.
        /// </summary>
        bool _SeasonStarted;
        bool _StartedAlreadyShown;
        
        /// <summary>
        /// Keys passed to MessageBoxProperties for header, body and button text.
        /// </summary>
        const string _EndSeasonHeader = "UI/UI_SEASON_END_MESSAGE_BOX_HEADER";
        const string _EndSeasonInfo = "UI/UI_SEASON_END_MESSAGE_BOX_INFO";
        const string _Confirm = "UI/UI_BUTTON_OK";

      #region UnityMethods

        void Start()
        {
            _SeasonManagement.SeasonStarted += OnSeasonStarted;
            
            // A season already running when this component starts is counted as started, even if
            // its SeasonStarted was raised before the subscription above.
            if (_SeasonManagement.IsRunning)
            {
                OnSeasonStarted(this, new Season.StartedArgs(_SeasonManagement.StartDateTime, _SeasonManagement.Duration));
            }
            
            _SeasonManagement.SeasonEnded += OnSeasonEnded;
            
            _SeasonManagement.SeasonCompleted += OnSeasonCompleted;

            _SceneManager.OnAfter.AddListener(CheckIfSeasonStarted);
        }

        void OnDestroy()
        {
            _SeasonManagement.SeasonStarted -= OnSeasonStarted;
            
            _SeasonManagement.SeasonEnded -= OnSeasonEnded;
            
            _SeasonManagement.SeasonCompleted -= OnSeasonCompleted;

            _SceneManager.OnAfter.RemoveListener(CheckIfSeasonStarted);
        }
        
#endregion

        void OnSeasonStarted(object sender, Season.StartedArgs args)
        {
            _SeasonStarted = true;
        }
        
        void OnSeasonEnded(object sender, Season.EndedArgs args)
        {
            _SeasonEnded = true;
            
            // Outside CrabVessel the end is only recorded in _SeasonEnded; no box is shown.
            var currentScene = DeadliestCatchSceneManager.CurrentScene;

            if (currentScene == DeadliestCatchSceneManager.Scenes.CrabVessel)
            {
                RequestSeasonEndMessageBox();
            }
        }

        void OnSeasonCompleted(object sender, Season.CompletedArgs args)
        {
            // Game and fines office season stats are cleared before the local flags. Dropping both
            // start flags lets the next season show its notice.
            _Game.ResetSeasonStats();
            _FinesOffice.ResetSeasonStats();
            ResetStats();
            _SeasonStarted = false;
            _StartedAlreadyShown = false;
        }

        void RequestSeasonEndMessageBox()
        {
            var message = MessageDispatcher.Allocate<ShowMessageBox>();
            
            message.Properties = new MessageBoxProperties(
            _EndSeasonHeader,
            _EndSeasonInfo,
            _Confirm,
            null);
            
            MessageDispatcher.Signal(message, this);
        }

        void RequestSeasonSummary()
        {
            // The flags hold true during the CompleteSeason call and are cleared by ResetStats
            // right after it.
            _SeasonEnded = true;
            _AlreadyShown = true;

            _SeasonManagement.CompleteSeason();

            ResetStats();
        }

        void ResetStats()
        {
            _SeasonEnded = false;
            _AlreadyShown = false;
            // Clearing this flag lets CheckIfSeasonStarted show the new-season notice again.
            _Game.WasLoadedUsedInSeasonSummary = false;
        }
        
        /// <summary>
        /// Runs as an OnAfter listener of the scene manager. It performs a single check and then
        /// yields one value. The signal is sent only when a season has started, its notice has not
        /// been shown, the current scene is DutchHarbour, and WasLoadedUsedInSeasonSummary is
        /// false; any one failing skips it until a later load.
        /// </summary>
        IEnumerator<float> CheckIfSeasonStarted()
        {
            if (_SeasonStarted && !_StartedAlreadyShown && DeadliestCatchSceneManager.CurrentScene == DeadliestCatchSceneManager.Scenes.DutchHarbour && !_Game.WasLoadedUsedInSeasonSummary)
            {
                _StartedAlreadyShown = true;
                MessageDispatcher.Signal(MessageDispatcher.Allocate<ShowNewSeason>(), this);
            }

            yield return 0.0f;
        }
    }
}
