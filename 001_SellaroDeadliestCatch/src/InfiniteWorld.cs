/*
 * Keeps a floating origin for the world. It tracks which grid cell, of side Size, the point of
 * interest (POI) is in, and keeps the POI transform near the local origin. Each shift is announced
 * through OnTranslate so listeners can move their own objects. A global position is the local
 * position plus the cell index times Size on X and Z. FixedTick recentres once the POI has drifted
 * a whole cell, and TeleportPOI places it at a global position directly.
 */
using System;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;
using static UnityEngine.Mathf;
using Object = UnityEngine.Object;

namespace Sellaro.DeadliestCatch
{
	public sealed class InfiniteWorld : IFixedTickable
	{
		public EventHandler<TranslateEvent> OnTranslate;

		private readonly Settings _Settings;
		[ShowInInspector, ReadOnly]
		private int _XCell;
		[ShowInInspector, ReadOnly]
		private int _ZCell;
		[ShowInInspector, ReadOnly]
		private int _Size;
		[ShowInInspector, ReadOnly]
		public Vector3 GlobalPOIPosition => LocalToGlobal(_Settings.POITransform.position);
		[ShowInInspector]
		public Vector3 LocalPOIPosition => _Settings.POITransform.position;

		public Vector3 LocalToGlobal(Vector3 localPosition)
		{
			// Example: cell (2, -1), Size 1024 and local (10, 5, 20) give global (2058, 5, -1004).
			return localPosition + new Vector3(_XCell * _Size, 0f, _ZCell * _Size);
		}

		public Vector3 GlobalToLocal(Vector3 globalPosition)
		{
			return globalPosition - new Vector3(_XCell * _Size, 0f, _ZCell * _Size);
		}

		public void TeleportPOI(Vector3 worldPosition)
		{
			Vector3 oldGlobalPosition = GlobalPOIPosition;

			// The cast truncates toward zero, so global x values of -10 and 10 both fall in cell
			// 0.
			_XCell = (int)(worldPosition.x / _Size);
			_ZCell = (int)(worldPosition.z / _Size);
			// Keeps the POI's current height; only X and Z are rebased.
			_Settings.POITransform.position = new Vector3(worldPosition.x, _Settings.POITransform.position.y, worldPosition.z) -
				new Vector3(_XCell * _Size, 0f, _ZCell * _Size);

			var deltaX = (worldPosition.x - oldGlobalPosition.x);
			var deltaZ = (worldPosition.z - oldGlobalPosition.z);
			// No event is raised when the POI ends up at the same global spot.
			if (Approximately(deltaX, 0f) && Approximately(deltaZ, 0f))
			{
				return;
			}

			Translate(new Vector3(deltaX, 0f, deltaZ));
		}

		public void FixedTick()
		{
			var relativePosition = _Settings.POITransform.position;

			var previousXCell = _XCell;
			var previousZCell = _ZCell;
			// The cast applies to the position before the integer division. Example: local x 2100
			// with Size 1024 gives 2 cells, so the event carries 2048 and the POI is pulled back
			// to x 52.
			_XCell += (int) relativePosition.x / _Size;
			_ZCell += (int) relativePosition.z / _Size;

			var deltaCellX = _XCell - previousXCell;
			var deltaCellZ = _ZCell - previousZCell;
			if (deltaCellX == 0 && deltaCellZ == 0)
			{
				return;
			}

			var deltaX = deltaCellX * _Size;
			var deltaZ = deltaCellZ * _Size;
			Translate(new Vector3(deltaX, 0f, deltaZ));
			_Settings.POITransform.position -= new Vector3(deltaX, 0f, deltaZ);
		}

		internal InfiniteWorld(Settings settings)
		{
			_Settings = settings;
			_Size = _Settings.Size;
		}

		private void Translate(Vector3 position)
		{
			OnTranslate?.Invoke(this, new TranslateEvent(position));
		}

		public sealed class TranslateEvent : GameEventArgs
		{
			/// <summary>
			/// The shift along X and Z; Y is always 0.
			/// </summary>
			public Vector3 Offset { get; }

			public TranslateEvent(Vector3 offset)
			{
				Offset = offset;
			}
		}

		[Serializable]
		internal sealed class Settings
		{
			public Transform POITransform;
			public Transform WorldTransform;
			/// <summary>
			/// Cell side length in world units, copied into _Size once at construction. It must be
			/// non-zero, because FixedTick divides by it as an integer.
			/// </summary>
			public int Size = 1024;
		}
	}
}
