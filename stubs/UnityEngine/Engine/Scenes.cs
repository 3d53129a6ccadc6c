// Host-facing scene registry for the SceneManager stand-in.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Stubs.Engine
{
    public static class Scenes
    {
        /// <summary>Scene paths in build order (e.g. "Assets/Scenes/01-Menu.unity"); a scene's name is the file name without extension.</summary>
        public static string[] BuildList { get; set; } = new string[0];

        /// <summary>Called when a scene activates; GameObjects created during the call belong to that scene, and their Awake/OnEnable run after it returns.</summary>
        public static Action<Scene> Populate;

        /// <summary>Frames an async load takes to reach progress 0.9.</summary>
        public static int LoadFrames { get; set; } = 3;

        /// <summary>Creates a loaded scene at once (the bootstrap scene), makes it active if none is, runs Populate on it and raises sceneLoaded.</summary>
        public static Scene CreateLoaded(string path)
        {
            SceneData scene = SceneData.Create(path, SceneData.BuildIndexOf(path));
            scene.IsLoaded = true;
            if (SceneData.Active == null) SceneData.SetActive(scene);
            SceneData.Populate(scene, Populate);
            SceneManager.RaiseLoaded(new Scene(scene), LoadSceneMode.Single);
            return new Scene(scene);
        }

        /// <summary>Runs build with new GameObjects going into the given scene; Awake/OnEnable run after it returns.</summary>
        public static void BuildIn(Scene scene, Action build) => SceneData.Populate(scene.m_Data, _ => build());
    }
}
