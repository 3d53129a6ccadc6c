/*
 * Draws a Hermite spline through a LineRenderer. Refresh gathers control points according to Mode,
 * evaluates them with HermiteCurve into _LinePoints, and copies the samples into the renderer. In
 * Vector3 mode the points come from the ControlPoints list and are redrawn only when a setter or
 * Refresh runs. In Transforms mode the transforms' world positions are re-read and redrawn on
 * every LateUpdate.
 */
using System;
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.Core
{
	public sealed class HermiteRenderer : MonoBehaviour
	{
		public enum ControlMode
		{
			Vector3,
			Transforms
		}
		
		[SerializeField, BoxGroup("Settings")] 
		private int _Divisions = 32;
		
		public ControlMode Mode
		{
			// The setter skips the redraw when the mode is unchanged, while Divisions and
			// ControlPoints always redraw.
			get => _Mode;
			set
			{
				if (_Mode == value)
				{
					return;
				}

				_Mode = value;
				Refresh();
			}
		}
		
		/// <summary>
		/// This value is passed to HermiteCurve.Evaluate as the number of samples for each segment.
		/// </summary>
		public int Divisions
		{
			get => _Divisions;
			set
			{
				_Divisions = value;
				Refresh();
			}
		}
		
		[ShowInInspector, ReadOnly, ShowIf(nameof(_Mode), ControlMode.Vector3), FoldoutGroup("Control")]
		private readonly List<Vector3> _LinePoints = new List<Vector3>();
		
		/// <summary>
		/// Measures the sampled polyline from the last Refresh, not the exact curve, so more
		/// divisions approach the true arc length.
		/// </summary>
		public float Length
		{
			get
			{
				float length = 0.0f;
				for (int i = 0; i < _LinePoints.Count - 1; ++i)
				{
					length += Vector3.Distance(_LinePoints[i], _LinePoints[i + 1]);
				}

				return length;
			}
		}
		
		[SerializeField, BoxGroup("References")] 
		private LineRenderer _LineRenderer;
		[SerializeField, BoxGroup("Settings")] 
		private ControlMode _Mode;
		
		[SerializeField, FoldoutGroup("Control"), ShowIf(nameof(_Mode), ControlMode.Transforms)] 
		private List<Transform> _ControlTransforms;

		public List<Vector3> ControlPoints
		{
			get => _ControlPoints;
			set
			{
				_ControlPoints = value;
				Refresh();
			}
		}
		
		private List<Vector3> _ControlPoints;
		
		/// <summary>
		/// Reused across refreshes so the per-frame Transforms mode only refills a list instead of
		/// allocating one.
		/// </summary>
		private List<Vector3> _TransformPoints;

		[Button]
		public void Refresh()
		{
			List<Vector3> points = null;
			switch (_Mode)
			{
				case ControlMode.Vector3:
					points = _ControlPoints;
					break;
				case ControlMode.Transforms:
					if (_TransformPoints == null)
					{
						_TransformPoints = new List<Vector3>();
					}
					_TransformPoints.Clear();
					for (int i = 0; i < _ControlTransforms.Count; ++i)
					{
						_TransformPoints.Add(_ControlTransforms[i].position);						
					}
					points = _TransformPoints;
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
			
			HermiteCurve.Evaluate(points, _Divisions, _LinePoints);
			
			_LineRenderer.positionCount = _LinePoints.Count;
			for (int i = 0; i < _LinePoints.Count; ++i)
			{
				_LineRenderer.SetPosition(i, _LinePoints[i]);
			}
		}

		/// <summary>
		/// Drops the control points and empties the renderer; _LinePoints keeps its samples, so
		/// Length still reports the old line.
		/// </summary>
		public void Clear()
		{
			_ControlPoints = null;
			_LineRenderer.positionCount = 0;
			_LineRenderer.SetPositions(Array.Empty<Vector3>());
		}

		private void LateUpdate()
		{
			switch (_Mode)
			{
				case ControlMode.Transforms:
					Refresh();
					break;
			}
		}
	}
}
