/*
 * Collects, lazily through LINQ, every component assignable to T below the root objects of the
 * chosen scenes, inactive objects included; the search mode decides which scenes take part.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Sellaro.Core
{
    public static class Hierarchy
    {
        /// <summary>
        /// Every component implementing T under the roots of the searched scenes, inactive objects
        /// included.
        /// </summary>
        public static IEnumerable<T> FindAllInterfacesInScene<T>(SceneSearch search) where T : class
        {
            IEnumerable<Scene> scenes = search == SceneSearch.Active
                ? new[] { SceneManager.GetActiveScene() }
                : Enumerable.Range(0, SceneManager.sceneCount).Select(SceneManager.GetSceneAt);
            // Loaded keeps only scenes that have finished loading; any value other than Active or
            // Loaded keeps every listed scene.
            if (search == SceneSearch.Loaded)
            {
                scenes = scenes.Where(x => x.isLoaded);
            }
            return scenes
                .SelectMany(x => x.GetRootGameObjects())
                .SelectMany(x => x.GetComponentsInChildren<T>(true));
        }
    }
}
