using System.Collections.Generic;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.UserInterface
{
    /// <summary>
    /// One UI's make-up: the frame template and the screen prefabs to put in it. Each screen is
    /// registered under its prefab's name.
    /// </summary>
    [CreateAssetMenu(menuName = "UserInterface/UI Settings")]
    public sealed class UISettings : ScriptableObject
    {
        [SerializeField]
        private UIFrame _TemplateUIPrefab;

        [SerializeField]
        private List<GameObject> _ScreensToRegister = new List<GameObject>();

        [SerializeField]
        private bool _DeactivateScreenGOs = true;

        /// <summary>
        /// Set when a controller queues this asset for injection; screens are then instantiated
        /// through it so their own injections are in place.
        /// </summary>
        [Inject]
        private DiContainer _Container;

        /// <summary>
        /// Makes the frame from the template, or a new object with a canvas and a frame when
        /// there is no template, then instantiates and registers each screen prefab (hidden).
        /// </summary>
        public UIFrame CreateUIInstance(bool instanceAndRegisterScreens = true)
        {
            UIFrame frame;

            if (_TemplateUIPrefab != null)
            {
                frame = Instantiate(_TemplateUIPrefab);
            }
            else
            {
                var frameObject = new GameObject(name + " UIFrame");
                frameObject.AddComponent<Canvas>();
                frame = frameObject.AddComponent<UIFrame>();
            }

            if (!instanceAndRegisterScreens)
            {
                return frame;
            }

            foreach (GameObject screenPrefab in _ScreensToRegister)
            {
                if (screenPrefab == null)
                {
                    continue;
                }

                GameObject screenInstance = _Container != null
                    ? _Container.InstantiatePrefab(screenPrefab)
                    : Instantiate(screenPrefab);

                var screen = screenInstance.GetComponent<IUIScreen>();

                if (screen == null)
                {
                    UnityEngine.Debug.LogError($"Screen prefab {screenPrefab.name} has no window or panel component.");
                    continue;
                }

                frame.RegisterScreen(screenPrefab.name, screen, screenInstance.transform);

                if (_DeactivateScreenGOs && screenInstance.activeSelf)
                {
                    screenInstance.SetActive(false);
                }
            }

            return frame;
        }
    }
}
