/*
 * Base for add-ons that StoryComponent switches on and off along with its story entity.
 */
using UnityEngine;

#region

#endregion

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
	public abstract class StoryComponentExtension : MonoBehaviour
	{
		#region Unity Methods

		public abstract void Activate();
		public abstract void Deactivate();

		#endregion
	}
}
