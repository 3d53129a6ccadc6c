/*
 * Exposes a season's participants, its time span and progress, its running state, and its start,
 * end and completion events. It also lets participants register with an identifier, captain and
 * vessel.
 */
using System;
using JetBrains.Annotations;

namespace Sellaro.DeadliestCatch.GameData.Calendar
{
    public interface ISeasonInfo
    {
        IParticipants Participants { get; }
        DateTime StartDateTime { get; }

        DateTime EndDateTime { get; }

        TimeSpan Duration { get; }

        TimeSpan Remaining { get; }

        float Progress { get; }

        bool IsRunning { get; }

        event EventHandler<Season.StartedArgs> SeasonStarted;
        event EventHandler<Season.EndedArgs> SeasonEnded;
        event EventHandler<Season.CompletedArgs> SeasonCompleted;

        void RegisterParticipant(int identifier, string captain, string vessel);
    }
}
