/*
 * Turns two target proxies into a mate constraint between reference figures. The constructor wraps
 * the first proxy as the first MateTarget and adds the second to the second-target set, then
 * stores the mate flags. execute builds and applies a constraint pair only when none exists yet,
 * and can then evaluate the owning assembly's constraint context. Angle constraints pass the
 * stored axis direction into the pair before constrain and read it back afterwards. Subclasses
 * supply the concrete pair through newConstraint.
 */
using System;

using com.renvonix.design.server;
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.utils;

using com.ms.vjsharp.cor;

namespace com.renvonix.design.ops {
    /*-----------------------------------------------------------------------------------*/
    /* DESIGN MATE OPERATION                                                             */
    /*-----------------------------------------------------------------------------------*/

    public abstract class DesignMateOperation : MateOperation, IDesignMateOperation {
    

        #region fields 

        /// <summary>
        /// An instance field set to 1; execute compares each new pair's getType() with it to decide
        /// whether the angle axis handling runs.
        /// </summary>
        readonly public int ANGLE_CONSTRAINT = 1;

        bool aligned;
        bool oriented;
        bool nonspecified;
        bool preferTargetAxis;

        int type;
        /// <summary>
        /// Null means no angle axis is stored; initAngleConstraint reads it and getAxisDirection
        /// overwrites it from the applied constraint.
        /// </summary>
        VectorXYZ angleAxisDirection = null;
          
        #endregion

        public DesignMateOperation(
            DesignWorkspace workspace,int type, 
            OperationTargetProxy firstTarget, OperationTargetProxy secondTarget,
            bool aligned, bool oriented, bool nonspecified, bool preferTargetAxis) 
            : base(workspace) {

            first = new MateTarget(this,this,firstTarget);
            getSecondTargetSet().add(new MateTarget(this,this,secondTarget));

            this.aligned = aligned;
            this.oriented = oriented;
            this.nonspecified = nonspecified;
            this.preferTargetAxis = preferTargetAxis;
            this.type = type;
        }


        #region MateOperation methods

        public virtual bool getAligned() { return aligned; }
        public virtual IAngleParameter getAngle() { return null; }
        public virtual IDoubleParameter getDistance() { return null; }
        
        public virtual bool getNonSpecified() { return nonspecified; }
        public virtual bool getOriented() { return oriented; }
        public virtual int getType() { return type; }

        public virtual VectorXYZ getAngleAxisDirection() { return angleAxisDirection; }
        public virtual bool getPreferTargetAxis() { return preferTargetAxis; }

        #endregion

        #region setters and initializers

        public override void execute(Mating mating,bool evaluate) {

            // Both flags are set at the start of every call, so wasExecutedFlag is true even when
            // no new constraint gets built.
            hasExecuteErrors = false;
            bool constrained = false;
            
            wasExecutedFlag = true;
            setMating(mating);

            // The constraint is built at most once; on later calls with a pair already present,
            // only checkStatus (when evaluate is true) runs.
            if (getConstraintPair() == null) {
                try {                    
                    // These flags record how far construction got before any exception, one step
                    // at a time.
                    firstFigureCreated = secondFigureCreated = constraintApplied = false;   

                    first.checkValidMember();
                    getSecond().checkValidMember();

                    // The same preferTargetAxis choice is used for both sides, so both figures are
                    // resolved the same way.
                    IReferenceFigureXYZ firstFigure = getFirstReferenceFigure (preferTargetAxis);  firstFigureCreated = true;                
                    IReferenceFigureXYZ secondFigure = getSecond().getReferenceFigure (preferTargetAxis);  secondFigureCreated = true;

                    var cp1 = newConstraint(); 
                    constraints.add(cp1);
                    cp1.setFirstHalfspace(first.getHalfspace());
                    cp1.setSecondHalfspace(getSecond().getHalfspace());
                    
                    // The stored axis has to be on the pair before constrain uses it; after
                    // constrain, getAxisDirection copies back whatever axis the pair ended up
                    // with.
                    if (cp1.getType() == ANGLE_CONSTRAINT) initAngleConstraint(cp1);
                    
                    cp1.constrain (firstFigure, secondFigure);  constraintApplied = true;
                    
                    if (cp1.getType() == ANGLE_CONSTRAINT) getAxisDirection(cp1);
                    
                    if (evaluate) {
                        DesignAssembly A1 = mating.getAssemblyLocal();
                        // constrained becomes true only after evaluateConstraintContext returns
                        // without throwing.
                        A1.evaluateConstraintContext();     constrained = true;
                    }                    
                }
                catch (Exception t) {
                    // Exceptions are not rethrown: the error flag is set, partial work is rolled
                    // back, and the exception text is stored on the mating.
                    hasExecuteErrors = true;
                    if (constrained) reset(false,true);
                    else cleanup();
                    mating.setError(t.ToString());
                }                
            }

            // Runs on every evaluating call, including the ones that skipped construction because
            // a pair already existed.
            if (evaluate) checkStatus();

        }


        [JavaFlags(1028)]
        public abstract override ConstraintPairXYZ newConstraint();

        public virtual void setAligned(bool aligned) { this.aligned = aligned; }
        public virtual void setAngleAxisDirection (VectorXYZ direction) { angleAxisDirection = direction; }
        public virtual void setNonspecified(bool nonspecified) { this.nonspecified = nonspecified; }
        public virtual void setOriented(bool oriented) { this.oriented = oriented; }
        public virtual void setPreferTargetAxis(bool preferTargetAxis) { this.preferTargetAxis = preferTargetAxis; }

        #endregion

        [JavaFlags(4)]
        public virtual void initAngleConstraint (ConstraintPairXYZ constraint) {
            // Does nothing when no direction is stored; otherwise builds a plane at ORIGIN_XYZ
            // from the direction and sets it as the angle axis of getConstraintPair(), not of the
            // constraint argument.
            if (angleAxisDirection != null) 
                getConstraintPair().setAngleAxis (getContext().newReferencePlane (new PlaneXYZ (new PlaneXYZ(PointXYZ.ORIGIN_XYZ,angleAxisDirection))));                        
        }

        [JavaFlags(4)]
        public virtual void getAxisDirection (ConstraintPairXYZ constraint) { 
            // The axis is cast to a reference plane, and its normal is copied into a new
            // VectorXYZ, matching the plane-from-direction form used by initAngleConstraint.
            var ra = (IReferencePlaneXYZ) getConstraintPair().getAngleAxis ();
            if (ra != null) {
                PlaneXYZ pl = ra.getPlane ();
                angleAxisDirection = new VectorXYZ(pl.normal);
            }
        }

    }
}
