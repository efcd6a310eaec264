/*
 * Collects the inputs for a linear feature pattern along one or two directions and builds a linear
 * pattern operation from them. Each direction has a pick, a count, a distance spacing and a
 * reverse flag. An inner rebroadcaster is attached to the context's selection while the mediator
 * is active and stores each accepted pick into direction1 or direction2, depending on which
 * interest area is current. The four parameters are created lazily through setParameters and
 * onSetParameters. Each is taken from the operation being edited or made from its remembered last
 * value, and onResetParameters saves them back before dropping them. Only the first direction is
 * required for commit; a missing second direction reaches the operation as null.
 */
using com.renvonix.design;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.design.client
{
	public sealed class FeatureLinearPatternMediator : FeaturePatternMediator
	{
		/// <summary>
		/// Accepts an axis instance, or a topology instance whose topology is a geometry source
		/// with a symmetry axis; anything else yields null.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class DirectionRebroadcaster : com.renvonix.utils.SelectionRebroadcaster
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private FeatureLinearPatternMediator mediator;

			public override object rebroadcastObject(object candidate)
			{
				com.renvonix.topology.ITopologyObject selected;
				com.renvonix.topology.IGeometrySource geometrySource;
				object result;
				if (candidate is TopologyInstance)
				{
					selected = ((TopologyInstance)candidate).getTopology();
					if (!(selected is com.renvonix.topology.IGeometrySource))
					{
						result = null;
					}
					else
					{
						geometrySource = (com.renvonix.topology.IGeometrySource)selected;
						if (!geometrySource.hasSymmetryAxis())
						{
							result = null;
						}
						else
						{
							// The pick goes into whichever direction matches the current interest
							// area. If neither direction area is current, the candidate is still
							// returned but neither direction changes.
							if (mediator.getCurrentInterestArea() == DIRECTION_ONE)
							{
								mediator.direction1 = (TopologyInstance)candidate;
							}
							if (mediator.getCurrentInterestArea() == DIRECTION_TWO)
							{
								mediator.direction2 = (TopologyInstance)candidate;
							}
							result = candidate;
						}
					}
				}
				else
				{
					if (candidate is AxisInstance)
					{
						if (mediator.getCurrentInterestArea() == DIRECTION_ONE)
						{
							mediator.direction1 = (AxisInstance)candidate;
						}
						if (mediator.getCurrentInterestArea() == DIRECTION_TWO)
						{
							mediator.direction2 = (AxisInstance)candidate;
						}
						result = candidate;
					}
					else
					{
						result = null;
					}
				}
				return result;
			}

			public DirectionRebroadcaster(FeatureLinearPatternMediator u, com.renvonix.utils.Notable dummy0) : base(dummy0)
			{
				this.mediator = u;
				if (u == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(u);
				}
			}

			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public override object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// The rebroadcaster compares the current interest area to these instances by reference to
		/// route a pick to direction one or two.
		/// </summary>
		public static readonly InterestArea DIRECTION_ONE = new InterestArea("DIRECTION_ONE");
		public static readonly InterestArea DIRECTION_TWO = new InterestArea("DIRECTION_TWO");
		/// <summary>
		/// Spacing defaults are taken as display distance units, because onSetParameters converts
		/// the remembered spacings to model units.
		/// </summary>
		public static int DEFAULT_PATTERN_NO1 = 1;
		public static int DEFAULT_PATTERN_NO2 = 1;
		public static double DEFAULT_SPACING1 = 1.0;
		public static double DEFAULT_SPACING2 = 1.0;
		private com.renvonix.parametrics.IIntegerParameter patternNo1;
		private com.renvonix.parametrics.IIntegerParameter patternNo2;
		private com.renvonix.parametrics.IDoubleParameter spacing1;
		private com.renvonix.parametrics.IDoubleParameter spacing2;
		/// <summary>
		/// Remembered by onResetParameters, with spacings in display units, so the next
		/// onSetParameters without a current operation can recreate the parameters.
		/// </summary>
		public int lastPatternNo1;
		public int lastPatternNo2;
		public double lastSpacing1;
		public double lastSpacing2;
		private MatingInstance direction1;
		private MatingInstance direction2;
		private bool reverse1;
		private bool reverse2;
		private SelectionRebroadcaster rebroadcaster;

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public FeatureLinearPatternMediator(DesignContext context) : base(context, java.lang.Class.FromType(typeof(ILinearPatternOperation)))
		{
			this.lastPatternNo1 = FeatureLinearPatternMediator.DEFAULT_PATTERN_NO1;
			this.lastPatternNo2 = FeatureLinearPatternMediator.DEFAULT_PATTERN_NO2;
			this.lastSpacing1 = DEFAULT_SPACING1;
			this.lastSpacing2 = DEFAULT_SPACING2;
			this.reverse1 = false;
			this.reverse2 = false;
			// The mediator doubles as the Notable handed to the rebroadcaster's base.
			this.rebroadcaster = new FeatureLinearPatternMediator.DirectionRebroadcaster(this, this);
		}

		public override bool canCommit()
		{
			int result;
			// The second direction is optional and only direction1 is required, but both spacings
			// and both counts must exist and pass their checks.
			if (!base.canCommit() || direction1 == null || !this.isSpacingValid() || !this.isPatternNoValid())
			{
				result = 0;
			}
			else
			{
				result = 1;
			}
			return result != 0;
		}

		public MatingInstance getFirstDirection()
		{
			return this.direction1;
		}

		public void clearDirection2()
		{
			direction2 = null;
			this.noteChanges();
		}

		public void clearAllFeatures()
		{
			this.clearFeatures();
			this.noteChanges();
		}

		public void removeSelectedFeature(Sequence features)
		{
			this.setFeatures(features);
			this.noteChanges();
		}

		public void clearDirection1()
		{
			direction1 = null;
			this.noteChanges();
		}

		public com.renvonix.parametrics.IIntegerParameter getFirstPatternNo()
		{
			this.setParameters();
			return this.patternNo1;
		}

		public com.renvonix.parametrics.IDoubleParameter getFirstSpacing()
		{
			this.setParameters();
			return this.spacing1;
		}

		public MatingInstance getSecondDirection()
		{
			return this.direction2;
		}

		public com.renvonix.parametrics.IIntegerParameter getSecondPatternNo()
		{
			this.setParameters();
			return this.patternNo2;
		}

		public com.renvonix.parametrics.IDoubleParameter getSecondSpacing()
		{
			this.setParameters();
			return this.spacing2;
		}

		public bool isPatternNoValid()
		{
			int result;
			// The first count goes through checkCountFromOne and the second through checkCount, so
			// the two directions are bounded by different rules.
			if (patternNo1 == null || !patternNo1.isValid() || 
				!BoundsChecker.checkCountFromOne(patternNo1.getInteger()) || 
				patternNo2 == null || !patternNo2.isValid() || 
				!BoundsChecker.checkCount(patternNo2.getInteger()))
			{
				result = 0;
			}
			else
			{
				result = 1;
			}
			return result != 0;
		}

		public bool isReverse1()
		{
			return this.reverse1;
		}

		public bool isReverse2()
		{
			return this.reverse2;
		}

		public override bool isSelectableState(IDesignState designState)
		{
			bool result;
			if (designState.getOperation() is IDesignGeometryOperation)
			{
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}

		public bool isSpacingValid()
		{
			int result;
			// Both spacings must pass the distance check even when no second direction is picked.
			if (spacing1 == null || !spacing1.isValid() ||
				!BoundsChecker.checkDistance(spacing1.getDouble()) || spacing2 == null ||
				!spacing2.isValid() || 
				!BoundsChecker.checkDistance(spacing2.getDouble()))
			{
				result = 0;
			}
			else
			{
				result = 1;
			}
			return result != 0;
		}

		public void setFirstPatternNo(object patternNo1)
		{
			// Each setter creates the parameters if needed before changing the value through the
			// base mediator.
			this.setParameters();
			this.modifyParameterValue(this.patternNo1, patternNo1);
		}

		public void setFirstSpacing(object spacing1)
		{
			this.setParameters();
			this.modifyParameterValue(this.spacing1, spacing1);
		}

		public void setSecondPatternNo(object patternNo2)
		{
			this.setParameters();
			this.modifyParameterValue(this.patternNo2, patternNo2);
		}

		public void setSecondSpacing(object spacing2)
		{
			this.setParameters();
			this.modifyParameterValue(this.spacing2, spacing2);
		}

		public void setReverse1(bool reverse)
		{
			// The flag changes and noteChanges fires only when the value differs, so repeated
			// calls with the same value notify nothing.
			if (this.reverse1 != reverse)
			{
				this.reverse1 = reverse;
				this.noteChanges();
			}
		}

		public void setReverse2(bool reverse)
		{
			if (this.reverse2 != reverse)
			{
				this.reverse2 = reverse;
				this.noteChanges();
			}
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override ITopologyOperation newOperation()
		{
			FeatureLinearPatternMediator specificThis = this;
			// Direction targets are cast to axis producers; a missing direction yields a null axis
			// and a null member in the operation.
			IRemoteAxisProducerXYZ axis1 = (direction1 != null) ? ((IRemoteAxisProducerXYZ)(object)direction1.getTarget()) : null;
			IRemoteAxisProducerXYZ axis2 = (direction2 != null) ? ((IRemoteAxisProducerXYZ)(object)direction2.getTarget()) : null;
			this.reorderFeatures();
			ITopologyOperation op = this.getFactory().newLinearPatternOperation(this.getFeatures(), spacing1, spacing2, patternNo1, patternNo2, axis1, (direction1 != null) ? direction1.getMember() : null, axis2, (direction2 != null) ? direction2.getMember() : null, this.reverse1, this.reverse2, this.getPatternGeometry());
			// Directions, flags and features are cleared after building, while the four parameters
			// remain.
			this.clear();
			return op;
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void onActivate()
		{
			base.onActivate();
			this.getContext().addCurrentSelectionObserver(this.rebroadcaster);
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void onDeactivate()
		{
			FeatureLinearPatternMediator specificThis = this;
			// The rebroadcaster is detached and its rebroadcast selection emptied before local
			// state is cleared and the base deactivation runs.
			specificThis.getContext().removeCurrentSelectionObserver(this.rebroadcaster);
			this.rebroadcaster.getRebroadcastSelection().clear();
			specificThis.clear();
			base.onDeactivate();
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void onResetParameters()
		{
			base.onResetParameters();
			// Spacings are converted to display units before being remembered, and onSetParameters
			// converts them back with displayToModelDistanceUnits. All four parameters must exist
			// when a reset happens.
			this.lastPatternNo1 = patternNo1.getInteger().intValue();
			this.lastPatternNo2 = patternNo2.getInteger().intValue();
			this.lastSpacing1 = this.modelToDisplayDistanceUnits(spacing1.getDoubleValue());
			this.lastSpacing2 = this.modelToDisplayDistanceUnits(spacing2.getDoubleValue());
			patternNo1 = null;
			patternNo2 = null;
			spacing1 = null;
			spacing2 = null;
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void onSetParameters()
		{
			base.onSetParameters();
			ILinearPatternOperation specificOp = (ILinearPatternOperation)(object)this.getCurrentOperation();
			FeatureLinearPatternMediator specificThis = this;
			com.renvonix.parametrics.IIntegerParameter local;
			// Each of the four parameters comes from the operation being edited when there is one;
			// otherwise it is newly made from its remembered value.
			if (specificOp != null)
			{
				local = specificOp.getPatternNo1();
			}
			else
			{
				local = newIntegerParameter(this.lastPatternNo1);
			}
			specificThis.patternNo1 = local;
			FeatureLinearPatternMediator v = this;
			com.renvonix.parametrics.IDoubleParameter local2;
			if (specificOp != null)
			{
				local2 = specificOp.getSpacing1();
			}
			else
			{
				local2 = newDoubleParameter(this.displayToModelDistanceUnits(this.lastSpacing1));
			}
			v.spacing1 = local2;
			FeatureLinearPatternMediator v3 = this;
			com.renvonix.parametrics.IIntegerParameter local3;
			if (specificOp != null)
			{
				local3 = specificOp.getPatternNo2();
			}
			else
			{
				local3 = newIntegerParameter(this.lastPatternNo2);
			}
			v3.patternNo2 = local3;
			FeatureLinearPatternMediator v4 = this;
			com.renvonix.parametrics.IDoubleParameter local4;
			if (specificOp != null)
			{
				local4 = specificOp.getSpacing2();
			}
			else
			{
				local4 = newDoubleParameter(this.displayToModelDistanceUnits(this.lastSpacing2));
			}
			v4.spacing2 = local4;
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void updateCurrentOperation()
		{
			FeatureLinearPatternMediator specificThis = this;
			ILinearPatternOperation linearOperation = (ILinearPatternOperation)(object)specificThis.getCurrentOperation();
			specificThis.setPatternGeometry(linearOperation.getPatternGeometry());
			DesignContext context = specificThis.getContext();
			context.selectAll(linearOperation.getFeatures(), true);
			DesignInstance design = context.getCurrentDesign();
			// Directions are recovered only when the current design is a part. Otherwise
			// direction1 and direction2 keep what they held before, while the reverse flags are
			// always copied.
			if (design.isPart())
			{
				direction1 = (MatingInstance)(object)this.findTargetInstance(linearOperation.getAxis1Member(), linearOperation.getAxis1());
				direction2 = (MatingInstance)(object)this.findTargetInstance(linearOperation.getAxis2Member(), linearOperation.getAxis2());
			}
			this.reverse1 = linearOperation.isReverse1();
			this.reverse2 = linearOperation.isReverse2();
		}

		private void clear()
		{
			direction1 = null;
			direction2 = null;
			this.reverse1 = false;
			this.reverse2 = false;
			this.clearFeatures();
		}

		/// <summary>
		/// Looks up the picked instance for an axis and its member through the context. It skips
		/// the lookup and returns null when the operation has no axis for that direction.
		/// </summary>
		private MatingInstance findTargetInstance(IDesignMember designMember, IRemoteAxisProducerXYZ axisProducer)
		{
			MatingInstance result = null;
			if (axisProducer != null)
			{
				DesignContext context = this.getContext();
				result = (MatingInstance)context.findTarget(designMember, axisProducer);
			}
			return result;
		}
	}
}
