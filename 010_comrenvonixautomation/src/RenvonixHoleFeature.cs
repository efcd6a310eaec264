/*
 * Exposes one hole feature of a part design to COM clients as read-only properties. Most getters
 * first ask the part session whether this wrapper is still valid. They then take the operation
 * held by the design state, read as a hole operation, a hole info provider, or the Hole it
 * carries. The result is chosen by testing the concrete hole class or boundary-condition
 * interface. When the object is invalid, a lookup returns null or the type doesn't match, a getter
 * falls back to a default: -1 for most sizes, 0 for angles, offsets and some depths, false, null,
 * or an UNKNOWN enum member. Several getters catch exceptions, pass them wrapped as Java
 * throwables to the ExceptionMap singleton, and then return that same default.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;

namespace com.renvonix.automation
{
    /// <summary>
    /// ClassInterfaceType.None stops a class interface being generated for COM, so COM clients
    /// reach this object only through the interfaces listed on the class.
    /// </summary>
    [ComVisible(true),
    ClassInterface(ClassInterfaceType.None)]

    public class RenvonixHoleFeature : RenvonixPartFeature, com.ms.com.IUnknown, ValreVo.IADHoleFeature, com.renvonix.utils.IAdapter, com.ms.vjsharp.com.ICOMAccessable {
        /// <summary>
        /// Design state given to the constructor; every private helper reads the feature's
        /// operation from it, and getSource returns it unchanged.
        /// </summary>
        private com.renvonix.design.IDesignState state;

        /// <summary>
        /// Holds the wrapper built by getNETCallableWrapper, created on first request and reused
        /// afterwards; NonSerialized keeps it out of any serialized form.
        /// </summary>
        [NonSerialized]
        [JavaFlags(0x8082)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private object _ncw_obj;
    
    
        /// <summary>
        /// The same design state goes to the base class and is also kept here, so the helpers below
        /// can cast its operation without going through the base.
        /// </summary>
        public RenvonixHoleFeature(RenvonixRoot root, RenvonixPartSession session, com.renvonix.design.IDesignState state) 
                    : base(root, session, state) {
            this.state = state;
        }
    
    
        /// <summary>
        /// Constant answer that needs no state, so it is returned even when the object is no longer
        /// valid.
        /// </summary>
        public virtual ValreVo.ADPartFeatureType FeatureType {
            get {
                return ValreVo.ADPartFeatureType.PART_FEATURE_HOLE;
            }
        }
    
    
        /// <summary>
        /// Maps the concrete Hole class to the COM enum with a chain of `is` tests, where the first
        /// match wins. If one listed hole class derives from another, moving the tests changes
        /// which value is returned. Invalid objects, a missing operation or hole, and any unlisted
        /// class all give HOLE_UNKNOWN.
        /// </summary>
        public virtual ValreVo.ADHoleType HoleType {
            get {
                RenvonixHoleFeature thisObj = this;
                if (thisObj.isObjectValid()) {
                    com.renvonix.design.IHoleOperation holeOperation = thisObj.getHoleOperation();
                    if (holeOperation != null) {
                        com.renvonix.design.Hole hole = holeOperation.getHole();
                        if (hole != null) {
                            if (hole is com.renvonix.design.CounterBoredHole) {
                                return ValreVo.ADHoleType.HOLE_COUNTERBORED;
                            }
                            if (hole is com.renvonix.design.CounterBoredDrilledHole) {
                                return ValreVo.ADHoleType.HOLE_COUNTERBORED_DRILLED;
                            }
                            if (hole is com.renvonix.design.CounterDrilledHole) {
                                return ValreVo.ADHoleType.HOLE_COUNTERDRILL;
                            }
                            if (hole is com.renvonix.design.CounterDrilledDrilledHole) {
                                return ValreVo.ADHoleType.HOLE_COUNTERDRILL_DRILLED;
                            }
                            if (hole is com.renvonix.design.CounterSunkHole) {
                                return ValreVo.ADHoleType.HOLE_COUNTERSINK;
                            }
                            if (hole is com.renvonix.design.CounterSunkDrilledHole) {
                                return ValreVo.ADHoleType.HOLE_COUNTERSINK_DRILLED;
                            }
                            if (hole is com.renvonix.design.SimpleHole) {
                                return ValreVo.ADHoleType.HOLE_DRILLED;
                            }
                            if (hole is com.renvonix.design.SimpleDrilledHole) {
                                return ValreVo.ADHoleType.HOLE_DRILLED_ANGLE;
                            }
                            if (hole is com.renvonix.design.TaperedHole) {
                                return ValreVo.ADHoleType.HOLE_TAPERED;
                            }
                            if (hole is com.renvonix.design.TaperedDrilledHole) {
                                return ValreVo.ADHoleType.HOLE_TAPERED_DRILLED;
                            }
                        }
                    }
                }
                return ValreVo.ADHoleType.HOLE_UNKNOWN;
            }
        }
    
    
        /// <summary>
        /// Classifies how the hole ends by the interface its boundary condition implements: blind,
        /// through-all, or an offset from topology, which is reported as a mating surface. Anything
        /// else, including no condition, gives HOLE_UNKNOWN_DEPTHCONDITION. Depth relies on this
        /// value.
        /// </summary>
        public virtual ValreVo.ADHoleDepthCondition DepthConditionType {
            get {
                RenvonixHoleFeature thisObj = this;
                if (thisObj.isObjectValid()) {
                    com.renvonix.design.IBoundaryCondition boundaryCondition = thisObj.getBoundaryCondition();
                    if (boundaryCondition != null) {
                        if (boundaryCondition is com.renvonix.design.IBlindEndCondition) {
                            return ValreVo.ADHoleDepthCondition.HOLE_BLIND_DEPTHCONDITION;
                        }
                        if (boundaryCondition is com.renvonix.design.IThroughAllEndCondition) {
                            return ValreVo.ADHoleDepthCondition.HOLE_THROUGH_ALL_DEPTHCONDITION;
                        }
                        if (boundaryCondition is com.renvonix.design.IOffsetTopologyEndCondition) {
                            return ValreVo.ADHoleDepthCondition.HOLE_MATING_SURFACE_DEPTHCONDITION;
                        }
                    }
                }
                return ValreVo.ADHoleDepthCondition.HOLE_UNKNOWN_DEPTHCONDITION;
            }
        }
    
    
        /// <summary>
        /// Returns the surface the hole sketch lies on, wrapped for automation. A design plane
        /// becomes an ObnoFenPlane built with the session cast to RenvonixSession, and a topology
        /// face becomes a RenvonixFace built with the session cast to RenvonixPartSession. The
        /// plane test runs first, so a producer that is both gives a plane. Any other producer, or
        /// a missing sketch, gives null.
        /// </summary>
        public virtual object StartPlane {
            get {
                RenvonixHoleFeature thisObj = this;
                if (thisObj.isObjectValid()) {
                    com.renvonix.design.IHoleOperation holeOperation =
                             thisObj.getHoleOperation();
                    if (holeOperation != null) {
                        com.renvonix.design.IDesignSketch sketch =
                                holeOperation.getSketch();
                        if (sketch != null) {
                            com.renvonix.geometry.IRemotePlaneProducerXYZ sketchPlane = sketch.getPlaneProducer();
                            if (sketchPlane != null && sketchPlane is com.renvonix.design.IDesignPlane) {
                                com.renvonix.design.IDesignPlane plane = 
                                        ((com.renvonix.design.IDesignPlane) sketchPlane);
                                
                                return new ObnoFenPlane(((RenvonixRoot) get_Root()), 
                                        ((RenvonixSession) get_Session()), null, plane);
                            }
                            if (sketchPlane != null && sketchPlane is com.renvonix.topology.IFace) {
                                com.renvonix.topology.IFace face = ((com.renvonix.topology.IFace) sketchPlane);
                                
                                return new RenvonixFace(((RenvonixRoot) get_Root()), 
                                        ((RenvonixPartSession) get_Session()), face);
                            }
                        }
                    }
                }
                return null;
            }
        }
    
    
        /// <summary>
        /// Count comes straight from the hole info provider; an invalid object or no provider reads
        /// as 0 holes.
        /// </summary>
        public virtual int NumberOfHoles {
            get {
                RenvonixHoleFeature thisObj = this;
                if (thisObj.isObjectValid()) {
                    com.renvonix.engineering.IHoleInfoProvider holerInfoProvider = null;
                    holerInfoProvider = thisObj.getHoleInfoProvider();
                    if (holerInfoProvider != null) {
                        return holerInfoProvider.getNumberOfHoles();
                    }
                }
                return 0;
            }
        }
    
    
        /// <summary>
        /// Builds one 3D start point per hole centre node. Each node's UV start point is converted
        /// to XYZ and passed through the transform of the sketch plane. An empty or missing node
        /// sequence returns null rather than an empty array. Exceptions are handed to ExceptionMap,
        /// and the array as it stood is returned.
        /// </summary>
        public virtual System.Array StartPoints {
            get {
                RenvonixHoleFeature thisObj = this;
                Array retVal = null;
                try {
                    if (thisObj.isObjectValid()) {
                        com.renvonix.engineering.IHoleInfoProvider holerInfoProvider = null;
                        holerInfoProvider = thisObj.getHoleInfoProvider();
                        if (holerInfoProvider != null) {
                            // Obtain the hole center nodes
                            com.fenvovio.jgl.Sequence holeCenterNodes = 
                                holerInfoProvider.getHoleCenterNodes();
                            
                            if (holeCenterNodes != null && holeCenterNodes.size() > 0) {
                                // The array is sized to the node count before the loop; its
                                // element type is object and each filled slot holds a PointXYZ.
                                retVal =new System.Object[holeCenterNodes.size()];
                                // Position of the next slot to fill; it moves only when a point is
                                // actually stored.
                                int index = 0;
                                for (com.fenvovio.jgl.ForwardIterator iter =
                                    holeCenterNodes.start(); !iter.atEnd();) {
                                    
                                    // Elements of the centre-node sequence are cast to NodeUV, so
                                    // any other element type throws and lands in the catch below.
                                    com.renvonix.geometry.NodeUV node = ((com.renvonix.geometry.NodeUV) iter.nextElement());
                                    if (node != null) {
                                        // The sketch is fetched again from the hole operation for
                                        // every node; all points use the same plane producer.
                                        com.renvonix.design.IDesignSketch sketch =
                                            thisObj.getHoleOperation().getSketch();
                                        
                                        if (sketch != null) {
                                            com.renvonix.geometry.IRemotePlaneProducerXYZ sketchPlane = sketch.getPlaneProducer();
                                            
                                            // Maps the node from the sketch's own 2D frame into
                                            // the part's 3D coordinates using the plane's
                                            // transform.
                                            if (sketchPlane != null) {
                                                // Transform to master coordinate system
                                                com.renvonix.geometry.PointXYZ pointXYZ = 
                                                    sketchPlane.getPlane().asTransform().transform(node.getStart().asXYZ());
                                                
                                                ((IList) retVal)[index] = pointXYZ;
                                                // Advancing only after a store keeps stored points
                                                // packed from slot 0 in node order.
                                                index += 1;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                } catch (Exception exc) {
                    // Converts the .NET exception into a Java throwable so the shared ExceptionMap
                    // handler can process it; the getter does not rethrow.
                    java.lang.Throwable throwable;
                    ExceptionMap.getSingleton().handleException(throwable = 
                        com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exc));
                }
                return retVal;
            }
        }
    
    
        /// <summary>
        /// Nominal hole diameter from the info provider, or -1 when the object is invalid or has no
        /// provider.
        /// </summary>
        public virtual double Diameter {
            get {
                RenvonixHoleFeature thisObj = this;
                if (thisObj.isObjectValid()) {
                    com.renvonix.engineering.IHoleInfoProvider holerInfoProvider = null;
                    holerInfoProvider = thisObj.getHoleInfoProvider();
                    if (holerInfoProvider != null) {
                        return holerInfoProvider.getDiameter();
                    }
                }
                return -1;
            }
        }
    
    
        /// <summary>
        /// A depth is reported only for blind holes. Through-all and mating-surface holes have no
        /// fixed depth of their own, so they return -1, the same as an invalid object.
        /// </summary>
        public virtual double Depth {
            get {
                RenvonixHoleFeature thisObj = this;
                if (thisObj.isObjectValid()) {
                    com.renvonix.engineering.IHoleInfoProvider holerInfoProvider = null;
                    holerInfoProvider = thisObj.getHoleInfoProvider();
                    // DepthConditionType repeats the validity check and reads the boundary
                    // condition through the hole operation, separately from the provider fetched
                    // here.
                    if (holerInfoProvider != null && this.DepthConditionType.Equals(ValreVo.ADHoleDepthCondition.HOLE_BLIND_DEPTHCONDITION)) { 
                        return holerInfoProvider.getHoleDepth();
                    }
                }
                return -1;
            }
        }
    
    
        /// <summary>
        /// The counter diameter is read from the provider only when the hole is one of the two
        /// counterbored classes. Counterdrilled and countersunk holes have their own diameter
        /// getters below and give -1 here.
        /// </summary>
        public virtual double CounterBoreDiameter {
            get {
                RenvonixHoleFeature thisObj = this;
                if (thisObj.isObjectValid()) {
                    com.renvonix.engineering.IHoleInfoProvider holerInfoProvider = null;
                    holerInfoProvider = thisObj.getHoleInfoProvider();
                    if (holerInfoProvider != null) {
                        com.renvonix.design.IHoleOperation holeOperation = null;
                        holeOperation = thisObj.getHoleOperation();
                        if (holeOperation != null) {
                            com.renvonix.design.Hole hole = holeOperation.getHole();
                            if (hole != null && (hole is com.renvonix.design.CounterBoredHole || hole is 
                                            com.renvonix.design.CounterBoredDrilledHole)) {
                                
                                return holerInfoProvider.getCounterDiameter();
                            }
                        }
                    }
                }
                return -1;
            }
        }
    
    
        /// <summary>
        /// Unlike CounterBoreDiameter, this applies no hole-class test, so the provider's
        /// counterbore depth is returned for every hole type.
        /// </summary>
        public virtual double CounterBoreDepth {
            get {
                RenvonixHoleFeature thisObj = this;
                if (thisObj.isObjectValid()) {
                    com.renvonix.engineering.IHoleInfoProvider holerInfoProvider = null;
                    holerInfoProvider = thisObj.getHoleInfoProvider();
                    if (holerInfoProvider != null) {
                        return holerInfoProvider.getCBoreDepth();
                    }
                }
                return -1;
            }
        }
    
    
        /// <summary>
        /// Each drilled hole variant exposes its angle through its own accessor, either getAngle or
        /// getDrillAngle; the result is always converted to radians. Undrilled types, or no hole,
        /// give 0.
        /// </summary>
        public virtual double DrillAngle {
            get {
                RenvonixHoleFeature thisObj = this;
                if (thisObj.isObjectValid()) {
                    com.renvonix.design.IHoleOperation holeOperation = null;
                    holeOperation = thisObj.getHoleOperation();
                    if (holeOperation != null) {
                        com.renvonix.design.Hole hole = holeOperation.getHole();
                        if (hole != null) {
                            if (hole is com.renvonix.design.CounterBoredDrilledHole) {
                                return ((com.renvonix.design.CounterBoredDrilledHole) hole).getAngle().getRadians();
                            }
                            if (hole is com.renvonix.design.CounterDrilledDrilledHole) {
                                return ((com.renvonix.design.CounterDrilledDrilledHole) hole).getDrillAngle().getRadians();
                            }
                            if (hole is com.renvonix.design.CounterSunkDrilledHole) {
                                return ((com.renvonix.design.CounterSunkDrilledHole) hole).getAngle().getRadians();
                            }
                            if (hole is com.renvonix.design.SimpleDrilledHole) {
                                return ((com.renvonix.design.SimpleDrilledHole) hole).getAngle().getRadians();
                            }
                            if (hole is com.renvonix.design.TaperedDrilledHole) {
                                return ((com.renvonix.design.TaperedDrilledHole) hole).getDrillAngle().getRadians();
                            }
                        }
                    }
                }
                return 0;
            }
        }
    
    
        /// <summary>
        /// Read from the counterdrilled hole classes directly rather than from the info provider;
        /// other hole types give -1.
        /// </summary>
        public virtual double CounterDrillDiameter {
            get {
                RenvonixHoleFeature thisObj = this;
                if (thisObj.isObjectValid()) {
                    com.renvonix.design.Hole hole = thisObj.getHoleOperation().getHole();
                    if (hole != null) {
                        if (hole is com.renvonix.design.CounterDrilledHole) {
                            return ((com.renvonix.design.CounterDrilledHole) hole).getCounterDrillDiameter();
                        }
                        if (hole is com.renvonix.design.CounterDrilledDrilledHole) {
                            return ((com.renvonix.design.CounterDrilledDrilledHole) hole).getCounterDrillDiameter();
                        }
                    }
                }
                return -1; 
            }
        }
    
    
        /// <summary>
        /// A non-counterdrilled hole gives 0 here rather than -1, so a zero result alone doesn't
        /// show that the hole has a counterdrill.
        /// </summary>
        public virtual double CounterDrillDepth {
            get {
                RenvonixHoleFeature thisObj = this;
                if (thisObj.isObjectValid()) {
                    com.renvonix.design.Hole hole = thisObj.getHoleOperation().getHole();
                    if (hole != null) {
                        if (hole is com.renvonix.design.CounterDrilledHole) {
                            return ((com.renvonix.design.CounterDrilledHole) hole).getCounterDrillDepth();
                        }
                        if (hole is com.renvonix.design.CounterDrilledDrilledHole) {
                            return ((com.renvonix.design.CounterDrilledDrilledHole) hole).getCounterDrillDepth();
                        }
                    }
                }
                return 0; 
            }
        }
    
    
        /// <summary>
        /// Counterdrill angle in radians for the two counterdrilled classes, otherwise 0.
        /// </summary>
        public virtual double CounterDrillAngle {
            get {
                RenvonixHoleFeature thisObj = this;
                if (thisObj.isObjectValid()) {
                    com.renvonix.design.Hole hole = thisObj.getHoleOperation().getHole();
                    if (hole != null) {
                        if (hole is com.renvonix.design.CounterDrilledHole) {
                            return ((com.renvonix.design.CounterDrilledHole) hole).getCounterDrillAngle().getRadians();
                        }
                        if (hole is com.renvonix.design.CounterDrilledDrilledHole) {
                            return ((com.renvonix.design.CounterDrilledDrilledHole) hole).getCounterDrillAngle().getRadians();
                        }
                    }
                }
                return 0; 
            }
        }
    
    
        /// <summary>
        /// Countersink diameter for the two countersunk classes, otherwise -1.
        /// </summary>
        public virtual double CounterSinkDiameter {
            get {
                RenvonixHoleFeature thisObj = this;
                if (thisObj.isObjectValid()) {
                    com.renvonix.design.Hole hole = thisObj.getHoleOperation().getHole();
                    if (hole != null) {
                        if (hole is com.renvonix.design.CounterSunkHole) {
                            return ((com.renvonix.design.CounterSunkHole) hole).getCounterSinkDiameter();
                        }
                        if (hole is com.renvonix.design.CounterSunkDrilledHole) {
                            return ((com.renvonix.design.CounterSunkDrilledHole) hole).getCounterSinkDiameter();
                        }
                    }
                }
                return -1; 
            }
        }
    
    
        /// <summary>
        /// Countersink angle in radians for the two countersunk classes, otherwise 0.
        /// </summary>
        public virtual double CounterSinkAngle {
            get {
                RenvonixHoleFeature thisObj = this;
                if (thisObj.isObjectValid()) {
                    com.renvonix.design.Hole hole = thisObj.getHoleOperation().getHole();
                    if (hole != null) {
                        if (hole is com.renvonix.design.CounterSunkHole) {
                            return ((com.renvonix.design.CounterSunkHole) hole).getCounterSinkAngle().getRadians();
                        }
                        if (hole is com.renvonix.design.CounterSunkDrilledHole) {
                            return ((com.renvonix.design.CounterSunkDrilledHole) hole).getCounterSinkAngle().getRadians();
                        }
                    }
                }
                return 0; 
            }
        }
    
    
        /// <summary>
        /// Major diameter exists only on the two tapered classes; every other hole gives -1.
        /// </summary>
        public virtual double MajorDiameter {
            get {
                RenvonixHoleFeature thisObj = this;
                if (thisObj.isObjectValid()) {
                    com.renvonix.design.Hole hole = thisObj.getHoleOperation().getHole();
                    if (hole != null) {
                        if (hole is com.renvonix.design.TaperedHole) {
                            return ((com.renvonix.design.TaperedHole) hole).getMajorDiameter();
                        }
                        if (hole is com.renvonix.design.TaperedDrilledHole) {
                            return ((com.renvonix.design.TaperedDrilledHole) hole).getMajorDiameter();
                        }
                    }
                }
                return -1; 
            }
        }
    
    
        /// <summary>
        /// For tapered holes the minor diameter is the generic Hole diameter. The tapered test only
        /// limits which holes answer, and other types give -1.
        /// </summary>
        public virtual double MinorDiameter {
            get {
                RenvonixHoleFeature thisObj = this;
                if (thisObj.isObjectValid()) {
                    com.renvonix.design.Hole hole = thisObj.getHoleOperation().getHole();
                    if (hole != null) {
                        if (hole is com.renvonix.design.TaperedHole) {
                            return hole.getDiameter();
                        }
                        if (hole is com.renvonix.design.TaperedDrilledHole) {
                            return hole.getDiameter();
                        }
                    }
                }
                return -1; 
            }
        }
    
    
        /// <summary>
        /// Returns the face a mating-surface hole stops at. Only an offset-topology end condition
        /// whose target is a topology face gives a result; it is wrapped in a new RenvonixFace on
        /// each call. Errors go to ExceptionMap and give null.
        /// </summary>
        public virtual ValreVo.IADFace LimitingGeometry {
            get {
                RenvonixHoleFeature thisObj = this;
                try {
                    if (thisObj.isObjectValid()) {
                        com.renvonix.design.IBoundaryCondition boundaryCondition = thisObj.getBoundaryCondition();
                        if (boundaryCondition != null && boundaryCondition is com.renvonix.design.IOffsetTopologyEndCondition) {
                            com.renvonix.net.IRemote target = ((com.renvonix.design.IOffsetTopologyEndCondition) boundaryCondition).getTopologyTarget();
                            if (target != null && target is com.renvonix.topology.IFace) {
                                return new RenvonixFace(((RenvonixRoot) get_Root()), 
                                        ((RenvonixPartSession) get_Session()), (com.renvonix.topology.IFace) target);
                            }
                        }
                    }
                } catch (Exception exc) {
                    java.lang.Throwable throwable;
                    ExceptionMap.getSingleton().handleException(throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exc));
                }
                return null;
            }
        }
    
    
        /// <summary>
        /// Offset of the hole end from its limiting face. Any other end condition gives 0, which a
        /// real zero offset also gives, so callers should check DepthConditionType to tell the two
        /// apart.
        /// </summary>
        public virtual double OffsetFromLimitingGeometry {
            get {
                RenvonixHoleFeature thisObj = this;
                if (thisObj.isObjectValid()) {
                    com.renvonix.design.IBoundaryCondition boundaryCondition = thisObj.getBoundaryCondition();
                    if (boundaryCondition != null && boundaryCondition
                                is com.renvonix.design.IOffsetTopologyEndCondition) {
                        
                        return ((com.renvonix.design.IOffsetTopologyEndCondition) 
                                        boundaryCondition).getTopologyOffset();
                    }
                }
                return 0; 
            }
        }

    
        /// <summary>
        /// Asks the info provider whether the hole carries a tapped thread; invalid objects, no
        /// provider, or an exception all give false.
        /// </summary>
        public virtual bool HasThread {
            get {
                RenvonixHoleFeature thisObj = this;
                try {
                    if (thisObj.isObjectValid()) {
                        com.renvonix.engineering.IHoleInfoProvider holerInfoProvider = null;
                        holerInfoProvider = thisObj.getHoleInfoProvider();
                       
                        if (holerInfoProvider != null) {
                            return holerInfoProvider.hasTappedThread();
                        }
                    }
                } catch (Exception exc) {
                    java.lang.Throwable throwable;
                    ExceptionMap.getSingleton().handleException(throwable = 
                            com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exc));
                }
                return false;
            }
        }
    
    
        /// <summary>
        /// Wraps the hole's tapped-thread data in a new RenvonixTappedThreadInfo on every call; a
        /// hole without a thread, or an error, gives null.
        /// </summary>
        public virtual ValreVo.IADTappedThreadInfo TappedThread {
            get {
                RenvonixHoleFeature thisObj = this;
                try {
                    if (thisObj.isObjectValid()) {
                        com.renvonix.design.Hole hole = thisObj.getHoleOperation().getHole();
                        if (hole != null) {
                            com.renvonix.engineering.TappedThread thread = hole.getTappedThread();
                            if (thread != null) {
                                return new RenvonixTappedThreadInfo(thread);
                            }
                        }
                    }
                } catch (Exception exc) {
                    java.lang.Throwable throwable;
                    ExceptionMap.getSingleton().handleException(throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exc));
                }
                return null;
            }
        }
    
    
        /// <summary>
        /// Looks up the session's existing automation wrapper for the hole's sketch and casts it to
        /// RenvonixSketch. There is no validity check here beyond what getOperation does; any
        /// exception on the way is passed to ExceptionMap and null is returned.
        /// </summary>
        public virtual ValreVo.IADSketch Sketch {
            get {
                RenvonixHoleFeature thisObj = this;
                try {
                    return (RenvonixSketch) ((RenvonixSession) get_Session()).getAutomationWrapper(
                                    thisObj.getOperation().getSketch());
                } catch (Exception exc) {
                    java.lang.Throwable throwable;

                    ExceptionMap.getSingleton().handleException(throwable = 
                                    com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exc));
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the underlying design state, the same object every getter reads its operation
        /// from.
        /// </summary>
        public override object getSource() {
            return state;
        }
    
        /// <summary>
        /// This feature supplies no text and always returns null.
        /// </summary>
        public override string getText() {
            return null;
        }
    
        /// <summary>
        /// Unlike getHoleOperation, this checks validity itself and returns null for a stale
        /// object; only the Sketch getter uses it.
        /// </summary>
        private com.renvonix.design.IHoleOperation getOperation() {
            RenvonixHoleFeature thisObj = this;
            if (thisObj.isObjectValid()) {
                return (com.renvonix.design.IHoleOperation) state.getOperation();
            }
            return null;
        }
    
        /// <summary>
        /// Checks only that state is set and leaves the validity check to its callers; the cast
        /// assumes the state's operation is a hole operation.
        /// </summary>
        private com.renvonix.design.IHoleOperation getHoleOperation() {
            if (state != null) {
                return (com.renvonix.design.IHoleOperation) state.getOperation();
            } 
            return null;
        }
    
        /// <summary>
        /// Casts the same operation object to a different interface, so the state's operation has
        /// to implement both IHoleOperation and IHoleInfoProvider for the provider-based getters to
        /// work.
        /// </summary>
        private com.renvonix.engineering.IHoleInfoProvider getHoleInfoProvider() {
            if (state != null) {
                return (com.renvonix.engineering.IHoleInfoProvider) state.getOperation();
            } 
            return null;
        }

        /// <summary>
        /// Follows state to operation, to hole, to boundary condition, returning null at the first
        /// missing link. It does not check validity; its callers do that before calling.
        /// </summary>
        private com.renvonix.design.IBoundaryCondition getBoundaryCondition() {
            RenvonixHoleFeature thisObj = this;
            com.renvonix.design.IHoleOperation holeOperation = thisObj.getHoleOperation();
            if (holeOperation != null) {
                com.renvonix.design.Hole hole = holeOperation.getHole();
                if (hole != null) {
                    return hole.getBoundaryCondition();
                }
            }
            return null;
        }
    
        /// <summary>
        /// Validity is decided by the session, which is cast to RenvonixPartSession, so this
        /// wrapper always needs a part session to work.
        /// </summary>
        private bool isObjectValid() {
            return ((RenvonixPartSession) get_Session()).isObjectValid(this);
        }
    
    
        // Default implementation of getNETCallableWrapper() added by the JPI.
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JavaFlags(0x8001)]
        public override object getNETCallableWrapper() {
            // The wrapper is created on the first call and cached in _ncw_obj, so every later call
            // returns that same instance.
            if (_ncw_obj == null)
                _ncw_obj = new RenvonixHoleFeature_NCW(this);
            return _ncw_obj;
        }
    }
}
