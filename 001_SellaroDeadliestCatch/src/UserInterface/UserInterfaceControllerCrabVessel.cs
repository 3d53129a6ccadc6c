/*
 * Specialises the UI controller for the crab vessel. Start builds the frame, raises
 * _OnEnableInvoke, hands the frame to the HideUIComponent and shows the standing panels. Update
 * runs the base visibility and cancel logic, then the world-map and tablet input handlers. The
 * remaining methods are message slots, most turning one show or hide message into a single
 * OpenWindow, CloseWindow, ShowPanel or HidePanel call on the frame by string id, passing along
 * the message's properties where it has them. OnEnable signals EnableMessage after registering
 * with the dispatcher, and OnDisable signals DisableMessage before unregistering.
 */
using JetBrains.Annotations;
using static Sellaro.DeadliestCatch.Gameplay.Tablet;
using Sellaro.DeadliestCatch.UserInterface;
using static Sellaro.DeadliestCatch.UserInterface.External.Messages;
using Sellaro.DeadliestCatch.UserInterface.Panels;
using Sellaro.DeadliestCatch.UserInterface.Windows;
using Sellaro.Messages;
using System;
using UnityEngine;

namespace Sellaro.DeadliestCatch.UserInterface
{
public class UserInterfaceControllerCrabVessel : UserInterfaceController
{
    #region Invokers

    [SerializeField] private HideUIComponent _HideUiComponent;

    #endregion

    #region Unity Events

    private void Start()
    {
        // The frame must exist before the HideUIComponent receives it and before panels are shown
        // by id.
        _UIFrame = _UISettings.CreateUIInstance();

        _OnEnableInvoke?.Invoke();
        
        _HideUiComponent.SetUIFrame(_UIFrame);

        // Panels shown from the start, addressed by their frame ids.
        _UIFrame.ShowPanel("ControlsPanel");
        _UIFrame.ShowPanel("NotificationPanel");
        _UIFrame.ShowPanel("StoryMissionPanel");
        
        _UIFrame.ShowPanel("CrewManagementPanel");
    }

    private void OnEnable()
    {
        MessageDispatcher.Register(this);

        // Allocated from the dispatcher and signalled after registering. Start has not run yet, so
        // listeners get a controller whose frame is still null.
        var enableMessage = MessageDispatcher.Allocate<EnableMessage>();
        enableMessage.Controller = this;
        this.Signal(enableMessage);
    }

    protected override void Update()
    {
        // base.Update handles cancel first: a map it hides has its flag cleared, so the map
        // handler's cancel check below finds nothing to do. The tablet is locked in the base list,
        // so its cancel is handled only in HandleTabletWindowInput.
        base.Update();

        HandleWorldMapWindowInput();

        HandleTabletWindowInput();
    }

    private void OnDisable()
    {
        // Signalled while still registered, then unregistered, mirroring OnEnable.
        this.Signal<DisableMessage>();

        MessageDispatcher.Unregister(this);
    }

    #endregion

    #region Invoked Messages

    [Serializable]
    public sealed class EnableMessage
    {
        /// <summary>
        /// Carries this controller to whoever receives the message.
        /// </summary>
        public UserInterfaceController Controller;
    }

    [Serializable]
    public sealed class DisableMessage { }

    [UsedImplicitly]
    [MessageSlot(Cache = 0)]
    private void ShowTabletWindow(ShowTabletWindow message)
    {
        // Unlike the input path, this opens the tablet even when another window is current; _State
        // is set so Update skips the generic visible event.
        _UIFrame.OpenWindow<TabletWindowProperties>(nameof(TabletWindow), new TabletWindowProperties(Screens.Home));

        _OnTabletVisible?.Invoke();

        _State = true;
    }

    [UsedImplicitly]
    [MessageSlot(Cache = 0)]
    private void ShowEquipmentContainerWindow(StorageContainerWindow.ShowMessage message)
    {
        // Passes the message's properties straight to the frame.
        _UIFrame.OpenWindow<StorageContainerProperties>(nameof(StorageContainerWindow), message.Properties);
    }

    [UsedImplicitly]
    [MessageSlot(Cache = 0)]
    private void ShowMessageBoxWindow(ShowMessageBox message)
    {
        // MessageBoxWindow is a locked type, so Update's cancel leaves it open.
        _UIFrame.OpenWindow(nameof(MessageBoxWindow), message.Properties);
    }

    [UsedImplicitly]
    [MessageSlot(Cache = 0)]
    private void ShowGameSettingsWindow(GameSettingsWindow.ShowMessage message)
    {
        // The settings window is also locked against generic cancel.
        _UIFrame.OpenWindow(nameof(GameSettingsWindow));
    }

    [MessageSlot(Cache = 0)]
    private void ShowLoadGame(LoadGameWindow.ShowMessage message)
    {
        _UIFrame.OpenWindow(nameof(LoadGameWindow));
    }

    [MessageSlot(Cache = 0)]
    private void ShowLoadGame(SaveGameWindow.ShowMessage message)
    {
        _UIFrame.OpenWindow(nameof(SaveGameWindow));
    }

    [UsedImplicitly]
    [MessageSlot(Cache = 0)]
    private void ShowActionPanel(ActionPanel.ShowMessage message)
    {
        // Panel ids here come from nameof on the panel class. Where a literal id is used instead,
        // as for the resources and sorting panels, it differs from the class name.
        _UIFrame.ShowPanel(nameof(ActionPanel), message.Properties);
    }

    [UsedImplicitly]
    [MessageSlot(Cache = 0)]
    private void HideActionPanel(ActionPanel.HideMessage message)
    {
        _UIFrame.HidePanel(nameof(ActionPanel));
    }

    [UsedImplicitly]
    [MessageSlot(Cache = 0)]
    private void ShowFadeOutPanel(ShowFadeOutPanel message)
    {
        _UIFrame.ShowPanel(nameof(FadeOutPanel));
    }

    [UsedImplicitly]
    [MessageSlot(Cache = 0)]
    private void HideFadeOutPanel(HideFadeOutPanel message)
    {
        _UIFrame.HidePanel(nameof(FadeOutPanel));
    }

    [UsedImplicitly]
    [MessageSlot(Cache = 0)]
    private void ShowDescriptionPanel(DescriptionPanel.ShowMessage message)
    {
        _UIFrame.ShowPanel(nameof(DescriptionPanel), message.Properties);
    }

    [UsedImplicitly]
    [MessageSlot(Cache = 0)]
    private void HideDescriptionPanel(DescriptionPanel.HideMessage message)
    {
        _UIFrame.HidePanel(nameof(DescriptionPanel));
    }

    [UsedImplicitly]
    [MessageSlot(Cache = 0)]
    private void ShowStoryMissionPanel(StoryMissionPanel.ShowMessage message)
    {
        _UIFrame.ShowPanel(nameof(StoryMissionPanel));
    }

    [UsedImplicitly]
    [MessageSlot(Cache = 0)]
    private void HideStoryMissionPanel(StoryMissionPanel.HideMessage message)
    {
        _UIFrame.HidePanel(nameof(StoryMissionPanel));
    }

    [UsedImplicitly]
    [MessageSlot(Cache = 0)]
    private void ShowCrabPotPullingPanel(CrabPotPullingPanel.ShowMessage message)
    {
        _UIFrame.ShowPanel(nameof(CrabPotPullingPanel), message.Properties);
    }

    [UsedImplicitly]
    [MessageSlot(Cache = 0)]
    private void HideCrabPotPullingPanel(CrabPotPullingPanel.HideMessage message)
    {
        _UIFrame.HidePanel(nameof(CrabPotPullingPanel));
    }

    [UsedImplicitly]
    [MessageSlot(Cache = 0)]
    private void ShowSubMiniGameAttachPanel(SubMiniGameAttachPanel.ShowMessage message)
    {
        // Shown without properties, unlike the action and pot-pulling panels.
        _UIFrame.ShowPanel(nameof(SubMiniGameAttachPanel));
    }

    [UsedImplicitly]
    [MessageSlot(Cache = 0)]
    private void HideSubMiniGameAttachPanel(SubMiniGameAttachPanel.HideMessage message)
    {
        _UIFrame.HidePanel(nameof(SubMiniGameAttachPanel));
    }

    [UsedImplicitly]
    [MessageSlot(Cache = 0)]
    private void ShowResourcesPanel(ResourcesPanel.ShowMessage message)
    {
        // The id differs from the ResourcesPanel class that owns the message.
        _UIFrame.ShowPanel("VesselResourcePanel");
    }

    [MessageSlot(Cache = 0)]
    private void ShowPauseMenuWindow(ShowPauseMenuWindow message)
    {
        // Opened and closed by a literal id.
        _UIFrame.OpenWindow("PauseMenu");
    }

    [MessageSlot(Cache = 0)]
    private void HidePauseMenuWindow(HidePauseMenuWindow message)
    {
        _UIFrame.CloseWindow("PauseMenu");
    }

    [MessageSlot(Cache = 0)]
    private void ShowRestTimeWindow(RestTimeWindow.ShowMessage message)
    {
        // A null message yields null properties here instead of an exception.
        _UIFrame.OpenWindow<RestTimeProperties>(nameof(RestTimeWindow), message?.Properties);
    }

    [MessageSlot(Cache = 0)]
    private void ShowWorldMapWindow(WorldMapWindow.ShowMessage message)
    {
        _UIFrame.OpenWindow(nameof(WorldMapWindow));
        // The flag lets the base map handler toggle this window closed and lets Update hide it on
        // cancel.
        _IsWorldMapActive = true;
    }

    [MessageSlot(Cache = 0)]
    private void HideWorldMapWindow(WorldMapWindow.HideMessage message)
    {
        _UIFrame.CloseWindow(nameof(WorldMapWindow));
        _IsWorldMapActive = false;
    }

    [MessageSlot(Cache = 0)]
    private void ShowGuidebookWindow(GuidebookWindow.ShowMessage message)
    {
        // This slot takes the message type that the base ShowGuidebookWindow signals; the flag
        // drives the base close checks.
        _UIFrame.OpenWindow(nameof(GuidebookWindow));
        _IsGuidebookActive = true;
    }

    [MessageSlot(Cache = 0)]
    private void HideGuidebookWindow(GuidebookWindow.HideMessage message)
    {
        _UIFrame.CloseWindow(nameof(GuidebookWindow));
        _IsGuidebookActive = false;
    }

    [MessageSlot(Cache = 0)]
    private void ShowRadarPanel(RadarPanel.ShowMessage message)
    {
        _UIFrame.ShowPanel(nameof(RadarPanel));
    }

    [MessageSlot(Cache = 0)]
    private void ShowCrabsSortingPanel(CrabsSortingPanel.ShowMessage message)
    {
        // The frame id differs from the CrabsSortingPanel class name.
        _UIFrame.ShowPanel("SortingCrabsPanel", message.Properties);
    }

    [MessageSlot(Cache = 0)]
    private void HideCrabsSortingPanel(CrabsSortingPanel.HideMessage message)
    {
        _UIFrame.HidePanel("SortingCrabsPanel");
    }

    [MessageSlot(Cache = 0)]
    private void ShowNotificationPanel(ShowNotificationPanel message)
    {
        _UIFrame.ShowPanel(nameof(NotificationPanel), message.Properties);
    }

    [MessageSlot(Cache = 0)]
    private void HideNotificationPanel(HideNotificationPanel message)
    {
        _UIFrame.HidePanel(nameof(NotificationPanel));
    }

    [MessageSlot(Cache = 0)]
    private void ShowComingSoonTooltipPanel(ShowComingSoonTooltipPanel message)
    {
        // The properties receive the frame's UI camera before the panel is shown.
        message.Properties.TargetCamera = _UIFrame.UICamera;

        _UIFrame.ShowPanel("ComingSoonTooltipPanel", message?.Properties);
    }

    [MessageSlot(Cache = 0)]
    private void HideComingSoonTooltipPanel(HideComingSoonTooltipPanel message)
    {
        // A hide that arrives before Start has created the frame does nothing.
        if(_UIFrame != null)
        {
            _UIFrame.HidePanel("ComingSoonTooltipPanel");
        }
    }

    [MessageSlot(Cache = 0)]
    private void ShowFastTravelPopup(ShowFastTravelPopup message)
    {
        // FastTravelPopupWindow is locked in the base list, so generic cancel leaves it open;
        // HideFastTravelPopup closes it.
        _UIFrame.OpenWindow(nameof(FastTravelPopupWindow), message.Properties);
    }

    [MessageSlot(Cache = 0)]
    private void HideFastTravelPopup(HideFastTravelPopup message)
    {
        _UIFrame.CloseWindow(nameof(FastTravelPopupWindow));
    }

    [MessageSlot(Cache = 0)]
    private void ShowStoryInformationWindow(StoryInformationWindow.ShowMessage message)
    {
        // Locked in the base list as well, so generic cancel leaves it open.
        _UIFrame.OpenWindow(nameof(StoryInformationWindow), message.Properties);
    }

    [MessageSlot(Cache = 0)]
    private void HideStoryInformationWindow(HideFastTravelPopup message)
    {
        _UIFrame.CloseWindow(nameof(StoryInformationWindow));
    }

    [MessageSlot(Cache = 0)]
    private void ShowStoryInformationImageWindow(StoryInformationImageWindow.ShowMessage message)
    {
        _UIFrame.OpenWindow(nameof(StoryInformationImageWindow), message.Properties);
    }

    [MessageSlot(Cache = 0)]
    private void ShowBottleMessageWindow(BottleMessageWindow.ShowMessage message)
    {
        // BottleMessageWindow is also locked against generic cancel.
        _UIFrame.OpenWindow(nameof(BottleMessageWindow), message.Properties);
    }

    #endregion
}
}
