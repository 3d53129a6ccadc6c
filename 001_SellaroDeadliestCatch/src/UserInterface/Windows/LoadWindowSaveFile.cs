/*
 * Fills one row of the save list from a save header and reports button presses on that row.
 * Initialize copies the header's fields into the labels, sets localized terms for game time and
 * save type, and joins the row's Toggle to a shared group. The header is kept so that each
 * inspector button callback passes it to the matching delegate. Toggling the row switches its
 * footer and colors between the selected and unselected styles.
 */
using System;
using I2.Loc;
using Sellaro.Core;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
    public sealed class LoadWindowSaveFile : MonoBehaviour, ISaveFileBox
    {
        [SerializeField] private TextMeshProUGUI _SaveName;
        [SerializeField] private TextMeshProUGUI _Date;
        [SerializeField] private TextMeshProUGUI _GameTime;
        [SerializeField] private TextMeshProUGUI _Type;
        [SerializeField] private TextMeshProUGUI _CaptainName;
        [SerializeField] private TextMeshProUGUI _VesselName;
        
        [SerializeField, BoxGroup("Localize Components")] private Localize _GameTimeLocalize;
        [SerializeField, BoxGroup("Localize Components")] private Localize _TypeLocalize;
        
        [SerializeField] private GameObject _Footer;
        [SerializeField] private Image _Background;

        [SerializeField] private Color _ActiveColor;
        [SerializeField] private Color _InactiveColor;
        [SerializeField] private Color _ActiveTextColor;
        [SerializeField] private Color _InctiveTextColorMain;
        [SerializeField] private Color _InctiveTextColorSecondary;
        
        private SaveSystem.Header _Header;
        private Toggle _Toggle;

        public Action<SaveSystem.Header> OnLoadButtonDown { get; set; }
        public Action<SaveSystem.Header> OnSaveButtonDown { get; set; }
        public Action<SaveSystem.Header, GameObject> OnDeleteButtonDown { get; set; }

        public void Initialize(SaveSystem.Header header, ToggleGroup toggleGroup)
        {
            _Header = header;
            _SaveName.text = header.Name;
            _Date.text = header.Date;
            // The suffix is set before SetTerm, so it is already in place when the game-time term
            // is applied.
            _GameTimeLocalize.TermSuffix = header.GameTime;
            _GameTimeLocalize.SetTerm("UI/UI_SAVE_GAME_GAME_TIME_LABEL");
            var typeKey = header.IsMission ? "UI/UI_SAVE_FILE_TYPE_MISSION_LABEL" : "UI/UI_SAVE_FILE_TYPE_CAREER_LABEL";
            _TypeLocalize.SetTerm(typeKey);
            _CaptainName.text = header.Captain;
            _VesselName.text = header.Vessel;
            // The Toggle lives on this same object; Initialize must run before destruction,
            // because OnDestroy removes the listener through _Toggle.
            _Toggle = GetComponent<Toggle>();
            _Toggle.group = toggleGroup;
            // A shared ToggleGroup keeps at most one row switched on, and every switch reaches
            // OnToggleValueChanged to restyle the row.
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
        public void Inspector_OnSaveClicked()
        {
            OnSaveButtonDown?.Invoke(_Header);
        }

        [UsedInInspector]
        public void Inspector_OnDeleteClicked()
        {
            // The row's own GameObject is passed with the header so the receiver can remove this
            // row.
            OnDeleteButtonDown?.Invoke(_Header, gameObject);
        }

        public void OnToggleValueChanged(bool isOn)
        {
            _Footer.SetActive(isOn);
            _Background.color = isOn ? _ActiveColor : _InactiveColor;

            // When unselected, name, captain, vessel and game time use the main inactive color,
            // while type and date use the secondary one; when selected, all of them share one
            // color.
            _SaveName.color = isOn ? _ActiveTextColor : _InctiveTextColorMain;
            _CaptainName.color = isOn ? _ActiveTextColor : _InctiveTextColorMain;
            _VesselName.color = isOn ? _ActiveTextColor : _InctiveTextColorMain;
            _GameTime.color = isOn ? _ActiveTextColor : _InctiveTextColorMain;
            _Type.color = isOn ? _ActiveTextColor : _InctiveTextColorSecondary;
            _Date.color = isOn ? _ActiveTextColor : _InctiveTextColorSecondary;
        }
    }
}
