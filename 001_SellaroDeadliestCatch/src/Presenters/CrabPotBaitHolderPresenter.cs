/*
 * Lets the player load or unload a crab pot's bait through a single use action. OnUse chooses
 * between taking the mounted bait into an empty hand, mounting a bait the hand holds, or pulling
 * bait automatically from the grinder or fridge when the bait-at-hand enhancement is owned. A
 * placeholder ghost model is shown only while the pot sits on the ramp with no bait mounted. The
 * crab pot's world-state and bait events keep the ghost in step; they are subscribed in OnEnable
 * and released in OnDisable.
 */
using I2.Loc;
using JetBrains.Annotations;
using MEC;
using Sellaro.DeadliestCatch.GameData.Equipment;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.Bait;
using Sellaro.DeadliestCatch.Gameplay.CrabPot;
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;
using Sellaro.DeadliestCatch.Gameplay.Enhancements;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.Facade;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sellaro.DeadliestCatch.Gameplay.Services;
using Sellaro.DeadliestCatch.GameData.Notifications;
using Sellaro.DeadliestCatch.GameData.Shared;
using Sellaro.DeadliestCatch.Structure;
using Sellaro.DeadliestCatch.Systems.Entities;
using Rewired;
using UnityEngine;
using UnityEngine.Serialization;
using Zenject;

namespace Sellaro.DeadliestCatch.Presenters
{
    public sealed class CrabPotBaitHolderPresenter : PresenterBehaviour
    {
        [SerializeField] private CrabPotComponent _CrabPotComponent;
        [SerializeField] private Notification _NotEnoughBaitsNotification;
        [SerializeField] private EntityTypeList _PossibleBaits;
        [SerializeField] private Transform _BaitHolderTransform;
        [SerializeField] private ActionText _ActionText;
        [SerializeField] private ActionText _RemoveActionText;
        [SerializeField] private GameObject _Ghost;

        //Zenject References
        [Inject][UsedImplicitly] private CrabPot _CrabPot;
        [Inject][UsedImplicitly] private PlayerInteractionHand _PlayerHand;
        [Inject][UsedImplicitly] private GameFacade _GameFacade;
        [Inject][UsedImplicitly] private Game _Game;
        [Inject][UsedImplicitly] private IEnhancementsService _EnhancementsService;

        [Inject][UsedImplicitly] private Grinder _Grinder;
        [Inject(Id = StorageTypes.Fridge)][UsedImplicitly] private ItemsStorage _Fridge;

        //Private Fields
        private CoroutineHandle _UpdateHandle;
        
        //Public Methods
        public override void OnUse(Player player)
        {
            // With an empty hand the player either takes back the mounted bait or, with the
            // enhancement owned, has one fetched automatically.
            if (_PlayerHand.CurrentItem == null)
            {
                if (_CrabPot.Bait != null)
                {
                    // The bait reference is kept before removal, so the same object can be handed
                    // over after TryRemoveBait succeeds; if removal fails, the hand stays empty.
                    var bait = _CrabPot.Bait;

                    if (((ITaskManageableCrabPot)_CrabPot).TryRemoveBait())
                    {
                        _PlayerHand.Grab(bait);
                    }
                }else if (IsBaitCloseAtHand)
                {
                    TryMountBait();
                }
            }
            else
            {
                // Only types listed in _PossibleBaits count as bait, and the cast below assumes
                // each of them is a Bait item, otherwise it throws.
                if (Validate(_PlayerHand.CurrentItem.Type))
                {
                    var bait = (Bait)_PlayerHand.CurrentItem;

                    // If a bait is already mounted, the held bait stays in the hand and nothing
                    // changes.
                    if (_CrabPotComponent.BaitMounted)
                    {
                        Debug.Log("Cant mount bait...");
                        return;
                    }

                    _PlayerHand.Drop();
                    _CrabPotComponent.TryMountBait(bait);
                    _Ghost.SetActive(false);
                }else if (IsBaitCloseAtHand && !_CrabPotComponent.BaitMounted)
                {
                    TryMountBait();
                }
            }
        }
        
        //Protected Properties
        protected override bool _IsPresenterActive => _CrabPotComponent.DoorState == CrabPot.DoorStateEnum.Open && _CrabPotComponent.Crabs.Count == 0;
        
        //Unity Lifecycle
        private void Awake()
        {
        }

        private void Start()
        {
            RefreshGhost(_CrabPot.WorldState);
        }

        private void OnEnable()
        {
            _CrabPot.OnWorldStateChanged += CrabPotOnWorldStateChanged;
            _CrabPot.OnBaitMounted += CrabPotOnBaitMounted;
            _CrabPot.OnBaitRemoved += CrabPotOnBaitRemoved;
        }

        private void OnDisable()
        {
            _CrabPot.OnWorldStateChanged -= CrabPotOnWorldStateChanged;
            _CrabPot.OnBaitMounted -= CrabPotOnBaitMounted;
            _CrabPot.OnBaitRemoved -= CrabPotOnBaitRemoved;
        }

        //Private Properties
        private bool IsBaitCloseAtHand
        {
            get
            {
                var id = EnhancementId.SKILLS_DECKHANDS_KNOW_HOW_BAIT_CLOSE_AT_HAND;

                return _EnhancementsService.GetStatusFor(id) == EnhancementStatus.Owned;
            }
        }
        
        //Protected Methods
        protected override string EvaluateAvailableAction()
        {
            // A mounted bait switches the prompt to the remove text; either text falls back to the
            // localized generic use string when its ActionText is not assigned.
            if (_CrabPot.Bait != null)
            {
                return _GameFacade.ActionButtonString + ((_RemoveActionText == null) ? LocalizationManager.GetTranslation("TOOLTIPS/TO_USE") : _RemoveActionText.StringVariable);
            }

            return _GameFacade.ActionButtonString + ((_ActionText == null) ? LocalizationManager.GetTranslation("TOOLTIPS/TO_USE") : _ActionText.StringVariable);
        }
        
        private bool Validate(EntityType equipmentType)
        {
            return _PossibleBaits.Includes(equipmentType);
        }
        
        //Private Methods
        private void RefreshGhost(CrabPot.WorldStateEnum state)
        {
            // Example: on the ramp with no bait the ghost shows; mounting a bait or moving the pot
            // off the ramp hides it.
            _Ghost.SetActive(!_CrabPotComponent.BaitMounted && state == CrabPot.WorldStateEnum.OnRamp);
        }
        
        //Callback Methods
        private void CrabPotOnWorldStateChanged(object sender, CrabPot.WorldStateChanged args)
        {
            RefreshGhost(args.WorldState);
        }

        private void CrabPotOnBaitMounted(object sender, CrabPot.BaitMounted args)
        {
            RefreshGhost(_CrabPot.WorldState);
        }
        
        private void CrabPotOnBaitRemoved(object sender, CrabPot.BaitRemoved args)
        {
            RefreshGhost(_CrabPot.WorldState);
        }
        
        private void TryMountBait()
        {
            Bait bait = null;
            // A non-empty grinder takes priority, and the fridge is searched only when the grinder
            // is empty.
            if (_Grinder.IsEmpty)
            {
                // The fridge is searched in list order and the first type it can supply wins; with
                // a list of A then B and only B stored, A fails and B is taken.
                for (var i = 0; i < _PossibleBaits.Descriptors.Count; i++)
                {
                    var entityType = _PossibleBaits.Descriptors[i];
                    if (_Fridge.TryTake(entityType, 0, out var item))
                    {
                        bait = (Bait) item;
                        break;
                    }
                }
            }
            else
            {
                // If the grinder yields something that is not a Bait, the cast gives null and the
                // player is sent the not-enough-bait notification.
                bait = _Grinder.Take() as Bait;
            }
            
            if (bait != null)
            {
                _CrabPotComponent.TryMountBait(bait);
                _Ghost.SetActive(false);
            }
            else
            {
                SendNotification(_NotEnoughBaitsNotification);
            }
        }
    }
}
