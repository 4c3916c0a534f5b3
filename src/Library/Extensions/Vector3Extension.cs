/*
 * Vector3 counterparts of the Vector2 helpers: copy-and-set methods for chaining, a Clone, and a
 * Lerp that eases x, y and z independently with the given function.
 */
using UnityEngine;

namespace Library.Extensions
{
	public static class Vector3Extension
	{
		private static Vector3 tmp;

		/// <summary>
		/// Equivalent to plain assignment, since Vector3 is a value type.
		/// </summary>
		public static Vector3 Clone(this Vector3 vector3)
		{
			return new Vector3(vector3.x, vector3.y, vector3.z);
		}

		public static Vector3 SetX(this Vector3 vector3, float newX)
		{
			vector3.x = newX;
			return vector3;
		}

		public static Vector3 SetY(this Vector3 vector3, float newY)
		{
			vector3.y = newY;
			return vector3;
		}

		public static Vector3 SetZ(this Vector3 vector3, float newZ)
		{
			vector3.z = newZ;
			return vector3;
		}

		public static Vector3 SetXYZ(this Vector3 vector3, float newX, float newY, float newZ)
		{
			vector3.x = newX;
			vector3.y = newY;
			vector3.z = newZ;
			return vector3;
		}

		public static Vector3 Lerp(Vector3 start, Vector3 end, float alpha, EasingFunction.Function easingFunc)
		{
			alpha = Mathf.Clamp01(alpha);

			// Each axis calls easingFunc(start, end, alpha) separately, so the same curve shapes
			// every component.
			tmp.x = easingFunc(start.x, end.x, alpha);
			tmp.y = easingFunc(start.y, end.y, alpha);
			tmp.z = easingFunc(start.z, end.z, alpha);

			return tmp;
		}
	}
}
