using System;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Xml.Serialization;
using Prirodor.API.Export;

namespace Prirodor.API.Analysis
{
	/// <summary>
	/// Represents the position in stream.
	/// </summary>
	public class StreamPosition : IExportable
	{
		/// <summary>
		/// Gets the empty stream position.
		/// </summary>
		public static readonly StreamPosition Empty = new StreamPosition();

		#region Public properties

		/// <summary>
		/// Gets the position.
		/// </summary>
		[XmlAttribute("position")]
		[Display(Name = "StreamPosition_Position", ResourceType = typeof(ApiResources))]
		[ExportProperty]
		public int Position { get; set; }

		/// <summary>
		/// Gets the length.
		/// </summary>
		[XmlAttribute("length")]
		[Display(Name = "StreamPosition_Length", ResourceType = typeof(ApiResources))]
		[ExportProperty]
		public int Length { get; set; }

		/// <summary>
		/// Gets a value indicating whether the position is empty.
		/// </summary>
		[XmlIgnore]
		public bool IsEmpty
		{
			// This depends only on the values, so any instance at (0, 0) counts as empty, not just
			// Empty.
			get { return (Position == 0) && (Length == 0); }
		}

		/// <summary>
		/// Gets the end position.
		/// </summary>
		[XmlIgnore]
		public int EndPosition
		{
			// No overflow check: a Position and Length near int.MaxValue wrap around to a negative
			// value.
			get { return this.Position + this.Length; }
		}

		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="StreamPosition"/> class.
		/// </summary>
		public StreamPosition()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="StreamPosition"/> class.
		/// </summary>
		/// <param name="position">The position.</param>
		/// <param name="length">The length.</param>
		public StreamPosition(int position, int length)
		{
			if (position < 0)
			{
				throw new ArgumentOutOfRangeException("position");
			}
			
			if (length < 0)
			{
				throw new ArgumentOutOfRangeException("length");
			}

			this.Position = position;
			this.Length = length;
		}

		/// <summary>
		/// Determines whether the specified position is between <see cref="Position"/> and <see cref="EndPosition"/>.
		/// </summary>
		/// <param name="streamPosition">Stream position.</param>
		/// <returns>true - when specified position is between <see cref="Position"/> and <see cref="EndPosition"/>.</returns>
		public bool Contains(int streamPosition)
		{
			// Both ends are inclusive, so position 5 with length 3 contains 5 through 8, one past
			// the last character.
			return (streamPosition >= this.Position) && (streamPosition <= this.EndPosition);
		}

		/// <summary>Gets a substring from the specified text.</summary>
		/// <param name="text">The text.</param>
		/// <returns>The substring.</returns>
		public string GetSubstring(string text)
		{
			// An empty span or one that runs past the text gives an empty string; a position of 0
			// with length 0 is also treated as empty.
			if (string.IsNullOrEmpty(text) || this.IsEmpty || this.EndPosition > text.Length)
			{
				return string.Empty;
			}

			return text.Substring(this.Position, this.Length);
		}

		/// <summary>Gets a new <see cref="StreamPosition"/> with offset value.</summary>
		/// <param name="offset">The offset value.</param>
		/// <returns>New <see cref="StreamPosition"/> instance.</returns>
		public StreamPosition Offset(int offset)
		{
			// Goes through the checking constructor, so a negative offset that moves the start
			// below zero throws ArgumentOutOfRangeException.
			return new StreamPosition(this.Position + offset, this.Length);
		}

		/// <summary>Indicates whether the current object is equal to another object.</summary>
		/// <param name="obj">An object to compare with this object.</param>
		/// <returns>true, if instances are equal; otherwise false.</returns>
		public override bool Equals(object obj)
		{
			// Exact type match, so a subclass instance never equals a base StreamPosition.
			if ((obj == null) || (this.GetType() != obj.GetType()))
			{
				return false;
			}

			var other = (StreamPosition)obj;
			return (this.Position == other.Position) && (this.Length == other.Length);
		}

		/// <summary>Serves as a hash function for <see cref="StreamPosition"/> instance.</summary>
		/// <returns>Hash value.</returns>
		public override int GetHashCode()
		{
			// XOR is symmetric, so (2, 5) and (5, 2) share a hash code; Equals still tells them
			// apart.
			return this.Position ^ this.Length;
		}

		/// <summary>Returns a string that represents the current <see cref="StreamPosition"/> instance.</summary>
		/// <returns>String representation of the instance.</returns>
		public override string ToString()
		{
			// Only the position is shown; the length is left out.
			return this.Position.ToString(CultureInfo.InvariantCulture);
		}
	}
}
