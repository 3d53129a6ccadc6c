/*
 * Opens or closes a hatch when the player uses it. The HatchComponent is looked up in Awake, so
 * OnUse depends on Awake having run first.
 */
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.Ship;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Presenters
{
    [RequireComponent(typeof(HatchComponent))]
    public sealed class HatchPresenter : PresenterBehaviour
    {
        [SerializeField]
        private GameData.Shared.ActionText _ActionText;

        [Inject]
        private Gameplay.Facade.GameFacade _GameFacade;

        private HatchComponent _HatchComponent;

        public override void OnUse(Rewired.Player player)
        {
            _HatchComponent.Toggle();
        }

        private void Awake()
        {
            _HatchComponent = GetComponent<HatchComponent>();
        }

        protected override string EvaluateAvailableAction()
        {
            // Falls back to the TOOLTIPS/TO_USE translation when no ActionText is assigned.
            return _GameFacade.ActionButtonString + (_ActionText == null ? I2.Loc.LocalizationManager.GetTranslation("TOOLTIPS/TO_USE") : _ActionText.StringVariable);
        }
    }
}
