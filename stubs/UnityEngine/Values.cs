// Stand-in for the Unity engine's value types and attributes (UnityEngine): vectors, colours,
// bounds, key codes, orientations, RequireComponent, Tooltip and WaitForSeconds.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3 (Vector2 v)
		{
			return new Vector3 (v.x, v.y, 0);
		}

		public static implicit operator Vector2 (Vector3 v)
		{
			return new Vector2 (v.x, v.y);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	/// <summary>
	/// An axis-aligned box; boxes that touch intersect.
	/// </summary>
	public struct Bounds
	{
		public Vector3 min, max;

		public Bounds (Vector3 center, Vector3 size)
		{
			// Negative sizes count as positive in this stub; Unity keeps half the size as given,
			// sign and all.
			Vector3 half = new Vector3 (Math.Abs (size.x) / 2, Math.Abs (size.y) / 2, Math.Abs (size.z) / 2);
			min = center - half;
			max = center + half;
		}

		public bool Intersects (Bounds other)
		{
			return min.x <= other.max.x && max.x >= other.min.x && min.y <= other.max.y && max.y >= other.min.y
				&& min.z <= other.max.z && max.z >= other.min.z;
		}
	}

	public enum KeyCode { Escape }

	public enum ScreenOrientation { Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight }

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;

		public RequireComponent (Type type)
		{
			this.type = type;
		}
	}

	public class TooltipAttribute : Attribute
	{
		/// <summary>
		/// This stub drops the text; Unity keeps it in a tooltip field.
		/// </summary>
		public TooltipAttribute (string tooltip)
		{
		}
	}

	/// <summary>
	/// Makes a coroutine wait this many seconds of scaled time.
	/// </summary>
	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}
}
