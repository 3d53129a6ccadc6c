/*
 * Raises OnClose with itself as sender and new Close args. With no subscribers, InvokeOnClose does
 * nothing.
 */
using System;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    public sealed class StoryInformationEvents
    {
        public event EventHandler<StoryInformationArgs.Close> OnClose;
        
        public void InvokeOnClose()
        {
            OnClose?.Invoke(this, new StoryInformationArgs.Close());
        }
    }
}
