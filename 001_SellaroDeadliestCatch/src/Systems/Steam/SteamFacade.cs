/*
 * Pauses the game while the Steam overlay is open. Once Steam is initialized, Initialize registers
 * an overlay callback that saves Time.timeScale and sets it to zero when the overlay opens, then
 * restores the saved value when it closes.
 */
using Steamworks;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Systems.Steam
{
	public sealed class SteamFacade: IInitializable
	{
		protected Callback<GameOverlayActivated_t> _GameOverlayActivated; 

		[Inject] [JetBrains.Annotations.UsedImplicitly] private SteamFriendsInfo _AccountInfo;

		private float _TimeScaleBeforeOverlay;
		
		void IInitializable.Initialize()
		{
			if (SteamManager.Initialized)
			{
				_GameOverlayActivated = Callback<GameOverlayActivated_t>.Create(OnGameOverlayActivated);
			}
		}

		void OnGameOverlayActivated(GameOverlayActivated_t pCallback)
		{
			if (pCallback.m_bActive != 0)
			{
				// The scale is saved before it is zeroed so that a game already slowed, for
				// example to 0.5, resumes at 0.5 rather than at 1.
				_TimeScaleBeforeOverlay = Time.timeScale;
				Time.timeScale = 0;
			}
			else
				Time.timeScale = _TimeScaleBeforeOverlay;
		}
	}
}
