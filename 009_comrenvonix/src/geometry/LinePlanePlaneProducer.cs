/*
 * Builds a plane on demand by taking the plane from another producer and passing it to aboutAxis
 * with a half-pi angle about a 2D line lying in that plane. Nothing is cached: each getPlane call
 * asks the source producer again and reads the current line, so setLine or setSourcePlaneProducer
 * affects the next result.
 */
using System;

namespace com.renvonix.geometry
{
	/// <summary>
	/// IPlaneProducerXYZ that rotates the source plane around
	/// a line creating a new plane.
	/// </summary>
	public class LinePlanePlaneProducer : IPlaneProducerXYZ
	{
		public LinePlanePlaneProducer(IPlaneProducerXYZ sourcePlaneProducer, LineUV line)
		{
			this.sourcePlaneProducer = sourcePlaneProducer;
			this.line = line;
		}

		public virtual PlaneXYZ getPlane()
		{
			PlaneXYZ sourcePlane = sourcePlaneProducer.getPlane();
			// The midpoint, start and end are mapped from the source plane's UV coordinates into
			// 3D; the start-to-end vector becomes the axis and the midpoint the point given with
			// it.
			PointXYZ pointOnPlane = sourcePlane.mapUVtoXYZ(line.getMidpoint());
			PointXYZ lineStart = sourcePlane.mapUVtoXYZ(line.getStart());
			PointXYZ lineEnd = sourcePlane.mapUVtoXYZ(line.getEnd());
			PlaneXYZ returnValue;
			returnValue = sourcePlane.aboutAxis(new VectorXYZ(lineStart,lineEnd),pointOnPlane,AngleUV.HALF_PI);
			return returnValue;
		}

		public virtual LineUV getLine()
		{
			return line;
		}

		public virtual IPlaneProducerXYZ getSourcePlaneProducer()
		{
			return sourcePlaneProducer;
		}

		public virtual void setLine(LineUV line)
		{
			this.line = line;
		}

		public virtual void setSourcePlaneProducer(IPlaneProducerXYZ sourcePlaneProducer)
		{
			this.sourcePlaneProducer = sourcePlaneProducer;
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

		private IPlaneProducerXYZ sourcePlaneProducer;
		private LineUV line;

    

	}
}
