/*
 * Displays one existing save game as a selectable row in the save window. Initialize copies the
 * header's name, date, captain and vessel into texts, shows type and game time through
 * localization terms, and joins the row's toggle to the shared group. Selecting the row shows its
 * footer and switches to the active colors. Pressing save refreshes only the header's game time,
 * then OnSaveButtonDown passes the header to the window, which asks for overwrite confirmation.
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
    public class SaveWindowSaveFile : MonoBehaviour, ISaveFileBox
    {
        public Action<SaveSystem.Header> OnLoadButtonDown { get; set; }

        public Action<SaveSystem.Header> OnSaveButtonDown { get; set; }

        public Action<SaveSystem.Header, GameObject> OnDeleteButtonDown { get; set; }

        [BoxGroup("General"), SerializeField]
        private TextMeshProUGUI _SaveName;

        [BoxGroup("General"), SerializeField]
        private TextMeshProUGUI _Date;

        [BoxGroup("General"), SerializeField]
        private TextMeshProUGUI _Type;

        [BoxGroup("General"), SerializeField]
        private Localize _TypeLocalize;

        [BoxGroup("Details"), SerializeField]
        private TextMeshProUGUI _CaptainName;

        [BoxGroup("Details"), SerializeField]
        private TextMeshProUGUI _VesselName;

        [BoxGroup("Details"), SerializeField]
        private TextMeshProUGUI _GameTime;

        [BoxGroup("Details"), SerializeField]
        private Localize _GameTimeLocalize;

        /// <summary>
        /// Shown only while this row is selected.
        /// </summary>
        [SerializeField]
        private GameObject _Footer;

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

        private SaveSystem.Header _Header;

        private Toggle _Toggle;

        [Zenject.Inject]
        private GameData.Calendar.IGameDateTimeInfo _GameDateTime;

        /// <summary>
        /// Unlike the new-save row, the name comes from the header, and captain and vessel are
        /// plain text rather than localized labels.
        /// </summary>
        public void Initialize(SaveSystem.Header header, ToggleGroup toggleGroup)
        {
            _Header = header;

            _SaveName.text = header.Name;
            _Date.text = header.Date;

            _GameTimeLocalize.TermSuffix = header.GameTime;
            _GameTimeLocalize.SetTerm("UI/UI_SAVE_GAME_GAME_TIME_LABEL");

            string type = header.IsMission ? "UI/UI_SAVE_FILE_TYPE_MISSION_LABEL" : "UI/UI_SAVE_FILE_TYPE_CAREER_LABEL";
            _TypeLocalize.SetTerm(type);

            _CaptainName.text = header.Captain;
            _VesselName.text = header.Vessel;


            // The Toggle must be on this GameObject. OnDestroy removes the listener again, so it
            // depends on Initialize having run.
            _Toggle = GetComponent<Toggle>();
            _Toggle.group = toggleGroup;
            _Toggle.onValueChanged.AddListener(OnToggleValueChanged);
        }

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
            // Passes its own GameObject, so the window can destroy this row right after deleting
            // the save.
            OnDeleteButtonDown?.Invoke(_Header, gameObject);
        }

        [UsedInInspector]
        public void Inspector_OnSaveClicked()
        {
            // Only the game time is refreshed before the callback. Name, date and file paths keep
            // the values loaded from the save system.
            SetHeaderParameters();
            OnSaveButtonDown?.Invoke(_Header);
        }

        public void OnToggleValueChanged(bool isOn)
        {
            // Hiding the footer on deselect means only the selected row shows its footer.
            _Footer.SetActive(isOn);
            _Background.color = isOn ? _ActiveColor : _InactiveColor;

            _SaveName.color = isOn ? _ActiveTextColor : _InctiveTextColorMain;
            _CaptainName.color = isOn ? _ActiveTextColor : _InctiveTextColorMain;
            _VesselName.color = isOn ? _ActiveTextColor : _InctiveTextColorMain;
            _GameTime.color = isOn ? _ActiveTextColor : _InctiveTextColorMain;

            _Type.color = isOn ? _ActiveTextColor : _InctiveTextColorSecondary;
            _Date.color = isOn ? _ActiveTextColor : _InctiveTextColorSecondary;
        }

        /// <summary>
        /// The current in-game time as 24-hour "HH:mm", replacing the game time stored when the
        /// save was first written.
        /// </summary>
        private void SetHeaderParameters()
        {
            _Header.GameTime = _GameDateTime.Current.ToString("HH:mm", System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
