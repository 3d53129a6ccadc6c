/*
 * Lets the player unhook a winch hook at the launcher cage holder. The presenter is active only
 * when four conditions hold: the launcher is unoccupied, it is not Up and not moving, the held
 * item's type is in the configured list, and the item as IWinchAttacher reports IsUsed. A use then
 * calls TryDetach on the held item as a WinchHook.
 */
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.Bait;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.Facade;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sellaro.DeadliestCatch.Systems.Entities;
using UnityEngine;
using Zenject;

using Shared = Sellaro.DeadliestCatch.GameData.Shared;

namespace Sellaro.DeadliestCatch.Presenters
{
    public sealed class LauncherCageHolderPresenter : PresenterBehaviour
    {
        [SerializeField]
        private EntityTypeList _PossibleEquipmentTypes;

        [SerializeField]
        private GameData.Shared.ActionText _ActionText;

        [Inject]
        [UsedImplicitly]
        private PlayerInteractionHand _PlayerHand;

        [Inject]
        private GameFacade _GameFacade;

        public override void OnUse(Rewired.Player player)
        {
            // Relies on CheckIsActive having already limited the held item to the configured
            // equipment types.
            var item = (WinchHook)_PlayerHand.CurrentItem;
            if (item == null)
            {
                return;
            }

            item.TryDetach();
        }

        private void Awake()
        {
            
        }

        protected override bool _IsPresenterActive => CheckIsActive();

        protected override string EvaluateAvailableAction()
        {
            return _GameFacade.ActionButtonString +
                   (_ActionText == null ? I2.Loc.LocalizationManager.GetTranslation("TOOLTIPS/TO_USE") : _ActionText.StringVariable);
        }

        private bool CheckIsActive()
        {
            // Checks run from launcher state to hand contents. Example: a launcher that is not Up
            // and not moving, with a used attacher of a listed type in hand, reaches the final
            // return and yields true.
            if (_GameFacade.IsLauncherOccupied)
            {
                return false;
            }

            if (_GameFacade.CurrentLauncherState == Launcher.WorldState.Up ||
                _GameFacade.IsLauncherMoving)
            {
                return false;
            }
            
            if (_PlayerHand.CurrentItem == null)
            {
                return false;
            }
            
            if (!_PossibleEquipmentTypes.Includes(_PlayerHand.CurrentItem.Type))
            {
                return false;
            }
            
            IWinchAttacher winchAttacher = (IWinchAttacher)_PlayerHand.CurrentItem;

            if (winchAttacher == null)
            {
                return false;
            }

            return winchAttacher.IsUsed;
        }
    }
}
