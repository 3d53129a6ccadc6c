/*
 * A plain window with an empty ShowMessage type used as its message, and an inspector close hook
 * that only calls the base close.
 */
using System;
using JetBrains.Annotations;
using Sellaro.Messages;
using Sellaro.Core;
using Rewired;
using Zenject;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
    public sealed class WelcomeWindow : Window
    {
        // EVENTS

        [Serializable]
        public sealed class ShowMessage
        {
        }

        // INSPECTOR CALLBACKS

        [UsedImplicitly]
        public override void Inspector_Close()
        {
            base.Inspector_Close();
        }
    }
}
