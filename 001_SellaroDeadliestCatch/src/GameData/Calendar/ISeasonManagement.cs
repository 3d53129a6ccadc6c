/*
 * Extends the season info with control of its lifecycle, a post-end event and saving to a memento.
 */
using System;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using JetBrains.Annotations;

namespace Sellaro.DeadliestCatch.GameData.Calendar
{
    internal interface ISeasonManagement : ISeasonInfo
    {
        event EventHandler<Season.PostEndedArgs> PostSeasonEnded;

        void StartSeason();
        void EndSeason();
        void CompleteSeason();
        void NextSeason();
        
        SeasonMemento SaveMemento();
    }
}
