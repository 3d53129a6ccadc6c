/*
 * Each LateUpdate, copies the source camera's field of view and culling mask onto the destination
 * camera, writing only when the values differ. CameraResolver sets both fields, and this component
 * needs them set before it updates.
 */
using UnityEngine;

namespace Sellaro.DeadliestCatch.Systems.Transpose
{
	public sealed class CameraLink : MonoBehaviour
	{
		internal UnityEngine.Camera _Source;
		internal UnityEngine.Camera _Destination;

		private void LateUpdate()
		{
			float fieldOfView = _Source.fieldOfView;

			if (!Mathf.Approximately(fieldOfView, _Destination.fieldOfView))
				_Destination.fieldOfView = fieldOfView;

			int cullingMask = _Source.cullingMask;

			if (_Source.cullingMask != _Destination.cullingMask)
				_Destination.cullingMask = cullingMask;
		}
	}
}
