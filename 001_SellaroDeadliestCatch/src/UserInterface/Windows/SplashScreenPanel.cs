/*
 * Plays the splash animation stretched to the requested duration, and hides the panel when the
 * animation reports that it has finished.
 */
using JetBrains.Annotations;
using UnityEngine;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
	[RequireComponent(typeof(Animator))]
	public sealed class SplashScreenPanel : Panel<SplashScreenProperties>
	{

		[SerializeField]
		private Animator _Animator; 
	
		[UsedImplicitly]
		public void Inspector_AnimationFinished()
		{
			Hide(true);
		}

		protected override void OnPropertiesSet()
		{
			base.OnPropertiesSet();
			SetAnimationTime(Properties.AnimationTime);
		}

		private void SetAnimationTime(float time)
		{
			// Speed is the inverse of the time: 2 gives 0.5, so a 1-second clip lasts 2 s; a time
			// of 0 gives infinity from float division.
			_Animator.speed = 1 / time;
		}
	}
}
