using System.Collections.Generic;
using UnityEngine;

namespace Sellaro.Core
{
	public static class HermiteCurve
	{
		/// <summary>
		/// Samples a cubic Hermite spline through the control points into result, which is cleared
		/// first. Interior tangents are half the difference of the two neighbouring points, and the
		/// end tangents use the chord p1 - p0. Fewer than two points give an empty result. Each
		/// segment adds pointCount samples, so n points give (n - 1) * pointCount samples.
		/// </summary>
		public static void Evaluate(List<Vector3> controlPoints, int pointCount, List<Vector3> result)
		{
			result.Clear();
			for (int i = 0; i < controlPoints.Count - 1; ++i)
			{
				Vector3 p0 = controlPoints[i + 0];
				Vector3 p1 = controlPoints[i + 1];
				
				Vector3 v0 = i > 0 
					? 0.5f * (p1 - controlPoints[i - 1]) 
					: p1 - p0;

				Vector3 v1 = i < controlPoints.Count - 2 
					? 0.5f * (controlPoints[i + 2] - p0) 
					: p1 - p0;

				float inverse = 1.0f / pointCount;
                    
				// The last segment steps by 1/(pointCount-1) so its final sample lands at s = 1 on
				// the last control point. For example, with pointCount 4, earlier segments sample
				// s = 0, .25, .5, .75, and the last samples 0, 1/3, 2/3, 1.
				if (i == controlPoints.Count - 2)
				{
					inverse = 1.0f / (pointCount - 1.0f);
				}

				for (int j = 0; j < pointCount; ++j)
				{
					float s = j * inverse;
                	float s2 = s * s;
                	float s3 = s * s * s;

                	float h00 = 2.0f * s3 - 3.0f * s2 + 1.0f;
                	float h10 = s3 - 2.0f * s2 + s;
                	float h01 = -2.0f * s3 + 3.0f * s2;
                	float h11 = s3 - s2;

					var point = h00 * p0 + h10 * v0 + h01 * p1 + h11 * v1;
					result.Add(point);
				}
			}
		}
	}
}
