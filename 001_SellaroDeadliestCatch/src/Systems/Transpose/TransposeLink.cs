/*
 * Sits on a source object and mirrors it onto its destination counterpart in a TransposeSystem.
 * OnUpdate takes one parameter at a time and either copies local transform values, re-parents the
 * destination under the counterpart of the source's parent, or matches the layer. Enabling or
 * disabling the source toggles the destination, and destroying it removes the object from the
 * system. _Destination and _System must be set before any of this runs.
 */
using System;
using Sirenix.OdinInspector;
using SRF;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Systems.Transpose
{
	public sealed class TransposeLink : MonoBehaviour
	{
		[ShowInInspector]
		[HideInEditorMode]
		internal Transform _Destination;
		private Transform _Transform;
		private Transform _Parent;

		internal TransposeSystem _System;

		public Transform Destination => _Destination;

		/// <summary>
		/// Pins this object under _System.Source and the destination under Source's mapped
		/// counterpart, which must already be in _Mapping. Storing Source in _Parent makes
		/// UpdateParent treat the parent as unchanged.
		/// </summary>
		public void SetParentAsStatic()
		{
			_Parent = _System.Source;

			transform.SetParent(_System.Source);

			GameObject destinationParent = _System._Mapping[_Parent.gameObject];

			_Destination.SetParent(destinationParent.transform);
		}

		private void Awake() => _Transform = GetComponent<Transform>();

		private void OnEnable() => 	_Destination.gameObject.SetActive(true);
		private void OnDisable() => _Destination.gameObject.SetActive(false);

		private void OnDestroy() => _System.Remove(gameObject);

		internal void OnUpdate(TransposeDescriptor.Parameters parameter)
		{
			switch (parameter)
			{
				case TransposeDescriptor.Parameters.Position:
					UpdatePosition();
					break;
				case TransposeDescriptor.Parameters.Parent:
					UpdateParent();
					break;
				case TransposeDescriptor.Parameters.Layer:
					UpdateLayer();
					break;
				default:
					throw new ArgumentOutOfRangeException(nameof(parameter), parameter, null);
			}
		}

		private void UpdatePosition()
		{
			// The transform is looked up lazily in case this runs before Awake has cached it.
			if (_Transform == null) _Transform = GetComponent<Transform>();

			// Only local values are copied, so the destination matches in world space only while
			// both parents correspond. Each value is written only when it differs.
			Vector3 position = _Transform.localPosition;

			if (_Destination.localPosition != position) 
				_Destination.localPosition = position;

			Quaternion rotation = _Transform.localRotation;

			if (_Destination.localRotation != rotation)
				_Destination.localRotation = rotation;

			Vector3 scale = _Transform.localScale;

			if (_Destination.localScale != scale)
				_Destination.localScale = scale;
		}

		public void UpdateParent()
		{
			if (_Transform == null) _Transform = GetComponent<Transform>();

			// A null _Parent forces the first call through. The source must have a parent, because
			// parent.gameObject is read directly. An unmapped parent is added alone with
			// AddMode.Force, and the destination is re-parented with its world pose kept.
			if (_Parent == null || _Parent != _Transform.parent)
			{
				GameObject parent = _Transform.parent.gameObject;

				if (!_System._Mapping.ContainsKey(parent))
					_System.Add(parent.gameObject, TransposeSystem.HierarchyMode.Single, TransposeSystem.AddMode.Force);

				GameObject destinationParent = _System._Mapping[parent];

				_Destination.SetParent(destinationParent.transform, true);

				_Parent = parent.transform;
			}
		}

		private void UpdateLayer()
		{
			int layer = gameObject.layer;

			// Only the destination root's layer is compared, but a mismatch is applied to the
			// whole destination hierarchy.
			if (_Destination.gameObject.layer != layer)
				_Destination.gameObject.SetLayerRecursive(layer);
		}
	}
}
