/*
 * Turns each crab pot's detachment from the coiler into a buoy placed at this object's position.
 * While the spot is enabled, it subscribes to every existing pot and to pots created later, and
 * unsubscribes from pots reported lost. Each detached buoy is moved here, set to Idle and handed
 * to the items system.
 */
using Sellaro.DeadliestCatch.Gameplay.CrabPot;
using Sellaro.DeadliestCatch.Structure;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Processes
{
    public sealed class BuoyRestoreSpot : MonoBehaviour
    {
        //    Private members
        [Inject] private CrabPotSystem _CrabPotSystem;
        [Inject] private ItemsSystem _ItemsSystem;

        private void OnEnable()
        {
            // Existing pots are hooked directly, and OnPotCreated covers those that appear later.
            // Both sets are unhooked in OnDisable.
            foreach (CrabPot.CrabPot crabPot in _CrabPotSystem.All)
            {
                crabPot.DetachedFromCoiler += CrabPotOnDetachedFromCoiler;
            }

            _CrabPotSystem.OnPotLost += CrabPotSystemOnOnPotLost;
            _CrabPotSystem.OnPotCreated += CrabPotSystemOnOnPotCreated; 
        }

        private void OnDisable()
        {
            foreach (CrabPot.CrabPot crabPot in _CrabPotSystem.All)
            {
                crabPot.DetachedFromCoiler -= CrabPotOnDetachedFromCoiler;
            }

            _CrabPotSystem.OnPotLost -= CrabPotSystemOnOnPotLost;
            _CrabPotSystem.OnPotCreated -= CrabPotSystemOnOnPotCreated;
        }

        private void CrabPotSystemOnOnPotCreated(object sender, CrabPotSystem.CrabPotCreatedArgs crabPotCreatedArgs)
        {
            crabPotCreatedArgs.CrabPot.DetachedFromCoiler += CrabPotOnDetachedFromCoiler;
        }

        /// <summary>
        /// Lost pots are unhooked so a pot that is gone no longer calls back into this spot.
        /// </summary>
        private void CrabPotSystemOnOnPotLost(object sender, CrabPotSystem.CrabPotCreatedArgs crabPotCreatedArgs)
        {
            crabPotCreatedArgs.CrabPot.DetachedFromCoiler -= CrabPotOnDetachedFromCoiler;
        }

        private void CrabPotOnDetachedFromCoiler(object sender, CrabPot.CrabPot.OnDetachedFromCoiler e)
        {
            Buoy buoy = e.Buoy;

            // Position and state are set before the buoy is added to the items system.
            buoy.Position = transform.position;
            buoy.WorldState = Buoy.WorldStateEnum.Idle;

            _ItemsSystem.Add(buoy);
        }
    }
}
