/*
 * Story task that completes when the coiler reports a state change into Pulling. Changes into any
 * other state leave it open.
 */
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    /// <summary>
    /// Тривиальтный квест на включение коилера
    /// </summary>
    [System.Serializable]
    public sealed class TurnOnCoilerStoryTask : StoryTask<CoilerArgs.StateChange>
    {
        internal override void Notify(CoilerArgs.StateChange args)
        {
            if (args.State == Coiler.WorldStateEnum.Pulling)
                Complete();
        }
    }
}
