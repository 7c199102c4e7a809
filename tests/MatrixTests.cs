/*
 * Compares Matrix4x4Helper's exact routines with MatrixUtility's table-based ones. The exact TRSS
 * and Multiply write every element, leaving identity outside the six 2D elements m00, m01, m03,
 * m10, m11 and m13. The fast TRSS and CopyMatrix leave those other elements as they were. Helper
 * builders give single-value, identity and counting-up affine fixtures, and With2D lets a test
 * compare just the non-2D elements.
 */
namespace EasyMotion2D.Tests
{
	using System.Reflection;
	using UnityEngine;
	using Xunit;

	public class MatrixTests
	{
		static Matrix4x4 Filled(float value)
		{
			// Boxed so that FieldInfo.SetValue changes this one object; on an unboxed struct each
			// call would change a copy.
			object mat = new Matrix4x4();
			foreach (FieldInfo field in typeof(Matrix4x4).GetFields())
				field.SetValue(mat, value);
			return (Matrix4x4)mat;
		}

		static Matrix4x4 Identity()
		{
			Matrix4x4 mat = Filled(0);
			mat.m00 = mat.m11 = mat.m22 = mat.m33 = 1;
			return mat;
		}

		// The 2D elements count up from first; the rest are identity.
		static Matrix4x4 Affine(float first)
		{
			Matrix4x4 mat = Identity();
			mat.m00 = first; mat.m01 = first + 1; mat.m03 = first + 2;
			mat.m10 = first + 3; mat.m11 = first + 4; mat.m13 = first + 5;
			return mat;
		}

		// rest, with the six 2D elements taken from from.
		static Matrix4x4 With2D(Matrix4x4 rest, Matrix4x4 from)
		{
			rest.m00 = from.m00; rest.m01 = from.m01; rest.m03 = from.m03;
			rest.m10 = from.m10; rest.m11 = from.m11; rest.m13 = from.m13;
			return rest;
		}

		/// <summary>
		/// Shared inputs: translation (5, 6), scale (2, 3) and shear (0.5, 0.25).
		/// </summary>
		Vector2 pos = new Vector2(5, 6);
		Vector2 scale = new Vector2(2, 3);
		Vector2 shear = new Vector2(0.5f, 0.25f);

		[Fact]
		public void IdentityOverwritesEveryElement()
		{
			Matrix4x4 mat = Filled(7);
			Matrix4x4Helper.Identity(ref mat);
			Assert.Equal(Identity(), mat);
		}

		[Fact]
		public void ExactTRSSRotatesScalesShearsAndTranslates()
		{
			Vector2 one = new Vector2(1, 1), none = new Vector2(0, 0);
			Matrix4x4 mat = Filled(7);
			// At 90 degrees with unit scale and no shear, the 2D part is the rotation [0, -1; 1,
			// 0] plus translation (5, 6). Every element started as 7, so all of them are
			// overwritten.
			Matrix4x4Helper.TRSS(ref mat, ref pos, 90, ref one, ref none);
			Assert.Equal(0f, mat.m00, 1e-6f);
			Assert.Equal(-1f, mat.m01);
			Assert.Equal(1f, mat.m10);
			Assert.Equal(0f, mat.m11, 1e-6f);
			Assert.Equal(Identity(), With2D(mat, Identity()));
			Assert.Equal(new[] { 5f, 6f }, new[] { mat.m03, mat.m13 });

			// With no rotation, the diagonal is the scale (2, 3) and the off-diagonal entries come
			// out as 1 and 0.75 from the shear.
			Matrix4x4Helper.TRSS(ref mat, ref pos, 0, ref scale, ref shear);
			Assert.Equal(new[] { 2f, 1f, 0.75f, 3f }, new[] { mat.m00, mat.m01, mat.m10, mat.m11 });
		}

		[Fact]
		public void ExactMultiplyComposesAndForcesZToIdentity()
		{
			Matrix4x4 lhs = Affine(2), rhs = Affine(1), product = Filled(7);
			// These z values in lhs must not reach the product; the last assert checks that its
			// non-2D part is identity.
			lhs.m22 = lhs.m32 = lhs.m02 = 9;
			Matrix4x4Helper.Multiply(ref lhs, ref rhs, ref product);
			// rhs takes (1, 10) to (24, 60), and lhs takes that to (232, 487).
			Assert.Equal(new Vector2(232, 487), MatrixUtility.MultiplyPoint(ref product, new Vector2(1, 10)));
			Assert.Equal(Identity(), With2D(product, Identity()));
		}

		[Fact]
		public void TableTRSSAgreesWithExactAndLeavesOtherElements()
		{
			Matrix4x4 exact = new Matrix4x4(), table = Filled(7), fromCosSin = Filled(7);
			Matrix4x4Helper.TRSS(ref exact, ref pos, 30, ref scale, ref shear);
			MatrixUtility.TRSS(ref table, ref pos, 30, ref scale, ref shear);
			// Four table steps of tolerance, wider than the sine tests allow, because the matrix
			// entries scale the table values.
			float step = 4 * Mathf.PI * 2 / 4096;
			Assert.Equal(exact.m00, table.m00, step);
			Assert.Equal(exact.m01, table.m01, step);
			Assert.Equal(exact.m10, table.m10, step);
			Assert.Equal(exact.m11, table.m11, step);
			Assert.Equal(new[] { 5f, 6f }, new[] { table.m03, table.m13 });
			// The 7s outside the six 2D elements survive the table-based TRSS.
			Assert.Equal(Filled(7), With2D(table, Filled(7)));

			float rad = Mathf.Deg2Rad * 30;
			// Fed the table's own cosine and sine of 30 degrees, the cos/sin overload must match
			// the degree overload exactly.
			MatrixUtility.TRSS(ref fromCosSin, ref pos, ref scale, ref shear, MathUtility.Cos(rad), MathUtility.Sin(rad));
			Assert.Equal(table, fromCosSin);
		}

		[Fact]
		public void FastMultiplyIntoLhsAndCopyTouchOnly2DElements()
		{
			Matrix4x4 lhs = Affine(2), rhs = Affine(1), expected = new Matrix4x4();
			Matrix4x4Helper.Multiply(ref lhs, ref rhs, ref expected);
			// The output here is lhs itself. The aliased product must still equal the exact one.
			// lhs is already identity outside the 2D elements, so the whole matrix compares equal.
			MatrixUtility.Mulitply(ref lhs, ref rhs, ref lhs);
			Assert.Equal(expected, lhs);

			Matrix4x4 target = Filled(7);
			MatrixUtility.CopyMatrix(ref rhs, ref target);
			// Only the six 2D elements are copied; the rest keep 7.
			Assert.Equal(With2D(Filled(7), rhs), target);
		}

		[Fact]
		public void PointTransforms()
		{
			Matrix4x4 mat = Affine(2);
			Vector2 point = new Vector2(1, 10), result = new Vector2();
			MatrixUtility.MultiplyPoint(ref mat, ref point, ref result);
			// (1, 10) goes to (2 + 30 + 4, 5 + 60 + 7) = (36, 72).
			Assert.Equal(new Vector2(36, 72), result);
			Assert.Equal(result, MatrixUtility.MultiplyPoint(ref mat, point));

			Vector3 point3 = new Vector3(1, 10, 9), result3 = new Vector3();
			MatrixUtility.MultiplyPoint3x4(ref mat, ref point3, ref result3);
			// z passes through unchanged as 9; the call with an extra argument sets z to 2
			// instead.
			Assert.Equal(new Vector3(36, 72, 9), result3);
			MatrixUtility.MultiplyPoint3x4(ref mat, ref point3, ref result3, 2);
			Assert.Equal(new Vector3(36, 72, 2), result3);
		}
	}
}
