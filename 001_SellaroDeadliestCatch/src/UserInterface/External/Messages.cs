/*
 * Groups the message types that other code signals to open and close user-interface windows, HUD
 * panels and season screens. Each type is either an empty marker or carries a single Properties
 * object. Most windows and panels have a show message paired with a hide message. Because all of
 * them are nested in one sealed class, callers reference them as Messages.X or import them with a
 * using static directive, as the presenters do.
 */
using System;
using Sellaro.DeadliestCatch.UserInterface.Panels;
using Sellaro.DeadliestCatch.UserInterface.Windows;

namespace Sellaro.DeadliestCatch.UserInterface.External
{
    public sealed class Messages
    {
        #region Windows

        [Serializable] public sealed class ShowTabletWindow {}
        
        /// <summary>
        /// Messages with a Properties field pass the receiver its setup data. For the empty marker
        /// types, the type alone selects the action.
        /// </summary>
        [Serializable] public sealed class ShowLoadingScreen           { public LoadingScreenProperties Properties; }
        [Serializable] public sealed class HideLoadingScreen           {}
        
        [Serializable] public sealed class ShowComingSoonTooltipPanel  { public ComingSoonTooltipProperties Properties; }
        [Serializable] public sealed class HideComingSoonTooltipPanel  {}
        
        [Serializable] public sealed class ShowPauseMenuWindow         {}
        [Serializable] public sealed class HidePauseMenuWindow         {}

        [Serializable] public sealed class ShowMessageBox              { public MessageBoxProperties Properties; }
        [Serializable] public sealed class HideMessageBox              {}

        [Serializable] public sealed class ShowFastTravelPopup         { public FastTravelPopupProperties Properties; }
        [Serializable] public sealed class HideFastTravelPopup         {}
        
        #endregion
        
        #region HUD Panels
        
        [Serializable] public sealed class ShowNotificationPanel       { public NotificationPanelProperties Properties; }
        [Serializable] public sealed class HideNotificationPanel       {}
        
        [Serializable] public sealed class ShowStoryMissionPanel       {}
        [Serializable] public sealed class HideStoryMissionPanel       {}
        
        [Serializable] public sealed class ShowFadeOutPanel            { public FadeOutPanelProperties Properties; }
        [Serializable] public sealed class HideFadeOutPanel            {}

        #endregion
        
        #region Star Crab

        /// <summary>
        /// Both summary messages take the same properties type, and neither has a matching hide
        /// message here.
        /// </summary>
        [Serializable] public sealed class ShowSeasonSummary           { public SeasonSummaryWindowProperties Properties; }
        [Serializable] public sealed class ShowDemoSeasonSummary       { public SeasonSummaryWindowProperties Properties; }
        [Serializable] public sealed class ShowNewSeason               {}

        #endregion
    }
}
