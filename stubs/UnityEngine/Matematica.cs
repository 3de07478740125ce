// Stand-in for the Unity engine's vectors, rays and Mathf: only the members the scripts call.
using System;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float this[int eixo] { get { return eixo == 0 ? x : eixo == 1 ? y : z; } }
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit {
		public Vector3 point;
	}

	public static class Mathf {
		// True when the two differ by no more than float rounding of their size.
		public static bool Approximately(float a, float b) {
			return Math.Abs(a - b) <= 1e-6f * Math.Max(1f, Math.Max(Math.Abs(a), Math.Abs(b)));
		}
	}
}
