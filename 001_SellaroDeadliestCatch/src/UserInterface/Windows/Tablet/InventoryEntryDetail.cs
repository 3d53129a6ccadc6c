/*
 * Shows one item of an inventory row's subcontent: Initialize keeps the model, sets the name term,
 * puts the durability on the slider and writes it as a percentage with one decimal, so 0.5 shows
 * as "50.0 %".
 */
using Sirenix.OdinInspector;
using TMPro;
using I2.Loc;
using UnityEngine.UI;
using UnityEngine;

namespace Sellaro.DeadliestCatch.UserInterface.Windows.Tablet
{
    public class InventoryEntryDetail : MonoBehaviour
    {
        [SerializeField, BoxGroup("References")] private Localize _NameLocalize;
        [SerializeField, BoxGroup("References")] private Slider _DurabilitySlider;
        [SerializeField, BoxGroup("References")] private TMP_Text _DurabilityValue;

        private Galmevio.DeadliestCatch.UserInterface.Windows.Tablet.InventoryScreen.SubcontentEntryModel _Model;

        public void Initialize(Galmevio.DeadliestCatch.UserInterface.Windows.Tablet.InventoryScreen.SubcontentEntryModel model)
        {
            _Model = model;
            _NameLocalize.SetTerm(_Model.Name.TranslationKey);
            _DurabilitySlider.value = _Model.Durability;
            _DurabilityValue.text = $"{_Model.Durability * 100:F1} %";
        }
    }
}
