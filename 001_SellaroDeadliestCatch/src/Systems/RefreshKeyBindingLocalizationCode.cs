/*
 * Sets a label's current localization term on it again each time the control mapper raises
 * OnRefresh. It subscribes in OnEnable and unsubscribes in OnDisable, so refreshes are handled
 * only while the component is enabled.
 */
using Sellaro.DeadliestCatch.Systems.Input;
using I2.Loc;
using UnityEngine;
using JetBrains.Annotations;
using Zenject;

namespace Sellaro.DeadliestCatch.Systems
{
    public class RefreshKeyBindingLocalizationCode : MonoBehaviour
    {
        [SerializeField] private Localize _LocalizeLabel;

        [Inject] private ControlMapper _ControlMapper;

        private void OnEnable()
        {
            _ControlMapper.OnRefresh += RefreshLocalizationCode;
        }

        private void OnDisable()
        {
            _ControlMapper.OnRefresh -= RefreshLocalizationCode;
        }

        private void RefreshLocalizationCode(object sender, ControlMapper.RefreshArgs args)
        {
            _LocalizeLabel.SetTerm(_LocalizeLabel.Term);
        }
    }
}
