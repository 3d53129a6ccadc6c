/*
 * Each frame it enables the sibling FloatingPot while the vessel is within 1000 units of this
 * element's global position, and disables it beyond that distance. Enable or Disable is called on
 * every frame, not only when the state changes.
 */
using Sellaro.DeadliestCatch.Gameplay.Vessel;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.FloatingPot
{
	public sealed class FloatingPotDistanceCheck : MonoBehaviour
	{
		[Inject]
		private Vessel.Vessel _Vessel;
		
		private Gameplay.FloatingPot.FloatingPot _FloatingPot;
		private InfiniteWorldElement _InfiniteWorldElement;

		private void Awake()
		{
			_FloatingPot = GetComponent<Gameplay.FloatingPot.FloatingPot>();
			_InfiniteWorldElement = GetComponent<InfiniteWorldElement>();
		}

		private void Update()
		{
			if (Vector3.Distance(_Vessel.Position, _InfiniteWorldElement.GlobalPosition) > 1000) {
				_FloatingPot.Disable();
			}
			else {
				_FloatingPot.Enable();
			}
		}
	}
}
