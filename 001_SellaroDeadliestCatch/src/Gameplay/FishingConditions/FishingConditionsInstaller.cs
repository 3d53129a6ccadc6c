/*
 * Binds the serialized data asset and settings as single instances so Zenject can pass them to
 * FishingConditions, which is bound once for itself and its interfaces; the WorldMap its
 * constructor also needs must come from another binding in the container.
 */
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.GamePlay.FishingConditions
{
    public sealed class FishingConditionsInstaller : MonoInstaller
    {
        public override void InstallBindings()
        {
            // Data
            Container
                .BindInstance(_Data)
                .AsSingle();

            // Settings
            Container
                .BindInstance(_Settings)
                .AsSingle();

            // The rest
            Container
                .BindInterfacesAndSelfTo<FishingConditions>()
                .AsSingle();
        }


        [SerializeField]
        private FishingConditions.Settings _Settings;
        [SerializeField]
        private FishingConditionsData _Data;
    }
}
