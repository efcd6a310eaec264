/*
 * Turns clicks on degree-of-freedom property labels of a block definition into editable
 * dimensions. processClickCommand hands a rolled-over DOFPropertyAnnotation to updateDimension,
 * which opens a DimensionWindow seeded with the figure's current size from getPropertyValue.
 * setPropertyValue then routes a type 0 property to createDimension, which builds a linear or
 * circular dimension inside a session change transaction, applies the value and places the text
 * with getDimensionLocation. Every step reaches the session, styles and units through the virtual
 * getBlockDefinitionContext, and getGapVector turns pixel gaps into model distances. The
 * editingDimension field holds the dimension under edit from updateDimension until
 * resetEditingDimension.
 */
using System;

using com.renvonix.constraint;
using com.renvonix.geometry;
using com.renvonix.engineering.ui;
using com.renvonix.engineering.client;
using com.renvonix.ui.directX;
using com.renvonix.utils;


namespace com.renvonix.engineering.app
{   
    /// <summary>
    /// Extends SceneListener with DOF label click handling and dimension creation; it is abstract,
    /// so only derived listeners can be instantiated.
    /// </summary>
    public abstract class PropertyAnnotationListener : SceneListener
    {
        private const int DIMENSION_EDIT_TRAILING_PRECISION = 6;
        
        /// <summary>
        /// Dimension under edit while the value box is up. updateDimension sets it (null for a DOF
        /// label), only resetEditingDimension clears it, and getEditingDimension reads it.
        /// </summary>
        private IBlockDimension editingDimension;

        public PropertyAnnotationListener(ISceneProvider sceneProvider, String actionTextResourceID) : base(sceneProvider, actionTextResourceID)
        {
        }

        /// <summary>
        /// Builds a circular dimension on the primitive's primary reference figure, which must be
        /// an IReferenceCircleUV or the cast throws. The dimension is shown as a reference only
        /// when the session cannot constrain that radius. A non-null parameterValue is applied
        /// through the session straight away.
        /// </summary>
        public virtual IBlockDimension createCircularDimension(IBlockPrimitive primitive, com.fenvovio.jgl.Pair parameterValue, PointUV textPoint)
        {         
            bool visible = true;
            IReferenceCircleUV primaryReferenceCircle = (IReferenceCircleUV) primitive.getPrimaryReferenceFigure();
            IReferencePointUV refCircleCenter = primitive.getReferencePoint(primaryReferenceCircle.getCenter());
            
            BlockDefinitionContext editContext = this.getBlockDefinitionContext();
            IBlockDefinitionSession session = editContext.getSession();
            bool constrainableRadius = session.canConstrainRadius(primaryReferenceCircle);
            
            DimensionStyle dimStyle = editContext.getDefaultDimensionStyle();
            
            // Determine whether to apply radial, linear, or normal diameter dimension
            bool radial = false;
            bool linear = false;
            
            // Option 0 gives a radial dimension only for arcs and a diametric one for full
            // circles. Option 3 forces radial and option 2 asks for a linear diameter. Any other
            // value falls through to the circular diametric form.
            if (dimStyle.diametricDimensionOption == 0)
            {
                radial = primitive.getFigure() is CircularArcUV;
            }
            else if (dimStyle.diametricDimensionOption == 3)
            {
                radial = true;
            }
            else if (dimStyle.diametricDimensionOption == 2)
            {
                linear = true;
            }
            
            MeasurementFormat format = (radial) ? editContext.getDefaultRadialFormat() : editContext.getDefaultDiametricFormat();
            Tolerance tolerance = new Tolerance(dimStyle, false);
            
            Measurement measurement = new Measurement(0.0, format, tolerance);
            DimensionAnnotation.updateForModifiedDimensionStyle(measurement, 1, null, radial, dimStyle, false);
            
            DimensionAnnotation annotation = new DimensionAnnotation(dimStyle, editContext.getUnitOptions(), this.getHeaderProperties(), measurement, new TextBundle(dimStyle.dimTextFont));
            // visible is always true, so the XOR acts as a negation. A constrainable radius (true
            // ^ true = false) is not a reference, and an unconstrainable one (false ^ true = true)
            // is.
            annotation.setShowAsReference(constrainableRadius ^ visible);
            
            CircularDimensionUV dimensionUV = null;
            
            if (radial)
            {
                dimensionUV = CircularDimensionUV.newRadialDimension(dimStyle, annotation, this.getHeaderProperties(), primaryReferenceCircle.getCenter(), primaryReferenceCircle.getRadius(), textPoint, primitive);
            }
            else if (linear)
            {
                // A linear diameter runs at an angle taken from the text point, snapped to 5
                // degrees by getDimensionLineAngle.
                AngleUV lineAngle = this.getDimensionLineAngle(primaryReferenceCircle.getCenter(), textPoint);
                dimensionUV = CircularDimensionUV.newLinearDiametricDimension(dimStyle, annotation, this.getHeaderProperties(), primaryReferenceCircle.getCenter(), primaryReferenceCircle.getRadius(), textPoint, lineAngle);
            }
            else
            {
                dimensionUV = CircularDimensionUV.newCircularDiametricDimension(dimStyle, annotation, this.getHeaderProperties(), primaryReferenceCircle.getCenter(), primaryReferenceCircle.getRadius(), textPoint);
            }
            
            // The dual annotation needs the finished dimensionUV, so it is created after the
            // dimension and then restyled against it.
            if (dimStyle.showDualDimensions)
            {
                DimensionAnnotation dualAnnotation = annotation.createDualDimensionAnnotation(annotation.getUnitOptions(), dimensionUV);
                dimensionUV.setDualAnnotation(dualAnnotation);
                dualAnnotation.updateForModifiedDimensionStyle(dimensionUV);
            }
            
            IBlockDimension dimension = session.newCircularDimension(dimensionUV, primaryReferenceCircle, refCircleCenter, constrainableRadius, true);
            
            if (parameterValue != null)
            {
                session.modifyDimensionValue(dimension, parameterValue);
            }
            
            return dimension;
        }
        
        /// <summary>
        /// Dimensions the whole figure, from the reference point at its start to the one at its
        /// end.
        /// </summary>
        public virtual IBlockDimension createLinearDimension(IBlockPrimitive primitive, com.fenvovio.jgl.Pair parameterValue, PointUV textPoint)
        {
            FigureUV primitiveFigure = primitive.getFigure();
            return this.createLinearDimension(primitive.getReferencePoint(primitiveFigure.getStart()), primitive.getReferencePoint(primitiveFigure.getEnd()), parameterValue, textPoint);
        }
        
        /// <summary>
        /// Yields null in this class. Every other method reaches the session, styles and units
        /// through it, so a derived listener has to override it before any of them run.
        /// </summary>
        public virtual BlockDefinitionContext getBlockDefinitionContext()
        {
            BlockDefinitionContext context = null;
            
            return context;
        }
        
        /// <summary>
        /// Identity here, so the inverted transform in getGapVector leaves gap vectors unchanged
        /// unless a derived class supplies a plane correction.
        /// </summary>
        public virtual TransformUV getCorrectivePlaneTransform()
        {
            TransformUV transform = TransformUV.IDENTITY_TRANSFORM;
            
            return transform;
        }
        
        /// <summary>
        /// Picks a text position beside a figure, offset by a screen-pixel gap converted to model
        /// units. It returns null for figures that are not lines, circular or elliptical. For
        /// ellipses, status selects the axis, with 3 meaning the major radius as in
        /// getPropertyValue.
        /// </summary>
        public virtual PointUV getDimensionLocation(IBlockPrimitive primitive, int status)
        {
            PointUV point = null;	
            FigureUV figureUV = primitive.getFigure();
            
            if (figureUV is LineUV)   // Straight
            {	
                LineUV ref2 = (LineUV) figureUV;
                VectorUV ref2Perpendicular = ref2.asVector().perpendicular().normalize();
                
                // The unit normal is flipped unless the line's angle lies in the third or fourth
                // quadrant, so the line's direction decides which side gets the label, 40 pixels
                // from the midpoint.
                if (!ref2.getAngle().isInThirdOrFourthQuadrant())
                {
                    ref2Perpendicular = ref2Perpendicular.reverse();
                }
                
                VectorUV gapVector = this.getGapVector(ref2Perpendicular, 40.0);
                
                point = ref2.getMidpoint().offset(gapVector);
            }
            else if (figureUV is CircularFigureUV)
            {
                // Full circles use the point at parameter 0.125, and other circular figures such
                // as arcs use the point at 0.5. The label is pushed 70 pixels outward along the
                // direction from the centre to that point.
                double ref2CircleOffsetPercent = (figureUV is CircleUV) ? 0.125 : 0.5;
                PointUV ref2Center = figureUV.getCentroid();
                PointUV startPoint = figureUV.getParametricPoint(ref2CircleOffsetPercent);
                LineUV midRefLine = new LineUV(ref2Center, startPoint);
                VectorUV gapVector = this.getGapVector(midRefLine.asVector().normalize(), 70.0);
                
                point = startPoint.offset(gapVector);
            }
            else if (figureUV is EllipticalFigureUV)
            {
                EllipticalFigureUV ref2UV = (EllipticalFigureUV) figureUV;
                
                PointUV cp = ref2UV.getCenter();
                PointUV majP = ref2UV.getMajorRadiusPoint();
                PointUV minP = ref2UV.getMinorRadiusPoint();
                
                // For status 3 the helper line runs from the minor radius point to the major
                // radius point shifted by the minor axis vector, and the label goes 40 pixels past
                // its midpoint along the minor axis. Other statuses mirror this with the axes
                // swapped.
                if (status == 3)
                {
                    VectorUV minAxisVector = ref2UV.getMinorAxis().asVector();
                    PointUV majorRadiusLine = majP.offset(minAxisVector);
                    LineUV midRefLine = new LineUV(minP, majorRadiusLine);
                    VectorUV gapVector = this.getGapVector(minAxisVector.normalize(), 40.0);
                    
                    point = midRefLine.getMidpoint().offset(gapVector);
                }
                else
                {
                    VectorUV majAxisVector = ref2UV.getMajorAxis().asVector();
                    PointUV minorRadiusLine = minP.offset(majAxisVector);
                    LineUV midRefLine = new LineUV(majP, minorRadiusLine);
                    VectorUV gapVector = this.getGapVector(majAxisVector.normalize(), 40.0);
                    
                    point = midRefLine.getMidpoint().offset(gapVector);
                }
            }

            return point;
        }
        
        /// <summary>
        /// Climbs the control parents from the active canvas until one is an
        /// IEngineeringWorkspaceEditor. The canvas must sit inside such an editor, since the loop
        /// has no other exit.
        /// </summary>
        public virtual IEngineeringWorkspaceEditor getEditor()
        {
            com.ms.wfc.ui.Control parentWnd = this.getActiveCanvas().getParent();
            
            while (!(parentWnd is IEngineeringWorkspaceEditor))
            {
                parentWnd = parentWnd.getParent();
            }
            
            IEngineeringWorkspaceEditor editor = (IEngineeringWorkspaceEditor) parentWnd;
            
            return editor;
        }
        
        /// <summary>
        /// Converts a screen distance to model space. Viewport width in model units divided by
        /// canvas width in pixels gives units per pixel: 200 / 800 = 0.25, so 40 pixels along a
        /// unit direction becomes a 10-unit vector. That vector is then mapped through the inverted
        /// corrective plane transform. Callers here pass normalized directions, so the length comes
        /// from the pixel distance alone.
        /// </summary>
        public virtual VectorUV getGapVector(VectorUV direction, double distanceInPixels)
        {
            GeometryCanvas activeCanvas = this.getActiveCanvas();
            double xRatio = activeCanvas.getViewportExtents().getWidth() / activeCanvas.getSize().x;
            VectorUV gapVectorInModelSpace = direction.scale(distanceInPixels * xRatio);
            VectorUV offsetVector = this.getCorrectivePlaneTransform().invert().transform(gapVectorInModelSpace);
            
            return offsetVector;
        }

        /// <summary>
        /// Opens the floating value box at the pointer, on a dimension (isEditing for one already
        /// on the block) or on a DOF property label, whose current value fills the box. The
        /// dimension stays the editing dimension while the box is up; the box writes the value
        /// and resets it. Returns false when the box was cancelled.
        /// </summary>
        public virtual bool updateDimension(IBlockDimension blockDimension, DOFPropertyAnnotation annotation, bool isEditing)
        {
            // Recorded before the window opens; a null blockDimension clears any earlier editing
            // dimension.
            this.setEditingDimension(blockDimension);
            DimensionUV dimension = (blockDimension != null) ? blockDimension.getDimension() : null;
            // Angular dimensions get an angle editor; every other value is a distance.
            MeasurementEdit edit = (dimension is AngularDimensionUV) ? new AngleEdit() : new DistanceEdit();
            edit.setContext(this.getBlockDefinitionContext());
            if (edit is DistanceEdit)
            {
                ((DistanceEdit) edit).setSpinnerIncrement(this.getDistanceSpinnerIncrement());
            }
            if (annotation != null)
            {
                // Only a DOF label seeds the box, and getPropertyValue yields null for figures it
                // cannot measure.
                edit.setValue(this.getPropertyValue(annotation));
            }
            DimensionWindow window = new DimensionWindow(this, annotation, blockDimension, edit, "", isEditing);
            window.setOwner(this.getActiveCanvas().getForm());
            return window.show(com.ms.wfc.ui.Control.getMousePosition(), true);
        }

        public virtual void resetEditingDimension()
        {
            this.editingDimension = null;
        }

        /// <summary>
        /// Only property type 0 is handled; any other type returns 0 without touching the session.
        /// The cast assumes type 0 properties are DOFPropertyAnnotation instances.
        /// </summary>
        public virtual int setPropertyValue(PropertyAnnotation annotation, Object value)
        {
            int result = 0;
            
            if (annotation.getPropertyType() == 0)
            {
                result = this.createDimension((DOFPropertyAnnotation) annotation, value);
            }
                
            return result;
        }
        
        /// <summary>
        /// Uses the first element of the rolled-over annotation's property details as the hint, and
        /// returns null when no annotation holder is under the pointer. The is test is also false
        /// for a null context, so the rollover is not read without one.
        /// </summary>
        public virtual string getCursorHint()
        {
            string hint = null;
            
            BlockDefinitionContext editContext = this.getBlockDefinitionContext();
            Object rolloverObject = (editContext is BlockDefinitionContext) ? editContext.getRollover() : null;
            
            if (rolloverObject is IAnnotationHolder)
            {
                com.fenvovio.jgl.Pair property = ((IAnnotationHolder) rolloverObject).getAnnotation().getPropertyDetails();
                hint = (string) property.first;
            }
            
            return hint;
        }
        
        /// <summary>
        /// Default distance increment from the current unit options, used as the spinner step for
        /// distance edits.
        /// </summary>
        public virtual double getDistanceSpinnerIncrement()
        {
            return this.getBlockDefinitionContext().getUnitOptions().getDefaultDistanceIncrement();
        }
        
        public virtual IBlockDimension getEditingDimension()
        {
            return this.editingDimension;
        }

        /// <summary>
        /// Does nothing while dragging. A rollover holding a DOFPropertyAnnotation opens the value
        /// box with no dimension, and one holding any other annotation is ignored. Only when no
        /// annotation holder is under the pointer does the ordinary click command run at the
        /// current position.
        /// </summary>
        protected override void processClickCommand()
        {
            if (!this.isDragging())
            {
                BlockDefinitionContext editContext = this.getBlockDefinitionContext();
                Object rolloverObject = (editContext is BlockDefinitionContext) ? editContext.getRollover() : null;
                
                if (rolloverObject is IAnnotationHolder)
                {
                    Annotation annotation = ((IAnnotationHolder) rolloverObject).getAnnotation();
                    
                    if (annotation is DOFPropertyAnnotation)
                    {
                        this.updateDimension(null, (DOFPropertyAnnotation) annotation, false);
                    }
                }
                else
                {
                    this.executeClickCommand(this.getCurrentX(), this.getCurrentY());
                }
            }
        }
        
        /// <summary>
        /// All session changes are grouped between openChangeTransaction and
        /// closeChangeTransaction. Lines get a start-to-end dimension and circular figures a
        /// circular one. Ellipses get a dimension from the centre to the minor radius point, or to
        /// the major radius point when status is 3. Other figures create nothing: the transaction
        /// still closes and 0 is returned.
        /// </summary>
        private int createDimension(DOFPropertyAnnotation annotation, Object value)
        {
            int result = 0; 
            
            IBlockDimension dimension = null;
            
            IBlockPrimitive primitive = annotation.getPrimitive();
            FigureUV figure = primitive.getFigure();
            
            IBlockDefinitionSession session = this.getBlockDefinitionContext().getSession();
            session.openChangeTransaction();


            if (figure is LineUV)
            {
                // Dimensions are built at the origin with no value; the value and text position
                // are applied once the dimension exists.
                dimension = this.createLinearDimension(primitive, null, PointUV.ORIGIN_UV);
            }
            else if (figure is CircularFigureUV)
            {
                dimension = this.createCircularDimension(primitive, null, PointUV.ORIGIN_UV);
            }
            else if (figure is EllipticalFigureUV)
            {
                EllipticalFigureUV ellipse = (EllipticalFigureUV) figure;
                
                PointUV endPoint = (annotation.getStatus() != 3) ? ellipse.getMinorRadiusPoint() : ellipse.getMajorRadiusPoint();
                
                dimension = this.createLinearDimension(primitive.getReferencePoint(ellipse.getCenter()), primitive.getReferencePoint(endPoint), null, PointUV.ORIGIN_UV);
            }

            
            if (dimension != null)
            {
                // The result is whatever the session returns for applying value. The text is then
                // moved to the position computed for this figure and status.
                result = session.modifyDimensionValue(dimension, value);
                dimension.getDimension().setTextPoint(this.getDimensionLocation(primitive, annotation.getStatus()));
            }
            
            session.closeChangeTransaction();
            
            return result;
        }
        
        /// <summary>
        /// Builds a parallel dimension between two reference points and registers it with the
        /// session as a cartesian dimension. As in the circular case, it is a reference only when
        /// the session cannot constrain that distance, and a non-null parameterValue is applied at
        /// once.
        /// </summary>
        private IBlockDimension createLinearDimension(IReferencePointUV firstRefPt, IReferencePointUV secondRefPt, com.fenvovio.jgl.Pair parameterValue, PointUV textPoint)
        {
            bool visible = true;
            BlockDefinitionContext editContext = this.getBlockDefinitionContext();
            
            IBlockDefinitionSession session = editContext.getSession();
            bool constrainableDistance = session.canConstrainDistance(firstRefPt, secondRefPt, null);
            
            DimensionStyle dimStyle = editContext.getDefaultDimensionStyle();
            Tolerance tolerance = new Tolerance(dimStyle, false);
            
            Measurement measurement = new Measurement(0.0, editContext.getDefaultDistanceFormat(), tolerance);
            DimensionAnnotation.updateForModifiedDimensionStyle(measurement, 0, null, false, dimStyle, false);
            
            DimensionAnnotation annotation = new DimensionAnnotation(dimStyle, editContext.getUnitOptions(), this.getHeaderProperties(), measurement, new TextBundle(dimStyle.dimTextFont));
            annotation.setShowAsReference(constrainableDistance ^ visible);
            
            LinearDimensionUV dimensionUV = LinearDimensionUV.newParallelDimension(dimStyle, annotation, this.getHeaderProperties(), firstRefPt.getPoint(), secondRefPt.getPoint(), textPoint, null);
            
            if (dimStyle.showDualDimensions)
            {
                DimensionAnnotation dualAnnotation = annotation.createDualDimensionAnnotation(annotation.getUnitOptions(), dimensionUV);
                dimensionUV.setDualAnnotation(dualAnnotation);
                dualAnnotation.updateForModifiedDimensionStyle(dimensionUV);
            }
            
            IBlockDimension dimension = session.newCartesianDimension(dimensionUV, firstRefPt, secondRefPt, null, null, constrainableDistance, true);
            
            if (parameterValue != null)
            {
                session.modifyDimensionValue(dimension, parameterValue);
            }
            
            return dimension;
        }

        /// <summary>
        /// Rounds the centre-to-text angle to the nearest multiple of 5 degrees, then adds
        /// AngleUV.HALF_PI. For 37.4 degrees, 37.4 / 5 + 0.5 = 7.98 floors to 7, giving 35. For
        /// 37.5 the sum is exactly 8, giving 40. Math.Floor rounds halves upward, so -2.5 gives 0.
        /// </summary>
        private AngleUV getDimensionLineAngle(PointUV center, PointUV textPoint)
        {
            double angleDegrees = center.findAngle(textPoint).getDegrees();
            double snappedAngleDegrees = Math.Floor(angleDegrees / 5.0 + 0.5) * 5.0;
            
            return AngleUV.fromDegrees(snappedAngleDegrees).add(AngleUV.HALF_PI);
        }

        /// <summary>
        /// Creates new header properties on the context's current dimension layer on every call, so
        /// each annotation and dimension gets its own instance.
        /// </summary>
        private EntityHeaderProperties getHeaderProperties()
        {
            return new EntityHeaderProperties(this.getBlockDefinitionContext().getCurrentDimensionEntityLayerId(), null);
        }

        /// <summary>
        /// Reads the current size shown in the value box: a line's length, a circle's diameter
        /// (radius 5 gives 10), an arc's radius, or an ellipse's major radius for status 3 and
        /// minor radius for status 4. CircleUV is tested before CircularArcUV. Any other case keeps
        /// the -1.0 marker, so null is returned. Found values are boxed as java.lang.Double.
        /// </summary>
        private Object getPropertyValue(DOFPropertyAnnotation annotation)
        {
            Object value = null;

            if (annotation.getPropertyType() == 0)
            {
                double valueInWorksUnits = -1.0;
                FigureUV figureUV = annotation.getPrimitive().getFigure();
                
                if (figureUV is LineUV)
                {
                    valueInWorksUnits = ((LineUV) figureUV).getLength();
                }
                else if (figureUV is CircleUV)
                {
                    valueInWorksUnits = 2.0 * ((CircleUV) figureUV).getRadius();
                }
                else if (figureUV is CircularArcUV)
                {
                    valueInWorksUnits = ((CircularFigureUV) figureUV).getRadius();
                }
                else if (figureUV is EllipticalFigureUV)
                {
                    int status = annotation.getStatus();

                    if (status == 3)
                    {
                        valueInWorksUnits = ((EllipticalFigureUV) figureUV).getMajorRadius();
                    }
                    else if (status == 4)
                    {
                        valueInWorksUnits = ((EllipticalFigureUV) figureUV).getMinorRadius();
                    }
                }
                
                if (valueInWorksUnits != - 1.0)
                {
                    value = new java.lang.Double(valueInWorksUnits);
                }
            }

            return value;
        }
        
        private void setEditingDimension(IBlockDimension editingDimension)
        {
            this.editingDimension = editingDimension;
        }
    }
}
