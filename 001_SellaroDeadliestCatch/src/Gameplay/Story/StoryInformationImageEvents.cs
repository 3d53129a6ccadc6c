/*
 * Raises Closed with itself as sender and new Close args. With no subscribers, InvokeClosed does
 * nothing.
 */
using System;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    public sealed class StoryInformationImageEvents
    {
        public event EventHandler<StoryInformationImageArgs.Close> Closed;

        public void InvokeClosed()
        {
            Closed?.Invoke(this, new StoryInformationImageArgs.Close());
        }
    }
}
