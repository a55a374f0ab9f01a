/*
 * Extension helpers that replace a colour's alpha, checking its range on a 0–1 or 0–255 scale, and
 * truncate floats to a number of decimal places.
 */
using UnityEngine;
using System;

namespace Sakura
{
	namespace Core
	{
		public static class ColorExtension
		{
			public static Color
				GetColorWithNewAlpha(this Color color, float alpha)
			{
				// An out-of-range alpha logs an error and returns white, not the input colour.
				if (alpha < 0f || alpha > 1f)
				{
					Debug.LogError("SpriteExtension - GetSameColorWithDifferentAlpha - Attempted to get a color with new alpha with an invalid alpha value: \"" + alpha + "\" value should be between 0f and 1f (both inclusive).");

					return Color.white;
				}
				return new Color(color.r, color.g, color.b, alpha);
			}

			public static Color
				GetColorWithNewAlpha(this Color color, int alpha)
			{
				if (alpha < 0 || alpha > 255)
				{
					Debug.LogError("SpriteExtension - GetSameColorWithDifferentAlpha - Attempted to get a color with new alpha with an invalid alpha value: \"" + alpha + "\" value should be between 0 and 255 (both inclusive).");

					return Color.white;
				}
				// A byte-scale alpha is mapped to 0–1, so 128 gives about 0.502.
				return new Color(color.r, color.g, color.b, alpha / 255f);
			}
		}

		public static class FloatExtension
		{
			public static float Truncate(this float value, int digits)
			{
				// The value is scaled by 10^digits, truncated toward zero and scaled back: 3.14159
				// with 2 digits gives 314.159, then 314, then about 3.14, and -1.239 gives -1.23.
				double mult = Math.Pow(10.0, digits);
				return (float)(Math.Truncate(mult * value) / mult);
			}
		}
	}
}
