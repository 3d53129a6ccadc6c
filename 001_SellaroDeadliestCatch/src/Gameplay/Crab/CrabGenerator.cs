/*
 * Turns each dropped crab pot into a repeating game task that rolls whether crabs enter the pot
 * and builds random crab records for them. GenerateCrab registers one task per pot in a
 * dictionary, and StopGeneratingCrab disposes that task and removes it. Each run combines
 * curve-based pot, bait and fishing-condition probabilities into one chance. It then draws a
 * number of times that depends on the pot's lifetime, lets the population system adjust the hit
 * count and adds that many crabs. The maturity flag decides which mass range a crab's mass is
 * drawn from.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.GameData.Calendar;
using Sellaro.DeadliestCatch.GameData.Crab;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.GamePlay.FishingConditions;
using UnityEngine;
using Mass = Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement.Mass;

namespace Sellaro.DeadliestCatch.Gameplay.Crab
{
    public sealed class CrabGenerator
    {
        /// <summary>
        /// Serialized so the installer can fill it in the inspector; holds the draw curves and
        /// probabilities, plus the mass ranges for each maturity.
        /// </summary>
        [Serializable]
        internal sealed class Settings
        {
            public CrabGeneratorSettings CrabGeneratorSettings;
            public CrabMassSettings CrabMassSettings;
        }
        
        /// <summary>
        /// One scheduled task per active pot. GenerateCrab adds the key and StopGeneratingCrab
        /// removes it, and GenerateCrabData reads the task's start time through this map.
        /// </summary>
        private readonly Dictionary<ICrabPot, GameTask> _ActiveCrabRuntimeDataHolders = new Dictionary<ICrabPot, GameTask>();

        private readonly Settings _Settings;
        private readonly CalendarFacade _CalendarFacade;
        private readonly FishingConditions _FishingConditions;
        private readonly CrabPopulationSystem _CrabPopulationSystem;
        
        [UsedImplicitly]
        internal CrabGenerator(Settings settings, CalendarFacade calendarFacade, FishingConditions fishingConditions, 
                               CrabPopulationSystem crabPopulationSystem)
        {
            _Settings = settings;
            _CalendarFacade = calendarFacade;
            _FishingConditions = fishingConditions;
            _CrabPopulationSystem = crabPopulationSystem;
        }

        /// <summary>
        /// A pot that is already registered is rejected with a warning. The first run comes one
        /// DrawInterval after dropTime and then repeats every DrawInterval minutes; with an
        /// interval of 30 and a drop at 12:00, runs happen at 12:30, 13:00, 13:30 and so on.
        /// </summary>
        public void GenerateCrab([NotNull] ICrabPot crabPot, DateTime dropTime)
        {
            if (!ValidateBeforeAdd(crabPot)) {
                return;
            }

            var runtimeDataGameTask = _CalendarFacade.GameTaskManager.CreateTask()
                                                     .SetName("GenerateCrabRuntimeData")
                                                     .AddAction(invocationTime =>
                                                      {
                                                          GenerateCrabData(crabPot, invocationTime);
                                                      })
                                                     .SetStartDateTime(dropTime + TimeSpan.FromMinutes(_Settings.CrabGeneratorSettings.DrawInterval))
                                                     .Repeat(TimeSpan.FromMinutes(_Settings.CrabGeneratorSettings.DrawInterval))
                                                     .Schedule();

            // Stored after scheduling so StopGeneratingCrab can dispose this exact task.
            _ActiveCrabRuntimeDataHolders.Add(crabPot, runtimeDataGameTask);
        }

        /// <summary>
        /// A pot that was never registered logs a warning and returns without touching the task
        /// manager.
        /// </summary>
        public void StopGeneratingCrab([NotNull] ICrabPot crabPot)
        {
            if (!ValidateBeforeRemove(crabPot)) {
                return;
            }

            // The task is looked up before the key is removed; in the other order the indexer
            // would throw KeyNotFoundException.
            _CalendarFacade.GameTaskManager.DisposeTask(_ActiveCrabRuntimeDataHolders[crabPot]);
            _ActiveCrabRuntimeDataHolders.Remove(crabPot);
        }

        /// <summary>
        /// Each factor is clamped to [0, 1], so the product also stays in [0, 1]. Temperature 0.9,
        /// seabed 1 and depth 0.5 give 0.45, and any zero factor gives 0.
        /// </summary>
        public float ConvertFishingConditionsToProbability(FishingConditions.Result result, bool debugLog = true)
        {
            float temperatureProbability = Mathf.Clamp01(_Settings.CrabGeneratorSettings.TemperatureCurve.Evaluate((float) result.Temperature.TotalCelsius));
            float seabedProbability      = Mathf.Clamp01(_Settings.CrabGeneratorSettings.Seabed.Evaluate(result.Seabed));
            float depthProbability       = Mathf.Clamp01(_Settings.CrabGeneratorSettings.DepthCurve.Evaluate(result.Depth));

            return temperatureProbability * seabedProbability * depthProbability;
        }

        /// <summary>
        /// Both flags come from the caller, unlike the runtime crabs, and only the mass is drawn,
        /// from the range that matches the maturity flag.
        /// </summary>
        public Crab CreateCrab(bool maturity, bool gender)
        {
            return new Crab()
            {
                Mass = new Mass((double) GetRandomCrabMass(maturity)),
                IsGenderCorrect = gender,
                IsMaturityCorrect = maturity,
                IsAlive = true
            };
        }
        
        /// <summary>
        /// Returns false with a warning when the pot already has a task, which keeps one task per
        /// pot.
        /// </summary>
        private bool ValidateBeforeAdd([NotNull] ICrabPot crabPot)
        {
            if (_ActiveCrabRuntimeDataHolders.ContainsKey(crabPot)) {
                Debug.LogWarning($"{crabPot} is already active");
                return false;
            }

            return true;
        }

        private bool ValidateBeforeRemove([NotNull] ICrabPot crabPot)
        {
            if (_ActiveCrabRuntimeDataHolders.ContainsKey(crabPot)) {
                return true;
            }

            Debug.LogWarning($"{crabPot} doesn't exist in dictionary");
            return false;
        }
        
        /// <summary>
        /// Runs on every task invocation for one pot. The pot must still be in the dictionary,
        /// because the indexer throws otherwise.
        /// </summary>
        private void GenerateCrabData(ICrabPot crabPot, DateTime invocationTime)
        {
            // Minutes elapsed since the task's StartDateTime. This value feeds the draw-frequency
            // curve, so the number of draws can change as the pot soaks.
            double crabPotLifeTime = (invocationTime - _ActiveCrabRuntimeDataHolders[crabPot].StartDateTime).TotalMinutes;
            // The curve output is floored: 2.7 gives 2 draws, and anything below 1 gives 0.
            int crabDrawCount = Mathf.FloorToInt(_Settings.CrabGeneratorSettings.CrabDrawFrequencyCurve
                                                          .Evaluate((float) crabPotLifeTime));
            int crabCount = crabPot.GetAmount();
            
            // Nothing is drawn when the curve yields no draws or the pot is already at capacity.
            if (crabDrawCount == 0 || crabCount >= crabPot.MaxCrabAmount) {
                return;
            }
                
            float crabPotCoefficientProbability = Mathf.Clamp01(_Settings.CrabGeneratorSettings.CrabPotCoefficientCurve.Evaluate(crabPot.GetCoefficient()));
            float baitEfficiencyProbability = Mathf.Clamp01(_Settings.CrabGeneratorSettings.BaitEfficiencyCurve.Evaluate(crabPot.GetBaitCoefficient()));

            // A bait factor of about zero ends the run before the fishing conditions are
            // evaluated.
            if (Mathf.Approximately(baitEfficiencyProbability, 0)) {
                return;
            }
                       
            FishingConditions.Result result = _FishingConditions.Evaluate(crabPot.Position);
            // With bait 0.8, pot 0.5 and conditions 0.45 the chance is 0.18, so each draw succeeds
            // when Random.value is at most 0.18.
            float chance = baitEfficiencyProbability * crabPotCoefficientProbability * ConvertFishingConditionsToProbability(result);
            int followingCrabCrabPotAmount = 0;

            for (int _ = 0; _ < crabDrawCount; _++) {
                float drawnValue = UnityEngine.Random.value;

                if (chance >= drawnValue) {
                    followingCrabCrabPotAmount++;

                    // Drawing stops once existing plus new crabs reach capacity. With
                    // MaxCrabAmount 10 and 8 crabs inside, the second hit breaks the loop.
                    if (crabPot.MaxCrabAmount <= followingCrabCrabPotAmount + crabCount) {
                        break;
                    }
                }
            }
            
            // The population system may change the count, and whatever it returns is the number of
            // crabs actually added.
            followingCrabCrabPotAmount = _CrabPopulationSystem.TryGetCrabCount(followingCrabCrabPotAmount, crabPot.Position);
                       
            for (int i = 0; i < followingCrabCrabPotAmount; i++) {
                crabPot.AddCrab(GetRandomCrabRuntimeData());
            }
        }

        /// <summary>
        /// Maturity is rolled first because it selects the mass range; gender is rolled separately.
        /// With CatchAcceptableMaturityCrabProbability 0.7, about 70% of crabs get the
        /// correct-maturity range.
        /// </summary>
        private Crab GetRandomCrabRuntimeData()
        {
            bool  isMaturityCorrect = UnityEngine.Random.value <= _Settings.CrabGeneratorSettings.CatchAcceptableMaturityCrabProbability;
            float crabMass          = GetRandomCrabMass(isMaturityCorrect);
                           
            return new Crab()
            {
                Mass = new Mass(crabMass),
                IsGenderCorrect = UnityEngine.Random.value <= _Settings.CrabGeneratorSettings.CatchMaleCrabProbability,
                IsMaturityCorrect = isMaturityCorrect,
                IsAlive = true
            };
        }
        
        /// <summary>
        /// Picks the correct or incorrect min/max pair and returns a uniform value in kilograms.
        /// Unity's float Random.Range includes both ends.
        /// </summary>
        private float GetRandomCrabMass(bool isMaturityCorrect)
        {
            Mass min = isMaturityCorrect
                                  ? _Settings.CrabMassSettings.MinCorrectMass
                                  : _Settings.CrabMassSettings.MinIncorrectMass;
            Mass max = isMaturityCorrect
                                  ? _Settings.CrabMassSettings.MaxCorrectMass
                                  : _Settings.CrabMassSettings.MaxIncorrectMass;

            return UnityEngine.Random.Range((float) min.TotalKilograms, (float) max.TotalKilograms);
        }
    }
}
