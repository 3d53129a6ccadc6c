/*
 * Runs the tablet upgrades list. On enable it builds one entry view per upgrade definition, shows
 * each with its status from the enhancements service, and listens for filter changes until
 * disabled. A buy click opens a confirmation box through the message dispatcher; confirming
 * unlocks the enhancement, refreshes every row and reports success in a second box. Filter changes
 * show exactly those rows whose stored status the filter controller contains.
 */
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.Enhancements;
using Sellaro.DeadliestCatch.Gameplay.Services;
using static Sellaro.DeadliestCatch.UserInterface.External.Messages;
using Sellaro.Messages;
using Sirenix.OdinInspector;
using System;
using System.Collections.Generic;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.UserInterface.Windows.Tablet
{
    public sealed class UpgradesScreen : MonoBehaviour
    {
        private const string _ReferencesGroup = "References";

        [SerializeField, BoxGroup(_ReferencesGroup)] private UpgradesEntryView _TemplatePrefab = default;
        [SerializeField, BoxGroup(_ReferencesGroup)] private UpgradesFiltersController _Filters = default;

        [UsedImplicitly, Inject] private IEnhancementsManager _EnhancementsManager;
        [UsedImplicitly, Inject] private IEnhancementsService _EnhancementsService;

        private readonly List<UpgradesEntryView> _Entries = new List<UpgradesEntryView>();

        private void OnEnable()
        {
            // Refresh runs before the subscription, so the rows exist when the first filter change
            // arrives.
            Refresh();

            _Filters.FiltersChanged += OnFiltersChanged;
        }

        private void OnDisable()
        {
            _Filters.FiltersChanged -= OnFiltersChanged;
        }

        private void Refresh()
        {
            var upgradesDefinitions = _EnhancementsManager.UpgradesDefinitions;

            BuildTemplatesList(_Entries, _TemplatePrefab, upgradesDefinitions.Count);

            for (var i = 0; i < upgradesDefinitions.Count; i++)
            {
                var upgradesEntry               = _Entries[i];
                var enhancementsDefinition      = upgradesDefinitions[i];
                var enhancementStatus           = _EnhancementsService.GetStatusFor(enhancementsDefinition.Id);

                upgradesEntry.Refresh(enhancementsDefinition, enhancementStatus);

                // Clearing first keeps repeated refreshes from stacking handlers; the lambda
                // captures this iteration's view, so each button confirms its own upgrade.
                upgradesEntry.Buying.onClick.RemoveAllListeners();
                upgradesEntry.Buying.onClick.AddListener(() => OnUpgradeBought(upgradesEntry));
            }
        }

        private void OnUpgradeBought(UpgradesEntryView entryView)
        {
            // Cancel gets an empty action, so cancelling runs no code here.
            ShowMessageBox("HARBOUR/UPGRADES_CONFIRMATION_MESSAGE", () => OnUpgradeConfirmed(entryView.EnhancementId), () => { });
        }

        private void OnUpgradeConfirmed(EnhancementId enhancementId)
        {
            _EnhancementsService.Unlock(enhancementId);

            // Re-reads every status, so the unlocked row and any other row whose status changed
            // show their new state.
            Refresh();

            ShowMessageBox("HARBOUR/UPGRADES_UNLOCKED_SUCCESSFULLY");
        }

        private void OnFiltersChanged()
        {
            foreach (var entry in _Entries)
            {
                if(_Filters.Contains(entry.EnhancementStatus) == true)
                {
                    entry.gameObject.SetActive(true);
                }
                else
                {
                    entry.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Grows by cloning the template under the template's own parent and activating each clone,
        /// or shrinks by destroying rows from the end; the template itself is never added or
        /// removed. With 3 rows and 5 needed, 2 clones are added; with 5 rows and 2 needed, the
        /// last 3 are destroyed.
        /// </summary>
        private void BuildTemplatesList<T>(List<T> collection, T template, int entries) where T : MonoBehaviour
		{
			if (collection.Count == entries)
				return;

			if (collection.Count < entries)
			{
				while (collection.Count < entries)
				{
					var parent = template.transform.parent;

					var instance = Instantiate(template, parent, false);
					// Activated explicitly, so the template may stay inactive in the scene while
					// its clones show.
					instance.gameObject.SetActive(true);
					
					collection.Add(instance);
				}
			}
			else
			{
				while (collection.Count > entries)
				{
					var entry = collection[collection.Count - 1];
					collection.Remove(entry);
					Destroy(entry.gameObject);
				}
			}
		}

        private void ShowMessageBox(string localizationTerm, Action onConfirm = null, Action onCancel = null)
        {
            // Every box uses the generic confirmation header and the accept and cancel labels;
            // only the body term and the callbacks vary, and both callbacks default to null.
            var properties = new MessageBoxProperties(          
                               "UI/UI_GENERIC_CONFIRMATION_WINDOW_HEADER",
                               localizationTerm,
                               "UI/UI_BUTTON_ACCEPT",
                               onConfirm,
                               "UI/UI_BUTTON_CANCEL",
                               onCancel);

            var message = new ShowMessageBox { Properties = properties };
            MessageDispatcher.Signal(message, this);
        }
    }
}
