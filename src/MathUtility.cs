/*
 * Approximates sine and cosine by table lookup instead of calling Mathf each time. The static
 * constructor fills two 4096-entry tables once, with each entry sampled at the middle of its slot.
 * It then overwrites the four quarter-turn slots with exact values. Each lookup scales the angle
 * to a slot index and masks it so the index wraps.
 */
namespace EasyMotion2D
{
	using UnityEngine;

	public class MathUtility
	{
		static int SIN_BITS = 12;
		/// <summary>
		/// 12 bits gives mask 0xFFF (4095) and 4096 entries; ANDing an index with it wraps any
		/// angle, negative ones included, into the table.
		/// </summary>
		static int SIN_MASK = ~(-1 << SIN_BITS);
		static int SIN_COUNT = SIN_MASK + 1;
		static float radFull = Mathf.PI * 2;
		static float degFull = 360f;
		static float radToIndex = SIN_COUNT / radFull;
		static float degToIndex = SIN_COUNT / degFull;
		static float[] sin_tbl = new float[SIN_COUNT];
		static float[] cos_tbl = new float[SIN_COUNT];

		static MathUtility()
		{
			for (int i = 0; i < SIN_COUNT; i++)
			{
				sin_tbl[i] = Mathf.Sin(((i + 0.5f) / SIN_COUNT) * radFull);
				cos_tbl[i] = Mathf.Cos(((i + 0.5f) / SIN_COUNT) * radFull);
			}

			// Steps of 90 land on slots 0, 1024, 2048 and 3072, so quarter turns return exact
			// values rather than mid-slot samples.
			for (int i = 0; i < degFull; i += 90)
			{
				float rad = Mathf.Deg2Rad * i;
				sin_tbl[(int)(i * degToIndex) & SIN_MASK] = Mathf.Sin(rad);
				cos_tbl[(int)(i * degToIndex) & SIN_MASK] = Mathf.Cos(rad);
			}
		}

		public static float Sin(float rad) { return sin_tbl[(int)(rad * radToIndex) & SIN_MASK]; }
		public static float Cos(float rad) { return cos_tbl[(int)(rad * radToIndex) & SIN_MASK]; }
		public static float SinDeg(float deg) { return sin_tbl[(int)(deg * degToIndex) & SIN_MASK]; }
		public static float CosDeg(float deg) { return cos_tbl[(int)(deg * degToIndex) & SIN_MASK]; }
	}
}
