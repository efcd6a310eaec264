/*
 * Describes one hole segment as a depth, diameter, direction, taper angle and integer ID, with its
 * root point read from a point producer. getRootPoint refreshes a non-serialized cached point from
 * the producer on each call, and setRootPointProducer clears that cache.
 */
using System;
using com.ms.vjsharp.cor;
using com.renvonix.geometry;

namespace com.renvonix.design
{
	
	/// <summary>
	/// This interface defines the geometry of a hole "step".  A step is a cylinder aligned
	/// with a root point and a direction.  If you think about the drawing of a blind hole,
	/// it can be broken into segments by significant "changes" in geometry.  Each of these
	/// segments is defined by the HoleStep.
	/// </summary>
	public class HoleStep
	{
        
		public HoleStep(double depth, double diameter, com.renvonix.geometry.VectorXYZ direction, com.renvonix.geometry.IPointProducerXYZ rootPointProducer, com.renvonix.geometry.AngleUV taper, int ID)
		{
			
            this.depth = depth;
			this.diameter = diameter;
			this.direction = direction;
			this.rootPointProducer = rootPointProducer;
			this.taper = taper;
			this.ID = ID;

        }
		private double depth;
		private double diameter;
		private com.renvonix.geometry.VectorXYZ direction;
		/// <summary>
		/// Last point read from the producer; it is not serialized and is reset when the producer
		/// changes.
		/// </summary>
		[NonSerialized]
		[JavaFlags(130)]
		private com.renvonix.geometry.PointXYZ rootPoint;
		private com.renvonix.geometry.IPointProducerXYZ rootPointProducer;
		private com.renvonix.geometry.AngleUV taper;
		private System.Int32 ID;
		/// <summary>
		/// Scales depth and diameter by the magnitude and transforms the direction; the root point
		/// producer and taper are left unchanged. E.g. magnitude 0.5 turns depth 8 into 4.
		/// </summary>
		virtual public void  applyScale(ScaleFactor scaleFactor)
		{
            depth = scaleFactor.magnitude * depth;
            diameter = scaleFactor.magnitude * diameter;
            direction = scaleFactor.transformXYZ.transform(direction);
		}
		virtual public System.Int32 getID()
		{
			return ID;
		}
		virtual public double getDepth()
		{
			return depth;
		}
		virtual public double getDiameter()
		{
			return diameter;
		}
		virtual public com.renvonix.geometry.VectorXYZ getDirection()
		{
			return direction;
		}
		/// <summary>
		/// With a producer, a fresh point is fetched on every call; without one, the last cached
		/// point is returned, or ORIGIN_XYZ if none was ever read.
		/// </summary>
		virtual public com.renvonix.geometry.PointXYZ getRootPoint()
		{
			if (this.rootPointProducer != null)
			{
				this.rootPoint = this.rootPointProducer.getPoint();
			}
			return this.rootPoint != null? this.rootPoint:com.renvonix.geometry.PointXYZ.ORIGIN_XYZ;
		}
		virtual public com.renvonix.geometry.IPointProducerXYZ getRootPointProducer()
		{
			return this.rootPointProducer;
		}
		virtual public com.renvonix.geometry.AngleUV getTaper()
		{
			return this.taper;
		}
		virtual public void  setDepth(double depth)
		{
			this.depth = depth;
		}
		virtual public void  setDiameter(double diameter)
		{
			this.diameter = diameter;
		}
		virtual public void  setDirection(com.renvonix.geometry.VectorXYZ direction)
		{
			this.direction = direction;
		}
		/// <summary>
		/// Clearing the cache stops a point from the old producer from being returned after the
		/// producer is set to null.
		/// </summary>
		virtual public void  setRootPointProducer(com.renvonix.geometry.IPointProducerXYZ rootPointProducer)
		{
			this.rootPointProducer = rootPointProducer;
			this.rootPoint = null;
		}
		virtual public void  setTaper(com.renvonix.geometry.AngleUV taper)
		{
			this.taper = taper;
		}
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public virtual System.Object MemberwiseClone()
		{
			
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			System.Object clone;
			clone = base.MemberwiseClone();
			return clone;
		}
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			
			System.String result;
			result = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			return result;
		}
	}
}
