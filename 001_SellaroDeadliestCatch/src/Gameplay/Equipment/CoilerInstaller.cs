/*
 * Binds the serialized CoilerSettings asset and a single Coiler exposed as itself and as all its
 * interfaces, including its initialize and dispose hooks.
 */
using Sirenix.OdinInspector;
using Sellaro.DeadliestCatch.Shared;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    public sealed class CoilerInstaller : PreviewInstaller<Coiler>
    {
        [SerializeField] private CoilerSettings _Settings;
    
        public override void Install()
        {
            Container.BindInstance(_Settings).AsSingle();
            Container.BindInterfacesAndSelfTo<Coiler>().AsSingle();
        }
    }
}
