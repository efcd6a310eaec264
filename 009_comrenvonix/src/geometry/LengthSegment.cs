/*
 * Holds one mutable length, 0.0 when built without an argument; LinePattern sums the absolute
 * values of these lengths, and a negative one makes its getIsContinuous return false.
 */
using System;

namespace com.renvonix.geometry
{
	[Serializable]
	public class LengthSegment
	{
		public LengthSegment()
		{
		}

		public LengthSegment(System.Double length)
		{
			this.length = length;
		}

		public virtual System.Double getLength()
		{
			return length;
		}

		public virtual void setLength(System.Double length)
		{
			this.length = length;
		}


		public virtual Object MemberwiseClone()
		{
			base.MemberwiseClone();
			return base.MemberwiseClone();
		}


		public override System.String ToString()
		{
			return GetType().FullName + "@" + GetHashCode().ToString("x");
		}

		private System.Double length;
	}
}
