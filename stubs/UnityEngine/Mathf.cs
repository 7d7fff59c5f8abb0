// Stand-in for UnityEngine.Mathf (the Unity engine cannot be had here).
using System;

namespace UnityEngine {
	public static class Mathf {

		public const float PI = MathF.PI;

		public static float Max(float a, float b) {
			return MathF.Max(a, b);
		}

		public static float Abs(float f) {
			return MathF.Abs(f);
		}

		public static float Sin(float f) {
			return MathF.Sin(f);
		}

		public static float Clamp01(float f) {
			return MathF.Min(1f, MathF.Max(0f, f));
		}
	}
}
