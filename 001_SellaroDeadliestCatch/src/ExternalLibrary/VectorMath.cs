/*
 * Rotates a vector about an axis by an angle in radians using the axis-angle rotation matrix. Each
 * matrix entry is built by its own helper from the shared one-minus-cosine, cosine and sine terms,
 * which are computed once per call.
 */
using UnityEngine;
 
namespace ExternalLibrary
{
    public static class VectorMath
    {
        public static Vector3 Rotate(Vector3 v, Vector3 axis, float angle)
        {
            Vector3 result = new Vector3();
			float tr = T(angle);
			float ccos = C(angle);
			float ssin = S(angle);

			// Each output component is one matrix row times v. The axis should be unit length, or
			// the result scales as well as rotates. Example: axis (0,0,1), angle π/2 and v (1,0,0)
			// give tr 1, cos 0 and sin 1, so x = A1 = 0, y = B1 = 1 and z = C1 = 0, which is
			// (0,1,0).
			result.x = A1(axis, tr, ccos) * v.x + A2(axis, tr, ssin) * v.y + A3(axis, tr, ssin) * v.z;
			result.y = B1(axis, tr, ssin) * v.x + B2(axis, tr, ccos) * v.y + B3(axis, tr, ssin) * v.z;
			result.z = C1(axis, tr, ssin) * v.x + C2(axis, tr, ssin) * v.y + C3(axis, tr, ccos) * v.z;
            
			return result;
        }

		/// <summary>
		/// One minus cosine weights the axis outer-product terms. It is zero at angle 0, where the
		/// matrix reduces to the identity.
		/// </summary>
		private static float T(float angle)
		{
			return 1.0f - Mathf.Cos(angle);
		}
		private static float C(float angle)
		{
			return Mathf.Cos(angle);
		}
		private static float S(float angle)
		{
			return Mathf.Sin(angle);
		}
		
		//A
		private static float A1(Vector3 axis, float tr, float cos)
		{
			return tr * axis.x * axis.x + cos;
		}

		private static float A2(Vector3 axis, float tr, float sin)
		{
			return tr * axis.x * axis.y - sin * axis.z;
		}

		private static float A3(Vector3 axis, float tr, float sin)
		{
			return tr * axis.x * axis.z + sin * axis.y;
		}
		//B
		private static float B1(Vector3 axis, float tr, float sin)
		{
			return tr * axis.x * axis.y + sin * axis.z;
		}

		private static float B2(Vector3 axis, float tr, float cos)
		{
			return tr * axis.y * axis.y + cos;
		}

		private static float B3(Vector3 axis, float tr, float sin)
		{
			return tr * axis.y * axis.z - sin * axis.x;
		}
		//C
		private static float C1(Vector3 axis, float tr, float sin)
		{
			return tr * axis.x * axis.z - sin * axis.y;
		}

		private static float C2(Vector3 axis, float tr, float sin)
		{
			return tr * axis.y * axis.z + sin * axis.x;
		}

		private static float C3(Vector3 axis, float tr, float cos)
		{
			return tr * axis.z * axis.z + cos;
		}
	}
}
