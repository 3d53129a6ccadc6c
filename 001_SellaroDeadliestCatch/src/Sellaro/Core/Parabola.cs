/*
 * Builds a vertical parabola between two points whose arc length equals a requested length, for
 * things like sagging lines. Find solves for the curvature with Newton's method. Sample then maps
 * horizontal distance along the ground direction to a world point, and Trace walks the curve into
 * a point list. Height is measured from the begin point, since C is always 0 from Find.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Sellaro.Core
{
	public struct Parabola
	{
		public float A;
		public float B;
		public float C;
		
		private Vector3 _Begin;
		private Vector3 _End;
		
		/// <summary>
		/// t is horizontal distance in world units from _Begin toward _End. Since Evaluate(0) = 0
		/// and Evaluate(x0) = y0, Sample(x0) lands on _End.
		/// </summary>
		public Vector3 Sample(float t)
		{
			float height = Evaluate(t);
			
			Vector3 direction = _End - _Begin;
			direction.y = 0.0f;
			direction.Normalize();
			
			return _Begin + direction * t + Vector3.up * height;
		}
		
		public float Evaluate(float t)
		{
			return A * t * t + B * t + C;
		}
		
		/// <summary>
		/// Steps t by step and adds each sample, adding up chord lengths between samples, until the
		/// sum passes length. _End is then appended so the list always finishes on the end point.
		/// </summary>
		public void Trace(float length, float step, List<Vector3> result)
		{
			result.Clear();
			float t = 0.0f;
			float d = 0.0f;

			while (d <= length)
			{
				Vector3 a = Sample(t);
				Vector3 b = Sample(t + step);
				
				var segment = Vector3.Distance(a, b);
				d += segment;
				t += step;
				
				result.Add(a);
			}

			result.Add(_End);
		}
		
		public static Parabola Find(Vector3 p0, Vector3 p1, float length, int iterations = 100, float error = 0.0000001f)
		{
			float dx = p1.x - p0.x;
			float dz = p1.z - p0.z;

			// x0 is the horizontal span, y0 the rise. For example, p0 = (0,0,0) and p1 = (3,4,0)
			// give x0 = 3 and y0 = 4.
			float x0 = Mathf.Sqrt(dx * dx + dz * dz);
			float y0 = p1.y - p0.y;

			float a = Mathf.Abs(y0 / x0);
			if (a == 0.0f)
			{
				// Level points: a zero curvature would make the arc length 0/0, so start from 1/x0.
				a = 1.0f / x0;
			}

			int i = 0;
			for (; i < iterations; ++i)
			{
				// Newton step on s(a) - length = 0; the loop stops once the step is within error
				// or after the iteration limit.
				float dA = (s(a, x0, y0) - length) / ds(a, x0, y0);
				a -= dA;
				if (Mathf.Abs(dA) <= error)
				{
					break;
				}
			}

			var parabola = new Parabola
			{
				A = a,
				B = y0 / x0 - a * x0,
				C = 0.0f,
				_Begin = p0,
				_End = p1
			};
			
			return parabola;
		}

		private static float dI(float t)
		{
			return Mathf.Sqrt(1.0f + t * t);
		}
		
		/// <summary>
		/// Antiderivative of sqrt(1 + t²); the log term equals asinh(t).
		/// </summary>
		private static float I(float t)
		{
			float r = Mathf.Sqrt(1.0f + t * t);
			return 0.5f * (t * r + Mathf.Log(t + r));
		}
		
		/// <summary>
		/// Arc length of a*x² + b*x over [0, x0]. Substituting t = 2ax + b runs t from w = b to q =
		/// 2a*x0 + b and divides by 2a, which gives 0.5*(I(q) - I(w))/a.
		/// </summary>
		private static float s(float a, float x0, float y0)
		{
			float q = y0 / x0 + a * x0;
			float w = y0 / x0 - a * x0;
			return 0.5f * (I(q) - I(w)) / a;
		}

		/// <summary>
		/// Derivative of s with respect to a, by the quotient rule, with dq/da = x0 and dw/da =
		/// -x0.
		/// </summary>
		private static float ds(float a, float x0, float y0)
		{
			float q = y0 / x0 + a * x0;
			float w = y0 / x0 - a * x0;
			return 0.5f * (a * x0 * (dI(q) + dI(w)) + I(w) - I(q)) / (a * a);
		}
	}
}
