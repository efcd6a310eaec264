/*
 * Builds a LineUV from two pairs of u, v coordinates and hands it back typed as object.
 */
using System;

using com.renvonix.dwg;
using com.renvonix.geometry;
using com.renvonix.engineering;

namespace com.renvonix.dwg
{
    //Helper class, used to simplify interaction
    //with com.renvonix.geometry.
    public sealed class LineHelper
	{
		public LineHelper()
		{
		}
		
		public object create(System.Double pt0x, System.Double pt0y,
							 System.Double pt1x, System.Double pt1y)
		{
			PointUV pt0 = new PointUV(pt0x, pt0y);
			PointUV pt1 = new PointUV(pt1x, pt1y);
			
			return new LineUV(pt0, pt1);
		}
    }
}
