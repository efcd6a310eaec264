/*
 * Builds a helix-shaped solid from the closed figures of a sketch, as a boolean operation around
 * an axis. The constructors store an axis proxy, ten numeric and angle parameters, three flags and
 * four integer type codes, and can make this operation the owner of the parameters that are not
 * null. When a tool body is needed, newClosedFigureToolBody turns the figures into a planar body
 * and resolves the axis through the proxy against the current workspace. It then passes every
 * setting to SolidBodyFactory.makeHelix, using 0.0 for any missing parameter. copyTransform and
 * mirror build new operations around a transformed sketch and a new workspace axis, and they share
 * the parameter objects with the source.
 */
using com.renvonix.geometry;
using com.renvonix.design;
using com.renvonix.design.server;
using com.renvonix.topology;
using com.renvonix.topology.server;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.design.ops
{
    public class HelixOperation : BooleanSketchOperation, IHelixOperation
    {

        /// <summary>
        /// The axis is never cached; it is resolved through findAxisTarget each time it is needed.
        /// When this is null, newClosedFigureToolBody throws HelixIllDefinedAxisException and
        /// getAxisProducer returns null.
        /// </summary>
        private OperationTargetProxy        axisProxy;
        /// <summary>
        /// Any of the ten parameter fields may be null. Every reader in this class checks for null
        /// and uses 0.0 in place of a missing value.
        /// </summary>
        private DoubleParameter             height;
        private DoubleParameter             pitch;
        private DoubleParameter             revolutions;
        private DoubleParameter             pitchRatio;
        private DoubleParameter             pitchEnd;
        /// <summary>
        /// The five angle parameters reach makeHelix in radians, through getAngle().getRadians().
        /// </summary>
        private AngleParameter              taper;
        private AngleParameter              startTransitionAngle;
        private AngleParameter              startFlatAngle;
        private AngleParameter              endTransitionAngle;
        private AngleParameter              endFlatAngle;
        /// <summary>
        /// Of all the stored settings, mirror changes only clockwise; copyTransform keeps every
        /// setting as it is.
        /// </summary>
        private bool                        clockwise;
        private bool                        reverse;
        private bool                        parallelOrientation;
        /// <summary>
        /// The four type codes are not interpreted here. They go unchanged to makeHelix and into
        /// every copy and mirror.
        /// </summary>
        private int                         helixType;
        private int                         pitchType;
        private int                         startConditionType;
        private int                         endConditionType;

        
        /// <summary>
        /// Convenience form that passes true for setParameterOwner, so this operation becomes the
        /// owner of each parameter that is not null.
        /// </summary>
        public HelixOperation(BooleanOperator @operator, DesignSketch sketch, OperationTargetProxy axisProxy, DoubleParameter height, DoubleParameter pitch, DoubleParameter revolutions, DoubleParameter pitchRatio, DoubleParameter pitchEnd, AngleParameter taper, AngleParameter startTransitionAngle, AngleParameter startFlatAngle, AngleParameter endTransitionAngle, AngleParameter endFlatAngle, bool clockwise, bool reverse, bool parallelOrientation, int helixType, int pitchType, int startConditionType, int endConditionType)
            : this(@operator, sketch, axisProxy, height, pitch, revolutions, pitchRatio, pitchEnd, taper, startTransitionAngle, startFlatAngle, endTransitionAngle, endFlatAngle, clockwise, reverse, parallelOrientation, helixType, pitchType, startConditionType, endConditionType, true)
        {
        }

        /// <summary>
        /// Full form. copyTransform and mirror pass false for setParameterOwner, so the parameters
        /// they share with the source keep the source as their owner.
        /// </summary>
        public HelixOperation(BooleanOperator @operator, DesignSketch sketch, OperationTargetProxy axisProxy, DoubleParameter height, DoubleParameter pitch, DoubleParameter revolutions, DoubleParameter pitchRatio, DoubleParameter pitchEnd, AngleParameter taper, AngleParameter startTransitionAngle, AngleParameter startFlatAngle, AngleParameter endTransitionAngle, AngleParameter endFlatAngle, bool clockwise, bool reverse, bool parallelOrientation, int helixType, int pitchType, int startConditionType, int endConditionType, bool setParameterOwner)
            : base(sketch, @operator)
        {
            
            this.axisProxy = axisProxy;

            
            this.height = height;
            
            // A null parameter is stored as null without error. Ownership is set only on
            // parameters that are not null, and only when setParameterOwner is true; the same
            // pattern repeats for each parameter below.
            if(height != null) 
            {
                if(setParameterOwner) 
                {
                    height.setOwner(this);
                }
            }
            
            this.pitch = pitch;
            
            if(pitch != null) 
            {
                if(setParameterOwner) 
                {
                    pitch.setOwner(this);
                }
            }
        
            this.revolutions = revolutions;

            if(revolutions != null)
            {
                if(setParameterOwner)
                {
                    revolutions.setOwner(this);
                }
            }

            this.pitchRatio = pitchRatio;

            if(pitchRatio != null)
            {
                if(setParameterOwner)
                {
                    pitchRatio.setOwner(this);
                }
            }

            this.pitchEnd = pitchEnd;

            if(pitchEnd != null)
            {
                if(setParameterOwner)
                {
                    pitchEnd.setOwner(this);
                }
            }

            this.taper = taper;

            if(taper != null)
            {
                if(setParameterOwner)
                {
                    taper.setOwner(this);
                }
            }

            this.startTransitionAngle = startTransitionAngle;

            if(startTransitionAngle != null)
            {
                if(setParameterOwner)
                {
                    startTransitionAngle.setOwner(this);
                }
            }

            this.startFlatAngle = startFlatAngle;

            if(startFlatAngle != null)
            {
                if(setParameterOwner)
                {
                    startFlatAngle.setOwner(this);
                }
            }

            this.endTransitionAngle = endTransitionAngle;

            if(endTransitionAngle != null)
            {
                if(setParameterOwner)
                {
                    endTransitionAngle.setOwner(this);
                }
            }

            this.endFlatAngle = endFlatAngle;

            if(endFlatAngle != null)
            {
                if(setParameterOwner)
                {
                    endFlatAngle.setOwner(this);
                }
            }

            // Flags and type codes are plain values, so each instance keeps its own copy even when
            // its parameter objects are shared with another operation.
            this.clockwise = clockwise ;
            this.reverse   = reverse ;
            this.parallelOrientation = parallelOrientation ;
            this.helixType = helixType ;
            this.pitchType = pitchType ;
            this.startConditionType = startConditionType;
            this.endConditionType   = endConditionType;
        }
        
        /// <summary>
        /// Returns the proxy itself, not a resolved axis; getAxisProducer does the workspace
        /// lookup.
        /// </summary>
        public virtual OperationTargetProxy getAxisProxy() 
        {
            return axisProxy ;
        }


        public virtual bool getClockwise() 
        {
            return clockwise ;
        }

        public virtual int getEndConditionType() 
        { 
            return endConditionType;
        }

        /// <summary>
        /// The parameter getters return the fields through the IAngleParameter and IDoubleParameter
        /// interfaces, and may return null for any parameter left unset.
        /// </summary>
        public virtual IAngleParameter getEndFlatAngle()
        {
            return endFlatAngle ;
        }


        public virtual IAngleParameter getEndTransitionAngle() 
        {
            return endTransitionAngle ;
        }

        public virtual IDoubleParameter getHeight() 
        {
            return height ;
        }
        
        public virtual int getHelixType() 
        {
            return helixType ;
        }

        public virtual bool getParallelOrientation() 
        {
            return parallelOrientation ;
        }    
        

        public virtual IDoubleParameter getPitch() 
        {
            return pitch ;
        }
        
        public virtual IDoubleParameter getPitchEnd() 
        {
            return pitchEnd ;
        }

        public virtual IDoubleParameter getPitchRatio() 
        {
            return pitchRatio ;
        }
        
        public virtual int getPitchType() 
        {
            return pitchType ;
        }
        

        
        public virtual bool getReverse() 
        {
            return reverse ;
        }

        public virtual IDoubleParameter getRevolutions() 
        {
            return revolutions ;
        }

        public virtual int getStartConditionType() 
        {
            return startConditionType ;
        } 

        public virtual IAngleParameter getStartFlatAngle()
        {
            return startFlatAngle ;
        }


        public virtual IAngleParameter getStartTransitionAngle() 
        {
            return startTransitionAngle ;
        }


        public virtual IAngleParameter getTaper() 
        {
            return taper ;
        }

        
        /// <summary>
        /// Produces the helix body in the given transaction from the figure on the given plane. The
        /// source sketch is not changed.
        /// </summary>
        protected internal override SolidBody newClosedFigureToolBody(TopologyTransaction transaction, PlaneXYZ plane, FigureUV figure, HashMap loopIdMap)
        { 
            SolidBody       toolBody ;
            
            // Only the closed figures feed the planar body. If the factory returns null, the
            // operation is rejected with InvalidGeometryForOperationException.
            toolBody = SolidBodyFactory.getSingleton().newPlanarBodyByFigures(transaction, plane, figure.getClosedFigures()) ;
           
            if (toolBody == null)
            {
                throw new InvalidGeometryForOperationException(this) ;
            }
            
            
            // This check runs after the planar body is attempted, so a sketch that yields no body
            // is reported before a missing axis.
            if (axisProxy == null)
            {
                throw new HelixIllDefinedAxisException() ;
            }
            
            IRemoteAxisProducerXYZ              axisProducerXYZ;
            AxisXYZ                             axis;
            SolidBody                           body;
            
            // The axis is resolved again through the workspace on every call rather than being
            // stored.
            axisProducerXYZ = axisProxy.findAxisTarget(getWorkspace());
            axis            = axisProducerXYZ.getAxis() ;
            // Each optional parameter becomes 0.0 when it is null. For example, a null taper
            // passes 0.0 radians, while a 5 degree taper passes about 0.0873. A loopIdMap passed
            // in takes precedence over the sketch's own map.
            body            = SolidBodyFactory.getSingleton().makeHelix(transaction, 
                                                                        axis.origin,
                                                                        axis.direction,
                                                                        clockwise,
                                                                        reverse,
                                                                        helixType, 
                                                                        (getHeight()                != null) ? getHeight().getDoubleValue()             : 0.0,
                                                                        (getRevolutions()           != null) ? getRevolutions().getDoubleValue()        : 0.0,
                                                                        getPitchType(),
                                                                        (getPitch()                 != null) ? getPitch().getDoubleValue()              : 0.0,
                                                                        (getPitchEnd()              != null) ? getPitchEnd().getDoubleValue()           : 0.0,
                                                                        (getPitchRatio()            != null) ? getPitchRatio().getDoubleValue()         : 0.0,
                                                                        (getTaper()                 != null) ? getTaper().getAngle().getRadians()       : 0.0,
                                                                        getStartConditionType(),
                                                                        (getStartTransitionAngle()  != null) ? getStartTransitionAngle().getAngle().getRadians() : 0.0,
                                                                        (getStartFlatAngle()        != null) ? getStartFlatAngle().getAngle().getRadians()       : 0.0,
                                                                        getEndConditionType(),
                                                                        (getEndTransitionAngle()    != null) ? getEndTransitionAngle().getAngle().getRadians()   : 0.0,
                                                                        (getEndFlatAngle()          != null) ? getEndFlatAngle().getAngle().getRadians()         : 0.0,
                                                                        toolBody,
                                                                        getParallelOrientation(),
                                                                        (loopIdMap != null) ? loopIdMap : this.getSketch().getLoopIdMap()) ;

            return body ;
        }

        
        /// <summary>
        /// Builds a transformed duplicate. The sketch is copied with the transform, and the
        /// currently resolved axis is transformed and wrapped in a new DesignPrimaryAxis named
        /// CopyPattern in the same workspace. The copy therefore points at its own axis object
        /// rather than the original target.
        /// </summary>
        public override TopologyOperation copyTransform(TransformXYZ transform)
        {
            DesignSketch               designSketch=null;
            DesignSketch               designSketchCopy ;
            DesignPrimaryAxis          workspaceAxis;
            OperationTargetProxy       targetProxy;
            AxisXYZ                    revolveAxis;
            AxisXYZ                    transformedAxis;
            TopologyOperation          operation;
            
            designSketch     = (DesignSketch)getSketch();

            designSketchCopy = designSketch.copyTransform(transform);
            revolveAxis      = getRevolveAxis() ;
            // When no axis can be resolved, the method flags it with ErrorHandling.assert and then
            // continues with an axis through the origin along the unit X normal, so a copy is
            // still returned.
            if(revolveAxis == null)
            {
                ErrorHandling.assert(false, "Helix Operation: Unknown targetProxy type");
                revolveAxis = new AxisXYZ(PointXYZ.ORIGIN_XYZ, VectorXYZ.UNIT_NORMAL_X);
            }
            transformedAxis  = transform.transform(revolveAxis);
            // The copy keeps the source's winding; unlike mirror, clockwise is passed through
            // unchanged.
            workspaceAxis    = new DesignPrimaryAxis(getWorkspace(), transformedAxis, "CopyPattern");
            targetProxy      = new OperationTargetProxy(workspaceAxis);

            // The parameter objects are shared with the source rather than duplicated. Passing
            // false leaves the source operation as their owner.
            operation =  new HelixOperation(getOperator(), 
                                            designSketchCopy,
                                            targetProxy, 
                                            height, 
                                            pitch, 
                                            revolutions, 
                                            pitchRatio, 
                                            pitchEnd, 
                                            taper, 
                                            startTransitionAngle, 
                                            startFlatAngle, 
                                            endTransitionAngle, 
                                            endFlatAngle, 
                                            clockwise, 
                                            reverse,
                                            parallelOrientation,
                                            helixType, 
                                            pitchType, 
                                            startConditionType, 
                                            endConditionType,
                                            false);
            return operation;
        }

        /// <summary>
        /// Always true: the helix accepts sketches whose figures use complex primitives.
        /// </summary>
        public override bool supportsComplexFigurePrimitives()
        {
            return true ;
        }

        /// <summary>
        /// Reflects the sketch and the resolved axis through the plane, then wraps the reflected
        /// axis in a new DesignPrimaryAxis named MirroredAxis, which the new operation's proxy
        /// targets.
        /// </summary>
        public override TopologyOperation mirror(PlaneXYZ plane)
        {
            // negative is always true, so clockwise^negative inverts the winding. A reflection
            // reverses handedness: a clockwise helix mirrors to a counter-clockwise one, and the
            // reverse.
            bool                    negative=true;
            DesignSketch            designSketch            = (DesignSketch)getSketch();
            DesignSketch            designSketchMirrored    = designSketch.mirror(plane);
            TransformXYZ            mirroringTransform      = plane.mirrorAbout();
            AxisXYZ                 revolveAxis             = getRevolveAxis();
            OperationTargetProxy    targetProxy ; 

            // Same fallback as copyTransform: flag the failure, then use an axis through the
            // origin along the unit X normal so that a mirrored operation is still built.
            if(revolveAxis == null)
            {
                ErrorHandling.assert(false, "Helix Operation: Unknown targetProxy type");
                revolveAxis = new AxisXYZ(PointXYZ.ORIGIN_XYZ, VectorXYZ.UNIT_NORMAL_X);
            }
            AxisXYZ                 mirrorRevolveAxis   = mirroringTransform.transform(revolveAxis);
            DesignPrimaryAxis       workspaceAxis      = new DesignPrimaryAxis(getWorkspace(), mirrorRevolveAxis, "MirroredAxis");

            targetProxy = new OperationTargetProxy(workspaceAxis);

            // The parameter objects are shared with the source operation, not copied. Passing false
            // keeps the source as their owner, while later edits to height, pitch and the other
            // settings still reach this copy through the shared objects.
            return new HelixOperation(getOperator(),
                                      designSketchMirrored,
                                      targetProxy,  
                                      height,
                                      pitch,
                                      revolutions,
                                      pitchRatio,
                                      pitchEnd,
                                      taper,
                                      startTransitionAngle,
                                      startFlatAngle,
                                      endTransitionAngle,
                                      endFlatAngle,
                                      clockwise^negative,
                                      reverse,
                                      parallelOrientation,
                                      helixType,
                                      pitchType,
                                      startConditionType,
                                      endConditionType,
                                      false);
        }

        /// <summary>
        /// General helix error that carries either a literal message or a resource ID, as chosen by
        /// isResourceID.
        /// </summary>
        public class HelixException : TopologyException
        {
            public HelixException(string messageOrResourceID, bool isResourceID)
                : base(messageOrResourceID, isResourceID)
            {
            }

            /// <summary>
            /// Calls ObjectImpl.clone on this instance first, then returns the shallow copy from
            /// the base MemberwiseClone.
            /// </summary>
            public override object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
        }

        /// <summary>
        /// Thrown by newClosedFigureToolBody when the operation has no axis proxy. Its fixed
        /// message string is treated as a resource ID.
        /// </summary>
        public class HelixIllDefinedAxisException : TopologyException
        {
            public HelixIllDefinedAxisException()
                : base("SERVER_THE_AXIS_FOR", true)
            {
            }

            public override object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
        }



        /// <summary>
        /// Returns null when there is no proxy. Otherwise it resolves the proxy against the current
        /// workspace on every call, with no caching.
        /// </summary>
        public virtual IRemoteAxisProducerXYZ getAxisProducer()
        {
            return axisProxy == null ? null : axisProxy.findAxisTarget(getWorkspace());
        }

        /// <summary>
        /// Returns null when either the proxy or its producer is missing. copyTransform and mirror
        /// treat that null as an unknown target and fall back to a default axis.
        /// </summary>
        private AxisXYZ getRevolveAxis()
        {
            IRemoteAxisProducerXYZ producer = getAxisProducer();
            return producer == null ? null : producer.getAxis();
        }
    }
}
