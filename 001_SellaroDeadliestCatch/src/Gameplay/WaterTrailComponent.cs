using Sellaro.DeadliestCatch.Gameplay.Vessel;
using Zenject;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay
{
	/// <summary>
	/// Hides the wake for the duration of a vessel teleport, so no trail streaks between the old
	/// and new positions.
	/// </summary>
	public sealed class WaterTrailComponent : MonoBehaviour
	{
		[Inject] private Vessel.Vessel _Vessel;

        private void Awake()
		{
		    this._Vessel.OnTeleportEnd += OnEndTeleport;
        }

        private void OnEnable()
		{
		    this._Vessel.OnBeforeTeleport += OnBeforeTeleport;
        }

        /// <summary>
        /// Unsubscribing in OnDisable is paired with subscribing in OnEnable. Because deactivating
        /// the object triggers OnDisable, OnEndTeleport is subscribed from Awake to OnDestroy instead.
        /// </summary>
        private void OnDisable()
		{
		    this._Vessel.OnBeforeTeleport -= OnBeforeTeleport;
        }

        private void OnDestroy()
		{
		    this._Vessel.OnTeleportEnd -= OnEndTeleport;
        }

		private void OnBeforeTeleport(Vector3 position) => this.gameObject.SetActive(false);
		private void OnEndTeleport(Vector3 position) => this.gameObject.SetActive(true);
	}
}
