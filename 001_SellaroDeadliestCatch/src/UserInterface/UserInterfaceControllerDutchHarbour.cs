/*
 * Drives the in-game interface for the harbour scene. Start creates the UI frame, passes it to the
 * HideUIComponent, fires the inherited enable callback and shows the controls, notification and
 * story mission panels. OnEnable registers the object with MessageDispatcher so that each
 * [MessageSlot] method runs when its message is signalled. Each slot opens, closes, shows or hides
 * a window or panel by string id, and passes the message's properties where the window takes them.
 * Update runs the base update, then handles world map and tablet input, and some show/hide pairs
 * track open state in inherited flags.
 */
using JetBrains.Annotations;
using static Sellaro.DeadliestCatch.UserInterface.External.Messages;
using Sellaro.DeadliestCatch.UserInterface.Windows;
using Sellaro.Messages;
using UnityEngine;

namespace Sellaro.DeadliestCatch.UserInterface
{
    public class UserInterfaceControllerDutchHarbour : UserInterfaceController
    {
        [SerializeField] private HideUIComponent _HideUiComponent = default;

        private static bool _FirstTime = true;

        void Start()
        {
            // OnEnable, which Unity calls before Start, has already registered the slots, so
            // messages can arrive before this frame exists.
            _UIFrame = _UISettings.CreateUIInstance();

            _HideUiComponent.SetUIFrame(_UIFrame);

            _OnEnableInvoke?.Invoke();
            
            // These three panels are shown at every scene start without waiting for a message.
            _UIFrame.ShowPanel("ControlsPanel");
            _UIFrame.ShowPanel("NotificationPanel");
            _UIFrame.ShowPanel("StoryMissionPanel");
        }

        void OnEnable()
        {
            MessageDispatcher.Register(this);
        }

        protected override void Update()
        {
            // Base logic runs first each frame, then world map input is handled before tablet
            // input.
            base.Update();
            
            HandleWorldMapWindowInput();
            HandleTabletWindowInput();
        }

        void OnDisable()
        {
            // Unregistering on disable stops the slots from running while the object is inactive,
            // and a later OnEnable registers them again.
            MessageDispatcher.Unregister(this);
        }

        [MessageSlot, UsedImplicitly]
        void ShowTabletWindow(ShowTabletWindow message)
        {
            // The tablet always opens on its Home screen, and _State is set true only after the
            // visible callback has run.
            _UIFrame.OpenWindow<TabletWindowProperties>("TabletWindow", new TabletWindowProperties(Gameplay.Tablet.Screens.Home));
            _OnTabletVisible?.Invoke();
            _State = true;
        }

        [MessageSlot] void ShowGuidebookWindow(GuidebookWindow.ShowMessage message)
        {
            _UIFrame.OpenWindow("GuidebookWindow");
            // _IsGuidebookActive is set here and cleared in HideGuidebookWindow, so it follows the
            // window as it is opened and closed through these two slots.
            _IsGuidebookActive = true;
        }

        [MessageSlot] void HideGuidebookWindow(GuidebookWindow.HideMessage message)
        {
            _UIFrame.CloseWindow("GuidebookWindow");
            _IsGuidebookActive = false;
        }

        [MessageSlot] void ShowMessageBoxWindow(ShowMessageBox message)
        {
            _UIFrame.OpenWindow<MessageBoxProperties>("MessageBoxWindow", message.Properties);
        }

        [MessageSlot] void ShowPauseMenuWindow(ShowPauseMenuWindow message)
        {
            _UIFrame.OpenWindow("PauseMenu");
        }

        [MessageSlot] void HidePauseMenuWindow(HidePauseMenuWindow message)
        {
            _UIFrame.CloseWindow("PauseMenu");
        }

        [MessageSlot, UsedImplicitly]
        void ShowGameSettingsWindow(GameSettingsWindow.ShowMessage message)
        {
            _UIFrame.OpenWindow("GameSettingsWindow");
        }

        [MessageSlot] void ShowRestTimeWindow(RestTimeWindow.ShowMessage message)
        {
            _UIFrame.OpenWindow<RestTimeProperties>("RestTimeWindow", message?.Properties);
        }

        [MessageSlot] void ShowWorldMapWindow(WorldMapWindow.ShowMessage message)
        {
            _UIFrame.OpenWindow("WorldMapWindow");
            // Like the guidebook pair, this sets _IsWorldMapActive and HideWorldMapWindow clears
            // it.
            _IsWorldMapActive = true;
        }

        [MessageSlot] void HideWorldMapWindow(WorldMapWindow.HideMessage message)
        {
            _UIFrame.CloseWindow("WorldMapWindow");
            _IsWorldMapActive = false;
        }

        [MessageSlot] void ShowHireCrewWindow(HireCrewWindow.ShowMessage message)
        {
            _UIFrame.OpenWindow<HireCrewWindowProperties>("HireCrewWindow", message.Properties);
        }

        [MessageSlot] void ShowShop(ShopWindow.ShowMessage message)
        {
            // The frame's UI camera is set on the shop properties before the window opens, so the
            // window receives properties already bound to that camera.
            message?.Properties.SetCamera(_UIFrame.UICamera);

            _UIFrame.OpenWindow<ShopProperties>("ShopWindow", message?.Properties);
        }

        [MessageSlot] void ShowProcessingFactory(ProcessingFactoryWindow.ShowMessage message)
        {
            _UIFrame.OpenWindow<ProcessingFactoryProperties>("ProcessingFactoryWindow", message?.Properties);
        }

        [MessageSlot] void ShowGasStation(GasStationWindow.ShowMessage message)
        {
            _UIFrame.OpenWindow<GasStationProperties>("GasStationWindow", message?.Properties);
        }

        [MessageSlot] void ShowLoadGame(LoadGameWindow.ShowMessage message)
        {
            _UIFrame.OpenWindow("LoadGameWindow");
        }

        /// <summary>
        /// This handler shares its name with the load handler but takes SaveGameWindow.ShowMessage
        /// and opens SaveGameWindow.
        /// </summary>
        [MessageSlot] void ShowLoadGame(SaveGameWindow.ShowMessage message)
        {
            _UIFrame.OpenWindow("SaveGameWindow");
        }

        [MessageSlot] void ShowResourcesPanel(ResourcesPanel.ShowMessage message)
        {
            // The resources message shows a panel with the id "VesselResourcePanel", which differs
            // from the message's type name.
            _UIFrame.ShowPanel("VesselResourcePanel");
        }

        [MessageSlot] void ShowFinesOfficeWindow(FinesWindow.ShowMessage message)
        {
            _UIFrame.OpenWindow<FinesWindowProperties>("FinesOfficeWindow", message.Properties);
        }

        [MessageSlot] void ShowUpgradesWindow(UpgradesWindow.ShowMessage message)
        {
            _UIFrame.OpenWindow<UpgradesWindowProperties>("UpgradesWindow", message.Properties);
        }

        [MessageSlot] void ShowSkillsWindow(SkillsWindow.ShowMessage message)
        {
            _UIFrame.OpenWindow<SkillsWindowProperties>("SkillsWindow", message.Properties);
        }

        [MessageSlot] void ShowSeasonSummary(ShowSeasonSummary message)
        {
            _UIFrame.OpenWindow<SeasonSummaryWindowProperties>("SeasonSummaryWindow", message.Properties);
        }

        [MessageSlot] void ShowDemoSeasonSummary(ShowDemoSeasonSummary message)
        {
            // The demo summary reuses SeasonSummaryWindowProperties but opens the separate
            // "Demo-SeasonSummaryWindow" id.
            _UIFrame.OpenWindow<SeasonSummaryWindowProperties>("Demo-SeasonSummaryWindow", message.Properties);
        }

        [MessageSlot] void ShowNewSeason(ShowNewSeason message)
        {
            _UIFrame.OpenWindow("NewSeasonWindow");
        }

        [MessageSlot] void ShowComingSoonTooltipPanel(ShowComingSoonTooltipPanel message)
        {
            // The tooltip's TargetCamera is set to the frame's UI camera before the panel is shown
            // with those properties.
            message.Properties.TargetCamera = _UIFrame.UICamera;
            _UIFrame.ShowPanel<ComingSoonTooltipProperties>("ComingSoonTooltipPanel", message?.Properties);
        }

        [MessageSlot] void HideComingSoonTooltipPanel(HideComingSoonTooltipPanel message)
        {
            // The null check covers a hide message that arrives before Start has created _UIFrame.
            if (_UIFrame != null)
            {
                _UIFrame.HidePanel("ComingSoonTooltipPanel");
            }
        }
        
        [MessageSlot] void ShowNotificationPanel(ShowNotificationPanel message)
        {
            // Shows NotificationPanel with the message's properties; Start shows the same panel
            // without properties.
            _UIFrame.ShowPanel<Panels.NotificationPanelProperties>("NotificationPanel", message.Properties);
        }
        
        [MessageSlot] void HideNotificationPanel(HideNotificationPanel message)
        {
            _UIFrame.HidePanel("NotificationPanel");
        }

        [MessageSlot] void ShowFastTravelPopup(ShowFastTravelPopup message)
        {
            _UIFrame.OpenWindow<FastTravelPopupProperties>("FastTravelPopupWindow", message.Properties);
        }
        
        [MessageSlot] void HideFastTravelPopup(HideFastTravelPopup message)
        {
            _UIFrame.CloseWindow("FastTravelPopupWindow");
        }

        [MessageSlot]
        void ShowStoryInformationWindow(StoryInformationWindow.ShowMessage message)
        {
            _UIFrame.OpenWindow<StoryInformationWindowProperties>("StoryInformationWindow", message.Properties);
        }

        [MessageSlot]
        void HideStoryInformationWindow(HideFastTravelPopup message)
        {
            _UIFrame.CloseWindow("StoryInformationWindow");
        }
        
        [MessageSlot]
        void ShowStoryInformationImageWindow(StoryInformationImageWindow.ShowMessage message)
        {
            _UIFrame.OpenWindow<StoryInformationImageWindowProperties>("StoryInformationImageWindow", message.Properties);
        }

        [MessageSlot, UsedImplicitly]
        void ShowStoryMissionPanel(Panels.StoryMissionPanel.ShowMessage message)
        {
            // The story mission panel is shown without properties, both here and in Start.
            _UIFrame.ShowPanel("StoryMissionPanel");
        }
        
        [MessageSlot, UsedImplicitly]
        void HideStoryMissionPanel(Panels.StoryMissionPanel.HideMessage message)
        {
            _UIFrame.HidePanel("StoryMissionPanel");
        }
    }
}
