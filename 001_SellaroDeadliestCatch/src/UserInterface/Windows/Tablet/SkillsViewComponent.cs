/*
 * Drives a skills panel. Each child SkillSlotComponent shows an enhancement's status and icon, and
 * clicking a slot fills the name, description and cost texts and shows either a status label or a
 * buy button, depending on _AllowBuying. Buying goes through a confirmation message box sent via
 * MessageDispatcher. On confirm, the service unlocks the selected enhancement, all slots are
 * refreshed, the selection is redrawn and a success box is shown. The slot lookup is rebuilt on
 * every enable, and disabling clears the selection and the texts.
 */
using System.Collections.Generic;
using System.Linq;
using I2.Loc;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.Enhancements;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.Gameplay.Services;
using static Sellaro.DeadliestCatch.UserInterface.External.Messages;
using Sellaro.Messages;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Zenject;

namespace Sellaro.DeadliestCatch.UserInterface.Windows.Tablet
{
    public sealed class SkillsViewComponent : MonoBehaviour
    {
        /// <summary>
        /// When true, the panel offers a buy button for skills that can be bought; when false, it
        /// only shows a status label.
        /// </summary>
        [SerializeField]
        [BoxGroup(_SettingsGroup)]
        private bool _AllowBuying = default;
        
        [SerializeField]
        [BoxGroup(_SettingsGroup)]
        private GameData.EnhancementsColorSettings _ColorSettings = default;

        [SerializeField]
        [BoxGroup(_ReferencesGroup)]
        private TextMeshProUGUI _SkillCostText = default;

        [SerializeField]
        [BoxGroup(_ReferencesGroup)]
        private TextMeshProUGUI _SkillNameText = default;

        [SerializeField]
        [BoxGroup(_ReferencesGroup)]
        private TextMeshProUGUI _SkillDescriptionText = default;
        
        [SerializeField]
        [BoxGroup(_ReferencesGroup)]
        private Image _SkillStateBackground = default;
        
        [SerializeField]
        [BoxGroup(_ReferencesGroup)]
        private Localize _SkillStateLocalize = default;
        
        [SerializeField]
        [BoxGroup(_ReferencesGroup)]
        private RectTransform _SkillStateObject = default;
        
        [SerializeField]
        [BoxGroup(_ReferencesGroup)]
        private Button _BuyButton = default;

        [Inject]
        [UsedImplicitly]
        private IEnhancementsService _EnhancementsService = default;

        /// <summary>
        /// Keyed by each slot's EnhancementId; ToDictionary throws if two child slots share an id.
        /// </summary>
        private Dictionary<EnhancementId, SkillSlotComponent> _SkillSlotComponents = default;

        private SkillSlotComponent _ActiveSkillSlotComponent = default;

        private const string _SettingsGroup = "Settings";
        private const string _ReferencesGroup = "References";

        private void Awake()
        {
            // The buy button never unlocks anything itself. It opens a confirmation, and
            // OnSkillBought runs only if the player accepts; cancelling does nothing.
            _BuyButton.onClick.AddListener(() => 
                ShowMessageBox("HARBOUR/SKILLS_CONFIRMATION_MESSAGE", OnSkillBought, () => { }));
        }

        private void OnEnable()
        {
            // GetComponentsInChildren skips inactive children by default, so only slots that are
            // active at enable time are managed.
            var skillSlotComponents = GetComponentsInChildren<SkillSlotComponent>();
            _SkillSlotComponents = skillSlotComponents.ToDictionary(x => x.EnhancementId);
            
            RefreshComponent();
            
            // OnDisable already clears the selection, so on a normal enable this branch runs and
            // the panel starts with empty texts and both state widgets hidden.
            if (_ActiveSkillSlotComponent == null)
            {
                _SkillNameText.text = string.Empty;
                _SkillDescriptionText.text = string.Empty;
                _SkillCostText.text = string.Empty;
                _ActiveSkillSlotComponent = null;
                _SkillStateObject.gameObject.SetActive(false);
                _BuyButton.gameObject.SetActive(false);
            }
        }

        private void OnDisable()
        {
            _SkillNameText.text = string.Empty;
            _SkillDescriptionText.text = string.Empty;
            _SkillCostText.text = string.Empty;
            _ActiveSkillSlotComponent = null;
            _SkillStateObject.gameObject.SetActive(false);
            _BuyButton.gameObject.SetActive(false);
        }

        private void RefreshComponent()
        {
            RefreshInteraction();
            
            // Old listeners are removed before the new one is added, so repeated refreshes on each
            // enable and after each purchase don't stack duplicate click handlers.
            foreach (var kvp in _SkillSlotComponents)
            {
                var status = _EnhancementsService.GetStatusFor(kvp.Key);
                var definition = _EnhancementsService[kvp.Key];
                kvp.Value.Refresh(status, definition.Icon);
                kvp.Value.Selection.onClick.RemoveAllListeners();
                kvp.Value.Selection.onClick.AddListener(() => OnSkillSelected(kvp.Value));
            }
        }

        private void RefreshInteraction()
        {
            if (_ActiveSkillSlotComponent == null)
            {
                _SkillStateObject.gameObject.SetActive(false);
                _BuyButton.gameObject.SetActive(false);
                return;
            }

            // At most one of the state label and the buy button is visible here; the status switch
            // in OnSkillSelected may then override this choice.
            if (_AllowBuying)
            {
                _BuyButton.gameObject.SetActive(true);
                _SkillStateObject.gameObject.SetActive(false);
            }
            else
            {
                _SkillStateObject.gameObject.SetActive(true);
                _BuyButton.gameObject.SetActive(false);
            }
        }

        private void OnSkillSelected(SkillSlotComponent skillSlotComponent)
        {
            if (_ActiveSkillSlotComponent != null)
            {
                _ActiveSkillSlotComponent.Selected = false;
            }

            _ActiveSkillSlotComponent = skillSlotComponent;
            _ActiveSkillSlotComponent.Selected = true;
            
            RefreshInteraction();
            
            var status = _EnhancementsService.GetStatusFor(skillSlotComponent.EnhancementId);
            var definition = _EnhancementsService[skillSlotComponent.EnhancementId];

            // An external lock on the slot overrides the status the service reports, so the skill
            // is shown as locked and cannot be bought from this panel.
            if (skillSlotComponent.ExternalLock)
            {
                status = EnhancementStatus.Locked;
            }
            
            _SkillNameText.text = definition.Name;
            _SkillDescriptionText.text = definition.Description;
            _SkillCostText.text = definition.UnlockPrice.GetText();

            // Status decides the colour, the label and which controls show. Available shows an
            // active buy button when buying is allowed. NotAffordable shows the same button but
            // non-interactable. Owned and Locked always show the label and hide the button. A
            // status outside these four cases keeps the previous colour and label.
            switch (status)
            {
                case EnhancementStatus.Available:
                    _SkillStateBackground.color = _ColorSettings.AvailableColor;
                    _SkillStateLocalize.SetTerm("TABLET/UPGRADES_AVAILABLE_LABEL");
                    
                    if (_AllowBuying)
                    {
                        _SkillStateObject.gameObject.SetActive(false);
                        _BuyButton.gameObject.SetActive(true);
                        _BuyButton.interactable = true;
                    }
                    else
                    {
                        _SkillStateObject.gameObject.SetActive(true);
                        _BuyButton.gameObject.SetActive(false);
                    }
                    break;
                
                case EnhancementStatus.Owned:
                    _SkillStateBackground.color = _ColorSettings.OwnedColor;
                    _SkillStateLocalize.SetTerm("TABLET/UPGRADES_OWNED_LABEL");
                    _BuyButton.gameObject.SetActive(false);
                    _SkillStateObject.gameObject.SetActive(true);
                    break;
                
                case EnhancementStatus.Locked:
                    _SkillStateBackground.color = _ColorSettings.LockedColor;
                    _SkillStateLocalize.SetTerm("TABLET/UPGRADES_LOCKED_LABEL");
                    _BuyButton.gameObject.SetActive(false);
                    _SkillStateObject.gameObject.SetActive(true);
                    break;
                
                case EnhancementStatus.NotAffordable:
                    if (_AllowBuying)
                    {
                        // In buying mode the label is hidden, so only the disabled button signals
                        // that the price is too high.
                        _SkillStateBackground.color = _ColorSettings.AvailableColor;
                        _SkillStateLocalize.SetTerm("TABLET/UPGRADES_TOO_EXPENSIVE_LABEL");
                        _SkillStateObject.gameObject.SetActive(false);
                        _BuyButton.gameObject.SetActive(true);
                        _BuyButton.interactable = false;
                    }
                    else
                    {
                        _SkillStateBackground.color = _ColorSettings.LockedColor;
                        _SkillStateLocalize.SetTerm("TABLET/UPGRADES_TOO_EXPENSIVE_LABEL");
                        _SkillStateObject.gameObject.SetActive(true);
                        _BuyButton.gameObject.SetActive(false);
                    }
                    break;
            }
        }

        private void OnSkillBought()
        {
            // The selection is cleared on disable, so a confirmation accepted after that point
            // does nothing.
            if (_ActiveSkillSlotComponent == null)
            {
                return;
            }
            
            Debug.Log($"Buy clicked, selected skill effect {_ActiveSkillSlotComponent.EnhancementId}");

            _EnhancementsService.Unlock(_ActiveSkillSlotComponent.EnhancementId);
            
            // The refresh updates every slot's status first; OnSkillSelected then redraws the
            // details with the new status. For example, Available becomes Owned, which hides the
            // buy button and shows the owned label.
            RefreshComponent();
            OnSkillSelected(_ActiveSkillSlotComponent);
            ShowMessageBox("HARBOUR/SKILLS_UNLOCKED_SUCCESSFULLY");
        }

        /// <summary>
        /// Callbacks that are omitted reach MessageBoxProperties as null; the success message after
        /// a purchase is sent this way with no handlers.
        /// </summary>
        private void ShowMessageBox(
            string localizationTerm, 
            System.Action onConfirm = null, 
            System.Action onCancel = null)
        {
            var properties = new MessageBoxProperties(
                "UI/UI_GENERIC_CONFIRMATION_WINDOW_HEADER", 
                localizationTerm, 
                "UI/UI_BUTTON_ACCEPT", 
                onConfirm,
                "UI/UI_BUTTON_CANCEL",
                onCancel);
                
            // The box is shown by whatever listens for ShowMessageBox on the dispatcher, with this
            // component passed as the sender.
            MessageDispatcher.Signal(new ShowMessageBox { Properties = properties }, this);
        }
    }
}
