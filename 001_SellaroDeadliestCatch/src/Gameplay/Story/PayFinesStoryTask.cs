/*
 * Story task that completes on any fines-paid event. The event arguments are never checked.
 */
using System;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    /// <summary>
    /// Тривиальный квест на оплату штрафов
    /// </summary>
    [Serializable]
    public sealed class PayFinesStoryTask : StoryTask<FinesOfficeArgs.FinesPaid>
    {
        internal override void Notify(FinesOfficeArgs.FinesPaid args)
        {
            Complete();
        }
    }
}
