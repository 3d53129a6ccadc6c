/*
 * On Start, finds the first direct child of _DynamicVesselTransform tagged MainCamera and passes
 * its Camera and GameObject to EnviroSkyMgr.instance.AssignAndStart. Only direct children are
 * searched, and Start needs such a child with a Camera component.
 */
using UnityEngine;

namespace Sellaro.DeadliestCatch.Systems.Weather
{
	public sealed class EnviroCameraAndPlayerInitializer : MonoBehaviour
	{
		[SerializeField] private Transform _DynamicVesselTransform;

		public void Start()
		{
			UnityEngine.Camera mainCamera = FindChildGameObjectWithTag("MainCamera").GetComponent<UnityEngine.Camera>();

			EnviroSkyMgr.instance.AssignAndStart(mainCamera.gameObject, mainCamera);
		}

		private Transform FindChildGameObjectWithTag(string tag)
		{
			for (int i = 0; i < _DynamicVesselTransform.childCount; i++)
			{
				Transform childTransform = _DynamicVesselTransform.GetChild(i);

				bool isTargetTag = childTransform.CompareTag(tag);

				if(isTargetTag) return childTransform;
			}

			return null;
		}
	}
}
