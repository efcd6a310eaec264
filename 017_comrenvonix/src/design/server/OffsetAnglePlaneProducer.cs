/*
 * Produces a reference plane from a base plane reached through a proxy. The base plane is mapped
 * by the proxy transform, shifted by the offset, optionally moved within its own u and v
 * directions, and then optionally rotated about the moved plane's v axis. getPlane and getExtents
 * both rerun calculateGeometry, so they follow the parameters' current values. Extents come from
 * the source face, enlarged a little, or from a design plane itself.
 */
using java = com.ms.vjsharp.lang;
using com.renvonix.net;
using com.renvonix.topology;
using com.renvonix.constraint;
using com.renvonix.geometry;
using com.renvonix.design.ops;
using com.renvonix.parametrics;
using com.renvonix.design;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
namespace com.renvonix.design.server
{
	
	[System.Serializable]
	public class OffsetAnglePlaneProducer:ReferenceGeometryProducer
	{
		public OffsetAnglePlaneProducer(OperationTargetProxy planeProxy, IDoubleParameter offset, IAngleParameter angle, IDoubleParameter centerOffsetU, IDoubleParameter centerOffsetV)
		{
			// EXPAND_RATIO 1.05 means face-based extents grow by 0.05 times their larger
			// dimension.
			EXPAND_RATIO = 1.05;
			planeReversalRequired = false;
			this.planeProxy = planeProxy;
			this.offset = offset;
			this.centerOffsetU = centerOffsetU;
			this.centerOffsetV = centerOffsetV;
			setAngle(angle);
		}
		[JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public override IGeometryXYZ  calculateGeometry()
		{
			PlaneXYZ plane = planeProxy.getTransform().transform(getPlaneProducer(planeProxy).getPlane());

            //start with offset plane.
			PlaneXYZ offPlane = (offset != null)?plane.offset(offset.getDoubleValue()):plane;
			// Missing centre offsets count as zero; the new origin is the offset plane's origin
			// plus offU along the unit u vector and offV along the unit v vector, so offU 2 and
			// offV 3 move it 2 and 3 units whatever the length of the plane's own vectors.
			double offU = 0.0, offV = 0.0;
			PlaneXYZ offOriginPlane = offPlane;
			if (centerOffsetU != null || centerOffsetV != null)
			{
				/* if one or both center offset parameters exist,
				* calculate the origin of the parametric transform using the
				* axis defined by the u-vector and the v-vector.
				*/
				if (centerOffsetU != null)
				{
					offU = centerOffsetU.getDoubleValue();
				}
				if (centerOffsetV != null)
				{
					offV = centerOffsetV.getDoubleValue();
				}
				
				VectorXYZ uVector = offPlane.getUvector().normalize();
				VectorXYZ vVector = offPlane.getVvector().normalize();
				VectorXYZ combinedOffs = (uVector.scale(offU)).add(vVector.scale(offV));
				PointXYZ newOrigin = offPlane.origin.add(combinedOffs.asPoint());
				// The moved plane keeps the offset plane's normal and takes the unit u vector as
				// its u direction.
				offOriginPlane = new PlaneXYZ(newOrigin, offPlane.normal, uVector);
			}
			
			// With no angle the moved plane is the result; otherwise the offset plane is rotated
			// through the angle about the moved plane's v vector passing through the moved origin.
			IGeometryXYZ retval = (angle == null) ?
                 offOriginPlane : 
				offPlane.atAngle(offOriginPlane.getVvector(), offOriginPlane.origin, getAngle().getAngle());
			
			return retval;
		}
		/// <summary>The plane that calculateGeometry produces.</summary>
		public virtual PlaneXYZ getPlane()
		{
			return (PlaneXYZ) calculateGeometry();
		}

		public override ExtentUV getExtents()
		{
			try
			{
				// cascading extends requires that an unbounded (planeProducer not a Member) plane have an extend.

				IRemotePlaneProducerXYZ source = getPlaneProducer(planeProxy);
				
				ExtentUV retval = null;
				// A face source maps its transformed face extents into the result plane's uv
				// space, then grows them by the larger of width and height times EXPAND_RATIO - 1;
				// a 10 by 4 extent grows by 0.5.
				if (source is IFace)
				{
					var sourceFace = (IFace) source;
					TransformXYZ xform = planeProxy.getTransform();
					var resultantPlane = (PlaneXYZ) calculateGeometry();

					retval = resultantPlane.mapXYZtoUV(xform.transform(sourceFace.getExtents()));
					
					// Make sure that this new plane is bigger than it
					// needs to be so that we can more easily project it
					// to determine the new edges;
					double width = retval.getWidth();
					double height = retval.getHeight();
					retval = retval.expand(((width > height) ? width : height) * (EXPAND_RATIO - 1.0));
				}
                // A design-plane source uses the plane's own extents, replacing any face result;
                // any other source gives null, as does a TopologyException.
                if (source is IDesignPlane)
                    retval = ((IDesignPlane)source).getExtents();

				return retval;
			}
			catch (TopologyException )
			{
				return null;
			}
		}
		public override Sequence getAllProxies()
		{
			Array result = new Array();
			result.add(planeProxy);
			return result;
		}
		public override System.String getAttributeName()
		{
			return "_AxisAnglePlaneProducer";
		}
		public virtual IMember getBasePlaneMember()
		{
			return planeProxy.getMemberOriginal();
		}
		public override IAngleParameter getAngle()
		{
			return (IAngleParameter) Orb.getSingleton().narrow(angle);
		}
		public override IDoubleParameter getOffset()
		{
			return (IDoubleParameter) Orb.getSingleton().narrow(offset);
		}
		public virtual void  setOffset(IDoubleParameter newOffset)
		{
			offset = (com.renvonix.parametrics.server.DoubleParameter)Orb.getSingleton().narrow(newOffset);
		}
		public virtual void  setAngle(IAngleParameter newAngle)
		{
			angle = (com.renvonix.parametrics.server.AngleParameter)Orb.getSingleton().narrow(newAngle);
		}
		public virtual OperationTargetProxy getPlaneProxy()
		{
			return planeProxy;
		}
		public virtual void  setPlaneProxy(OperationTargetProxy newplaneProxy)
		{
			planeProxy = newplaneProxy;
		}
		
		private IDoubleParameter offset;
		private IAngleParameter angle;
		private IDoubleParameter centerOffsetU;
		private IDoubleParameter centerOffsetV;
		
		private readonly double EXPAND_RATIO;
        private OperationTargetProxy planeProxy;

		/// <summary>
		/// Set by setPlaneReversalRequired and returned by isPlaneReversed.
		/// </summary>
		private bool planeReversalRequired;
		
		public virtual IRemotePlaneProducerXYZ getSourcePlane()
		{
			try
			{
                // Gets the plane producer defining the source plane. 
                // It might not be a plane (can be a solid face or a plane member)
                return getPlaneProducer(planeProxy);
			}
			catch (TopologyException )
			{
				return null;
			}
		}
		public virtual void  setPlaneReversalRequired(bool reversePlane)
		{
			planeReversalRequired = reversePlane;
		}
		
		public virtual bool isPlaneReversed()
		{
			return planeReversalRequired;
		}
		public override Sequence getParameters()
		{
			// Only the angle is reported; the offset and the centre offsets are not listed.
			Sequence result = new Array();
		
			result.add(getAngle());
			return result;
		}
	}
}
