/*
 * Builds a reference plane parallel to a source plane, shifted by a numeric parameter.
 * calculateGeometry resolves the producer behind planeProxy, moves its plane by the proxy's
 * transform and then offsets it by the parameter's value; getPlane just casts that result.
 * getExtents builds a UV rectangle from the source: for a face it maps the face's transformed
 * extents onto the transformed plane and widens them by a margin from the larger side, while a
 * design plane supplies its own extents. The offset parameter is narrowed through the Orb
 * singleton both when stored and when read back.
 */
using System;
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.renvonix.utils;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;
using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;
namespace com.renvonix.design.server{
	[Serializable()] 
    public class OffsetPlaneProducer : ReferenceGeometryProducer, IOffsetPlaneProducer{
        
        //********* Members *********
        private readonly double EXPAND_RATIO;
        /// <summary>
        /// Locates the source plane producer and carries the transform applied to its plane; it is
        /// the only proxy reported by getAllProxies.
        /// </summary>
        private OperationTargetProxy planeProxy;
        /// <summary>
        /// May be null, in which case calculateGeometry returns the transformed plane with no
        /// shift.
        /// </summary>
        private IDoubleParameter offset;

        
        //********* Constructors *********
        public OffsetPlaneProducer(OperationTargetProxy planeProxy, IDoubleParameter offset) {
                EXPAND_RATIO = 1.025;
                this.planeProxy = planeProxy;
                // The explicit cast requires the narrowed object to be a DoubleParameter; any
                // other non-null result throws InvalidCastException.
                this.offset = (DoubleParameter)com.renvonix.net.Orb.getSingleton().narrow(offset);// Stubbed an object from the client to get it across to the wire.

        }
        
        //********* Overrides *********

        public override Sequence getAllProxies() {
            Array list = new Array();
            list.add(planeProxy);
            return list;
        }

        /// <summary>The plane that calculateGeometry produces.</summary>
        public virtual PlaneXYZ getPlane()
        {
            return (PlaneXYZ)calculateGeometry();
        }

        public override IGeometryXYZ calculateGeometry()  {
            // No TopologyException is caught here, so one raised while resolving the source
            // reaches the caller, unlike in getExtents and getSourcePlane.
            IRemotePlaneProducerXYZ sourcePlane = getPlaneProducer(planeProxy);
            PlaneXYZ newPlane = planeProxy.getTransform().transform(sourcePlane
                .getPlane());
            // The value is read through getOffset on every evaluation, so the current parameter
            // value is used rather than a cached one.
            return offset != null ? 
                newPlane.offset(getOffset().getDoubleValue())
                : newPlane;
        }

        public override ExtentUV getExtents()  {
		        try{
                    IRemotePlaneProducerXYZ producer = getPlaneProducer(planeProxy);
                    ExtentUV extents = null;
                    if (producer is IFace) {
                        // For a face source, the face's extents are transformed into the same
                        // world frame as the plane before being mapped into its UV coordinates.
                        TransformXYZ transform = planeProxy.getTransform();
                        PlaneXYZ plane = transform.transform(producer.getPlane());
                        extents = plane.mapXYZtoUV(transform.transform(((IFace)(producer)).getExtents()));
                        double width = extents.getWidth();
                        double height = extents.getHeight();
                        // The larger side drives the margin: extents 10 wide by 4 high give
                        // expand(10 * (1.025 - 1)) = expand(0.25).
                        extents = extents.expand((width <= height)? height*(EXPAND_RATIO - 1):width*(EXPAND_RATIO - 1));
                    }
                    // Checked after the face case, so a producer that is both a face and a design
                    // plane ends up with the design plane's own extents; a producer that is
                    // neither yields null.
                    if (producer is IDesignPlane)
                        extents = ((IDesignPlane)producer).getExtents();

                    return extents;
		        }
				catch(TopologyException i){
					// A failure to resolve the source gives null extents instead of an exception.
					return null;
				}
        }

        public override System.String getAttributeName() {            
            return "_OffsetPlaneProducer";
        }
       
        //********* interface methods *********

        public virtual IMember getBasePlaneMember() {            
            return planeProxy.getMemberOriginal();
        }
        
        public override IDoubleParameter getOffset() {            
            return (IDoubleParameter)com.renvonix.net.Orb.getSingleton().narrow(offset);
        }

        public virtual OperationTargetProxy getPlaneProxy() {            
            return planeProxy;
        }
		
        public virtual IRemotePlaneProducerXYZ getSourcePlane()
		{ 
			try{
				return getPlaneProducer(planeProxy);
			}
			catch(TopologyException i)	{
				return null;
			}
		}
		
        public override bool isAffectedBySlave(DesignSlave inputSlave) {            
            // Reference comparison: only the exact slave object the proxy points at counts as
            // affecting this producer.
            return planeProxy.getProxiedTarget() == inputSlave;
        }

        //********* standard object methods ********* 

        public override System.Boolean Equals(System.Object that) {
	        // true if 'that' is the same type and has the same components as This
	        if(that is OffsetPlaneProducer) {
	            OffsetPlaneProducer thatProducer = (OffsetPlaneProducer)that;
	            // Two producers match when their proxies are both null or Equals each other, and
	            // their offset parameters are both null or Equals each other.
	            return (planeProxy != null  &&  planeProxy.Equals(thatProducer.planeProxy)  ||  (planeProxy == null && thatProducer.planeProxy == null)) && (offset != null  &&  offset.Equals(((OffsetPlaneProducer)that).offset)  ||  (offset == null && thatProducer.offset == null));
	        }
	        else 
	            return false;
        }

        public override Sequence getParameters() {
            Sequence paramList = new Array();
            // The offset is listed only when getOffset returns a non-null value, so the sequence
            // has zero or one element.
            if (getOffset() != null) {
            	paramList.add(getOffset());
            }
            return paramList;
        }
    }//end of OffsetPlaneProducer
}
