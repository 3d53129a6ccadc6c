/*
 * Turns a use of this button into a coiler pull. OnUse fires the inspector click event and then
 * the public PressedEnableCoiler event, and the component subscribes to that event itself only
 * while enabled. The handler pulls the injected coiler when its world state is Attached; otherwise
 * it sends the attach-rope notification. The prompt joins the facade's button string with the
 * configured action text.
 */
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.Facade;
using Sellaro.DeadliestCatch.GameData.Notifications;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.Events;
using Zenject;

using Shared = Sellaro.DeadliestCatch.GameData.Shared;

namespace Sellaro.DeadliestCatch.Presenters
{
    public sealed class CoilerButtonPresenter : PresenterBehaviour
    {
        [SerializeField]
        private GameData.Shared.ActionText _ActionText;

        [SerializeField] [BoxGroup("Notifications")]
        private Notification _AttachRopeNotification;

        [SerializeField]
        private UnityEvent _OnClick;

        [Inject]
        private GameFacade _GameFacade;

        [Inject]
        [UsedImplicitly]
        private Coiler Coiler { get; set; }
        
        /// <summary>
        /// Raised on every use. This component's own OnEnableCoiler is added in OnEnable, so while
        /// the component is disabled a use still raises the event but this component does not pull.
        /// </summary>
        public event System.Action PressedEnableCoiler;
        
        public override void OnUse(Rewired.Player player)
        {
            _OnClick?.Invoke();
            PressedEnableCoiler?.Invoke();
        }
        
        private void OnEnable()
        {
            PressedEnableCoiler += OnEnableCoiler;
        }

        private void OnDisable()
        {
            PressedEnableCoiler -= OnEnableCoiler;
        }
        protected override string EvaluateAvailableAction()
        {
            return _GameFacade.ActionButtonString + (_ActionText == null ? " to use" : _ActionText.StringVariable);
        }
        private void OnEnableCoiler()
        {
            if (Coiler.WorldState != Coiler.WorldStateEnum.Attached)
            {
                SendNotification(_AttachRopeNotification);
                return;
            }
                
            Coiler.Pull();
        }
    }
}
