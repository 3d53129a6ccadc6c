/*
 * Binds DeadliestCatchSceneManager from a subcontainer built by InstallSceneManagement, which also
 * holds SceneLoader and the settings. SceneLoader is therefore visible to the manager but not to
 * the outer container. WithKernel gives the subcontainer its own kernel to run its bindings.
 */
using Sellaro.DeadliestCatch.Shared;
using Zenject;

namespace Sellaro.DeadliestCatch.Systems.SceneLoading
{
	public sealed class SceneLoaderInstaller : PreviewInstaller<DeadliestCatchSceneManager>
	{
		[UnityEngine.SerializeField] private DeadliestCatchSceneManager.Settings _SceneManagerSettings;

		public override void Install()
		{
			Container.BindInterfacesAndSelfTo<DeadliestCatchSceneManager>().FromSubContainerResolve().ByMethod(InstallSceneManagement).WithKernel().AsSingle().NonLazy();
		}

		private void InstallSceneManagement(DiContainer subContainer)
		{
			subContainer.Bind<SceneLoader>().AsSingle().NonLazy();
			subContainer.Bind<DeadliestCatchSceneManager>().AsSingle();
			subContainer.BindInstance(_SceneManagerSettings).AsSingle();
		}
	}
}
