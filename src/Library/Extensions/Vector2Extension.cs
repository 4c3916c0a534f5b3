/*
 * Chainable Vector2 setters and a per-axis eased interpolation.
 */
using UnityEngine;

namespace Library.Extensions
{
	public static class Vector2Extension
	{
		private static Vector2 tmp;

		/// <summary>
		/// Vector2 is a struct passed by value, so these setters change a copy; assign the result
		/// back, e.g. v = v.SetX(3).
		/// </summary>
		public static Vector2 SetX(this Vector2 vector2, float newX)
		{
			vector2.x = newX;
			return vector2;
		}

		public static Vector2 SetY(this Vector2 vector2, float newY)
		{
			vector2.y = newY;
			return vector2;
		}

		public static Vector2 SetXY(this Vector2 vector2, float newX, float newY)
		{
			vector2.x = newX;
			vector2.y = newY;
			return vector2;
		}

		public static Vector2 Lerp(Vector2 start, Vector2 end, float alpha, EasingFunction.Function easingFunc)
		{
			// Alpha outside 0..1 is clamped, so 1.3 behaves as 1 and -0.2 as 0.
			alpha = Mathf.Clamp01(alpha);

			tmp.x = easingFunc(start.x, end.x, alpha);
			tmp.y = easingFunc(start.y, end.y, alpha);

			return tmp;
		}
	}
}
