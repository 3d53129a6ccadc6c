/*
 * Lets the player repair the coiler by long-using it while holding a repair tool that can repair
 * it. Interactivity requires story activation, a non-empty hand and such a tool. Focusing in
 * always activates description extensions, but activates the others and yields a non-empty prompt
 * only when interactive. A long use on a non-interactive coiler ends the focus instead of
 * repairing.
 */
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.GameData.Shared;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.Facade;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Rewired;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Presenters
{
    /// <summary>
    /// The MonoBehaviour responsible for handling the <c>Coiler</c> gameplay elements
    /// </summary>
    public sealed class CoilerPresenter : PresenterBehaviour
    {
        [SerializeField] private ActionText _ActionText;

        [Inject, UsedImplicitly] private PlayerInteractionHand _PlayerHand;
        [Inject, UsedImplicitly] private GameFacade _GameFacade;
        [Inject, UsedImplicitly] private Coiler _Coiler;

        #region Overrides of PresenterBehaviour

        /// <summary>
        /// Does not call the base method: description extensions always activate, and the rest only
        /// when IsInteractive holds.
        /// </summary>
        public override void OnFocusIn()
        {
            foreach (var extension in _Extensions)
            {
                if (extension is DescriptionExtension)
                {
                    extension.Activate();
                }
                else if (IsInteractive())
                {
                    extension.Activate();
                }
            }

            ShowAvailableAction();
        }

        /// <summary>
        /// Repair the coiler with the held repair tool if possible.
        /// </summary>
        public override void OnLongUse(Player player)
        {
            if (IsInteractive())
            {
                var repairTool = (IRepairTool) _PlayerHand.CurrentItem;

                if (Validate(repairTool))
                {
                    repairTool.Repair(_Coiler);
                }

            }
            else
            {
                // Deactivates every extension and hides the action panel.
                OnFocusOut();
            }
        }

        protected override string EvaluateAvailableAction()
        {
            if (IsInteractive())
            {
                return _GameFacade.ActionButtonString + _ActionText.StringVariable;
            }

            // An empty string makes ShowAvailableAction skip the panel.
            return string.Empty;
        }


        #endregion

        #region Private Implementation

        /// <summary>
        /// Rejects a coiler already at full durability (approximately 1), so no repair is applied
        /// to an undamaged coiler; also rejects a null tool.
        /// </summary>
        private bool Validate(IRepairTool repairTool)
        {
            if (Mathf.Approximately(((IDurableEquipment) _Coiler).Durability, 1f))
            {
                return false;
            }

            if (repairTool == null)
            {
                return false;
            }

            return true;
        }

        private bool IsInteractive()
        {
            if (!_ActiveByStory)
            {
                return false;
            }

            if (_GameFacade.IsHandEmpty())
            {
                return false;
            }

            // The tool itself decides, through IsAbleToRepair, whether it can work on this coiler.
            if (_PlayerHand.CurrentItem is IRepairTool repairTool && repairTool.IsAbleToRepair(_Coiler))
            {
                return true;
            }

            return false;
        }

        #endregion
    }
}
