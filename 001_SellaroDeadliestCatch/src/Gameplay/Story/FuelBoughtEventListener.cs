/*
 * Forwards every fuel purchase raised by the GasStation to the story journal as FuelBought. The
 * handler is attached in the constructor and detached in Dispose.
 */
using System;
using static Sellaro.DeadliestCatch.Gameplay.GameEvents.GasStationArgs;
using JetBrains.Annotations;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    public sealed class FuelBoughtEventListener : StoryEventListener<UnitsBought>, IDisposable
    {
        private readonly GasStation _GasStation;

        [UsedImplicitly]
        public FuelBoughtEventListener(GasStation gasStation)
        {
            _GasStation = gasStation;
            _GasStation.OnFuelBought += OnFuelBought;
        }

        #region IDisposable
        void IDisposable.Dispose()
        {
            _GasStation.OnFuelBought -= OnFuelBought;
        }
        #endregion

        protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.FuelBought;

        /// <summary>
        /// Reports this listener as sender and passes the bought-units arguments through unchanged.
        /// </summary>
        private void OnFuelBought(object sender, UnitsBought args)
        {
            NotifyStoryJournal(this, args);
        }
    }
}
