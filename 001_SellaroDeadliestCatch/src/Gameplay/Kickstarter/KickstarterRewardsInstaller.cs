/*
 * Binds the bottle-message services from a BottleMessages asset. The message collection is always
 * bound as one eagerly created instance. The trigger is bound only when the asset is enabled, and
 * it receives the spawn chance.
 */
using System.Linq;
using Sellaro.DeadliestCatch.Shared;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Kickstarter
{
    public sealed class KickstarterRewardsInstaller : PreviewInstaller<MessagesCollection>
    {
        [UnityEngine.SerializeField]
        private BottleMessages _BottleMessages = default;

        public override void Install() {
            Container
                .BindInterfacesAndSelfTo<MessagesCollection>()
                .AsSingle()
                .WithArguments(_BottleMessages.Collection.ToList())
                .NonLazy();

            if (_BottleMessages.Enabled) {
                Container
                    .BindInterfacesAndSelfTo<MessagesTrigger>()
                    .AsSingle()
                    .WithArguments(_BottleMessages.SpawnChange)
                    .NonLazy();
            }
        }
    }
}
