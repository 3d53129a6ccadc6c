/*
 * Opens and closes a crab pot's door when the player uses it, raising the matching inspector event
 * only when the door actually changes. The use action is offered only while the door can be
 * opened, and highlighting is enabled only while the pot is on the ramp. The world-state
 * subscription is made in Awake and released in OnDestroy, so highlighting stays updated even
 * while the component is disabled.
 */
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.CrabPot;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.Facade;
using Sellaro.DeadliestCatch.GameData.Shared;
using Rewired;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;
using Zenject;

namespace Sellaro.DeadliestCatch.Presenters
{
    public sealed class CrabPotDoorPresenter : PresenterBehaviour
    {
        //Inspector Fields
        [SerializeField] private UnityEvent _OnOpenDoor;
        [SerializeField] private UnityEvent _OnCloseDoor;
        
        [FormerlySerializedAs("_CrabPot")] 
        [SerializeField] private CrabPotComponent _CrabPotComponent;

        [SerializeField] private ActionText _OpenCrabDoorActionText;
        [SerializeField] private ActionText _CloseCrabDoorActionText;
        
        //Zenject References
        [Inject] private GameFacade _GameFacade;
        [Inject] private CrabPot _CrabPot;
        
        //Private Fields
        private HighlightExtension _HighlightExtension;
        
        public override void OnUse(Player player)
        {
            if (_CrabPotComponent.DoorState == CrabPot.DoorStateEnum.Open)
            {
                // When the door refuses to change, the method returns before the event is raised
                // and before the prompt is refreshed.
                if (!_CrabPotComponent.TryCloseDoor()) return;
                
                _OnCloseDoor?.Invoke();
            }
            else
            {
                if (!_CrabPotComponent.TryOpenDoor()) return;
                
                _OnOpenDoor?.Invoke();
            }

            // The prompt text depends on the door state, so it is refreshed after a successful
            // change.
            ShowAvailableAction();
        }

        protected override bool _IsPresenterActive => _CrabPotComponent.CanOpenDoor;

        private void Awake()
        {
            // Requires a HighlightExtension on the same GameObject; the refresh on the next line
            // uses it right away.
            _HighlightExtension = GetComponent<HighlightExtension>();
            _CrabPot.OnWorldStateChanged += CrabPotOnWorldStateChanged;
            RefreshHighlighterExtension(_CrabPot.WorldState);
        }

        private void OnDestroy()
        {
            _CrabPot.OnWorldStateChanged -= CrabPotOnWorldStateChanged;
        }

        protected override string EvaluateAvailableAction()
        {
            return _GameFacade.ActionButtonString + (_CrabPotComponent.DoorState == CrabPot.DoorStateEnum.Open
                       ? _OpenCrabDoorActionText.StringVariable
                       : _CloseCrabDoorActionText.StringVariable);
        }

        private void CrabPotOnWorldStateChanged(object sender, CrabPot.WorldStateChanged e)
        {
            RefreshHighlighterExtension(e.WorldState);
        }

        private void RefreshHighlighterExtension(CrabPot.WorldStateEnum state)
        {
            _HighlightExtension.enabled = state == CrabPot.WorldStateEnum.OnRamp;
        }
    }
}
