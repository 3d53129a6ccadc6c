#region

using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using MessagePack;
using Sellaro.DeadliestCatch.Enemies.EnemyActions;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.Crab;
using Sellaro.DeadliestCatch.Systems;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using UnityEngine;
using Zenject;
using IGameDateTimeInfo = Sellaro.DeadliestCatch.GameData.Calendar.IGameDateTimeInfo;
using ISeasonInfo = Sellaro.DeadliestCatch.GameData.Calendar.ISeasonInfo;
using WorldMapMarker = Sellaro.DeadliestCatch.GameData.WorldMap.WorldMapMarker;

#endregion

namespace Sellaro.DeadliestCatch.Enemies{
	/// <summary>
	/// One simulated rival boat. It lives on the world map only: every game minute of a running
	/// season the current action (IEnemyAction) is processed once, moving the boat, dropping and
	/// hauling pots and selling in Dutch Harbour. The state flags in State are the planner's
	/// blockers: an action that cannot start clears its flag so MoveToNextAction picks another one.
	/// </summary>
	public sealed class Enemy : IEntity, ISaveable, IDisposable{
		#region Sub Classes

		[Flags]
		public enum Formations{
			Circle = 1 << 0,
			Line = 1 << 1,
			Rectangle = 1 << 2,
			V = 1 << 3
		}

		public class Pair<TA, TB>{
			public TA ItemA;
			public TB ItemB;

			public Pair(TA itemA, TB itemB){
				ItemA = itemA;
				ItemB = itemB;
			}
		}

		/// <summary>
		/// ItemA holds the drop points in sailing order, ItemB the index of the new formation. An
		/// empty ItemA means no reachable formation was found.
		/// </summary>
		public sealed class PossibleRoute : Pair<List<Vector3>, int>{
			public PossibleRoute(List<Vector3> destinations, int formationIndex) : base(destinations, formationIndex){
			}
		}

		/// <summary>
		/// Saved as one MessagePack blob. Dates are kept as ToBinary longs, crabs and pots as their
		/// own serialized blobs; unsold crabs are indices into Crabs.
		/// </summary>
		[Serializable]
		[MessagePackObject(true)]
		public sealed class State : IEntityState{
			public int Id;
			public bool IsInitialized;
			public string CaptainNameTerm;
			public string VesselNameTerm;

			public Vector3 Position;
			public Quaternion Rotation = Quaternion.identity;
			public Volume CurrentFuel;
			public Mass CrabHold;

			public int PotsLeft;
			public int PotsLost;
			public int NumberOfTowing;
			public float DistanceOfTowing;

			public bool IsInDutchHarbour;
			public bool HasFreePots;
			public bool HasPotsToPickUp;
			public bool HasFreeSpots;
			public bool CanReachAnySpots;
			public bool CanReachAnyPickUpSpot;
			public bool HoldFull;

			public List<Vector3> Destinations = new List<Vector3>();
			public Vector3 CurrentDestination;
			public int FormationIndex;
			public int CurrentPotIndex;
			public int NextFormationIndex;

			public long LastDutchHarbourVisitBinary;
			public long LastUpdateBinary;

			public List<byte[]> CrabPots = new List<byte[]>();
			public List<byte[]> Crabs = new List<byte[]>();
			public List<int> UnsoldCrabs = new List<int>();
			public string CurrentAction;
			public byte[] CurrentActionData;

			[IgnoreMember]
			public DateTime LastDutchHarbourVisit{
				get => DateTime.FromBinary(LastDutchHarbourVisitBinary);
				set => LastDutchHarbourVisitBinary = value.ToBinary();
			}

			[IgnoreMember] public Type EntityType => typeof(Enemy);
		}

		#endregion

		#region Fields

		/// <summary>
		/// A map spot counts as taken while one of this boat's pots lies within half the map
		/// scanning step of it.
		/// </summary>
		private const float _SpotBlockRadius = 5_000f;

		/// <summary>
		/// How many free spots are sampled when planning a formation.
		/// </summary>
		private const int _MaxRouteAttempts = 32;

		/// <summary>
		/// Guards against actions that keep failing inside InitAction within one minute.
		/// </summary>
		private const int _MaxActionSwitchDepth = 8;

		private static readonly TimeSpan _OneMinute = TimeSpan.FromMinutes(1);

		private readonly EnemiesController _EnemiesController;
		private readonly EnemiesController.Settings _EnemiesSettings;
		private readonly CrabGenerator _CrabGenerator;
		private readonly ObjectFactory _ObjectFactory;
		private readonly IGameDateTimeInfo _GameDateTime;
		private readonly ISeasonInfo _SeasonInfo;

		[Inject(Optional = true), UsedImplicitly]
		private GameData.WorldMap.WorldMap _WorldMap;

		private State _State = new State();
		private EnemySettings _Settings;
		private IEnemyAction _CurrentAction;
		private DateTime _LastUpdate;
		private DateTime _Now;
		private bool _IsSpawned;
		private int _ActionSwitchDepth;
		private WorldMapMarker _ShipMarker;
		private readonly List<KeyValuePair<Vector3, WorldMapMarker>> _CrabPotMarkers = new List<KeyValuePair<Vector3, WorldMapMarker>>();

		#endregion

		#region Properties

		public static Vector3 DutchHarborPosition => Vector3.zero;

		public State EnemyState => _State;

		/// <summary>
		/// Pots of this boat in the water, in the order they were dropped.
		/// </summary>
		public List<EnemyCrabPot> CrabPots{ get; } = new List<EnemyCrabPot>();

		/// <summary>
		/// Every crab kept this season; UnsoldCrabs is the part still in the hold.
		/// </summary>
		public List<Crab> Crabs{ get; } = new List<Crab>();

		public List<Crab> UnsoldCrabs{ get; } = new List<Crab>();

		/// <summary>
		/// Actions are processed once per game minute, so this is the distance of one step.
		/// </summary>
		public float MetersPerMinute => _Settings == null ? 0f : (float) (_Settings.Speed.TotalMetersPerSecond * 60d);

		/// <summary>
		/// Besides the blockers, a new formation needs at least the smallest formation size on
		/// board, unless no pot is in the water at all; so hauled pots are gathered before they
		/// are set again.
		/// </summary>
		public bool CanDropFormation => _State.HasFreePots && _State.HasFreeSpots && _State.CanReachAnySpots &&
		                                (CrabPots.Count == 0 || _Settings == null || _State.PotsLeft >= _Settings.PotsInFormations.x);

		public event EventHandler<OnActionChanged> CurrentActionChanged;

		#endregion

		[UsedImplicitly]
		public Enemy(EnemiesController enemiesController, EnemiesController.Settings enemiesSettings, CrabGenerator crabGenerator,
			ObjectFactory objectFactory, IGameDateTimeInfo gameDateTime, ISeasonInfo seasonInfo){
			_EnemiesController = enemiesController;
			_EnemiesSettings = enemiesSettings;
			_CrabGenerator = crabGenerator;
			_ObjectFactory = objectFactory;
			_GameDateTime = gameDateTime;
			_SeasonInfo = seasonInfo;
		}

		#region Lifecycle

		/// <summary>
		/// Starts the boat afresh from Dutch Harbour with a full tank, every pot on board and an
		/// empty hold; pots still in the water are taken out. Ids start at 1 and pick the settings
		/// of the same position in the controller's enemy list.
		/// </summary>
		public void ClearState(int id){
			RemoveAllCrabPots();
			Crabs.Clear();
			UnsoldCrabs.Clear();

			var now = _GameDateTime.Current;
			_Settings = FindSettings(id);
			_State = new State{
				Id = id,
				Position = DutchHarborPosition,
				IsInDutchHarbour = true,
				LastDutchHarbourVisit = now
			};
			_LastUpdate = now;
			_Now = now;
			_CurrentAction = null;

			if (_Settings == null){
				Debug.LogError($"No enemy settings for enemy id {id}.");
				return;
			}

			_State.IsInitialized = true;
			_State.CaptainNameTerm = _Settings.CaptainNameKey;
			_State.VesselNameTerm = _Settings.VesselNameKey;
			_State.CurrentFuel = new Volume(_Settings.TankVolume);
			_State.PotsLeft = _Settings.AvailablePots;
			_State.HasFreePots = _State.PotsLeft > 0;
			_State.HasFreeSpots = true;
			_State.CanReachAnySpots = true;

			_CurrentAction = new StartAction();
			_CurrentAction.InitAction(_State, _Settings, this, now);
		}

		/// <summary>
		/// Puts the boat on the map: its marker, and the markers and crab generation of the pots
		/// it has in the water.
		/// </summary>
		public void SpawnEnemy(){
			if (_IsSpawned){
				return;
			}

			_IsSpawned = true;

			foreach (var crabPot in CrabPots){
				crabPot.StartCrabPot();
				AddCrabPotMarker(crabPot.Position);
			}

			if (_Settings != null && _Settings.ShipMarker != null && _WorldMap != null){
				_ShipMarker = _WorldMap.Tracking.Create(_Settings.ShipMarker);
			}

			RefreshShipMarker();
		}

		/// <summary>
		/// Each season is a fresh start: the boat is reset and its season results begin at zero.
		/// </summary>
		public void RegisterToSeason(){
			ClearState(_State.Id);
		}

		/// <summary>
		/// Runs every game minute that has passed since the last call, while the season runs.
		/// Time moved backwards (a load) or a stopped season only moves the reference time.
		/// </summary>
		public void Update() => Update(_GameDateTime.Current, _SeasonInfo.IsRunning);

		/// <summary>
		/// A jump that passes the season's end (finishing it early) still sails the minutes up to it.
		/// </summary>
		public void SailToSeasonEnd(DateTime end) => Update(end < _GameDateTime.Current ? end : _GameDateTime.Current, true);

		private void Update(DateTime now, bool isRunning){
			if (_Settings == null || !isRunning || now < _LastUpdate){
				_LastUpdate = now;
				return;
			}

			while (now - _LastUpdate >= _OneMinute){
				_LastUpdate += _OneMinute;
				_Now = _LastUpdate;

				if (_CurrentAction == null){
					MoveToNextAction(_LastUpdate);
				}
				else{
					_CurrentAction.Process(_LastUpdate);
				}
			}

			RefreshShipMarker();
		}

		public void Dispose(){
			RemoveAllCrabPots();

			if (_ShipMarker != null && _WorldMap != null){
				_WorldMap.Tracking.Destroy(_ShipMarker);
			}

			_ShipMarker = null;
			_IsSpawned = false;
		}

		#endregion

		#region Planning

		/// <summary>
		/// Chooses and starts the next action. In order: go home when the hold is full or the
		/// trip limits are reached; drop a formation; haul the pots; go home; otherwise plan again
		/// from the start action. After a return home the start action always plans anew.
		/// </summary>
		public void MoveToNextAction(DateTime dateTime){
			_Now = dateTime;
			var previousAction = _CurrentAction?.GetType();

			// Only the return action sets the flag; any other move takes the boat out of harbour.
			if (_State.Position != DutchHarborPosition){
				_State.IsInDutchHarbour = false;
			}

			UnlockBlockers();

			_ActionSwitchDepth++;
			try{
				_CurrentAction = _ActionSwitchDepth > _MaxActionSwitchDepth || previousAction == typeof(BackToDutchHarbour)
					? new StartAction()
					: ChooseNextAction(dateTime);

				DebugLog($"Next action: {_CurrentAction.GetType().Name}.", dateTime);
				CurrentActionChanged?.Invoke(this, new OnActionChanged(this, previousAction, _CurrentAction.GetType()));
				_CurrentAction.InitAction(_State, _Settings, this, dateTime);
			}
			finally{
				_ActionSwitchDepth--;
			}
		}

		private IEnemyAction ChooseNextAction(DateTime dateTime){
			if (!_State.IsInDutchHarbour && (_State.HoldFull || MustReturn(dateTime))){
				return new BackToDutchHarbour();
			}

			if (CanDropFormation){
				return new DropFormation();
			}

			if (_State.HasPotsToPickUp && _State.CanReachAnyPickUpSpot){
				return new PickUpFormation();
			}

			if (!_State.IsInDutchHarbour){
				return new BackToDutchHarbour();
			}

			return new StartAction();
		}

		/// <summary>
		/// Re-reads the blockers that follow straight from what the boat has: free pots, pots in
		/// the water and whether one of their formations can be reached. Spot blockers are only
		/// re-read by the start action.
		/// </summary>
		public void UnlockBlockers(){
			_State.HasFreePots = _State.PotsLeft > 0;
			_State.HasPotsToPickUp = CrabPots.Count > 0;
			_State.CanReachAnyPickUpSpot = _State.HasPotsToPickUp && GetClosestFormation(_Now).Count > 0;
		}

		/// <summary>
		/// True when the trip has to end now: the days-at-sea limit is reached on the way home, or
		/// the fuel left is no more than the way home takes. A boat that does not consider towing
		/// only notices this here, once it is short.
		/// </summary>
		private bool MustReturn(DateTime dateTime){
			var minutesHome = TravelMinutes(_State.Position, Enumerable.Empty<Vector3>());

			if (minutesHome == int.MaxValue){
				return true;
			}

			minutesHome++;

			return (_Settings.FuelConsumptionPerMinute * minutesHome).TotalLiters >= _State.CurrentFuel.TotalLiters ||
			       !CanAfford(minutesHome, dateTime, 0d);
		}

		/// <summary>
		/// Whether a trip of this many sailing minutes ending in Dutch Harbour leaves fuel in the
		/// tank (when towing is considered) and fits the days-at-sea limit (0 means none), waiting
		/// minutes included.
		/// </summary>
		private bool CanAfford(int travelMinutes, DateTime dateTime, double waitMinutes){
			if (travelMinutes == int.MaxValue){
				return false;
			}

			if (_Settings.ConsiderTowing &&
			    (_Settings.FuelConsumptionPerMinute * travelMinutes).TotalLiters >= _State.CurrentFuel.TotalLiters){
				return false;
			}

			if (_Settings.MaxNumberOfDaysOnSea > 0){
				var tripStart = _State.IsInDutchHarbour ? dateTime : _State.LastDutchHarbourVisit;
				var arrival = dateTime.AddMinutes(travelMinutes + waitMinutes);

				if (arrival > tripStart.AddDays(_Settings.MaxNumberOfDaysOnSea)){
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Sailing minutes from start through the points and back to Dutch Harbour. Every leg
		/// ends with a part minute that still burns a whole minute of fuel, so legs round up.
		/// </summary>
		private int TravelMinutes(Vector3 start, IEnumerable<Vector3> points){
			if (MetersPerMinute <= 0f){
				return int.MaxValue;
			}

			var minutes = 0;
			var from = start;

			foreach (var point in points.Append(DutchHarborPosition)){
				minutes += Mathf.CeilToInt(Vector3.Distance(from, point) / MetersPerMinute);
				from = point;
			}

			return minutes;
		}

		#endregion

		#region Formations

		/// <summary>
		/// Map places whose catch probability falls in one of the settings' fishing point ranges
		/// and where this boat has no pot yet. Empty until the controller has scanned the map.
		/// </summary>
		public List<Vector3> FindFreeSpot(){
			var freeSpots = new List<Vector3>();
			var places = _EnemiesController.AllPlaces;

			if (places == null){
				return freeSpots;
			}

			var fishingPoints = _Settings.FishingPoints.ToList();

			foreach (var place in places){
				// The controller carries the probability in y.
				if (!fishingPoints.Any(x => place.y >= x.Probability.x && place.y <= x.Probability.y)){
					continue;
				}

				var spot = new Vector3(place.x, 0f, place.z);

				if (CrabPots.Any(x => Vector3.Distance(x.Position, spot) < _SpotBlockRadius)){
					continue;
				}

				freeSpots.Add(spot);
			}

			return freeSpots;
		}

		/// <summary>
		/// Lays one of the allowed formations out from a free spot (a random sample, tried nearest
		/// first) and returns the first whose whole trip, home included, the boat can afford.
		/// </summary>
		public PossibleRoute FindPossibleRoute(List<Vector3> freeSpots, int amountOfCrabPots, DateTime dateTime){
			var route = new PossibleRoute(new List<Vector3>(), _State.NextFormationIndex);

			if (amountOfCrabPots <= 0 || freeSpots.Count == 0){
				return route;
			}

			// A random sample of the free spots, nearest first.
			var formation = PickFormation();
			var candidates = freeSpots.OrderBy(x => UnityEngine.Random.value)
				.Take(_MaxRouteAttempts)
				.OrderBy(x => Vector3.Distance(_State.Position, x));

			foreach (var spot in candidates){
				var points = LayOutFormation(formation, spot, amountOfCrabPots);

				if (!CanAfford(TravelMinutes(_State.Position, points), dateTime, 0d)){
					continue;
				}

				route.ItemA.AddRange(points);
				route.ItemB = _State.NextFormationIndex++;
				return route;
			}

			return route;
		}

		/// <summary>
		/// Formations with pots in the water that the boat can reach, haul and still get home
		/// from, closest first. ItemA is the formation index, ItemB its score: minutes its first
		/// pot has soaked beyond MinTimeOfPotsInWater, so negative means still soaking.
		/// </summary>
		public List<Pair<int, float>> GetClosestFormation(DateTime dateTime){
			var formations = new List<KeyValuePair<float, Pair<int, float>>>();

			if (_Settings == null || MetersPerMinute <= 0f){
				return new List<Pair<int, float>>();
			}

			foreach (var formation in CrabPots.GroupBy(x => x.FormationIndex)){
				var pots = formation.ToList();
				var distance = Vector3.Distance(_State.Position, pots[0].Position);
				var score = (float) ((dateTime - pots[0].DroppedIntoWaterDate).TotalMinutes - _Settings.MinTimeOfPotsInWater);
				var wait = Math.Max(0d, -score - distance / MetersPerMinute);

				if (!CanAfford(TravelMinutes(_State.Position, pots.Select(x => x.Position)), dateTime, wait)){
					continue;
				}

				formations.Add(new KeyValuePair<float, Pair<int, float>>(distance, new Pair<int, float>(formation.Key, score)));
			}

			return formations.OrderBy(x => x.Key).Select(x => x.Value).ToList();
		}

		/// <summary>
		/// Points the boat at the first pot of the current formation. Returns true only when the
		/// boat is already at that pot, so it can be hauled.
		/// </summary>
		public bool FindFirstPotIndex(){
			var index = CrabPots.FindIndex(x => x.FormationIndex == _State.FormationIndex);

			if (index < 0){
				return false;
			}

			_State.CurrentPotIndex = index;
			_State.CurrentDestination = CrabPots[index].Position;

			return _State.Position == _State.CurrentDestination;
		}

		private Formations PickFormation(){
			var allowed = ((Formations[]) Enum.GetValues(typeof(Formations)))
				.Where(x => (_Settings.UsedFormations & x) != 0)
				.ToList();

			return allowed.Count == 0 ? Formations.Line : allowed[UnityEngine.Random.Range(0, allowed.Count)];
		}

		/// <summary>
		/// The spot itself is always one of the points (the start, or the apex of a V); the rest
		/// follow the formation's shape in a random heading, in sailing order.
		/// </summary>
		private List<Vector3> LayOutFormation(Formations formation, Vector3 spot, int amount){
			var points = new List<Vector3>(amount);
			var heading = Quaternion.AngleAxis(UnityEngine.Random.Range(0f, 360f), Vector3.up);
			var forward = heading * Vector3.forward;
			var right = heading * Vector3.right;

			switch (formation){
				case Formations.Circle:{
					var radius = RandomIn(_Settings.RadiusOfCircleFormation);
					var centre = spot + forward * radius;

					for (var i = 0; i < amount; i++){
						var angle = 180f + 360f * i / amount;
						points.Add(centre + Quaternion.AngleAxis(angle, Vector3.up) * forward * radius);
					}

					break;
				}
				case Formations.Rectangle:{
					var width = RandomIn(_Settings.WidthOfRectangleFormation);
					var height = RandomIn(_Settings.HeightOfRectangleFormation);
					var step = 2f * (width + height) / amount;

					for (var i = 0; i < amount; i++){
						points.Add(spot + PointOnRectangle(step * i, width, height, forward, right));
					}

					break;
				}
				case Formations.V:{
					var spacing = RandomIn(_Settings.DistanceBetweenPotsInVFormation);
					var halfAngle = RandomIn(_Settings.AngleOfVFormation) * 0.5f;
					var leftArm = Quaternion.AngleAxis(-halfAngle, Vector3.up) * forward;
					var rightArm = Quaternion.AngleAxis(halfAngle, Vector3.up) * forward;
					var leftCount = (amount - 1) / 2;

					// In along the left arm to the apex, then out along the right arm.
					for (var i = leftCount; i >= 1; i--){
						points.Add(spot + leftArm * spacing * i);
					}

					points.Add(spot);

					for (var i = 1; i <= amount - 1 - leftCount; i++){
						points.Add(spot + rightArm * spacing * i);
					}

					break;
				}
				default:{
					var spacing = RandomIn(_Settings.DistanceBetweenPotsInLinearFormation);

					for (var i = 0; i < amount; i++){
						points.Add(spot + forward * spacing * i);
					}

					break;
				}
			}

			return points;
		}

		/// <summary>
		/// The point at this distance along the rectangle's edge, walking forward, right, back and
		/// left from the starting corner.
		/// </summary>
		private static Vector3 PointOnRectangle(float distance, float width, float height, Vector3 forward, Vector3 right){
			if (distance < height){
				return forward * distance;
			}

			distance -= height;
			if (distance < width){
				return forward * height + right * distance;
			}

			distance -= width;
			if (distance < height){
				return forward * (height - distance) + right * width;
			}

			distance -= height;
			return right * (width - distance);
		}

		private static float RandomIn(Vector2 range){
			return UnityEngine.Random.Range(range.x, range.y);
		}

		#endregion

		#region Pots, crabs and markers

		public EnemyCrabPot GetNewCrabPot(){
			return new EnemyCrabPot(_CrabGenerator, _ObjectFactory);
		}

		public void AddCrabPotMarker(Vector3 position){
			if (_Settings == null || !_Settings.PlaceMarkers || _Settings.CageMarker == null || _WorldMap == null){
				return;
			}

			var marker = _WorldMap.Tracking.Create(_Settings.CageMarker);
			marker.Refresh(position, Quaternion.identity);
			_CrabPotMarkers.Add(new KeyValuePair<Vector3, WorldMapMarker>(position, marker));
		}

		public void RemoveCrabPotMarker(EnemyCrabPot crabPot){
			var index = _CrabPotMarkers.FindIndex(x => x.Key == crabPot.Position);

			if (index < 0){
				return;
			}

			_WorldMap.Tracking.Destroy(_CrabPotMarkers[index].Value);
			_CrabPotMarkers.RemoveAt(index);
		}

		/// <summary>
		/// Crabs delivered to the factory leave the unsold list; the list passed may be
		/// UnsoldCrabs itself.
		/// </summary>
		public void MarkSoldCrabs(List<Crab> crabs){
			foreach (var crab in crabs.ToArray()){
				UnsoldCrabs.Remove(crab);
			}
		}

		public void DebugLog(string message, DateTime dateTime){
			if (_Settings == null || !_Settings.PrintLogs){
				return;
			}

			Debug.Log($"[Enemy {_State.Id} {_State.VesselNameTerm}] {dateTime:yyyy-MM-dd HH:mm}: {message}");
		}

		private void RemoveAllCrabPots(){
			foreach (var crabPot in CrabPots){
				if (_IsSpawned){
					crabPot.StopCrabPot();
				}

				RemoveCrabPotMarker(crabPot);
			}

			CrabPots.Clear();
		}

		private void RefreshShipMarker(){
			if (_ShipMarker != null){
				_ShipMarker.Refresh(_State.Position, _State.Rotation);
			}
		}

		private EnemySettings FindSettings(int id){
			var enemies = _EnemiesSettings.Enemies;
			return enemies != null && id >= 1 && id <= enemies.Count ? enemies[id - 1] : null;
		}

		#endregion

		#region IEntity / ISaveable

		IEntityState IEntity.State => _State;
		EntityType IEntity.Type => EntityType.Enemy;
		Type ISaveable.SerializationType => typeof(State);

		void IEntity.Initialize(IEntityState state){
			_State = (State) state;
		}

		public byte[] Serialize(){
			_State.CrabPots = CrabPots.Select(x => x.Serialize()).ToList();
			_State.Crabs = Crabs.Select(x => x.Serialize()).ToList();
			_State.UnsoldCrabs = UnsoldCrabs.Select(x => Crabs.IndexOf(x)).Where(x => x >= 0).ToList();
			_State.CurrentAction = _CurrentAction?.GetType().FullName;
			_State.CurrentActionData = _CurrentAction?.Serialize();
			_State.LastUpdateBinary = _LastUpdate.ToBinary();

			return SaveSystem.Serialize(_State);
		}

		/// <summary>
		/// Rebuilds pots, crabs and the current action from the blob. Nothing is put on the map
		/// here; SpawnEnemy does that.
		/// </summary>
		public void Deserialize(byte[] data){
			RemoveAllCrabPots();
			Crabs.Clear();
			UnsoldCrabs.Clear();

			_State = SaveSystem.Deserialize<State>(data);
			_Settings = _State.IsInitialized ? FindSettings(_State.Id) : null;
			_LastUpdate = DateTime.FromBinary(_State.LastUpdateBinary);
			_Now = _LastUpdate;

			foreach (var potData in _State.CrabPots ?? new List<byte[]>()){
				var crabPot = GetNewCrabPot();
				crabPot.Deserialize(potData);
				CrabPots.Add(crabPot);
			}

			foreach (var crabData in _State.Crabs ?? new List<byte[]>()){
				var crabState = SaveSystem.Deserialize<Crab.State>(crabData);
				Crabs.Add(_ObjectFactory.Create<Crab>((IEntityState) crabState));
			}

			foreach (var index in _State.UnsoldCrabs ?? new List<int>()){
				if (index >= 0 && index < Crabs.Count){
					UnsoldCrabs.Add(Crabs[index]);
				}
			}

			_State.Destinations ??= new List<Vector3>();
			_CurrentAction = RestoreAction();
		}

		/// <summary>
		/// A missing or unknown action leaves none, so the next update plans afresh.
		/// </summary>
		private IEnemyAction RestoreAction(){
			if (_Settings == null || string.IsNullOrEmpty(_State.CurrentAction)){
				return null;
			}

			var type = typeof(Enemy).Assembly.GetType(_State.CurrentAction);

			if (type == null || !typeof(IEnemyAction).IsAssignableFrom(type)){
				return null;
			}

			var action = (IEnemyAction) Activator.CreateInstance(type);

			if (_State.CurrentActionData != null){
				action.Deserialize(_State.CurrentActionData);
			}

			action.FillReferences(_State, _Settings, this);
			return action;
		}

		#endregion
	}
}
