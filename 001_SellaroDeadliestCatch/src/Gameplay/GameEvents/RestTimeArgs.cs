/*
 * Holds the payload that reports how many whole hours were skipped.
 */
namespace Sellaro.DeadliestCatch.Gameplay.GameEvents
{
    public sealed class RestTimeArgs
    {
        public sealed class TimeSkipped : GameEventArgs
        {
            public int Hours { get; }

            public TimeSkipped(int hours)
            {
                Hours = hours;
            }
        }
    }
}
