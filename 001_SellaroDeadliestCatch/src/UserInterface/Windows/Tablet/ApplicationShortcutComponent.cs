/*
 * Turns a button click into a request for the parent tablet window to open one screen. Awake finds
 * the window above it in the hierarchy and hooks the button, and each click passes the serialized
 * screen component to the window.
 */
using JetBrains.Annotations;
using static Sellaro.DeadliestCatch.Gameplay.Tablet;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using static Sellaro.DeadliestCatch.Gameplay.Tablet.Screens;

namespace Sellaro.DeadliestCatch.UserInterface.Windows.Tablet
{
    public sealed class ApplicationShortcutComponent : MonoBehaviour
    {
        private const string _ReferencesGroup = "References";
        private const string _ReferencesButtonsGroup = "References/Buttons";
        
        [BoxGroup(_ReferencesGroup), SerializeField] private TabletScreenComponent _ApplicationScreen;

        [FoldoutGroup(_ReferencesButtonsGroup), SerializeField] private Button _ShortcutButton;

        private TabletWindow _TabletWindow;

        private void Awake()
        {
            // This lookup runs only once, in Awake, so the shortcut must already sit under a
            // TabletWindow when it wakes; the click handler always uses this cached reference.
            _TabletWindow = GetComponentInParent<TabletWindow>();

            _ShortcutButton.onClick.AddListener(ShortcutButtonOnClicked);
        }

        private void OnDestroy()
        {
            _ShortcutButton.onClick.RemoveListener(ShortcutButtonOnClicked);
        }

        private void ShortcutButtonOnClicked() => _TabletWindow.RequestScreen(_ApplicationScreen);
    }
}
