/*
 * A plain window with four empty nested message types that carry no data, so they are told apart
 * by type alone: show and hide, either directly or through a presenter.
 */
using System;
using Sellaro.Messages;
using Sellaro.Core;
using Rewired;
using Zenject;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
    public class WorldMapWindow : Window
    {
        // EVENTS

        [Serializable]
        public sealed class ShowMessage
        {
        }

        [Serializable]
        public sealed class HideMessage
        {
        }

        [Serializable]
        public sealed class ShowThroughPresenterMessage
        {
        }

        [Serializable]
        public sealed class HideThroughPresenterMessage
        {
        }
    }
}
