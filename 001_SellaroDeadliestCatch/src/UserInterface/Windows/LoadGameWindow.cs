/*
 * Lists save files from the injected SaveSystem's headers, one prefab row each, filtered by All,
 * Mission or Career header toggles. It loads or deletes a save when its row reports a button
 * press. Enabling the window lists every save, and setting properties wires the toggles and
 * selects All. Loading a save from another game version asks for confirmation first, and a
 * completed load closes the window.
 */
using System;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using static Sellaro.DeadliestCatch.UserInterface.External.Messages;
using Sellaro.Messages;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

#pragma warning disable 649

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
	using SaveSystem = Systems.SaveSystem.SaveSystem;
	
	public sealed class LoadGameWindow : Window, IMessageSender
	{
		[Inject] private SaveSystem _SaveSystem;
		
		[SerializeField] private GameObject _SaveFilePrefab;
		
		[SerializeField] private Transform _SaveFileContainer;
		
		[SerializeField] private ToggleGroup _HeaderToggleGroup;
		[SerializeField] private ToggleGroup _ContentToggleGroup;
		
		[SerializeField] private Toggle _AllToggle;
		[SerializeField] private Toggle _MissionToggle;		
		[SerializeField] private Toggle _CareerToggle;

		[System.Serializable]
		public sealed class ShowMessage { }

		private enum SaveFilter
		{
			Career,
			Mission,
			All,
		}
		
		private void OnEnable()
		{
			RefreshSaveFiles(SaveFilter.All);
		}

		protected override void OnPropertiesSet()
		{
			InitializeToggles();
		}

		private void RefreshSaveFiles(SaveFilter filter)
		{
			// Passing true also includes inactive rows, and each row's handlers are detached
			// before the row is destroyed.
			foreach (var saveFile in _SaveFileContainer.GetComponentsInChildren<LoadWindowSaveFile>(true))
			{
				saveFile.OnLoadButtonDown -= OnLoadFile;
				saveFile.OnDeleteButtonDown -= OnDeleteFile;
				Destroy(saveFile.gameObject);
			}

			foreach (var header in _SaveSystem.Headers)
			{
				switch (filter)
				{
					case SaveFilter.Mission:
					{
						if (header.IsMission == false)
						{
							// Inside the switch, continue moves on to the next header and skips
							// its row, while break keeps the row. Mission keeps only mission
							// saves, Career keeps only non-mission saves, and All keeps every
							// header.
							continue;
						}
						break;
					}
						
					case SaveFilter.Career:
					{
						if (header.IsMission)
						{
							continue;
						}
						break;
					}
						
					default:
						break;
				}

				var saveFile = Instantiate(_SaveFilePrefab, _SaveFileContainer).GetComponent<LoadWindowSaveFile>();
				
				saveFile.Initialize(header, _ContentToggleGroup);
				saveFile.OnLoadButtonDown += OnLoadFile;
				saveFile.OnDeleteButtonDown += OnDeleteFile;
			}
		}

		private void InitializeToggles()
		{
			_AllToggle.group = _HeaderToggleGroup;
			// Each listener reacts only when its toggle turns on, so the toggle that turns off in
			// the shared group does not trigger a second refresh.
			_AllToggle.onValueChanged.AddListener((isOn) =>
			{
				if (isOn)
				{
					RefreshSaveFiles(SaveFilter.All);
				}
			});

			_MissionToggle.group = _HeaderToggleGroup;
			_MissionToggle.onValueChanged.AddListener((isOn) =>
			{
				if (isOn)
				{
					RefreshSaveFiles(SaveFilter.Mission);
				}
			});
			
			_CareerToggle.group = _HeaderToggleGroup;
			_CareerToggle.onValueChanged.AddListener((isOn) =>
			{
				if (isOn)
				{
					RefreshSaveFiles(SaveFilter.Career);
				}
			});

			// Turning All on here can fire its listener and rebuild the list.
			_AllToggle.isOn = true;
		}

		private void OnLoadFile(SaveSystem.Header saveFileHeader)
		{
			// Any difference from the running application's version string, newer or older,
			// triggers the warning.
			if (saveFileHeader.GameVersion != Application.version)
			{
				var message = MessageDispatcher.Allocate<ShowMessageBox>();

				message.Properties = new MessageBoxProperties(
					"UI/UI_GENERIC_CONFIRMATION_WINDOW_HEADER",
					"UI/UI_OLD_SAVE_WARNING_TEXT",
					"UI/UI_BUTTON_CONFIRM_LABEL",
					() =>
					{
						// This runs only when the player confirms; the cancel button is given no
						// action.
						ExecuteLoadFile(saveFileHeader);
					},
					"UI/UI_BUTTON_CANCEL",
					null);
			
				this.Signal(message);
				
				return;
			}

			ExecuteLoadFile(saveFileHeader);
		}

		private void OnDeleteFile(SaveSystem.Header saveFileHeader, GameObject saveFileObject)
		{
			_SaveSystem.Delete(saveFileHeader);
			Destroy(saveFileObject);
		}

		private void ExecuteLoadFile(SaveSystem.Header saveFileHeader)
		{
			_SaveSystem.Load(saveFileHeader);
			OnCloseRequest(this);
		}
	}
}
