using System;

using com.ms.vjsharp.cor;

using com.renvonix.geometry;

namespace com.renvonix.dwg
{
	
	/// <summary>
	/// Builds a CircularArcUV from a DXF-style center, radius and start and end angles in radians.
	/// </summary>
	public sealed class CircularArcHelper
	{
		/// <summary>
		/// IMPORTANT: This library takes as input values that implicitly have the same units.
		/// It's up to the caller to determine the proper units to be used.
		///
		/// This takes the six parameters required by AutoCAD's DXF to create
		/// a circular arc, and constructs a CircularArcUV object.
		///
		/// </summary>
		[JavaFlags(17)]
		public System.Object create(double pt0x, double pt0y, double radius, double stang, double endang)
		{
			PointUV arccenter = new PointUV(pt0x, pt0y);
			PointUV arcstart = new PointUV(pt0x + radius * System.Math.Cos(stang), pt0y + radius * System.Math.Sin(stang));
			PointUV arcend = new PointUV(pt0x + radius * System.Math.Cos(endang), pt0y + radius * System.Math.Sin(endang));
			// The arc is always counter-clockwise from the start angle to the end angle.
			CircularArcUV retval = new CircularArcUV(arccenter, arcstart, arcend, true);
			// Degenerate arcs give null, so callers must handle a missing result.
			if (retval.isDegenerate())
			{
				return null;
			}
			return retval;
		}
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
