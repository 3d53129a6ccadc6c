/*
 * Binds one WorldStates instance under its own type and all its interfaces, and creates it when
 * the container is built instead of on first request.
 */
using Sellaro.DeadliestCatch.Shared;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch
{
    public class WorldStatesInstaller : PreviewInstaller<WorldStates>
    {
        public override void Install()
        {
            Container
                .BindInterfacesAndSelfTo<WorldStates>()
                .AsSingle()
                .NonLazy();
        }
    }
}
