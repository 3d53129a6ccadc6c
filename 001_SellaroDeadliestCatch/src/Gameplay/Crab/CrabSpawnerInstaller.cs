/*
 * Binds a single CrabSpawner with the inspector-filled settings. Without NonLazy, Zenject creates
 * it only when something first resolves it.
 */
using Sellaro.DeadliestCatch.Shared;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Crab
{
    public sealed class CrabSpawnerInstaller : PreviewInstaller<CrabSpawner>
    {
        [SerializeField]
        private CrabSpawner.Settings _CrabSpawnerSettings;
        
        public override void Install()
        {
            Container.BindInterfacesAndSelfTo<CrabSpawner>().AsSingle().WithArguments(_CrabSpawnerSettings);
        }
    }
}
