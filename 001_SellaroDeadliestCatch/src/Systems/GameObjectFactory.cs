/*
 * Instantiates prefabs through the dependency container. For entities, it picks the prefab by
 * entity type and supplies the entity object to the new components.
 */
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.Systems.Transpose;
using System;
using UnityEngine;
using Object = UnityEngine.Object;
using Zenject;

namespace Sellaro.DeadliestCatch.Systems
{
    public sealed class GameObjectFactory
    {
        private readonly GameObjectFactorySettings _Settings;
        private readonly TransposeSystem _Transpose;
        private readonly DiContainer _Container;

        /// <summary>
        /// Deactivating the prefab makes the clone start inactive. The entity is then bound under
        /// its runtime type just for the instantiation, so injected components receive this
        /// instance. Unbinding beforehand clears any binding left for that type. Afterwards the
        /// clone is registered with the transpose system, unbound, initialized, and finally
        /// activated along with the prefab. Prefabs must contain an entry for item.Type.
        /// </summary>
        public IEntityComponent Create<T>(T item) where T : IEntity
        {
            var type = item.GetType();
            var prefab = _Settings.Prefabs[item.Type];
            prefab.SetActive(false);

            _Container.Unbind(type);
            _Container.Bind(type).FromInstance(item);
            var entityComponent = _Container.InstantiatePrefabForComponent<IEntityComponent>(prefab, _Transpose.Source);

            _Transpose.Add(((Component)entityComponent).gameObject, TransposeSystem.HierarchyMode.Recursive, TransposeSystem.AddMode.Matching);

            _Container.Unbind(type);

            entityComponent.Initialize(item);

            ((Component)entityComponent).gameObject.SetActive(true);
            prefab.SetActive(true);

            return entityComponent;
        }

        public Component Create<T>(GameObject prefab) where T : Component
        {
            return _Container.InstantiatePrefabForComponent<T>(prefab);
        }

        public GameObject Create(GameObject prefab)
        {
            return _Container.InstantiatePrefab(prefab);
        }

        private GameObjectFactory(GameObjectFactorySettings settings, DiContainer container, TransposeSystem transpose)
        {
            _Settings = settings;
            _Transpose = transpose;
            _Container = container;
        }
    }
}
