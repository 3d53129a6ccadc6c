/*
 * Loads and unloads the game's Unity scenes additively using MEC coroutines, mapping each Scenes
 * value to a SceneConfig from Settings. Load records the requested scene in CurrentScene, raises
 * OnSceneChanged, and runs LoadRoutine. LoadRoutine asks for the loading screen by message and
 * waits for its fade-in callback. It then awaits the OnBefore listeners and the configured delay,
 * and runs PrepareSceneConfig, which unloads redundant scenes, loads required scenes, loads the
 * main scene and hides the loading screen. Finally it stores the config and awaits the OnAfter
 * listeners. Only one Load runs at a time. Initialize detects scenes that are already open and
 * starts the splash screen when only the boot scene is present.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Shared;
using static Sellaro.DeadliestCatch.UserInterface.External.Messages;
using Sellaro.DeadliestCatch.UserInterface.Windows;
using Sellaro.Messages;
using MEC;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.SceneManagement;
using Zenject;

namespace Sellaro.DeadliestCatch.Systems.SceneLoading
{
    /// <summary>
    /// Provides a central location to load/unload Unity scenes.
    /// </summary>
    public sealed class DeadliestCatchSceneManager : IInitializable, IMessageSender
    {
        #region Public API (readonly)

        /// <summary> Currently loaded scene. </summary>
        [ShowInInspector]
        public static Scenes CurrentScene { get; private set; }

        //--------------------------------------------------
        public string Current
        {
            // Returns null while the stored config's Scene is null, as it is in the default struct
            // before the first LoadRoutine finishes.
            get { return _CurrentScene.Scene?.ScenePath; }
        }
        #endregion

        #region Public Events
        //---------------------------------------------------------------------
        /// <summary>
        /// Broadcasts when a scene is about to load.
        /// </summary>
        public static Action<Scenes> OnSceneChanged;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets whether to use full-screen loading screen transition when loading new
        /// scenes and display no loading screen at all when not if enabled.
        /// </summary>
        public bool LoadingScreenEnabled { get; set; } = true;

        /// <summary>
        /// Gets or sets whether to wait for request scene to finish loading or not before
        /// activating the loaded scene.
        /// </summary>
        public bool ActivateRequiredScenes { get; set; } = true;

        #endregion

        private readonly Settings           _Settings;
        private readonly SceneLoader        _SceneLoader;
        private SceneConfig                 _CurrentScene;

        /// <summary>
        /// Set only by Load. While this routine runs, further Load calls are rejected.
        /// </summary>
        private CoroutineHandle             _OngoingRoutine;
        /// <summary>
        /// Set by the loading screen's fade-in callback. WaitForLoadingScreenFadeIn consumes it and
        /// resets it.
        /// </summary>
        private bool                        _FadeInCompleted = false;
        /// <summary>
        /// Stops RequestLoadingScreen from sending a second show message before a hide has been
        /// sent.
        /// </summary>
        private bool                        _LoadingScreenShowing;

        //We use this to restore background loading
        public ThreadPriority _PreviousThreadPriority;

        /// <summary>
        /// Awaited by LoadRoutine before and after scene preparation. LoadingScreen and
        /// DeadliestCatchSceneManagerEventsHandler add their routines here.
        /// </summary>
        public CoroutineAction OnBefore = new CoroutineAction();
        public CoroutineAction OnAfter = new CoroutineAction();
        
        /// <summary>
        /// RealtimeUpdate uses unscaled time, so loading waits keep advancing while Time.timeScale
        /// is 0.
        /// </summary>
        private const Segment _UpdateSegment = Segment.RealtimeUpdate;

        //---------------------------------------------------------------------
        [UsedImplicitly]
        internal DeadliestCatchSceneManager([NotNull] Settings settings, SceneLoader sceneLoader)
        {
            _Settings = settings;
            _SceneLoader = sceneLoader;
        }

        //---------------------------------------------------------------------
        public void Initialize()
        {
            // The checks run in order and a later match overwrites an earlier one. For example,
            // with both the menu and splash scenes open, CurrentScene ends as SplashScreen.
            if (SceneManager.GetSceneByName("01-Menu").isLoaded)
            {
                CurrentScene = Scenes.Menu;
            }

            if (SceneManager.GetSceneByName("04-DutchHarbor").isLoaded)
            {
                CurrentScene = Scenes.DutchHarbour;
            }

            if (SceneManager.GetSceneByName("03-CrabVessel").isLoaded)
            {
                CurrentScene = Scenes.CrabVessel;
            }

            if (SceneManager.GetSceneByName("05-SplashScreens").isLoaded)
            {
                CurrentScene = Scenes.SplashScreen;
            }
            
            // This is true only when the single open scene is also the active one, which is the
            // bare boot-scene case.
            if (SceneManager.sceneCount == 1 &&
                SceneManager.GetActiveScene() == SceneManager.GetSceneAt(0))
            {
                // This routine is not stored in _OngoingRoutine, but it ends by calling Load,
                // which is.
                Timing.RunCoroutine(LoadStartupScene(), _UpdateSegment);
            }
        }

        //---------------------------------------------------------------------
        public void Load(Scenes sceneToLoad, Func<bool> activateRequiredScenes = null)
        {
            // A Load that arrives while LoadRoutine is still running is dropped with a warning,
            // and CurrentScene and OnSceneChanged are left untouched.
            if (_OngoingRoutine.IsRunning)
            {
                Debug.LogWarning("Scene manager is currently busy!");
                return;
            }

            // CurrentScene reflects the requested target from this point, well before the scene is
            // actually loaded.
            CurrentScene = sceneToLoad;
            OnSceneChanged?.Invoke(sceneToLoad);

            // When no predicate is supplied, the ActivateRequiredScenes property is used. It is
            // evaluated lazily at each check.
            activateRequiredScenes = activateRequiredScenes ?? CanActivateRequiredScenes;
            SceneConfig targetScene;
            
            switch (sceneToLoad)
            {
                case Scenes.SplashScreen:   targetScene = _Settings.SplashScreen;         break;
                case Scenes.Menu:           targetScene = _Settings.CrabVesselMainMenu;   break;
                case Scenes.DutchHarbour:   targetScene = _Settings.DutchHarborGameplay;  break;
                case Scenes.CrabVessel:     targetScene = _Settings.CrabVesselGameplay;   break;
                // Scenes.Gameplay has no config here and lands in this throw.
                default:                    throw new ArgumentOutOfRangeException(nameof(sceneToLoad), sceneToLoad, null);
            }
            
            _OngoingRoutine = Timing.RunCoroutine(LoadRoutine(targetScene, activateRequiredScenes), _UpdateSegment);
        }

        //---------------------------------------------------------------------
        public IEnumerator<float> Unload(Scenes sceneToUnload)
        {
            SceneConfig target;
            
            switch (sceneToUnload)
            {
                case Scenes.SplashScreen:   target = _Settings.SplashScreen;         break;
                case Scenes.Menu:           target = _Settings.CrabVesselMainMenu;   break;
                case Scenes.DutchHarbour:   target = _Settings.DutchHarborGameplay;  break;
                case Scenes.CrabVessel:     target = _Settings.CrabVesselGameplay;   break;
                default:                    throw new ArgumentOutOfRangeException(nameof(sceneToUnload), sceneToUnload, null);
            }

            var activeScenePath = SceneManager.GetActiveScene().path;
            if (activeScenePath == target.Scene.ScenePath)
            {
                var routine = _SceneLoader.UnloadSceneAsync(activeScenePath);
                yield return Timing.WaitUntilDone(routine, _UpdateSegment);
                // Frees assets left unreferenced by the unload that just finished.
                var unloadUnused = Resources.UnloadUnusedAssets();
                yield return Timing.WaitUntilDone(unloadUnused);
            }
        }
        
        //---------------------------------------------------------------------
        public void LoadGameplay()
        {
            Debug.LogWarning("Temporary implementation");
            // Loads the scene by name outside the coroutine flow, with no loading screen, no
            // OnBefore or OnAfter, and no change to CurrentScene.
            if (!SceneManager.GetSceneByName("02-Gameplay").isLoaded)
            {
                SceneManager.LoadScene("02-Gameplay", LoadSceneMode.Additive);
            }
        }

        //---------------------------------------------------------------------
        public void LoadSplashScreen(Func<bool> activateRequiredScenes = null)
        {
            Load(Scenes.SplashScreen, activateRequiredScenes);
        }

        //---------------------------------------------------------------------
        public void LoadDutchHarbor(Func<bool> activateRequiredScenes = null)
        {
            Load(Scenes.DutchHarbour, activateRequiredScenes);
        }

        //---------------------------------------------------------------------
        public void LoadCrabVessel(Func<bool> activateRequiredScenes = null)
        {
            Load(Scenes.CrabVessel, activateRequiredScenes);
        }

        //---------------------------------------------------------------------
        public void LoadMainMenu(Func<bool> activateRequiredScenes = null)
        {
            Load(Scenes.Menu, activateRequiredScenes);
        }

        //---------------------------------------------------------------------
        private IEnumerator<float> LoadStartupScene()
        {
            // Waits one frame before starting the load.
            yield return float.NegativeInfinity;
            // Both settings stay false for every later load until something sets them back.
            ActivateRequiredScenes = false;
            LoadingScreenEnabled = false;
            
            LoadSplashScreen();
        }

        //---------------------------------------------------------------------
        private IEnumerator<float> LoadRoutine(SceneConfig config, Func<bool> activateRequiredScenes = null)
        {
            // Does nothing when the loading screen is disabled or already showing.
            RequestLoadingScreen();

            if (LoadingScreenEnabled)
            {
                // Waits until the loading screen reports that its fade-in has completed.
                yield return Timing.WaitUntilDone(WaitForLoadingScreenFadeIn(), _UpdateSegment);
            }
            
            // before
            yield return Timing.WaitUntilDone(OnBefore.Invoke(_UpdateSegment, SingletonBehavior.Abort), _UpdateSegment);
            
            // Settings.Delay defaults to 0.5 seconds.
            yield return Timing.WaitForSeconds(_Settings.Delay);
            yield return Timing.WaitUntilDone(PrepareSceneConfig(config, activateRequiredScenes), _UpdateSegment);
            
            // The config is stored only after preparation, so Current reports the previous scene
            // for the whole load.
            _CurrentScene = config;
            
            // after
            yield return Timing.WaitUntilDone(OnAfter.Invoke(_UpdateSegment, SingletonBehavior.Abort), _UpdateSegment);
        }
        
        //---------------------------------------------------------------------
        private IEnumerator<float> WaitForLoadingScreenFadeIn()
        {
            while (!_FadeInCompleted)
            {
                yield return float.NegativeInfinity;
            }

            // The flag is reset so the next load waits for a fresh fade-in instead of passing
            // immediately.
            _FadeInCompleted = false;
            yield return 0f;
        }

        //---------------------------------------------------------------------
        private IEnumerator<float> PrepareSceneConfig(SceneConfig config, Func<bool> activateRequiredScenes = null)
        {
            // The priority is saved here and put back by RestoreLoadingPriority at the end of this
            // routine.
            SetLoadingPriority(config.loadingPriority);
            
            var activeScenePath = SceneManager.GetActiveScene().path;
            // If the target's main scene is already active, it is unloaded so that the check
            // further down reloads it. For example, loading CrabVessel from CrabVessel restarts
            // that scene.
            if (activeScenePath == config.Scene.ScenePath)
            {
                var unloadRoutine = _SceneLoader.UnloadSceneAsync(activeScenePath);
                yield return Timing.WaitUntilDone(unloadRoutine, _UpdateSegment);
                var unloadUnused = Resources.UnloadUnusedAssets();
                yield return Timing.WaitUntilDone(unloadUnused);
            }

            // Redundant scenes are unloaded one at a time, with unused assets freed after each.
            // Scenes that are not loaded are skipped.
            foreach (var scene in config.RedundantScenes)
            {
                if (!IsLoaded(scene.ScenePath))
                {
                    continue;
                }
                
                var unloadRoutine = _SceneLoader.UnloadSceneAsync(scene.ScenePath);
                yield return Timing.WaitUntilDone(unloadRoutine, _UpdateSegment);
                var unloadUnused = Resources.UnloadUnusedAssets();
                yield return Timing.WaitUntilDone(unloadUnused);
            }

            foreach (var scene in config.RequiredScenes)
            {
                if (IsLoaded(scene.ScenePath))
                {
                    continue;
                }
                
                // The load starts at once. When the predicate returns false the routine moves on
                // without waiting, so the remaining required scenes load in parallel. When it
                // returns true, each scene is awaited in turn.
                var routine = Timing.RunCoroutine(_SceneLoader.LoadSceneAsync(scene.ScenePath, LoadSceneMode.Additive, activateRequiredScenes), _UpdateSegment);
                if (!activateRequiredScenes())
                {
                    continue;
                }
                
                yield return Timing.WaitUntilDone(routine);
            }

            // The main scene is loaded last, after every required scene has started.
            if (!IsLoaded(config.Scene.ScenePath))
            {
                var loadRoutine = _SceneLoader.LoadSceneAsync(config.Scene.ScenePath, LoadSceneMode.Additive);
                yield return Timing.WaitUntilDone(loadRoutine, _UpdateSegment);
            }

            // Held scenes come in once let through; the loading screen hides after them.
            yield return Timing.WaitUntilTrue(() => config.RequiredScenes.TrueForAll(scene => IsLoaded(scene.ScenePath)));

            // The hide message is sent even when LoadingScreenEnabled is false. It clears
            // _LoadingScreenShowing so that the next load can show the screen again.
            RequestHideLoadingScreen();
            var unloadUnused2 = Resources.UnloadUnusedAssets();
            yield return Timing.WaitUntilDone(unloadUnused2);
            
            RestoreLoadingPriority();
        }

        //---------------------------------------------------------------------
        private bool IsLoaded(string scenePath)
        {
            // The check is an exact string comparison against each open scene's path, so a
            // SceneReference path must match Unity's form of the path.
            int count = SceneManager.sceneCount;
            for (int i = 0; i < count; i++)
            {
                if (SceneManager.GetSceneAt(i).path == scenePath)
                {
                    return true;
                }
            }

            return false;
        }

        //---------------------------------------------------------------------
        private void ContinueAfterFadeIn()
        {
            // Handed to the loading screen as its onFadeInCompleted callback, which releases
            // WaitForLoadingScreenFadeIn.
            _FadeInCompleted = true;
        }
        
        //---------------------------------------------------------------------
        private void RequestLoadingScreen()
        {
            if (LoadingScreenEnabled && !_LoadingScreenShowing)
            {
                // The properties carry ContinueAfterFadeIn, so the fade-in wait only ends if a
                // receiver invokes that callback.
                this.Signal(new ShowLoadingScreen
                {
                    Properties = new LoadingScreenProperties(true, onFadeInCompleted: ContinueAfterFadeIn)
                });
                _LoadingScreenShowing = true;
            }
        }
        
        //---------------------------------------------------------------------
        private void RequestHideLoadingScreen()
        {
            this.Signal(new HideLoadingScreen());
            _LoadingScreenShowing = false;
        }

        //---------------------------------------------------------------------
        private bool CanActivateRequiredScenes()
        {
            // Default activation predicate used by Load when the caller supplies none.
            return ActivateRequiredScenes;
        }

        //---------------------------------------------------------------------
        private void SetLoadingPriority(ThreadPriority loadingPriority)
        {
            // Only one previous value is kept, and RestoreLoadingPriority reads it back.
            _PreviousThreadPriority = Application.backgroundLoadingPriority;
            Application.backgroundLoadingPriority = loadingPriority;
            Debug.LogFormat("SceneManager: set loading priority from {0} to {1}", _PreviousThreadPriority, loadingPriority);
        }

        //---------------------------------------------------------------------
        private void RestoreLoadingPriority()
        {
            Debug.LogFormat("SceneManager: restoring loading priority from {0} to {1}", 
                Application.backgroundLoadingPriority, _PreviousThreadPriority);
            Application.backgroundLoadingPriority = _PreviousThreadPriority;
        }

        #region Inner Types

        //----------------------------------------------------------------------------------------------
        [Serializable]
        [HideLabel]
        public sealed class Settings
        {
            #region Scene Config

            /// <summary>
            /// Load and Unload map Scenes values to these fields. Menu maps to CrabVesselMainMenu
            /// and DutchHarbour maps to DutchHarborGameplay.
            /// </summary>
            [FoldoutGroup("Scenes/Splash Screen")]                [HideLabel, BoxGroup("Scenes")]  public SceneConfig      SplashScreen;
            [FoldoutGroup("Scenes/Crab Vessel - Main Menu")]      [HideLabel, BoxGroup("Scenes")]  public SceneConfig      CrabVesselMainMenu;
            [FoldoutGroup("Scenes/Crab Vessel - Gameplay")]       [HideLabel, BoxGroup("Scenes")]  public SceneConfig      CrabVesselGameplay;
            [FoldoutGroup("Scenes/Dutch Harbor - Gameplay")]      [HideLabel, BoxGroup("Scenes")]  public SceneConfig      DutchHarborGameplay;

            #endregion

            /// <summary>
            /// Seconds LoadRoutine waits after the OnBefore listeners and before scene preparation.
            /// </summary>
            [BoxGroup("Scene Manager Settings")]
            public float Delay = 0.5f;
        }

        #region Enumerations

        //----------------------------------------------------------------------------------------------
        public enum Scenes
        {
            SplashScreen,
            Menu,
            DutchHarbour,
            CrabVessel,
            /// <summary>
            /// The only value with no SceneConfig. Load and Unload throw for it.
            /// </summary>
            Gameplay,
        }

        #endregion

        #region Types

        //----------------------------------------------------------------------------------------------
        [Serializable]
        public struct SceneConfig
        {
            /// <summary>
            /// Scene is the main scene, loaded last. RedundantScenes are unloaded first and
            /// RequiredScenes are loaded additively before Scene. loadingPriority sets
            /// Application.backgroundLoadingPriority during preparation.
            /// </summary>
            [BoxGroup("Settings", false)] public SceneReference     Scene;
            [TableList(AlwaysExpanded = true)]
            public List<SceneReference>                             RedundantScenes;
            [TableList(AlwaysExpanded = true)]
            public List<SceneReference>                             RequiredScenes;
            [BoxGroup("Settings", false)] public ThreadPriority     loadingPriority;
        }

        #endregion
        #endregion
    }
}
