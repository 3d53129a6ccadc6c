/*
 * Keeps a snapshot of the local position, rotation and scale of every transform under an assigned
 * root, leaving out the root itself. The Odin inspector button runs Process to refill the
 * serialized list, and TransformsData hands out a fresh copy of that list.
 */
using UnityEngine;
using System.Collections.Generic;
using Sirenix.OdinInspector;

namespace Sellaro.DeadliestCatch.Systems
{
	[CreateAssetMenu(fileName = "Transforms Holder", menuName = "Deadliest Catch/Systems/Transforms Holder")]
	public sealed class TransformsHolder : ScriptableObject
	{
		[SerializeField] private Transform _Transforms;

		[SerializeField] private List<TransformData> _TransformsData;

		/// <summary>
		/// Returns a new list on each call. TransformData is a struct, so callers can change the
		/// copy without touching the stored data.
		/// </summary>
		public List<TransformData> TransformsData => new List<TransformData>(_TransformsData);

		[Button] //Should not be called anywhere
		private void Process()
		{
			_TransformsData.Clear();

			Transform[] transforms = _Transforms.GetComponentsInChildren<Transform>();

			foreach(Transform transform in transforms)
			{
				TransformData transformData = new TransformData
				{
					Position = transform.localPosition,
					Rotation = transform.localRotation,
					Scale = transform.localScale
				};

				_TransformsData.Add(transformData);
			}

			// GetComponentsInChildren puts the root's own Transform at index 0, so removing that
			// entry leaves only the descendants.
			_TransformsData.RemoveAt(0);
		}

		[System.Serializable]
		public struct TransformData
		{
			public Vector3 Position;
			public Quaternion Rotation;
			public Vector3 Scale;
		}
	}
}
