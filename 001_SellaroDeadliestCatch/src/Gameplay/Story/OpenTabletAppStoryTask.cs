using System;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    /// <summary>
    /// Тривиальный квест на открытие экрана
    /// </summary>
    [Serializable]
    public sealed class OpenTabletAppStoryTask : StoryTask<Tablet.ScreenChangedArgs>
    {
        /// <summary>
        /// То какой экран нужно открыть для выполнения квеста
        /// </summary>
        [SerializeField] private Tablet.Screens _Screen;

        internal override void Notify(Tablet.ScreenChangedArgs args)
        {
            // Only the target screen completes; other screen changes are ignored.
            if (args.CurrentScreen == _Screen)
                Complete();
        }
    }
}
