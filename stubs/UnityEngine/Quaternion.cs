// Stand-in for UnityEngine.Quaternion (the Unity engine cannot be had here).
namespace UnityEngine {
	public struct Quaternion {

		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity {
			get { return new Quaternion(0f, 0f, 0f, 1f); }
		}

		public static Quaternion AngleAxis(float angle, Vector3 axis) {
			float half = angle * Mathf.PI / 360f;
			float len = System.MathF.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
			float s = Mathf.Sin(half) / len;
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, System.MathF.Cos(half));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
	}
}
