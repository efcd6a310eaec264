/*
 * Builds a rounded-rectangle profile as UV lines and circular arcs centered on the origin, sized
 * by width, height and corner-radius parameters. validateProfile rejects radii below 0.1 and radii
 * that reach half the width or half the height. The outline is left open on the right side across
 * a gap of seam width around V = 0, so the right edge is emitted as an upper and a lower segment.
 * Figures go counterclockwise from the upper right edge, and each corner arc is added only when
 * the radius is positive, right after the edge that follows its corner.
 */
using System;

using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

using com.fenvovio.jgl;
using com.renvonix.acis;
using com.renvonix.design.ops;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;

using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.design.server
{
	/// <summary>
	/// Summary description for RectangleProfileProducer.
	/// </summary>
	[Serializable]
	[JavaInterfaces(
		 "1;com/renvonix/design/IRectangleProfileProducer;")]
	public class RectangleProfileProducer : OffsetAngleProfileProducer, 
		IRectangleProfileProducer
	{
		private IDoubleParameter width;
		
		private IDoubleParameter height;
		
		private IDoubleParameter roundRadius;

		
		/// <summary>
		/// Width of the gap on the right edge; it may be null, in which case getSeamWidthValue uses
		/// 0.0003.
		/// </summary>
		private IDoubleParameter seamWidth;
		
		public RectangleProfileProducer(OperationTargetProxy basePlaneProxy, IDoubleParameter offset, IDoubleParameter centerOffsetU, IDoubleParameter centerOffsetV, IAngleParameter angle, IDoubleParameter width, IDoubleParameter height, IDoubleParameter roundRadius, IDoubleParameter seamWidth) : base(basePlaneProxy, offset, centerOffsetU, centerOffsetV, angle)
		{
			this.width = width;
			this.height = height;
			this.roundRadius = roundRadius;
			this.seamWidth = seamWidth;
		}
		public override void validateProfile()
		{
			double cornerRound = this.roundRadius.getDoubleValue();
			// Example: width 10 and height 6 allow radii from 0.1 up to, but not including, 3,
			// because half the height is 3.
			if ((cornerRound < 0.1))
			{
				throw new ACISException(new java.lang.Exception(LString.getLocalizedString("LF_RADIS_LESS_THAN_MINIMUM")));
			}
			if (((cornerRound >= this.width.getDoubleValue() / 2) || (cornerRound >= this.height.getDoubleValue() / 2)))
			{
				throw new ACISException(new java.lang.Exception(LString.getLocalizedString("LF_CORNER_ROUND_BIG")));
			}
		}
		
		public virtual IDoubleParameter getRectangleWidth()
		{
			return this.width;
		}
		
		public virtual IDoubleParameter getRectangleHeight()
		{
			return this.height;
		}
		
		public virtual IDoubleParameter getRoundRadius()
		{
			return this.roundRadius;
		}
		
		public virtual IDoubleParameter getSeamWidth()
		{
			return this.seamWidth;
		}
		public virtual double getSeamWidthValue()
		{
			double ret;
			if ((this.seamWidth == null)) {
				ret = 0.0003;
			} else {
				ret = this.seamWidth.getDoubleValue();
			}
			return ret;
		}
		[JavaFlags(4)]
		public override Sequence generateProfileFigures(PlaneXYZ profilePlane)
		{
			Sequence v = new Array();

			PointUV center = new PointUV(0.0, 0.0);
			
			double w = this.width.getDoubleValue();
			double h = this.height.getDoubleValue();
			// Lengths of the straight edges once both corner radii are removed. Example: w 10, h
			// 6, r 1 gives cw 8 and ch 4.
			double cw = w - 2 * this.roundRadius.getDoubleValue();
			double ch = h - 2 * this.roundRadius.getDoubleValue();
			
			double seam = this.getSeamWidthValue();

			double r = this.roundRadius.getDoubleValue();
			
			// right side
			PointUV rt = center.add(new PointUV( w/2, seam/2));
			// With the example numbers, the upper right edge runs from (5, seam/2) up to (5, 2),
			// where the top-right arc begins.
			PointUV rb = center.add(new PointUV( w/2, ch/2));
			LineUV r_line = new LineUV(rt, rb);
			v.add(r_line);
			
			// top
			PointUV tc = center.add(new PointUV(  cw/2,  h/2));
			PointUV tl = center.add(new PointUV( -cw/2,  h/2));
			LineUV t_line = new LineUV(tc, tl);
			v.add(t_line);
			
			// round
			if (r > 0)
			{
				PointUV round = center.add(new PointUV(cw/2,ch/2));
				// Arc centered at (cw/2, ch/2); in the example it runs from (5, 2) to (4, 3),
				// joining the right edge to the top edge.
				CircularArcUV rt_arc = new CircularArcUV(round, rb, tc);

				v.add(rt_arc);
			}

			// left side
			PointUV lt = center.add(new PointUV( -w/2, ch/2));
			PointUV lb = center.add(new PointUV( -w/2, -ch/2));
			LineUV l_line = new LineUV(lt, lb);
			v.add(l_line);

			// round
			if (r > 0)
			{
				PointUV round = center.add(new PointUV(-cw/2,ch/2));
				CircularArcUV r_arc = new CircularArcUV(round, tl, lt);
				v.add(r_arc);
			}
			
			// bottom
			PointUV lc = center.add(new PointUV( -cw/2, -h/2));
			PointUV rc = center.add(new PointUV(  cw/2,    -h/2));
			LineUV b_line = new LineUV(lc, rc);
			v.add(b_line);

			// round
			if (r > 0)
			{
				PointUV round = center.add(new PointUV(-cw/2,-ch/2));
				CircularArcUV l_arc = new CircularArcUV(round, lb, lc);
				v.add(l_arc);
			}
			
			// right bottom
			PointUV rb2 = center.add(new PointUV(  w/2, -ch/2));
			// The lower right edge stops at -seam/2, which leaves the seam gap open between it and
			// the upper right edge.
			PointUV rc2 = center.add(new PointUV(  w/2,    -seam/2));
			LineUV rb2c2_line = new LineUV(rb2, rc2);
			v.add(rb2c2_line);
			
			// round
			if (r > 0)
			{
				PointUV round = center.add(new PointUV(cw/2,-ch/2));
				// In the example this arc is centered at (4, -2) and connects (4, -3) on the
				// bottom edge to (5, -2) on the lower right edge.
				CircularArcUV rb2rc_arc = new CircularArcUV(round, rc, rb2);
				v.add(rb2rc_arc);
			}
			   
			return v;
		}
	}
}
