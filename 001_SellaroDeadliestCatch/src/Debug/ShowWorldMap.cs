/*
 * Forwards the injected world-map input events to the two inspector-configured UnityEvents. It
 * subscribes on Awake and unsubscribes on OnDestroy.
 */
using UnityEngine;
using UnityEngine.Events;
using Zenject;

namespace Sellaro.DeadliestCatch.Debug
{
    public class ShowWorldMap : MonoBehaviour
    {
        [SerializeField] private UnityEvent OnShowMapAction;
        [SerializeField] private UnityEvent OnHideMapAction;

        private IWorldMapInputHandler _WorldMapInput;

        [Inject]
        public void Construct(IWorldMapInputHandler worldMapInput)
        {
            _WorldMapInput = worldMapInput;
        }

        private void Awake()
        {
            // Each method group makes a new delegate, but delegates on the same target and method
            // compare equal, so the matching -= in OnDestroy removes them.
            _WorldMapInput.OnHideWorldMapButtonDown += OnHideMapAction.Invoke;
            _WorldMapInput.OnShowWorldMapButtonDown += OnShowMapAction.Invoke;
        }

        private void OnDestroy()
        {
            _WorldMapInput.OnHideWorldMapButtonDown -= OnHideMapAction.Invoke;
            _WorldMapInput.OnShowWorldMapButtonDown -= OnShowMapAction.Invoke;
        }
    }
}
