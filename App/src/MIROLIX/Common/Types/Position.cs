using System;

namespace MIROLIX.Common.Types
{
	/// <summary>
	/// A Position wraps a short position value.
	/// </summary>
	public struct Position
	{
		private short mPosition;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="value">Position value.</param>
		public Position(short value)
		{
			mPosition = value;
		}

		/// <summary>
		/// Converts Position to a human-readable string.
		/// </summary>
		/// <returns>Position string value.</returns>
		public override String ToString()
		{
			// Zero shows as "-", so it reads as no position rather than as a number.
			if (mPosition == 0)
				return "-";
			else
				return mPosition.ToString();
		}

		/// <summary>
		/// Checks if 2 Positions are equal.
		/// </summary>
		/// <param name="obj">Object to compare to.</param>
		/// <returns>If Positions are equal.</returns>
		public override bool Equals(object obj)
		{
			if (obj is Position)
				return mPosition == ((Position)obj).mPosition;
			// A boxed short with the same value compares equal; a boxed int or other type never
			// does, because Int16.Equals needs a short.
			return (mPosition.Equals(obj));
		}

		/// <summary>
		/// Returns a Position representing a given value.
		/// </summary>
		/// <param name="value">String value.</param>
		/// <returns>Position object.</returns>
		public static Position Parse(string value)
		{
            // Throws on text that is not a whole number or is outside the short range, -32768 to
            // 32767.
            return new Position(Int16.Parse(value));
		}

		/// <summary>
		/// Returns a short number represent the Position.
		/// </summary>
		/// <param name="p">Position to convert.</param>
		/// <returns>mPosition short value.</returns>
		public static explicit operator short (Position p)
		{
			return p.mPosition;
		}

		/// <summary>
		/// Returns an int value representing the Position.
		/// </summary>
		/// <param name="p">Position to convert.</param>
		/// <returns>mPosition int value.</returns>
		public static explicit operator int (Position p)
		{
			return p.mPosition;
		}

		/// <summary>
		/// Returns a ushort value representing the Position.
		/// </summary>
		/// <param name="p">Position to convert.</param>
		/// <returns>mPosition ushort value.</returns>
		public static explicit operator ushort (Position p)
		{
			// Negative positions wrap rather than throw when unchecked, for example -1 becomes
			// 65535.
			return (ushort)p.mPosition;
		}

		/// <summary>
		/// Returns a uint value representing the Position.
		/// </summary>
		/// <param name="p">Position to convert.</param>
		/// <returns>mPosition uint value.</returns>
		public static explicit operator uint (Position p)
		{
			// Negative positions wrap through sign extension, for example -1 becomes 4294967295.
			return (uint)p.mPosition;
		}

		public static int ToInt32(Position p)
		{
			return (int)p;
		}

		/// <summary>
		/// Converts the given value to a position.
		/// </summary>
		/// <param name="p">Value to conver to position.</param>
		/// <returns>Converted Position.</returns>
		public static Position FromShort(short p)
		{
			return new Position(p);
		}

		/// <summary>
		/// Returns if two Positions are equal.
		/// </summary>
		/// <param name="p1">Position 1</param>
		/// <param name="p2">Position 2</param>
		/// <returns>If Positions are equal.</returns>
		public static bool AreEqual(Position p1, Position p2)
		{
			return p1.mPosition == p2.mPosition;
		}

		/// <summary>
		/// Returns if the first Position is different from the second.
		/// </summary>
		/// <param name="p1">Position 1</param>
		/// <param name="p2">Position 2</param>
		/// <returns>If the Positions are different.</returns>
		public static bool AreNotEqual(Position p1, Position p2)
		{
			return p1.mPosition != p2.mPosition;
		}

		/// <summary>
		/// Checks if this position value is equal to 0.
		/// </summary>
		/// <returns>If this is equal to 0.</returns>
		public bool IsZero
		{
			get
			{
				return mPosition == 0;
			}
		}

		/// <summary>
		/// Compares this Position with another Position.
		/// </summary>
		/// <param name="value">Position to compare to.</param>
		/// <returns>The result of comparing the position values.</returns>
		public int CompareTo(Object value) 
		{
			// A null value throws a NullReferenceException here instead of the ArgumentException;
			// ordering follows the signed short value.
			if (value.GetType() != typeof(Position))
				throw new ArgumentException("value must be of type Position", "value");

			Position target = (Position)value;
			return this.mPosition.CompareTo(target.mPosition);
		}

		/// <summary>
		/// Returns the hash code of the position value.
		/// </summary>
		/// <returns>The hash code.</returns>
		public override int GetHashCode()
		{
			return mPosition.GetHashCode();
		}
	}
}
