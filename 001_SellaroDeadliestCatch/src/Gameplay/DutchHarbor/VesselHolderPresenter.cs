/*
 * Connects a vessel click to the world map: OnVesselClicked shows the injected WorldMap. While the
 * component is enabled, it forwards the map's hide event to the OnExitMapInteraction UnityEvent.
 */
using Sellaro.DeadliestCatch.GameData.WorldMap;
using static Sellaro.DeadliestCatch.Gameplay.GameEvents.WorldMapArgs;
using UnityEngine;
using UnityEngine.Events;
using JetBrains.Annotations;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.DutchHarbor
{
    public sealed class VesselHolderPresenter : MonoBehaviour
    {
        [Inject] WorldMap _WorldMap;

        [JetBrains.Annotations.UsedImplicitlyAttribute]
        public void OnVesselClicked()
        {
            _WorldMap.Show();
        }

        public UnityEvent OnExitMapInteraction;

        private void OnEnable()
        {
            // The subscription is tied to the enable state, so a disabled presenter does not react
            // when the map closes.
            _WorldMap.Events.OnHide += ExitMapInteraction;
        }

        private void OnDisable()
        {
            _WorldMap.Events.OnHide -= ExitMapInteraction;
        }

        private void ExitMapInteraction(object sender, Hidden args)
        {
            OnExitMapInteraction.Invoke();
        }
    }
}
