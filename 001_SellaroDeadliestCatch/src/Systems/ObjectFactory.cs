/*
 * Creates plain entity objects through the dependency container, from a type or from a state, and
 * attaches extra helpers depending on the entity type. The settings map each entity type to a
 * template state, which Create(EntityType) builds from.
 */
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.CrabPot;
using Sellaro.DeadliestCatch.Systems.Entities;
using Zenject;
using System;

namespace Sellaro.DeadliestCatch.Systems
{
    public sealed class ObjectFactory
    {
        private readonly ObjectFactorySettings _Settings;
        private readonly DiContainer _Container;

        /// <summary>
        /// Only instantiates and casts; no helpers are attached.
        /// </summary>
        public T Create<T>(Type type)
        {
            return (T)_Container.Instantiate(type);
        }
        
        /// <summary>
        /// Unlike Create(IEntityState), this skips Initialize and the save round trip and only
        /// attaches helpers.
        /// </summary>
        public IEntity Create(Type type)
        {
            var instance = (IEntity)_Container.Instantiate(type);
            return ResolveObjects(instance);
        }

        /// <summary>
        /// Needs an entry for entityType in the settings; the template state goes straight into
        /// Create(IEntityState).
        /// </summary>
        public IEntity Create(EntityType entityType)
        {
            var state = _Settings.Factories[entityType];
            return Create(state);
        }

        public T Create<T>(EntityType entityType) where T : class, IEntity
        {
            return (T)Create(entityType);
        }
        
        public IEntity Create(IEntityState state)
        {
            // Create entity
            var entity = (IEntity)_Container.Instantiate(state.EntityType);
            
            // Initialize entity
            entity.Initialize(state);
            
            // Initialize world data that could be change by Initialize method
            var data = entity.Serialize();
            entity.Deserialize(data);
            
            // Resolve objects instantly
            ResolveObjects(entity);
            return entity;
        }

        public T Create<T>(IEntityState state) where T : class, IEntity
        {
            return (T)Create(state);
        }
        
        private ObjectFactory(ObjectFactorySettings settings, DiContainer container)
        {
            _Settings = settings;
            _Container = container;
        }

        /// <summary>
        /// Only CrabPot entities get extra work: a CrabPotTracker is built with the pot as an extra
        /// constructor argument and initialized at once. Every other type is returned unchanged.
        /// </summary>
        private IEntity ResolveObjects(IEntity entity)
        {
            var entityType = entity.Type;

            switch (entityType)
            {
                case EntityType.CrabPot:
                    var crabPot = (CrabPot)entity;
                    var tracker = _Container.Instantiate<CrabPotTracker>(new object[] { crabPot });
                    tracker.Initialize();
                    break;
                
                default:
                    break;
            }

            return entity;
        }
    }
}
