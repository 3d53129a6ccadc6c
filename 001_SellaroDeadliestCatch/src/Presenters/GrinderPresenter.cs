/*
 * Lets the player load bait blocks into the injected grinder and take bait back out. With an empty
 * hand, a use takes the grinder's content into the hand as Bait, unless the grinder is empty or
 * still grinding. With a held herring, saury or sardines bait block, a use drops the block, leaves
 * focus and starts grinding when the grinder allows it. Any other held item sends a
 * can't-put-it-here notification. The prompt switches to the take-bait text whenever the grinder
 * holds something.
 */
using UnityEngine;
using Zenject;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.Bait;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.Facade;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sellaro.DeadliestCatch.GameData.Notifications;
using Sirenix.OdinInspector;
#pragma warning disable 0649

using Shared = Sellaro.DeadliestCatch.GameData.Shared;


namespace Sellaro.DeadliestCatch.Presenters
{
    [RequireComponent(typeof(GrinderComponent))]
    public sealed class GrinderPresenter : PresenterBehaviour
    {
        [SerializeField] [BoxGroup("Action Texts")]
        private GameData.Shared.ActionText _ActionText;

        [SerializeField] [BoxGroup("Action Texts")]
        private GameData.Shared.ActionText _TakeBaitActionText;

        [SerializeField] [BoxGroup("Notifications")]
        private Notification _CantPutItHereNotification;

        [Inject]
        [UsedImplicitly]
        private PlayerInteractionHand _PlayerHand;

        [Inject]
        [UsedImplicitly]
        private GameFacade _GameFacade;

        [Inject]
        [UsedImplicitly]
        private Grinder _Grinder;
        

        public override bool IsBlocking { get; }

        public override void OnUse(Rewired.Player player)
        {
            if (_PlayerHand.CurrentItem == null)
            {
                if (_Grinder.IsEmpty)
                {

                    return;
                }

                // Taking is refused while grinding is in progress, so a use then does nothing.
                if (_Grinder.WorldState != Grinder.WorldStateEnum.Grinding)
                {
                    _PlayerHand.Grab((Bait)_Grinder.Take());
                }
            }
            else 
            {
                if (IsBaitBlock(_PlayerHand.CurrentItem.Type))
                {
                    if (_Grinder.IsGrindingPossible(_PlayerHand.CurrentItem))
                    {
                        // The item is captured before Drop so it can still be passed to Grind
                        // after the hand is cleared.
                        var item = _PlayerHand.CurrentItem;
                        _PlayerHand.Drop();
                        OnFocusOut();

                        _Grinder.Grind(item);
                    }
                    else
                    {
                        Debug.Log("Remove all bait from container first");
                        return;
                    }
                }
                else
                {
                    SendNotification(_CantPutItHereNotification);
                }


            } 

            // Local helper: only these three entity types count as bait blocks; every other type
            // reaches default and returns false.
            bool IsBaitBlock(Sellaro.DeadliestCatch.Gameplay.EntityType entityType)
            {
                switch (entityType)
                {
                    case EntityType.HerringBaitBlock:
                    case EntityType.SauryBaitBlock:
                    case EntityType.SardinesBaitBlock:
                        return true;
                    default:
                        return false;
                }
            }
        }

        protected override string EvaluateAvailableAction()
        {
            return _GameFacade.ActionButtonString + GetActionText();
        }

        private string GetActionText()
        {
            // The take-bait text is chosen from the grinder's contents alone, regardless of what
            // the hand holds.
            if (!_Grinder.IsEmpty)
            {
                return _TakeBaitActionText.StringVariable;
            }

            return _ActionText.StringVariable;
        }
    }
}
