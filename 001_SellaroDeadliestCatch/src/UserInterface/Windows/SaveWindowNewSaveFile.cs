/*
 * Acts as the new-save row in the save window. Initialize shows the header's date, game time, type
 * and captain through localization components, and hooks the row's toggle so that selecting it
 * recolors the background and texts. When the save button is pressed, SetHeaderParameters fills
 * the header with the typed name, the real and in-game time, and new file paths. OnSaveButtonDown
 * then hands that header to the owning window.
 */
using System;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using Sellaro.Core;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using Sirenix.OdinInspector;
using UnityEngine.SceneManagement;
using I2.Loc;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
    public sealed class SaveWindowNewSaveFile : MonoBehaviour, ISaveFileBox
    {
        public Action<SaveSystem.Header> OnLoadButtonDown { get; set; }

        public Action<SaveSystem.Header> OnSaveButtonDown { get; set; }

        public Action<SaveSystem.Header, GameObject> OnDeleteButtonDown { get; set; }

        [BoxGroup("General"), SerializeField]
        private TextMeshProUGUI _Title;

        [BoxGroup("General"), SerializeField]
        private TextMeshProUGUI _SaveName;

        [BoxGroup("General"), SerializeField]
        private TextMeshProUGUI _Date;

        [BoxGroup("General"), SerializeField]
        private TextMeshProUGUI _Type;

        [BoxGroup("General"), SerializeField]
        private Localize _TypeLocalizeComponent;

        [BoxGroup("Details"), SerializeField]
        private TextMeshProUGUI _CaptainName;

        [BoxGroup("Details"), SerializeField]
        private Localize _CaptainNameLocalize;

        [BoxGroup("Details"), SerializeField]
        private TextMeshProUGUI _GameTime;

        [BoxGroup("Details"), SerializeField]
        private Localize _GameTimeLocalize;

        [SerializeField]
        private Image _Background;

        [SerializeField]
        private Color _ActiveColor;

        [SerializeField]
        private Color _InactiveColor;

        [SerializeField]
        private Color _ActiveTextColor;

        [SerializeField]
        private Color _InctiveTextColorMain;

        [SerializeField]
        private Color _InctiveTextColorSecondary;

        /// <summary>
        /// Appended to the shared file stem, so the header file and the data file of one save
        /// differ only by these suffixes.
        /// </summary>
        private const string _HeaderPathSuffix = "Header.hdc";

        private const string _DataPathSuffix = "Data.ddc";

        private SaveSystem.Header _Header;

        private Toggle _Toggle;

        [Zenject.Inject]
        private GameData.Calendar.IGameDateTimeInfo _GameDateTime;

        /// <summary>
        /// A blank header leaves most fields empty. TermSuffix appends the header value after the
        /// localized label, so game time and captain appear as label plus value. _SaveName is not
        /// set here, so whatever text it holds is what gets saved.
        /// </summary>
        public void Initialize(SaveSystem.Header header, ToggleGroup toggleGroup)
        {
            _Header = header;

            _Date.text = header.Date;

            _GameTimeLocalize.TermSuffix = header.GameTime;
            _GameTimeLocalize.SetTerm("UI/UI_SAVE_GAME_GAME_TIME_LABEL");

            string type = header.IsMission ? "UI/UI_SAVE_FILE_TYPE_MISSION_LABEL" : "UI/UI_SAVE_FILE_TYPE_CAREER_LABEL";
            _TypeLocalizeComponent.SetTerm(type);

            _CaptainNameLocalize.TermSuffix = header.Captain;
            _CaptainNameLocalize.SetTerm("UI/UI_SAVE_GAME_CAPTAIN_LABEL");

            // The Toggle must be on the same GameObject. Joining the shared group makes selecting
            // this row deselect the others.
            _Toggle = GetComponent<Toggle>();
            _Toggle.group = toggleGroup;
            _Toggle.onValueChanged.AddListener(OnToggleValueChanged);
        }

        /// <summary>
        /// Depends on Initialize having run, because _Toggle is assigned only there.
        /// </summary>
        private void OnDestroy()
        {
            _Toggle.onValueChanged.RemoveListener(OnToggleValueChanged);
        }

        [UsedInInspector]
        public void Inspector_OnLoadClicked()
        {
            OnLoadButtonDown?.Invoke(_Header);
        }

        [UsedInInspector]
        public void Inspector_OnDeleteClicked()
        {
            OnDeleteButtonDown?.Invoke(_Header, gameObject);
        }

        [UsedInInspector]
        public void Inspector_OnSaveClicked()
        {
            // The header is completed before the callback, so the window receives a fully filled
            // header.
            SetHeaderParameters();
            OnSaveButtonDown?.Invoke(_Header);
        }

        public void OnToggleValueChanged(bool isOn)
        {
            // When selected, every element uses the active colors. When not selected, title, name,
            // captain and game time use the main inactive color, and type and date use the
            // secondary one.
            _Background.color = isOn ? _ActiveColor : _InactiveColor;

            _Title.color = isOn ? _ActiveTextColor : _InctiveTextColorMain;
            _SaveName.color = isOn ? _ActiveTextColor : _InctiveTextColorMain;
            _CaptainName.color = isOn ? _ActiveTextColor : _InctiveTextColorMain;
            _GameTime.color = isOn ? _ActiveTextColor : _InctiveTextColorMain;

            _Type.color = isOn ? _ActiveTextColor : _InctiveTextColorSecondary;
            _Date.color = isOn ? _ActiveTextColor : _InctiveTextColorSecondary;
        }

        private void SetHeaderParameters()
        {
            // The save name is read from the row's visible text, so the stored name matches what
            // the player sees.
            _Header.Name = _SaveName.text;
            _Header.GameVersion = Application.version;

            DateTime now = DateTime.Now;
            // The invariant culture keeps the displayed date format the same on every system
            // locale. DateIdentifier encodes day, month, year, hour and minute with fixed
            // separators, for use in the file name.
            _Header.Date = now.ToString("g", System.Globalization.CultureInfo.InvariantCulture);
            _Header.DateIdentifier = now.ToString("_dd.MM.yyyy_hh.mm_");

            // Random.Range with int arguments excludes the upper bound, so the suffix runs from
            // 1000 to 9998 and always has four digits. It separates two saves made with the same
            // name in the same minute.
            string randomSuffix = UnityEngine.Random.Range(1000, 9999).ToString();

            // Example: the name "Boat", then the date identifier, then suffix "4821" gives a stem
            // ending in "_4821". The paths become "..._4821Data.ddc" and "..._4821Header.hdc".
            string fileName = _Header.Name + _Header.DateIdentifier + randomSuffix;

            _Header.DataPath = fileName + _DataPathSuffix;
            _Header.HeaderPath = fileName + _HeaderPathSuffix;

            _Header.Captain = "TODO";
            // The in-game clock as 24-hour hours and minutes, shown later through the game time
            // label.
            _Header.GameTime = _GameDateTime.Current.ToString("HH:mm", System.Globalization.CultureInfo.InvariantCulture);

            // Saves from this row are always career saves, so they appear under the Career filter
            // and not under Mission.
            _Header.IsMission = false;
        }
    }
}
