using System;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.utils;
using com.renvonix.geometry;
using Sequence=com.fenvovio.jgl.Sequence;
using Array=com.fenvovio.jgl.Array;

namespace com.renvonix.engineering.client
{	
	/// <summary> BizObject for creation of Block Definition Linear Pattern feature.
	/// 
	/// </summary>
	public class LinearPatternMediator : BlockDefinitionMediator
	{
        /// <summary>
        /// Interest areas decide how incoming selections are read: in the direction areas they set
        /// a direction, in the others they replace the primitive list.
        /// </summary>
        public static readonly InterestArea SET_PRIMITIVE_LIST = new InterestArea("set pattern point list");
        public static readonly InterestArea SET_FIRST_PATTERN_NO = new InterestArea("set first pattern no");
        public static readonly InterestArea SET_FIRST_DIRECTION = new InterestArea("set first pattern direction");
        public static readonly InterestArea SET_FIRST_DIR_SPACE = new InterestArea("set first pattern direction space");
        public static readonly InterestArea SET_SECOND_PATTERN_NO = new InterestArea("set second pattern no");
        public static readonly InterestArea SET_SECOND_DIRECTION = new InterestArea("set second pattern direction");
        public static readonly InterestArea SET_SECOND_DIR_SPACE = new InterestArea("set second pattern direction space");

		/// <summary>
		/// Static, so the last-used spacing is shared across all instances and carried between
		/// activations, stored in units independent of the model units.
		/// </summary>
		private static double defaultFirstSpace;
		private static double defaultSecondSpace;
		private static double lastModelAdjustmentFactor;

		/// <summary>Reference a list of primitives to be patterned.
        /// </summary>
		private Sequence primitives;
		
		/// <summary>
		/// Pattern counts are never below 2 here; commitPendingChanges lowers secondPatternNo to 1
		/// only when the second direction is unused.
		/// </summary>
		private int firstPatternNo = 2;
		private int secondPatternNo = 2;

        private double firstDirSpace;
        private double secondDirSpace;

        private System.Object firstDir;
		private System.Object secondDir;

		private bool isReverse1;
		private bool isReverse2;

		private bool validValues;

		private VectorUV vector1 = new VectorUV(0,0);
		private VectorUV vector2 = new VectorUV(0,0);

        private SelectionRebroadcaster rebroadcaster;


		/// <summary> Normal constructor.
		/// 
		/// </summary>
        public LinearPatternMediator(BlockDefinitionContext context):base(context)
		{
		}

		/// <summary> Returns the composite figure of primitives.
		/// 
		/// </summary>
        /// <returns> CompositeFigureUV.
		/// </returns>
        public virtual CompositeFigureUV getFigures()
		{
			CompositeFigureUV compositeFigure = new CompositeFigureUV();
			// Each element is cast to IBlockPrimitive, so the list must hold only primitives; an
			// empty list gives an empty composite.
			com.fenvovio.jgl.ForwardIterator it = getPrimitives().start();
			while (!it.atEnd())
			{
				compositeFigure.addFigure(((IBlockPrimitive)it.get()).getFigure());
                it.advance();
			}
			return compositeFigure;
		}

        /// <summary> Returns the first direction target.
        /// 
        /// </summary>
        /// <returns> object
        /// </returns>
        public virtual object getFirstDir()
        {
            return this.firstDir;
        }

        /// <summary> Returns the spacing along the first direction.
        /// 
        /// </summary>
        /// <returns> double
        /// </returns>
        public virtual double getFirstDirSpace()
        {
           return this.firstDirSpace;
        }

        /// <summary> Gets pattern Number.
        /// </summary>
        /// <returns> Pattern Number.
        /// </returns>
        public virtual int getFirstPatternNo()
        {
            return this.firstPatternNo;
        }


		/// <summary> Returns a figure containing all curve geometry in the pattern.
		/// </summary>
        /// <returns> FigureUV.
		/// </returns>
        public virtual FigureUV getPatternFigures()
		{
			FigureUV f = getFigures();
			CompositeFigureUV patternCurveSet = new CompositeFigureUV();
			CompositeFigureUV patternCurveSet2 = new CompositeFigureUV();
			
			VectorUV v1 = getFirstDirVector();
			VectorUV v2 = getSecondDirVector();
			
			// Copy i is shifted by i times the direction vector, so copy 0 stays in place.
			// Example: 3 copies with v1 = (5,0) give shifts of 0, 5 and 10.
			if (isFirstDirValid())
			{
			    for (int i = 0; i < firstPatternNo; i++)
			    {
				    FigureUV second = f.copy();
                    TransformUV linearPattern = new TransformUV(1, 0, 0, 1, i * v1.u, i * v1.v);
				    second.applyTransform(linearPattern);
				    patternCurveSet.addFigure(second);
			    }
            }
			
			// The second direction repeats the whole first-direction set, giving firstPatternNo ×
			// secondPatternNo copies; when it is not valid, only the first set is returned.
			if (isSecondDirValid())
			{
			    for (int i = 0; i < secondPatternNo; i++)
			    {
				    FigureUV second = patternCurveSet.copy();
                    TransformUV linearPattern = new TransformUV(1, 0, 0, 1, i * v2.u, i * v2.v);
				    second.applyTransform(linearPattern);
				    patternCurveSet2.addFigure(second);
			    }
				
			    return patternCurveSet2;
			}
			else
				return patternCurveSet;
		}
		
		/// <summary> Returns primitive list.
		/// 
		/// </summary>
        /// <returns> Sequence.
		/// </returns>
		public virtual Sequence getPrimitives()
		{
			// Never returns null: with no selection a new empty Array is returned, so callers can
			// iterate or call isEmpty safely.
			return (primitives != null) ? primitives : new Array();
		}
        
        /// <summary> Returns the second direction target.
        /// 
        /// </summary>
        /// <returns> object
        /// </returns>
        public virtual object getSecondDir()
        {
            return this.secondDir;
        }

        /// <summary> Returns the spacing along the second direction.
        /// 
        /// </summary>
        /// <returns> double
        /// </returns>
        public virtual double getSecondDirSpace()
        {
           return this.secondDirSpace;
        }

        /// <summary> Gets pattern Number.
        /// </summary>
        /// <returns> Pattern Number.
        /// </returns>
        public virtual int getSecondPatternNo()
        {
            return this.secondPatternNo;
        }
	
		/// <summary> Whether the linear pattern is valid and can be committed.
		/// 
		/// </summary>
        /// <returns> boolean.
		/// </returns>
		public override bool isBlockValid()
		{
			// validValues is set from outside through setValidValues, and it defaults to false
			// until that is called.
			return !getPrimitives().isEmpty() && isFirstDirValid() && getValidValues();
		}

		/// <summary> Returns flag indicating whether the first direction and number of patterns 
        /// is set up properly.
		/// 
		/// </summary>
		/// <returns> true if the first direction is valid
		/// </returns>
		public virtual bool isFirstDirValid()
		{
			// The spacing must be more than 1e-6 in size; the setters clamp it to at least 0, so a
			// spacing of 0 makes the direction invalid.
			return (firstPatternNo > 1) && firstDir != null && Math.Abs(firstDirSpace) > 0.000001;
		}
		
		/// <summary> Return whether the second direction and patterns are set up properly.
		/// 
		/// </summary>
		/// <returns> true if the second direction is valid
		/// </returns>
		public virtual bool isSecondDirValid()
		{
			// The second direction counts only when the first is valid as well.
			return isFirstDirValid() && secondPatternNo > 1 && secondDir != null && Math.Abs(secondDirSpace) > 0.000001;
        }
		
		/// <summary> Updates all the views.
		/// 
		/// </summary>
		/// <param name="argument">The argument
		/// </param>
		public override void  noteChanges(object argument)
		{
            // A selection made while picking a direction must not replace the primitive list, so
            // only selections in the other interest areas are stored.
            if (argument is Selection && !getCurrentInterestArea().Equals(SET_FIRST_DIRECTION) && !getCurrentInterestArea().Equals(SET_SECOND_DIRECTION))
            {
                this.primitives = ((Selection)argument).getSelectedElements();
            }
			base.noteChanges(argument);
		}


        public virtual void setFirstPatternNo(int number)
        {
           // Values below 2 are raised to 2, since a pattern with one copy is not allowed.
           this.firstPatternNo = System.Math.Max(2, number);
           this.noteChanges();
        }
        
        public virtual void setFirstDirSpace(double space)
        {
            // Negative spacing is clamped to 0; to go the other way, use the reverse flags.
            this.firstDirSpace = System.Math.Max(0, space);
            this.noteChanges();
        }
        
        public virtual void setSecondPatternNo(int number)
        {
            this.secondPatternNo = System.Math.Max(2, number);
            this.noteChanges();
        }
        
        public virtual void setSecondDirSpace(double space)
        {
            this.secondDirSpace = System.Math.Max(0, space);
            this.noteChanges();
        }
        
		/// <summary> Sets the reverse flag for the first direction.
		/// 
		/// </summary>
		/// <param name="isReverse1">true if the first direction is reversed
		/// </param>
		public virtual void  setReverse1(bool isReverse1)
		{
			this.isReverse1 = isReverse1;
			noteChanges();
		}
		
		/// <summary> Sets the reverse flag for the second direction.
		/// 
		/// </summary>
		/// <param name="isReverse2">true if the second direction is reversed
		/// </param>
		public virtual void  setReverse2(bool isReverse2)
		{
			this.isReverse2 = isReverse2;
			noteChanges();
		}
		
		/// <summary> Sets the identify for valid values.
		/// 
		/// </summary>
        /// <param name="validValues">boolean.
		/// </param>
		public virtual void  setValidValues(bool validValues)
		{
			this.validValues = validValues;
		}

        /// <summary> Removes all items from the primitives list.
		/// </summary>
		public virtual void  removeAll()
		{
			getContext().clearSelection();
		}

        /// <summary> Commit the instance to the block definition.
		/// </summary>
		[JavaFlags(4)]
		public override void  commitPendingChanges()
		{
			LinearPatternMediator self = this;

			// save modelling units defaults before commit
			lastModelAdjustmentFactor		= self.getModelUnitAdjustmentFactor();
			// The spacing is saved in display units divided by the model unit factor, so
			// onActivate can bring it back under different model units.
			defaultFirstSpace	= (getContext().getDefaultDistanceFormat().getPhysicalToDisplayUnitConversionFactor()*firstDirSpace)/self.getModelUnitAdjustmentFactor();
			defaultSecondSpace	= (getContext().getDefaultDistanceFormat().getPhysicalToDisplayUnitConversionFactor()*secondDirSpace)/self.getModelUnitAdjustmentFactor();

			if (isBlockValid())
			{
				VectorUV firstVector = self.getFirstDirVector();
				VectorUV secondVector = self.getSecondDirVector();

				// This changes the stored count before the call. With no valid second direction
				// the array is one row, and the second vector does not matter.
				if (!isSecondDirValid())
					secondPatternNo = 1;

                getContext().getSession().addLinearArray(primitives, firstPatternNo, secondPatternNo, firstVector, secondVector);
			}

		}


        /// <summary> Calls back when the widget is opened.
        /// </summary>
        [JavaFlags(4)]
        public override void  onActivate()
		{
			// restore modelling unit based stored values to current units
			defaultFirstSpace	= defaultFirstSpace * lastModelAdjustmentFactor/getModelUnitAdjustmentFactor();
			// Rescales by the ratio of the old factor to the new one. Example: stored 10 with old
			// factor 1 and new factor 2 gives 5. The new factor is then recorded so this is not
			// applied twice.
			defaultSecondSpace	= defaultSecondSpace * lastModelAdjustmentFactor/getModelUnitAdjustmentFactor();
			lastModelAdjustmentFactor = getModelUnitAdjustmentFactor();

			base.onActivate();

			// Runs after base.onActivate, turning the restored display values into model distances
			// for this session.
			firstDirSpace = this.displayToModelDistanceUnits(defaultFirstSpace);
			secondDirSpace = this.displayToModelDistanceUnits(defaultSecondSpace);

            // Only one rebroadcaster is registered per activation; onDeactivate removes it and
            // sets it to null, so the next activation registers a new one.
            if (rebroadcaster == null)
            {
                rebroadcaster = new DirectionSelectionRebroadcaster(this, this);
                getContext().addCurrentSelectionObserver(rebroadcaster);
            }
            rebroadcaster.reset(getContext().getCurrentSelection());
        }

        /// <summary> Call back when the widget is closed.
        /// 
        /// </summary>
        [JavaFlags(4)]
        public override void  onDeactivate()
		{
			LinearPatternMediator self = this;
			base.onDeactivate();
                        
            // The observer is removed after base.onDeactivate; resetMediator then clears the
            // directions and primitives, and setting the spacing to 1 also fires noteChanges.
            getContext().removeCurrentSelectionObserver(this.rebroadcaster);
            this.rebroadcaster = null;

			self.resetMediator();
		}

        /// <summary> Returns the first vector.
        /// 
        /// </summary>
        /// <returns> VectorUV.
        /// </returns>
		private VectorUV getFirstDirVector()
		{
			// vector1 is a unit vector, normalized when the direction is picked, so scaling it by
			// the spacing gives the step; it stays zero until a line is picked.
			VectorUV v = TransformUV.newScale(firstDirSpace).transform(vector1);
			return (!isReverse1) ? v : v.reverse();
		}
		
        /// <summary> Returns the second vector.
        /// 
        /// </summary>
        /// <returns> VectorUV.
        /// </returns>
		private VectorUV getSecondDirVector()
		{
			VectorUV v = TransformUV.newScale(secondDirSpace).transform(vector2);
			return (!isReverse2) ? v : v.reverse();
		}

        /// <summary> Returns the validValues.
        /// 
		/// </summary>
		/// <returns> boolean, true if the values are correct
		/// </returns>
		private bool getValidValues()
		{
			return validValues;
		}

		/// <summary> Reset all the fields.  Shortcut method.
		/// </summary>
		private void  resetMediator()
		{
			this.firstDir = null;
			this.secondDir = null;

            this.setFirstPatternNo(2);
            this.setSecondPatternNo(2);
            this.setFirstDirSpace(1);
			this.setSecondDirSpace(1);

            this.vector1 = new VectorUV(0, 0);
            this.vector2 = new VectorUV(0, 0);

            this.primitives = null;
		}

		/// <summary> Sets the vector of the direction for the current interest area, together
		/// with the selected instance that defines it.
		/// 
		/// </summary>
        /// <param name="vector">A vector
		/// </param>
		private void  setDirection(VectorUV vector, System.Object instance)
		{
			InterestArea currentInterestArea = this.getCurrentInterestArea();

            // Reference comparison against the static instances; in any other interest area the
            // call does nothing.
            if (currentInterestArea == SET_FIRST_DIRECTION)
            {
                this.firstDir = instance;
                this.vector1 = vector;
            }
            else if (currentInterestArea == SET_SECOND_DIRECTION)
            {
                this.secondDir = instance;
                this.vector2 = vector;
            }
		}

        [InnerAttribute]
        [JavaFlags(32)]
        public class DirectionSelectionRebroadcaster : SelectionRebroadcaster {
            [JavaFlags(32770)]
            private LinearPatternMediator enclosingInstance;

            /// <summary> Returns an object based on original object and interest areas: either a primitive or the original object.
            /// Also checks preconditions.
            /// </summary>
            /// <param name="original">The original object
            /// </param>
            /// <returns> the original object if it is accepted for the current interest area, otherwise null.
            /// </returns>
            public override object rebroadcastObject(System.Object original) {
                InterestArea currentInterestArea = enclosingInstance.getCurrentInterestArea();
                
                if (currentInterestArea.Equals(SET_FIRST_DIRECTION) || currentInterestArea.Equals(SET_SECOND_DIRECTION))
                {
                    System.Object broadcast = null;
                    bool mustDestroy = false;
                    
                    // A non-primitive is first matched to an existing primitive. If none is found,
                    // a temporary one is made just to read its geometry and is removed afterwards.
                    if (original is IBlockPrimitive)
                        broadcast = original;
                    else
                    {
                        broadcast = enclosingInstance.getContext().findPrimitiveForObject(original, false, true, true);
                        if (broadcast == null)
                        {
                            broadcast = enclosingInstance.getContext().newPrimitiveForObject(original, false, true, true);
                            mustDestroy = true;
                        }
                    }
                    
                    if (broadcast is IBlockPrimitive)
                    {
                        FigureUV figure = ((IBlockPrimitive)broadcast).getFigure();
                        // Only line figures set a direction; other primitives are still accepted
                        // and return original, but leave the direction unchanged.
                        if (figure is LineUV)
                        {
                            VectorUV direction = ((LineUV) figure).asAxis().direction.normalize();
                            enclosingInstance.setDirection(direction, original);
                        }
                        
                        if (mustDestroy)
                            enclosingInstance.getSession().removePrimitives(new Array(1, broadcast), true, false);
                    }
                    
                    // In the direction areas the original object, not the primitive, is passed on,
                    // so the selection keeps what the user actually picked.
                    return (broadcast is IBlockPrimitive) ? original : null;
                }
                else if ((original is IBlockPrimitive) && !(original is IMultipleRefPointUser))
                    return original;
                else
                    return null;
            }
            public DirectionSelectionRebroadcaster(LinearPatternMediator enclosingInstance, com.renvonix.utils.Notable notable):base(notable) {
                this.enclosingInstance = enclosingInstance;
                if (enclosingInstance == null)
                {
                    ObjectImpl.getClass(enclosingInstance);
                }
            }
            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public override System.Object MemberwiseClone() {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            [JavaFlags(4227073)]
            public override System.String ToString() {
                return ObjectImpl.jloToString(this);
            }
        }
	}
}
