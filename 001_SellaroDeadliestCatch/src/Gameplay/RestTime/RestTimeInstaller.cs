/*
 * Binds RestTime as a singleton, passing the inspector-assigned Settings.
 */
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.RestTime
{
    public sealed class RestTimeInstaller : MonoInstaller
    {
        //    Private members
        [SerializeField] private RestTime.Settings _Settings;

        public override void InstallBindings()
        {
            // Without NonLazy, Zenject creates RestTime only when something first resolves it.
            Container
                .BindInterfacesAndSelfTo<RestTime>()
                .AsSingle()
                .WithArguments(_Settings);
        }
    }
}
