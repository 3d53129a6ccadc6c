/*
 * Describes one tablet screen for the window: a localized display name and the Screens value that
 * identifies the screen. The name is read through its Translation on every access. Shortcuts pass
 * this component to RequestScreen, and the status bar shows its Name.
 */
using static Sellaro.DeadliestCatch.Gameplay.Tablet;
using Sellaro.DeadliestCatch.Localization;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.Serialization;
using static Sellaro.DeadliestCatch.Gameplay.Tablet.Screens;

namespace Sellaro.DeadliestCatch.UserInterface.Windows.Tablet
{
    public sealed class TabletScreenComponent : MonoBehaviour
    {
        // DATA

        public string Name => _ScreenName.Translation;

        public Screens ScreenType => _ScreenType;

        [SerializeField, TitleGroup("Screen name", alignment: TitleAlignments.Left), HideLabel] private localized_string _ScreenName;
        [SerializeField, TitleGroup("Screen type", alignment: TitleAlignments.Left), HideLabel] private Screens _ScreenType;
    }
}
