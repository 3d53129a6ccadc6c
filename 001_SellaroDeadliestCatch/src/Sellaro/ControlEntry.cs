/*
 * Builds the on-screen entry for one key binding. Initialize stores the binding, sets the
 * binding's action name as the Localize term for the description, and then clones the
 * ControlHintIcon template under IconsHolder once for each key code. Each clone receives the
 * binding and its key index.
 */
using I2.Loc;
using Sellaro.DeadliestCatch.Systems.Input;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro
{
    /// <summary>
    /// Initialises one control (its icons plus its description text).
    /// </summary>
    public sealed class ControlEntry : MonoBehaviour
    {
        [SerializeField, TitleGroup("References"), FoldoutGroup("References/Panel")]
        private RectTransform _IconsHolder;

        [SerializeField, TitleGroup("References"), FoldoutGroup("References/Panel")]
        private TMPro.TMP_Text _DescriptionText;

        [SerializeField, TitleGroup("References"), FoldoutGroup("References/Panel")]
        private Localize _DescriptionLocalize;

        [SerializeField, TitleGroup("References"), FoldoutGroup("References/Panel")]
        private ControlIcon _ControlHintIcon;

        private KeyActionBinding _KeyActionBinding;

        public void Initialize(KeyActionBinding keyActionBinding)
        {
            _KeyActionBinding = keyActionBinding;
            _DescriptionLocalize.SetTerm(_KeyActionBinding.ActionName);

            // A binding with zero key codes gets a localized description but no icons. Nothing
            // removes earlier children, so calling Initialize again on the same entry adds a
            // second set of icons.
            for (int i = 0; i < _KeyActionBinding.KeyCodes.Count; i++)
            {
                CreateIcon(_KeyActionBinding, i);
            }
        }

        private ControlIcon CreateIcon(KeyActionBinding binding, int index)
        {
            // The template's whole GameObject is cloned, not just the component, so the copy keeps
            // the template's hierarchy; GetComponent then fetches the ControlIcon on the clone's
            // root.
            ControlIcon view = Instantiate(_ControlHintIcon.gameObject, _IconsHolder)
                .GetComponent<ControlIcon>();
            view.Initialize(binding, index);
            return view;
        }
    }
}
