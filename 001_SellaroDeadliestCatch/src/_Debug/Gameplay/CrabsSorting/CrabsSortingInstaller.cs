/*
 * Registers the sorting table's two settings assets with the Zenject container. It binds one
 * shared SortingTableComponent under its own type and every interface it implements, so all
 * injections get that single instance.
 */
using DefaultNamespace;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.CrabsSorting;
using UnityEngine;
using Zenject;

namespace _Debug.Gameplay.CrabsSorting
{
    public class CrabsSortingInstaller : MonoInstaller
    {
        [SerializeField] private SortingTableSettings _Settings;
        [SerializeField] private SortingTableGameplaySettings _GameplaySettings;
        
        public override void InstallBindings()
        {
            Container.BindInstance(_Settings);
            Container.BindInstance(_GameplaySettings);

            Container.BindInterfacesAndSelfTo<SortingTableComponent>().AsSingle();
        }
    }
}
