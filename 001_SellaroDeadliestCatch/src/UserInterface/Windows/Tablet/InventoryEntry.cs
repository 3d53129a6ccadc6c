/*
 * Fills one inventory row for an entity type with an icon, a localized name and description, an
 * item count and durability, and keeps a pool of detail rows under an expandable subcontent
 * container. UpdateValues hides the row when the count is zero. Otherwise it sorts the subcontent
 * models by durability, feeds the lowest and highest values into the range sliders, and reuses,
 * creates or deactivates detail rows to match. The expand button toggles the subcontent container
 * only while this row is enabled. DisplayedEntityType is what the inventory filters read to decide
 * visibility.
 */
using System.Collections.Generic;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Localization;
using UnityEngine;
using UnityEngine.UI;
using Sirenix.OdinInspector;
using TMPro;
using I2.Loc;
using System.Linq;
using static Galmevio.DeadliestCatch.UserInterface.Windows.Tablet.InventoryScreen;

namespace Sellaro.DeadliestCatch.UserInterface.Windows.Tablet
{
	public class InventoryEntry : MonoBehaviour
	{
		[SerializeField, BoxGroup("Template")] private InventoryEntryDetail _DetailTemplate;

		[SerializeField, BoxGroup("References")] private Image _IconImage;
		[SerializeField, BoxGroup("References")] private Localize _NameLocalizeComponent;
		[SerializeField, BoxGroup("References")] private Localize _DescriptionLocalizeComponent;
		[SerializeField, BoxGroup("References")] private TMP_Text _CountText;
		[SerializeField, BoxGroup("References")] private Slider _MinRangeSlider;
        [SerializeField, BoxGroup("References")] private Slider _MaxRangeSlider;
        [SerializeField, BoxGroup("References")] private TMP_Text _DurabilityText;
        [SerializeField, BoxGroup("References")] private ExpandButton _ExpandButton;


		[SerializeField, BoxGroup("Subcontent")] private RectTransform _SubcontentContainer;

        private EntityType _EntityType;
        private bool _IsHiddenForNoItems;
        private List<InventoryEntryDetail> _SubentriesList = new List<InventoryEntryDetail>();

        public EntityType DisplayedEntityType => _EntityType;

        private List<SubcontentEntryModel> _SubcontentEntryModels;

        public void UpdateValues(Sprite icon, localized_string nameLocalizedString, localized_string descriptionLocalizedString, EntityType entityType,
            int count, List<SubcontentEntryModel> subcontentEntries)
		{
            // A zero count hides the row and leaves its previous values and type in place. A row
            // it hid while showing is shown again once items are back; one a filter hid stays hidden.
            if(count == 0)
            {
                // The OR keeps the flag set when a row already hidden for a zero count gets
                // another zero count.
                _IsHiddenForNoItems |= gameObject.activeSelf;
                gameObject.SetActive(false);
                return;
            }

            if (_IsHiddenForNoItems)
            {
                _IsHiddenForNoItems = false;
                gameObject.SetActive(true);
            }

            _IconImage.sprite = icon;
            _NameLocalizeComponent.SetTerm(nameLocalizedString.TranslationKey);
            _DescriptionLocalizeComponent.SetTerm(descriptionLocalizedString.TranslationKey);
            _EntityType = entityType;

            _CountText.text = $"{count}";

                     
            // Ascending order: with durabilities 0.9 and 0.3, entries[0] is 0.3, so the max slider
            // gets 0.3, the min slider gets 0.9 and the label reads 30.0%. With no entries, the
            // sliders and the label keep their previous values.
            var entries = subcontentEntries.OrderBy(x => x.Durability).ToList();

            if(entries.Count > 0)
            {
                _MaxRangeSlider.value = entries[0].Durability;
                _MinRangeSlider.value = entries[entries.Count - 1].Durability;
                _DurabilityText.text = $"{(entries[0].Durability * 100):F1}%";
            }     

            var iterator = 0;

            // Detail rows are matched to entries by index and never destroyed. With 5 pooled rows
            // and 3 entries, rows 0 to 2 are reinitialized and rows 3 and 4 are deactivated below;
            // with 6 entries, all 5 are reused and 1 new row is instantiated.
            foreach (var entry in entries)
            {
                if (iterator <= _SubentriesList.Count - 1)
                {
                    _SubentriesList[iterator].Initialize(entry);
                    _SubentriesList[iterator].gameObject.SetActive(true);
                }
                else InstantiateEntry(entry);

                iterator++;
            }

            if (iterator <= _SubentriesList.Count - 1)
            {
                for (int i = iterator; i < _SubentriesList.Count; i++)
                {
                    _SubentriesList[i].gameObject.SetActive(false);
                }
            }
        }

        private void OnEnable()
        {
            // Paired with the unsubscribe in OnDisable, so enabling the row again never adds a
            // second handler.
            _ExpandButton.ExpandStateChanged += EnableSubcontent;
        }

        private void OnDisable()
        {
            _ExpandButton.ExpandStateChanged -= EnableSubcontent;
        }

        private void EnableSubcontent(bool enable)
        {
            _SubcontentContainer.gameObject.SetActive(enable);
        }

        private void InstantiateEntry(SubcontentEntryModel model)
        {
            var instance = Instantiate(_DetailTemplate, _SubcontentContainer);
            instance.Initialize(model);
            instance.gameObject.SetActive(true);
            _SubentriesList.Add(instance);
        }
    }
}
