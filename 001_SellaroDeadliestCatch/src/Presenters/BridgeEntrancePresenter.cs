/*
 * Lets the player enter the bridge by using this object while holding nothing. The presenter
 * counts as active only when the game facade reports an empty hand. Its prompt joins the action
 * button label with the configured action text, or with the localized default use tooltip when
 * none is set.
 */
using I2.Loc;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.GameData.Shared;
using Sellaro.DeadliestCatch.Gameplay.Facade;
using Sellaro.DeadliestCatch.Gameplay.Ship;
using Rewired;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Presenters
{
    [RequireComponent(typeof(BridgeEntrance))]
    public sealed class BridgeEntrancePresenter : PresenterBehaviour
    {
        [SerializeField] private ActionText _ActionText;

        [Inject, UsedImplicitly] private GameFacade _GameFacade;

        private BridgeEntrance _BridgeEntrance;

        public override void OnUse(Player player)
        {
            _BridgeEntrance.EnterBridge();
        }

        #region Unity Events

        [UsedImplicitly]
        private void Awake()
        {
            // RequireComponent guarantees a BridgeEntrance on this object, so OnUse calls it
            // without a null check.
            _BridgeEntrance = GetComponent<BridgeEntrance>();
        }

        #endregion

        #region Overrides of PresenterBehaviour

        protected override bool _IsPresenterActive
        {
            get { return _GameFacade.IsHandEmpty(); }
        }

        protected override string EvaluateAvailableAction()
        {
            return _GameFacade.ActionButtonString +
                   (_ActionText == null ? LocalizationManager.GetTranslation("TOOLTIPS/TO_USE") : _ActionText.StringVariable);
        }

        #endregion
    }
}
