/*
 * Wraps Unity's asynchronous scene loading and unloading in MEC coroutines; the returned
 * enumerators do nothing until they are run, for example through Timing.RunCoroutine. The name
 * overloads look up the build index when they are called, not when the coroutine starts. A load
 * holds scene activation back until Unity reports 0.9 progress, then asks the allowSceneActivation
 * callback on each frame.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MEC;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Sellaro.DeadliestCatch.Systems.SceneLoading
{
	internal sealed class SceneLoader
	{
		#region Public

		public IEnumerator<float> LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single, Func<bool> allowSceneActivation = null)
		{
			return LoadSceneAsync(SceneIndexFromName(sceneName), mode, allowSceneActivation);
		}

		public IEnumerator<float> LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single, Func<bool> allowSceneActivation = null)
		{
			return InternalLoad(sceneBuildIndex, mode, allowSceneActivation);
		}

		public IEnumerator<float> UnloadSceneAsync(string sceneName)
		{
			return UnloadSceneAsync(SceneIndexFromName(sceneName));
		}

		public IEnumerator<float> UnloadSceneAsync(int sceneBuildIndex)
		{
			return InternalUnload(sceneBuildIndex);
		}

		#endregion

		private IEnumerator<float> InternalLoad(
			int sceneBuildIndex,
			LoadSceneMode loadMode,
			Func<bool> allowSceneActivation = null)
		{
			yield return Timing.WaitForOneFrame;

			AsyncOperation loadOp = SceneManager.LoadSceneAsync(sceneBuildIndex, loadMode);
			// Don't let the scene activate until you allow it
			loadOp.allowSceneActivation = false;
			while (!loadOp.isDone)
			{
				// While activation is off, Unity stops progress at 0.9, so this branch repeats
				// every frame until the callback returns true; a null callback activates the scene
				// at once.
				if (Mathf.Approximately(loadOp.progress, 0.9f))
				{
					loadOp.allowSceneActivation = allowSceneActivation == null || allowSceneActivation.Invoke();
				}

				yield return Timing.WaitForOneFrame;
			}
		}

		private IEnumerator<float> InternalUnload(int sceneBuildIndex)
		{
			yield return Timing.WaitForOneFrame;

			AsyncOperation unloadOp = SceneManager.UnloadSceneAsync(sceneBuildIndex);
			while (!unloadOp.isDone)
			{
				yield return Timing.WaitForOneFrame;
			}
		}

		private string SceneNameFromIndex(int buildIndex)
		{
			string path = SceneUtility.GetScenePathByBuildIndex(buildIndex);
			return Path.GetFileNameWithoutExtension(path);
		}

		private int SceneIndexFromName(string sceneName)
		{
			// Folders and the extension are stripped, so "Scenes/Main.unity" matches the build
			// entry named Main.
			sceneName = Path.GetFileNameWithoutExtension(sceneName);
			for (int i = 0; i < SceneManager.sceneCountInBuildSettings; i++)
			{
				if (string.Equals(SceneNameFromIndex(i), sceneName))
				{
					return i;
				}
			}
			// Returns -1 when no scene in the build settings matches.
			return -1;
		}
	}
}
