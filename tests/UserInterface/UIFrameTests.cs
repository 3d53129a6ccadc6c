/*
 * Tests how UIFrame handles windows and panels in a loaded scene. The constructor registers four
 * screen prefabs through UISettings, one of them marked as a popup, and builds the frame. The
 * tests open and close screens by their type names, then check which window is current and which
 * objects are visible or active. Window looks a screen up by id in the window layer's registry.
 */
using System;
using System.Collections.Generic;
using Sellaro.DeadliestCatch.UserInterface;
using Sellaro.DeadliestCatch.UserInterface.Panels;
using Sellaro.DeadliestCatch.UserInterface.Windows;
using Stubs.Engine;
using TMPro;
using UnityEngine;
using Xunit;
using Zenject;

namespace Tests.UserInterface
{
    public class UIFrameTests : IDisposable
    {
        /// <summary>
        /// Built fresh by the constructor for each test, so window state never carries over between
        /// tests.
        /// </summary>
        private readonly UIFrame _Frame;

        public UIFrameTests()
        {
            Scenes.CreateLoaded("Vessel");

            // Screen prefabs with blank widgets; the bottle message is a popup.
            var worldMap = Assets.NewPrefab(nameof(WorldMapWindow));
            worldMap.AddComponent<WorldMapWindow>();
            var welcome = Assets.NewPrefab(nameof(WelcomeWindow));
            welcome.AddComponent<WelcomeWindow>();
            var bottle = Assets.NewPrefab(nameof(BottleMessageWindow));
            var text = Assets.NewPrefab("Text", bottle.transform).AddComponent<TextMeshProUGUI>();
            // The text widget is wired to _MessageText, so the popup test can read the message the
            // popup was opened with.
            bottle.AddComponent<BottleMessageWindow>().Set("_MessageText", text).Set("_IsPopup", true);
            var panel = Assets.NewPrefab(nameof(SubMiniGameAttachPanel));
            panel.AddComponent<SubMiniGameAttachPanel>();

            var settings = Assets.CreateScriptableObject<UISettings>(s => s.Set("_ScreensToRegister",
                new List<GameObject> { worldMap, welcome, bottle, panel }));
            // A UI controller queues its settings for injection before it makes the frame.
            new DiContainer().Inject(settings);
            _Frame = settings.CreateUIInstance();
        }

        public void Dispose() => PlayerLoop.Shutdown();

        private IWindow Window(string screenId) => _Frame.GetComponentInChildren<WindowUILayer>().RegisteredWindows[screenId];

        [Fact]
        public void AWindowOpenedOverAnotherHidesItUntilItCloses()
        {
            var map = Window(nameof(WorldMapWindow));
            var welcome = Window(nameof(WelcomeWindow));
            // Registered windows start hidden, with no current window.
            Assert.False(map.IsVisible);
            Assert.Null(_Frame.CurrentWindow);

            _Frame.OpenWindow(nameof(WorldMapWindow));
            Assert.Same(map, _Frame.CurrentWindow);
            Assert.True(((Component)map).gameObject.activeSelf);

            // Opening a second ordinary window hides the first and deactivates its object.
            _Frame.OpenWindow(nameof(WelcomeWindow));
            Assert.Same(welcome, _Frame.CurrentWindow);
            Assert.False(map.IsVisible);
            Assert.False(((Component)map).gameObject.activeSelf);

            // Closing returns to the window below and makes it visible again; closing that one
            // leaves no current window.
            _Frame.CloseCurrentWindow();
            Assert.Same(map, _Frame.CurrentWindow);
            Assert.True(map.IsVisible);
            Assert.False(welcome.IsVisible);

            _Frame.CloseCurrentWindow();
            Assert.Null(_Frame.CurrentWindow);
            Assert.False(map.IsVisible);
        }

        [Fact]
        public void APopupStaysOverTheWindowWithItsPropertiesAndClosesItself()
        {
            var map = Window(nameof(WorldMapWindow));
            var bottle = (BottleMessageWindow)Window(nameof(BottleMessageWindow));

            _Frame.OpenWindow(nameof(WorldMapWindow));
            // The properties object carries the message text into the popup.
            _Frame.OpenWindow(nameof(BottleMessageWindow), new BottleMessageWindowProperties("Help!"));

            Assert.Same(bottle, _Frame.CurrentWindow);
            // Unlike an ordinary window, the popup leaves the window under it visible.
            Assert.True(map.IsVisible);
            Assert.Equal("Help!", bottle.GetComponentInChildren<TextMeshProUGUI>(true).text);

            // The popup's own close handler, called as an inspector button would call it, is
            // expected to hand the frame back to the map.
            bottle.Inspector_Close();
            Assert.Same(map, _Frame.CurrentWindow);
            Assert.False(bottle.IsVisible);
        }

        [Fact]
        public void AnEnqueuedWindowWaitsForTheCurrentOneToClose()
        {
            var welcome = Window(nameof(WelcomeWindow));
            ((Component)welcome).Set("_WindowPriority", WindowPriority.Enqueue);

            _Frame.OpenWindow(nameof(WorldMapWindow));
            _Frame.OpenWindow(nameof(WelcomeWindow));
            Assert.False(welcome.IsVisible);

            // Closing the current window then shows the queued one.
            _Frame.CloseCurrentWindow();
            Assert.Same(welcome, _Frame.CurrentWindow);
            Assert.True(welcome.IsVisible);
        }

        [Fact]
        public void PanelsShowAndHideByIdBesideTheWindows()
        {
            var panel = _Frame.RegisteredPanels[nameof(SubMiniGameAttachPanel)];
            _Frame.OpenWindow(nameof(WorldMapWindow));

            // Panels are kept apart from windows, so showing one leaves the open window visible;
            // hiding it also deactivates its object.
            _Frame.ShowPanel(nameof(SubMiniGameAttachPanel));
            Assert.True(panel.IsVisible);
            Assert.True(Window(nameof(WorldMapWindow)).IsVisible);

            _Frame.HidePanel(nameof(SubMiniGameAttachPanel));
            Assert.False(panel.IsVisible);
            Assert.False(((Component)panel).gameObject.activeSelf);
        }

        [Fact]
        public void UnknownIdsAreLoggedAsErrorsAndChangeNothing()
        {
            var errors = new List<string>();
            Application.LogCallback log = (condition, stackTrace, type) =>
            {
                if (type == LogType.Error)
                {
                    errors.Add(condition);
                }
            };
            // The map is opened before the log hook is attached, so only errors caused by the
            // unknown ids are counted.
            _Frame.OpenWindow(nameof(WorldMapWindow));
            Application.logMessageReceived += log;
            try
            {
                _Frame.OpenWindow("NoSuchWindow");
                _Frame.CloseWindow("NoSuchWindow");
                _Frame.ShowPanel("NoSuchPanel");
            }
            finally
            {
                Application.logMessageReceived -= log;
            }

            // Each of the three unknown ids is expected to log exactly one error and leave the
            // open map current and visible.
            Assert.Equal(3, errors.Count);
            Assert.Same(Window(nameof(WorldMapWindow)), _Frame.CurrentWindow);
            Assert.True(_Frame.CurrentWindow.IsVisible);
        }
    }
}
