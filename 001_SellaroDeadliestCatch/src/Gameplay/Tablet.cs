/*
 * Tracks which screen the tablet shows and reports each change through ScreenChanged, carrying the
 * previous and the new screen. RequestScreen and the private CurrentScreen setter ignore a request
 * for the screen already shown. ForceScreen always raises the event, so forcing the current screen
 * reports identical previous and current values. CurrentDateTime passes through the game clock,
 * which Zenject fills by field injection and which stays null until then.
 */
using System;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.GameData.Calendar;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay
{
	public sealed class Tablet
	{
	    public sealed class ScreenChangedArgs : GameEventArgs
	    {
	        public Screens PreviousScreen { get; }
	        public Screens CurrentScreen {get;}

	        public ScreenChangedArgs(
	            Screens previousScreen,
	            Screens currentScreen)
	        {
	            this.PreviousScreen = previousScreen;
	            this.CurrentScreen = currentScreen;
	        }
	    }

	    public enum Screens
	    {
	        Home,
	        Vessel,
	        CaptainSkills,
	        CurrentMission,
	        Leaderboards,
	        Map,
	        Notifications,
	        Fines,
	        Manual,
	        Camera,
	        Crew,
	        HiringCrew,
	        Inventory,
	        Upgrades
	    }

	    [Inject, UsedImplicitly] private IGameDateTimeInfo _GameDateTime;

	    public event EventHandler<ScreenChangedArgs> ScreenChanged;

        /// <summary>
        /// Both start at Home, the enum's zero value and the DefaultScreen, so a first
        /// RequestScreen(Home) raises nothing.
        /// </summary>
        private Screens _PreviousScreen;
        private Screens _CurrentScreen;

	    public DateTime CurrentDateTime => this._GameDateTime.Current;

        public Screens DefaultScreen => Screens.Home;

        public Screens CurrentScreen
		{
		    get => _CurrentScreen;
            private set
            {
                if (_CurrentScreen == value) return;
                _PreviousScreen = _CurrentScreen;
                _CurrentScreen = value;

                ScreenChanged?.Invoke(this, new ScreenChangedArgs(_PreviousScreen, _CurrentScreen));
            }
        }

		public void RequestScreen(Screens screen)
		{
		    if (_CurrentScreen == screen) return;

		    _PreviousScreen = _CurrentScreen;
		    _CurrentScreen = screen;
		    ScreenChanged?.Invoke(this, new ScreenChangedArgs(_PreviousScreen, _CurrentScreen));
		}

		public void ForceScreen(Screens screen)
		{
		    _PreviousScreen = _CurrentScreen;
		    _CurrentScreen = screen;
		    ScreenChanged?.Invoke(this, new ScreenChangedArgs(_PreviousScreen, _CurrentScreen));
        }
    }
}
