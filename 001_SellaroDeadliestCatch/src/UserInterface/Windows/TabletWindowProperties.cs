/*
 * Carries the Screens value a tablet window should open on, fixed at construction as a readonly
 * field alongside whatever the WindowProperties base holds.
 */
#nullable enable
using System;
using static Sellaro.DeadliestCatch.Gameplay.Tablet;
using UnityEngine.Serialization;
using static Sellaro.DeadliestCatch.Gameplay.Tablet.Screens;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
    [Serializable]
    public sealed class TabletWindowProperties : WindowProperties
    {
        // MEMBERS

        public readonly Screens StartingScreen;

        // OBJECT LIFECYCLE

        public TabletWindowProperties(Screens startingScreen)
        {
            StartingScreen = startingScreen;
        }
    }
}
