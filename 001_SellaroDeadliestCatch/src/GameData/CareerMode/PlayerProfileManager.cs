/*
 * Keeps the player's profile and season statistics in step with gameplay and the save system. The
 * profile is the captain and vessel names plus text styling from PlayerProfileData; the statistics
 * belong to the first season participant. While the component is enabled it listens to season,
 * cargo, processing and fines events, and writes caught crab mass, income, fines and the share of
 * bad crabs sold onto participant 0 as they happen. Serialize copies the profile and that
 * participant's figures into State. Deserialize restores the profile but keeps the statistics in
 * State until the next season start copies them back onto the participant. The parameterless
 * OnSeasonCompleted sells the remaining crabs, pays unpaid fines from the game's money and fires
 * every crewman.
 */
using System;
using System.Linq;
using MessagePack;
using Sellaro.DeadliestCatch.GameData.Calendar;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.Gameplay.Ship;
using Sellaro.DeadliestCatch.Gameplay.Services;
using Sellaro.DeadliestCatch.Structure;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.GameData.CareerMode
{
	public sealed class PlayerProfileManager : MonoBehaviour, ISaveable
	{
		[SerializeField, FoldoutGroup("References")] PlayerProfileData _Data;

		[Inject] private ISeasonInfo _SeasonManagement;
		[Inject] private CargoHold _CargoHold;
		[Inject] private ProcessingFactory _ProcessingFactory;
		[Inject] private FinesOffice _FinesOffice;
		[Inject] private Structure.Game _Game;
		[Inject] private CrewmenManagement _Crewmen;
		[Inject] private Crew _Crew;

		/// <summary>
		/// Written to the save as the profile ID and used as the participant identifier at season
		/// start; statistics are always read from participant index 0.
		/// </summary>
		private const int _PlayerProfileID = 0;

		#region Save/Load

		[Serializable, MessagePackObject(true)]
		internal sealed class State
		{
			public int ID;                          // Default player profile = 0

			/// <summary>
			/// Set once a season start has either reset or restored the participant, and cleared
			/// when a season completes.
			/// </summary>
			public bool IsInitialized;
			
			public string CaptainName;
			public string VesselName;
			public int FontIndex;
			public Vector4 FontColor;
			public bool OutlineToggle;
			public Vector4 OutlineColor;
			public float OutlineThickness;
			public bool UnderlayToggle;
			public Vector4 UnderlayColor;
			public float UnderlayStrength;
			public float UnderlaySoftness;
			
			public Mass CaughtCrabsMass;
			public Currency EarnedMoney;       
			public Currency Fines;
			public float NormalizedIncorrectCrabs;

			/// <summary>
			/// Running crab counts across all sales since the season start, used to recompute
			/// NormalizedIncorrectCrabs; they are never copied to or from the participant.
			/// </summary>
			public float TotalGoodCrabs;
			public float TotalBadCrabs;
		}

		internal State _State = new State();

		Type ISaveable.SerializationType => typeof(State);
		#endregion

		public void OnSeasonCompleted()
		{
			ForcePlayerToSellAllCrabs();
			ForcePlayerToPayAllFines();
			ForceCrewmenRemoval();
		}

		/// <summary>
		/// Fills the header from PlayerProfileData, not from State.
		/// </summary>
		public void UpdateHeaderDetails(ref SaveSystem.Header header)
		{
			header.Captain = _Data.CaptainName;
			header.Vessel = _Data.VesselName;
		}

		byte[] ISaveable.Serialize()
		{
			_State.ID = _PlayerProfileID;

			_State.CaptainName = _Data.CaptainName;
			_State.VesselName = _Data.VesselName;
			_State.FontIndex = _Data.FontIndex;
			_State.FontColor = _Data.FontColor;
			_State.OutlineToggle = _Data.OutlineToggle;
			_State.OutlineColor = _Data.OutlineColor;
			_State.OutlineThickness = _Data.OutlineThickness;
			_State.UnderlayToggle = _Data.UnderlayToggle;
			_State.UnderlayColor = _Data.UnderlayColor;
			_State.UnderlayStrength = _Data.UnderlayStrength;
			_State.UnderlaySoftness = _Data.UnderlaySoftness;

			// Participant figures are captured only when someone is registered; otherwise State
			// keeps whatever figures it last held.
			if (_SeasonManagement.Participants.Count > 0)
			{
				var participant = _SeasonManagement.Participants[0];
				_State.CaughtCrabsMass = participant.CaughtCrabsMass;
				_State.EarnedMoney = participant.EarnedMoney;
				_State.Fines = participant.Fines;
				_State.NormalizedIncorrectCrabs = participant.NormalizedIncorrectCrabs;
			}

			return SaveSystem.Serialize(_State);
		}

		void ISaveable.Deserialize(byte[] data)
		{
			// Only profile fields are pushed back into PlayerProfileData here. The participant
			// statistics stay in State and are applied at the next SeasonStarted if IsInitialized
			// was saved as true.
			_State = SaveSystem.Deserialize<State>(data);
			_Data.SetData(_State.CaptainName, _State.VesselName);
			_Data.FontIndex = _State.FontIndex;
			_Data.FontColor = _State.FontColor;
			_Data.OutlineToggle = _State.OutlineToggle;
			_Data.OutlineColor = _State.OutlineColor;
			_Data.OutlineThickness = _State.OutlineThickness;
			_Data.UnderlayToggle = _State.UnderlayToggle;
			_Data.UnderlayColor = _State.UnderlayColor;
			_Data.UnderlayStrength = _State.UnderlayStrength;
			_Data.UnderlaySoftness = _State.UnderlaySoftness;
		}

		#region Generic Unity

		private void OnEnable()
		{
			// Registration and subscriptions are undone in OnDisable, so a disabled component
			// neither saves nor tracks statistics.
			SaveSystem.Register(this);

			_SeasonManagement.SeasonStarted += OnSeasonStarted;
			_SeasonManagement.SeasonCompleted += OnSeasonCompleted;
			_CargoHold.CrabAdded += OnCrabAdded;
			_ProcessingFactory.OnCrabsSold += OnCrabSold;
			_FinesOffice.FineRegistered += OnFineRegistered;
		}

		private void OnDisable()
		{
			SaveSystem.Unregister(this);

			_SeasonManagement.SeasonStarted -= OnSeasonStarted;
			_SeasonManagement.SeasonCompleted -= OnSeasonCompleted;
			_CargoHold.CrabAdded -= OnCrabAdded;
			_ProcessingFactory.OnCrabsSold -= OnCrabSold;
			_FinesOffice.FineRegistered -= OnFineRegistered;
		}
		#endregion

		#region Events

		private void OnSeasonStarted(object sender, Season.StartedArgs args)
		{
			// The player is registered before the participant list is read, and the player's
			// figures are then read from index 0.
			_SeasonManagement.RegisterParticipant(_PlayerProfileID, _Data.CaptainName, _Data.VesselName);

			// If State is saved and still initialized, the participant gets the loaded figures
			// back. Otherwise the participant starts from zero, the crab totals are reset, and
			// IsInitialized is set so that a later SeasonStarted restores the figures instead of
			// resetting them.
			if (_State.IsInitialized && _SeasonManagement.Participants.Count > 0)
			{
				var participant = _SeasonManagement.Participants[0];
				participant.CaughtCrabsMass = _State.CaughtCrabsMass;
				participant.EarnedMoney = _State.EarnedMoney;
				participant.Fines = _State.Fines;
				participant.NormalizedIncorrectCrabs = _State.NormalizedIncorrectCrabs;
			}
			else
			{
				var participant = _SeasonManagement.Participants[0];
				participant.CaughtCrabsMass = new Mass(0d);
				participant.EarnedMoney = new Currency(0d);
				participant.Fines = new Currency(0d);
				participant.NormalizedIncorrectCrabs = 0f;
				
				_State.TotalGoodCrabs = default;
				_State.TotalBadCrabs = default;

				_State.IsInitialized = true;
			}
		}

		private void OnSeasonCompleted(object sender, Season.CompletedArgs args)
		{
			// Clearing the flag makes the next SeasonStarted start the participant from zero.
			_State.IsInitialized = false;
		}

		private void OnFineRegistered(object sender, FinesOfficeArgs.FineRegistered args)
		{
			if (_SeasonManagement.Participants.Count <= 0)
			{
				return;
			}

			var participant = _SeasonManagement.Participants[0];
			// Each fine is both taken off earned money and added to the fines total, so earned
			// money is net of fines.
			participant.EarnedMoney -= args.Fine.Amount;
			participant.Fines += args.Fine.Amount;
		}

		private void OnCrabAdded(object sender, CargoHold.CrabAddedArgs args)
		{
			if (_SeasonManagement.Participants.Count <= 0)
			{
				return;
			}

			// Mass is scaled by the factory's weight multiplier before it is added; a 2 kg crab
			// with a multiplier of 1.5 adds 3 kg.
			_SeasonManagement.Participants[0].CaughtCrabsMass += args.Crab.Mass * _ProcessingFactory.SpecialSettings.CrabsWeightMultiplier.Multiplier;
		}

		private void OnCrabSold(object sender, ProcessingFactoryArgs.CrabsSold args)
		{
			if (_SeasonManagement.Participants.Count <= 0)
			{
				return;
			}

			var processingData = args.ProcessingData;
			var participant = _SeasonManagement.Participants[0];

			participant.EarnedMoney += processingData.TotalIncome;
			_State.TotalBadCrabs += processingData.BadCrabsCount;
			// Good crabs are the total minus the bad ones; selling 20 crabs with 5 bad adds 15
			// good and 5 bad.
			_State.TotalGoodCrabs += (processingData.TotalCrabsAmount - processingData.BadCrabsCount);
			
			// The ratio uses totals across all sales since the season start. After one sale with 5
			// bad crabs out of 20 and another with 0 bad out of 30, it is 5/50 = 0.1. When nothing
			// has been sold, the else branch keeps it at 0.
			if (_State.TotalGoodCrabs + _State.TotalBadCrabs > 0)
			{
				participant.NormalizedIncorrectCrabs = _State.TotalBadCrabs / (_State.TotalGoodCrabs + _State.TotalBadCrabs);
			}
			else
			{
				participant.NormalizedIncorrectCrabs = 0;
			}
		}
		#endregion

		private void ForcePlayerToPayAllFines()
		{
			// The unpaid total is read and subtracted from the game's money before the office
			// settles the fines.
			_Game.Money -= _FinesOffice.TotalUnpaidAmount;
			_FinesOffice.ForceToPayAllFines();
		}

		private void ForcePlayerToSellAllCrabs()
		{
			// Calculates the processing data first and then applies it, in that order.
			_ProcessingFactory.CalculateCrabProcessingData();
			_ProcessingFactory.ApplyProcessing();
		}

		private void ForceCrewmenRemoval()
		{
			// The crew list is copied with ToList so that firing crewmen does not enumerate
			// Crew.Crewmen while Fire runs.
			foreach (var crewman in _Crew.Crewmen.ToList())
			{
				_Crewmen.Fire(crewman);
			}
		}
	}
}
