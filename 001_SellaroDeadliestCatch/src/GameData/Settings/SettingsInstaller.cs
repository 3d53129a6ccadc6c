/*
 * Binds the game settings asset, its graphics, audio and gameplay parts and the main audio mixer
 * as existing instances, then creates the three settings controllers at startup. The parts are
 * bound with BindInterfacesAndSelfTo, so GraphicsSettings is also registered as IInitializable and
 * receives its Initialize call from Zenject.
 */
#region Header

using UnityEngine;
using UnityEngine.Audio;
using Zenject;

#endregion

namespace Sellaro.DeadliestCatch.GameData.Settings
{
	public sealed class SettingsInstaller : MonoInstaller
	{
		#region Fields

		[SerializeField]
		private GameSettings _GameSettings    = default;
		[SerializeField]
		private AudioMixer   _MainAudioMixer = default;

		#endregion

		#region MonoInstaller implementation

		public override void InstallBindings()
		{
			// Queued so the asset's own injected members are filled even though the container did
			// not create it.
			Container.QueueForInject(_GameSettings);

			Container.BindInterfacesAndSelfTo<GameSettings>().FromInstance(_GameSettings);
			Container.BindInterfacesAndSelfTo<GraphicsSettings>().FromInstance(_GameSettings.GraphicsSettings);
			Container.BindInterfacesAndSelfTo<AudioSettings>().FromInstance(_GameSettings.AudioSettings);
			Container.BindInterfacesAndSelfTo<GameplaySettings>().FromInstance(_GameSettings.GameplaySettings);
			Container.BindInterfacesAndSelfTo<AudioMixer>().FromInstance(_MainAudioMixer);

			// Non-lazy, so each controller exists from startup instead of on first request.
			Container.BindInterfacesAndSelfTo<AudioSettingsController>().AsSingle().NonLazy();
			Container.BindInterfacesAndSelfTo<GameplaySettingsController>().AsSingle().NonLazy();
			Container.BindInterfacesAndSelfTo<GraphicsSettingsController>().AsSingle().NonLazy();
		}

		#endregion
	}
}
