/*
 * Sets the scroll sensitivity of the ScrollRect on the same GameObject to 50 when it starts. That
 * GameObject must carry a ScrollRect.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Sellaro.DeadliestCatch.Systems
{
	public sealed class ScrollRectSpeedSetter : MonoBehaviour
	{
		private void Start() => gameObject.GetComponent<ScrollRect>().scrollSensitivity = 50.0f;
	}
}
