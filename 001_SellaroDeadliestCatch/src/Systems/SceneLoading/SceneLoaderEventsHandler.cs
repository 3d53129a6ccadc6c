/*
 * Turns Unity's scene loaded and unloaded notifications into inspector UnityEvents, and listens
 * only while the component is enabled.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Serialization;

namespace Sellaro.DeadliestCatch.Systems.SceneLoading
{
	public sealed class SceneLoaderEventsHandler : MonoBehaviour
	{
		[SerializeField, FormerlySerializedAs("OnSceneLoaded")] private UnityEngine.Events.UnityEvent _OnSceneLoaded;
		[SerializeField, FormerlySerializedAs("OnSceneUnloaded")] private UnityEngine.Events.UnityEvent _OnSceneUnloaded;

		private void OnEnable()
		{
			SceneManager.sceneLoaded += SceneManagerOnSceneLoaded;
			SceneManager.sceneUnloaded += SceneManagerOnSceneUnloaded;
		}

		private void OnDisable()
		{
			SceneManager.sceneLoaded -= SceneManagerOnSceneLoaded;
			SceneManager.sceneUnloaded -= SceneManagerOnSceneUnloaded;
		}

		private void SceneManagerOnSceneLoaded(Scene scene, LoadSceneMode mode)
		{
			// Every handler receives every scene's load, so only the scene this object belongs to
			// raises the event.
			if (gameObject.scene != scene)
			{
				return;
			}

			Debug.Log("Scene loaded: " + scene.name);
			_OnSceneLoaded.Invoke();
		}

		private void SceneManagerOnSceneUnloaded(Scene scene)
		{
			// The same scene filter applies to unloads.
			if (gameObject.scene != scene)
			{
				return;
			}

			Debug.Log("Scene unloaded: " + scene.name);
			_OnSceneUnloaded.Invoke();
		}
	}
}
