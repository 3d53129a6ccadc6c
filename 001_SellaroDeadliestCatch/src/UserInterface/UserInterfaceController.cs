/*
 * Maps player input and window state onto the UI frame. Start builds the frame from the serialized
 * UISettings. Update raises inspector UnityEvents once each time a window appears or the frame
 * empties, then lets cancel close the current window unless its type is locked. The protected
 * Handle...Input methods open and close the guidebook, tablet and world map, and the crab-vessel
 * subclass calls two of them after base.Update. Guidebook and map are shown and hidden by
 * signalling messages while _IsGuidebookActive and _IsWorldMapActive track them; the tablet is
 * opened on the frame directly.
 */
using Sellaro.DeadliestCatch.Systems.Input;
using static Sellaro.DeadliestCatch.UserInterface.External.Messages;
using Sellaro.DeadliestCatch.UserInterface.Panels;
using Sellaro.DeadliestCatch.UserInterface.Windows;
using Sellaro.Messages;
using Rewired;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using Zenject;
using Serialization =  UnityEngine.Serialization;
using Sellaro.DeadliestCatch.GameData.GameState;
using static Sellaro.DeadliestCatch.Gameplay.Tablet;

namespace Sellaro.DeadliestCatch.UserInterface
{
	public class UserInterfaceController : MonoBehaviour, IMessageSender
	{
		[SerializeField] private protected UISettings _UISettings;

		[SerializeField] private protected UnityEvent _OnEnableInvoke;

		/// <summary>
		/// Set and cleared together with the guidebook show and hide signals; Update reads it to
		/// pick the visible event and to hide the guidebook on cancel.
		/// </summary>
		[SerializeField] private protected bool _IsGuidebookActive;

		[SerializeField] private protected bool _IsWorldMapActive;

		[SerializeField] private protected bool _IsTabletActive;

		[SerializeField] [Serialization.FormerlySerializedAs("OnVisible")] private protected UnityEvent _OnVisible;
		[SerializeField] [Serialization.FormerlySerializedAs("OnInvisible")] private protected UnityEvent _OnInvisible;
		[SerializeField] [Serialization.FormerlySerializedAs("OnGuidebookVisible")] private protected UnityEvent _OnGuidebookVisible;
		[SerializeField] [Serialization.FormerlySerializedAs("OnMapVisible")] private protected UnityEvent _OnMapVisible;
		[SerializeField] private protected UnityEvent _OnTabletVisible;

		private protected GameInput _GameInput;

		/// <summary>
		/// True once a visible event has fired and _OnInvisible has not yet; keeps each event to
		/// one invocation per open and close. The tablet paths set it themselves, so the generic
		/// visible event is skipped for the tablet.
		/// </summary>
		private protected bool _State;

		private protected UIFrame _UIFrame;

		/// <summary>
		/// Window types that Update's cancel never closes, matched by exact runtime type.
		/// TabletWindow is listed, so the tablet closes through HandleTabletWindowInput instead.
		/// </summary>
		private readonly List<Type> _LockedScreens = new List<Type>()
		{
			typeof(MainMenuWindow),
			typeof(SeasonSummaryWindow),
			typeof(FastTravelPopupWindow),
			typeof(StoryInformationWindow),
			typeof(StoryInformationImageWindow),
			typeof(GameSettingsWindow),
			typeof(MessageBoxWindow),
			typeof(TabletWindow),
			typeof(BottleMessageWindow)
		};

		public bool IsAnyWindowOpen
		{
			get
			{
				// OnEnable runs before Start, so this can be queried while the frame is still
				// null.
				if(_UIFrame == null)
				{
					return false;
				}

				return _UIFrame.CurrentWindow != null;
			}
		}

		/// <summary>
		/// Reads the frame without a null check, so it needs Start to have run.
		/// </summary>
		public IWindow CurrentWindow => _UIFrame.CurrentWindow;

		[Inject]
		private GameStateManager _GameStateManager;
		
		[Inject]
		public void Construct(GameInput gameInput, DiContainer container)
		{
			_GameInput = gameInput;
			// Lets the container inject the serialized settings object too; Start later uses it to
			// create the frame.
			container.QueueForInject(_UISettings);
		}

		private void Start()
		{
			_UIFrame = _UISettings.CreateUIInstance();
		}

		private void OnEnable()
		{
			MessageDispatcher.Register(this);
		}

		private void OnDisable()
		{
			MessageDispatcher.Unregister(this);
		}

		protected virtual void Update()
		{
			// Example: a window present on frames 1 and 2 and gone on frame 3 raises one visible
			// event on frame 1 and _OnInvisible on frame 3. Guidebook and map events take priority
			// over the generic one.
			if (_UIFrame != null && _UIFrame.CurrentWindow != null)
			{
				if (_State == false)
				{
					if (_IsGuidebookActive)
					{
						_OnGuidebookVisible?.Invoke();
					}
					else if (_IsWorldMapActive)
					{
						_OnMapVisible?.Invoke();
					}
					else
					{
						_OnVisible.Invoke();
					}

					_State = true;
				}
			}
			else if (_State)
			{
				_OnInvisible.Invoke();
				_State = false;
			}


			// Cancel closes the current unlocked window; the guidebook and map hide signals go
			// first so their flags are false once the window closes.
			if (_GameInput.UICancelButtonDown 
				&& _UIFrame.CurrentWindow != null
				&& !_LockedScreens.Contains(_UIFrame.CurrentWindow.GetType()))
			{
				if(_IsGuidebookActive)
				{
					HideGuidebookWindow();
				}

				if(_IsWorldMapActive)
				{
					HideWorldMapWindow();
				}

				_UIFrame.CloseCurrentWindow();
			}
		}

		private void ShowGuidebookWindow()
		{
			this.Signal<GuidebookWindow.ShowMessage>();
			_IsGuidebookActive = true;
		}

		private void HideGuidebookWindow()
		{
			this.Signal<GuidebookWindow.HideMessage>();
			_IsGuidebookActive = false;
		}

		protected void HandleGuidebookWindowInput()
		{
			if (_GameInput.PlayerGuidebookButtonDown && _UIFrame.CurrentWindow == null)
			{
				ShowGuidebookWindow();
			}
			
			// Both close checks require the guidebook to be the current window, so they don't fire
			// while another window is current.
			if(_GameInput.CloseManualButtonDown && _IsGuidebookActive && _UIFrame.CurrentWindow != null
				&& _UIFrame.CurrentWindow.GetType() == typeof(GuidebookWindow))
			{
				HideGuidebookWindow();
			}

			if(_GameInput.UICancelButtonDown && _IsGuidebookActive && _UIFrame.CurrentWindow != null
				&& _UIFrame.CurrentWindow.GetType() == typeof(GuidebookWindow))
			{
				HideGuidebookWindow();
			}
		}
		protected void HandleTabletWindowInput()
		{
			// The guidebook button opens the tablet on Home only when no window is open; close
			// input is checked only when that button is not down.
			if(_GameInput.PlayerGuidebookButtonDown)
			{
				if(_UIFrame.CurrentWindow == null)
				{
					_UIFrame.OpenWindow<TabletWindowProperties>(nameof(TabletWindow), new TabletWindowProperties(Screens.Home));

					_OnTabletVisible?.Invoke();

					_State = true;
				}
			}
			else
			{
				if(_GameInput.UICloseGuidebookButtonDown || _GameInput.UICancelButtonDown || _GameInput.UITabletManageCrewClose)
				{
					if(_UIFrame.CurrentWindow is TabletWindow)
					{
						_UIFrame.CloseWindow(nameof(TabletWindow));
					}
				}
				else if(_GameInput.ManageCrewButtonDown)
				{
					// Manage crew opens the tablet on the Crew screen and does nothing while any
					// window is open.
					if (_UIFrame.CurrentWindow != null)
					{
						return;
					}
					_UIFrame.OpenWindow<TabletWindowProperties>(nameof(TabletWindow), new TabletWindowProperties(Screens.Crew));

					_OnTabletVisible?.Invoke();

					_State = true;
				}
			}
		}

		private void ShowWorldMapWindow()
		{
			this.Signal<WorldMapWindow.ShowThroughPresenterMessage>();
			_IsWorldMapActive = true;
		}

		private void HideWorldMapWindow()
		{
			this.Signal<WorldMapWindow.HideThroughPresenterMessage>();
			_IsWorldMapActive = false;
		}

		protected void HandleWorldMapWindowInput()
		{
			if (_GameInput.PlayerMapButtonDown || _GameInput.MapButtonDown)
			{
				// Map buttons are ignored during crab sorting, crane steering and the
				// grappling-hook minigame.
				if (_GameStateManager.CurrentState == GameStates.CrabSorting || _GameStateManager.CurrentState == GameStates.CraneSteering || _GameStateManager.CurrentState == GameStates.GrapplingHookMinigame)
				{
					return;
				}
				// Toggle: hide when the map is active and current; show only when nothing is open,
				// so the map never opens while another window is current.
				if (_IsWorldMapActive)
				{
					if (_UIFrame.CurrentWindow != null && _UIFrame.CurrentWindow.GetType() == typeof(WorldMapWindow))
					{
						HideWorldMapWindow();
					}
				}
				else if (_UIFrame.CurrentWindow == null)
				{
					ShowWorldMapWindow();
				}
			}

			// If Update's cancel already hid the map this frame, the flag is false and this check
			// does nothing.
			if (_GameInput.CloseMapButtonDown || _GameInput.UICancelButtonDown)
			{
				if (_IsWorldMapActive
					&& _UIFrame.CurrentWindow != null && _UIFrame.CurrentWindow.GetType() == typeof(WorldMapWindow))
				{
					HideWorldMapWindow();
				}
			}
		}
	}
}
