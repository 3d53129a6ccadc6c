/*
 * One selectable season tile. Refresh stores an index and shows it as the label. Select and
 * Deselect show or hide the border image. The button is exposed so that other code can attach
 * click handlers.
 */
using I2.Loc;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Sellaro.DeadliestCatch.UserInterface.Windows.Tablet
{
    public sealed class SeasonComponent : MonoBehaviour
    {
        [UnityEngine.SerializeField]
        [BoxGroup(_ReferencesGroup)] 
        private	Button _SeasonButton = null;
        
        [UnityEngine.SerializeField]
        [BoxGroup(_ReferencesGroup)] 
        private	TextMeshProUGUI _SeasonNumberText = null;

        [UnityEngine.SerializeField]
        [BoxGroup(_ReferencesGroup)] 
        private	Image _BorderImage = null;

        private const string _ReferencesGroup = "References";
        
        public int Index { get; private set; }

        public Button Button => _SeasonButton;
        
        /// <summary>
        /// Shows the index exactly as given, so calling Refresh(0) displays "0".
        /// </summary>
        public void Refresh(int index)
        {
            Index = index;
            _SeasonNumberText.text = $"{Index}";
        }
        
        /// <summary>
        /// Only toggles the border. Clearing the border on other tiles is up to the caller.
        /// </summary>
        public void Select()
        {
            _BorderImage.gameObject.SetActive(true);
        }
        
        public void Deselect()
        {
            _BorderImage.gameObject.SetActive(false);
        }
    }
}
