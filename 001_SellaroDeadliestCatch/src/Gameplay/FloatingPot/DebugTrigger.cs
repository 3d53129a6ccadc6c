/*
 * Interaction component that, once caught, drags the buoy control point toward its own position
 * every frame until it is released.
 */
using System;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.FloatingPot
{
	public class DebugTrigger : MonoBehaviour, FloatingPot.IInteractionComponent
	{
		[SerializeField]
		[BoxGroup("Settings")]
		private float _LerpFactor = 0.1f;
		
		
		private Transform _ControlPoint;
		

		public Action Release { get; set; }

		public void OnCatch(Transform controlPoint, ICoilerAttachableComponent cage, Action onReleaseAction)
		{
			_ControlPoint = controlPoint;
		}

		public void OnReleased()
		{
			_ControlPoint = null;
		}

		private void Update()
		{
			if (_ControlPoint != null) {
				// Each frame the point moves deltaTime times _LerpFactor of the gap. At 0.016 s
				// and 0.1 that is about 0.0016 of the distance, so the pull is gradual.
				_ControlPoint.transform.position = Vector3.Lerp(_ControlPoint.transform.position, transform.position, Time.deltaTime * _LerpFactor);
			}
		}
	}
}
