/*
 * Creates and removes line renderers on the world map: Add clones the template renderer into the
 * lines container and returns the clone, and Remove destroys the whole game object of a given
 * renderer.
 */
using Sirenix.OdinInspector;
using System;
using UnityEngine;
using UnityEngine.UI.Extensions;

namespace Sellaro.DeadliestCatch.GameData.WorldMap
{
    [Serializable]
    public class WorldMapDrawing
    {
        [Serializable]
        public class Settings
        {
            public GameObject LinesContainer;
            public UILineRenderer Renderer;
        }

        private readonly Settings _Settings;

        public WorldMapDrawing(Settings settings)
        {
            _Settings = settings;
        }

        public UILineRenderer Add()
        {
            return UnityEngine.Object.Instantiate(_Settings.Renderer, _Settings.LinesContainer.transform);
        }

        public void Remove(UILineRenderer renderer)
        {
            // Object.Destroy takes effect at the end of the frame, so the renderer still exists
            // for the rest of the current frame.
            UnityEngine.Object.Destroy(renderer.gameObject);
        }
    }
}
