/*
 * Registers ItemsSystem and ItemsInHandSave as singletons under their interfaces and themselves,
 * so Zenject calls their IInitializable and IDisposable methods. NonLazy creates them when the
 * container starts. It also binds PlayerInteractionHand and the inspector-set pickable settings.
 */
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Shared;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay
{
    public sealed class ItemsSystemInstaller : PreviewInstaller<ItemsSystem>
    {
        [SerializeField, BoxGroup("Settings"), HideLabel] private PickableComponent.Settings _Settings;
        
        public override void Install()
        {
            Container.BindInterfacesAndSelfTo<ItemsSystem>().AsSingle().NonLazy();
            
            Container.BindInterfacesAndSelfTo<ItemsInHandSave>().AsSingle().NonLazy();
            Container.Bind<Interaction.PlayerInteractionHand>().AsSingle();
            Container.BindInstance(_Settings).AsSingle().NonLazy();
        }
    }
}
