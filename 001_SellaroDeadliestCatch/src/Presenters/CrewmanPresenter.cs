/*
 * Marks the focused crewman as the shared highlighted crewman on focus in and clears it to null on
 * focus out, after the base extension and action panel handling has run.
 */
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Presenters
{
    public sealed class CrewmanPresenter : PresenterBehaviour
    {
        [SerializeField] private CrewmanComponent _CrewmanComponent;

        #region Overrides of PresenterBehaviour

        public override void OnFocusIn()
        {
            base.OnFocusIn();
            CrewInteractions.Highlighted = _CrewmanComponent.Crewman;
        }

        public override void OnFocusOut()
        {
            base.OnFocusOut();
            CrewInteractions.Highlighted = null;
        }

        #endregion
    }
}
