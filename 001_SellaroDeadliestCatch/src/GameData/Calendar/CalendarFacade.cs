/*
 * Acts as the single front for in-game time and the current season. It advances GameDateTime each
 * frame, forwards season queries, events and commands to the injected Season, and lets callers set
 * or jump the time while keeping GameTaskRunner in step. Setting the time through
 * IGameDateTimeManagement assigns the clock first and then ticks the runner. NextSeason and
 * Deserialize do the reverse: they call Move on the runner with the time difference and only then
 * assign the clock. Initialize registers the facade with the save system and, outside the
 * tutorial, starts a season at the current time with a random duration. Completing a season shows
 * a summary dialog, and dismissing that dialog loads the harbour scene and starts the next season.
 */
using System;
using UnityEngine;
using Zenject;
using Sirenix.OdinInspector;
using MessagePack;
using Sellaro.DeadliestCatch.GameData.CareerMode;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Structure;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using static Sellaro.DeadliestCatch.UserInterface.External.Messages;
using Sellaro.DeadliestCatch.UserInterface.Windows;
using Sellaro.DeadliestCatch.Systems.SceneLoading;
using Sellaro.Messages;

namespace Sellaro.DeadliestCatch.GameData.Calendar
{
	[Serializable]
	public sealed class CalendarFacade : ITickable, ISeasonManagement, ISeasonInfo, IGameDateTimeManagement, IGameDateTimeInfo, ISaveable, IInitializable, IDisposable
	{
		public sealed class DateTimeMovedArgs
		{
			public TimeSpan TimeSpan { get; }
			public DateTimeMovedArgs(TimeSpan timeSpan) => TimeSpan = timeSpan;
		}
		
		/// <summary>
		/// Only the clock's tick count is saved; season progress is not part of this state.
		/// </summary>
		[Serializable, MessagePackObject(true)]
		public sealed class State
		{
			public long CurrentTicks;
		}
		
		
		[Inject, UsedImplicitly] private DeadliestCatchSceneManager _SceneManager;
		[Inject, UsedImplicitly] private InitialValues _InitialValues;

		[Inject, UsedImplicitly]
		[ShowInInspector, ReadOnly, HideLabel, BoxGroup("Preview", false)]
		[TitleGroup("Preview/Preview", "(values are read only)", TitleAlignments.Split)]
		private GameTaskRunner _GameTaskRunner;
		
		[Inject, UsedImplicitly]
		[ShowInInspector, HideLabel, BoxGroup("Preview", false)]
		[TitleGroup("Preview/Preview", "(values are read only)", TitleAlignments.Split)]
		private Season _CurrentSeason;
		
		public IGameTaskManager GameTaskManager => _GameGameTaskManager;
		DateTime IGameDateTimeInfo.Current => _GameDateTime.Current;
		float IGameDateTimeInfo.TimeScale => _GameDateTime.TimeScale;
		DateTime IGameDateTimeManagement.Current { get => _GameDateTime.Current; 
			set
			{
				// The old time is captured first so that DateTimeMoved reports a signed
				// difference. For example, moving from 10:00 to 14:30 raises a span of 4.5 hours,
				// and moving backwards gives a negative span.
				var previousTime = _GameDateTime.Current;
				_GameDateTime.Current = value;
				_GameTaskRunner.Tick();
				
				DateTimeMoved?.Invoke(this, new DateTimeMovedArgs(_GameDateTime.Current - previousTime));
			}}

		public GameDateTime GameDateTime => _GameDateTime;
		IParticipants ISeasonInfo.Participants => _CurrentSeason.Participants;
		DateTime ISeasonInfo.StartDateTime => _CurrentSeason.StartDateTime;
		DateTime ISeasonInfo.EndDateTime => _CurrentSeason.EndDateTime;
		TimeSpan ISeasonInfo.Duration => _CurrentSeason.Duration;
		/// <summary>
		/// When no season is running, this reports TimeSpan.MaxValue rather than zero or a negative
		/// span.
		/// </summary>
		TimeSpan ISeasonInfo.Remaining => _CurrentSeason.IsRunning ? _CurrentSeason.EndDateTime - _GameDateTime.Current : TimeSpan.MaxValue;
		float ISeasonInfo.Progress
		{
			get
			{
				if (!_CurrentSeason.IsRunning) return 0;

				var start = _CurrentSeason.StartDateTime.Ticks;
				var end = _CurrentSeason.EndDateTime.Ticks;

				// Gives the fraction of the season that has elapsed. With the start at day 0, the
				// end at day 10 and the current time at day 4, the result is 0.4. The value is not
				// clamped, so times outside the season give results below 0 or above 1.
				return Convert.ToSingle(Normalize(_GameDateTime.Current.Ticks, start, end));
			}
		}

		bool ISeasonInfo.IsRunning => _CurrentSeason.IsRunning;
		
		/// <summary>
		/// These accessors pass subscriptions straight through to the events of the injected Season
		/// instance.
		/// </summary>
		event EventHandler<Season.StartedArgs> ISeasonInfo.SeasonStarted { add => _CurrentSeason.Started += value; remove => _CurrentSeason.Started -= value; }
		event EventHandler<Season.EndedArgs> ISeasonInfo.SeasonEnded { add => _CurrentSeason.Ended += value; remove => _CurrentSeason.Ended -= value; }
		event EventHandler<Season.PostEndedArgs> ISeasonManagement.PostSeasonEnded { add => _CurrentSeason.PostEnded += value; remove => _CurrentSeason.PostEnded -= value; }
		event EventHandler<Season.CompletedArgs> ISeasonInfo.SeasonCompleted { add => _CurrentSeason.Completed += value; remove => _CurrentSeason.Completed -= value; }
		public event EventHandler<DateTimeMovedArgs> DateTimeMoved;
		
		
		private readonly GameDateTime _GameDateTime;
		private readonly GameTaskManager _GameGameTaskManager;
		private readonly SeasonSettings _SeasonSettings;

		[UsedImplicitly]
		internal CalendarFacade(GameTaskManager gameGameTaskManager, GameDateTime gameDateTime, SeasonSettings seasonSettings)
		{
			_GameGameTaskManager = gameGameTaskManager;
			_SeasonSettings = seasonSettings;
			_GameDateTime = gameDateTime;
		}

		/// <summary>
		/// Advances the game clock by Time.deltaTime, which already includes Unity's
		/// Time.timeScale.
		/// </summary>
		void ITickable.Tick() => _GameDateTime.Tick(Time.deltaTime);
		void ISeasonInfo.RegisterParticipant(int identifier, string captain, string vessel) => _CurrentSeason.RegisterParticipant(identifier, captain, vessel);

		#region Season Management

		[Button]
		void ISeasonManagement.StartSeason()
		{
			_CurrentSeason.StartSeason(_GameDateTime.Current, _SeasonSettings.Duration.RandomDuration());
		}

		void ISeasonManagement.EndSeason()
		{
			_CurrentSeason.EndSeason();
		}

		void ISeasonManagement.CompleteSeason()
		{
			_CurrentSeason.CompleteSeason();
			
			// The dialog is given a callback, so moving to the next season waits until the player
			// dismisses the summary window.
			var dialog = MessageDispatcher.Allocate<ShowSeasonSummary>();
			dialog.Properties = new SeasonSummaryWindowProperties(OnSeasonSummaryWindowDismissed);
			MessageDispatcher.Signal(dialog, this);
		}

		void ISeasonManagement.NextSeason()
		{
			var currentStartTime = _GameDateTime.StartDateTime;
			// The next start keeps the month, day and clock time of GameDateTime.StartDateTime but
			// uses the year after the current one. For a configured month 10, day 15, hour 6 in
			// current year Y, this gives month 10, day 15, hour 6 of year Y+1, before the random
			// offset is added.
			var nextSeasonStartTime = new DateTime(_GameDateTime.Current.Year + 1, currentStartTime.Month, currentStartTime.Day, currentStartTime.Hour, currentStartTime.Minute, currentStartTime.Second);
			
			nextSeasonStartTime += _SeasonSettings.Duration.RandomStartOffset();
			var duration = _SeasonSettings.Duration.RandomDuration();

			// The runner is given the exact span the clock is about to jump before the clock
			// itself is assigned; Deserialize uses the same order.
			var timeSpan = nextSeasonStartTime - _GameDateTime.Current;
			_GameTaskRunner.Move(timeSpan);
			_GameDateTime.Current = nextSeasonStartTime;
			
			_CurrentSeason.StartSeason(nextSeasonStartTime, duration);
		}

		SeasonMemento ISeasonManagement.SaveMemento()
		{
			return _CurrentSeason.SaveMemento();
		}
		#endregion

		#region Misc.

		/// <summary>
		/// Linear mapping where min gives 0 and max gives 1.
		/// </summary>
		private double Normalize(double value, double min, double max)
		{
			return (value - min) / (max - min);
		}
		#endregion

		#region Events

		private void OnSeasonSummaryWindowDismissed()
		{
			// The harbour scene is loaded first. The cast to the interface is needed because
			// NextSeason is implemented explicitly.
			_SceneManager.LoadDutchHarbor();
			((ISeasonManagement)this).NextSeason();
		}
		#endregion

		Type ISaveable.SerializationType => typeof(State);

		byte[] ISaveable.Serialize()
		{
			return Systems.SaveSystem.SaveSystem.Serialize(new State() { CurrentTicks = _GameDateTime.Current.Ticks });
		}

		void ISaveable.Deserialize(byte[] data)
		{
			var state = Systems.SaveSystem.SaveSystem.Deserialize<State>(data);
			// Only the tick count was stored, so the time is rebuilt using the current clock's
			// DateTimeKind.
			var time = new DateTime(state.CurrentTicks, _GameDateTime.Current.Kind);
			// Loading can move the time forwards or backwards; the signed span is passed to the
			// runner before the clock is set.
			var timeSpan = time - _GameDateTime.Current;
			_GameTaskRunner.Move(timeSpan);
			_GameDateTime.Current = time;
		}

		void IInitializable.Initialize()
		{
			Systems.SaveSystem.SaveSystem.Register(this);
			// In the tutorial no season is started here; one starts only when StartSeason or
			// NextSeason is called.
			if (_InitialValues.IsTutorial) return;
			_CurrentSeason.StartSeason(_GameDateTime.Current, _SeasonSettings.Duration.RandomDuration());
		}

		void IDisposable.Dispose()
		{
			Systems.SaveSystem.SaveSystem.Unregister(this);
		}
	}
}
