/*
 * Binds GameObjectFactory as a single instance and passes the settings asset from the inspector as
 * its settings argument; the container and transpose system are resolved from the container.
 */
using Sellaro.DeadliestCatch.Shared;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Systems
{
    public class GameObjectFactoryInstaller : PreviewInstaller<GameObjectFactory>
    {
        [SerializeField, HideLabel, InlineProperty, BoxGroup("Settings")] private GameObjectFactorySettings _Settings;

        public override void Install()
        {
            base.Container.BindInterfacesAndSelfTo<GameObjectFactory>()
                .AsSingle()
                .WithArguments(_Settings);
        }
    }
}
