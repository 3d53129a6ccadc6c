/*
 * Story hook that enables this pot's trigger only when no first pot is set or this pot is that
 * first one; Deactivate always disables it.
 */
using Sellaro.DeadliestCatch.Gameplay.Story;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.FloatingPot
{
	public sealed class FloatingPotTriggerStoryActivator : MonoBehaviour, IStoryComponentActivator
	{
		[SerializeField]
		private Collider _Trigger;

		[Inject]
		private CrabPot.CrabPot _CrabPot;
		[Inject]
		private CrabPotsToCollect _CrabPotsToCollect;
		

		public void Activate()
		{
			// A null first pot means no order applies, so every pot's trigger is enabled.
			if (_CrabPotsToCollect.FirstCrabPotToCollect != null) {
				if (_CrabPotsToCollect.FirstCrabPotToCollect == _CrabPot) {
					_Trigger.enabled = true;
				}
				else {
					_Trigger.enabled = false;
				}
			}
			else {
				_Trigger.enabled = true;
			}
		}

		public void Deactivate()
		{
			_Trigger.enabled = false;
		}
	}
}
