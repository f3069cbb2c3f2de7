// Stand-in for the engine's value types and maths.
using System;

namespace UnityEngine {
	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b) : this(r, g, b, 1) { }
		public Color(float r, float g, float b, float a) {
			this.r = r; this.g = g; this.b = b; this.a = a;
		}
		/// <summary>
		/// Compares exactly, unlike Unity, where colours that differ by a tiny amount still compare
		/// equal.
		/// </summary>
		public static bool operator ==(Color x, Color y) {
			return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a;
		}
		public static bool operator !=(Color x, Color y) { return !(x == y); }
		public override bool Equals(object o) { return o is Color && this == (Color)o; }
		public override int GetHashCode() { return r.GetHashCode() ^ g.GetHashCode() ^ b.GetHashCode() ^ a.GetHashCode(); }
	}
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
	}
	public struct Quaternion {
		public static Quaternion identity { get { return new Quaternion(); } }
	}
	public struct Ray { }
	public struct RaycastHit {
		public Collider collider;
	}

	public static class Mathf {
		public static float PingPong(float t, float length) {
			return length - Math.Abs(t % (2 * length) - length);
		}
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Sign(float f) { return f >= 0 ? 1 : -1; }
	}
}
