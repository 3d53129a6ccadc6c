/*
 * Fills the end-of-season summary from the career's saved season records whenever window
 * properties are set. The most recent record supplies the headline, the player's own values and
 * the current-season rank. Every played season is then summed per participant identifier to give
 * an all-seasons rank, and the participant list for the latest season is rebuilt. Participants are
 * ordered by earned money, highest first, and identifier 0 is treated as the player throughout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using I2.Loc;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.GameData.Calendar;
using Sellaro.DeadliestCatch.GameData.CareerMode;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.Gameplay.Services;
using Sellaro.DeadliestCatch.UserInterface.Windows.Tablet;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
	[Serializable]
	public sealed class SeasonSummaryWindowProperties : WindowProperties
	{
		public readonly Action OnDismiss;

		public SeasonSummaryWindowProperties(Action onDismiss)
		{
			OnDismiss = onDismiss;
		}
	}

	public sealed class SeasonSummaryWindow : Window<SeasonSummaryWindowProperties>
	{
		[SerializeField, BoxGroup(_ReferencesGroup, showLabel: false)]
		private TextMeshProUGUI _SeasonFinishedText;

		[SerializeField, BoxGroup(_ReferencesGroup, showLabel: false)]
		private TextMeshProUGUI _CaughtCrabsValue;

		[SerializeField, BoxGroup(_ReferencesGroup, showLabel: false)]
		private TextMeshProUGUI _FinesValue;

		[SerializeField, BoxGroup(_ReferencesGroup, showLabel: false)]
		private TextMeshProUGUI _ScoreValue;

		[SerializeField, BoxGroup(_ReferencesGroup, showLabel: false)]
		private Button _NextSeasonButton;

		[SerializeField, BoxGroup(_ReferencesGroup, showLabel: false)]
		private RatingComponent _CurrentSeasonRating;

		[SerializeField, BoxGroup(_ReferencesGroup, showLabel: false)]
		private RatingComponent _AllSeasonsRating;

		[SerializeField, BoxGroup(_TemplatesGroup, showLabel: false)]
		private ParticipantComponent _ParticipantComponentTemplate;

		[Inject, UsedImplicitly]
		private Career _Career;

		[Inject, UsedImplicitly]
		private IFinesService _FinesService;

		/// <summary>
		/// Pool of list rows kept across calls; BuildTemplatesList grows or trims it to the
		/// participant count.
		/// </summary>
		private readonly List<ParticipantComponent> _ParticipantComponents = new List<ParticipantComponent>();
		/// <summary>
		/// Label text as first read, with the {SEASON_NUMBER} and {CAPTAIN_NAME} placeholders still
		/// in it.
		/// </summary>
		private string _SeasonFinishedTemplate;
		private const string _ReferencesGroup = "References";
		private const string _TemplatesGroup = "Templates";

		protected override void OnPropertiesSet()
		{
			// Clearing first keeps repeated property sets from stacking one dismiss call per set.
			_NextSeasonButton.onClick.RemoveAllListeners();
			_NextSeasonButton.onClick.AddListener(() => Properties.OnDismiss());

			// The latest record sits at index SeasonsPlayed - 1, while the headline shows
			// SeasonsPlayed itself; with 3 seasons played, the text says 3 and record 2 is read.
			var seasonToDisplay = _Career.SeasonsPlayed;
			var seasonMemento = _Career.GetMemento(seasonToDisplay - 1)!;
			// The first participant of the record supplies the name and the three value fields.
			var player = seasonMemento.Participants[0];
			var captainName = player.Captain;
			// The placeholders are replaced in a copy of the label's original text, kept from the
			// first call, so every call finds them to substitute.
			_SeasonFinishedTemplate ??= _SeasonFinishedText.text;
			var   seasonFinishedText= _SeasonFinishedTemplate;
			seasonFinishedText = seasonFinishedText.Replace("{SEASON_NUMBER}", $"{seasonToDisplay}");
			seasonFinishedText = seasonFinishedText.Replace("{CAPTAIN_NAME}", captainName ?? "");
			_SeasonFinishedText.text = seasonFinishedText;

			_CaughtCrabsValue.text = player.CaughtCrabsMass.GetText("{0:N0} {1}");
			_FinesValue.text = player.Fines.GetText("{1}{0:N0}");
			_ScoreValue.text = player.EarnedMoney.GetText("{1}{0:N0}");

			var participants = seasonMemento.Participants.ToList().OrderByDescending(x => x.EarnedMoney).ToList();

			// Rank is the 1-based position of identifier 0 after sorting: earnings of 500, 900 and
			// 300, with the player at 500, give rank 2. If no identifier 0 is present, FindIndex
			// returns -1 and the rank becomes 0.
			_CurrentSeasonRating.Rank = participants.FindIndex(x => x.Identifier == 0) + 1;

			// Per-identifier totals over all played seasons: mass, money and fines are summed,
			// while the incorrect-crab ratio keeps one value per season so that it can be
			// averaged.
			var summaryStatsEntries = new Dictionary<int, SummaryStats>();
			for (var i = 0; i < _Career.SeasonsPlayed; i++)
			{
				var memento = _Career.GetMemento(i)!;
				foreach (var participant in memento.Participants)
				{
					if (!summaryStatsEntries.ContainsKey(participant.Identifier))
					{
						// The first season a participant appears in seeds its entry, including the
						// captain and vessel names kept for it.
						summaryStatsEntries.Add(participant.Identifier, new SummaryStats(participant));
					}
					else
					{
						summaryStatsEntries[participant.Identifier].CaughtCrabsMass += participant.CaughtCrabsMass;
						summaryStatsEntries[participant.Identifier].EarnedMoney += participant.EarnedMoney;
						summaryStatsEntries[participant.Identifier].Fines += participant.Fines;
						summaryStatsEntries[participant.Identifier].AddNormalizedIncorrectCrabs(participant.NormalizedIncorrectCrabs);
					}
				}
			}

			var participantsSummaryStats = summaryStatsEntries.ToList().OrderByDescending(kvp => kvp.Value.EarnedMoney).ToList();
			_AllSeasonsRating.Rank = participantsSummaryStats.FindIndex(kvp => kvp.Key == 0) + 1;
			RefreshParticipantsScrollView();
		}

		private void RefreshParticipantsScrollView()
		{
			// Fills one pooled row; index is both the row and the 0-based position in the sorted
			// list, so the rank shown is index + 1.
			void UpdateParticipantEntry(int index, IParticipantInfo participantInfo, int identifier)
			{
				// The player's names are shown as stored, while every other participant's captain
				// and vessel are passed through the localization lookup as terms.
				if (identifier == 0)
				{
					_ParticipantComponents[index].IsHighlighted = true;
					_ParticipantComponents[index].CaptainName = participantInfo.Captain;
					_ParticipantComponents[index].VesselName = participantInfo.Vessel;
				}
				else
				{
					_ParticipantComponents[index].IsHighlighted = false;
					_ParticipantComponents[index].CaptainName = LocalizationManager.GetTranslation(participantInfo.Captain);
					_ParticipantComponents[index].VesselName = LocalizationManager.GetTranslation(participantInfo.Vessel);
				}

				_ParticipantComponents[index].Rank = index + 1;
				_ParticipantComponents[index].CaughtCrabs = participantInfo.CaughtCrabsMass;
				_ParticipantComponents[index].IncorrectCrabs = participantInfo.NormalizedIncorrectCrabs;
				_ParticipantComponents[index].EarnedMoney = participantInfo.EarnedMoney;
			}

			var participantEntries = 0;
			var seasonMemento = _Career.GetMemento(_Career.SeasonsPlayed - 1);
			if (seasonMemento != null)
			{
				participantEntries = seasonMemento.Participants.Count;
				BuildTemplatesList(_ParticipantComponents, _ParticipantComponentTemplate, participantEntries);
				var participants = seasonMemento.Participants.ToList().OrderByDescending(x => x.EarnedMoney).ToList();
				for (var i = 0; i < participants.Count; i++)
				{
					UpdateParticipantEntry(i, participants[i], participants[i].Identifier);
				}
			}
		}

		/// <summary>
		/// Matches the pool size to entries. New rows are cloned from the template under the
		/// template's parent and activated, and surplus rows are removed from the end and
		/// destroyed. Existing rows are kept as they are, so the caller must overwrite their
		/// content.
		/// </summary>
		private void BuildTemplatesList<T>(List<T> collection, T template, int entries) where T : MonoBehaviour
		{
			if (collection.Count == entries)
			{
				return;
			}

			if (collection.Count < entries)
			{
				while (collection.Count < entries)
				{
					var parent = template.transform.parent;
					var instance = Instantiate(template, parent, worldPositionStays: false);
					instance.gameObject.SetActive(true);
					collection.Add(instance);
				}
			}
			else
			{
				while (collection.Count > entries)
				{
					var entry = collection[collection.Count - 1];
					collection.Remove(entry);
					Destroy(entry.gameObject);
				}
			}
		}

		/// <summary>
		/// Running totals for one participant across seasons, exposed through IParticipantInfo just
		/// like a single season's entry.
		/// </summary>
		private sealed class SummaryStats : IParticipantInfo
		{
			public string Captain { get; }
			public string Vessel { get; }
			public Mass CaughtCrabsMass { get; set; }
			public Currency EarnedMoney { get; set; }
			public Currency Fines { get; set; }

			/// <summary>
			/// Mean of the per-season values; seasons at 0.2 and 0.4 give 0.3.
			/// </summary>
			public float NormalizedIncorrectCrabs => _NormalizedIncorrectCrabs.Average();

			private readonly List<float> _NormalizedIncorrectCrabs = new List<float>();

			public SummaryStats(IParticipantInfo participantInfo)
			{
				Captain = participantInfo.Captain;
				Vessel = participantInfo.Vessel;
				CaughtCrabsMass = participantInfo.CaughtCrabsMass;
				EarnedMoney = participantInfo.EarnedMoney;
				Fines = participantInfo.Fines;
				_NormalizedIncorrectCrabs.Add(participantInfo.NormalizedIncorrectCrabs);
			}

			public void AddNormalizedIncorrectCrabs(float value)
			{
				_NormalizedIncorrectCrabs.Add(value);
			}
		}
	}
}
