// Stand-in for Unity's engine (not the engine): the vectors, rotations, colours, rectangles, rays
// and planes that the game's scripts compute with.
using System;
using System.Globalization;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector2(Vector3 v) {
			return new Vector2(v.x, v.y);
		}

		public static float Distance(Vector2 a, Vector2 b) {
			return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }

		internal float magnitude { get { return (float)Math.Sqrt(Dot(this, this)); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		internal static float Dot(Vector3 a, Vector3 b) {
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		internal static Vector3 Cross(Vector3 a, Vector3 b) {
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public static float Distance(Vector3 a, Vector3 b) {
			return (a - b).magnitude;
		}

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 way = target - current;
			float distance = way.magnitude;
			return distance <= maxDistanceDelta || distance == 0 ? target : current + way * (maxDistanceDelta / distance);
		}

		/// <summary>
		/// Prints at most two decimals, with trailing zeros dropped, unlike Unity, whose Vector3
		/// prints a fixed number of decimals.
		/// </summary>
		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		// Degrees; turns about z, then x, then y.
		public static Quaternion Euler(float x, float y, float z) {
			return Axis(0, y, 0) * Axis(x, 0, 0) * Axis(0, 0, z);
		}

		static Quaternion Axis(float x, float y, float z) {
			float half = (x + y + z) * (float)Math.PI / 360;
			float s = (float)Math.Sin(half);
			return new Quaternion(x != 0 ? s : 0, y != 0 ? s : 0, z != 0 ? s : 0, (float)Math.Cos(half));
		}

		// Faces along forward with the world's up kept up; a zero vector gives identity.
		public static Quaternion LookRotation(Vector3 forward) {
			float length = forward.magnitude;
			if (length < 1e-6f) {
				return identity;
			}
			float pitch = -(float)Math.Asin(Math.Clamp(forward.y / length, -1, 1));
			float yaw = (float)Math.Atan2(forward.x, forward.z);
			return Euler(pitch * 180 / (float)Math.PI, yaw * 180 / (float)Math.PI, 0);
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) {
			t = Math.Clamp(t, 0, 1);
			float cos = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			float sign = cos < 0 ? -1 : 1;
			cos *= sign;
			float wa = 1 - t, wb = t * sign;
			if (cos < 0.9995f) {
				double angle = Math.Acos(cos);
				wa = (float)(Math.Sin(wa * angle) / Math.Sin(angle));
				wb = (float)(Math.Sin(t * angle) / Math.Sin(angle)) * sign;
			}
			Quaternion q = new Quaternion(wa * a.x + wb * b.x, wa * a.y + wb * b.y, wa * a.z + wb * b.z, wa * a.w + wb * b.w);
			float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v) {
			Vector3 axis = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(axis, v) * 2;
			return v + t * q.w + Vector3.Cross(axis, t);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color operator +(Color x, Color y) {
			return new Color(x.r + y.r, x.g + y.g, x.b + y.b, x.a + y.a);
		}

		public static Color operator -(Color x, Color y) {
			return new Color(x.r - y.r, x.g - y.g, x.b - y.b, x.a - y.a);
		}

		/// <summary>
		/// Prints a plain (r, g, b, a) with at most two decimals, unlike Unity, which prints RGBA(
		/// ) with three fixed decimals.
		/// </summary>
		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", r, g, b, a);
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) {
			this.origin = origin;
			// The direction is kept as given, unlike Unity, whose Ray normalizes it, so GetPoint
			// here scales with the direction's length.
			this.direction = direction;
		}

		public Vector3 GetPoint(float distance) {
			return origin + direction * distance;
		}
	}

	public struct Plane {
		Vector3 normal, point;

		public Plane(Vector3 inNormal, Vector3 inPoint) {
			normal = inNormal;
			point = inPoint;
		}

		// Where the ray meets the plane in front of its origin.
		public bool Raycast(Ray ray, out float enter) {
			float facing = Vector3.Dot(normal, ray.direction);
			enter = facing == 0 ? 0 : Vector3.Dot(normal, point - ray.origin) / facing;
			return facing != 0 && enter > 0;
		}
	}
}
