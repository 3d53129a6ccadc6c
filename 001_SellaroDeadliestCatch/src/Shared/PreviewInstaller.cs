/*
 * Base for Zenject installers that bind T, by default as a non-lazy singleton. Outside validation,
 * it resolves the instance one second later so the instance shows in the inspector.
 */
using MEC;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Shared
{
	public abstract class PreviewInstaller<T> : MonoInstaller
	{
		[BoxGroup("Preview"), ShowInInspector, HideLabel, InlineProperty, HideInEditorMode]
		private T _Value;

		public sealed override void InstallBindings()
		{
			Install();

			if (!Container.IsValidating)
			{
				Timing.CallDelayed(1f, () => _Value = Container.Resolve<T>());
			}
		}

		public virtual void Install()
		{
			Container.BindInterfacesAndSelfTo<T>().AsSingle().NonLazy();
		}
	}
}
