/*
 * Static math helpers. The trigonometric, root and power functions compute in double through
 * System.Math and narrow the result to float.
 */
using System;

namespace CALTAVIA
{
	/// <summary>
	/// Math helpers over int, long, float and double, as the game calls them.
	/// </summary>
	public static class FFMathf
	{
		/// <summary>
		/// Math.Abs throws OverflowException for int.MinValue, which has no positive int
		/// counterpart.
		/// </summary>
		public static int Abs(int value) { return Math.Abs(value); }
		public static float Abs(float value) { return Math.Abs(value); }
		public static double Abs(double value) { return Math.Abs(value); }

		public static int Min(int a, int b) { return a < b ? a : b; }
		public static long Min(long a, long b) { return a < b ? a : b; }
		/// <summary>
		/// With NaN the comparison is false and b is returned, so Min(NaN, 1) is 1 but Min(1, NaN)
		/// is NaN; Max behaves the same way.
		/// </summary>
		public static float Min(float a, float b) { return a < b ? a : b; }
		public static double Min(double a, double b) { return a < b ? a : b; }

		public static int Max(int a, int b) { return a > b ? a : b; }
		public static long Max(long a, long b) { return a > b ? a : b; }
		public static float Max(float a, float b) { return a > b ? a : b; }
		public static double Max(double a, double b) { return a > b ? a : b; }

		/// <summary>
		/// min is tested first. When min exceeds max, Clamp(1, 5, 3) gives 5 but Clamp(9, 5, 3)
		/// gives 3.
		/// </summary>
		public static int Clamp(int value, int min, int max) { return value < min ? min : value > max ? max : value; }
		public static long Clamp(long value, long min, long max) { return value < min ? min : value > max ? max : value; }
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static double Clamp(double value, double min, double max) { return value < min ? min : value > max ? max : value; }

		/// <summary>
		/// Ceiling rounds toward positive infinity: 1.2 gives 2 and -1.5 gives -1.
		/// </summary>
		public static int CeilToInt(float value) { return (int)Math.Ceiling(value); }
		public static int CeilToInt(double value) { return (int)Math.Ceiling(value); }
		public static long CeilToLong(double value) { return (long)Math.Ceiling(value); }

		/// <summary>
		/// a at t = 0, b at t = 1; t is clamped to [0, 1].
		/// </summary>
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp(t, 0f, 1f); }

		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
		public static float Asin(float f) { return (float)Math.Asin(f); }
		public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
		public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
		public static double Pow(double f, double p) { return Math.Pow(f, p); }
	}
}
