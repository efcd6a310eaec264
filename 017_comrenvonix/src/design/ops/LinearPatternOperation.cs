/*
 * Defines a two-direction linear pattern that repeats a set of feature operations on a grid of
 * translated copies. Each direction takes a count, a spacing, a reverse flag and a proxy whose
 * axis gives the direction. getStepTransform turns a pair of step indices into a translation.
 * executePattern walks the grid, stores each step's translation in stepTransform, and runs the
 * valid operations. nextPatternOperation then copies an operation using whatever stepTransform
 * holds at that moment. addSubStateOperations walks the same grid, but passes each step's
 * translation, combined with the caller's transform, into the feature operations' own sub-state
 * collection.
 */
using System;
namespace com.renvonix.design.ops
{
	using ILinearPatternOperation = com.renvonix.design.ILinearPatternOperation;

	public class LinearPatternOperation : PatternOperation, ILinearPatternOperation
	{
		/// <summary>
		/// Zero direction used when a proxy is missing, null or fails to resolve; it makes every
		/// offset along that direction zero.
		/// </summary>
		private static readonly com.renvonix.geometry.VectorXYZ NO_VECTOR = new com.renvonix.geometry.VectorXYZ(0.0, 0.0, 0.0);
		private com.renvonix.parametrics.server.DoubleParameter patternSpacing1;
		private com.renvonix.parametrics.server.DoubleParameter patternSpacing2;
		private com.renvonix.parametrics.server.IntegerParameter patternCount1;
		private com.renvonix.parametrics.server.IntegerParameter patternCount2;
		private OperationTargetProxy vectorProxy1;
		private OperationTargetProxy vectorProxy2;
		private bool reverse1;
		private bool reverse2;

		/// <summary>
		/// Translation for the grid step being executed; set by executePattern and read by
		/// nextPatternOperation, so it only has meaning during a pattern run.
		/// </summary>
		private com.renvonix.geometry.TransformXYZ stepTransform;
		/// <summary>
		/// The four parameters get this operation as their owner; the proxies and reverse flags are
		/// only stored, and vectorProxy2 may be null.
		/// </summary>
		public LinearPatternOperation(com.renvonix.design.server.DesignWorkspace workspace, com.fenvovio.jgl.Sequence features, com.renvonix.parametrics.server.DoubleParameter patternSpacing1, com.renvonix.parametrics.server.DoubleParameter patternSpacing2, com.renvonix.parametrics.server.IntegerParameter patternCount1, com.renvonix.parametrics.server.IntegerParameter patternCount2, OperationTargetProxy vectorProxy1, OperationTargetProxy vectorProxy2, bool isReverse1, bool isReverse2, bool patternGeometry) : base(workspace, features, patternGeometry)
		{
			this.patternSpacing1 = patternSpacing1;
			this.patternSpacing2 = patternSpacing2;
			this.patternCount1 = patternCount1;
			this.patternCount2 = patternCount2;
			this.vectorProxy1 = vectorProxy1;
			this.vectorProxy2 = vectorProxy2;
			this.reverse1 = isReverse1;
			this.reverse2 = isReverse2;

			patternSpacing1.setOwner(this);
			patternSpacing2.setOwner(this);
			patternCount1.setOwner(this);
			patternCount2.setOwner(this);
		}

		/// <summary>
		/// Appends the four pattern parameters after whatever the base operation reports.
		/// </summary>
		public override com.fenvovio.jgl.Sequence getParameters()
		{
			com.fenvovio.jgl.Sequence parms = base.getParameters();
			parms.add(patternSpacing1);
			parms.add(patternSpacing2);
			parms.add(patternCount1);
			parms.add(patternCount2);
			return parms;
		}

		/// <summary>
		/// <seealso cref="ILinearPatternOperation.getAxis1()"/>
		/// </summary>
		public virtual com.renvonix.geometry.IRemoteAxisProducerXYZ getAxis1()
		{
			// A TopologyException while resolving the axis is turned into a null result rather
			// than propagated.
			try
			{
				return vectorProxy1.findAxisTarget(getWorkspace());
			}
			catch (com.renvonix.topology.TopologyException e)
			{
				return null;
			}
		}

		/// <summary>
		/// <seealso cref="ILinearPatternOperation.getAxis1Member()"/>
		/// </summary>
		public virtual IDesignMember getAxis1Member()
		{
			return vectorProxy1 == null ? null : vectorProxy1.getMemberOriginal();
		}

		/// <summary>
		/// <seealso cref="ILinearPatternOperation.getAxis2()"/>
		/// </summary>
		public virtual com.renvonix.geometry.IRemoteAxisProducerXYZ getAxis2()
		{
			try
			{
				return vectorProxy2 == null ? null : vectorProxy2.findAxisTarget(getWorkspace());
			}
			catch (com.renvonix.topology.TopologyException e)
			{
				return null;
			}
		}

		/// <summary>
		/// <seealso cref="ILinearPatternOperation.getAxis2Member()"/>
		/// </summary>
		public virtual IDesignMember getAxis2Member()
		{
			return vectorProxy2 == null ? null : vectorProxy2.getMemberOriginal();
		}

		/// <summary>
		/// <seealso cref="ILinearPatternOperation.getPatternNo1()"/>
		/// </summary>
		public virtual com.renvonix.parametrics.IIntegerParameter getPatternNo1()
		{
			return patternCount1;
		}

		/// <summary>
		/// <seealso cref="ILinearPatternOperation.getPatternNo2()"/>
		/// </summary>
		public virtual com.renvonix.parametrics.IIntegerParameter getPatternNo2()
		{
			return patternCount2;
		}

		/// <summary>
		/// <seealso cref="ILinearPatternOperation.getSpacing1()"/>
		/// </summary>
		public virtual com.renvonix.parametrics.IDoubleParameter getSpacing1()
		{
			return patternSpacing1;
		}

		/// <summary>
		/// <seealso cref="ILinearPatternOperation.getSpacing2()"/>
		/// </summary>
		public virtual com.renvonix.parametrics.IDoubleParameter getSpacing2()
		{
			return patternSpacing2;
		}

		/// <summary>
		/// <seealso cref="ILinearPatternOperation.isReverse1()"/>
		/// </summary>
		public virtual bool isReverse1()
		{
			return reverse1;
		}

		/// <summary>
		/// <seealso cref="ILinearPatternOperation.isReverse2()"/>
		/// </summary>
		public virtual bool isReverse2()
		{
			return reverse2;
		}

		/// <summary>
		/// <seealso cref="ILinearPatternOperation.getVectorProxy1()"/>
		/// </summary>
		public virtual OperationTargetProxy getVectorProxy1()
		{
			return vectorProxy1;
		}

		/// <summary>
		/// <seealso cref="ILinearPatternOperation.getVectorProxy2()"/>
		/// </summary>
		public virtual OperationTargetProxy getVectorProxy2()
		{
			return vectorProxy2;
		}

		/// <summary>
		/// Only proxies that are present are added, so a one-direction pattern adds just the first.
		/// </summary>
		public override com.fenvovio.jgl.Sequence getTargetProxies()
		{
			com.fenvovio.jgl.Sequence proxies = base.getTargetProxies();
			if (vectorProxy1 != null)
			{
				proxies.add(vectorProxy1);
			}
			if (vectorProxy2 != null)
			{
				proxies.add(vectorProxy2);
			}
			return proxies;
		}

		/// <summary>
		/// Adds this operation first, then, for every grid cell except the origin, lets each
		/// feature operation add its own sub-states under that cell's transform.
		/// </summary>
		public override void addSubStateOperations(com.fenvovio.jgl.Sequence subStateOperations, com.renvonix.geometry.TransformXYZ currentTransform)
		{
			subStateOperations.add(this);
			com.fenvovio.jgl.Sequence featureOperations = getOriginalOperations();
			if (featureOperations != null)
			{
				com.renvonix.design.server.DesignPartState state = (com.renvonix.design.server.DesignPartState) getStateLocal();
				int patternCount1 = this.patternCount1.getInteger().intValue();
				int patternCount2 = this.patternCount2.getInteger().intValue();
				for (int secondStepIndex = 0;secondStepIndex < patternCount2;secondStepIndex++)
				{
					for (int firstStepIndex = 0;firstStepIndex < patternCount1;firstStepIndex++)
					{
						// Cell (0,0) is the original features themselves, so it gets no copy.
						if (firstStepIndex != 0 || secondStepIndex != 0)
						{
							com.fenvovio.jgl.ForwardIterator it = featureOperations.start();
							while (it.hasMoreElements())
							{
								TopologyOperation operation = PatternOperation.getFeatureOperation(it.nextElement());
								if (operation != null)
								{
									// The step translation is applied on top of the transform the
									// caller passed down, so nested patterns accumulate offsets.
									com.renvonix.geometry.TransformXYZ vectorTransform = getStepTransform(state, firstStepIndex, secondStepIndex).multiply(currentTransform);
									operation.addSubStateOperations(subStateOperations, vectorTransform);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Offset is firstStepIndex times spacing1 along direction 1 plus secondStepIndex times
		/// spacing2 along direction 2. Example with identity proxy transforms: spacing1 10 along
		/// (1,0,0), spacing2 5 along (0,1,0) with reverse2 set, indices (2,1) give (20,0,0) +
		/// (0,-5,0) = translation (20,-5,0).
		/// </summary>
		public override com.renvonix.geometry.TransformXYZ getStepTransform(com.renvonix.design.server.DesignPartState state, int firstStepIndex, int secondStepIndex)
		{
			com.renvonix.geometry.VectorXYZ axis1 = getVector1(state).scale(patternSpacing1.getDoubleValue());
			com.renvonix.geometry.VectorXYZ axis2 = getVector2(state).scale(patternSpacing2.getDoubleValue());
			if (reverse1)
			{
				axis1 = axis1.negate();
			}
			if (reverse2)
			{
				axis2 = axis2.negate();
			}
			com.renvonix.geometry.VectorXYZ spacing = axis1.scale(firstStepIndex).add(axis2.scale(secondStepIndex));

			return com.renvonix.geometry.TransformXYZ.newTranslation(spacing.asPoint());
		}

		/// <exception cref="com.renvonix.topology.TopologyException"/>
		public override void executePattern(com.renvonix.design.server.DesignPartState state, com.renvonix.topology.server.TopologyTransaction transaction)
		{
			int patternCount1 = this.patternCount1.getInteger().intValue();
			int patternCount2 = this.patternCount2.getInteger().intValue();

			//Execute the loop patternCount2 times.  Within this loop, execute the one inside it patternCount1 times
			for (int secondStepIndex = 0;secondStepIndex < patternCount2;secondStepIndex++)
			{
				for (int firstStepIndex = 0;firstStepIndex < patternCount1;firstStepIndex++)
				{
					//Don't uselessly regenerate the original operations
					if (firstStepIndex != 0 || secondStepIndex != 0)
					{
						// Must be set before the operations run, since nextPatternOperation copies
						// with this field.
						this.stepTransform = getStepTransform(state, firstStepIndex, secondStepIndex);
						executeValidOperations(state, transaction);
					}
				}
			}
		}

		/// <summary>
		/// Copies the operation with the current step's translation. The state's version is passed
		/// along when a local state exists, and null otherwise.
		/// </summary>
		public override TopologyOperation nextPatternOperation(TopologyOperation operation)
		{
			com.renvonix.utils.ProductVersion initialVersion = null;
			com.renvonix.design.server.DesignState state = getStateLocal();
			if (state != null)
			{
				initialVersion = state.getVersion();
			}
			return operation.copyTransform(stepTransform, getPatternGeometry(), initialVersion);
		}

		/// <summary>
		/// Falls back to NO_VECTOR when the proxy is missing or null, when no axis is found, or
		/// when resolving throws.
		/// </summary>
		private com.renvonix.geometry.VectorXYZ getVector(com.renvonix.design.server.DesignPartState state, OperationTargetProxy vectorProxy)
		{
			com.renvonix.geometry.VectorXYZ returnValue = NO_VECTOR;
			if (vectorProxy != null && !vectorProxy.isNull())
			{
				try
				{
					com.renvonix.geometry.AxisXYZ axis = vectorProxy.findAxis(getWorkspace());
					if (axis != null)
					{
						returnValue = axis.direction;
					}
				}
				catch (com.renvonix.topology.TopologyException e)
				{
					// A resolve failure becomes a warning on the state instead of aborting, and
					// the pattern continues with a zero direction.
					state.addWarning(TopologyOperation.newErrorState(e));
				}
			}
			return returnValue;
		}

		private com.renvonix.geometry.VectorXYZ getVector1(com.renvonix.design.server.DesignPartState state)
		{
			com.renvonix.geometry.VectorXYZ returnValue = null;
			returnValue = getVector(state, vectorProxy1);
			if (returnValue != null)
			{
				// The zero vector is left as is, since it has no length to normalize by.
				if (!returnValue.Equals(NO_VECTOR))
				{
					returnValue = returnValue.normalize();
				}
				// The direction is mapped through the proxy's own transform, so it is expressed
				// where the proxy's target sits.
				returnValue = vectorProxy1.getTransform().transform(returnValue);
			}
			return returnValue;
		}

		private com.renvonix.geometry.VectorXYZ getVector2(com.renvonix.design.server.DesignPartState state)
		{
			com.renvonix.geometry.VectorXYZ returnValue = null;
			returnValue = getVector(state, vectorProxy2);
			if (returnValue != null)
			{
				if (!returnValue.Equals(NO_VECTOR))
				{
					returnValue = returnValue.normalize();
				}
				returnValue = vectorProxy2.getTransform().transform(returnValue);
			}
			return returnValue;
		}
	}

}
