/*
 * Binds the Inspector-assigned settings and one SaveSystem, with its interfaces, in this
 * installer's container. NonLazy creates it during install, and Zenject then calls its Initialize,
 * which sets up the MessagePack resolvers.
 */
using Sellaro.DeadliestCatch.Shared;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Systems.SaveSystem
{
    public class SaveSystemInstaller : PreviewInstaller<SaveSystem>
    {
        #region Zenject.IInstaller

        public override void Install()
        {
            // Supplies the Settings that the SaveSystem constructor asks for.
            Container
                .BindInstance(_Settings)
                .AsSingle();
            
            Container
                .BindInterfacesAndSelfTo<SaveSystem>()
                .AsSingle()
                .NonLazy();
        }

        #endregion

        #region API

        [BoxGroup("Settings"), SerializeField, HideLabel, InlineProperty]
        private SaveSystem.Settings _Settings;

        #endregion
    }
}
