/*
 * Registers ControlMapper as a non-lazy singleton built with the inspector Settings, whose Player
 * is overwritten with Rewired player 0 at install time. It registers the conflict resolver the
 * same way, so Zenject calls Initialize and Dispose on both.
 */
using Sellaro.DeadliestCatch.Shared;
using Rewired;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Systems.Input
{
    public sealed class ControlMapperInstaller : PreviewInstaller<ControlMapper>
    {
        [SerializeField]
        private ControlMapper.Settings _Settings;

        public override void Install()
        {
            _Settings.Player = ReInput.players.GetPlayer(0);

            Container.BindInterfacesAndSelfTo<ControlMapper>().AsSingle().WithArguments(_Settings).NonLazy();
            Container.BindInterfacesAndSelfTo<ControlMapperConflictResolver>().AsSingle().NonLazy();
        }
    }
}
