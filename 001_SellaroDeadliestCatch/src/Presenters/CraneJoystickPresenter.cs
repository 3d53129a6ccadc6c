/*
 * Crane joystick prompt: a use only raises the OnUseCraneJoystick UnityEvent, so what the joystick
 * does is wired in the inspector. It counts as active only while the facade reports an empty hand.
 * Its prompt falls back to the localized TOOLTIPS/TO_USE entry when no action text is assigned.
 */
using I2.Loc;
using JetBrains.Annotations;

using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.Facade;
using Sellaro.DeadliestCatch.GameData.Notifications;

using UnityEngine;
using UnityEngine.Events;

using Zenject;

using Shared = Sellaro.DeadliestCatch.GameData.Shared;

namespace Sellaro.DeadliestCatch.Presenters
{
    public sealed class CraneJoystickPresenter : PresenterBehaviour
    {
        public UnityEvent OnUseCraneJoystick;

        [SerializeField]
        private GameData.Shared.ActionText _ActionText;

        [Inject]
        private GameFacade _GameFacade;

        public override void OnUse(Rewired.Player player)
        {
            OnUseCraneJoystick?.Invoke();
        }

        protected override bool _IsPresenterActive => _GameFacade.IsHandEmpty();

        protected override string EvaluateAvailableAction()
        {
            return _GameFacade.ActionButtonString +
                   (_ActionText == null ? LocalizationManager.GetTranslation("TOOLTIPS/TO_USE") : _ActionText.StringVariable);
        }
    }
}
