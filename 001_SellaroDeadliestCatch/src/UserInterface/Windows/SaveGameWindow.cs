/*
 * Lists save games in a container and lets the player create, overwrite or delete them. When the
 * window is enabled, or when a header filter toggle turns on, RefreshSaveFiles destroys the
 * existing rows and builds one row for each SaveSystem header that passes the filter, wiring each
 * row's save and delete callbacks back to this window. A single new-save row, created in
 * OnPropertiesSet, survives refreshes and is moved to the top and selected. Saving over an
 * existing row first shows an overwrite confirmation, while the new row saves directly. A
 * successful save shows a popup whose OK button closes the window.
 */
using UnityEngine;
using Zenject;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Security.AccessControl;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using System.Security.Cryptography;
using UnityEngine.SceneManagement;
using UnityEngine.Assertions;
using MessagePack;
using Sellaro.DeadliestCatch.GameData.CareerMode;
using TMPro;
using Sellaro.Messages;
using static Sellaro.DeadliestCatch.UserInterface.External.Messages;
using I2.Loc;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
    public class SaveGameWindow : Window
    {
        /// <summary>
        /// Decides which headers RefreshSaveFiles keeps: Career keeps saves that are not missions,
        /// Mission keeps only mission saves, and All keeps every header.
        /// </summary>
        private enum SaveFilter
        {
            Career,
            Mission,
            All
        }

        [Serializable]
        public sealed class ShowMessage
        {
        }

        [Inject]
        private SaveSystem _SaveSystem;

        [Inject]
        private DiContainer _Container;

        [SerializeField]
        private GameObject _NewSaveFilePrefab;

        [SerializeField]
        private GameObject _SaveFilePrefab;

        [SerializeField]
        private Transform _SaveFileContainer;

        [SerializeField]
        private ToggleGroup _HeaderToggleGroup;

        [SerializeField]
        private ToggleGroup _ContentToggleGroup;

        [SerializeField]
        private Toggle _AllToggle;

        [SerializeField]
        private Toggle _MissionToggle;

        [SerializeField]
        private Toggle _CareerToggle;

        /// <summary>
        /// Holds the single new-save row. It stays null until InitializeNewSaveFileObject
        /// instantiates it. RefreshSaveFiles never destroys it, because it carries
        /// SaveWindowNewSaveFile rather than SaveWindowSaveFile.
        /// </summary>
        private GameObject _NewSaveFileObject;

        [Inject]
        private PlayerProfileManager _PlayerProfileManager;

        /// <summary>
        /// Rebuilds the unfiltered list every time the window becomes active, so saves written or
        /// deleted since it was last shown are reflected.
        /// </summary>
        private void OnEnable()
        {
            RefreshSaveFiles(SaveFilter.All);
        }

        /// <summary>
        /// Creates the new-save row before the toggles, because turning _AllToggle on can trigger a
        /// refresh, and that refresh moves and selects the row only if it already exists.
        /// </summary>
        protected override void OnPropertiesSet()
        {
            InitializeNewSaveFileObject();
            InitializeToggles();
        }

        private void RefreshSaveFiles(SaveFilter filter)
        {
            // Unsubscribes before destroying, so the rows stop pointing at this window.
            // Delegate.Remove matches on target and method, so the freshly created Action equals
            // the one added earlier. Destroy is deferred to the end of the frame, so the old rows
            // stay in the hierarchy until then.
            foreach (SaveWindowSaveFile saveFile in this._SaveFileContainer.GetComponentsInChildren<SaveWindowSaveFile>(true))
            {
                saveFile.OnSaveButtonDown = (Action<SaveSystem.Header>)Delegate.Remove(saveFile.OnSaveButtonDown, new Action<SaveSystem.Header>(OnSaveFile));
                saveFile.OnDeleteButtonDown = (Action<SaveSystem.Header, GameObject>)Delegate.Remove(saveFile.OnDeleteButtonDown, new Action<SaveSystem.Header, GameObject>(OnDeleteFile));
                UnityEngine.Object.Destroy(saveFile.gameObject);
            }
            // Rows are created in the order SaveSystem.Headers yields them. A continue skips the
            // header for the chosen filter, while a break only leaves the switch, so the row is
            // built.
            foreach (SaveSystem.Header header in this._SaveSystem.Headers)
            {
                switch (filter)
                {
                    case SaveFilter.Career:
                        if (header.IsMission)
                        {
                            continue;
                        }
                        break;
                    case SaveFilter.Mission:
                        if (!header.IsMission)
                        {
                            continue;
                        }
                        break;
                }
                // Instantiating through the Zenject container fills the row's [Inject] fields,
                // such as its game-time source.
                SaveWindowSaveFile saveWindowSaveFile = this._Container.InstantiatePrefab(this._SaveFilePrefab, this._SaveFileContainer).GetComponent<SaveWindowSaveFile>();
                saveWindowSaveFile.Initialize(header, this._ContentToggleGroup);
                saveWindowSaveFile.OnSaveButtonDown = (Action<SaveSystem.Header>)Delegate.Combine(saveWindowSaveFile.OnSaveButtonDown, new Action<SaveSystem.Header>(OnSaveFile));
                saveWindowSaveFile.OnDeleteButtonDown = (Action<SaveSystem.Header, GameObject>)Delegate.Combine(saveWindowSaveFile.OnDeleteButtonDown, new Action<SaveSystem.Header, GameObject>(OnDeleteFile));
            }
            // This is null if the window has not created the new-save row, for example when
            // InitializeNewSaveFileObject found an existing one. Otherwise the row is placed first
            // and its toggle turned on, and the shared content toggle group then deselects the
            // other rows.
            if (this._NewSaveFileObject != null)
            {
                this._NewSaveFileObject.transform.SetAsFirstSibling();
                this._NewSaveFileObject.GetComponent<Toggle>().isOn = true;
            }
        }

        private void InitializeToggles()
        {
            this._AllToggle.group = this._HeaderToggleGroup;
            // Each listener reacts only when isOn becomes true. The false call from the toggle
            // that the group switches off is ignored, so one click leads to a single refresh.
            this._AllToggle.onValueChanged.AddListener(new UnityEngine.Events.UnityAction<bool>((bool isOn) =>
            {
                if (isOn)
                {
                    RefreshSaveFiles(SaveFilter.All);
                }
            }));
            this._MissionToggle.group = this._HeaderToggleGroup;
            this._MissionToggle.onValueChanged.AddListener(new UnityEngine.Events.UnityAction<bool>((bool isOn) =>
            {
                if (isOn)
                {
                    RefreshSaveFiles(SaveFilter.Mission);
                }
            }));
            this._CareerToggle.group = this._HeaderToggleGroup;
            this._CareerToggle.onValueChanged.AddListener(new UnityEngine.Events.UnityAction<bool>((bool isOn) =>
            {
                if (isOn)
                {
                    RefreshSaveFiles(SaveFilter.Career);
                }
            }));
            // Starts with the unfiltered list. If the toggle is already on, Unity raises no change
            // event, so no refresh happens here.
            this._AllToggle.isOn = true;
        }

        private void InitializeNewSaveFileObject()
        {
            // Prevents a second new-save row when a SaveWindowNewSaveFile is already in the
            // container. In that case this call does not assign _NewSaveFileObject.
            if (this._SaveFileContainer.GetComponentInChildren<SaveWindowNewSaveFile>(true) != null)
            {
                return;
            }
            this._NewSaveFileObject = this._Container.InstantiatePrefab(this._NewSaveFilePrefab, this._SaveFileContainer);
            SaveWindowNewSaveFile component = this._NewSaveFileObject.GetComponent<SaveWindowNewSaveFile>();
            // Starts from a blank header. The row fills in the name, paths and dates itself when
            // its save button is pressed.
            component.Initialize(new SaveSystem.Header(), this._ContentToggleGroup);
            // Wired straight to SaveFile, so saving from this row shows no overwrite popup.
            component.OnSaveButtonDown = (Action<SaveSystem.Header>)Delegate.Combine(component.OnSaveButtonDown, new Action<SaveSystem.Header>(SaveFile));
        }

        /// <summary>
        /// Existing rows ask for confirmation first. The save is written only if the player picks
        /// the save button in the popup.
        /// </summary>
        private void OnSaveFile(SaveSystem.Header saveFileHeader)
        {
            this.DisplayOverridePopup(saveFileHeader);
        }

        private void SaveFile(SaveSystem.Header saveFileHeader)
        {
            // Profile details are written into the header by reference before saving, so Save
            // receives the updated values.
            this._PlayerProfileManager.UpdateHeaderDetails(ref saveFileHeader);
            this._SaveSystem.Save(saveFileHeader);
            DisplaySuccessPopup();
        }

        private void OnDeleteFile(SaveSystem.Header saveFileHeader, GameObject saveFileObject)
        {
            // The save is deleted immediately, with no confirmation popup. Only the GameObject of
            // that row is destroyed; the rest of the list is not rebuilt.
            this._SaveSystem.Delete(saveFileHeader);
            UnityEngine.Object.Destroy(saveFileObject);
        }

        private void DisplayOverridePopup(SaveSystem.Header saveFileHeader)
        {
            ShowMessageBox message = MessageDispatcher.Allocate<ShowMessageBox>();
            // The strings are localization terms. The save button calls SaveFile with the captured
            // header, and the cancel callback is empty, so cancelling writes nothing.
            message.Properties = new MessageBoxProperties("UI/UI_POPUP_OVERWRITE_HEADER", "UI/UI_POPUP_OVERWRITE_TEXT", "UI/UI_BUTTON_SAVE_LABEL", delegate ()
            {
                this.SaveFile(saveFileHeader);
            }, "UI/UI_BUTTON_CANCEL", delegate ()
            {
            });
            MessageDispatcher.Signal(message, this, 0f);
        }

        private void DisplaySuccessPopup()
        {
            ShowMessageBox message = MessageDispatcher.Allocate<ShowMessageBox>();
            message.Properties = new MessageBoxProperties("UI/UI_POPUP_SAVE_SUCCESS_HEADER", "UI/UI_POPUP_SAVE_SUCCESS_TEXT", "UI/UI_BUTTON_OK", delegate ()
            {
                // OK closes this window through the base Window close request.
                OnCloseRequest(this);
            }, string.Empty, null);
            MessageDispatcher.Signal(message, this, 0f);
        }
    }
}
