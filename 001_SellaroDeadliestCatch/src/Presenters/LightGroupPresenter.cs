/*
 * Toggles a light group when the player uses the switch, after firing the inspector-configured
 * switch event, and shows a use prompt.
 */
using I2.Loc;
using Sellaro.Core;
using Sellaro.DeadliestCatch.GameData.Shared;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.Facade;
using Sellaro.DeadliestCatch.Gameplay.Lights;
using JetBrains.Annotations;
using Rewired;
using UnityEngine;
using UnityEngine.Events;
using Zenject;

namespace Sellaro.DeadliestCatch.Presenters
{
    public sealed class LightGroupPresenter : PresenterBehaviour
    {
        [SerializeField] private LightGroupComponent _LightGroupComponent;
        
        [SerializeField] private ActionText _ActionText;
        [SerializeField] private UnityEvent _OnSwitchUse;
        
        [Inject] private GameFacade _GameFacade;
        
        public override void OnUse(Player player)
        {
            // The event fires before the toggle, so listeners run before the group's state
            // changes.
            _OnSwitchUse?.Invoke();
            _LightGroupComponent.LightGroup.Toggle();
        }
        
        protected override string EvaluateAvailableAction()
        {
            // A missing ActionText falls back to the localized generic "use" term.
            return _GameFacade.ActionButtonString + (_ActionText == null ? LocalizationManager.GetTranslation("TOOLTIPS/TO_USE") : _ActionText.StringVariable);
        }
    }
}
