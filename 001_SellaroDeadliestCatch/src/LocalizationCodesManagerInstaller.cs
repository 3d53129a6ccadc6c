/*
 * Registers the scene-assigned LocalizationCodesManager instance in the Zenject container so other
 * classes can receive it by injection.
 */
using Sellaro.DeadliestCatch.Localization;
using UnityEngine;
using Zenject;

public class LocalizationCodesManagerInstaller : MonoInstaller
{
	[SerializeField]
	private LocalizationCodesManager _CodesManager;

	public override void InstallBindings()
	{
		base.Container.BindInstance(_CodesManager);
	}
}
