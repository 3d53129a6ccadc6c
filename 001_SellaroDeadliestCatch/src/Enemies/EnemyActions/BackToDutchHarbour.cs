/*
 * Enemy action that moves the vessel toward Dutch Harbour one step per minute. It burns fuel on
 * the way and counts towing once the tank is empty. On arrival it empties the hold, refills the
 * tank and hands control to the next action. InitAction or FillReferences must run before Process,
 * because Process reads the enemy and settings they store. Only TowingMarked is copied back by
 * Deserialize.
 */
#region

using System;
using MessagePack;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using UnityEngine;

#endregion

namespace Sellaro.DeadliestCatch.Enemies.EnemyActions{
	public sealed class BackToDutchHarbour : IEnemyAction{
		public event EventHandler<OnActionStarted>   ActionStarted;
		public event EventHandler<OnActionEnded>   ActionEnded;

		[IgnoreMember]
		private Enemy           _Enemy;
		/// <summary>
		/// Set the first time fuel reaches zero on this trip, so NumberOfTowing grows by one per
		/// trip rather than once per minute without fuel.
		/// </summary>
		public  bool            TowingMarked;
		[IgnoreMember]
		private EnemySettings _Settings;
		
		public void InitAction(Enemy.State state, EnemySettings enemySettings, Enemy enemy, DateTime currentTime){
			this._Enemy = enemy;
			this._Settings = enemySettings;
			_Enemy.DebugLog("Started return to Dutch Harbour action.", currentTime);
			ActionStarted?.Invoke(this, new OnActionStarted(typeof(BackToDutchHarbour)));
		}
		
		public void FillReferences(Enemy.State state, EnemySettings enemySettings, Enemy enemy){
			this._Enemy = enemy;
			this._Settings = enemySettings;
		}

		byte[] IEnemyAction.Serialize(){
			return SaveSystem.Serialize(this);
		}

		void IEnemyAction.Deserialize(byte[] data){
			var deserialized = SaveSystem.Deserialize<BackToDutchHarbour>(data);

			this.TowingMarked = deserialized.TowingMarked;
		}

		public void Process(DateTime dateTime){
			// Once fuel reaches zero this block is skipped; towing distance is counted below for
			// every minute spent without fuel.
			if (_Enemy.EnemyState.CurrentFuel.TotalLiters > 0){
				_Enemy.EnemyState.CurrentFuel -= _Settings.FuelConsumptionPerMinute;

				if (_Enemy.EnemyState.CurrentFuel.TotalLiters <= 0){
					// Clamps an overshoot to exactly zero, e.g. 3 L left minus 5 L per minute
					// reads 0 instead of -2.
					_Enemy.EnemyState.CurrentFuel = new Volume(0);

					if (!TowingMarked){
						TowingMarked = true;
						_Enemy.EnemyState.NumberOfTowing++;
					}
				}
			}

			if (_Enemy.EnemyState.CurrentFuel.TotalLiters <= 0){
				_Enemy.EnemyState.DistanceOfTowing += _Enemy.MetersPerMinute;
			}

			// MoveTowards lands exactly on the target once it is within MetersPerMinute, so the
			// equality check below turns true on the arrival tick.
			_Enemy.EnemyState.Position = Vector3.MoveTowards(_Enemy.EnemyState.Position, Enemy.DutchHarborPosition, _Enemy.MetersPerMinute);

			var dir = Enemy.DutchHarborPosition - _Enemy.EnemyState.Position;

			// LookRotation has no direction for a zero vector, so the arrival tick keeps the last
			// heading.
			if (dir != Vector3.zero){
				_Enemy.EnemyState.Rotation = Quaternion.LookRotation(dir, Vector3.up);
			}

			if (_Enemy.EnemyState.Position != Enemy.DutchHarborPosition){
				return;
			}

			// Resets cargo and fuel and records the visit before MoveToNextAction, so whatever
			// runs next sees a refilled, empty ship.
			_Enemy.EnemyState.CrabHold = new Mass(0);
			_Enemy.EnemyState.CurrentFuel = new Volume(_Settings.TankVolume);
			_Enemy.EnemyState.HoldFull = false;
			_Enemy.EnemyState.LastDutchHarbourVisit = dateTime;
			_Enemy.EnemyState.IsInDutchHarbour = true;

			_Enemy.DebugLog("Returned to Dutch Harbour.", dateTime);
			ActionEnded?.Invoke(this, new OnActionEnded(typeof(BackToDutchHarbour)));
			_Enemy.MoveToNextAction(dateTime);
		}
	}
}
