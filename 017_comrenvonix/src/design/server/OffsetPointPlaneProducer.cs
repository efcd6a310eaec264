/*
 * Defines two reference-geometry producers built on proxies to other geometry.
 * OffsetPointPlaneProducer resolves a source plane and a source point, moves each by its own
 * proxy's transform, and offsets the plane by the distance between the two. OffsetPointProducer
 * resolves a source point, transforms it, and adds an x, y, z displacement taken from three
 * parameters. In both classes calculateGeometry lets resolution errors propagate, whereas the
 * getSource accessors turn a TopologyException into null.
 */
using System;
using com.renvonix.design.ops;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.renvonix.utils;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;
using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;
namespace com.renvonix.design.server {
    [ Serializable()]    
    public class OffsetPointPlaneProducer : ReferenceGeometryProducer, IOffsetPointPlaneProducer
    {
        //********* Members *********
        private OperationTargetProxy planeProxy;
        /// <summary>
        /// Second input: the point it resolves to sets how far the plane is offset.
        /// </summary>
        private OperationTargetProxy pointProxy;

        //********* Constructors *********
        public OffsetPointPlaneProducer(OperationTargetProxy planeProxy, OperationTargetProxy pointProxy)
        {
            this.planeProxy = planeProxy;
            this.pointProxy = pointProxy;
        }

        //********* Overrides *********

        /// <summary>The plane that calculateGeometry produces.</summary>
        public virtual PlaneXYZ getPlane()
        {
            return (PlaneXYZ)calculateGeometry();
        }

        public override IGeometryXYZ calculateGeometry()
        {
            IRemotePlaneProducerXYZ sourcePlane = getPlaneProducer(planeProxy);
            PlaneXYZ newPlane = planeProxy.getTransform().transform(
                sourcePlane.getPlane());
            IRemotePointProducerXYZ sourcePoint = getPointProducer(pointProxy);
            PointXYZ newPoint = pointProxy.getTransform().transform(
                sourcePoint.getPoint());

            // Example: a transformed point 3 units from the transformed plane gives
            // newPlane.offset(3); the plane comes back unshifted only when the transformed point
            // is null.
            return newPoint != null ? newPlane.offset(newPoint.distance(newPlane)) : newPlane;
        }

        public override Sequence getAllProxies()
        {
            Array list = new Array();
            list.add(planeProxy);
            // Both proxies are reported, plane first, so both sources count as inputs of this
            // producer.
            list.add(pointProxy);
            return list;
        }

        public override System.String getAttributeName()
        {
            return "_OffsetPointPlaneProducer";
        }
        
        public override Sequence getParameters()
        {
            // There are no parameters because the offset comes entirely from the point.
            return new Array();
        }
        
        //********* interface methods *********

        public virtual IMember getBasePlaneMember()
        {
            return planeProxy.getMemberOriginal();
        }

        public virtual IMember getPointMember()
        {
            return pointProxy.getMemberOriginal();
        }

        /// <summary>
        /// Offset and angle are not parameters of this producer, so callers receive null for both.
        /// </summary>
        public override IDoubleParameter getOffset(){return null;}
        public override IAngleParameter getAngle(){return null;}
        public virtual OperationTargetProxy getPlaneProxy() {
            return planeProxy;
        }

        public virtual OperationTargetProxy getPointProxy() {
            return pointProxy;
        }

        public virtual IRemotePlaneProducerXYZ getSourcePlane()
        {
			// Resolution failures come back as null for callers that only inspect the source.
			try{ return getPlaneProducer(planeProxy); }
			catch(TopologyException i) { return null; }
        }

        public virtual IRemotePointProducerXYZ getSourcePoint()
		{
			try{ return getPointProducer(pointProxy); }
			catch(TopologyException i)	{ return null; }
		}
    }

    /// <summary>
    /// Moves a source point by an x, y, z displacement held in three separate parameters.
    /// </summary>
    [ Serializable()]    
    public class OffsetPointProducer : ReferenceGeometryProducer, IOffsetPointProducer
    {
        //************************************************
        // Members
        //************************************************
        private OperationTargetProxy pointProxy;
        private IDoubleParameter xParameter;
        private IDoubleParameter yParameter;
        private IDoubleParameter zParameter;

        //********* Constructors *********
        public OffsetPointProducer(OperationTargetProxy pointProxy,
            DoubleParameter[] coordinates)
        {
            this.pointProxy = pointProxy;
            // The array must have at least three entries, read in x, y, z order; a shorter one
            // throws IndexOutOfRangeException, and entries past the third are ignored.
            this.xParameter = coordinates[0];
            this.yParameter = coordinates[1];
            this.zParameter = coordinates[2]; 
        }

        //********* Overrides *********

        public override IGeometryXYZ calculateGeometry()
        {
            TransformXYZ transform = pointProxy.getTransform();
            IRemotePointProducerXYZ sourcePoint = getPointProducer(pointProxy);
            PointXYZ newPoint = transform.transform(
                sourcePoint.getPoint());
            // Example: a transformed source point (1, 2, 3) with parameter values 0.5, 0 and -1
            // gives (1.5, 2, 2); each getter narrows its parameter again, so current values are
            // used.
            return newPoint.add(new PointXYZ(getXParameter().getDoubleValue(),
				getYParameter().getDoubleValue(), getZParameter().getDoubleValue()));
        }

        public override Sequence getAllProxies()
        {
            Array list = new Array();
            list.add(pointProxy);
            return list;
        }

        public override System.String getAttributeName()
        {
            return "_OffsetPointProducer";
        }

        public virtual IDoubleParameter[] getCoordinates()
        {
	        // Order is x, y, z, matching the coordinates array passed to the constructor.
	        IDoubleParameter[] parameters = new DoubleParameter[3];
	        parameters[0] = getXParameter();
	        parameters[1] = getYParameter();
	        parameters[2] = getZParameter();
	        return parameters; 
        }


        public virtual OperationTargetProxy getPointProxy()
        {
            return pointProxy;
        }
        
        public virtual IRemotePointProducerXYZ getSourcePoint()
		{
			try{
				return getPointProducer(pointProxy);
			}
			catch(TopologyException i)	{
				return null;
			}
		}

        public virtual IMember getPointMember()
        {
            return pointProxy.getMemberOriginal();
        }



	    public override Sequence getParameters()
	    {
		    // Wraps the array from getCoordinates, so the parameters follow the same x, y, z
		    // order.
		    return new Array(getCoordinates());
	    }

        //********* interface methods *********

        public virtual DoubleParameter getXParameter()
        {
            // Narrowed through the Orb singleton on each call; the cast throws
            // InvalidCastException if the result is not a DoubleParameter.
            return (DoubleParameter)com.renvonix.net.Orb.getSingleton().narrow(xParameter);
        }

        public virtual DoubleParameter getYParameter()
        {
            return (DoubleParameter)com.renvonix.net.Orb.getSingleton().narrow(yParameter);
        }

        public virtual DoubleParameter getZParameter()
        {
            return (DoubleParameter)com.renvonix.net.Orb.getSingleton().narrow(zParameter);
        }
    }

}
