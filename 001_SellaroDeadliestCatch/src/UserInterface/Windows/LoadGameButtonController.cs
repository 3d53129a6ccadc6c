/*
 * Sets a load button's state each time it is enabled. With _CheckSaveCount, the button is
 * interactable only when the save system holds at least one header. With _HideButtonIfInactive, a
 * non-interactable button deactivates its parent object instead of staying visible.
 */
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
    [RequireComponent(typeof(Button))]
    public sealed class LoadGameButtonController : MonoBehaviour
    {
        [SerializeField] private bool _CheckSaveCount;
        [SerializeField] private bool _HideButtonIfInactive;
        
        [Inject] private SaveSystem _SaveSystem;
        
        private Button _LoadGameButton;
        
        private void Awake()
        {
            _LoadGameButton = GetComponent<Button>();
        }

        private void OnEnable()
        {
            if (_CheckSaveCount)
            {
                _LoadGameButton.interactable = _SaveSystem.Headers.Count != 0;
            }

            if (_LoadGameButton.interactable || !_HideButtonIfInactive)
            {
                return;
            }
            transform.parent.gameObject.SetActive(false);
        }
    }
}
