/*
 * Records each finished season in the career. On SeasonCompleted it asks the season manager for a
 * memento and appends it to Career. The subscription starts in Initialize and ends in Dispose, so
 * only seasons completed between those calls are recorded.
 */
using System;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.GameData.Calendar;
using Zenject;

namespace Sellaro.DeadliestCatch.GameData.CareerMode
{
    public sealed class CareerProgressHandler : IInitializable, IDisposable
    {
        [Inject, UsedImplicitly] private Career _Career;
        [Inject, UsedImplicitly] private ISeasonManagement _CurrentSeason;
        
        void IInitializable.Initialize()
        {
            _CurrentSeason.SeasonCompleted += OnSeasonCompleted;
        }

        void IDisposable.Dispose()
        {
            _CurrentSeason.SeasonCompleted -= OnSeasonCompleted;
        }

        private void OnSeasonCompleted(object sender, Season.CompletedArgs args)
        {
            _Career.AddMemento(_CurrentSeason.SaveMemento());
        }
    }
}
