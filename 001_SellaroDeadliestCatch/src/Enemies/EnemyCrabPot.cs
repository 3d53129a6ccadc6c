/*
 * Holds an enemy-owned crab pot and the settings asset that drives enemy behaviour. EnemyCrabPot
 * keeps position, quality coefficients and formation index in a nested State object, holds its
 * crabs in a private list, and asks the CrabGenerator to start or stop filling it. Serialize packs
 * State, the drop date and each crab's own bytes into one blob, and Deserialize rebuilds the crabs
 * through the ObjectFactory. EnemySettings is an Odin-serialized ScriptableObject whose private
 * inspector fields are exposed through read-only properties. Its editor helpers show each
 * formation's fields only when that formation is selected.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using MessagePack;
using Sellaro.DeadliestCatch.Gameplay.Crab;
using Sellaro.DeadliestCatch.Localization;
using Sellaro.DeadliestCatch.Systems;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using Sirenix.Serialization.Utilities;
using UnityEngine;

#endregion

namespace Sellaro.DeadliestCatch.Enemies{
	[Serializable]
	public sealed class EnemyCrabPot : ICrabPot, ISaveable{
		/// <summary>
		/// Used only by Deserialize, to build Crab instances from their saved states.
		/// </summary>
		private readonly ObjectFactory  _ObjectFactory;
		private readonly CrabGenerator _CrabGenerator;

		/// <summary>
		/// Null until InitCrabPot or Deserialize assigns it; the position, coefficient and
		/// formation getters read it directly, so one of those must run first.
		/// </summary>
		private State _State;
		public          int   FormationIndex => _State.FormationIndex;
		public          DateTime DroppedIntoWaterDate { get; private set; }

		/// <summary>
		/// Builds a new list on each read, so adding to or removing from the result leaves the
		/// pot's own list unchanged, though the Crab objects are shared.
		/// </summary>
		public List<Crab> Crabs => new List<Crab>(_Crabs);

		private readonly List<Crab> _Crabs = new List<Crab>();

		public EnemyCrabPot(CrabGenerator crabGenerator, ObjectFactory objectFactory){
			_CrabGenerator = crabGenerator;
			_ObjectFactory = objectFactory;
		}

		/// <summary>
		/// Re-initialising replaces State and empties the crab list, so a reused pot starts with
		/// zero crabs. The drop date is also what StartCrabPot hands the generator as its start
		/// time.
		/// </summary>
		public void InitCrabPot(float coefficient, float baitCoefficient, Vector3 position, int formationIndex, int maxCrabAmount, DateTime droppedIntoWaterDate){
			_State = new State{
				Coefficient = coefficient,
				BaitCoefficient = baitCoefficient,
				Position = position,
				FormationIndex = formationIndex
			};
			MaxCrabAmount = maxCrabAmount;

			DroppedIntoWaterDate = droppedIntoWaterDate;

			_Crabs.Clear();
		}

		/// <summary>
		/// Call after InitCrabPot, since it passes this pot and its drop date to the generator.
		/// </summary>
		public void StartCrabPot(){
			_CrabGenerator.GenerateCrab(this, DroppedIntoWaterDate);
		}

		public void StopCrabPot(){
			_CrabGenerator.StopGeneratingCrab(this);
		}

		public float GetCoefficient(){
			return _State.Coefficient;
		}

		public float GetBaitCoefficient(){
			return _State.BaitCoefficient;
		}

		public Vector3 Position => _State.Position;

		public int GetAmount(){
			return _Crabs.Count;
		}

		public int MaxCrabAmount { get; private set; }

		/// <summary>
		/// Crabs added here are what GetAmount counts and what Serialize saves.
		/// </summary>
		public void AddCrab(Crab crab){
			_Crabs.Add(crab);
		}

		#region ISaveable

		/// <summary>
		/// Names State as the type of the bytes produced by Serialize.
		/// </summary>
		Type ISaveable.SerializationType => typeof(State);

		[Serializable]
		[MessagePackObject(true)]
		public sealed class State{
			public Vector3    Position;
			public int        FormationIndex;
			public float      Coefficient;
			public float      BaitCoefficient;
			public List<byte[]> Crabs;

			public long DroppedIntoWaterDate;
		}

		public byte[] Serialize(){
			// ToBinary stores ticks together with the DateTimeKind, so FromBinary in Deserialize
			// restores the same instant and kind.
			_State.DroppedIntoWaterDate = DroppedIntoWaterDate.ToBinary();
			_State.Crabs = _Crabs.Select(x => x.Serialize()).ToList();

			return SaveSystem.Serialize(_State);
		}

		public void Deserialize(byte[] data){
			// Replaces State wholesale, then rebuilds the drop date and the crab list from its
			// packed fields.
			_State = SaveSystem.Deserialize<State>(data);

			DroppedIntoWaterDate = DateTime.FromBinary(_State.DroppedIntoWaterDate);

			_Crabs.Clear();

			// A null or empty Crabs list leaves the pot empty instead of failing.
			if (_State.Crabs != null && _State.Crabs.Count != 0){
				_Crabs.Clear();

				foreach (byte[] crab in _State.Crabs){
					var crabState = SaveSystem.Deserialize<Crab.State>(crab);
					// Each crab is decoded to Crab.State and passed as IEntityState, so the
					// factory creates a fresh Crab from that state.
					var createdCrab = _ObjectFactory.Create<Crab>((IEntityState)crabState);
					_Crabs.Add(createdCrab);
				}
			}
		}

		#endregion
	}

	/// <summary>
	/// A designer-made asset, created from the asset menu path below. Enemy actions read it through
	/// the properties further down, e.g. fuel consumption, tank volume, pot quality and formation
	/// sizes.
	/// </summary>
	[HideMonoScript]
	[CreateAssetMenu(fileName = "EnemySettings", menuName = "Deadliest Catch/Game Data/Enemy Settings")]
	public sealed class EnemySettings : SerializedScriptableObject{
		#region  Fields

		[BoxGroup("Pots", true, false, 0, ShowLabel = true)]
		[SerializeField]
		[MinValue(1)]
		[Tooltip("How many pots are available for enemy for entire season")]
		private int _AvailablePots;

		[BoxGroup("Pots")]
		[SerializeField]
		[SuffixLabel("minutes", Overlay = false)]
		[Tooltip("This is the minimum time that enemy pots will stay in the water")]
		private int _MinTimeOfPotsInWater;

		[BoxGroup("Pots")]
		[SerializeField]
		[PropertyRange(0f, 1f)]
		[Tooltip("The quality of this enemy's pots. The quality is constant for entire season and do not drop down for any reason")]
		private float _PotQuality;

		[BoxGroup("Pots")]
		[SerializeField]
		[PropertyRange(0f, 1f)]
		[Tooltip("The quality of this enemy's bait. The quality is constant for entire season and do not drop down for any reason")]
		private float _BaitQuality;

		[BoxGroup("Pots")]
		[SerializeField]
		[MinValue(1)]
		[Tooltip("The maximum amount of crabs in crab pot")]
		private int _MaxAmountOfCrabsInPot;

		/// <summary>
		/// Stored by Odin's serializer through OdinSerialize. Each entry holds a probability range
		/// rather than a single value, as its tooltip requires.
		/// </summary>
		[BoxGroup("Pots")]
		[OdinSerialize]
		[Tooltip("The list of fishing points that will be chosen by enemy. ATTENTION! Probability must be a range. It is possible that there is no such a point with single posibility.")]
		private ProbabilityData[] _FishingPoints;

		[BoxGroup("Pots/Formations")]
		[SerializeField]
		[Tooltip("What formations can be used by this enemy. If multiply is selected enemy will randomly choose one to use")]
		private Enemy.Formations _UsedFormations;

		/// <summary>
		/// The slider's upper end is tied to _AvailablePots, so the range cannot exceed the
		/// season's pots in the inspector. DropFormation still clamps each draw to the pots left.
		/// </summary>
		[BoxGroup("Pots/Formations")]
		[SerializeField]
		[MinMaxSlider(1, "_AvailablePots")]
		[Tooltip("How many pots are used in formations. Enemy will always take random number of pots from this range every time he drop the formation")]
		private Vector2Int _PotsInFormations;

		/// <summary>
		/// ShowIf refers by name to the private CheckLineFormation helper below, so this field
		/// appears only while Line is set in _UsedFormations. The other formation fields work the
		/// same way.
		/// </summary>
		[BoxGroup("Pots/Formations")]
		[SerializeField]
		[MinMaxSlider(1f, 10000f)]
		[SuffixLabel("meters", Overlay = false)]
		[ShowIf("CheckLineFormation", true)]
		[Tooltip("When dropping new formation enemy will take random distance from this rage before dropping new pots")]
		private Vector2 _DistanceBetweenPotsInLinearFormation;

		[BoxGroup("Pots/Formations")]
		[SerializeField]
		[MinMaxSlider(1f, 10000f)]
		[SuffixLabel("meters", Overlay = false)]
		[ShowIf("CheckVFormation", true)]
		[Tooltip("When dropping new pots enemy will take random distance from this rage before dropping new pots")]
		private Vector2 _DistanceBetweenPotsInVFormation;

		[BoxGroup("Pots/Formations")]
		[SerializeField]
		[MinMaxSlider(1f, 180f)]
		[SuffixLabel("meters", Overlay = false)]
		[ShowIf("CheckVFormation", true)]
		[Tooltip("When dropping new pots enemy will take random angle (degrees) from this rage before dropping new pots")]
		private Vector2 _AngleOfVFormation;

		[BoxGroup("Pots/Formations")]
		[SerializeField]
		[MinMaxSlider(1f, 10000f)]
		[SuffixLabel("meters", Overlay = false)]
		[ShowIf("CheckRectangleFormation", true)]
		[Tooltip("When dropping new pots enemy will take random rectangle size from this rage before dropping new pots")]
		private Vector2 _WidthOfRectangleFormation;

		[BoxGroup("Pots/Formations")]
		[SerializeField]
		[MinMaxSlider(1f, 10000f)]
		[SuffixLabel("meters", Overlay = false)]
		[ShowIf("CheckRectangleFormation", true)]
		[Tooltip("When dropping new pots enemy will take random rectangle size from this rage before dropping new pots")]
		private Vector2 _HeightOfRectangleFormation;

		[BoxGroup("Pots/Formations")]
		[SerializeField]
		[MinMaxSlider(1f, 100000f)]
		[SuffixLabel("meters", Overlay = false)]
		[ShowIf("CheckCircleFormation", true)]
		[Tooltip("When dropping new pots enemy will take random circle radius from this rage before dropping new pots")]
		private Vector2 _RadiusOfCircleFormation;

		/// <summary>
		/// The inspector caps this count between zero and _AvailablePots.
		/// </summary>
		[BoxGroup("Pots/Lost Pots")]
		[SerializeField]
		[PropertyRange(0, "_AvailablePots")]
		[Tooltip("How many pots should be left/lost by enemy. Everything depends from the probability per pot.")]
		private int _LostPots;

		[BoxGroup("Pots/Lost Pots")]
		[SerializeField]
		[PropertyRange(0f, 1f)]
		[Tooltip("What is the probability for loosing a pot.")]
		private float _LostPotsProbability;

		/// <summary>
		/// DropFormation and BackToDutchHarbour subtract FuelConsumptionPerMinute from the current
		/// fuel each minute. BackToDutchHarbour refills the tank to this volume on arrival.
		/// </summary>
		[BoxGroup("Ship", true, false, 0, ShowLabel = true)]
		[SerializeField]
		[SuffixLabel("liters", Overlay = true)]
		[Tooltip("How many liters the enemy tank has. Returning to the port fill the tank to full")]
		private GameData.SystemsOfMeasurement.Volume _TankVolume;

		[BoxGroup("Ship")]
		[SerializeField]
		[Tooltip("Should enemy consider situation in which he will be run out of fuel during sailing")]
		private bool _ConsiderTowing;

		[BoxGroup("Ship")]
		[SerializeField]
		[MinValue(0)]
		[Tooltip("The maximum number of days for the enemy without returning to port. The enemy will calculate his journey to fulfill this rule.")]
		private int _MaxNumberOfDaysOnSea;

		[BoxGroup("Ship")]
		[SerializeField]
		[Tooltip("The enemy speed on the sea")]
		private GameData.SystemsOfMeasurement.Speed _Speed;

		[BoxGroup("Ship")]
		[SerializeField]
		[Tooltip("The amount of fuel that enemy burn during movement per minute")]
		private GameData.SystemsOfMeasurement.Volume _FuelConsumptionPerMinute;

		[BoxGroup("Ship")]
		[SerializeField]
		[Tooltip("The size of the crab hold.")]
		private GameData.SystemsOfMeasurement.Mass _CrabHold;

		[BoxGroup("Ship")]
		[SerializeField]
		[Tooltip("When the amount of crabs in hold will weight more than this variable ai will consider this hold as full and will return to dutch harbor before fishing new crabs.")]
		private GameData.SystemsOfMeasurement.Mass _MaxCrabHoldMargin;

		/// <summary>
		/// The slider runs from 0 to 1, so values are fractions despite the percent label. For
		/// example, (0.02, 0.1) means a 2% to 10% chance per pot.
		/// </summary>
		[BoxGroup("Gameplay")]
		[SerializeField]
		[MinMaxSlider(0f, 1f)]
		[SuffixLabel("%", Overlay = false)]
		[Tooltip("For each pot enemy will randomly choose the chance of mistake in sorting from that range and then for every crab in this pot enemy will have that chance to make that mistake")]
		private Vector2 _ChanceOfMistakeInSorting;

		[BoxGroup("Gameplay")]
		[SerializeField]
		[Tooltip("The marker prefab for this enemy")]
		private GameData.WorldMap.WorldMapMarker _ShipMarker;

		[BoxGroup("Gameplay")]
		[SerializeField]
		[Tooltip("The marker prefab for cages of this enemy")]
		private GameData.WorldMap.WorldMapMarker _CageMarker;

		[BoxGroup("Gameplay")]
		[SerializeField]
		[Tooltip("Should this bot print logs?")]
		private bool _PrintLogs;

		[BoxGroup("Gameplay")]
		[SerializeField]
		[Tooltip("Should this bot place cage markers on map?")]
		private bool _PlaceMarkers;

		[BoxGroup("Gameplay")]
		[SerializeField]
		private localized_string _CaptainName;
		
		[BoxGroup("Gameplay")]
		[SerializeField]
		private localized_string _VesselName;
		#endregion

		#region Properties

		public          int                                                        AvailablePots                 => _AvailablePots;
		public          int                                                        MinTimeOfPotsInWater          => _MinTimeOfPotsInWater;
		public          float                                                      PotQuality                    => _PotQuality;
		public          float                                                      BaitQuality                   => _BaitQuality;
		public          int                                                        MaxAmountOfCrabsInPot         => _MaxAmountOfCrabsInPot;
		/// <summary>
		/// Returns a new ImmutableList over the array on each read rather than handing out the
		/// array itself.
		/// </summary>
		public          ImmutableList<ProbabilityData>                             FishingPoints                 => new ImmutableList<ProbabilityData>(_FishingPoints);
		public          Enemy.Formations                                           UsedFormations                => _UsedFormations;
		public          Vector2Int                                                 PotsInFormations              => _PotsInFormations;
		public          Vector2                                                    DistanceBetweenPotsInLinearFormation => _DistanceBetweenPotsInLinearFormation;
		public          Vector2                                                    DistanceBetweenPotsInVFormation => _DistanceBetweenPotsInVFormation;
		public          Vector2                                                    WidthOfRectangleFormation     => _WidthOfRectangleFormation;
		public          Vector2                                                    HeightOfRectangleFormation    => _HeightOfRectangleFormation;
		public          Vector2                                                    RadiusOfCircleFormation       => _RadiusOfCircleFormation;
		public          Vector2                                                    AngleOfVFormation             => _AngleOfVFormation;
		public          int                                                        LostPots                      => _LostPots;
		public          float                                                      LostPotsProbability           => _LostPotsProbability;
		public          GameData.SystemsOfMeasurement.Volume                       TankVolume                    => _TankVolume;
		public          bool                                                       ConsiderTowing                => _ConsiderTowing;
		public          int                                                        MaxNumberOfDaysOnSea          => _MaxNumberOfDaysOnSea;
		public          GameData.SystemsOfMeasurement.Speed                        Speed                         => _Speed;
		public          GameData.SystemsOfMeasurement.Volume                       FuelConsumptionPerMinute      => _FuelConsumptionPerMinute;
		public          GameData.SystemsOfMeasurement.Mass                         CrabHold                      => _CrabHold;
		public          GameData.SystemsOfMeasurement.Mass                         MaxCrabHoldMargin             => _MaxCrabHoldMargin;
		public          Vector2                                                    ChanceOfMistakeInSorting      => _ChanceOfMistakeInSorting;
		public          GameData.WorldMap.WorldMapMarker                           ShipMarker                    => _ShipMarker;
		public          GameData.WorldMap.WorldMapMarker                           CageMarker                    => _CageMarker;
		public          bool                                                       PrintLogs                     => _PrintLogs;
		public          bool                                                       PlaceMarkers                  => _PlaceMarkers;
		/// <summary>
		/// Both name properties expose only the translation key, not translated text.
		/// </summary>
		public          string                                                     CaptainNameKey                => _CaptainName.TranslationKey;
		public          string                                                     VesselNameKey                 => _VesselName.TranslationKey;

		#endregion

		
		
		#region Editors

		/// <summary>
		/// These helpers are reached only by name through the ShowIf attributes above. Renaming one
		/// means updating the matching ShowIf string.
		/// </summary>
		[UsedImplicitly]
		private bool CheckLineFormation(){
			// Formations is tested as a bit flag. With Line | Circle selected, both
			// CheckLineFormation and CheckCircleFormation return true, so both sets of fields
			// show.
			return ((UsedFormations & Enemy.Formations.Line) != 0);
		}
		
		[UsedImplicitly]
		private bool CheckVFormation(){
			return ((UsedFormations & Enemy.Formations.V) != 0);
		}
		
		[UsedImplicitly]
		private bool CheckRectangleFormation(){
			return ((UsedFormations & Enemy.Formations.Rectangle) != 0);
		}
		
		[UsedImplicitly]
		private bool CheckCircleFormation(){
			return ((UsedFormations & Enemy.Formations.Circle) != 0);
		}

		#endregion
		
		#region Sub Classes

		[Serializable]
		public sealed class ProbabilityData{
			[SerializeField]
			[MinMaxSlider(0f, 1f)]
			[SuffixLabel("%", Overlay = false)]
			public Vector2 Probability;
		}

		#endregion
	}
}
