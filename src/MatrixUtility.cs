/*
 * Provides 2D affine helpers that read and write only the six entries m00, m01, m03, m10, m11 and
 * m13 of a Matrix4x4. The other entries are never touched, so the caller must already have set
 * them, for example to identity. The TRSS overloads fill a matrix from position, rotation, scale
 * and shear. Mulitply composes two matrices, CopyMatrix copies them, and the MultiplyPoint
 * overloads transform points with the result.
 */
namespace EasyMotion2D
{
	using UnityEngine;

	public class MatrixUtility
	{
		/// <summary>
		/// Unlike Matrix4x4Helper.TRSS, this one neither resets the matrix nor calls Mathf; it uses
		/// the MathUtility tables, so the angle is quantized to 1/4096 of a turn.
		/// </summary>
		public static void TRSS(ref Matrix4x4 mat, ref Vector2 pos, float rotation, ref Vector2 scale, ref Vector2 shear)
		{
			float rad = Mathf.Deg2Rad * rotation;
			float cos_theta = MathUtility.Cos(rad);
			float cos_theta_prime = cos_theta;
			float sin_theta = MathUtility.Sin(rad);
			float sin_theta_prime = -sin_theta;
			float xshear = scale.x * shear.x;
			float yshear = scale.y * shear.y;

			mat.m00 = cos_theta * scale.x + sin_theta_prime * yshear;
			mat.m01 = cos_theta * xshear + sin_theta_prime * scale.y;
			mat.m10 = sin_theta * scale.x + cos_theta_prime * yshear;
			mat.m11 = sin_theta * xshear + cos_theta_prime * scale.y;

			mat.m03 = pos.x;
			mat.m13 = pos.y;
		}

		/// <summary>
		/// Takes cosine and sine directly, so a caller holding them skips the lookup. Example: cos
		/// 0, sin 1, scale (1,1), shear (0,0) gives m00 0, m01 -1, m10 1, m11 0, which maps (1,0)
		/// to (0,1).
		/// </summary>
		public static void TRSS(ref Matrix4x4 mat, ref Vector2 pos, ref Vector2 scale, ref Vector2 shear, float cos_theta, float sin_theta)
		{
			float cos_theta_prime = cos_theta;
			float sin_theta_prime = -sin_theta;
			float xshear = scale.x * shear.x;
			float yshear = scale.y * shear.y;

			mat.m00 = cos_theta * scale.x + sin_theta_prime * yshear;
			mat.m01 = cos_theta * xshear + sin_theta_prime * scale.y;
			mat.m10 = sin_theta * scale.x + cos_theta_prime * yshear;
			mat.m11 = sin_theta * xshear + cos_theta_prime * scale.y;

			mat.m03 = pos.x;
			mat.m13 = pos.y;
		}

		public static void Mulitply(ref Matrix4x4 lhs, ref Matrix4x4 rhs, ref Matrix4x4 result)
		{
			// All six values go into locals before any write, so result may be the same variable
			// as lhs or rhs. lhs.m03 and lhs.m13 are added as they are, which treats rhs's bottom
			// row as 0 0 0 1.
			float m00 = (lhs.m00 * rhs.m00 + lhs.m01 * rhs.m10);
			float m01 = (lhs.m00 * rhs.m01 + lhs.m01 * rhs.m11);
			float m03 = (lhs.m00 * rhs.m03 + lhs.m01 * rhs.m13 + lhs.m03);
			float m10 = (lhs.m10 * rhs.m00 + lhs.m11 * rhs.m10);
			float m11 = (lhs.m10 * rhs.m01 + lhs.m11 * rhs.m11);
			float m13 = (lhs.m10 * rhs.m03 + lhs.m11 * rhs.m13 + lhs.m13);
			result.m00 = m00;
			result.m01 = m01;
			result.m03 = m03;
			result.m10 = m10;
			result.m11 = m11;
			result.m13 = m13;
		}

		public static void CopyMatrix(ref Matrix4x4 source, ref Matrix4x4 target)
		{
			target.m00 = source.m00;
			target.m01 = source.m01;
			target.m03 = source.m03;
			target.m10 = source.m10;
			target.m11 = source.m11;
			target.m13 = source.m13;
		}

		//2d Matrix Mult 
		public static Vector2 MultiplyPoint(ref Matrix4x4 mat, Vector2 v)
		{
			// Example: a pure translation with m03 5 and m13 -2 maps (1,1) to (6,-1).
			return new Vector2
			{
				x = mat.m00 * v.x + mat.m01 * v.y + mat.m03,
				y = mat.m10 * v.x + mat.m11 * v.y + mat.m13
			};
		}

		public static void MultiplyPoint(ref Matrix4x4 mat, ref Vector2 v, ref Vector2 result)
		{
			result.x = mat.m00 * v.x + mat.m01 * v.y + mat.m03;
			result.y = mat.m10 * v.x + mat.m11 * v.y + mat.m13;
		}

		/// <summary>
		/// z passes through from the input; the overload below writes the given z instead.
		/// </summary>
		public static void MultiplyPoint3x4(ref Matrix4x4 mat, ref Vector3 v, ref Vector3 result)
		{
			result.x = mat.m00 * v.x + mat.m01 * v.y + mat.m03;
			result.y = mat.m10 * v.x + mat.m11 * v.y + mat.m13;
			result.z = v.z;
		}
		public static void MultiplyPoint3x4(ref Matrix4x4 mat, ref Vector3 v, ref Vector3 result, float z)
		{
			result.x = mat.m00 * v.x + mat.m01 * v.y + mat.m03;
			result.y = mat.m10 * v.x + mat.m11 * v.y + mat.m13;
			result.z = z;
		}
	}
}
