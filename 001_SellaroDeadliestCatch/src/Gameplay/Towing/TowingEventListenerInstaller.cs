/*
 * Binds TowingEventListener as a non-lazy singleton with inspector-assigned localized settings.
 */
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Towing
{
    public sealed class TowingEventListenerInstaller : MonoInstaller
    {
        //    Private members
        [SerializeField] private TowingEventListener.Settings _Settings;

        /// <summary>
        /// NonLazy creates the listener at container start, so its Initialize subscribes to Towed
        /// before any tow can happen.
        /// </summary>
        public override void InstallBindings()
        {
            //    Towing event listener
            Container.BindInterfacesAndSelfTo<TowingEventListener>().AsSingle().WithArguments(_Settings).NonLazy();
        }
    }
}
