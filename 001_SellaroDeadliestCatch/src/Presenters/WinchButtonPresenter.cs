/*
 * A winch control button whose _Up flag decides direction: each use calls MoveUp or MoveDown on
 * the injected winch, then raises the inspector click event. The prompt joins the facade's action
 * button string with the assigned action text, or with the localized TOOLTIPS/TO_USE text when
 * none is set.
 */
using I2.Loc;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.Facade;
using UnityEngine;
using UnityEngine.Events;
using Zenject;

using Shared = Sellaro.DeadliestCatch.GameData.Shared;

namespace Sellaro.DeadliestCatch.Presenters
{
    public sealed class WinchButtonPresenter : PresenterBehaviour
    {
        [SerializeField]
        private bool _Up;

        [SerializeField]
        private GameData.Shared.ActionText _ActionText;

        [SerializeField]
        private UnityEvent _OnClick;

        [Inject]
        private Winch _Winch;

        [Inject]
        private GameFacade _GameFacade;

        public override void OnUse(Rewired.Player player)
        {
            if (_Up)
            {
                _Winch.MoveUp();
            }
            else
            {
                _Winch.MoveDown();
            }
            _OnClick?.Invoke();
        }

        protected override string EvaluateAvailableAction()
        {
            return _GameFacade.ActionButtonString +
                   (_ActionText == null ? LocalizationManager.GetTranslation("TOOLTIPS/TO_USE") : _ActionText.StringVariable);
        }
    }
}
