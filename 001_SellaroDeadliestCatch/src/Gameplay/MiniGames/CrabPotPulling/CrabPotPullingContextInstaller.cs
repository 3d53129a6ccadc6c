/*
 * Installs the crab pot pulling mini-game into a Zenject container. The four sub-mini-game
 * settings assets assigned in the inspector are bound as singletons, and the facade is bound under
 * itself and its interfaces. Contexts come from a factory that instantiates _ContextPrefab as a
 * new sub-container for each one.
 */
using Sellaro.DeadliestCatch.GameData.MiniGames.CrabPotPulling;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.MiniGames.CrabPotPulling
{
    
    public sealed class CrabPotPullingContextInstaller : MonoInstaller
    {
        [SerializeField] GameObject _ContextPrefab;
        [SerializeField] SubMiniGameThrowData _ThrowSettings;
        [SerializeField] SubMiniGamePullData _PullSettings;
        [SerializeField] SubMiniGameAttachData _AttachSettings;
        [SerializeField] SubMiniGameRecoverData _RecoverSettings;
        
        public override void InstallBindings()
        {
            Container.BindInstance(_ThrowSettings).AsSingle().NonLazy();
            Container.BindInstance(_PullSettings).AsSingle().NonLazy();
            Container.BindInstance(_AttachSettings).AsSingle().NonLazy();
            Container.BindInstance(_RecoverSettings).AsSingle().NonLazy();
            
            Container.BindInterfacesAndSelfTo<CrabPotPullingFacade>().AsSingle().NonLazy();
            
            // Each Create call spawns a fresh copy of the prefab with its own child container, so
            // per-context bindings are not shared between contexts, while the settings bound above
            // stay resolvable from the parent.
            Container.BindFactory<CrabPotPullingContext, CrabPotPullingContext.Factory>()
                .FromSubContainerResolve().ByNewContextPrefab(_ContextPrefab);
        }
    }
}
