/*
 * Binds WeatherSystem as one instance under itself and its interfaces, so Zenject calls its
 * Initialize, Tick and Dispose. The serialized settings are passed to its constructor.
 */
using Sellaro.DeadliestCatch.Shared;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Systems.Weather
{
	public class WeatherSystemInstaller : PreviewInstaller<WeatherSystem>
	{
		[SerializeField]
		private WeatherSystem.Settings _WeatherSystemSettings;

		public override void Install() => 
			Container.BindInterfacesAndSelfTo<WeatherSystem>()
				.AsSingle()
				.WithArguments(_WeatherSystemSettings);
	}
}
