using System;
using com.fenvovio.jgl;
using com.renvonix.client;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.utils;
using Array = com.fenvovio.jgl.Array;
namespace com.renvonix.engineering.client
{
	/// <summary> Mediator for editing the parameters of a pattern and its shape.
	/// Essentially, this allows the user to add a pattern definition to a block definition.
	/// </summary>
	public class SketchPatternMediator : BlockParameterMediator
	{
		/// <summary> Constant representing the pick pattern reference point.</summary>
		public static readonly InterestArea PICK_PATTERN_POINT = new InterestArea(16);
		/// <summary> Constant representing the relative pattern reference point.</summary>
		public static readonly InterestArea RELATIVE_PATTERN_POINT = new InterestArea(17);
		private const double SHAPE_LOWER_LIMIT = 0.0001;
		private const double SHAPE_UPPER_LIMIT = 999999.999999;
		private const double PATTERN_NUMSHAPES_LOWER_LIMIT = 1.0;
		private const double PATTERN_NUMSHAPES_UPPER_LIMIT = 999;
		private const double PATTERN_LOWER_LIMIT = 0.0001;
		private const double PATTERN_UPPER_LIMIT = 999999.999999;
		private IBlockPatternPrimitive editingPrimitive = null;
		private Standard2DShapePattern shapePattern = null;
		private bool editingGuidePrimitive = false;
		private HashMap parameters = new HashMap();
		private Standard2DShapePattern existingShapePattern = null;
		private HashMap existingRefFigures = new HashMap();
		private Sequence existingExternalConstraints = new Array();
		private Sequence existingDimensionsToRemove = new Array();
		private Sequence shapeInstances = new SList();
		private Sequence patternInstances = new SList();
		private BlockDefinitionContext context;
		private bool changesOpen = false;
		// Shape Parameters
		private IDoubleParameter diameter = null;
		private IDoubleParameter length = null;
		private IDoubleParameter width = null;
		private IDoubleParameter radius = null;
		private IAngleParameter shapeAngle = null;
		// Pattern Parameters
		private IDoubleParameter pitch = null;
		private IAngleParameter startAngle = null;
		private IIntegerParameter numShapes = null;
		private IDoubleParameter patternRadius = null;
		private IAngleParameter pitchAngle = null;
		private IDoubleParameter pitchX = null;
		private IDoubleParameter pitchY = null;
		private IIntegerParameter numShapesX = null;
		private IIntegerParameter numShapesY = null;
		private double DEFAULT_DIAMETER = 1.0;
		private double DEFAULT_LENGTH = 1.0;
		private double DEFAULT_WIDTH = 1.0;
		private double DEFAULT_CORNER_RADIUS = 0.25;
		private AngleUV DEFAULT_SHAPE_ANGLE = AngleUV.ZERO;
		private double DEFAULT_PITCH = 1.0;
		private AngleUV DEFAULT_START_ANGLE = AngleUV.ZERO;
		private int DEFAULT_NUMSHAPES = 3;
		private double DEFAULT_PATTERN_RADIUS = 1.0;
		/// <summary>
		/// A quarter turn divided by 5, which is 18 degrees between neighbouring shapes on an arc.
		/// </summary>
		private AngleUV DEFAULT_PITCH_ANGLE = AngleUV.HALF_PI.divideBy(5);
		private double DEFAULT_PITCH_X = 1.0;
		private double DEFAULT_PITCH_Y = 1.0;
		private int DEFAULT_NUMSHAPES_X = 3;
		private int DEFAULT_NUMSHAPES_Y = 3;
		
		public SketchPatternMediator(BlockDefinitionContext context) : base(context)
		{
			this.context = context;
		}
		
		/// <summary> Applies the pending changes.</summary>
		public virtual void  apply()
		{
			if (canApply())
				commitPendingChanges();
		}
		
		/// <summary> Determines whether or not the current changes can be applied.</summary>
		/// <returns> True if the changes can be applied.</returns>
		public  override bool canApply()
		{
			return canCommit();
		}
		
		/// <summary> Determines whether or not the current changes can be committed.</summary>
		/// <returns> True if the changes can be committed.</returns>
		public  override bool canCommit()
		{
			// Commit is allowed only after the relative pattern point step has been reached.
			// isPatternValid is evaluated before isShapeValid, so isShapeValid never runs with a
			// null pattern from here.
			return (getCurrentInterestArea() == RELATIVE_PATTERN_POINT && isPatternValid() && isShapeValid());
		}
		
		/// <summary> Commits pending changes currently applied.
		/// Adds the pattern to the definition and closes the change transaction.
		/// </summary>
		public  override void  commitPendingChanges()
		{
			// The base commit runs first, then the pattern is added, then the transaction is
			// committed and closed. postCommitReset reopens a fresh change transaction for the
			// next pattern.
			base.commitPendingChanges();
			addPattern(getPatternInstance());
			commitCurrentTransaction();
			// Added this line to clear the change transaction on commit.
			((IBlockDefinitionSessionReplicated) getSession()).closeChangeTransaction();
			postCommitReset();
			// After a commit the mediator returns to the pick step, ready to place another
			// pattern.
			setCurrentInterestArea(PICK_PATTERN_POINT);
		}
		
		/// <summary>The pattern being set up, of the type chosen last.</summary>
		public virtual Standard2DShapePattern getPatternInstance()
		{
			return shapePattern;
		}
		
		public virtual void  deletePatternForEditing(IBlockPatternPrimitive primitive)
		{
			Sequence guidePrimitives = getSession().getDefinition().getGuidePrimitives();
			// Records whether the primitive was a guide, so it is re-added as the same kind.
			editingGuidePrimitive = guidePrimitives.contains(primitive);
			existingShapePattern = primitive.getPattern();
			existingRefFigures = primitive.getReferenceFiguresData();
			existingExternalConstraints = getSession().findExternalConstraints(primitive);
            getSession().removePrimitives(new Array(1, primitive), false, false, existingDimensionsToRemove, false);
			context.clearSelection();
		}
		
		public virtual bool isInEditingMode()
		{
			return (editingPrimitive != null);
		}
		
		/// <summary> Returns a boolean saying if the current pattern we
		/// are working on is valid. He says if the pattern is null, then
		/// the pattern is not valid.  He uses this function to help determine
		/// whether or not the session can commit.
		/// </summary>
		/// <returns> True if the pattern is valid.</returns>
		public virtual bool isPatternValid()
		{
			return (shapePattern != null);
		}

        /// <summary>
        /// Returns a boolean saying if the current shape that the
        /// mediator knows of is valid. Uses this function
        /// to determine if the session can commit or not.
        /// </summary>
        /// <returns> True if the shape has valid parameters.</returns>
        public virtual bool isShapeValid() {
            // Throws if shapePattern is null. Callers must check isPatternValid first.
            Standard2DShape shape = shapePattern.getShape();
            return (shape != null && shape.isValid());
        }

        /// <summary> Returns the parameter named diameter.</summary>
        /// <returns> The diameter parameter.
        /// </returns>
        public virtual IDoubleParameter getDiameter() {
            setParameters();
            return diameter;
        }

        /// <summary> Returns the editing primitive.  This is the instance by which an
        /// existing primitive was retrieved for modification.
        /// </summary>
        /// <returns> The existing pattern primitive.
        /// </returns>
        public virtual IBlockPatternPrimitive getEditingPrimitive() {
            return editingPrimitive;
        }

        /// <summary> Returns the pattern that is being modified.  This represents
        /// the attributes of the existing pattern that is being modified.
        /// </summary>
        /// <returns> The existing pattern.
        /// </returns>
        public virtual Standard2DShapePattern getExistingShapePattern() {
            return existingShapePattern;
        }

        /// <summary> Returns the parameter named 'Length'.</summary>
        /// <returns> The length parameter.
        /// </returns>
        public virtual IDoubleParameter getLength() {
            setParameters();
            return length;
        }

        /// <summary> Returns the parameter named 'NumberOfShapes'.</summary>
        /// <returns> The parameter 'NumberOfShapes'.
        /// </returns>
        public virtual IIntegerParameter getNumShapes() {
            setParameters();
            return numShapes;
        }

        /// <summary> Returns the parameter named 'NumberOfShapesHorizontal'.</summary>
        /// <returns> The parameter 'NumberOfShapesHorizontal'.
        /// </returns>
        public virtual IIntegerParameter getNumShapesX() {
            setParameters();
            return numShapesX;
        }

        /// <summary> Returns the parameter named 'NumberOfShapesVertical'.</summary>
        /// <returns> The parameter 'NumberOfShapesVertical'.
        /// </returns>
        public virtual IIntegerParameter getNumShapesY() {
            setParameters();
            return numShapesY;
        }

        /// <summary> Returns the parameter named 'PitchAngle'.</summary>
        /// <returns> The parameter 'PitchAngle'.
        /// </returns>
        public virtual IAngleParameter getPitchAngle() {
            setParameters();
            return pitchAngle;
        }

        /// <summary> Returns the parameter named 'PitchX'.</summary>
        /// <returns> The parameter 'PitchX'.
        /// </returns>
        public virtual IDoubleParameter getPitchX() {
            setParameters();
            return pitchX;
        }

        /// <summary> Returns the parameter named 'PitchY'.</summary>
        /// <returns> The parameter 'PitchY'.
        /// </returns>
        public virtual IDoubleParameter getPitchY() {
            setParameters();
            return pitchY;
        }

        /// <summary> Returns the current offset defined for the shape.
        ///(eg. OFFSET_INSIDE)
        /// </summary>
        /// <returns> The offset type.
        /// </returns>
        public virtual int getOffset() {
            // With no pattern active, this falls back to offset type 2, the same value the default
            // shapes are built with.
            return (shapePattern != null) ? shapePattern.getShape().getOffsetType() : 2;
        }

        /// <summary> Returns the parameter named 'PatternRadius'.</summary>
        /// <returns> The parameter 'PatternRadius'.
        /// </returns>
        public virtual IDoubleParameter getPatternRadius() {
            setParameters();
            return patternRadius;
        }

        /// <summary> Returns the parameter named 'Pitch'.</summary>
        /// <returns> The parameter 'Pitch'.
        /// </returns>
        public virtual IDoubleParameter getPitch() {
            setParameters();
            return pitch;
        }

        /// <summary> Returns the parameter named 'Radius'.</summary>
        /// <returns> The parameter 'Radius'.
        /// </returns>
        public virtual IDoubleParameter getRadius() {
            setParameters();
            return radius;
        }

        /// <summary> Returns the shape prototype 'Shape'.</summary>
        /// <returns> The shape 'Shape'.
        /// </returns>
        public virtual Standard2DShape getShape() {
            return shapePattern.getShape();
        }

        /// <summary> Returns the parameter named 'ShapeAngle'.</summary>
        /// <returns> The parameter 'ShapeAngle'.
        /// </returns>
        public virtual IAngleParameter getShapeAngle() {
            setParameters();
            return shapeAngle;
        }

        /// <summary> Returns the shape pattern 'ShapePattern' that is being worked on.</summary>
        /// <returns> The shape pattern 'ShapePattern'.
        /// </returns>
        public virtual Standard2DShapePattern getShapePattern() {
            syncMediatorWithParameters();
            return shapePattern;
        }

        /// <summary> Returns the parameter named 'StartAngle'.</summary>
        /// <returns> The parameter 'StartAngle'.
        /// </returns>
        public virtual IAngleParameter getStartAngle() {
            setParameters();
            return startAngle;
        }

        /// <summary> Returns the parameter named 'Width'.</summary>
        /// <returns> The parameter 'Width'.
        /// </returns>
        public virtual IDoubleParameter getWidth() {
            setParameters();
            return width;
        }

        /// <summary> Sets whether or not to use an angle vector to define a set point for an
        /// arc or circle shape pattern.
        /// </summary>
        public virtual void   setAngleVector(bool useAngleVector) {
            // Only arc and circle patterns carry an angle vector. For other patterns this call
            // does nothing. noteChanges fires only when the flag actually changes.
            if (shapePattern is ArcShapePattern) {
                ArcShapePattern arcShapePattern = (ArcShapePattern) shapePattern;
                if (arcShapePattern.getAngleVector() != useAngleVector) {
                    arcShapePattern.setAngleVector(useAngleVector);
                    noteChanges();
                }
            }
            else if (shapePattern is CircleShapePattern) {
                CircleShapePattern circleShapePattern = (CircleShapePattern) shapePattern;
                if (circleShapePattern.getAngleVector() != useAngleVector) {
                    circleShapePattern.setAngleVector(useAngleVector);
                    noteChanges();
                }
            }
        }

        public virtual void   setDiameter(System.Object diameter) {
            setParameters();
            modifyParameterValue(this.diameter, diameter);
        }

        /// <summary> Set the pattern primitive that is used for editing.  The Mediator will
        /// synchronize its internal state with the values of the parameters on the
        /// given primitive and remove the primitive so that it can be edited.
        /// </summary>
        /// <param name="primitive">The primitive to use for editing.
        /// </param>
        public virtual void   setEditingPrimitive(IBlockPatternPrimitive primitive) {
            // editingPrimitive must be set before editPattern, because editPattern only syncs
            // parameters when isInEditingMode is true. editPattern must also run before
            // deletePatternForEditing, while the primitive still holds its pattern.
            editingPrimitive = primitive;
            editPattern(primitive.getPattern());
            deletePatternForEditing(primitive);
            noteChanges();
        }

        public virtual void   setLength(System.Object length) {
            setParameters();
            modifyParameterValue(this.length, length);
        }

        public virtual void   setNumShapes(System.Object numShapes) {
            setParameters();
            modifyParameterValue(this.numShapes, numShapes);
        }

        public virtual void   setNumShapesX(System.Object numShapesX) {
            setParameters();
            modifyParameterValue(this.numShapesX, numShapesX);
        }

        public virtual void   setNumShapesY(System.Object numShapesY) {
            setParameters();
            modifyParameterValue(this.numShapesY, numShapesY);
        }

        public virtual void   setOffset(int offsetType) {
            if (shapePattern != null) {
                Standard2DShape shape = shapePattern.getShape();
                // noteChanges is skipped when the offset type is unchanged, which avoids a
                // redundant update.
                if (shape != null && shape.getOffsetType() != offsetType) {
                    shape.setOffsetType(offsetType);
                    noteChanges();
                }
            }
        }

        /// <summary> Sets the current pattern to be used to one of the default patterns currently
        /// held by the mediator.
        /// </summary>
        /// <param name="patternClass">The 'defaultPattern' to work with.
        /// </param>
        public virtual void   setPattern(java.lang.Class patternClass, bool isDefaultPattern) {
            if (isDefaultPattern)
            {
                // Choosing the type that is already active keeps the current pattern. No prototype
                // is searched in that case.
                if (!patternClass.isInstance(shapePattern))
                {
                    Standard2DShapePattern newShapePattern = null;
                    ForwardIterator it = patternInstances.start();
                    while (it.hasMoreElements() && newShapePattern == null)
                    {
                        Standard2DShapePattern currentPattern = (Standard2DShapePattern) it.nextElement();
                        if (patternClass.isInstance(currentPattern))
                        {
                            newShapePattern = currentPattern;
                        }
                    }
                    if (newShapePattern != null)
                    {
                        // The chosen prototype is mutated, not copied. It takes over the current
                        // shape and pattern point, so switching pattern type keeps the shape the
                        // user set up.
                        newShapePattern.setShape(shapePattern.getShape());
                        newShapePattern.setPatternPoint(shapePattern.getPatternPointHolder().getPoint());
                        // The angle vector flag only exists on arc and circle patterns, so it is
                        // carried over only between those two types.
                        if ((shapePattern is ArcShapePattern) && (newShapePattern is CircleShapePattern))
                        {
                            ((CircleShapePattern) newShapePattern).setAngleVector(((ArcShapePattern) shapePattern).getAngleVector());
                        }
                        else if ((shapePattern is CircleShapePattern) && (newShapePattern is ArcShapePattern))
                        {
                            ((ArcShapePattern) newShapePattern).setAngleVector(((CircleShapePattern) shapePattern).getAngleVector());
                        }
                        shapePattern = newShapePattern;
                    }
                }
            }
            else
            {
                // For a non-default pattern, the instance comes from the base mediator instead of
                // the prototypes.
                shapePattern = getPatternInstance();
            }
            // This adds entries for the new pattern. Stale keys from the previous type stay in the
            // map until addPattern prunes them.
            addParametersHashMap();
            noteChanges();
        }

        public virtual void   setPatternPoint(PointUV newPatternPoint) {
            // Throws if no pattern is active. onActivate normally sets one from the defaults.
            shapePattern.setPatternPoint(newPatternPoint);
            noteChanges();
        }

        public virtual void   setPatternRadius(System.Object patternRadius) {
            setParameters();
            modifyParameterValue(this.patternRadius, patternRadius);
        }

        public virtual void   setPitch(System.Object pitch) {
            setParameters();
            modifyParameterValue(this.pitch, pitch);
        }

        public virtual void   setPitchAngle(System.Object pitchAngle) {
            setParameters();
            modifyParameterValue(this.pitchAngle, pitchAngle);
        }

        public virtual void   setPitchX(System.Object pitchX) {
            setParameters();
            modifyParameterValue(this.pitchX, pitchX);
        }

        public virtual void   setPitchY(System.Object pitchY) {
            setParameters();
            modifyParameterValue(this.pitchY, pitchY);
        }

        public virtual void   setRadius(System.Object radius) {
            setParameters();
            modifyParameterValue(this.radius, radius);
        }

        /// <summary> Sets the current shapePattern's shape to one of the default
        /// shapes currently held by the mediator.
        /// </summary>
        /// <param name="shapeClass">The shape to be set to the 'defaultShape'.
        /// </param>
        public virtual void   setShape(java.lang.Class shapeClass) {
            // The prototype shape is shared, so two patterns switched to the same shape class hold
            // the same shape object.
            if (!shapeClass.isInstance(getShape()))
            {
                Standard2DShape newShape = null;
                ForwardIterator it = shapeInstances.start();
                while (it.hasMoreElements() && newShape == null)
                {
                    Standard2DShape currentShape = (Standard2DShape) it.nextElement();
                    if (shapeClass.isInstance(currentShape))
                    {
                        newShape = currentShape;
                    }
                }
                // If no prototype matches the class, or no pattern is active, the current shape is
                // left as it is.
                if (newShape != null && shapePattern != null)
                {
                    shapePattern.setShape(newShape);
                }
            }
            // The map is built here only when it is empty. Otherwise keys for the new shape are
            // added only on the next sync or commit.
            if (parameters.isEmpty())
            {
                addParametersHashMap();
            }
            // Changes are not noted while editing an existing primitive. setEditingPrimitive calls
            // noteChanges itself.
            if (!isInEditingMode())
            {
                noteChanges();
            }
        }

        public virtual void   setShapeAngle(System.Object shapeAngle) {
            setParameters();
            modifyParameterValue(this.shapeAngle, shapeAngle);
        }

        public virtual void   setStartAngle(System.Object startAngle) {
            setParameters();
            modifyParameterValue(this.startAngle, startAngle);
        }

        public virtual void   setWidth(System.Object width) {
            setParameters();
            modifyParameterValue(this.width, width);
        }

        /// <summary> Method uses by the Mediator interface to resume work
        /// with the context.  Creates the default patterns and opens a change transaction.
        /// </summary>
        public  override void   onActivate() {
            // initializeDefaultPatterns runs on every activation but builds the prototypes only on
            // the first one.
            base.onActivate();
            initializeDefaultPatterns();
            context.getSession().openChangeTransaction();
        }
        
        /// <summary> Cancels the pending changes and the change transaction.
        /// To clear local cached data due to pending changes, this should be called
        /// from an extension of this method.
        /// </summary>
        public  override void   cancelPendingChanges() {
            // The cached parameter map is cleared before the session transaction is cancelled. Any
            // committed pattern state is untouched.
            parameters.clear();
            getSession().cancelChangeTransaction();
            discardCurrentTransaction();
            base.cancelPendingChanges();
            // The primitive being edited still holds its own pattern, and its cached data is reset
            // so it no longer reflects the abandoned edits.
            if (editingPrimitive != null)
            {
                editingPrimitive.getPattern().resetCachedData();
            }
        }
        
        /// <summary> Method uses by the Mediator interface to defer work
        /// with the context.  Clears the HashMap used to track parameters.
        /// </summary>
        public  override void   onDeactivate() {
            parameters.clear();
            base.onDeactivate();
        }
        
        /// <summary> Callback to to reset method variables to their appropriate state after
        /// committing pending changes.  This should be overriden by the specific
        /// mediator to clear local variables.
        /// </summary>
        public  override void   onPostCommitReset() {
            // Nulling every field makes onSetParameters create new parameters from the pattern for
            // the next placement, instead of reusing the committed ones.
            diameter = null;
            length = null;
            width = null;
            radius = null;
            shapeAngle = null;
            pitch = null;
            startAngle = null;
            numShapes = null;
            patternRadius = null;
            pitchAngle = null;
            pitchX = null;
            pitchY = null;
            numShapesX = null;
            numShapesY = null;

            parameters.clear();
            context.getSession().openChangeTransaction();
            base.onPostCommitReset();
        }
        
        public  override void   onResetParameters() {
            base.onResetParameters();
            diameter = null;
            length = null;
            width = null;
            radius = null;
            shapeAngle = null;
            pitch = null;
            startAngle = null;
            numShapes = null;
            patternRadius = null;
            pitchAngle = null;
            pitchX = null;
            pitchY = null;
            numShapesX = null;
            numShapesY = null;
            // Unlike the post-commit reset, this also leaves editing mode and drops the state kept
            // from the removed primitive.
            editingPrimitive = null;
            editingGuidePrimitive = false;
            existingShapePattern = null;
            existingRefFigures.clear();
            existingExternalConstraints.clear();
            existingDimensionsToRemove.clear();
        }
        
        /// <summary> Callback to create the parameters that are still missing from the
        /// values of the pattern and the shape.
        /// </summary>
        public  override void   onSetParameters() {
            // Only fields that are still null are created, so parameters already adopted from an
            // edited primitive or set by the user are kept.
            base.onSetParameters();
            // Set the values of the parameters to the pattern's current values.
            if (shapePattern != null)
            {
                // Only the parameters of the current shape type are filled. Fields for other shape
                // types keep their previous values.
                if (shapePattern.getShape() is RoundShape)
                {
                    if (diameter == null)
                    {
                        diameter = newDistanceParameter(((RoundShape) shapePattern.getShape()).getDiameter());
                    }
                }
                else if (shapePattern.getShape() is SquareShape)
                {
                    if (length == null)
                    {
                        length = newDistanceParameter(((SquareShape) shapePattern.getShape()).getSide());
                    }
                    if (shapeAngle == null)
                    {
                        shapeAngle = newAngleParameter(shapePattern.getShape().getAngle());
                    }
                }
                else if (shapePattern.getShape() is RectangleShape)
                {
                    if (length == null)
                    {
                        length = newDistanceParameter(((RectangleShape) shapePattern.getShape()).getLength());
                    }
                    if (width == null)
                    {
                        width = newDistanceParameter(((RectangleShape) shapePattern.getShape()).getWidth());
                    }
                    if (shapeAngle == null)
                    {
                        shapeAngle = newAngleParameter(shapePattern.getShape().getAngle());
                    }
                }
                else if (shapePattern.getShape() is RectangleWithRCornerShape)
                {
                    if (length == null)
                    {
                        length = newDistanceParameter(((RectangleWithRCornerShape) shapePattern.getShape()).getLength());
                    }
                    if (width == null)
                    {
                        width = newDistanceParameter(((RectangleWithRCornerShape) shapePattern.getShape()).getWidth());
                    }
                    if (radius == null)
                    {
                        radius = newDistanceParameter(((RectangleWithRCornerShape) shapePattern.getShape()).getRadius());
                    }
                    if (shapeAngle == null)
                    {
                        shapeAngle = newAngleParameter(shapePattern.getShape().getAngle());
                    }
                }
                else if (shapePattern.getShape() is ObRoundShape)
                {
                    if (length == null)
                    {
                        length = newDistanceParameter(((ObRoundShape) shapePattern.getShape()).getLength());
                    }
                    if (width == null)
                    {
                        width = newDistanceParameter(((ObRoundShape) shapePattern.getShape()).getWidth());
                    }
                    if (shapeAngle == null)
                    {
                        shapeAngle = newAngleParameter(shapePattern.getShape().getAngle());
                    }
                }
                else if (shapePattern.getShape() is SingleDShape)
                {
                    if (length == null)
                    {
                        length = newDistanceParameter(((SingleDShape) shapePattern.getShape()).getLength());
                    }
                    if (width == null)
                    {
                        width = newDistanceParameter(((SingleDShape) shapePattern.getShape()).getWidth());
                    }
                    if (shapeAngle == null)
                    {
                        shapeAngle = newAngleParameter(shapePattern.getShape().getAngle());
                    }
                }
                else if (shapePattern.getShape() is DoubleDShape)
                {
                    if (length == null)
                    {
                        length = newDistanceParameter(((DoubleDShape) shapePattern.getShape()).getLength());
                    }
                    if (width == null)
                    {
                        width = newDistanceParameter(((DoubleDShape) shapePattern.getShape()).getWidth());
                    }
                    if (shapeAngle == null)
                    {
                        shapeAngle = newAngleParameter(shapePattern.getShape().getAngle());
                    }
                }
                if (shapePattern is LineShapePattern)
                {
                    if (pitch == null)
                    {
                        pitch = newDistanceParameter(((LineShapePattern) shapePattern).getPitch());
                    }
                    if (numShapes == null)
                    {
                        numShapes = newIntegerParameter(((LineShapePattern) shapePattern).getNumShapes());
                    }
                    if (startAngle == null)
                    {
                        startAngle = newAngleParameter(shapePattern.getAngle());
                    }
                }
                else if (shapePattern is ArcShapePattern)
                {
                    if (patternRadius == null)
                    {
                        patternRadius = newDistanceParameter(((ArcShapePattern) shapePattern).getRadius());
                    }
                    if (pitchAngle == null)
                    {
                        pitchAngle = newAngleParameter(((ArcShapePattern) shapePattern).getPitchAngle());
                    }
                    if (numShapes == null)
                    {
                        numShapes = newIntegerParameter(((ArcShapePattern) shapePattern).getNumShapes());
                    }
                    if (startAngle == null)
                    {
                        startAngle = newAngleParameter(shapePattern.getAngle());
                    }
                }
                else if (shapePattern is CircleShapePattern)
                {
                    if (patternRadius == null)
                    {
                        patternRadius = newDistanceParameter(((CircleShapePattern) shapePattern).getRadius());
                    }
                    if (numShapes == null)
                    {
                        numShapes = newIntegerParameter(((CircleShapePattern) shapePattern).getNumShapes());
                    }
                    if (startAngle == null)
                    {
                        startAngle = newAngleParameter(shapePattern.getAngle());
                    }
                }
                else if (shapePattern is GridXShapePattern || shapePattern is GridYShapePattern)
                {
                    if (pitchX == null)
                    {
                        pitchX = newDistanceParameter(((GridShapePattern) shapePattern).getPitchX());
                    }
                    if (pitchY == null)
                    {
                        pitchY = newDistanceParameter(((GridShapePattern) shapePattern).getPitchY());
                    }
                    if (numShapesX == null)
                    {
                        numShapesX = newIntegerParameter(((GridShapePattern) shapePattern).getNumShapesX());
                    }
                    if (numShapesY == null)
                    {
                        numShapesY = newIntegerParameter(((GridShapePattern) shapePattern).getNumShapesY());
                    }
                    if (startAngle == null)
                    {
                        startAngle = newAngleParameter(shapePattern.getAngle());
                    }
                }
            }
        }
        
        /// <summary> Method to synchronize the HashMap used to keep track of parameter values with
        /// the values shown in the Mediator.  The logic here is dependant
        /// on what is to be expected from the Session.
        /// </summary>
        private void   addParametersHashMap() {
            // Fields are created first so that every value added below is non-null for the current
            // pattern and shape.
            onSetParameters();
            if (shapePattern is LineShapePattern)
            {
                parameters.add("LINE_PATTERN_PITCH", pitch);
            }
            else if (shapePattern is ArcShapePattern)
            {
                parameters.add("ARC_PATTERN_RADIUS", patternRadius);
                parameters.add("ARC_PATTERN_PITCH_ANGLE", pitchAngle);
            }
            else if (shapePattern is CircleShapePattern)
            {
                parameters.add("CIRCLE_PATTERN_RADIUS", patternRadius);
            }
            else if (shapePattern is GridShapePattern)
            {
                parameters.add("GRID_PATTERN_PITCH_X", pitchX);
                parameters.add("GRID_PATTERN_PITCH_Y", pitchY);
                parameters.add("GRID_PATTERN_NUMSHAPES_X", numShapesX);
                parameters.add("GRID_PATTERN_NUMSHAPES_Y", numShapesY);
            }
            // A single pattern has no pattern angle or count. A grid uses its X and Y counts
            // instead of STANDARD_PATTERN_NUMSHAPES.
            if (!(shapePattern is SingleShapePattern))
            {
                parameters.add("STANDARD_PATTERN_ANGLE", startAngle);
                if (!(shapePattern is GridShapePattern))
                {
                    parameters.add("STANDARD_PATTERN_NUMSHAPES", numShapes);
                }
            }
            if (shapePattern.getShape() is RoundShape)
            {
                parameters.add("ROUND_SHAPE_DIAMETER", diameter);
            }
            else if (shapePattern.getShape() is SquareShape)
            {
                parameters.add("SQUARE_SHAPE_SIDE", length);
                parameters.add("STANDARD_SHAPE_ANGLE", shapeAngle);
            }
            else if (shapePattern.getShape() is RectangleShape)
            {
                parameters.add("RECTANGLE_SHAPE_LENGTH", length);
                parameters.add("RECTANGLE_SHAPE_WIDTH", width);
                parameters.add("STANDARD_SHAPE_ANGLE", shapeAngle);
            }
            else if (shapePattern.getShape() is RectangleWithRCornerShape)
            {
                parameters.add("RECTANGLE_RCORNER_SHAPE_LENGTH", length);
                parameters.add("RECTANGLE_RCORNER_SHAPE_WIDTH", width);
                parameters.add("RECTANGLE_RCORNER_SHAPE_RADIUS", radius);
                parameters.add("STANDARD_SHAPE_ANGLE", shapeAngle);
            }
            else if (shapePattern.getShape() is ObRoundShape)
            {
                parameters.add("OBROUND_SHAPE_LENGTH", length);
                parameters.add("OBROUND_SHAPE_WIDTH", width);
                parameters.add("STANDARD_SHAPE_ANGLE", shapeAngle);
            }
            else if (shapePattern.getShape() is SingleDShape)
            {
                parameters.add("SINGLED_SHAPE_LENGTH", length);
                parameters.add("SINGLED_SHAPE_WIDTH", width);
                parameters.add("STANDARD_SHAPE_ANGLE", shapeAngle);
            }
            else if (shapePattern.getShape() is DoubleDShape)
            {
                parameters.add("DOUBLED_SHAPE_LENGTH", length);
                parameters.add("DOUBLED_SHAPE_WIDTH", width);
                parameters.add("STANDARD_SHAPE_ANGLE", shapeAngle);
            }
        }
        
        /// <summary> Aggregates the IBlockPatternPrimitive based on the parameters. Removes
        /// all un-needed parameter pairs from the hashmap.
        /// </summary>
        private void   addPattern(Standard2DShapePattern pattern) {
            // Take a snapshot of the old keys before rebuilding the map for the current pattern
            // and shape. Any key that drops out has its parameter removed. For example, a
            // rectangle switched to a round shape loses RECTANGLE_SHAPE_LENGTH and
            // RECTANGLE_SHAPE_WIDTH here, and only ROUND_SHAPE_DIAMETER remains.
            HashMap existingParams = (HashMap) parameters.clone();
            parameters.clear();
            addParametersHashMap();
            ForwardIterator enum_Renamed = existingParams.start();
            while (enum_Renamed.hasMoreElements())
            {
                Pair pair = (Pair) enum_Renamed.nextElement();
                // The test is on the key, not the parameter object. A parameter shared under a key
                // that is still present, such as STANDARD_SHAPE_ANGLE, is kept.
                if (parameters.get(pair.first) == null)
                {
                    removeParameter((IParameter) pair.second);
                }
            }
            // Ref figures and external constraints carry over only when an existing pattern is
            // re-added with the same pattern type. A new pattern, or one whose type changed, gets
            // empty maps, and only then is existingDimensionsToRemove passed on. In editing mode
            // existingShapePattern is read here, so it must have been set by
            // deletePatternForEditing.
            bool patternChanged = (!isInEditingMode() || !pattern.GetType().Equals(existingShapePattern.GetType()));
            getSession().addBlockPattern(pattern, parameters,
                (editingPrimitive == null) ? null : new java.lang.Integer(editingPrimitive.getID()),
                editingGuidePrimitive,
                (patternChanged) ? new HashMap() : existingRefFigures,
                (patternChanged) ? new Array() : existingExternalConstraints,
                (patternChanged) ? existingDimensionsToRemove : new Array());
        }
        
        /// <summary> Function creates default shape and pattern prototypes. Parameterized to the
        /// client user preferences. These shapes are only used by the mediator to pass
        /// the actual data to the session.
        /// </summary>
        private void   initializeDefaultPatterns() {
            if (shapeInstances.isEmpty())
            {
                // The defaults are divided in place, so this must run only once per mediator. The
                // isEmpty guard on shapeInstances ensures that. With a factor of 25.4, a default
                // of 1.0 display unit becomes about 0.03937 physical units.
                double conversion = context.getDefaultDistanceFormat().getPhysicalToDisplayUnitConversionFactor();
                DEFAULT_DIAMETER /= conversion;
                DEFAULT_LENGTH /= conversion;
                DEFAULT_WIDTH /= conversion;
                DEFAULT_CORNER_RADIUS /= conversion;
                DEFAULT_PITCH /= conversion;
                DEFAULT_PATTERN_RADIUS /= conversion;
                DEFAULT_PITCH_X /= conversion;
                DEFAULT_PITCH_Y /= conversion;
                // Every default pattern is built on this same round shape instance. setPattern and
                // setShape later swap shapes on these shared prototypes.
                Standard2DShape roundShape = new RoundShape(PointUV.ORIGIN_UV, DEFAULT_DIAMETER, 2);
                shapeInstances.add(roundShape);
                shapeInstances.add(new SquareShape(PointUV.ORIGIN_UV, DEFAULT_SHAPE_ANGLE, 2, DEFAULT_LENGTH));
                shapeInstances.add(new SingleDShape(PointUV.ORIGIN_UV, DEFAULT_SHAPE_ANGLE, 2, DEFAULT_LENGTH, DEFAULT_WIDTH));
                shapeInstances.add(new DoubleDShape(PointUV.ORIGIN_UV, DEFAULT_SHAPE_ANGLE, 2, DEFAULT_LENGTH, DEFAULT_WIDTH));
                shapeInstances.add(new RectangleShape(PointUV.ORIGIN_UV, DEFAULT_SHAPE_ANGLE, 2, DEFAULT_LENGTH, DEFAULT_WIDTH));
                shapeInstances.add(new RectangleWithRCornerShape(PointUV.ORIGIN_UV, DEFAULT_SHAPE_ANGLE, 2, DEFAULT_LENGTH, DEFAULT_WIDTH, DEFAULT_CORNER_RADIUS));
                shapeInstances.add(new ObRoundShape(PointUV.ORIGIN_UV, DEFAULT_SHAPE_ANGLE, 2, DEFAULT_LENGTH, DEFAULT_WIDTH));
                patternInstances.add(new SingleShapePattern(roundShape));
                patternInstances.add(new LineShapePattern(roundShape, DEFAULT_PITCH, DEFAULT_START_ANGLE, DEFAULT_NUMSHAPES));
                patternInstances.add(new ArcShapePattern(roundShape, DEFAULT_PATTERN_RADIUS, DEFAULT_START_ANGLE, DEFAULT_PITCH_ANGLE, DEFAULT_NUMSHAPES, false));
                patternInstances.add(new CircleShapePattern(roundShape, DEFAULT_PATTERN_RADIUS, DEFAULT_START_ANGLE, DEFAULT_NUMSHAPES, false));
                patternInstances.add(new GridXShapePattern(roundShape, DEFAULT_PITCH_X, DEFAULT_PITCH_Y, DEFAULT_START_ANGLE, DEFAULT_NUMSHAPES_X, DEFAULT_NUMSHAPES_Y));
                patternInstances.add(new GridYShapePattern(roundShape, DEFAULT_PITCH_X, DEFAULT_PITCH_Y, DEFAULT_START_ANGLE, DEFAULT_NUMSHAPES_X, DEFAULT_NUMSHAPES_Y));
                // The first pattern added is SingleShapePattern, so a fresh mediator starts with a
                // single round shape.
                shapePattern = (Standard2DShapePattern) patternInstances.front();
            }
        }
        
        /// <summary> Method used to clone the patterns parameters to the stuff we are using to
        /// edit the pattern.
        /// </summary>
        private void   editPattern(Standard2DShapePattern originalPattern) {
            try
            {
                // If cloning fails, the exception is only logged and shapePattern keeps whatever
                // it held before.
                shapePattern = (Standard2DShapePattern) originalPattern.clone();
            }
            catch (java.lang.CloneNotSupportedException e)
            {
                ApplicationContext.logException(e);
            }
            if (isInEditingMode())
            {
                syncParametersWithMediator();
                setCurrentInterestArea(RELATIVE_PATTERN_POINT);
            }
        }
        
        /// <summary> syncs all of the shapePattern's shape's parameters to the parameters hash.
        /// particular mainly because you can change the shape in a pattern, keeping the
        /// parameters usable between mediators. This syncs those two together.
        /// </summary>
        private void   syncMediatorWithParameters() {
            addParametersHashMap();
            // Both the pattern and its shape read their values from the same map, so a change of
            // shape keeps values under shared keys such as STANDARD_SHAPE_ANGLE.
            shapePattern.setIndexedParameters(parameters);
            shapePattern.getShape().setIndexedParameters(parameters);
        }
        
        /// <summary> Syncs the parameters with the stuff we are using to
        /// edit the pattern.
        /// </summary>
        private void   syncParametersWithMediator() {
            if (editingPrimitive != null)
            {
                // The current transaction is restarted before the parameters of the primitive are
                // adopted. The parameter objects are then reused from the primitive, not newly
                // created.
                discardCurrentTransaction();
                prepareCurrentTransaction();
                HashMap paramsMap = editingPrimitive.getParametersMap();
                ForwardIterator it = paramsMap.start();
                while (it.hasMoreElements())
                {
                    Pair parameterPair = (Pair) it.nextElement();
                    // Keys not listed here are ignored. The matching fields stay null and are
                    // later created from the pattern by onSetParameters.
                    if ("ROUND_SHAPE_DIAMETER".Equals(parameterPair.first))
                    {
                        diameter = (IDoubleParameter) parameterPair.second;
                    }
                    else if ("DOUBLED_SHAPE_LENGTH".Equals(parameterPair.first) || "OBROUND_SHAPE_LENGTH".Equals(parameterPair.first) || "RECTANGLE_RCORNER_SHAPE_LENGTH".Equals(parameterPair.first) || "RECTANGLE_SHAPE_LENGTH".Equals(parameterPair.first) || "SINGLED_SHAPE_LENGTH".Equals(parameterPair.first) || "SQUARE_SHAPE_SIDE".Equals(parameterPair.first) || "TEXT_SHAPE_SIZE".Equals(parameterPair.first))
                    {
                        length = (IDoubleParameter) parameterPair.second;
                    }
                    else if ("DOUBLED_SHAPE_WIDTH".Equals(parameterPair.first) || "OBROUND_SHAPE_WIDTH".Equals(parameterPair.first) || "RECTANGLE_RCORNER_SHAPE_WIDTH".Equals(parameterPair.first) || "RECTANGLE_SHAPE_WIDTH".Equals(parameterPair.first) || "SINGLED_SHAPE_WIDTH".Equals(parameterPair.first))
                    {
                        width = (IDoubleParameter) parameterPair.second;
                    }
                    else if ("RECTANGLE_RCORNER_SHAPE_RADIUS".Equals(parameterPair.first))
                    {
                        radius = (IDoubleParameter) parameterPair.second;
                    }
                    else if ("STANDARD_SHAPE_ANGLE".Equals(parameterPair.first))
                    {
                        shapeAngle = (IAngleParameter) parameterPair.second;
                    }
                    else if ("LINE_PATTERN_PITCH".Equals(parameterPair.first))
                    {
                        pitch = (IDoubleParameter) parameterPair.second;
                    }
                    else if ("STANDARD_PATTERN_ANGLE".Equals(parameterPair.first))
                    {
                        startAngle = (IAngleParameter) parameterPair.second;
                    }
                    else if ("STANDARD_PATTERN_NUMSHAPES".Equals(parameterPair.first))
                    {
                        numShapes = (IIntegerParameter) parameterPair.second;
                    }
                    else if ("ARC_PATTERN_RADIUS".Equals(parameterPair.first) || "CIRCLE_PATTERN_RADIUS".Equals(parameterPair.first))
                    {
                        patternRadius = (IDoubleParameter) parameterPair.second;
                    }
                    else if ("ARC_PATTERN_PITCH_ANGLE".Equals(parameterPair.first))
                    {
                        pitchAngle = (IAngleParameter) parameterPair.second;
                    }
                    else if ("GRID_PATTERN_PITCH_X".Equals(parameterPair.first))
                    {
                        pitchX = (IDoubleParameter) parameterPair.second;
                    }
                    else if ("GRID_PATTERN_PITCH_Y".Equals(parameterPair.first))
                    {
                        pitchY = (IDoubleParameter) parameterPair.second;
                    }
                    else if ("GRID_PATTERN_NUMSHAPES_X".Equals(parameterPair.first))
                    {
                        numShapesX = (IIntegerParameter) parameterPair.second;
                    }
                    else if ("GRID_PATTERN_NUMSHAPES_Y".Equals(parameterPair.first))
                    {
                        numShapesY = (IIntegerParameter) parameterPair.second;
                    }
                }
            }
        }
    }
}
