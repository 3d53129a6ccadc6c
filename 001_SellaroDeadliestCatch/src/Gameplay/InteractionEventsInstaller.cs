/*
 * Binds one eagerly created InteractionEvents under its interfaces and its own type, and makes the
 * HighlightSettings asset assigned in the scene available for injection.
 */
using Sellaro.DeadliestCatch.GameData.HighlightSettings;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay
{
	public sealed class InteractionEventsInstaller : MonoInstaller
	{
		[SerializeField] private HighlightSettings _HighlightSettings = null;
		
		public override void InstallBindings()
		{
			Container.BindInterfacesAndSelfTo<InteractionEvents>().AsSingle().NonLazy();
			Container.Bind<HighlightSettings>().FromInstance(_HighlightSettings);
		}
	}
}
