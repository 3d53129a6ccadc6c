/*
 * Keeps the list of computer-controlled boats and ties them to the season calendar. Boats are
 * created empty at initialization, then get ids and spawn when a season starts, and only then
 * update each tick. Their earnings are written into the season's participant table at season start
 * and whenever their current action changes. At season start the map is also scanned into a
 * probability-sorted list of water points; at season end each boat sails home and its unsold catch
 * is fined. The whole boat list round-trips through the save system as an array of per-boat byte
 * arrays.
 */
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.Gameplay.Crab;
using Sellaro.DeadliestCatch.Systems;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using Zenject;
using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using ISeasonInfo = Sellaro.DeadliestCatch.GameData.Calendar.ISeasonInfo;
using Sirenix.Utilities;

namespace Sellaro.DeadliestCatch.Enemies
{
	[Serializable]
	[MessagePack.MessagePackObject(true)]
	public sealed class EnemiesController : ITickable, IInitializable, IDisposable, ISaveable
	{
		[Serializable]
		public sealed class Settings
		{
			/// <summary>
			/// One boat is created per entry at initialization, so the count of this list sets how
			/// many boats exist.
			/// </summary>
			public List<EnemySettings> Enemies;
			public EnemySettings[] AllEnemySettings;
		}

		public EnemySettings[] AllEnemySettings => _Settings.AllEnemySettings;

		/// <summary>
		/// Water points of the scan grid, each with its crab probability stored in y, in ascending
		/// probability order; rebuilt at every season start.
		/// </summary>
		public ImmutableList<Vector3> AllPlaces { get; private set; }

		[Inject, UsedImplicitly] private ISeasonInfo _SeasonManagement;
		[Inject] private ProcessingFactory _ProcessingFactory;
		[Inject] private ModifiedScheduleOfFines _ScheduleOfFines;


		private readonly ObjectFactory _ObjectFactory;
		private readonly GamePlay.FishingConditions.FishingConditions _FishingConditions;
		private readonly CrabGenerator _CrabGenerator;
		private readonly Settings _Settings;
		private List<Enemy> _Enemies;

		/// <summary>
		/// Scan bounds given as (min, max); the y-named edges are applied to the world z axis in
		/// AnalyseMap.
		/// </summary>
		private Vector2 _XWorldEdges = new Vector2(-550_000f, 470_000f);
		private Vector2 _YWorldEdges = new Vector2(-190_000f, 750_000f);

		
		private const float _MapScanningStep = 10_000f;


		
		[UsedImplicitly]
		public EnemiesController(Settings settings, CrabGenerator crabGenerator, GamePlay.FishingConditions.FishingConditions fishingConditions, ObjectFactory objectFactory)
		{
			_Settings = settings;
			_CrabGenerator = crabGenerator;
			_FishingConditions = fishingConditions;
			_ObjectFactory = objectFactory;
		}

		void IInitializable.Initialize()
		{

			SaveSystem.Register(this);

			_Enemies = new List<Enemy>();

			for (var i = 0; i < _Settings.Enemies.Count; i++)
			{
				var enemy = _Settings.Enemies[i];

				AddEnemy(enemy);
			}

			_SeasonManagement.SeasonStarted += OnSeasonStarted;
			_SeasonManagement.SeasonEnded += OnSeasonEnded;
		}

		void IDisposable.Dispose()
		{
			SaveSystem.Unregister(this);

			_SeasonManagement.SeasonStarted -= OnSeasonStarted;
			_SeasonManagement.SeasonEnded -= OnSeasonEnded;

			foreach (var enemy in _Enemies)
			{
				enemy.CurrentActionChanged -= OnEnemyCurrentActionChanged;
			}
		}

		void ITickable.Tick()
		{
			foreach (var enemy in _Enemies)
			{
				// Boats created at initialization are skipped until InitializeEnemy runs for them
				// at a season start.
				if (enemy.EnemyState.IsInitialized)
					enemy.Update();
			}
		}

		private void OnSeasonStarted(object sender,
			GameData.Calendar.Season.StartedArgs args)
		{
			// The map is scanned before the boats are set up, so AllPlaces is current when they
			// register.
			AnalyseMap();
			for (var i = 0; i < _Enemies.Count; i++)
			{
				if (!_Enemies[i].EnemyState.IsInitialized)
				{
					// Ids are list position plus one, so the first boat gets 1, and they key the
					// Participants table; boats already initialized keep their ids.
					InitializeEnemy(_Enemies[i], i + 1);
				}
				RegisterEnemyToSeason(_Enemies[i]);
				RefreshEnemyInSeasonData(_Enemies[i]);
			}
		}

		private void OnSeasonEnded(object sender,
			GameData.Calendar.Season.EndedArgs args)
		{
			foreach (var enemy in _Enemies)
			{
				enemy.SailToSeasonEnd(args.DateTime);
				RefreshEnemyEndSeasonData(enemy);
				// Unsubscribing stops later action changes from rewriting earnings closed here;
				// RegisterEnemyToSeason subscribes again next season.
				enemy.CurrentActionChanged -= OnEnemyCurrentActionChanged;
			}
		}

		private Currency CalculateLossForSpecialFines(Enemy enemy)
		{
			// For 3 lost pots, 2 tows and 2,500 m towed, the loss is 3 × pot fine + 2 × base tow
			// fine + 2.5 × per-kilometre fine, each read in the current measurement system.
			var lossForAbandonedCrabPots = enemy.EnemyState.PotsLost *
										   _ScheduleOfFines.EnemyAbandonedCrabPotFineAmount
											   .GetValue(SystemsOfMeasurement.CurrentSystem);

			var lossForTowingServices = enemy.EnemyState.NumberOfTowing *
										_ScheduleOfFines.EnemyTowingServicesBaseFineAmount
											.GetValue(SystemsOfMeasurement.CurrentSystem);

			var lossForTowingServicesDistance = Length.FromMeters(enemy.EnemyState.DistanceOfTowing).TotalKilometers *
												_ScheduleOfFines.EnemyTowingServicesAdditionalFineAmount
													.GetValue(SystemsOfMeasurement.CurrentSystem);

			var overallLoss = lossForAbandonedCrabPots + lossForTowingServices + lossForTowingServicesDistance;

			return new Currency(overallLoss);
		}

		private Currency CalculateOverallIncomeAndFinesForCrabs(Enemy enemy)
		{
			var crab = _ProcessingFactory.CalculateAbstractCrabProcessingData(enemy.Crabs);
			// Net value of the catch: income minus the fines on the same crabs.
			return crab.TotalIncome - crab.TotalFine;
		}

		private Currency CalculateEndOfSeasonIncomeAndFinesForCrabs(Enemy enemy)
		{
			var crab = _ProcessingFactory.CalculateAbstractCrabProcessingData(enemy.UnsoldCrabs);
			// Only the fine on crabs still unsold is returned; RefreshEnemyEndSeasonData subtracts
			// it from earnings.
			return crab.TotalFine;
		}

		private void CalculateCrabMassAndRatio(Enemy enemy)
		{
			var abstractCrabs = _ProcessingFactory.CalculateAbstractCrabProcessingData(enemy.Crabs);

			_SeasonManagement.Participants[enemy.EnemyState.Id].CaughtCrabsMass =
				abstractCrabs.CaughtBadCrabsWeight + abstractCrabs.CaughtGoodCrabsMass;

			// Scaled by 0.01, so a ratio of 25 is stored as 0.25.
			_SeasonManagement.Participants[enemy.EnemyState.Id].NormalizedIncorrectCrabs =
				abstractCrabs.GoodToBadCrabsRatio * 0.01f;
		}

		private void RefreshEnemyInSeasonData(Enemy enemy)
		{
			CalculateCrabMassAndRatio(enemy);

			var lossForSpecialFines = CalculateLossForSpecialFines(enemy);
			var income = CalculateOverallIncomeAndFinesForCrabs(enemy);

			// Earnings are overwritten, not added to, so each refresh recomputes them from the
			// whole catch and the fine counters.
			_SeasonManagement.Participants[enemy.EnemyState.Id].EarnedMoney = income - lossForSpecialFines;
		}

		private void RefreshEnemyEndSeasonData(Enemy enemy)
		{
			var fine = CalculateEndOfSeasonIncomeAndFinesForCrabs(enemy);

			_SeasonManagement.Participants[enemy.EnemyState.Id].EarnedMoney -= fine;
		}

		private void RegisterEnemyToSeason(Enemy enemy)
		{
			// A boat that has sailed since this season's start (restored by a load, which re-raises the
			// season) keeps its state.
			if (enemy.EnemyState.LastDutchHarbourVisit < _SeasonManagement.StartDateTime)
				enemy.RegisterToSeason();
			_SeasonManagement.RegisterParticipant(enemy.EnemyState.Id, enemy.EnemyState.CaptainNameTerm, enemy.EnemyState.VesselNameTerm);
			// Removing before adding keeps exactly one subscription, since Deserialize has already
			// subscribed boats that a season start registers again.
			enemy.CurrentActionChanged -= OnEnemyCurrentActionChanged;
			enemy.CurrentActionChanged += OnEnemyCurrentActionChanged;
		}

		private void AddEnemy(EnemySettings settings)
		{

			var enemy = _ObjectFactory.Create<Enemy>(EntityType.Enemy);

			_Enemies.Add(enemy);
		}

		private void InitializeEnemy(Enemy enemy, int id)
		{
			enemy.ClearState(id);
			enemy.SpawnEnemy();
		}

		private void OnEnemyCurrentActionChanged(object sender,
			OnActionChanged args)
		{
			// Earnings are refreshed first; only when the action just left was BackToDutchHarbour
			// are the unsold crabs then marked sold.
			RefreshEnemyInSeasonData(args.Enemy);
			if (args.PreviousAction == typeof(Enemies.EnemyActions.BackToDutchHarbour))
				args.Enemy.MarkSoldCrabs(args.Enemy.UnsoldCrabs);
		}

		private void AnalyseMap()
		{
			var list = new List<Vector3>();
			// Grid walk in steps of 10,000: x takes 103 values from -550,000 to 470,000 and z
			// takes 95 from -190,000 to 750,000, so at most 9,785 points are evaluated.
			for (float x = _XWorldEdges.x; x <= _XWorldEdges.y; x += _MapScanningStep)
			{
				for (float z = _YWorldEdges.x; z <= _YWorldEdges.y; z += _MapScanningStep)
				{
					Vector3 vector = new Vector3(x, 0, z);
					var fconditions = _FishingConditions.Evaluate(vector);
					if (fconditions.Type != GamePlay.FishingConditions.FishingConditions.Result.ResultType.Land)
					{
						var probability =
							_CrabGenerator.ConvertFishingConditionsToProbability(fconditions, false);

						// The grid is flat, so y is free to carry the probability used by the sort
						// below.
						vector.y = probability;
						list.Add(vector);
					}
				}
			}
			// Shuffling first matters because OrderBy is a stable sort: points of equal
			// probability end up in random order instead of scan order.
			list = ShuffleList(list);

			list = list.OrderBy(x => x.y).ToList();

			AllPlaces = new ImmutableList<Vector3>(list);
		}

		private List<TE> ShuffleList<TE>(List<TE> inputList)
		{
			List<TE> randomList = new List<TE>();

			System.Random r = new System.Random();
			// Each pass moves one random element out of inputList, so every element is taken once
			// and the caller's list is left empty.
			while (inputList.Count > 0)
			{
				int randomIndex = r.Next(0, inputList.Count); //Choose a random object in the list
				randomList.Add(inputList[randomIndex]); //add it to the new, random list
				inputList.RemoveAt(randomIndex); //remove to avoid duplicates
			}

			return randomList;
		}

		#region SaveSystem

		/// <summary>
		/// Matches the outer array written by Serialize: one byte array per boat, in list order.
		/// </summary>
		Type ISaveable.SerializationType => typeof(byte[][]);


		byte[] ISaveable.Serialize()
		{
			List<byte[]> serializedState = new List<byte[]>();

			foreach (var enemy in _Enemies)
			{
				serializedState.Add(enemy.Serialize());
			}

			return SaveSystem.Serialize(serializedState.ToArray());
		}

		/// <summary>
		/// Existing enemies are disposed and rebuilt from the save, and rejoin the running season.
		/// </summary>
		void ISaveable.Deserialize(byte[] data)
		{
			foreach (var enemy in _Enemies)
			{
				enemy.Dispose();
			}

			_Enemies.Clear();

			var decodedData = SaveSystem.Deserialize<byte[][]>(data);

			foreach (var enemyData in decodedData)
			{
				var enemy = _ObjectFactory.Create<Enemy>(EntityType.Enemy);

				enemy.Deserialize(enemyData);

				// ClearState is not called here, so the loaded id and state are kept through
				// spawning.
				enemy.SpawnEnemy();

				_Enemies.Add(enemy);
				enemy.CurrentActionChanged += OnEnemyCurrentActionChanged;
				// Outside a running season earnings are left for the next SeasonStarted, which
				// refreshes every boat.
				if (_SeasonManagement.IsRunning) RefreshEnemyInSeasonData(enemy);
			}
		}

		#endregion
	}
}
