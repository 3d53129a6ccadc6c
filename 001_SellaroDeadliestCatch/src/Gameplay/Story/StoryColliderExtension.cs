/*
 * Turns the collider on this object on or off as a story extension, following whether its story
 * entity is active.
 */
using UnityEngine;

#region

#endregion

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
	[RequireComponent(typeof(Collider))]
	public class StoryColliderExtension : StoryComponentExtension
	{
		private Collider _Collider;

		#region Unity Methods

		public override void Activate()
		{
			_Collider.enabled = true;
		}

		public override void Deactivate()
		{
			_Collider.enabled = false;
		}

		private void Awake()
		{
			_Collider = GetComponent<Collider>();
		}

		#endregion
	}
}
