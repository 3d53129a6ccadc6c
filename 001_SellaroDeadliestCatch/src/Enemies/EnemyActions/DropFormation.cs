/*
 * Enemy action that plans a pot formation when it starts, then sails to each planned point minute
 * by minute, dropping and starting a crab pot at each one. InitAction ends at once when no pots
 * are left, no free spot exists or no route reaches one. In those cases it sets a matching state
 * flag and moves on. Otherwise it stores the route's points and formation index and deducts the
 * pots. Process consumes Destinations from the front and hands off after the last drop.
 */
#region

using System;
using MessagePack;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using UnityEngine;

#endregion

namespace Sellaro.DeadliestCatch.Enemies.EnemyActions{
	[Serializable]
	[MessagePackObject(true)]
	public sealed class DropFormation : IEnemyAction{
		public event EventHandler<OnActionStarted> ActionStarted;
		public event EventHandler<OnActionEnded> ActionEnded;

		[IgnoreMember]
		private Enemy _Enemy;
		
		[IgnoreMember]
		private EnemySettings _Settings;
		
		public void InitAction(Enemy.State state, EnemySettings enemySettings, Enemy enemy, DateTime currentTime){
			this._Enemy = enemy;
			_Settings = enemySettings;
			ActionStarted?.Invoke(this, new OnActionStarted(typeof(DropFormation)));

			// Each early exit records its reason in a flag, raises ActionEnded and moves on,
			// leaving Destinations and PotsLeft untouched.
			if (_Enemy.EnemyState.PotsLeft == 0){
				_Enemy.EnemyState.HasFreePots = false;

				ActionEnded?.Invoke(this, new OnActionEnded(typeof(DropFormation)));
				_Enemy.MoveToNextAction(currentTime);
				return;
			}

			var freeSpots = _Enemy.FindFreeSpot();

			if (freeSpots.Count == 0){
				_Enemy.EnemyState.HasFreeSpots = false;
				ActionEnded?.Invoke(this, new OnActionEnded(typeof(DropFormation)));
				_Enemy.MoveToNextAction(currentTime);
				return;
			}

			// Unity's integer Random.Range excludes its upper bound, so PotsInFormations (2, 6)
			// draws 2 to 5. The clamp then caps the draw at PotsLeft, e.g. 5 with 3 pots left
			// becomes 3.
			int amountOfCrabPotsInFormation = Mathf.Clamp(UnityEngine.Random.Range(_Settings.PotsInFormations.x, _Settings.PotsInFormations.y), 0, _Enemy.EnemyState.PotsLeft);

			Enemy.PossibleRoute route = _Enemy.FindPossibleRoute(freeSpots, amountOfCrabPotsInFormation, currentTime);

			if (route.ItemA.Count == 0){
				_Enemy.EnemyState.CanReachAnySpots = false;
				ActionEnded?.Invoke(this, new OnActionEnded(typeof(DropFormation)));
				_Enemy.MoveToNextAction(currentTime);
				return;
			}

			_Enemy.EnemyState.IsInDutchHarbour = false;
			
			_Enemy.DebugLog("Started the drop formation action.", currentTime);

			_Enemy.EnemyState.Destinations = route.ItemA;
			_Enemy.EnemyState.FormationIndex = route.ItemB;
			// Deducts the number of points the route actually holds, not the requested amount.
			_Enemy.EnemyState.PotsLeft -= route.ItemA.Count;
		}
		
		public void FillReferences(Enemy.State state, EnemySettings enemySettings, Enemy enemy){
			this._Enemy = enemy;

			this._Settings = enemySettings;
		}
	
		byte[] IEnemyAction.Serialize(){
			return SaveSystem.Serialize(this);
		}

		void IEnemyAction.Deserialize(byte[] data){
		}

		public void Process(DateTime dateTime){
			_Enemy.EnemyState.CurrentFuel -= _Settings.FuelConsumptionPerMinute;
			// Destinations[0] is always the current target, which relies on InitAction having
			// stored a non-empty route.
			_Enemy.EnemyState.Position = Vector3.MoveTowards(_Enemy.EnemyState.Position, _Enemy.EnemyState.Destinations[0], _Enemy.MetersPerMinute);

			var dir = _Enemy.EnemyState.Destinations[0] - _Enemy.EnemyState.Position;

			if (dir != Vector3.zero){
				_Enemy.EnemyState.Rotation = Quaternion.LookRotation(dir, Vector3.up);
			}


			if (_Enemy.EnemyState.Position != _Enemy.EnemyState.Destinations[0]){
				return;
			}
				
			// The new pot takes its quality from settings, plus the current formation index and
			// this minute as its drop time. It is started before it is added to the enemy's list
			// and marked on the map.
			var crabPot = _Enemy.GetNewCrabPot();
			
			crabPot.InitCrabPot(_Settings.PotQuality, _Settings.BaitQuality, _Enemy.EnemyState.Position, _Enemy.EnemyState.FormationIndex, _Settings.MaxAmountOfCrabsInPot, dateTime);
			crabPot.StartCrabPot();
			
			_Enemy.CrabPots.Add(crabPot);

			_Enemy.AddCrabPotMarker(_Enemy.EnemyState.Position);
				
			_Enemy.DebugLog($"Dropped pot on position: {_Enemy.EnemyState.Position}", dateTime);

			// Removing the reached point makes the next one Destinations[0] for the following
			// minute.
			_Enemy.EnemyState.Destinations.RemoveAt(0);

			if (_Enemy.EnemyState.Destinations.Count != 0){
				return;
			}
				
			_Enemy.DebugLog("All pots are on place!", dateTime);

			ActionEnded?.Invoke(this, new OnActionEnded(typeof(DropFormation)));
			_Enemy.MoveToNextAction(dateTime);
		}
	}
}
