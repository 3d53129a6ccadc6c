/*
 * Story task that completes on a swap message from an assignment slot, not through its typed
 * AssignedArgs notification, which does nothing.
 */
using System;
using static Sellaro.DeadliestCatch.Gameplay.CrewManagement.Assignment;
using Sellaro.DeadliestCatch.UserInterface.Windows.Tablet;
using Sellaro.Messages;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    /// <summary>
    /// Тривиальный квест на то чтобы поменять члена команды на другую позицию
    /// </summary>
    [Serializable]
    public sealed class SwapCrewmenStoryTask : StoryTask<AssignedArgs>
    {
        internal override void Notify(AssignedArgs args)
        {
            
        }

        internal override void OnStarted()
        {
            base.OnStarted();
            // Registering with the dispatcher lets the message-slot method receive swap messages
            // while the task is active. The registration is undone on completion.
            MessageDispatcher.Register(this);
        }

        internal override void OnCompleted()
        {
            base.OnCompleted();
            MessageDispatcher.Unregister(this);
        }

        [MessageSlot]
        internal void OnSwapMessageReceived(AssignmentSlotComponent.SwapMessage message)
        {
            Complete();
        }
    }
}
