/*
 * Carries the duration the splash animation should take, in a private serialized field read
 * through a getter; FormerlySerializedAs keeps the old field name's data.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
	[Serializable]
	public sealed class SplashScreenProperties : PanelProperties
	{
		[SerializeField, FormerlySerializedAs("AnimationTime")]
		private float _AnimationTime;

		public float AnimationTime
		{
			get { return _AnimationTime; }
		}

		public SplashScreenProperties(float animationTime)
		{
			_AnimationTime = animationTime;
		}
	}
}
