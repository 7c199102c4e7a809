/*
 * Builds and multiplies Unity matrices used as 2D affine transforms, where only m00, m01, m10, m11
 * (linear part) and m03, m13 (translation) carry data. TRSS first resets the matrix to identity,
 * then writes rotation, scale, shear and position, with the angle in degrees. Multiply composes
 * two such matrices and forces every other entry back to identity values.
 */
namespace EasyMotion2D
{
	using UnityEngine;

	public class Matrix4x4Helper
	{
		public static void Identity(ref Matrix4x4 mat)
		{
			mat.m01 = mat.m02 = mat.m03 = 0;
			mat.m10 = mat.m12 = mat.m13 = 0;
			mat.m20 = mat.m21 = mat.m23 = 0;
			mat.m30 = mat.m31 = mat.m32 = 0;
			mat.m00 = mat.m11 = mat.m22 = mat.m33 = 1;
		}

		public static void TRSS(ref Matrix4x4 mat, ref Vector2 pos, float rotation, ref Vector2 scale, ref Vector2 shear)
		{
			Identity(ref mat);

			float rad = Mathf.Deg2Rad * rotation;
			float cos_theta = Mathf.Cos(rad);
			float cos_theta_prime = cos_theta;
			float sin_theta = Mathf.Sin(rad);
			float sin_theta_prime = -sin_theta;
			float xshear = scale.x * shear.x;
			float yshear = scale.y * shear.y;

			// Example: rotation 0, scale (2,3), shear (0,0) gives m00 2, m01 0, m10 0, m11 3, a
			// pure scale.
			mat.m00 = cos_theta * scale.x + sin_theta_prime * yshear;
			mat.m01 = cos_theta * xshear + sin_theta_prime * scale.y;
			mat.m10 = sin_theta * scale.x + cos_theta_prime * yshear;
			mat.m11 = sin_theta * xshear + cos_theta_prime * scale.y;

			mat.m03 = pos.x;
			mat.m13 = pos.y;
		}

		/// <summary>
		/// Result fields are written one by one while lhs and rhs are still being read, so result
		/// must not be the same variable as either input.
		/// </summary>
		public static void Multiply(ref Matrix4x4 lhs, ref Matrix4x4 rhs, ref Matrix4x4 result)
		{

			result.m00 = lhs.m00 * rhs.m00 + lhs.m01 * rhs.m10;
			result.m01 = lhs.m00 * rhs.m01 + lhs.m01 * rhs.m11;
			result.m02 = 0;
			result.m03 = lhs.m00 * rhs.m03 + lhs.m01 * rhs.m13 + lhs.m03 * rhs.m33;
			result.m10 = lhs.m10 * rhs.m00 + lhs.m11 * rhs.m10;
			result.m11 = lhs.m10 * rhs.m01 + lhs.m11 * rhs.m11;
			result.m12 = 0;
			result.m13 = lhs.m10 * rhs.m03 + lhs.m11 * rhs.m13 + lhs.m13 * rhs.m33;
			result.m20 = 0;
			result.m21 = 0;
			result.m22 = 1;
			result.m23 = 0;
			result.m30 = 0;
			result.m31 = 0;
			result.m32 = 0;
			result.m33 = 1;
		}
	}
}
