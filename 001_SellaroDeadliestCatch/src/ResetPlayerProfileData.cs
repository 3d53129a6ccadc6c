/*
 * Resets the referenced player profile data to two empty strings each time the component is
 * enabled.
 */
using Sellaro.DeadliestCatch.GameData.CareerMode;
using UnityEngine;

namespace Sellaro.DeadliestCatch
{
	public class ResetPlayerProfileData : MonoBehaviour
	{
		[SerializeField]
		private PlayerProfileData _Data = default;

		private void OnEnable()
		{
			_Data.SetData(string.Empty, string.Empty);
		}
	}
}
