using System;
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.renvonix.design.client;

namespace com.renvonix.design.client
{
	
	/// <summary> "Mediates" between a circular component pattern operation 
	/// and the user interface. This class maintains a copy
	/// of all of the data relevant to the operation (circular/layer count, etc).
	/// This data may then be modified by the user at their convenience.
	/// Any/all changes to the pair's parameters can then be
	/// committed/cancelled by the user. 
	/// </summary>
	
	public sealed class CircularComponentPatternMediator : ComponentPatternMediator
	{
		/// <summary> Interest area representing the component to be patterned.</summary>
		
		new public static readonly com.renvonix.utils.InterestArea COMPONENT = new com.renvonix.utils.InterestArea(39);
		
		/// <summary> Interest area representing the pattern center axis.</summary>
		
		public static readonly com.renvonix.utils.InterestArea CENTER = new com.renvonix.utils.InterestArea(40);
		
		
		/// <summary> Default angle.</summary>
		public static com.renvonix.geometry.AngleUV defaultAngle = com.renvonix.geometry.AngleUV.fromDegrees(0);
		
		/// <summary> Currently selected center axis.</summary>
		
		private MatingInstance currentAxisInstance = null;
		
		/// <summary> Pre-existing center axis, if any.</summary>
		
		private MatingInstance originalAxisInstance = null;
		
		/// <summary> Circular angle (in degrees).</summary>
		
		private System.Object circularAngleValue;
		
		/// <summary> Angle at which to twist layers.</summary>
		
		private System.Object layerTwistAngleValue;
		
		/// <summary> Layer spacing distance.</summary>
		
		private System.Object layerSpacingValue;
		
		/// <summary> Circular pattern count.</summary>
		
		private System.Object circularCountValue;
		
		/// <summary> Layer count.</summary>
		
		private System.Object layerCountValue;
		
		/// <summary> Original circular angle (in degrees).</summary>
		
		private System.Object originalCircularAngleValue;
		
		/// <summary> Original angle at which to twist layers.</summary>
		
		private System.Object originalLayerTwistAngleValue;
		
		/// <summary> Original layer spacing distance.</summary>
		
		private System.Object originalLayerSpacingValue;
		
		/// <summary> Original circular pattern count.</summary>
		
		private System.Object originalCircularCountValue;
		
		/// <summary> Original layer count.</summary>
		
		private System.Object originalLayerCountValue;
		
		/// <summary> Circular angle parameter of pair.</summary>
		
		private com.renvonix.parametrics.IAngleParameter circularAngle;
		
		/// <summary> Layer twist parameter of pair.</summary>
		
		private com.renvonix.parametrics.IAngleParameter layerTwistAngle;
		
		/// <summary> Layer spacing parameter of pair.</summary>
		
		private com.renvonix.parametrics.IDoubleParameter layerSpacing;
		
		/// <summary> Circular pattern count of pair.</summary>
		
		private com.renvonix.parametrics.IIntegerParameter circularCount;
		
		/// <summary> Layer count parameter of pair.</summary>
		
		private com.renvonix.parametrics.IIntegerParameter layerCount;
		
		/// <summary> Circular angle direction.
		/// 
		/// True if angles should be reversed, false otherwise.
		/// </summary>
		
		private bool circularAngleReversed = false;
		
		/// <summary> Layer proceed direction.
		/// 
		/// True if the pattern should be in the negative direction, false otherwise.
		/// </summary>
		
		private bool layerSpacingReversed = false;
		
		/// <summary> Use Complete revolution.
		/// Must be a full 360 degrees.
		/// 
		/// 
		/// </summary>
		
		private bool useCompleteRevolution = false;
		
		/// <summary> Original circular angle direction.
		/// 
		/// True if angles should be reversed, false otherwise.
		/// </summary>
		
		private bool originalCircularAngleReversed = false;
		
		/// <summary> Original layer proceed direction.
		/// 
		/// True if the pattern should be in the negative direction, false otherwise.
		/// </summary>
		
		private bool originalLayerSpacingReversed = false;
		
		/// <summary> Original use Complete revolution.
		/// Must be a full 360 degrees.
		/// 
		/// 
		/// </summary>
		
		private bool originalUseCompleteRevolution = false;
		
		/// <summary>
		/// Class constructor.
		/// </summary>
		
		[JavaFlags(0)]
		public CircularComponentPatternMediator(DesignContext context) : base(context, java.lang.Class.FromType(typeof(com.renvonix.design.ICircularComponentPatternOperation)))
		{
		}
		
		/// <summary> Gets the current circular angle parameter of the pair.</summary>
		public com.renvonix.parametrics.IAngleParameter getCircularAngle()
		{
			return circularAngle;
		}
		
		/// <summary> Gets the current twist angle parameter of the pair.</summary>
		public com.renvonix.parametrics.IAngleParameter getLayerTwistAngle()
		{
			return layerTwistAngle;
		}
		
		/// <summary> Gets whether the pattern uses a complete revolution.</summary>
		/// 
		/// <returns>  true if the pattern spans a full 360 degrees.
		/// 
		/// </returns>
		public bool getUseCompleteRevolution()
		{
			return useCompleteRevolution;
		}
		
		/// <summary> Gets the current layer spacing parameter of the pair.</summary>
		public com.renvonix.parametrics.IDoubleParameter getLayerSpacing()
		{
			return layerSpacing;
		}
		
		/// <summary> Gets the current mating for the pattern center axis.</summary>
		public MatingInstance getCenterAxis()
		{
			return currentAxisInstance;
		}
		
		/// <summary> Gets the current circular pattern count parameter of the pair.</summary>
		public com.renvonix.parametrics.IIntegerParameter getCircularCount()
		{
			return circularCount;
		}
		
		/// <summary> Gets circular angle direction.</summary>
		/// 
		/// <returns>  true if circular angle should be reversed, false otherwise.
		/// 
		/// </returns>
		public bool getCircularAngleReversed()
		{
			return circularAngleReversed;
		}
		
		/// <summary> Gets the current layer count parameter  of the pair.</summary>
		public com.renvonix.parametrics.IIntegerParameter getLayerCount()
		{
			return layerCount;
		}
		
		/// <summary> Gets layer proceed direction.</summary>
		/// 
		/// <returns>  true if proceed direction should be reversed, false otherwise.
		/// 
		/// </returns>
		public bool getLayerSpacingReversed()
		{
			return layerSpacingReversed;
		}
		
		//  Live parameter checking.
		
		/// <summary>  Determines whether the circular angle is valid.
		/// The angle is invalid if the circular angle is illegal or unedit-able
		/// 
		/// </summary>
		public bool isCircularAngleValid()
		{
			return circularAngle != null && BoundsChecker.checkAngle(circularAngle.getAngle());
		}
		
		/// <summary>  Determines whether the twist angle is valid.
		/// Angle is invalid if the twist angle is illegal or unedit-able
		/// 
		/// </summary>
		public bool isTwistAngleValid()
		{
			return layerTwistAngle != null && BoundsChecker.checkAngle(layerTwistAngle.getAngle());
		}
		
		/// <summary>  Determines whether the layer spacing is valid.
		/// Layer spacing is invalid if the spacing is illegal or unedit-able.
		/// 
		/// </summary>
		public bool isLayerSpacingValid()
		{
			return layerSpacing != null && BoundsChecker.checkOffset(layerSpacing.getDouble());
		}
		
		//  Mutators
		
		/// <summary> Sets the circular angle to a given value and sets the operation to show pending changes.
		/// 
		/// </summary>
		/// <param name="circularAngleValue">angle to set.  
		/// 
		/// </param>
		public bool setCircularAngle(System.Object circularAngleValue)
		{
			//  Save new angle
			
			bool retVal = !((com.renvonix.geometry.AngleUV) circularAngleValue).Equals(circularAngleValue);
			
			this.circularAngleValue = circularAngleValue;
			
			modifyParameterValue(circularAngle, circularAngleValue);
			
			return retVal;
		}
		
		/// <summary> Sets the twist angle to a given value and sets the operation to show pending changes.
		/// 
		/// </summary>
		/// <param name="layerTwistAngleValue">angle to set.  
		/// 
		/// </param>
		public void  setTwistAngle(System.Object layerTwistAngleValue)
		{
			//  Save new angle
			
			this.layerTwistAngleValue = layerTwistAngleValue;
			
			modifyParameterValue(layerTwistAngle, layerTwistAngleValue);
		}
		
		/// <summary>  Sets whether the pattern uses a complete revolution.
		/// 
		/// </summary>
		/// <param name="targetVal">true if the pattern should span a full 360 degrees, false otherwise
		/// 
		/// </param>
		public void  setUseCompleteRevolution(bool targetVal)
		{
			// Setting the same value again is ignored, so redundant UI events cause no change
			// notification.
			if (targetVal != useCompleteRevolution)
			{
                useCompleteRevolution = targetVal;
                if (useCompleteRevolution)
				{
					// Switching on complete revolution spreads the copies evenly, for example 360
					// / 6 copies = 60 degrees each. setCircularAngle already notes changes through
					// modifyParameterValue, so noteChanges is called here only when it reports
					// false.
					if (!setCircularAngle(com.renvonix.geometry.AngleUV.fromDegrees(360.0 / circularCount.getDoubleValue())))
					{
						noteChanges();
					}
				}
				else
				{
					noteChanges();

				}
				
			}
		}
		
		/// <summary> Sets the circular pattern count to a given value and sets the operation to show pending changes.
		/// 
		/// </summary>
		/// <param name="targetCircularCountValue">count to set.
		/// </param>
		public void  setCircularCount(System.Object targetCircularCountValue)
		{
			// The count is written without auto-commit so that the clamp and angle update below
			// can be applied together in a single multi-parameter change.
			modifyParameterValue(circularCount, targetCircularCountValue, false); // don't auto-commit
			circularCountValue = circularCount.getInteger();
			
			//  Make changes pending:
			
			//  Calculate default circular angle value.
			com.fenvovio.jgl.Array arr = new com.fenvovio.jgl.Array();
			// A count of zero or less is forced back to 1. This also keeps the 360 / count
			// division below from dividing by zero.
			if (((java.lang.Integer) circularCountValue).intValue() <= 0)
			{
				circularCountValue = new java.lang.Integer(1);
				arr.add(new com.fenvovio.jgl.Pair(circularCount, circularCountValue));
			}
			
			if (useCompleteRevolution)
			{
				// While complete revolution is on, the angle must follow the count. Changing 4
				// copies to 5 moves the angle from 90 to 72 degrees.
				circularAngleValue = com.renvonix.geometry.AngleUV.fromDegrees(360.0 / ((java.lang.Integer) circularCountValue).intValue());
				arr.add(new com.fenvovio.jgl.Pair(circularAngle, circularAngleValue));
			}
			
			// When neither the clamp nor the angle update added anything, the count is already
			// stored, so only the pending state has to be refreshed.
			if (!arr.isEmpty())
				modifyParameterValues(arr);
			else
				noteChanges();
		}
		
		/// <summary> Sets circular angle direction.
		/// 
		/// </summary>
		/// <param name="targetVal">true if angles should be reversed in the calculation of new circlular pattern
		/// circularAngleValues, false if no changes to 
		/// </param>
		
		public void  setCircularAngleReversed(bool targetVal)
		{
			circularAngleReversed = targetVal;
			noteChanges();
		}
		
		/// <summary> Sets the layer count to a given value and sets the operation to show pending changes.
		/// 
		/// </summary>
		/// <param name="layerCountValue">count to set.
		/// </param>
		public void  setLayerCount(System.Object layerCountValue)
		{
			// Only an Integer is clamped. Any other object is passed through to the parameter
			// unchanged.
			if (layerCountValue is java.lang.Integer && ((java.lang.Integer) layerCountValue).intValue() <= 0)
			{
				layerCountValue = new java.lang.Integer(1);
			}
			
			this.layerCountValue = layerCountValue;
			
			modifyParameterValue(layerCount, layerCountValue);
		}
		
		/// <summary>  Sets layer proceed direction.
		/// 
		/// </summary>
		/// <param name="targetVal">true if proceed direction should be reversed in the calculation of new
		/// layer spacing, false if no changes to 
		/// </param>
		public void  setLayerSpacingReversed(bool targetVal)
		{
			layerSpacingReversed = targetVal;
			noteChanges();
		}
		
		/// <summary> Sets the layer spacing to a given value and sets the operation to show pending changes.
		/// 
		/// </summary>
		/// <param name="layerSpacingValue">spacing to set.
		/// </param>
		public void  setLayerSpacing(System.Object layerSpacingValue)
		{
			this.layerSpacingValue = layerSpacingValue;
			
			modifyParameterValue(layerSpacing, layerSpacingValue);
		}
		
		/// <summary> Sets the center axis and sets the operation to show pending changes.
		/// 
		/// </summary>
		/// <param name="newInstance">axis to set.
		/// </param>
		public void  setCenterAxis(MatingInstance newInstance)
		{
			currentAxisInstance = newInstance;
			noteChanges();
		}
		
		/// <summary> Discards any pending changes to this pair's ChangeablePatternOperation.</summary>
		[JavaFlags(4)]
		
		override public void  cancelPendingChanges()
		{
			base.cancelPendingChanges();
		}
		
		/// <summary> Commits any pending changes to this pair's ChangeablePatternOperation.
		/// 
		/// Precondition: isChanged()
		/// 
		/// </summary>
		[JavaFlags(4)]
		
		override public void  commitPendingChanges()
		{
			base.commitPendingChanges();
			
			// An existing pattern is changed in place through its mating. A new one is built by
			// newOperation and registered here, because newOperation itself does not register it.
			if (operationAlreadyExists)
			{
				IComponentPatternOperation tempCircPairOp = getCurrentPatternOperation();
				System.String name = getName();
				com.fenvovio.jgl.Sequence seedComponents = getSeedComponents();
				com.renvonix.design.client.DesignInstance seedInstance = seedComponents != null? (com.renvonix.design.client.DesignInstance) seedComponents.front():null;
				IPatternable patternable = seedInstance.getOwner().getInclusion();
				
				IMating circPairMating = getCurrentPatternOperation().getMating();
				
				IMember axisMember = currentAxisInstance.getMember(true);
				com.renvonix.net.IRemote axisTarget = currentAxisInstance.getTarget();

                // A complete revolution stores no explicit angle. The angle parameter is removed
                // from the session and null is passed in its place, so the angle is derived from
                // the count.
                if (useCompleteRevolution)
                {
                    IDesignSession session = getSession();
                    session.removeParameter(circularAngle);
                }
				
				// When complete revolution is on, null is passed for the circular angle.
				getContext().getCurrentSession().modifyCircularPatternMating(getCurrentTransaction(), circPairMating, name, patternable, axisMember, axisTarget,
					circularAngleReversed, layerSpacingReversed, useCompleteRevolution ? null : circularAngle);

            }
			else
			{
				IComponentPatternOperation op = newOperation();
				getContext().getCurrentSession().newMating(getCurrentTransaction(), op, getName());
            }
			// Deactivation comes after the session call because onDeactivate clears the parameters
			// and the axis that the call above reads.
			deactivate();
		}
		
		/// <summary> Perform any actions specific to this pair to activate same.</summary>
		
		[JavaFlags(4)]
		override public void  onActivate()
		{
			base.onActivate();
			
			//  Give a new pattern mating its default name.
			if (!operationAlreadyExists)
			{
				// Only a new pattern gets a default name. An existing one keeps its own.
				setName(getNextPatternMatingName(98));
			}
            else if(circularAngle == null)
            {
                useCompleteRevolution = true;
                // This relies on circularCountValue having been filled by recordOriginalAttributes
                // during base.onActivate.
                circularAngleValue = com.renvonix.geometry.AngleUV.fromDegrees(360.0 / ((java.lang.Integer) circularCountValue).intValue());
                circularAngle = newAngleParameter((com.renvonix.geometry.AngleUV) circularAngleValue);
                originalCircularAngleValue = circularAngle.getAngle();
                originalUseCompleteRevolution = useCompleteRevolution;
            }
		}
		
		/// <summary> Perform any actions specific to this pair to deactivate same.</summary>
		[JavaFlags(4)]
		override public void  onDeactivate()
		{
			base.onDeactivate();
			
			// Dropping the observer makes activateSelectionObserver build a fresh one on the next
			// activation.
			selectionObserver = null;
			
			//  Reset variables (this object may be reused).
			operationAlreadyExists = false;
			
			currentAxisInstance = null;
			originalAxisInstance = null;
			circularAngleValue = null;
			layerTwistAngleValue = null;
			layerSpacingValue = null;
			circularCountValue = null;
			layerCountValue = null;
			
			originalCircularAngleValue = null;
			originalLayerTwistAngleValue = null;
			originalLayerSpacingValue = null;
			originalCircularCountValue = null;
			originalLayerCountValue = null;
			useCompleteRevolution = false;
			originalUseCompleteRevolution = false;
			circularAngleReversed = false;
			layerSpacingReversed = false;
			originalCircularAngleReversed = false;
			originalLayerSpacingReversed = false;
			
			circularAngle = null;
			layerTwistAngle = null;
			layerSpacing = null;
			circularCount = null;
			layerCount = null;
		}
		[JavaFlags(4)]
		override public void  onResetParameters()
		{
			base.onResetParameters();
		}
		[JavaFlags(4)]
		override public void  onSetParameters()
		{
			base.onSetParameters();
		}
		
		/// <summary> Registers this mediator's selection observer with the context.</summary>
		[JavaFlags(4)]
		override public void  activateSelectionObserver()
		{
			if (selectionObserver == null)
			{
				selectionObserver = new PatternSelectionObserver(this);
			}
			getContext().addCurrentSelectionObserver(selectionObserver);
		}

            [JavaFlags(32), InnerAttribute()]
        public class PatternSelectionObserver : com.renvonix.utils.SelectionObserver
        {
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
                private CircularComponentPatternMediator mediator;

            public override void updateSelectionObserver(com.renvonix.utils.Selection selection, System.Object argument)
            {
                // Selections made by selectCurrentInstances while loading an existing pattern are
                // ignored, so they are not taken for user edits.
                if (!mediator.isInitializing)
                {
                    System.Object selectedObject = selection.getFirstSelectedElement();
                    com.renvonix.utils.InterestArea currentIA = mediator.getCurrentInterestArea();

                    if (currentIA.Equals(CircularComponentPatternMediator.CENTER))
                    {
                        //  Center axis selection.
                        if (selectedObject != null)
                        {
                            // An invalid axis selection is ignored, and the previous axis stays.
                            // An empty selection clears the axis.
                            if (mediator.isValidAxis(selectedObject))
                            {
                                mediator.setCenterAxis((MatingInstance)selectedObject);
                            }
                        }
                        else
                            mediator.setCenterAxis(null);
                    }
                    else if (currentIA.Equals(CircularComponentPatternMediator.COMPONENT))
                    {
                        //  Seed component selection
                        if (selectedObject != null)
                        {
                            com.fenvovio.jgl.Sequence component = mediator.getValidComponent(selectedObject);
                            // A selection that yields no valid component leaves the seed as it
                            // was. Only an empty selection clears it.
                            if (!component.isEmpty())
                            {
                                mediator.setSeedComponent(component);
                            }
                        }
                        else // must be an empty set
                            mediator.setSeedComponent(new com.fenvovio.jgl.Array());
                    }

                }
            }

			public PatternSelectionObserver(CircularComponentPatternMediator newMediator)
		{
                    this.mediator = newMediator;
                    // The null check only invokes the runtime helper with the null mediator, and
                    // the field is assigned before it.
                    if (newMediator == null)
                    {
					com.ms.vjsharp.lang.ObjectImpl.getClass(newMediator);
                    }
		}
		
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
			[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
            }
		/// <summary>
		/// Are parameter values changed?
		/// Values are considered changed if any of them is missing or differs from its original value.
		/// </summary>
		
		[JavaFlags(4)]
		override public bool areParamsChanged()
		{
		    bool retVal;
			// A missing working value counts as changed. A freshly created pattern has no original
			// values, so it always reports a change.
			if (circularAngleValue == null || originalCircularAngleValue == null
				|| circularCountValue == null || layerCountValue == null
				|| layerSpacingValue == null || layerTwistAngle == null)
			    retVal = true;
			else if (circularAngleValue.Equals(originalCircularAngleValue) && circularCountValue.Equals(originalCircularCountValue)
			         && layerCountValue.Equals(originalLayerCountValue) && layerSpacingValue.Equals(originalLayerSpacingValue)
			         && layerTwistAngleValue.Equals(originalLayerTwistAngleValue))
				retVal = false;
            else retVal = true;
	              return retVal;
		
		}
		
		/// <summary>
		/// Are operation properties (non-parameter data) changed?
		/// Properties are considered changed if any property value differs from
		/// the pair's create-time (construction) value.  
		/// For strings, an empty string (length = 0) is considered an 'unset' value
		/// and hence won't be considered changed.
		/// </summary>
		[JavaFlags(4)]
		override public bool arePropertiesChanged()
		{
			// This assumes at least one seed component. front on an empty sequence is not guarded
			// here.
			IPatternable patternable = ((com.renvonix.design.client.DesignInstance) seedComponents.front()).getOwner().
				getInclusion();
			
			bool axisChanged = false;
			bool patternableChanged = false;
			bool nameChanged = hasNameChanged();
			bool reverseChanged = false;
			
			if (patternable != null && !patternable.Equals(originalPatternable))
			{
				patternableChanged = true;
			}
			
			// Clearing the axis to null is not treated as a property change. Only a different
			// non-null axis is.
			if (currentAxisInstance != null && !currentAxisInstance.Equals(originalAxisInstance))
			{
				axisChanged = true;
			}
			
			if (originalCircularAngleReversed != circularAngleReversed || originalLayerSpacingReversed != layerSpacingReversed)
			{
				reverseChanged = true;
			}

            // Reports a change if any of the axis, seed, name or reverse flags changed, or if
            // complete revolution was toggled.
            bool val =  !(!axisChanged && !patternableChanged && !nameChanged && !reverseChanged
                       && originalUseCompleteRevolution == useCompleteRevolution);
            return val;
		}
		
		/// <summary>
		/// Checks validity of pair's pair's parameter(s).
		/// </summary>
		[JavaFlags(4)]
		override public bool areParamsValid()
		{
			if (circularAngle == null || circularCount == null || layerCount == null
				|| layerSpacing == null || layerTwistAngle == null)
				return false;
			
			// Counts must be positive. Spacing and the angles are only null-checked here. Their
			// range is checked by the isXxxValid methods.
			if (circularCount.getInteger().intValue() <= 0)
				return false;
			
			if (layerCount.getInteger().intValue() <= 0)
				return false;

            return true;
		}
		
		/// <summary> Create new parameter(s) associated with this pair.
		/// These parameters are used to store the component pattern's attributes.
		/// 
		/// </summary>
		[JavaFlags(4)]
		override public void  createNewParameters()
		{
			//	Initialize circular number variables.

			double temp = displayToModelDistanceUnits(1.0);

			circularCountValue = new java.lang.Integer(1);
			circularCount = newIntegerParameter(1);
			
			//	Initialize circular angle variables.
			circularAngleValue = com.renvonix.geometry.AngleUV.fromDegrees(90);
			circularAngle = newAngleParameter((com.renvonix.geometry.AngleUV) circularAngleValue);
			
			//	Initialize layer count variables.
			layerCountValue = new java.lang.Integer(1);
			layerCount = newIntegerParameter(1);
			
			//	Initialize layer spacing variables.
			layerSpacingValue = new java.lang.Double(1.0 * temp);
			layerSpacing = newDoubleParameter(1.0 * temp);
			
			//	Initialize twist angle variables.
			layerTwistAngleValue = com.renvonix.geometry.AngleUV.fromDegrees(0);
			layerTwistAngle = newAngleParameter((com.renvonix.geometry.AngleUV) layerTwistAngleValue);
		}
		
		[JavaFlags(4)]
		override public bool isGeometryValid()
		{
			// The axis is checked again at validation time, not only when it is selected.
			return currentAxisInstance != null && isValidAxis(currentAxisInstance);
		}
		
		/// <summary>Returns new pair operation.  Note that this method does NOT register the
		/// new pair in the current session - that must be handled explicitly by
		/// clients of this controller.  
		/// </summary>
		[JavaFlags(4)]
		override public IComponentPatternOperation newOperation()
		{
			com.renvonix.design.client.DesignInstance seedInstance = (com.renvonix.design.client.DesignInstance) seedComponents.front();
            IPatternable patternable = seedInstance.getOwner().getInclusion();


			IMember axisMember = currentAxisInstance.getMember(true);
			com.renvonix.net.IRemote axisTarget = currentAxisInstance.getTarget();

            if (useCompleteRevolution)
            {
                IDesignSession session = getSession();
                session.removeParameter(circularAngle);
            }

			
			ICircularComponentPatternOperation newOp = getFactory().newCircularComponentPatternOperation(
                patternable, axisMember, axisTarget, 
                useCompleteRevolution ? null : circularAngle,
                circularCount, layerCount, layerSpacing, layerTwistAngle,
				circularAngleReversed, layerSpacingReversed);
			
			return newOp;
		}
		
		/// <summary> Records original value of all attributes.</summary>
		[JavaFlags(4)]
		override public void  recordOriginalAttributes()
		{
			{
				base.recordOriginalAttributes();
				
				circularCount = getCurrentCircularPatternOperation().getCircularNumber();
				originalCircularCountValue = circularCount.getInteger();
				circularCountValue = originalCircularCountValue;
				
				circularAngle = getCurrentCircularPatternOperation().getCircularAngle();
				// A null angle means the pattern was stored as a complete revolution. In that case
				// the flag is left untouched here, and onActivate rebuilds the angle and sets the
				// flag.
				if (circularAngle != null)
				{
					useCompleteRevolution = false;
					originalCircularAngleValue = circularAngle.getAngle();
					circularAngleValue = originalCircularAngleValue;
					originalUseCompleteRevolution = useCompleteRevolution;
				}
				
				layerCount = getCurrentCircularPatternOperation().getLayerNumber();
				originalLayerCountValue = layerCount.getInteger();
				layerCountValue = originalLayerCountValue;
				
				layerSpacing = getCurrentCircularPatternOperation().getLayerSpacing();
				originalLayerSpacingValue = layerSpacing.getDouble();
				layerSpacingValue = originalLayerSpacingValue;
				
				layerTwistAngle = getCurrentCircularPatternOperation().getLayerTwist();
				originalLayerTwistAngleValue = layerTwistAngle.getAngle();
				layerTwistAngleValue = originalLayerTwistAngleValue;
				
				layerSpacingReversed = getCurrentCircularPatternOperation().getLayerDirectionReversed();
				originalLayerSpacingReversed = layerSpacingReversed;
				
				circularAngleReversed = getCurrentCircularPatternOperation().getAngleDirectionReversed();
				originalCircularAngleReversed = circularAngleReversed;
				
				IMember teardropMember = getCurrentCircularPatternOperation().getAxisMember();
				System.Object axisObj = getCurrentCircularPatternOperation().getAxisTarget();
				// The axis is resolved from its stored member and target. If that does not resolve
				// to a mating instance, both the original and current axis are left null.
				System.Object targetObj = getContext().findTarget(teardropMember, axisObj);
				originalAxisInstance = targetObj is MatingInstance?(MatingInstance) targetObj:null;
				
				currentAxisInstance = originalAxisInstance;
				
				originalPatternable = getCurrentCircularPatternOperation().getPatternSeed();
				
				com.renvonix.design.client.InclusionInstance instance = ((com.renvonix.design.client.AssemblyInstance) getContext().
					getCurrentDesign()).findInclusion((IDesignInclusion) originalPatternable);
				// The seed is restored from the stored patternable so that arePropertiesChanged
				// and commit can read it through seedComponents.
				if (instance != null)
				{
					seedComponents.add(instance.getIncludedDesign());
				}
			}
		}
		
		/// <summary>Select instances associated with this pair.  ClientResourceAdapters may use their
		/// respective pair's knowledge of these selections to populate form fields.
		/// </summary>
		[JavaFlags(4)]
		override public void  selectCurrentInstances()
		{
			{
				// The flag stays set until the finally block, so the observer ignores the
				// selections made here even if selecting throws.
				isInitializing = true;
				
				try
				{
					if (operationAlreadyExists)
					{
						ICircularComponentPatternOperation circularOp = getCurrentCircularPatternOperation();
						
						//  Select the Center Axis
						//		in the feature tree or a graphics window.
					
						System.Object axisTarget = getContext().findTarget(circularOp.getAxisMember(), circularOp.getAxisTarget());
						MatingInstance matingInstance = axisTarget is MatingInstance?(MatingInstance) axisTarget:null;
						
						if (matingInstance != null)
						{
							getContext().select(matingInstance, false);
						}
						
						//  Select the component being patterned
						//		in the feature tree or a graphics window.
						
						IPatternable seed = circularOp.getPatternSeed();
						com.renvonix.design.client.InclusionInstance instance = ((com.renvonix.design.client.AssemblyInstance) 
							getContext().getCurrentDesign()).findInclusion((IDesignInclusion) seed);
						if (instance != null)
						{
							getContext().select(instance.getIncludedDesign(), false);
                        }
					}
				}
				finally
				{
					isInitializing = false;
				}
			}
		}
		
		/// <summary> Handle user selection of new instance(s) associated with this pair.
		/// Subclasses should implement accordingly or ignore if since selections
		/// are handled by fields.
		/// </summary>
		[JavaFlags(4)]
		override public void  useCurrentSelection()
		{
			com.fenvovio.jgl.Sequence sequence;
			sequence = getContext().getCurrentSelectedElements();
			
			bool seedSelected = false;
			
			com.fenvovio.jgl.ForwardIterator j2 = sequence.start();
			
			while (!j2.atEnd())
			{
				// The first topology pick sets the seed as its owning component. After that, only
				// faces with a symmetry axis are taken as the center axis. Reference geometry is
				// taken as the axis whatever order it comes in.
				System.Object selectedObject = j2.nextElement();
				if (selectedObject is MatingInstance)
				{
					if (selectedObject is TopologyInstance)
					{
						if (!seedSelected)
						{
							com.fenvovio.jgl.Array seeds = new com.fenvovio.jgl.Array();
							TopologyInstance ti = (TopologyInstance) selectedObject;
							seeds.add(ti.getOwner());
							setSeedComponent(seeds);

							seedSelected = true;
						}
						else
						{
							if (selectedObject is FaceInstance)
							{
								FaceInstance face = (FaceInstance) selectedObject;
								if (face.getFace().hasSymmetryAxis())
								{
									setCenterAxis(face);
								}
							}
                        }
                    }
					else if (selectedObject is ReferenceGeometryInstance)
					{
						//  If we've selected reference geometry, use it as the center axis
						setCenterAxis((ReferenceGeometryInstance) selectedObject);
					}
				}
            }
		}
		
		/// <summary> Determines whether this ComponentPatternMediator considers the given input
		/// to be an appropriate center axis.
		/// </summary>
		private bool isValidAxis(System.Object inputComponent)
		{
			bool returnVal;
			
			// Only an axis, or an edge or face that has a symmetry axis, is accepted. Anything
			// else, including null, is rejected.
			MatingInstance axis = inputComponent is MatingInstance?(MatingInstance) inputComponent:null;
			if (axis is AxisInstance)
			{
				returnVal = true;
			}
			else if (axis is EdgeInstance)
			{
				EdgeInstance edgeInstance = (EdgeInstance) axis;
				returnVal = edgeInstance.getEdge().hasSymmetryAxis();
			}
			else if (axis is FaceInstance)
			{
				FaceInstance faceInstance = (FaceInstance) axis;
				returnVal = faceInstance.getFace().hasSymmetryAxis();
			}
			else
			{
				returnVal = false;
			}
			return returnVal;
		}

            private ICircularComponentPatternOperation getCurrentCircularPatternOperation()
            {
            return (ICircularComponentPatternOperation)getCurrentOperation();
        }
		
		/// <summary> Gets the preview transforms associated with this mediator.  This is may be queried in between
		/// commits and cancels to fetch the most up to date preview mating instance changes.
		/// Return value may be null or empty if no changes are pending for any reason (may happen
		/// to be unnecessary in some mediator subclasses).
		/// </summary>
		public override com.fenvovio.jgl.Sequence getTransforms()
		{
			com.fenvovio.jgl.Array transforms = new com.fenvovio.jgl.Array();
			// The preview needs an axis and a circular angle. Without either it returns an empty
			// sequence rather than null.
			if (currentAxisInstance != null && circularAngle != null)
			{
				
				com.renvonix.geometry.AxisXYZ centerAxis = getMatingInstanceAxis(currentAxisInstance);
				com.renvonix.geometry.VectorXYZ proceedDirection = getMatingInstanceDirection(currentAxisInstance);
				
				int layerNumber = layerCount.getInteger().intValue();
                int circularNumber = circularCount.getInteger().intValue();
				
                com.renvonix.geometry.AngleUV tempCircularAngle = circularAngle.getAngle();
                com.renvonix.geometry.AngleUV tempTwistAngle = layerTwistAngle.getAngle();

                double tempLayerSpacing = layerSpacing.getDoubleValue();
				// Reversal of the circular direction also reverses the twist, so both angles
				// always turn the same way in the preview.
				if (circularAngleReversed)
				{
                    tempCircularAngle = tempCircularAngle.reverse();
					tempTwistAngle = tempTwistAngle.reverse();	
				}
				
				if (layerSpacingReversed)
				{
                    // Reversing the layer direction only flips the sign of the spacing. The
                    // proceed direction vector itself is left as the axis gives it.
                    tempLayerSpacing = -tempLayerSpacing;
				}
				
                // Counts of zero or less are previewed as 1 so the loops still run. This keeps the
                // preview working while the user is typing an invalid count, which areParamsValid
                // rejects separately.
                if(circularNumber <= 0)
                {
                    circularNumber = 1;
                }

                if(layerNumber <= 0)
                {
                    layerNumber = 1;
                }

                // Emits one transform per copy except the seed at ring 1, layer 1, in ring-major
                // order: all layers of ring 1, then all layers of ring 2, and so on. With 4 rings
                // and 3 layers that is 4*3-1 = 11 transforms. Consumers that map transforms to
                // copies depend on this order.
                for (int i = 1; i <= circularNumber;i++)
                    for (int j = 1; j <= layerNumber; j++)
                    {
                        if (i == 1 && j == 1)
                            continue;

                        if (j != 1)
                        {
                            // The layer offset grows linearly with the layer index. Layer j sits
                            // (j-1) spacings from the seed, so a spacing of 5 puts layer 3 at 10
                            // along the proceed direction.
                            com.renvonix.geometry.TransformXYZ layerSpacingXF = com.renvonix.geometry.TransformXYZ.newTranslation(proceedDirection.scale(tempLayerSpacing * (j-1)));
                            
                            // The rotation is (i-1) ring steps plus (j-1) twist steps. With a 90
                            // degree circular angle and a 10 degree twist, ring 3, layer 2 turns
                            // 2*90 + 1*10 = 190 degrees, and is then offset one spacing along the
                            // proceed direction.
                            com.renvonix.geometry.AngleUV angle = com.renvonix.geometry.AngleUV.fromRadians((i - 1) * tempCircularAngle.getRadians() + (j-1) * tempTwistAngle.getRadians());
					    
                            com.renvonix.geometry.TransformXYZ transform =
                                com.renvonix.geometry.TransformXYZ.newConcatenation(new com.renvonix.geometry.TransformXYZ[] {
													  com.renvonix.geometry.TransformXYZ.newRotationAboutAxis(angle, centerAxis),
													  layerSpacingXF
												  });
					    
                            transforms.pushBack(transform);
                        }
                        else
                        {
                            // The first layer of each ring gets no translation. Its twist term
                            // (j-1) is zero, so only the ring rotation applies.
                            com.renvonix.geometry.TransformXYZ layerSpacingXF = com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM;
					    
                            com.renvonix.geometry.AngleUV angle = com.renvonix.geometry.AngleUV.fromRadians((i - 1) * tempCircularAngle.getRadians() + (j-1) * tempTwistAngle.getRadians());
					    
                            com.renvonix.geometry.TransformXYZ transform =
                                com.renvonix.geometry.TransformXYZ.newConcatenation(new com.renvonix.geometry.TransformXYZ[] {
													  com.renvonix.geometry.TransformXYZ.newRotationAboutAxis(angle, centerAxis),
													  layerSpacingXF
												  });
					    
                            transforms.pushBack(transform);
                        }
				    
				    
				    
                    }
			}
			return transforms;
		}
	}
}
