/*
 * Binds ObjectFactory as a single instance and passes it the settings asset assigned in the
 * inspector.
 */
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Systems
{
    public sealed class ObjectFactoryInstaller : MonoInstaller
    {
        [SerializeField] private ObjectFactorySettings _Settings;
        public override void InstallBindings()
        {
            base.Container.BindInterfacesAndSelfTo<ObjectFactory>()
                .AsSingle()
                .WithArguments(_Settings);
        }
    }
}
