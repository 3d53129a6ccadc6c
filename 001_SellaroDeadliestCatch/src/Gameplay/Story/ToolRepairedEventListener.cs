/*
 * Relays tool repairs into the story system under the Repair identifier. It subscribes to
 * RepairableToolEvents in the constructor and removes the handler in the explicit Dispose.
 */
using System;
using JetBrains.Annotations;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    [UsedImplicitly]
    public sealed class ToolRepairedEventListener: StoryEventListener<GameEvents.RepairableToolEventsArgs.ToolRepaired>, IDisposable
    {
        private readonly RepairableToolEvents _RepairableToolEvents;
        
        public ToolRepairedEventListener(RepairableToolEvents repairableToolEvents)
        {
            _RepairableToolEvents = repairableToolEvents;
            _RepairableToolEvents.OnToolRepair += OnToolRepaired;
        }
        
        void IDisposable.Dispose()
        {
            _RepairableToolEvents.OnToolRepair -= OnToolRepaired;
        }
        
        protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.Repair;
        
        private void OnToolRepaired(object sender, GameEvents.RepairableToolEventsArgs.ToolRepaired args)
        {
            // The repair-events object's own sender is passed on, together with the unchanged
            // ToolRepaired args.
            NotifyStoryJournal(sender, args);
        }
    }
}
