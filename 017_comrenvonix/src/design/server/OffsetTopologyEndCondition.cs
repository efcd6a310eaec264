/*
 * Measures a boundary depth from a root point along a direction to a target surface, plus a fixed
 * topology offset. The target comes from targetProxy resolved in the workspace, or, for geometry
 * pattern instances, from a SurfaceHolder holding transformed geometry. getActualDepth maps the
 * root point and direction into the target proxy's frame, intersects them with a face, a design
 * plane or slave, or the held plane or surface, and rescales the distance back. A hit found only
 * by reversing the direction flips the depth-negative flag. copyTransform builds a transformed
 * copy and evaluates its depth before returning it.
 */
using System;
using com.renvonix.design;
using com.renvonix.design.server;
using com.renvonix.design.ops;
using com.renvonix.utils;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.renvonix.topology.server;
using com.renvonix.net;
using com.fenvovio.jgl;

namespace com.renvonix.design.server
{
	public sealed class OffsetTopologyEndCondition
    : BoundaryCondition, IOffsetTopologyEndCondition
    {
        //********* Members *********
        private OperationTargetProxy targetProxy;      // Path for where you find your Surface
        /// <summary>
        /// Added to every measured distance in getActualDepth after rescaling, so it is never
        /// scaled by the proxy transform.
        /// </summary>
        private double topologyOffset;
        /// <summary>
        /// Holds the target geometry used instead of targetProxy when this condition is a geometry
        /// pattern instance.
        /// </summary>
        private SurfaceHolder surfaceHolder;
        
        //********* constructors *********/
        public OffsetTopologyEndCondition(DesignWorkspace designWorkspace, IPointProducerXYZ rootPointProducer, IVectorProducerXYZ directionProducer, OperationTargetProxy targetProxy, double topologyOffset, bool isDepthNegative)
			: this(designWorkspace, rootPointProducer, directionProducer, targetProxy, topologyOffset, isDepthNegative, new SurfaceHolder(designWorkspace))
			{}

        /// <summary>
        /// The shorter constructor supplies a fresh SurfaceHolder for the workspace; copyTransform
        /// passes a transformed one instead.
        /// </summary>
        public OffsetTopologyEndCondition(DesignWorkspace designWorkspace, IPointProducerXYZ rootPointProducer, IVectorProducerXYZ directionProducer, OperationTargetProxy targetProxy, double topologyOffset, bool isDepthNegative, SurfaceHolder surfaceHolder)
            : base(designWorkspace, rootPointProducer, directionProducer, isDepthNegative)
            { 
            this.targetProxy = targetProxy;
            this.topologyOffset = topologyOffset;
            this.surfaceHolder = surfaceHolder;
        }//end of constructor

        public override IBoundaryCondition copyTransform(TransformXYZ transform,
            bool keepProducers)
        {
            // Delegates with isGeometryPatternInstance false, so the copy is not marked as a
            // pattern instance.
            return copyTransform(transform, keepProducers, false);
        }
        
        public override IBoundaryCondition copyTransform(
				TransformXYZ transform, bool keepProducers, bool isGeometryPatternInstance)
        {
            PointXYZ newRootPoint = getRootPoint();
            if  (transform != null)
                newRootPoint = transform.transform(newRootPoint);
            // Used only when keepProducers is false; the copy then has a fixed root point rather
            // than sharing the original producer.
            PointHolderXYZ pointHolder = new PointHolderXYZ(newRootPoint);

	        SurfaceHolder newSurfaceHolder = surfaceHolder.copyTransform(transform, isGeometryPatternInstance);
	        
            // The target proxy and topology offset are shared unchanged; only the root point,
            // direction and surface holder are transformed.
            OffsetTopologyEndCondition roc = new OffsetTopologyEndCondition(getWorkspace(), 
                keepProducers? getRootPointProducer() : pointHolder,
                getDirectionProducer() != null ? getDirectionProducer().copyTransform(transform) : null,
                targetProxy,
                topologyOffset,
                getIsDepthNegative(),
                newSurfaceHolder);
	        if (isGeometryPatternInstance)
	        {
		        // Marking the copy as a pattern instance switches isValid and getTopologyTarget
		        // over to the transformed surface holder.
		        roc.setGeometryPatternInstanceTrue();
		        roc.setGeometryPatternTransform(transform);
	        }
		    // Evaluated after the pattern flags are set, so the depth is measured against the
		    // target the copy will actually use.
		    roc.getActualDepth(); // calc it to get the correct value set as a cached value
            return roc;
        }//end copy

        public override double getActualDepth()  {
            // determine the distance between the base point and the target surface in the direction of this condition
            if (!hasValidBoundingTopology())
                return 0.0;

            VectorXYZ dir = getDirection();
            PointXYZ point = getRootPoint();
		    PointXYZ intersectionPoint = PointXYZ.ORIGIN_XYZ;
            PointHolderXYZ pointHolder = new PointHolderXYZ(intersectionPoint);
		    double scale = 1.0;
		    if (targetProxy != null) {
		        TransformXYZ targetProxyTransformInvert = targetProxy.getTransform().invert();
				// The ray is moved into the target's own frame by the inverse proxy transform, and
				// distances measured there are divided by this scale: with a transform scaling by
				// 2, the inverse scales by 0.5, so a local distance of 4 becomes (1/0.5)*4 = 8
				// before topologyOffset is added.
				scale = targetProxyTransformInvert.scalingComponent();
		        dir = targetProxyTransformInvert.transform(dir);
		        point = targetProxyTransformInvert.transform(point);
		    }

            IRemote targetRemote = getTopologyTarget();
            if (targetRemote is IFace) {
                IFace target = (IFace)targetRemote;
				bool intersect = target.getSurfaceIntersectionPoint(point, dir, true, pointHolder);
		        if (!intersect) {
				    // When nothing lies ahead, the reverse direction is tried and a hit there
				    // flips the depth-negative flag, so the distance itself is never negative and
				    // the sign is carried by the flag.
				    intersect = target.getSurfaceIntersectionPoint(point, dir.negate(), true, pointHolder);
				    if (intersect)
				        changeIsDepthNegativeFlag();
		        }
				// A face with no hit in either direction falls through to the later checks and
				// ends at 0.0 unless it also matches one of them.
				if(intersect) return (1.0/scale)*point.distance(pointHolder.getPoint()) + topologyOffset;
            }
            if (targetRemote is IDesignPlane
                    || targetRemote is IDesignSlave) {                           
                IRemotePlaneProducerXYZ targetPlane = (IRemotePlaneProducerXYZ)targetRemote;
                bool[] compensationBuffer = new bool[1];
                // The single entry of compensationBuffer is set by getInteresectWithDirection;
                // when it is true the depth-negative flag is flipped.
                intersectionPoint = targetPlane.getPlane().getInteresectWithDirection(point, dir, compensationBuffer);
                // No intersection gives a depth of 0.0.
                if (intersectionPoint == null)
                    return 0.0;
                if (compensationBuffer[0])
                    changeIsDepthNegativeFlag();
                return (1.0/scale)*point.distance(intersectionPoint) + topologyOffset;
            }
            // Pattern instances reach this branch because getTopologyTarget returns the surface
            // holder for them; unlike the face case, a surface miss is not retried in the reverse
            // direction.
            if (targetRemote is SurfaceHolder && surfaceHolder.hasTarget())
            {
		        Object target = surfaceHolder.getHeldObject();
		        if (target is PlaneXYZ) {
			        bool[] compensationBuffer = new bool[1];
                    intersectionPoint = ((PlaneXYZ)target).getInteresectWithDirection(point, dir, compensationBuffer);
			        if (intersectionPoint == null) return 0.0;
			        if (compensationBuffer[0]) changeIsDepthNegativeFlag();
			        return (1.0/scale)*point.distance(intersectionPoint) + topologyOffset;
		        }
		        if (target is Surface) {
			        Surface surface = (Surface)target;
			        bool intersect = surface.getIntersectionPoint(point, dir, true, pointHolder);
			        if (intersect) return (1.0/scale)*point.distance(pointHolder.getPoint()) + topologyOffset;
		        }
            }
            return 0.0;
        }//end getActualDepth
        
        public override bool isValid()  {
	        // Validity follows the same source that getTopologyTarget uses.
	        if (getIsGeometryPatternInstance()) return surfaceHolder.hasTarget();
	        else return targetProxy != null;
        }//end isValid

        //********* interface methods *********
        public IDesignMember getTopologyMember()
        {
            // Null when the condition has no target proxy.
            return targetProxy==null? null : targetProxy.getMemberOriginal();
        }//end getTopologyMember

        public double getTopologyOffset()
        {
            return topologyOffset;
        }//end getTopologyOffset

        public IRemote getTopologyTarget()  {
	        if (getIsGeometryPatternInstance()) return surfaceHolder;
	        if (targetProxy != null) return targetProxy.findSimpleTarget(getWorkspace());
	        return null;
        }//end getTopologyTarget

        public override OperationTargetProxy getTargetTopologyProxy() {
            return targetProxy;
        }//end getTopologyTarget

        public bool hasValidBoundingTopology()
        {
            // Returning true means getActualDepth never takes its early 0.0 exit.
            return true;
        }//end hasValidBoundary

		public SurfaceHolder getSurfaceHolder(){
			return surfaceHolder;
		}
     }
}
