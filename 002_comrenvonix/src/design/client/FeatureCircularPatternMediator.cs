/*
 * Collects the inputs for a circular feature pattern and builds a circular pattern operation from
 * them. The inputs are the features, a rotation axis picked from the current selection, a pattern
 * count, an angular spacing and a reverse flag. An inner rebroadcaster is attached to the
 * context's selection on activation and detached on deactivation. It filters picks and writes the
 * chosen axis straight into the mediator's rotationAxis and axisInstance fields. The count and
 * spacing parameters are created lazily: the parameter getters and the count and spacing setters
 * call setParameters first. onSetParameters builds the parameters from the operation being edited
 * or from the remembered last values, and onResetParameters saves them back before dropping them.
 * When useCompleteRevolution is on, spacing follows 360 degrees divided by the count and is left
 * out of the built operation.
 */
using System;
using com.renvonix.design;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.design.client
{
	public sealed class FeatureCircularPatternMediator : FeaturePatternMediator
	{
		/// <summary>
		/// Accepts a pick as rotation axis only when it is a straight edge, a face with a symmetry
		/// axis or a design axis, storing both the axis geometry and the picked instance in the
		/// mediator.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class AxisRebroadcaster : com.renvonix.utils.SelectionRebroadcaster
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private FeatureCircularPatternMediator mediator;

			public override object rebroadcastObject(object candidate)
			{
				com.renvonix.topology.IEdge edge;
				com.renvonix.topology.IFace face;
				IDesignAxis da;
				object result;
				if (candidate is EdgeInstance)
				{
					edge = ((EdgeInstance)candidate).getEdge();
					// A curved edge cannot serve as a rotation axis, so it is rejected with null
					// and the mediator's stored axis stays as it was.
					if (!edge.isStraight())
					{
						result = null;
					}
					else
					{
						mediator.rotationAxis = edge;
						mediator.axisInstance = (EdgeInstance)candidate;
						result = candidate;
					}
				}
				else
				{
					if (candidate is FaceInstance)
					{
						face = ((FaceInstance)candidate).getFace();
						if (face.hasSymmetryAxis())
						{
							mediator.rotationAxis = face;
							mediator.axisInstance = (FaceInstance)candidate;
						}
						// A face is returned even without a symmetry axis, but only a face that
						// has one replaces the stored axis; any other face leaves the previous
						// axis in place.
						result = candidate;
					}
					else
					{
						if (candidate is AxisInstance)
						{
							da = ((AxisInstance)candidate).getDesignAxis();
							mediator.rotationAxis = da;
							mediator.axisInstance = (AxisInstance)candidate;
							result = candidate;
						}
						else
						{
							result = null;
						}
					}
				}
				return result;
			}

			public AxisRebroadcaster(FeatureCircularPatternMediator u, com.renvonix.utils.Notable dummy0) : base(dummy0)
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
		/// These defaults seed lastPatternNo and lastSpacing, which become the starting parameter
		/// values when there is no operation being edited.
		/// </summary>
		public static int defaultPatternNo = 1;
		public static AngleUV defaultSpacing = AngleUV.fromDegrees(90);
		public static readonly InterestArea ROTATION_AXIS = new InterestArea("ROTATION_AXIS");
		private com.renvonix.parametrics.IIntegerParameter patternNo;
		/// <summary>
		/// Remembered by onResetParameters so that the next onSetParameters without a current
		/// operation starts from them.
		/// </summary>
		private int lastPatternNo;
		private com.renvonix.parametrics.IAngleParameter spacing;
		private AngleUV lastSpacing;
		/// <summary>
		/// When true, spacing is derived as 360 degrees divided by the count and is passed to the
		/// operation as null.
		/// </summary>
		private bool useCompleteRevolution;
		/// <summary>
		/// Set together with axisInstance by the rebroadcaster or by updateCurrentOperation;
		/// clearAxis clears only axisInstance, which is still enough to make canCommit fail.
		/// </summary>
		private IRemoteAxisProducerXYZ rotationAxis;
		private MatingInstance axisInstance;
		private bool reverse;
		private SelectionRebroadcaster rebroadcaster;

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public FeatureCircularPatternMediator(DesignContext context) : base(context, java.lang.Class.FromType(typeof(ICircularPatternOperation)))
		{
			this.lastPatternNo = FeatureCircularPatternMediator.defaultPatternNo;
			this.lastSpacing = FeatureCircularPatternMediator.defaultSpacing;
			this.useCompleteRevolution = false;
			axisInstance = null;
			this.reverse = false;
			// The mediator doubles as the Notable handed to the rebroadcaster's base.
			this.rebroadcaster = new FeatureCircularPatternMediator.AxisRebroadcaster(this, this);
		}

		public object getAxisInstance()
		{
			return this.axisInstance;
		}

		/// <summary>
		/// Returns the rotation axis in the coordinates of the picked instance's member by applying
		/// that member's transform. It returns the untransformed axis when the instance has no
		/// member, and null when no axis instance is picked.
		/// </summary>
		public AxisXYZ getAxisXYZInstance()
		{
			IDesignMember instanceMember;
			AxisXYZ result;
			if (axisInstance == null)
			{
				result = null;
			}
			else
			{
				instanceMember = axisInstance.getMember();
				if (instanceMember != null)
				{
					result = instanceMember.getTransform().transform(rotationAxis.getAxis());
				}
				else
				{
					result = rotationAxis.getAxis();
				}
			}
			return result;
		}

		public override bool canCommit()
		{
			int result;
			// Besides the base checks, both the axis geometry and its picked instance must be
			// present and both parameters valid; parameters that were never created count as
			// invalid.
			if (!base.canCommit() || rotationAxis == null || axisInstance == null || !this.isSpacingValid() || !this.isPatternNoValid())
			{
				result = 0;
			}
			else
			{
				result = 1;
			}
			return result != 0;
		}

		public com.renvonix.parametrics.IIntegerParameter getPatternNo()
		{
			// setParameters runs first so the parameter exists before it is returned.
			this.setParameters();
			return this.patternNo;
		}

		public IRemoteAxisProducerXYZ getRotationAxis()
		{
			return this.rotationAxis;
		}

		public com.renvonix.parametrics.IAngleParameter getSpacing()
		{
			this.setParameters();
			return this.spacing;
		}

		public bool getUseCompleteRevolution()
		{
			return this.useCompleteRevolution;
		}

		public bool isPatternNoValid()
		{
			int result;
			if (patternNo == null || !patternNo.isValid() || !BoundsChecker.checkCountFromOne(patternNo.getInteger()))
			{
				result = 0;
			}
			else
			{
				result = 1;
			}
			return result != 0;
		}

		public bool isReverse()
		{
			return this.reverse;
		}

		public void clearAxis()
		{
			// Only the instance is cleared and rotationAxis keeps its old value, but canCommit
			// still fails until a new axis is picked.
			axisInstance = null;
			this.noteChanges();
		}

		public bool isSpacingValid()
		{
			int result;
			if (spacing == null || !spacing.isValid() || !BoundsChecker.checkAngle(spacing.getAngle()))
			{
				result = 0;
			}
			else
			{
				result = 1;
			}
			return result != 0;
		}

		public override bool isSelectableState(IDesignState designState)
		{
			bool result;
			// Design states whose operation is a design geometry operation are reported as not
			// selectable; all others are selectable.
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

		public void setPatternNo(object targetPatternNo)
		{
			this.setParameters();
			// The new value is applied first and then corrected. A count of zero or less is
			// replaced by 1 in a batched change, and with complete revolution the spacing is
			// recomputed from the corrected count: 8 gives 45 degrees, and -2 becomes 1 and gives
			// 360 degrees.
			modifyParameterValue(patternNo, targetPatternNo, false);
			com.fenvovio.jgl.Array arr = new com.fenvovio.jgl.Array();
			java.lang.Integer val = patternNo.getInteger();
			if (val.intValue() <= 0)
			{
				val = new java.lang.Integer(1);
				arr.add(new Pair(patternNo, val));
			}
			if (this.useCompleteRevolution)
			{
				AngleUV ang = AngleUV.fromDegrees(360.0 / val.intValue());
				arr.add(new Pair(spacing, ang));
			}
			// Corrections go through modifyParameterValues; noteChanges is called directly only
			// when no correction was needed.
			if (!arr.isEmpty())
			{
				this.modifyParameterValues(arr);
			}
			else
			{
				this.noteChanges();
			}
		}

		public void setReverse(bool isReverse)
		{
			if (this.reverse != isReverse)
			{
				this.reverse = isReverse;
				this.noteChanges();
			}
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

		/// <summary>
		/// Returns whether the new value differs from the current angle.
		/// </summary>
		public bool setSpacing(object targetValue)
		{
			bool result = true;
			this.setParameters();
			AngleUV angle = spacing.getAngle();
			// The comparison uses the angle from before the modification, so
			// setUseCompleteRevolution can tell whether the spacing really changed.
			bool modified = !angle.Equals(targetValue);
			this.modifyParameterValue(spacing, targetValue);
			result = modified;
			return result;
		}

		public void setUseCompleteRevolution(bool targetVal)
		{
			if (targetVal != this.useCompleteRevolution)
			{
				this.useCompleteRevolution = targetVal;
				if (this.useCompleteRevolution)
				{
					// Switching on recomputes spacing, so a count of 4 gives 90 degrees. When that
					// equals the current spacing no parameter change fires, so noteChanges
					// announces the flag change. patternNo is read directly, so the parameters
					// must already exist.
					AngleUV ang = AngleUV.fromDegrees(360.0 / patternNo.getDoubleValue());
					if (!this.setSpacing(ang))
					{
						this.noteChanges();
					}
				}
				else
				{
					// Switching off keeps the current spacing value as an explicit spacing.
					this.noteChanges();
				}
			}
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override ITopologyOperation newOperation()
		{
			FeatureCircularPatternMediator specificThis = this;
			// Features are reordered before building. With complete revolution the spacing
			// parameter is removed from the session and null is passed instead; onSetParameters
			// reads that null back as complete revolution when the operation is edited again.
			this.reorderFeatures();
			if (this.useCompleteRevolution)
			{
				IDesignSession def = this.getSession();
                def.removeParameter(spacing);
			}
			ITopologyOperation op = this.getFactory().newCircularPatternOperation(this.getFeatures(), (!this.useCompleteRevolution) ? spacing : null, patternNo, this.rotationAxis, (axisInstance != null) ? axisInstance.getMember() : null, this.reverse, this.getPatternGeometry());
			// The axis, flags and features are cleared after building so the next pattern starts
			// empty; the count and spacing parameters are kept.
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
			FeatureCircularPatternMediator specificThis = this;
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
			// Current values are saved before the parameters are dropped, so both parameters must
			// exist when a reset happens.
			this.lastSpacing = spacing.getAngle();
			this.lastPatternNo = patternNo.getInteger().intValue();
			spacing = null;
			patternNo = null;
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void onSetParameters()
		{
			base.onSetParameters();
			ICircularPatternOperation cpop = (ICircularPatternOperation)(object)this.getCurrentOperation();
			FeatureCircularPatternMediator specificThis = this;
			com.renvonix.parametrics.IIntegerParameter local;
			// When an operation is being edited its own count is reused; otherwise a new parameter
			// starts from the remembered last count.
			if (cpop != null)
			{
				local = cpop.getPatternNo();
			}
			else
			{
				local = newIntegerParameter(this.lastPatternNo);
			}
			specificThis.patternNo = local;
			if (cpop == null)
			{
				spacing = newAngleParameter(this.lastSpacing);
				this.useCompleteRevolution = false;
			}
			else
			{
				spacing = cpop.getSpacing();
				// A null spacing on the operation marks a complete-revolution pattern, so a local
				// spacing is built from the count: 5 copies give 72 degrees.
				if (spacing == null)
				{
					this.useCompleteRevolution = true;
					AngleUV ang = AngleUV.fromDegrees(360.0 / patternNo.getDoubleValue());
					spacing = newAngleParameter(ang);
				}
			}
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void updateCurrentOperation()
		{
			// Loads the edited operation into the mediator: its geometry, its features as the
			// current selection, its axis and its reverse flag. The picked axis instance is
			// recovered through the context from the axis and its member.
			ICircularPatternOperation op = (ICircularPatternOperation)(object)this.getCurrentOperation();
			this.setPatternGeometry(op.getPatternGeometry());
			this.getContext().selectAll(op.getFeatures(), true);
			rotationAxis = op.getAxis();
			if (rotationAxis != null)
			{
				IDesignMember patternMember = op.getAxisMember();
				axisInstance = (MatingInstance)this.getContext().findTarget(patternMember, rotationAxis);
			}
			else
			{
				axisInstance = null;
			}
			this.reverse = op.isReverse();
		}

		/// <summary>
		/// Resets the axis, both flags and the feature list but leaves the count and spacing
		/// parameters and their remembered values untouched.
		/// </summary>
		private void clear()
		{
			rotationAxis = null;
			axisInstance = null;
			this.reverse = false;
			this.useCompleteRevolution = false;
			this.clearFeatures();
		}
	}
}
