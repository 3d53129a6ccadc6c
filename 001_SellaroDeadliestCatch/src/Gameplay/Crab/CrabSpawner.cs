/*
 * Builds scene crab components from crab data. The crab object becomes a game object through the
 * factory, gets a male or female body prefab and is scaled by its mass. The boolean and random
 * overloads first build a Crab.State, drawing the mass from the range for its maturity. They then
 * create the Crab through the object factory and pass it to CreateCrab(Crab).
 */
using System;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.GameData.Crab;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.Systems;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.Systems.Transpose;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Crab
{
    public sealed class CrabSpawner
    {
        [Serializable]
        internal sealed class Settings
        {
            public CrabSpawnerSettings CrabSpawnerSettings;
            public CrabMassSettings CrabMassSettings;
            public TransposeSystem TransposeSystem;
        }
        
        private readonly Settings _Settings;
        private readonly ObjectFactory _ObjectFactory;
        private readonly GameObjectFactory _GameObjectFactory;
        
        [UsedImplicitly]
        internal CrabSpawner(Settings settings, ObjectFactory objectFactory, GameObjectFactory gameObjectFactory)
        {
            _Settings = settings;
            _ObjectFactory = objectFactory;
            _GameObjectFactory = gameObjectFactory;
        }

        /// <summary>
        /// The factory result must be a CrabComponent, or the cast throws. Scale is linear in mass:
        /// ScaleUnitPerMassUnit 0.5 and a 1.6 kg crab give a scale of 0.8.
        /// </summary>
        public CrabComponent CreateCrab(Crab crab)
        {
            CrabComponent crabComponent = (CrabComponent) _GameObjectFactory.Create(crab);
            
            crabComponent.SetCrabBody(GetCrabBody(crab.IsGenderCorrect));
            crabComponent.SetCrabScale(_Settings.CrabSpawnerSettings.ScaleUnitPerMassUnit * (float) crab.Mass.TotalKilograms);

            return crabComponent;
        }

        public CrabComponent CreateCrab(bool isGenderCorrect, bool isMaturityCorrect)
        {
            // The mass is drawn here, once maturity is known, because maturity selects the range.
            Crab.State crabState = new Crab.State()
            {
                IsGenderCorrect = isGenderCorrect,
                IsMaturityCorrect = isMaturityCorrect,
                Mass = new Mass(GetRandomCrabMass(isMaturityCorrect)),
                IsAlive = true
            };
            
            Crab crab = _ObjectFactory.Create<Crab>(crabState);
            return CreateCrab(crab);
        }

        public CrabComponent CreateRandomCrab()
        {
            // Each flag is true when Random.value is above 0.5, so each value comes up for roughly
            // half the crabs.
            bool isGenderCorrect = UnityEngine.Random.value > 0.5f;
            bool isMaturityCorrect = UnityEngine.Random.value > 0.5f;
            
            return CreateCrab(isGenderCorrect, isMaturityCorrect);
        }

        /// <summary>
        /// Passing true selects the male body prefab in GetCrabBody; maturity stays random.
        /// </summary>
        public CrabComponent CreateRandomMaleCrab()
        {
            return CreateCrab(true, UnityEngine.Random.value > 0.5f);
        }

        public CrabComponent CreateRandomFemaleCrab()
        {
            return CreateCrab(false, UnityEngine.Random.value > 0.5f);
        }

        
        /// <summary>
        /// The prefab must carry a CrabBodyComponent; otherwise GetComponent returns null and
        /// reading gameObject throws.
        /// </summary>
        private GameObject GetCrabBody(bool isGenderCorrect)
        {
            CrabBodyComponent crabBodyComponent = _GameObjectFactory.Create(isGenderCorrect ? _Settings.CrabSpawnerSettings.MaleCrabPrefab : _Settings.CrabSpawnerSettings.FemaleCrabPrefab).GetComponent<CrabBodyComponent>();
            return crabBodyComponent.gameObject;
        }
        
        /// <summary>
        /// Correct maturity uses MinCorrectMass to MaxCorrectMass, otherwise the incorrect pair;
        /// the result is in kilograms.
        /// </summary>
        private float GetRandomCrabMass(bool isMaturityCorrect)
        {
            Mass min = isMaturityCorrect ? _Settings.CrabMassSettings.MinCorrectMass : _Settings.CrabMassSettings.MinIncorrectMass;
            Mass max = isMaturityCorrect ? _Settings.CrabMassSettings.MaxCorrectMass : _Settings.CrabMassSettings.MaxIncorrectMass;

            return UnityEngine.Random.Range((float) min.TotalKilograms, (float) max.TotalKilograms);
        }
    }
}
