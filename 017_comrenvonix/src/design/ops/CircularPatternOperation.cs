/*
 * Repeats a set of feature operations around an axis as a circular pattern. Copy i, for i from 1
 * to count minus 1, is rotated by i times the spacing angle about the axis, and the anx flag
 * reverses each angle. The spacing falls back to 360 degrees divided by the count, and the axis
 * falls back to the Z axis when no target is resolved. executePattern stores each step's rotation
 * in stepTransform before running the operations, and nextPatternOperation reads that field, so
 * the two must run in that order.
 */
using com.renvonix.geometry;
using com.renvonix.parametrics.server;
using com.renvonix.parametrics;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.renvonix.topology;
using com.renvonix.topology.server;
using com.renvonix.design.server;
using com.renvonix.design;

namespace com.renvonix.design.ops {
	public partial class CircularPatternOperation : PatternOperation, ICircularPatternOperation{
		/// <summary>
		/// Optional spacing angle; when null, getSpacingAngle spreads the copies evenly over a full
		/// turn.
		/// </summary>
		private AngleParameter patternSpacing;
		/// <summary>
		/// Total number of instances, including the original, so count minus 1 copies are produced.
		/// </summary>
		private IntegerParameter patternCount;
		private OperationTargetProxy axisProxy;
		/// <summary>
		/// Reverse flag; when set, getStepTransform reverses every step angle.
		/// </summary>
		private bool anx;
		/// <summary>
		/// Rotation for the step being executed; executePattern writes it and nextPatternOperation
		/// reads it.
		/// </summary>
		private TransformXYZ stepTransform;

		
		public CircularPatternOperation(DesignWorkspace workspace, Sequence features, AngleParameter patternSpacing, IntegerParameter patternCount, OperationTargetProxy axisProxy, bool isReverse, bool patternGeometry) : this(workspace, features, patternSpacing, patternCount, isReverse, patternGeometry) {
			this.axisProxy = axisProxy;
		}
	
		/// <summary>
		/// Registers this operation as owner of both parameters; the spacing may be null, but the
		/// count is used without a check.
		/// </summary>
		private CircularPatternOperation(DesignWorkspace workspace, Sequence features, AngleParameter patternSpacing, IntegerParameter patternCount, bool isReverse, bool patternGeometry ) : base(workspace, features, patternGeometry) {
			this.patternSpacing = patternSpacing;
			this.patternCount = patternCount;
			anx = isReverse;
			if (patternSpacing != null) patternSpacing.setOwner(this);
			patternCount.setOwner(this);
		}
		
		public virtual IDesignMember getAxisMember() { 
			if (axisProxy != null) {
				return axisProxy.getMemberOriginal();
			} else return null;
		}


		/// <summary>
		/// Spacing, when present, and then the count are appended after the base parameters.
		/// </summary>
		public override Sequence getParameters() { 
			Sequence resultSeq = base.getParameters();
			if (patternSpacing != null) resultSeq.add(patternSpacing);
			resultSeq.add(patternCount);
			return resultSeq; 
		}

		public virtual IIntegerParameter getPatternNo() {
			return patternCount;
		}

		public virtual IAngleParameter getSpacing() {
			return patternSpacing;
		}

		public virtual bool isReverse() {
			return anx;
		}
		
		public virtual OperationTargetProxy getAxisProxy() { 
			return axisProxy;
		}

		/// <summary>
		/// The axis proxy is appended so the axis target is reported along with the base targets.
		/// </summary>
		public override Sequence getTargetProxies() { 
			Sequence resultSeq = base.getTargetProxies();
			resultSeq.add(axisProxy);
			return resultSeq; 
		}


/**
 * @java.lang.Override
 * @com.ms.vjsharp.cor.JavaFlags 4
 */
		public override void addSubStateOperations(Sequence subStateOperations, TransformXYZ currentTransform) {
			subStateOperations.add(this); // add self-reference for reference figure map
			
			int intCount = patternCount.getInteger().intValue();

			// Starts at 1 because index 0 is the unrotated original; a count of 4 runs steps 1, 2
			// and 3.
			for (int i = 1; i < intCount; ++i) {
				Sequence ops = getOriginalOperations();
				if (ops != null) {
					DesignPartState partState = (DesignPartState) getStateLocal();
					ForwardIterator it = ops.start();
					while(it.hasMoreElements()) {
						TopologyOperation op = getFeatureOperation(it.nextElement());
						if (op != null) {
							TransformXYZ xfmStep = getStepTransform(partState, i, 0);					
							// The step rotation is composed with the incoming transform so that
							// nested sub-states inherit both.
							op.addSubStateOperations(subStateOperations, xfmStep.multiply(currentTransform));
						}
					}
				}
			}
		}


/**
 * @java.lang.Override
 * @com.ms.vjsharp.cor.JavaFlags 4
 */
		public override void executePattern(DesignPartState state, TopologyTransaction transaction) /*throws com/renvonix/topology/TopologyException*/ {
			int intCount = patternCount.getInteger().intValue();
			
			for (int i = 1; i < intCount; ++i) {

				// Must be set before executeValidOperations so each copy uses this step's
				// rotation.
				stepTransform = getStepTransform(state, i, 0);

				executeValidOperations(state, transaction);
			}
		}
		


		/**
		 * Returns the spacing angle between each pattern. If no spacing angle is set, evenly spaces around 360 degrees.
		 * 
		 * @return the spacing angle - evenly spaced if none 
		 */
		public virtual AngleUV getSpacingAngle() {
			AngleUV result;
			if (patternSpacing != null) {
				result = patternSpacing.getAngle();
			} else {
				// Example: a count of 6 with no spacing gives 60 degrees per step.
				result = AngleUV.fromDegrees(360.0 / (double) patternCount.getDoubleValue());
			}
			return result;
		}

/**
 * @java.lang.Override
 * @com.ms.vjsharp.cor.JavaFlags 4
 */
		public override TransformXYZ getStepTransform(DesignPartState state, int firstStepIndex, int secondStepIndex){

			AxisXYZ axis = getRotationAxis();
			double spacing = getSpacingAngle().getRadians();
			
			// The angle grows with the step index; for example, 30 degrees at step 3 gives 90
			// degrees before any reversal.
			AngleUV angle = AngleUV.fromRadians(spacing * firstStepIndex);
			if (anx) angle = angle.reverse();
			
			TransformXYZ xfmStep = TransformXYZ.newRotationAboutAxis(angle, axis);
				
			return xfmStep; 

		}
		
/**
 * @java.lang.Override
 * @com.ms.vjsharp.cor.JavaFlags 4
 */
		public override TopologyOperation nextPatternOperation(TopologyOperation operation) {
			ProductVersion mergeVersion = null;
			DesignState stateLocal = getStateLocal();
			if(stateLocal != null){
				mergeVersion = stateLocal.getVersion();
			}
			// Copies the operation with the current step rotation, the pattern-geometry flag and
			// the local state's version, which is null when there is no local state.
			TopologyOperation clone = operation.copyTransform(stepTransform, getPatternGeometry(), mergeVersion);
			
			return clone;

		}


		private AxisXYZ getRotationAxis() {
		AxisXYZ retAxis = null;
				IRemoteAxisProducerXYZ pnl = getAxis();
				if (pnl != null) {
					retAxis = pnl.getAxis();
					// Maps the target axis through the proxy's transform before it is used as the
					// rotation axis.
					retAxis = axisProxy.getTransform().transform(retAxis);
				} else {
					retAxis = AxisXYZ.AXIS_Z;
				}
				return retAxis;
		}

		public virtual IRemoteAxisProducerXYZ getAxis()
		{
			// Resolves the axis target through the proxy within the current workspace.
			return axisProxy.findAxisTarget(getWorkspace());
		}
	}
}
