/*
 * Exposes an extrude-sketch operation from a part's design state as a COM automation feature,
 * reading its sketch, operator, boundary condition and draft angle on demand. Each property
 * reaches the operation through getOperation, which returns null once the part session no longer
 * considers this wrapper valid. Engine objects are turned into automation objects by the part
 * session's getAutomationWrapper. Occurrences for referenced members are resolved through the
 * assembly session wrapper that the root holds. Most getters pass failures to the ExceptionMap
 * singleton and return null, -1 or 0.0 instead of throwing. The only change it makes is the draft
 * direction setter, which goes through the engineering session.
 */
using System;
using System.Runtime.InteropServices;
using com.ms.com;
using com.ms.dll;
using com.ms.vjsharp.lang;
using ValreVo;
using com.renvonix.automation;
using com.renvonix.utils;
using com.renvonix.topology;
namespace com.renvonix.automation
{
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class RenvonixExtrusionFeature : RenvonixPartFeature, IADExtrusionFeature, com.renvonix.utils.IAdapter
	{
		/// <summary>
		/// Keeps its own copies of root, session and state besides passing them to the base,
		/// because the private getOperation and isObjectValid below read these fields.
		/// </summary>
		public RenvonixExtrusionFeature(RenvonixRoot root, RenvonixPartSession session, com.renvonix.design.IDesignState state) : base(root, session, state)
		{
			this.root = root;
			this.session = session;
			this.state = state;
		}

		public virtual ValreVo.ADPartFeatureType FeatureType
		{
			get
			{
				return ValreVo.ADPartFeatureType.ADPartFeatureExtrude;
			}
		}

		public virtual bool IsCutout
		{
			get
			{
				RenvonixExtrusionFeature renvonixExtrusionFeature = this;
				bool isCutout;
				// Operator code 1 is reported as a cutout and any other code as not. The operation
				// must also implement IBooleanProducer, or the cast throws, and there is no try
				// block here to catch it.
				if (((com.renvonix.design.IBooleanProducer)renvonixExtrusionFeature.getOperation()).getOperator().operationCode == 1)
				{
					isCutout = true;
				}
				else
				{
					isCutout = false;
				}
				return isCutout;
			}
		}

		public virtual ValreVo.IADSketch Sketch
		{
			get
			{
				RenvonixExtrusionFeature renvonixExtrusionFeature = this;
				ValreVo.IADSketch aDSketch;
				try
				{
					// The wrapper cast assumes the sketch maps to a RenvonixSketch; a failed cast
					// lands in the catch and yields null.
					aDSketch = (RenvonixSketch)session.getAutomationWrapper(((com.renvonix.design.IDesignSketchProducer)renvonixExtrusionFeature.getOperation()).getSketch());
				}
				catch (System.Exception exception)
				{
					ExceptionMap.getSingleton().handleException(ThrowableWrapper.wrapThrowable(exception));
					aDSketch = null;
				}
				return aDSketch;
			}
		}

		public virtual ValreVo.IADParameter DepthParameter
		{
			get
			{
				RenvonixExtrusionFeature renvonixExtrusionFeature = this;
				com.renvonix.parametrics.IDoubleParameter doubleParameter;
				ValreVo.IADParameter aDParameter;
				try
				{
					doubleParameter = ((com.renvonix.design.IBoundaryConditionProducer)renvonixExtrusionFeature.getOperation()).getBoundaryCondition().getDepth();
					// A missing depth parameter gives null. Otherwise the engine parameter is
					// wrapped through the session, and a wrapper that is not a RenvonixParameter
					// fails the cast and ends in the catch with a null result.
					aDParameter = (doubleParameter == null) ? null : ((RenvonixParameter)session.getAutomationWrapper(doubleParameter));
				}
				catch (Exception exception)
				{
					ExceptionMap.getSingleton().handleException(ThrowableWrapper.wrapThrowable(exception));
					aDParameter = null;
				}
				return aDParameter;
			}
		}

		public virtual ValreVo.IADParameter DraftParameter
		{
			get
			{
				RenvonixExtrusionFeature renvonixExtrusionFeature = this;
				com.renvonix.parametrics.IAngleParameter angleParameter;
				ValreVo.IADParameter aDParameter;
				try
				{
					angleParameter = ((com.renvonix.design.IDraftAngleProducer)renvonixExtrusionFeature.getOperation()).getDraftAngle();
					// Same pattern as the depth: no draft angle gives null, and IsOutwardDraft
					// relies on that null to mean the feature has no draft.
					aDParameter = (angleParameter == null) ? null : ((RenvonixParameter)session.getAutomationWrapper(angleParameter));
				}
				catch (Exception exception)
				{
					ExceptionMap.getSingleton().handleException(ThrowableWrapper.wrapThrowable(exception));
					aDParameter = null;
				}
				return aDParameter;
			}
		}

		public virtual bool IsOutwardDraft
		{
			get
			{
				RenvonixExtrusionFeature renvonixExtrusionFeature = this;
				bool isOutward;
				// Direction is taken from the sign of the angle's value: a value such as -3.0
				// reads as inward (false), while 0.0 or 5.0 reads as outward (true). With no draft
				// angle, or when DraftParameter failed and returned null, the result is false.
				if (DraftParameter != null)
				{
					if (((com.renvonix.design.IDraftAngleProducer)renvonixExtrusionFeature.getOperation()).getDraftAngle().getDoubleValue() < 0.0)
					{
						isOutward = false;
					}
					else
					{
						isOutward = true;
					}
				}
				else
				{
					isOutward = false;
				}
				return isOutward;
			}
			set
			{
				// The angle is reversed only when the current reading differs from the requested
				// one. Setting true on an angle of 5.0 leaves it alone, while setting false on the
				// same angle replaces it with its reverse.
				bool outward = true;
				com.renvonix.engineering.IEngineeringSession engineeringSession = session.getEngineeringSession();
				com.renvonix.parametrics.IAngleParameter angleParameter = ((com.renvonix.design.IDraftAngleProducer)this.getOperation()).getDraftAngle();
				// With no draft angle there is nothing to flip, so the assignment is silently
				// ignored.
				if (angleParameter != null)
				{
					try
					{
						if (value == outward)
						{
							if (!IsOutwardDraft)
							{
                                engineeringSession.setParameterValue(angleParameter, angleParameter.getAngle().reverse());
							}
						}
						else
						{
							if (IsOutwardDraft)
							{
                                engineeringSession.setParameterValue(angleParameter, angleParameter.getAngle().reverse());
							}
						}
					}
					catch (Exception exception)
					{
						ExceptionMap.getSingleton().handleException(ThrowableWrapper.wrapThrowable(exception));
					}
				}
			}
		}

		public virtual ValreVo.ADPartFeatureEndCondition EndConditionType
		{
			get
			{
				RenvonixExtrusionFeature renvonixExtrusionFeature = this;
				com.renvonix.design.IBoundaryCondition boundaryCondition = ((com.renvonix.design.IBoundaryConditionProducer)renvonixExtrusionFeature.getOperation()).getBoundaryCondition();
				// Starts as -1 cast to the enum, which is what is returned when the boundary
				// condition matches none of the five interfaces tested below.
				ValreVo.ADPartFeatureEndCondition adpartFeatureEndCondition = (ValreVo.ADPartFeatureEndCondition)(-1);
				// The tests run in a fixed order and the first interface the condition implements
				// decides the type, so a condition implementing two of them reports the earlier
				// one.
				bool isBlind = boundaryCondition is com.renvonix.design.IBlindEndCondition;

				if (isBlind)
				{
					adpartFeatureEndCondition = ValreVo.ADPartFeatureEndCondition.ADPartFeatureEndConditionBlind;
				}
				else
				{
					if (boundaryCondition is com.renvonix.design.IMidPlaneCondition)
					{
						adpartFeatureEndCondition = ValreVo.ADPartFeatureEndCondition.ADPartFeatureEndConditionMidPlane;
					}
					else
					{
						if (boundaryCondition is com.renvonix.design.IOffsetTopologyEndCondition)
						{
							adpartFeatureEndCondition = ValreVo.ADPartFeatureEndCondition.ADPartFeatureEndConditionOffsetFromLocation;
						}
						else
						{
							if (boundaryCondition is com.renvonix.design.IThroughAllEndCondition)
							{
								adpartFeatureEndCondition = ValreVo.ADPartFeatureEndCondition.ADPartFeatureEndConditionThroughAll;
							}
							else
							{
								if (boundaryCondition is com.renvonix.design.IToNextEndCondition)
								{
									adpartFeatureEndCondition = ValreVo.ADPartFeatureEndCondition.ADPartFeatureEndConditionToNext;
								}
							}
						}
					}
				}
				return adpartFeatureEndCondition;
			}
		}

		public virtual ValreVo.IADTargetProxy EndCondition
		{
			get
			{
				RenvonixExtrusionFeature renvonixExtrusionFeature = this;
				com.renvonix.design.IBoundaryCondition boundaryCondition = ((com.renvonix.design.IBoundaryConditionProducer)renvonixExtrusionFeature.getOperation()).getBoundaryCondition();
				object targetWrapper = null;
				com.renvonix.design.IDesignMember designMember = null;
				RenvonixTargetProxy renvonixTargetProxy = null;
				RenvonixOccurrence renvonixOccurrence = null;
				try
				{
					// Only offset-from-topology conditions carry a target; for every other end
					// condition this getter returns null.
					bool isOffsetTopology = boundaryCondition is com.renvonix.design.IOffsetTopologyEndCondition;
					if (isOffsetTopology)
					{
						com.renvonix.net.IRemote topologyTarget = ((com.renvonix.design.IOffsetTopologyEndCondition)boundaryCondition).getTopologyTarget();
						// A face target is wrapped as RenvonixFace and anything else is cast to
						// ObnoFenPlane. A wrapper of another type fails that cast and lands in the
						// catch, leaving the result null.
						bool isFace = topologyTarget is com.renvonix.topology.IFace;
						if (isFace)
						{
							targetWrapper = (RenvonixFace)session.getAutomationWrapper(topologyTarget);
						}
						else
						{
							targetWrapper = (ObnoFenPlane)session.getAutomationWrapper(topologyTarget);
						}
						designMember = ((com.renvonix.design.IOffsetTopologyEndCondition)boundaryCondition).getTopologyMember();
						// When the condition names a member, its occurrence is looked up through
						// the assembly session wrapper that the root holds for the owner's design
						// session. Without a member, the proxy is built with a null occurrence.
						bool hasDesignMember = designMember != null;
						if (hasDesignMember)
						{
							com.renvonix.design.IDesignInclusion inclusion = designMember.getInclusion();
							com.renvonix.engineering.IEngineeringSession designSession = inclusion.getOwner().getDesignSession();
							RenvonixAssemblySession renvonixAssemblySession = (RenvonixAssemblySession)root.getSessionWrapper(designSession);
							renvonixOccurrence = renvonixAssemblySession.getOccurrenceForMember(designMember);
						}
						renvonixTargetProxy = new RenvonixTargetProxy(renvonixOccurrence, targetWrapper);
					}
				}
				catch (Exception exception)
				{
					ExceptionMap.getSingleton().handleException(ThrowableWrapper.wrapThrowable(exception));
				}
				return renvonixTargetProxy;
			}
		}

		public virtual ValreVo.ADDirectionType DirectionType
		{
			get
			{
				RenvonixExtrusionFeature renvonixExtrusionFeature = this;
				// Stays -1 only when reading the boundary condition or its direction producer
				// throws; a producer that is neither topology nor axis gives 0.
				ValreVo.ADDirectionType aDDirectionType = (ValreVo.ADDirectionType)(-1);
				com.renvonix.design.IBoundaryCondition boundaryCondition;
				com.renvonix.geometry.IVectorProducerXYZ directionProducer;
				try
				{
					boundaryCondition = ((com.renvonix.design.IBoundaryConditionProducer)renvonixExtrusionFeature.getOperation()).getBoundaryCondition();
					directionProducer = boundaryCondition.getDirectionProducer();
					if (directionProducer is com.renvonix.design.ITopologyDirectionProducer)
					{
						aDDirectionType = ValreVo.ADDirectionType.ADDirectionTypeTopology;
					}
					else
					{
						if (directionProducer is com.renvonix.design.IAxisDirectionProducer)
						{
							aDDirectionType = ValreVo.ADDirectionType.ADDirectionTypeAxis;
						}
						else
						{
							aDDirectionType = 0;
						}
					}
				}
				catch (Exception exception)
				{
					ExceptionMap.getSingleton().handleException(ThrowableWrapper.wrapThrowable(exception));
				}
				return aDDirectionType;
			}
		}

		public virtual bool IsDirectionReversed
		{
			get
			{
				RenvonixExtrusionFeature renvonixExtrusionFeature = this;
				com.renvonix.design.IBoundaryCondition boundaryCondition = ((com.renvonix.design.IBoundaryConditionProducer)renvonixExtrusionFeature.getOperation()).getBoundaryCondition();
				// Reversal is read straight from the boundary condition's depth-negative flag.
				// Like IsCutout and EndConditionType, this getter has no try block, so engine
				// failures propagate to the COM caller.
				bool isDepthNegative = boundaryCondition.getIsDepthNegative();

				return isDepthNegative;
			}
		}

		public virtual ValreVo.IADTargetProxy Direction
		{
			get
			{
				RenvonixExtrusionFeature renvonixExtrusionFeature = this;
				RenvonixTargetProxy renvonixTargetProxy = null;
				object targetWrapper = null;
				RenvonixOccurrence renvonixOccurrence = null;
				try
				{
					com.renvonix.design.IBoundaryCondition boundaryCondition = ((com.renvonix.design.IBoundaryConditionProducer)renvonixExtrusionFeature.getOperation()).getBoundaryCondition();
					// The occurrence is resolved before the target is inspected, but it is used
					// only when a target exists; a member with no target still yields null.
					com.renvonix.design.IDesignMember directionMember = boundaryCondition.getDirectionMember();

					bool hasDirectionMember = directionMember != null;
					if (hasDirectionMember)
					{
						com.renvonix.design.IDesignInclusion inclusion = directionMember.getInclusion();
						com.renvonix.engineering.IEngineeringSession designSession = inclusion.getOwner().getDesignSession();
						RenvonixAssemblySession renvonixAssemblySession = (RenvonixAssemblySession)root.getSessionWrapper(designSession);
						renvonixOccurrence = renvonixAssemblySession.getOccurrenceForMember(directionMember);
					}

					com.renvonix.net.IRemote directionTarget = boundaryCondition.getDirectionTarget();
					bool hasDirectionTarget = directionTarget != null;
					if (hasDirectionTarget)
					{
						// Edges wrap as RenvonixEdge and any other target is cast to ObnoFenAxis,
						// so a wrapper of another type ends in the catch and null is returned.
						if (directionTarget is com.renvonix.topology.IEdge)
						{
							targetWrapper = (RenvonixEdge)session.getAutomationWrapper(directionTarget);
						}
						else
						{
							targetWrapper = (ObnoFenAxis)session.getAutomationWrapper(directionTarget);
						}
						renvonixTargetProxy = new RenvonixTargetProxy(renvonixOccurrence, targetWrapper);
					}
				}
				catch (Exception exception)
				{
					ExceptionMap.getSingleton().handleException(ThrowableWrapper.wrapThrowable(exception));
				}
				return renvonixTargetProxy;
			}
		}

		public virtual ValreVo.IADVector DirectionVector
		{
			get
			{
				RenvonixExtrusionFeature renvonixExtrusionFeature = this;
				ValreVo.IADVector aDVector;
				try
				{
					com.renvonix.design.IBoundaryCondition boundaryCondition = ((com.renvonix.design.IBoundaryConditionProducer)renvonixExtrusionFeature.getOperation()).getBoundaryCondition();
					com.renvonix.geometry.VectorXYZ direction = boundaryCondition.getDirection();
					// Copies the three components into a fresh vector made by the session's
					// geometry factory.
					aDVector = session.get_GeometryFactory().CreateVector(direction.x, direction.y, direction.z);
				}
				catch (Exception exception)
				{
					ExceptionMap.getSingleton().handleException(ThrowableWrapper.wrapThrowable(exception));
					aDVector = null;
				}
				return aDVector;
			}
		}

		public virtual double ToGeometryOffset
		{
			get
			{
				RenvonixExtrusionFeature renvonixExtrusionFeature = this;
				double topologyOffset = 0.0;
				try
				{
					com.renvonix.design.IBoundaryCondition boundaryCondition = ((com.renvonix.design.IBoundaryConditionProducer)renvonixExtrusionFeature.getOperation()).getBoundaryCondition();
					// Only the offset-from-location end condition has a topology offset; for
					// blind, through-all or any other type the value stays 0.0. This reads
					// EndConditionType, which fetches the boundary condition a second time.
					if(EndConditionType.Equals(ValreVo.ADPartFeatureEndCondition.ADPartFeatureEndConditionOffsetFromLocation))
					{
						topologyOffset = ((com.renvonix.design.IOffsetTopologyEndCondition)boundaryCondition).getTopologyOffset();
					}
				}
				catch (Exception exception)
				{
					ExceptionMap.getSingleton().handleException(ThrowableWrapper.wrapThrowable(exception));
				}
				return topologyOffset;
			}
		}

		public override object getSource()
		{
			// Returns the design state, not the operation, as the adapter's source object.
			return state;
		}
		public override String getText()
		{
			return null;
		}
		/// <summary>
		/// Every property funnels through here. Once the session reports this wrapper invalid it
		/// returns null, and callers that cast or dereference the result then throw.
		/// </summary>
		private com.renvonix.design.IExtrudeSketchOperation getOperation()
		{
			RenvonixExtrusionFeature renvonixExtrusionFeature = this;
			com.renvonix.design.IExtrudeSketchOperation operation;
			if (renvonixExtrusionFeature.isObjectValid())
			{
				// Assumes the state's operation is an extrude-sketch operation; another kind fails
				// this cast.
				operation = (com.renvonix.design.IExtrudeSketchOperation)state.getOperation();
			}
			else
			{
				operation = null;
			}
			return operation;
		}
		/// <summary>
		/// Hides the base class's isObjectValid with new, so calls made inside this class use the
		/// session's check on this instance.
		/// </summary>
		private new bool isObjectValid()
		{
			return session.isObjectValid(this);
		}

		/// <summary>
		/// Used only to find the assembly session wrapper when resolving occurrences for
		/// end-condition and direction members.
		/// </summary>
		RenvonixRoot root;

		/// <summary>
		/// Part session used for validity checks, wrapper lookup, the engineering session and the
		/// geometry factory.
		/// </summary>
		RenvonixPartSession session;

		/// <summary>
		/// Design state whose operation holds all the data this feature reports; it is also
		/// returned as the adapter source.
		/// </summary>
		com.renvonix.design.IDesignState state;
	}
}
