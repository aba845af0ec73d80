using System;

namespace FreeKickMaster
{
	/// <summary>
	/// Conversions of set play values. A file unit of position is a tenth of a metre: x runs across the
	/// pitch from -34 m to 34 m, y from 0 m up to the goal line at 54 m. The 400x550 field panel shows
	/// that area with the goal line at the top, its 16x16 icons placed at 0..384 by 0..534. An angle
	/// unit is 1/256 of a turn.
	/// </summary>
	public class Util
	{
		const double HalfWidth = 34;
		const double Depth = 54;
		public const int FieldWidth = 384;
		public const int FieldHeight = 534;

		public static double FileToMeters(int value)
		{
			return value / 10.0;
		}

		public static int MetersToFile(double meters)
		{
			return (int)Math.Round(meters * 10);
		}

		public static double FileToAngle(int value)
		{
			return value * 360.0 / 256;
		}

		public static int FileToFieldX(int value)
		{
			return (int)Math.Round((FileToMeters(value) + HalfWidth) * FieldWidth / (2 * HalfWidth));
		}

		public static int FileToFieldY(int value)
		{
			return (int)Math.Round((Depth - FileToMeters(value)) * FieldHeight / Depth);
		}

		public static int FieldXToFile(int x)
		{
			return MetersToFile(x * 2 * HalfWidth / FieldWidth - HalfWidth);
		}

		public static int FieldYToFile(int y)
		{
			return MetersToFile(Depth - y * Depth / FieldHeight);
		}
	}
}
