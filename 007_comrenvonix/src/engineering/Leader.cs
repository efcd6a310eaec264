/*
 * Builds the drawing of a leader, a line from a "from" point to a "to" point with an arrowhead at
 * the "to" end. Points are read from IPointProducerXYZ objects each time a figure is made, so a
 * leader follows whatever its producers return. getFigure projects the points onto a plane as 2D
 * UV geometry and can add a horizontal shoulder, while getFigureXYZ draws in 3D. In both, the line
 * is pulled back from the tip by the arrowhead's endpoint offset so the arrowhead fills the gap.
 */
using System;
using java.lang;
using com.renvonix.geometry;
using com.renvonix.utils;
namespace com.renvonix.engineering
{
	[Serializable]
	public class Leader : System.ICloneable
	{
		private IPointProducerXYZ toPoint;
		private IPointProducerXYZ fromPoint;
		private ArrowHead arrowHead;
		public Leader(ArrowHead arrowHead)
		{
			// Defaults place the two ends at the origin and at (1,1,1), so a new leader never has
			// both ends at one point.
			toPoint = new PointHolderXYZ(PointXYZ.ORIGIN_XYZ);
			fromPoint = new PointHolderXYZ(new PointXYZ(1, 1, 1));
			this.arrowHead = arrowHead;
		}
		
		/// <summary>
		/// Returns a shallow copy (arrowHead and both point producers are shared with the
		/// original), or null after reporting when cloning throws CloneNotSupportedException.
		/// </summary>
		public virtual System.Object MemberwiseClone()
		{
			
			try
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			catch (CloneNotSupportedException e)
			{
				ApplicationContext.getSingleton().getProblemReporter().report(e);
			}
			
			return null;
		}
		
		/// <summary>
		/// Unlike a clone, the copy gets its own arrowhead clone and fixed point holders, so it no
		/// longer tracks the original's point producers.
		/// </summary>
		public virtual Leader copyTransform(PointXYZ toPoint, PointXYZ fromPoint)
		{
			Leader leader = new Leader((ArrowHead) (arrowHead.MemberwiseClone()));
			leader.fromPoint = new PointHolderXYZ(fromPoint);
			leader.toPoint = new PointHolderXYZ(toPoint);
			return leader;
		}
		
		public virtual ArrowHead getArrowHead()
		{
			return arrowHead;
		}
		
		public virtual IPointProducerXYZ getToPoint()
		{
			return toPoint;
		}
		
		public virtual IPointProducerXYZ getFromPoint()
		{
			return fromPoint;
		}
		
		public virtual FigureUV getFigure(PlaneXYZ plane, double fontHeight)
		{
			return getFigure(plane, fontHeight, 0);
		}
		
		public virtual FigureUV getFigure(PlaneXYZ plane, double fontHeight, double shoulderLength)
		{
			CompositeFigureUV cluster = new CompositeFigureUV();
			
			PointUV to = plane.mapXYZtoUV(toPoint.getPoint());
			PointUV from = plane.mapXYZtoUV(fromPoint.getPoint());
			
			// A nonzero shoulder adds a horizontal segment from "from" to "from" shifted by
			// shoulderLength in u, and the leader line then starts at the shoulder's far end.
			if (shoulderLength != 0)
			{
				PointUV shoulder = from.offset(shoulderLength, 0);
				cluster.addFigure(new LineUV(shoulder, from));
				from = shoulder;
			}
			
			VectorUV offset = new VectorUV(to, from).normalize().scale(arrowHead.getEndpointOffsetLength(fontHeight));
			
			cluster.addFigure(new LineUV(to.offset(offset), from));
			cluster.addFigure(arrowHead.getFigure(to, from, fontHeight));
			
			return cluster;
		}
		
		public virtual FigureXYZ getFigureXYZ(double fontHeight)
		{
			CompositeFigureXYZ cluster = new CompositeFigureXYZ();
			
			PointXYZ to = toPoint.getPoint();
			PointXYZ from = fromPoint.getPoint();
			
			double offsetLength = arrowHead.getEndpointOffsetLength(fontHeight);
			// The arrowhead is drawn only when the ends are farther apart than the offset length,
			// with a floor of 1e-6 so a near-zero vector is never normalized; with offset 0.5 and
			// distance 0.3 only a plain line is drawn.
			if ((to.distance(from)) > (System.Math.Max(0.000001, offsetLength)))
			{
				VectorXYZ offset = new VectorXYZ(to, from).normalize().scale(offsetLength);
				cluster.addFigure(new LineXYZ(to.add(offset.asPoint()), from));
				cluster.addFigure(arrowHead.getFigure(to, from, fontHeight));
			}
			else
			{
				cluster.addFigure(new LineXYZ(to, from));
			}
			
			return cluster;
		}

        public virtual void setArrowHead(ArrowHead arrowHead)
        {
            this.arrowHead = arrowHead;
        }
		
		public virtual void  setFromPoint(IPointProducerXYZ fromPoint)
		{
			this.fromPoint = fromPoint;
		}
		
		public virtual void  setToPoint(IPointProducerXYZ toPoint)
		{
			this.toPoint = toPoint;
		}
		
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}

		object System.ICloneable.Clone()
		{
			return MemberwiseClone();
		}
	}
}
