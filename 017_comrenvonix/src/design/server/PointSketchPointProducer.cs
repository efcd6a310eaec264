/*
 * Turns a point in a sketch into a 3D point. The point proxy is resolved to a UV reference point,
 * which is then mapped through the sketch's actual plane into XYZ. calculateGeometry does only
 * this mapping. strictCalculateGeometry also requires that the design sketch still exists and
 * contains the point. Both pass a TopologyException on to the caller and turn any other failure
 * into null. getAllProxies lists only the point proxy, so base-class checks such as
 * isAffectedBySlave look at the point and not at the sketch proxy.
 */
using System;

using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;


using com.fenvovio.jgl;
using com.renvonix.acis;
using com.renvonix.constraint;
using com.renvonix.design;
using com.renvonix.design.ops;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.topology;
using com.renvonix.utils;

using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.design.server
{
	/// <summary>
	/// Summary description for PointSketchPointProducer.
	/// </summary>
	[Serializable]
	[JavaInterfaces(
		 "3;com/renvonix/design/IPointSketchPointProducer;com/renvonix/geometry/IPointProducerXYZ;com/renvonix/design/ISupportingDesignSketch;")]
	public class PointSketchPointProducer : SketchReferenceGeometryProducer, 
		IPointSketchPointProducer, 
		IPointProducerXYZ, 
		ISupportingDesignSketch
	{
		/// <summary>
		/// Target proxy of the sketch point; setPointProxy replaces it, and it is resolved again on
		/// every calculation.
		/// </summary>
		private OperationTargetProxy pointProxy;
		
		public PointSketchPointProducer(OperationTargetProxy sketchProxy, PlaneXYZ sketchPlane, OperationTargetProxy pointProxy) : base(sketchProxy, sketchPlane)
		{
			this.pointProxy = pointProxy;
		}
		public virtual void setPointProxy(OperationTargetProxy pointProxy)
		{
			this.pointProxy = pointProxy;
		}
		
		[JavaThrownExceptions(
			 "1;com/renvonix/topology/TopologyException;")]
		public override IGeometryXYZ calculateGeometry()
		{
			{
				// Any exception is wrapped as a Throwable. A TopologyException is rethrown
				// unchanged; anything else makes the result null.
				try
				{
					PlaneXYZ plane = this.getActualPlane();
					IReferencePointUV referencePoint = this.findReferencePoint(this.pointProxy);
					return new PointXYZ(plane.mapUVtoXYZ(referencePoint.getPoint()));
				}
				catch (Exception t)
				{
					java.lang.Throwable jprExcp0 = ThrowableWrapper.wrapThrowable(t);
					java.lang.Throwable failure = jprExcp0;
					if (failure is TopologyException)
					{
						throw (TopologyException) failure;
					}
					{
						return null;
					}
				}
			}
		}
		[JavaThrownExceptions(
			 "1;com/renvonix/topology/TopologyException;")]
		public virtual IGeometryXYZ strictCalculateGeometry()
		{
			{
				try
				{
					PlaneXYZ plane = this.getActualPlane();
					IReferencePointUV referencePoint = this.findReferencePoint(this.pointProxy);

					DesignSketch designSketch = (DesignSketch) this.findSketch();

					// A missing sketch, operation or state, or a state the design no longer
					// contains, is reported against the sketch proxy rather than the point proxy.
					if (!ReferenceGeometryProducer.designSketchExists(designSketch))
					{
						throw new SketchReferenceGeometryProducer.PrimitiveUnavailableException(this.getSketchProxy());
					}

					if (this.sketchContainsTarget(designSketch, referencePoint))
					{
						return new PointXYZ(plane.mapUVtoXYZ(referencePoint.getPoint()));
					}
					else
					{
						// The catch below passes this on only if it is a TopologyException;
						// otherwise the strict call returns null.
						throw new SketchReferenceGeometryProducer.PrimitiveUnavailableException(this.pointProxy);
					}
				}
				catch (Exception t)
				{
					java.lang.Throwable jprExcp0 = ThrowableWrapper.wrapThrowable(t);
					java.lang.Throwable failure = jprExcp0;
					if (failure is TopologyException)
					{
						throw (TopologyException) failure;
					}
					{
						return null;
					}
				}
			}
		}

		public virtual PointXYZ getPoint()
		{
			// A TopologyException from calculateGeometry is not caught here, and a null result
			// stays null through the cast.
			return (PointXYZ) this.calculateGeometry();
		}
		
		public override Sequence getAllProxies()
		{
			return (Sequence) new Array(1, (System.Object) this.pointProxy);
		}
		
		public virtual IDesignSketch getSupportingDesignSketch()
		{
			IDesignSketch designSketch = this.getSketch();
			IDesignSketch ret;
			// Returns the sketch only when it passes the same existence check that
			// strictCalculateGeometry uses; otherwise the result is null.
			if (((designSketch != null) && ReferenceGeometryProducer.designSketchExists((DesignSketch) designSketch)))
			{
				ret = designSketch;
			}
			else
			{
				ret = null;
			}
			return ret;
		}
		public override string getAttributeName()
		{
			return "_PointSketchPointProducer";
		}
		public override Sequence getParameters()
		{
			return new Array();
		}
		public virtual IReferencePointUV getReferencePoint()
		{
			{
				// A TopologyException while resolving the point becomes null; other exceptions
				// propagate.
				try
				{
					return this.findReferencePoint(this.pointProxy);
				}
				catch (TopologyException ie)
				{
					TopologyException e = ie;
					TopologyException jPROverloadLift1 = ie;
					return null;
				}
			}
		}
		public virtual OperationTargetProxy getReferencePointProxy()
		{
			return this.pointProxy;
		}
	}
}
