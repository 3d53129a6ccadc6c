/*
 * Story task that, when started, sends a message asking a window to show a localized header,
 * localized text and an image. It then completes on any notification it receives.
 */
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
    public sealed class ReadInformationImageStoryTask : StoryTask<EventArgs>, IMessageSender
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
        /// The image is passed into the window properties alongside the two translations.
        /// </summary>
        [SerializeField] private Sprite _ImageSprite;

        internal override void OnStarted()
        {
            // Base start handling runs before the message is built and sent.
            base.OnStarted();
            var message = this.Allocate<StoryInformationImageWindow.ShowMessage>();
            // The translations are read when the task starts, not when it is configured.
            message.Properties = new StoryInformationImageWindowProperties(
                _HeaderKey.Translation, 
                _InformationKey.Translation, 
                _ImageSprite
            );
            
            this.Signal(message);
        }

        internal override void Notify(EventArgs args)
        {
            // Any EventArgs notification completes the task, and its contents are ignored.
            Complete();
        }
    }
}
