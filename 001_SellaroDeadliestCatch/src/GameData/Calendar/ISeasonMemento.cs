/*
 * Describes saved season data: start and end times and a read-only list of participant mementos.
 */
using System;
using System.Collections.Generic;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;

namespace Sellaro.DeadliestCatch.GameData.Calendar
{
    public interface ISeasonMemento
    {
        System.DateTime StartDateTime { get; }
        System.DateTime EndDateTime { get; }
        IReadOnlyList<IParticipantMemento> Participants { get; }
    }
}
