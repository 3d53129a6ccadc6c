/*
 * Installs the enhancements manager in its own Zenject sub-container and fills that container with
 * per-install copies of every enhancement definition listed in the serialized overview asset.
 */
using Sellaro.DeadliestCatch.Shared;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Enhancements
{
	public sealed class EnhancementsInstaller: PreviewInstaller<EnhancementsManager>
	{
        [SerializeField] 
        private EnhancementsOverview _EnhancementsOverview;

        public override void Install()
        {
	        // Both the concrete type and IEnhancementsManager resolve to the one manager built
	        // inside the sub-container. WithKernel gives that sub-container its own initialize and
	        // tick cycle.
	        Container
		        .Bind(typeof(EnhancementsManager), typeof(IEnhancementsManager))
		        .To<EnhancementsManager>()
		        .FromSubContainerResolve()
		        .ByMethod(InstallEnhancements)
		        .WithKernel()
		        .AsSingle();
        }

        private void InstallEnhancements(DiContainer subContainer)
        {
	        subContainer.BindInterfacesAndSelfTo<EnhancementsManager>().AsSingle().NonLazy();
	        
	        foreach (var definition in _EnhancementsOverview.AvailableEnhancements)
	        {
		        // Instantiate gives each definition asset a runtime copy. Its Effect is queued so
		        // the sub-container injects it when the container finishes.
		        var definitionInstance = Instantiate(definition);
		        subContainer.BindInstance(definitionInstance);
		        subContainer.QueueForInject(definitionInstance.Effect);
	        }
        }
	}
}
