/*
 * Tests sine and cosine read from a 4096-step table. Quarter turns come out exact, other angles
 * land within one step, negative angles wrap, and a tiny negative angle reads bin zero.
 */
namespace EasyMotion2D.Tests
{
	using System;
	using UnityEngine;
	using Xunit;

	public class MathUtilityTests
	{
		[Fact]
		public void QuarterTurnsAreExactOtherAnglesWithinOneTableStep()
		{
			Assert.Equal(1f, MathUtility.Sin(Mathf.PI / 2));
			Assert.Equal(-1f, MathUtility.CosDeg(180));
			Assert.Equal(-1f, MathUtility.SinDeg(270));

			double step = Math.PI * 2 / 4096;
			Assert.Equal(Math.Sin(1), MathUtility.Sin(1), step);
			Assert.Equal(Math.Cos(1), MathUtility.Cos(1), step);
			Assert.Equal(Math.Sin(Math.PI / 6), MathUtility.SinDeg(30), step);
		}

		[Fact]
		public void NegativeAnglesWrapAndTinyOnesFallInBinZero()
		{
			Assert.Equal(-1f, MathUtility.Sin(-Mathf.PI / 2));
			Assert.Equal(0f, MathUtility.Sin(-0.0001f));
		}
	}
}
