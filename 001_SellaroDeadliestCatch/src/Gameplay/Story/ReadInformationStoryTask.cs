using System;
using Sellaro.DeadliestCatch.UserInterface.Windows;
using Sellaro.DeadliestCatch.Localization;
using Sellaro.Messages;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    /// <summary>
    /// Тривиальный квест на чтение информации
    /// </summary>
    [Serializable]
    public sealed class ReadInformationStoryTask : StoryTask<EventArgs>, IMessageSender
    {
        /// <summary>
        /// Ключ для локализации заголовка окна
        /// </summary>
        [SerializeField] private localized_string _HeaderKey;
        
        /// <summary>
        /// Ключ для локализации информации в окне
        /// </summary>
        [SerializeField] private localized_string _InformationKey;

        /// <summary>
        /// The window is requested on start; completion comes from the next EventArgs notification.
        /// </summary>
        internal override void OnStarted()
        {
            base.OnStarted();
            var message = this.Allocate<StoryInformationWindow.ShowMessage>();
            message.Properties = new StoryInformationWindowProperties(_HeaderKey.Translation, _InformationKey.Translation);
            
            this.Signal(message);
        }

        internal override void Notify(EventArgs args)
        {
            Complete();
        }
    }
}
