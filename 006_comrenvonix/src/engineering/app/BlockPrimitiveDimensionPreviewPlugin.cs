/*
 * Shows live dimension previews while a line, circle or arc is being sketched, with an on-canvas
 * edit box for each dimension parameter so values can be typed in. prepareParameterEditBoxes
 * builds one measurement edit box and one PreviewConsort subclass per requested parameter key, and
 * stores them under the same key in editBoxesMap and previewConsortsMap. addParameterEditBoxes
 * then puts the boxes on the active canvas. Each updatePreviewLines pass asks every consort to
 * resize and move its box, rebuild its extension and dimension figures and record the current
 * value, then hands all figures to the listener for drawing. Key handling commits typed values and
 * moves focus or submits, and teardown removes the boxes and cancels the open parameter
 * transaction.
 */
using System;
using System.ComponentModel;
namespace com.renvonix.engineering.app
{
	public abstract class BlockPrimitiveDimensionPreviewPlugin : BlockPrimitivePlugin
	{
		/// <summary>
		/// Maps each parameter key (LINE_LENGTH, LINE_ANGLE, CIRCLE_DIAMETER, ARC_RADIUS) to
		/// DISTANCE_TYPE or ANGLE_TYPE. That type decides whether a DistanceEdit or an AngleEdit
		/// box is built and which kind of parameter the consort creates. prepareParametersMap fills
		/// it.
		/// </summary>
		private com.fenvovio.jgl.HashMap parameterTypeMap;
		/// <summary>
		/// Maps each parameter key to the consort constant that picks which PreviewConsort subclass
		/// prepareParameterEditBoxes instantiates.
		/// </summary>
		private com.fenvovio.jgl.HashMap parameterConsortTypeMap;
		/// <summary>
		/// Live consorts keyed by parameter key. It shares its keys with editBoxesMap, and
		/// removeParameterEditBoxes empties both together.
		/// </summary>
		private com.fenvovio.jgl.HashMap previewConsortsMap;
		/// <summary>
		/// Edit boxes keyed by parameter key. Each consort looks up its own box here by a fixed
		/// key, so every consort's key must also have a box in this map.
		/// </summary>
		private com.fenvovio.jgl.HashMap editBoxesMap;
		/// <summary>
		/// Tab target for each parameter key: line length and line angle point at each other, while
		/// diameter and radius point at themselves.
		/// </summary>
		private com.fenvovio.jgl.HashMap tabOrderMap;
		private com.ms.wfc.ui.KeyEventHandler onKeyDownHandler;
		/// <summary>
		/// True once the boxes are on the canvas. It lets updateDimensionPreview add the boxes
		/// lazily, and removeParameterEditBoxes resets it whether or not removal throws.
		/// </summary>
		private bool editBoxesAdded;
		
		
		/// <summary>
		/// Constants 0 to 4 named for line, circle and arc kinds. Their values overlap the
		/// parameter keys below, so the two sets are told apart only by where they are passed, not
		/// by value.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(28)]
		public static readonly java.lang.Integer LINE = new java.lang.Integer(0);
		
		[com.ms.vjsharp.cor.JavaFlags(28)]
		public static readonly java.lang.Integer CIRCLE = new java.lang.Integer(1);
		
		[com.ms.vjsharp.cor.JavaFlags(28)]
		public static readonly java.lang.Integer ARC_CENTER_START_END = new java.lang.Integer(2);
		
		[com.ms.vjsharp.cor.JavaFlags(28)]
		public static readonly java.lang.Integer ARC_START_END_RADIUS = new java.lang.Integer(3);
		
		[com.ms.vjsharp.cor.JavaFlags(28)]
		public static readonly java.lang.Integer ARC_TANGENT_START_END = new java.lang.Integer(4);
		
		/// <summary>
		/// Parameter keys used in every map of this class and passed to getPreviewConsort and the
		/// createXxxDimension methods.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(28)]
		public static readonly java.lang.Integer LINE_LENGTH = new java.lang.Integer(0);
		
		[com.ms.vjsharp.cor.JavaFlags(28)]
		public static readonly java.lang.Integer LINE_ANGLE = new java.lang.Integer(1);
		
		[com.ms.vjsharp.cor.JavaFlags(28)]
		public static readonly java.lang.Integer CIRCLE_DIAMETER = new java.lang.Integer(2);
		
		[com.ms.vjsharp.cor.JavaFlags(28)]
		public static readonly java.lang.Integer ARC_RADIUS = new java.lang.Integer(3);
		
		/// <summary>
		/// Initial pixel width given to each box when it is added to the canvas; updateEditBoxWidth
		/// later resizes the box to fit its text.
		/// </summary>
		private const int DEFAULT_WIDTH = 50;
		
		/// <summary>
		/// Parameter kinds stored as values in parameterTypeMap. PreviewConsort compares against
		/// them to choose between a distance parameter and an angle parameter.
		/// </summary>
		private static readonly java.lang.Integer DISTANCE_TYPE = new java.lang.Integer(0);
		
		private static readonly java.lang.Integer ANGLE_TYPE = new java.lang.Integer(1);
		
		/// <summary>
		/// Consort selectors stored in parameterConsortTypeMap; prepareParameterEditBoxes compares
		/// them by reference against these same instances.
		/// </summary>
		private static readonly java.lang.Integer LINE_LENGTH_CONSORT = new java.lang.Integer(0);
		
		private static readonly java.lang.Integer LINE_ANGLE_CONSORT = new java.lang.Integer(1);
		
		private static readonly java.lang.Integer CIRCLE_DIAMETER_CONSORT = new java.lang.Integer(2);
		
		private static readonly java.lang.Integer ARC_RADIUS_CONSORT = new java.lang.Integer(3);
		
		/// <summary>
		/// Gap length passed to getGapVector for the leader drawn off the angle arc when the arc is
		/// too close to the line to hold the text.
		/// </summary>
		private const int LINE_ANGLE_DIM_DIST = 20;
		
		/// <summary>
		/// Pixel distance between the line midpoint and the arc midpoint above which the angle text
		/// sits on the arc itself.
		/// </summary>
		private const int ANGLE_DIMENSION_THRESHOLD = 30;
		
		[com.ms.vjsharp.cor.JavaFlags(1028)]
		public abstract override void processPoint(com.renvonix.constraint.IReferencePointUV refPoint, bool isFigureAtPoint);
		
		[com.ms.vjsharp.cor.JavaFlags(1028)]
		public abstract void removeCrossHairs();
		
		/// <summary>
		/// Order matters here. Subclasses fill the boxes in setupParameterEditBoxes,
		/// addParameterEditBoxes then puts whatever is in editBoxesMap on the canvas, and the first
		/// updatePreviewLines pass positions the boxes and recomputes every right-hand rule.
		/// </summary>
		public override void addDimensionPreview()
		{
			com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin _dst = this;
			this.setupParameterEditBoxes();
			_dst.addParameterEditBoxes();
			this.updatePreviewLines(true, true);
		}
		
		/// <summary>
		/// Removes the boxes, which also cancels any open parameter transaction, clears the hint
		/// and alignment visuals, and then lets the subclass redraw the bare primitive.
		/// </summary>
		public override void removeDimensionPreview()
		{
			this.removeParameterEditBoxes();
			this.getListener().removeHintLines();
			this.getListener().removeAlignmentVisuals();
			this.updatePrimitivePreview();
		}
		
		/// <summary>
		/// Builds one list of figures to draw: the listener's current hint lines first, then each
		/// consort's preview lines. For each consort the box update runs before getPreviewLines
		/// because it rebuilds that consort's figures. updateParameterValue runs last, so
		/// parameterValue holds this pass's value for ParameterDecorator to compare typed input
		/// against.
		/// </summary>
		public override void updatePreviewLines(bool updateEditBoxLocation, bool forceFindRightHandRule)
		{
			// An mmPerPixel of -1.0 means the scale has not been computed yet;
			// LineAnglePreviewConsort divides by it to measure distances in pixels.
			if (this.mmPerPixel == -1.0)
			{
				this.setMMPerPixel();
			}
			com.fenvovio.jgl.Sequence previewFigures = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Sequence hintLines = this.getListener().getHintLines();
			com.fenvovio.jgl.ForwardIterator it = hintLines.start();
			while (!it.atEnd())
			{
				previewFigures.@add((com.renvonix.geometry.FigureUV)it.nextElement());
			}
			java.util.Enumeration entries = this.previewConsortsMap.elements();
			while (entries.hasMoreElements())
			{
				com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin.PreviewConsort consort = (com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin.PreviewConsort)entries.nextElement();
				consort.updateParameterEditBox(updateEditBoxLocation, forceFindRightHandRule);
				consort.getPreviewLines(previewFigures);
				consort.updateParameterValue();
			}
			// The listener receives the whole figure set at once, together with its current
			// highlight points.
			this.getListener().updateVisuals(previewFigures, this.getListener().getHighlightPoints());
		}
		
		/// <summary>
		/// Builds an angular dimension between the primitive's axis and a reference axis, and
		/// registers it with the session. When refPrimitive is null, the reference comes from the
		/// listener, matched against the line that the consort for parameter last used, so that
		/// consort must exist. The measured points are the primitive line's end and the reference
		/// line's start. The dimension point and the text point come from the consort's arc
		/// midpoint and its dimension location.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void createAngularDimension(com.renvonix.engineering.IBlockPrimitive primitive, com.renvonix.engineering.IBlockPrimitive refPrimitive, com.fenvovio.jgl.Pair parameterValue, java.lang.Integer parameter)
		{
			bool constrained = true;
			com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin _dst = this;
			com.renvonix.geometry.LineUV previewPrimitive = (com.renvonix.geometry.LineUV)primitive.getFigure();
			com.renvonix.constraint.IReferenceAxisUV refEntAxis1 = (com.renvonix.constraint.IReferenceAxisUV)primitive.getPrimaryReferenceFigure();
			com.renvonix.geometry.AxisUV axis1 = refEntAxis1.getAxis();
			com.renvonix.constraint.IReferencePointUV refDimPoint1 = primitive.getReferencePoint(previewPrimitive.getEnd());
			com.renvonix.geometry.LineUV refLine;
			if (refPrimitive == null)
			{
				refLine = this.getPreviewConsort(parameter).getReferenceLine();
				refPrimitive = this.getListener().getReferencePrimitive(primitive, refLine);
			}
			com.renvonix.constraint.IReferenceAxisUV refEntAxis2 = (com.renvonix.constraint.IReferenceAxisUV)refPrimitive.getPrimaryReferenceFigure();
			com.renvonix.geometry.AxisUV axis2 = refEntAxis2.getAxis();
			com.renvonix.constraint.IReferencePointUV refDimPoint2 = refPrimitive.getReferencePoint(((com.renvonix.geometry.LineUV)refPrimitive.getFigure()).getStart());
			com.renvonix.geometry.PointUV dimensionPoint = this.getPreviewConsort(parameter).getDimensionPoint();
			com.renvonix.geometry.PointUV dimensionLocation = this.getPreviewConsort(parameter).getDimensionLocation();
			bool showAsReferenceAngle = this.getSession().canConstrainAngle(refEntAxis1, refEntAxis2);
			com.renvonix.engineering.client.BlockDefinitionContext definitionContext = this.getListener().getContext();
			com.renvonix.engineering.DimensionStyle dimensionStyle = definitionContext.getDefaultDimensionStyle();
			com.renvonix.engineering.Tolerance tolerance = new com.renvonix.engineering.Tolerance(dimensionStyle, true);
			com.renvonix.engineering.Measurement angularMeasurement = new com.renvonix.engineering.Measurement(0.0, this.getContext().getDefaultAngleFormat(), tolerance);
			com.renvonix.engineering.DimensionAnnotation.updateForModifiedDimensionStyle(angularMeasurement, 2, definitionContext.getUnitOptions(), false, dimensionStyle, false);
			com.renvonix.engineering.DimensionAnnotation annotation = new com.renvonix.engineering.DimensionAnnotation(dimensionStyle, definitionContext.getUnitOptions(), this.getHeaderProperties(), angularMeasurement, new com.renvonix.utils.TextBundle(dimensionStyle.dimTextFont));
			// XOR with the constant true negates the flag: when canConstrainAngle returns true the
			// annotation is not shown as reference, and when it returns false it is.
			annotation.setShowAsReference(showAsReferenceAngle ^ constrained);
			// Type 0 is used when findIntersection finds a point between the two axes, and 1 when
			// it returns null.
			int type = (com.renvonix.geometry.AxisUV.findIntersection(axis1, axis2) != null)?0:1;
			com.renvonix.engineering.AngularDimensionUV angularDimensionUV = new com.renvonix.engineering.AngularDimensionUV(dimensionStyle, annotation, this.getHeaderProperties(), type, axis1, axis2, refDimPoint1.getPoint(), refDimPoint2.getPoint(), dimensionPoint);
			// The quadrant direction is settled before the text point is set, and the dual
			// annotation below is built from the finished dimension.
			angularDimensionUV.fixQuadrantDirection();
			angularDimensionUV.setTextPoint(dimensionLocation);
			if (dimensionStyle.showDualDimensions)
			{
				com.renvonix.engineering.DimensionAnnotation dualAnnotation = annotation.createDualDimensionAnnotation(annotation.getUnitOptions(), angularDimensionUV);
                angularDimensionUV.setDualAnnotation(dualAnnotation);
				dualAnnotation.updateForModifiedDimensionStyle(angularDimensionUV);
			}
			// showAsReferenceAngle is passed here unnegated, unlike the annotation flag above.
			com.renvonix.engineering.IBlockDimension dim = this.getSession().newAngularDimension(angularDimensionUV, refEntAxis1, refEntAxis2, refDimPoint1, refDimPoint2, showAsReferenceAngle, true);
			// A non-null pair holds the equation and expression from getParamterValue; it is
			// applied after creation so the dimension carries the typed formula.
			if (parameterValue != null)
			{
                this.getSession().modifyDimensionValue(dim, parameterValue);
			}
		}
		
		/// <summary>
		/// Falls back to the listener's location, queried with -1, when no consort exists for
		/// parameter, so a circular dimension can be made without an edit box.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void createCircularDimension(com.renvonix.engineering.IBlockPrimitive primitive, com.fenvovio.jgl.Pair parameterValue, java.lang.Integer parameter)
		{
			com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin.PreviewConsort previewConsort = this.getPreviewConsort(parameter);
			com.renvonix.geometry.PointUV dimensionLocation = (previewConsort == null)?this.getListener().getDimensionLocation(primitive, - 1):previewConsort.getDimensionLocation();
			this.getListener().createCircularDimension(primitive, parameterValue, dimensionLocation);
		}
		
		/// <summary>
		/// Unlike the circular case there is no fallback here, so a consort must exist for
		/// parameter.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void createLinearDimension(com.renvonix.engineering.IBlockPrimitive primitive, com.fenvovio.jgl.Pair parameterValue, java.lang.Integer parameter)
		{
			com.renvonix.geometry.PointUV dimensionLocation = this.getPreviewConsort(parameter).getDimensionLocation();
			this.getListener().createLinearDimension(primitive, parameterValue, dimensionLocation);
		}
		
		/// <summary>
		/// Hook run after Tab moves focus. By default it only redraws, moving the boxes and
		/// recomputing the right-hand rule.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void editPrimitive(java.lang.Integer parameter)
		{
			this.updatePreviewLines(true, true);
		}
		
		/// <summary>
		/// Places new dimensions on the context's current dimension layer.
		/// </summary>
		private com.renvonix.engineering.EntityHeaderProperties getHeaderProperties()
		{
			return new com.renvonix.engineering.EntityHeaderProperties(this.getListener().getContext().getCurrentDimensionEntityLayerId(), null);
		}
		
		/// <summary>
		/// The boxes are removed before the base class clears the rest of the preview.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void clearPreview()
		{
			this.removeParameterEditBoxes();
			base.clearPreview();
		}
		
		/// <summary>
		/// Cancels only when a transaction is actually open, so calling this again after a cancel
		/// does nothing.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void cancelParameterTransaction()
		{
			com.renvonix.engineering.IEngineeringSession paramSession = this.getSession().getParameterSession();
			if (paramSession.getCurrentParameterTransaction() != null)
			{
                paramSession.cancelParameterTransaction();
			}
		}
		
		/// <summary>
		/// True when a LINE_ANGLE consort exists and the user has set its value. In that case
		/// unforced updates do not recompute the side the line dimensions are drawn on.
		/// </summary>
		private bool isLineDirectionFixed()
		{
			com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin.PreviewConsort angleConsort = this.getPreviewConsort(LINE_ANGLE);
			return (angleConsort != null && angleConsort.isParameterFixed());
		}
		
		/// <summary>
		/// Drops each inference whose constraint type is listed as conflicting for this figure type
		/// and parameter, subject to shouldRemoveConstraint, which by default removes every listed
		/// one. The listener's inference list is changed in place.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void filterInferredConstraints(java.lang.Integer figureType, java.lang.Integer parameter)
		{
			com.fenvovio.jgl.Sequence conflictingConstraints = com.renvonix.engineering.app.ConflictingInferredConstraints.getConflictingConstraints(figureType, parameter);
			com.fenvovio.jgl.Sequence inferences = this.getListener().getInferenceConsort().getInferences();
			com.fenvovio.jgl.ForwardIterator it = inferences.start();
			while (!it.atEnd())
			{
				com.renvonix.engineering.client.BlockInference inference = (com.renvonix.engineering.client.BlockInference) it.nextElement();
				java.lang.Integer constraintType = new java.lang.Integer(inference.getConstraintType());
				if (conflictingConstraints.contains(constraintType) && this.shouldRemoveConstraint(inference))
				{
					inferences.@remove(inference);
				}
			}
		}
		
		public virtual com.renvonix.engineering.client.AngleInferenceConsort getAngleInferenceConsort()
		{
			return this.getContext().getAngleInferenceConsort();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual com.fenvovio.jgl.HashMap getEditBoxesMap()
		{
			return this.editBoxesMap;
		}
		
		/// <summary>
		/// Returns the parameter's equation and expression as a pair only when the user entered an
		/// equation. A missing consort, a missing parameter or a plain value gives null, which the
		/// createXxxDimension methods treat as no value to apply.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual com.fenvovio.jgl.Pair getParamterValue(java.lang.Integer parameterType)
		{
			com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin.PreviewConsort pc = this.getPreviewConsort(parameterType);
			com.renvonix.parametrics.IParameter parameter = ((pc == null))?null:pc.getParameter();
			return (parameter == null || !(parameter.hasEquation()))?null:new com.fenvovio.jgl.Pair(parameter.getEquation(), parameter.getExpression());
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin.PreviewConsort getPreviewConsort(java.lang.Integer parameter)
		{
			// Returns null when no box was prepared for the key; isLineDirectionFixed,
			// createCircularDimension and shiftFocus check for that.
			return (com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin.PreviewConsort) this.previewConsortsMap.get(parameter);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual com.renvonix.geometry.FigureUV getPreviewPrimitiveFigure()
		{
			// The default has no figure. Consorts cast the result to LineUV, CircleUV or
			// CircularArcUV, so a subclass using a consort must return the matching figure.
			return null;
		}
		
		/// <summary>
		/// A missing setting counts as enabled; only an explicit false turns real-time dimensioning
		/// off.
		/// </summary>
		public virtual bool getUseRealTimeDimensioning()
		{
			com.renvonix.utils.Profile userProfile = com.renvonix.client.ClientContext.getSingleton().getUserProfile();
			com.renvonix.utils.Profile sketchProfile = (com.renvonix.utils.Profile) userProfile.getValue(com.renvonix.client.IUserProfileKeys.SKETCH_OPTIONS_PROFILE_KEY);
			java.lang.Boolean sketchRealTimeDimensioning = (java.lang.Boolean) sketchProfile.getValue("Sketch Real Time Dimensioning");
			return (sketchRealTimeDimensioning == null || sketchRealTimeDimensioning.booleanValue());
		}
		
		/// <summary>
		/// The maps are filled after base initialization and before any boxes can be prepared,
		/// because prepareParameterEditBoxes depends on them.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  initialize(com.renvonix.engineering.app.BlockListener listener, System.String actionTextResourceID)
		{
			com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin _dst = this;
			base.initialize(listener, actionTextResourceID);
			_dst.prepareParametersMap();
			_dst.prepareTabOrderMap();
		}
		
		/// <summary>
		/// Clears the maps first so a second initialize does not leave stale entries.
		/// </summary>
		private void  prepareParametersMap()
		{
			this.parameterTypeMap.clear();
			this.parameterConsortTypeMap.clear();
			this.parameterTypeMap.@add(LINE_LENGTH, DISTANCE_TYPE);
			this.parameterTypeMap.@add(LINE_ANGLE, ANGLE_TYPE);
			this.parameterTypeMap.@add(CIRCLE_DIAMETER, DISTANCE_TYPE);
			this.parameterTypeMap.@add(ARC_RADIUS, DISTANCE_TYPE);
			this.parameterConsortTypeMap.@add(LINE_LENGTH, LINE_LENGTH_CONSORT);
			this.parameterConsortTypeMap.@add(LINE_ANGLE, LINE_ANGLE_CONSORT);
			this.parameterConsortTypeMap.@add(CIRCLE_DIAMETER, CIRCLE_DIAMETER_CONSORT);
			this.parameterConsortTypeMap.@add(ARC_RADIUS, ARC_RADIUS_CONSORT);
		}
		
		/// <summary>
		/// For example, Tab in the length box moves to the angle box and back, while the diameter
		/// and radius boxes stay put since they map to themselves.
		/// </summary>
		private void  prepareTabOrderMap()
		{
			this.tabOrderMap.clear();
			this.tabOrderMap.@add(LINE_LENGTH, LINE_ANGLE);
			this.tabOrderMap.@add(LINE_ANGLE, LINE_LENGTH);
			this.tabOrderMap.@add(CIRCLE_DIAMETER, CIRCLE_DIAMETER);
			this.tabOrderMap.@add(ARC_RADIUS, ARC_RADIUS);
		}
		
		/// <summary>
		/// Accepts every figure by default; ArcRadiusPreviewConsort draws its radius line only when
		/// this returns true.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual bool isValidPrimitiveFigure()
		{
			return true;
		}
		
		/// <summary>
		/// Key handler attached to the main editor of every box by setEditBoxProperties.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void onKeyDown(System.Object sender, com.ms.wfc.ui.KeyEvent keyEvent)
		{
			com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin _dst = this;
			// Tab and Return first validate and commit every box, then find which box sent the
			// key.
			if (keyEvent.keyData == com.ms.wfc.ui.Keys.TAB || keyEvent.keyData == com.ms.wfc.ui.Keys.RETURN)
			{
				java.util.Enumeration entries = this.editBoxesMap.elements();
				while (entries.hasMoreElements())
				{
					com.renvonix.engineering.ui.MeasurementEdit measurementEdit = (com.renvonix.engineering.ui.MeasurementEdit)entries.nextElement();
					// The loop stops at the first invalid value. Boxes enumerated before it have
					// already committed theirs, and no focus change or submit follows.
					if (!measurementEdit.valueIsValid())
					{
						// Alert the user to the fact that the edit box value isn't valid
						com.renvonix.ui.FlatMessageBox.show(measurementEdit.getForm(), com.renvonix.executive.locale.LString.getLocalizedString("PROMPT_VALID_VALUE"));
						return;
					}
					measurementEdit.commitCurrentValue();
				}
				// Stays null if the sender is not the main editor of any box. In that case
				// shiftFocus does nothing, but editPrimitive is still called with null.
				java.lang.Integer parameterLostFocus = null;
				com.fenvovio.jgl.HashMapIterator it = this.editBoxesMap.begin();
				while (!it.atEnd())
				{
					java.lang.Integer parameter = (java.lang.Integer) it.key();
					com.renvonix.engineering.ui.MeasurementEdit measurementEdit = (com.renvonix.engineering.ui.MeasurementEdit) it.value();
					if (sender.Equals(measurementEdit.getMainEditor()))
					{
						parameterLostFocus = parameter;
						break;
					}
					it.advance();
				}
				if (keyEvent.keyData == com.ms.wfc.ui.Keys.TAB)
				{
					// Focus moves before editPrimitive redraws, so the redraw sees the newly
					// active consort and selects its text.
					_dst.shiftFocus(parameterLostFocus);
					this.editPrimitive(parameterLostFocus);
				}
				else if (keyEvent.keyData == com.ms.wfc.ui.Keys.RETURN)
				{
					this.submitPrimitive(parameterLostFocus);
				}
			}
			else if (keyEvent.keyData == com.ms.wfc.ui.Keys.ESCAPE)
			{
				// Escape notifies the listener, drops every box, cancels the transaction and
				// returns focus to the canvas.
				this.getListener().onEscape();
				this.removeParameterEditBoxes();
				this.getListener().getActiveCanvas().focus();
			}
		}
		
		/// <summary>
		/// Must follow initialize, and each key must be one registered in prepareParametersMap.
		/// Opens the parameter transaction that removeParameterEditBoxes later cancels, and builds
		/// one box and one consort per key. It then marks as active whichever consort the map
		/// iterates first, which is not necessarily parameters[0].
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void prepareParameterEditBoxes(java.lang.Integer[] parameters)
		{
			com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin _dst = this;
            this.getSession().getParameterSession().openParameterTransaction();
			com.renvonix.ui.directX.GeometryCanvas activeCanvas = this.getListener().getActiveCanvas();
			for (int i = 0; i < parameters.Length; i++)
			{
				java.lang.Integer parameterType = (java.lang.Integer) this.parameterTypeMap.get(parameters[i]);
				com.renvonix.engineering.ui.MeasurementEdit measurementEdit = null;
				if (parameterType.Equals(DISTANCE_TYPE))
				{
					measurementEdit = new com.renvonix.engineering.ui.DistanceEdit();
				}
				else if (parameterType.Equals(ANGLE_TYPE))
				{
					measurementEdit = new com.renvonix.engineering.ui.AngleEdit();
				}
				// Box properties, including the key handler, are set before the consort is built
				// around the box.
				_dst.setEditBoxProperties(measurementEdit);
				java.lang.Integer parameterConsortType = (java.lang.Integer) this.parameterConsortTypeMap.get(parameters[i]);
				if (parameterConsortType == LINE_LENGTH_CONSORT)
				{
					this.previewConsortsMap.@add(parameters[i], new com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin.LineLengthPreviewConsort(this, measurementEdit));
				}
				else if (parameterConsortType == LINE_ANGLE_CONSORT)
				{
					this.previewConsortsMap.@add(parameters[i], new com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin.LineAnglePreviewConsort(this, measurementEdit));
				}
				else if (parameterConsortType == CIRCLE_DIAMETER_CONSORT)
				{
					this.previewConsortsMap.@add(parameters[i], new com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin.CircleDiameterPreviewConsort(this, measurementEdit));
				}
				else if (parameterConsortType == ARC_RADIUS_CONSORT)
				{
					this.previewConsortsMap.@add(parameters[i], new com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin.ArcRadiusPreviewConsort(this, measurementEdit));
				}
				this.editBoxesMap.@add(parameters[i], measurementEdit);
			}
			if (!this.previewConsortsMap.isEmpty())
			{
				((com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin.PreviewConsort) this.previewConsortsMap.begin().value()).setIsActive(true);
			}
		}
		
		/// <summary>
		/// Empty hook that addDimensionPreview calls before putting the boxes on the canvas.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void setupParameterEditBoxes()
		{
		}
		
		/// <summary>
		/// Boxes are only added to the canvas here; they stay hidden until updateEditBoxProperties
		/// makes them visible.
		/// </summary>
		private void  addParameterEditBoxes()
		{
			java.util.Enumeration entries = this.editBoxesMap.elements();
			while (entries.hasMoreElements())
			{
				com.renvonix.engineering.ui.MeasurementEdit measurementEdit = (com.renvonix.engineering.ui.MeasurementEdit)entries.nextElement();
                this.getListener().getActiveCanvas().@add(measurementEdit);
                measurementEdit.setWidth(DEFAULT_WIDTH);
			}
			this.editBoxesAdded = true;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual bool shouldRemoveConstraint(com.renvonix.engineering.client.BlockInference blockInference)
		{
			return true;
		}
		
		/// <summary>
		/// Notification on leave is turned off before each box is removed, so the removal itself
		/// does not report the box losing focus. Both maps are cleared together, leaving no
		/// consorts for later updates. Any failure is printed and logged rather than thrown.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void removeParameterEditBoxes()
		{
			try
			{
				com.renvonix.ui.directX.GeometryCanvas activeCanvas = this.getListener().getActiveCanvas();
				java.util.Enumeration entries = this.editBoxesMap.elements();
				while (entries.hasMoreElements())
				{
					com.renvonix.engineering.ui.MeasurementEdit measurementEdit = (com.renvonix.engineering.ui.MeasurementEdit)entries.nextElement();
					measurementEdit.setNotifyOnLeave(false);
                    activeCanvas.@remove(measurementEdit);
				}
				this.editBoxesMap.clear();
				this.previewConsortsMap.clear();
				this.getListener().getActiveCanvas().focus();
				this.cancelParameterTransaction();
			}
			catch (System.Exception e)
			{
                java.lang.System.@out.println("Exception in BlockPrimitiveDimensionPreviewPlugin.removeParameterEditBoxes () - " + e.Message);
				com.renvonix.utils.ApplicationContext.logException(e);
			}
			finally
			{
				this.editBoxesAdded = false;
			}
		}
		
		/// <summary>
		/// Boxes start hidden with no spinner and accept equations. They leave Return to onKeyDown
		/// instead of notifying on their own. Text alignment 0x02 and a single border are also
		/// applied to the inner editor.
		/// </summary>
		private void  setEditBoxProperties(com.renvonix.engineering.ui.MeasurementEdit editBox)
		{
			editBox.setContext(this.getContext());
			editBox.setBorderStyle(com.ms.wfc.ui.BorderStyle.FIXED_SINGLE);
			editBox.setAcceptEquations(true);
            editBox.setVisible(false);
			editBox.setShowSpinner(false);
			editBox.setNotifyOnReturn(false);
			editBox.setSelectOnFocus(false);
			com.renvonix.ui.FlatEdit editControl = (com.renvonix.ui.FlatEdit) editBox.getMainEditor();
			editControl.setProcessInputKey(true);
			editControl.setBorderStyle(com.ms.wfc.ui.BorderStyle.FIXED_SINGLE);
			editControl.setTextAlign(0x02);
            editControl.addOnKeyDown(new com.ms.wfc.ui.KeyEventHandler(this, "onKeyDown"));
		}

		/// <summary>
		/// Default action for Return: redraws without moving the boxes, but still recomputes the
		/// right-hand rule.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void submitPrimitive(java.lang.Integer parameter)
		{
			this.updatePreviewLines(false, true);
		}
		
		/// <summary>
		/// Cross hairs and boxes are removed before the base class terminates the plugin.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void terminate()
		{
			this.removeCrossHairs();
			this.removeParameterEditBoxes();
			base.terminate();
		}

		/// <summary>
		/// Clears the user-set flag on every consort, so isLineDirectionFixed returns false again
		/// and unforced updates recompute the side.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void unfixParameters()
		{
			java.util.Enumeration entries = this.previewConsortsMap.elements();
			while (entries.hasMoreElements())
			{
				com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin.PreviewConsort pc = (com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin.PreviewConsort)entries.nextElement();
				pc.unfixParameter();
			}
		}
		
		/// <summary>
		/// Deactivates the box that lost focus and activates its tab target. If no consort exists
		/// for the target, the same box stays active and is refocused. For example, with only
		/// LINE_LENGTH prepared, Tab looks up LINE_ANGLE, finds no consort and keeps LINE_LENGTH.
		/// </summary>
		private void  shiftFocus(java.lang.Integer parameterLostFocus)
		{
			if (parameterLostFocus != null)
			{
				java.lang.Integer newFocusParameter = (java.lang.Integer) this.tabOrderMap.get(parameterLostFocus);
				if (this.getPreviewConsort(newFocusParameter) == null)
				{
					newFocusParameter = parameterLostFocus;
				}
				this.getPreviewConsort(parameterLostFocus).setIsActive(false);
				this.getPreviewConsort(newFocusParameter).setIsActive(true);
				com.renvonix.engineering.ui.MeasurementEdit editBox = (com.renvonix.engineering.ui.MeasurementEdit) this.getEditBoxesMap().get(newFocusParameter);
                editBox.focus();
			}
		}
		
		/// <summary>
		/// Adds prepared boxes to the canvas on the first call only. It then redraws with the boxes
		/// moved, but leaves the right-hand rule alone when the line angle is user-set.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void updateDimensionPreview()
		{
			com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin _dst = this;
			if (!this.editBoxesMap.isEmpty() && !this.editBoxesAdded)
			{
				_dst.addParameterEditBoxes();
				this.editBoxesAdded = true;
			}
			this.updatePreviewLines(true, false);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  updateMoveLocation(int currentX, int currentY)
		{
			base.updateMoveLocation(currentX, currentY);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void  updatePrimitivePreview()
		{
		}
		
		/// <summary>
		/// All maps start empty. initialize fills the lookup maps, and prepareParameterEditBoxes
		/// fills the consort and box maps.
		/// </summary>
		public BlockPrimitiveDimensionPreviewPlugin()
		{
			this.parameterTypeMap = new com.fenvovio.jgl.HashMap();
			this.parameterConsortTypeMap = new com.fenvovio.jgl.HashMap();
			this.previewConsortsMap = new com.fenvovio.jgl.HashMap();
			this.editBoxesMap = new com.fenvovio.jgl.HashMap();
			this.tabOrderMap = new com.fenvovio.jgl.HashMap();
			this.onKeyDownHandler = new com.ms.wfc.ui.KeyEventHandler(this, "onKeyDown");
			this.editBoxesAdded = false;
		}
		
		
		
		/// <summary>
		/// Per-parameter state behind one edit box: the parameter object, the last computed value,
		/// whether the user typed a value, and which side the dimension graphics fall on.
		/// Subclasses build the figures and place the box.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(1060)]
		public abstract class PreviewConsort
		{
			
			/// <summary>
			/// Last value computed from the preview figure by updateParameterValue;
			/// ParameterDecorator compares typed input against it.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public System.Object parameterValue;
			
			/// <summary>
			/// Angle between the line and its reference, brought back to at most a half turn by
			/// setRightHandRule and shown in the angle box.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public com.renvonix.geometry.AngleUV includedAngle;
			
			/// <summary>
			/// Selects which side of the line the dimension graphics are drawn on; it changes only
			/// on specific quadrant transitions in setRightHandRule.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public bool rightHandRule;
			
			private com.renvonix.parametrics.IParameter parameter;
			
			private java.lang.Integer parameterType;
			
			/// <summary>
			/// Set when the user enters a value that differs from the computed one. It drives the
			/// red-on-cyan colouring and isLineDirectionFixed.
			/// </summary>
			private bool parameterFixed;
			
			private bool isActive;
			
			/// <summary>
			/// Quadrant of the previous angle difference. It starts at 1, so the first move into
			/// quadrant 4 clears rightHandRule.
			/// </summary>
			private int previousQuadrant;
			
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin plugin;
			
			/// <summary>
			/// Creates the backing parameter from the type, as distance 0.0 or a zero angle,
			/// through the listener's session. It then wraps the edit box in a hidden
			/// ParameterDecorator that links typed values back to this consort. A type other than
			/// the two constants leaves parameter null.
			/// </summary>
			public PreviewConsort(com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin _outer, com.renvonix.engineering.ui.MeasurementEdit measurementEdit, java.lang.Integer parameterType)
			{
				this.plugin = _outer;
				if (_outer == null)
					System.GC.KeepAlive(_outer.GetType());
				this.parameterValue = null;
				this.includedAngle = com.renvonix.geometry.AngleUV.ZERO;
				this.rightHandRule = true;
				this.parameter = null;
				this.parameterFixed = false;
				this.previousQuadrant = 1;
				this.parameterType = parameterType;
				com.renvonix.engineering.IBlockDefinitionSession session = _outer.getListener().getContext().getSession();
				if (parameterType == com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin.DISTANCE_TYPE)
				{
					this.parameter = session.getParameterSession().newDistanceParameter(null, new java.lang.Double(0.0));
				}
				else if (parameterType == com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin.ANGLE_TYPE)
				{
					this.parameter = session.getParameterSession().newAngleParameter(null, com.renvonix.geometry.AngleUV.ZERO);
				}
				com.renvonix.engineering.ui.EquationDecorator decorator = new com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin.PreviewConsort.ParameterDecorator(this, _outer.getListener().getEditor(), measurementEdit, session);
                decorator.setControlID("diameterDecorator");
                decorator.setVisible(false);
			}
			
			[com.ms.vjsharp.cor.JavaFlags(1024)]
			public abstract com.renvonix.geometry.PointUV getDimensionLocation();
			
			public virtual com.renvonix.geometry.PointUV getDimensionPoint()
			{
				return null;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(1024)]
			public abstract void getPreviewLines(com.fenvovio.jgl.Sequence previewFigures);
			
			public virtual com.renvonix.parametrics.IParameter getParameter()
			{
				return this.parameter;
			}
			
			/// <summary>
			/// Distance parameters yield their double, angle parameters their radians, and anything
			/// else yields -1.0.
			/// </summary>
			public virtual double getParameterValue()
			{
				System.Object value_Renamed = this.parameter.getValue();
				double returnValue_;
				if (this.parameterType == com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin.DISTANCE_TYPE)
				{
					returnValue_ = ((java.lang.Double) value_Renamed).doubleValue();
				}
				else if (this.parameterType == com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin.ANGLE_TYPE)
				{
					returnValue_ = ((com.renvonix.geometry.AngleUV) value_Renamed).getRadians();
				}
				else
				{
					returnValue_ = - 1.0;
				}
				return returnValue_;
			}
			
			public virtual com.renvonix.geometry.LineUV getReferenceLine()
			{
				return null;
			}
			
			public virtual System.Object getValue()
			{
				return this.parameterValue;
			}
			
			public virtual bool isRightHandRule()
			{
				return this.rightHandRule;
			}
			
			public virtual bool isParameterFixed()
			{
				return this.parameterFixed;
			}
			
			public virtual void setIsActive(bool isActive)
			{
				this.isActive = isActive;
			}
			
			public virtual void unfixParameter()
			{
				this.parameterFixed = false;
			}
			
			/// <summary>
			/// Decides the dimension side by comparing the line's direction with the direction from
			/// the line start to the reference line's end. A change of the difference from quadrant
			/// 4 to 1 sets the rule, and from 1 to 4 clears it, so the side stays put while the
			/// difference stays within a quadrant. For example, a difference moving from 350 to 10
			/// degrees goes from quadrant 4 to 1, so rightHandRule becomes true.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public virtual void  setRightHandRule(com.renvonix.geometry.LineUV line, com.renvonix.geometry.LineUV refLine)
			{
				bool constrained = true;
				com.renvonix.geometry.AngleUV lineAngle = line.getStart().findAngle(line.getEnd());
				com.renvonix.geometry.AngleUV refAngle = line.getStart().findAngle(refLine.getEnd());
				com.renvonix.geometry.AngleUV difference = lineAngle.subtract(refAngle);
				int quadrant = difference.getQuadrant();
				switch (quadrant)
				{
					
					case 1: 
						if (this.previousQuadrant == 4)
						{
							this.rightHandRule = true;
						}
						break;
					
					case 4: 
						if (this.previousQuadrant == 1)
						{
							this.rightHandRule = false;
						}
						break;
					}
				// A zero difference is kept as is. Otherwise a full turn is added, or, for the
				// left-hand side, subtracted and the result taken from a full turn.
				if (!difference.Equals(geometry.AngleUV.ZERO))
				{
					this.includedAngle = (this.rightHandRule)?difference.add(com.renvonix.geometry.AngleUV.TWO_PI):difference.subtract(com.renvonix.geometry.AngleUV.TWO_PI);
					if (!this.rightHandRule)
					{
						this.includedAngle = com.renvonix.geometry.AngleUV.TWO_PI.subtract(this.includedAngle);
					}
				}
				else
				{
					this.includedAngle = difference;
				}
				// An included angle in the third or fourth quadrant is replaced by its remainder
				// to a full turn and the side flips; for example, 270 degrees becomes 90 with
				// rightHandRule inverted.
				if (this.includedAngle.isInThirdOrFourthQuadrant())
				{
					this.rightHandRule ^= constrained;
					this.includedAngle = com.renvonix.geometry.AngleUV.TWO_PI.subtract(this.includedAngle);
				}
				this.previousQuadrant = quadrant;
			}
			
			/// <summary>
			/// Fixed values get red text on a cyan background. The box is made visible here, and
			/// the active box has its text selected in full.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public virtual void  updateEditBoxProperties(com.renvonix.engineering.ui.MeasurementEdit editBox)
			{
				if (this.parameterFixed)
				{
					editBox.getMainEditor().setForeColor(com.ms.wfc.ui.Color.RED);
					editBox.getMainEditor().setBackColor(com.ms.wfc.ui.Color.CYAN);
				}
                editBox.setVisible(true);
				if (this.isActive)
				{
                    editBox.select();
					((com.renvonix.ui.FlatEdit) editBox.getMainEditor()).selectAll();
				}
			}
			
			/// <summary>
			/// Width is the text width plus one average character plus 2 pixels; for example,
			/// 40-pixel text in a font averaging 7 gives 49. The graphics object is disposed
			/// afterwards.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public virtual void  updateEditBoxWidth(com.renvonix.engineering.ui.MeasurementEdit editBox)
			{
				com.ms.wfc.ui.Graphics g = editBox.createGraphics();
				int editBoxWidth = g.getTextSize(editBox.getText()).x + g.getFont().getFontMetrics().averageWidth + 2;
                editBox.setWidth(editBoxWidth);
				g.dispose();
			}
			
			/// <summary>
			/// Implementations must refresh the box value and rebuild the consort's figures, and
			/// place the box only when updateLocation is true.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(1024)]
			public abstract void  updateParameterEditBox(bool updateLocation, bool forceFindRightHandRule);
			
			[com.ms.vjsharp.cor.JavaFlags(1024)]
			public abstract void  updateParameterValue();
			
			
			/// <summary>
			/// Connects an edit box to the consort's parameter, reading and writing the consort's
			/// fields directly.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(32)]
			[com.ms.vjsharp.cor.InnerAttribute]
			public class ParameterDecorator:com.renvonix.engineering.ui.EquationDecorator
			{
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				[com.ms.vjsharp.cor.JavaFlags(32770)]
				private com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin.PreviewConsort consort;
				
				public override com.renvonix.parametrics.IParameter getParameter()
				{
					return this.consort.parameter;
				}
				
				/// <summary>
				/// Any non-null value is written through the parameter session. The consort becomes
				/// fixed only when the value differs from the one last computed from the geometry,
				/// so accepting the shown value leaves it unfixed.
				/// </summary>
				public override void  setParameterValue(System.Object value)
				{
					if (value != null)
					{
                        this.session.getParameterSession().setParameterValue(this.consort.parameter, value, false);
						if (!value.Equals(this.consort.parameterValue))
						{
							this.consort.parameterFixed = true;
						}
					}
				}
				
				public ParameterDecorator(com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin.PreviewConsort _outer, com.renvonix.engineering.ui.IEngineeringWorkspaceEditor dummy0, com.renvonix.engineering.ui.MeasurementEdit dummy1, com.renvonix.engineering.IBlockDefinitionSession dummy2):base(dummy0, dummy1)
				{
					this.consort = _outer;
					if (_outer == null)
						System.GC.KeepAlive(_outer.GetType());
					this.session = dummy2;
				}
				[com.ms.vjsharp.cor.JavaFlags(16)]
				public readonly com.renvonix.engineering.IBlockDefinitionSession session;
			}
		}
		
		
		/// <summary>
		/// Length dimension for a line: two extension lines off the ends and a dimension line
		/// between their far ends, with the box centred on that line.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(36)]
		public class LineLengthPreviewConsort : com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin.PreviewConsort
		{
			
			private com.renvonix.geometry.LineUV previewLength;
			
			private com.renvonix.geometry.LineUV firstExtensionLine;
			
			private com.renvonix.geometry.LineUV secondExtensionLine;
			
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin plugin;
			
			public LineLengthPreviewConsort(com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin _outer, com.renvonix.engineering.ui.MeasurementEdit distanceEdit):base(_outer, distanceEdit, com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin.DISTANCE_TYPE)
			{
				this.plugin = _outer;
				if (_outer == null)
					System.GC.KeepAlive(_outer.GetType());
				this.previewLength = new com.renvonix.geometry.LineUV();
				this.firstExtensionLine = new com.renvonix.geometry.LineUV();
				this.secondExtensionLine = new com.renvonix.geometry.LineUV();
			}
			
			public override com.renvonix.geometry.PointUV getDimensionLocation()
			{
				return this.previewLength.getCentroid();
			}
			
			public override void  getPreviewLines(com.fenvovio.jgl.Sequence previewFigures)
			{
				previewFigures.@add((System.Object) this.previewLength);
				previewFigures.@add((System.Object) this.firstExtensionLine);
				previewFigures.@add((System.Object) this.secondExtensionLine);
			}
			
			/// <summary>
			/// The box value is the preview line's length, and the box is resized to its text
			/// before the figures are rebuilt. It is placed only when asked, centred on the
			/// dimension line converted to screen pixels. For example, a centre at pixel (200, 100)
			/// with a 50 by 20 box puts its corner at (175, 90).
			/// </summary>
			public override void  updateParameterEditBox(bool updateLocation, bool forceFindRightHandRule)
			{
				com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin.LineLengthPreviewConsort _dst = this;
				com.renvonix.engineering.ui.MeasurementEdit measurementEdit = (com.renvonix.engineering.ui.MeasurementEdit) this.plugin.getEditBoxesMap().get(LINE_LENGTH);
				measurementEdit.setValue(((com.renvonix.geometry.LineUV) this.plugin.getPreviewPrimitiveFigure()).getLength());
				base.updateEditBoxWidth(measurementEdit);
				_dst.preparePreviewFigures(forceFindRightHandRule);
				if (updateLocation)
				{
					com.renvonix.geometry.PointXYZ dimLocation3D = this.plugin.getContext().getTransform().transform(this.previewLength.getCentroid().asXYZ());
					com.ms.wfc.ui.Point pixelLoc = this.plugin.getListener().getActiveCanvas().worldToScreen(dimLocation3D);
                    measurementEdit.setLocation(pixelLoc.x - measurementEdit.getWidth() / 2, pixelLoc.y - measurementEdit.getHeight() / 2);
					base.updateEditBoxProperties(measurementEdit);
				}
			}
			
			/// <summary>
			/// Stores the current preview line's length, so the comparison in ParameterDecorator
			/// uses this pass's geometry.
			/// </summary>
			public override void  updateParameterValue()
			{
				this.parameterValue = new java.lang.Double(((com.renvonix.geometry.LineUV) this.plugin.getPreviewPrimitiveFigure()).getLength());
			}
			
			/// <summary>
			/// Without a reference primitive, a reference line is built from the line start along
			/// UNIT_NORMAL_U, half the line's length long; for example, 5 for a line of length 10.
			/// The extension direction is the line's unit perpendicular, reversed for the left-hand
			/// side and turned into a gap vector of 40 by the listener. The dimension line
			/// therefore runs parallel to the line and is equally long.
			/// </summary>
			private void  preparePreviewFigures(bool forceFindRightHandRule)
			{
				com.renvonix.geometry.LineUV previewPrimitive = (com.renvonix.geometry.LineUV) this.plugin.getPreviewPrimitiveFigure();
				com.renvonix.geometry.PointUV start = previewPrimitive.getStart();
				com.renvonix.geometry.PointUV end = previewPrimitive.getEnd();
				com.renvonix.geometry.LineUV refLine = (com.renvonix.geometry.LineUV) this.plugin.getReferencePrimitiveFigure();
				if (refLine == null)
				{
					refLine = new com.renvonix.geometry.LineUV(previewPrimitive.getStart(), previewPrimitive.getStart().offset(com.renvonix.geometry.VectorUV.UNIT_NORMAL_U.scale(0.5 * previewPrimitive.getLength())));
				}
				// Recomputes the side when forced, or when the angle box is not user-set.
				if (forceFindRightHandRule || (!forceFindRightHandRule && !this.plugin.isLineDirectionFixed()))
				{
					this.setRightHandRule(previewPrimitive, refLine);
				}
				com.renvonix.geometry.VectorUV extensionVector = previewPrimitive.asVector().perpendicular().normalize();
				if (!this.rightHandRule)
				{
					extensionVector = extensionVector.reverse();
				}
				com.renvonix.geometry.VectorUV gapVector = this.plugin.getListener().getGapVector(extensionVector, 40.0);
				this.firstExtensionLine.modifyLine(start, start.offset(gapVector));
				this.secondExtensionLine.modifyLine(end, end.offset(gapVector));
				this.previewLength.modifyLine(this.firstExtensionLine.getEnd(), this.secondExtensionLine.getEnd());
			}
		}
		
		
		/// <summary>
		/// Angle dimension between a line and its reference line: an arc, an optional extension
		/// along the reference, and a leader carrying the text when the arc is too tight.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(36)]
		public class LineAnglePreviewConsort : com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin.PreviewConsort
		{
			
			private com.renvonix.geometry.CircularArcUV previewArc;
			
			private com.renvonix.geometry.LineUV previewAngleLine;
			
			private com.renvonix.geometry.LineUV previewExtensionLine;
			
			private com.renvonix.geometry.LineUV refLine;
			
			/// <summary>
			/// True when the arc midpoint lies more than ANGLE_DIMENSION_THRESHOLD pixels from the
			/// line midpoint, so the text goes on the arc; otherwise it goes at the leader end.
			/// </summary>
			private bool isInsideArc;
			
			/// <summary>
			/// Box size is cached before preparePreviewFigures, so the placement arithmetic uses
			/// the size after resizing.
			/// </summary>
			private int editBoxWidth;
			
			private int editBoxHeight;
			
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin plugin;
			
			public LineAnglePreviewConsort(com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin _outer, com.renvonix.engineering.ui.MeasurementEdit angleEdit):base(_outer, angleEdit, com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin.ANGLE_TYPE)
			{
				this.plugin = _outer;
				if (_outer == null)
					System.GC.KeepAlive(_outer.GetType());
				this.previewArc = new com.renvonix.geometry.CircularArcUV();
				this.previewAngleLine = new com.renvonix.geometry.LineUV();
				this.previewExtensionLine = new com.renvonix.geometry.LineUV();
			}
			
			/// <summary>
			/// Text sits at the arc midpoint when there is room, and at the leader end otherwise.
			/// </summary>
			public override com.renvonix.geometry.PointUV getDimensionLocation()
			{
				return (!this.isInsideArc)?this.previewAngleLine.getEnd():this.previewArc.getMidpoint(true);
			}
			
			public override com.renvonix.geometry.PointUV getDimensionPoint()
			{
				return this.previewArc.getMidpoint(true);
			}
			
			/// <summary>
			/// With a zero included angle, no arc or extension is drawn. The reference line built
			/// here is drawn only when there is no reference primitive to show it.
			/// </summary>
			public override void  getPreviewLines(com.fenvovio.jgl.Sequence previewFigures)
			{
				if (!this.includedAngle.Equals(geometry.AngleUV.ZERO))
				{
					if (this.plugin.getReferencePrimitiveFigure() == null)
					{
						previewFigures.@add((System.Object) this.refLine);
					}
					previewFigures.@add((System.Object) this.previewArc);
					previewFigures.@add((System.Object) this.previewExtensionLine);
				}
				if (!this.isInsideArc)
				{
					previewFigures.@add((System.Object) this.previewAngleLine);
				}
			}
			
			public override com.renvonix.geometry.LineUV getReferenceLine()
			{
				return this.refLine;
			}
			
			/// <summary>
			/// The reference line is refreshed from the plugin on every pass, with the same
			/// half-length fallback as the length consort. Resizing is skipped for a zero angle,
			/// which keeps the previous width.
			/// </summary>
			public override void  updateParameterEditBox(bool updateLocation, bool forceFindRightHandRule)
			{
				com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin.LineAnglePreviewConsort _dst = this;
				com.renvonix.geometry.LineUV previewPrimitive = (com.renvonix.geometry.LineUV) this.plugin.getPreviewPrimitiveFigure();
				this.refLine = (com.renvonix.geometry.LineUV) this.plugin.getReferencePrimitiveFigure();
				if (this.refLine == null)
				{
					this.refLine = new com.renvonix.geometry.LineUV(previewPrimitive.getStart(), previewPrimitive.getStart().offset(com.renvonix.geometry.VectorUV.UNIT_NORMAL_U.scale(0.5 * previewPrimitive.getLength())));
				}
				if (forceFindRightHandRule || (!forceFindRightHandRule && !this.plugin.isLineDirectionFixed()))
				{
					this.setRightHandRule(previewPrimitive, this.refLine);
				}
				com.renvonix.engineering.ui.MeasurementEdit measurementEdit = (com.renvonix.engineering.ui.MeasurementEdit) this.plugin.getEditBoxesMap().get((System.Object) com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin.LINE_ANGLE);
				measurementEdit.setValue((System.Object) this.includedAngle);
				if (!this.includedAngle.Equals(geometry.AngleUV.ZERO))
				{
					base.updateEditBoxWidth(measurementEdit);
				}
				this.editBoxWidth = measurementEdit.getWidth();
				this.editBoxHeight = measurementEdit.getHeight();
				_dst.preparePreviewFigures();
				if (updateLocation)
				{
					com.renvonix.ui.directX.GeometryCanvas canvas = this.plugin.getListener().getActiveCanvas();
					com.renvonix.geometry.PointUV dimLocation2D = this.previewArc.getMidpoint(true);
					com.renvonix.geometry.PointXYZ dimLocation3D = this.plugin.getContext().getTransform().transform(dimLocation2D.asXYZ());
					com.ms.wfc.ui.Point pixelLoc = canvas.worldToScreen(dimLocation3D);
					int horizontalShift = pixelLoc.x - this.editBoxWidth / 2;
					int verticalShift = pixelLoc.y - this.editBoxHeight / 2;
					// When the text sits on the leader, the box is put beside the leader end
					// rather than centred on it: either its top-left corner or its bottom-right
					// corner lands on the end. The choice depends on rightHandRule and on whether
					// the reference line points at exactly a half turn or into the third or fourth
					// quadrant, and the two cases swap with the side.
					if (!this.isInsideArc)
					{
						com.renvonix.geometry.PointXYZ dimLocation3D2 = this.plugin.getContext().getTransform().transform(this.previewAngleLine.getEnd().asXYZ());
						com.ms.wfc.ui.Point pixelLoc2 = canvas.worldToScreen(dimLocation3D2);
						if (this.rightHandRule)
						{
							if (this.refLine.getAngle().Equals(geometry.AngleUV.PI) || this.refLine.getAngle().isInThirdOrFourthQuadrant())
							{
								horizontalShift = pixelLoc2.x - this.editBoxWidth;
								verticalShift = pixelLoc2.y - this.editBoxHeight;
							}
							else
							{
								horizontalShift = pixelLoc2.x;
								verticalShift = pixelLoc2.y;
							}
						}
						else if (this.refLine.getAngle().Equals(geometry.AngleUV.PI) || this.refLine.getAngle().isInThirdOrFourthQuadrant())
						{
							horizontalShift = pixelLoc2.x;
							verticalShift = pixelLoc2.y;
						}
						else
						{
							horizontalShift = pixelLoc2.x - this.editBoxWidth;
							verticalShift = pixelLoc2.y - this.editBoxHeight;
						}
					}
                    measurementEdit.setLocation(horizontalShift, verticalShift);
					base.updateEditBoxProperties(measurementEdit);
				}
			}
			
			/// <summary>
			/// The value stored is the included angle object itself, so typed angles are compared
			/// against an AngleUV.
			/// </summary>
			public override void  updateParameterValue()
			{
				this.parameterValue = this.includedAngle;
			}
			
			/// <summary>
			/// The arc end point lies along the reference direction, half the line's length from
			/// the reference start. If the reference line is shorter than that, an extension line
			/// bridges its end to that point; for example, with a line of 10 and a reference of 3,
			/// the extension runs from 3 to 5 along it. Otherwise the extension collapses to a
			/// single point.
			/// </summary>
			private void  preparePreviewFigures()
			{
				com.renvonix.geometry.LineUV previewPrimitive = (com.renvonix.geometry.LineUV) this.plugin.getPreviewPrimitiveFigure();
				com.renvonix.geometry.PointUV extensionArcEnd = this.refLine.getStart().offset(this.refLine.asVector().normalize().scale(0.5 * previewPrimitive.getLength()));
				this.previewArc.modifyCircularArc(previewPrimitive.getStart(), previewPrimitive.getMidpoint(), extensionArcEnd, this.rightHandRule);
				if (this.refLine.getLength() < 0.5 * previewPrimitive.getLength())
				{
					this.previewExtensionLine.modifyLine(this.refLine.getEnd(), extensionArcEnd);
				}
				else
				{
					this.previewExtensionLine.modifyLine(extensionArcEnd, extensionArcEnd);
				}
				com.renvonix.geometry.TransformXYZ transform = this.plugin.getContext().getTransform();
				com.renvonix.geometry.PointUV arcMidpoint = this.previewArc.getMidpoint(true);
				arcMidpoint = transform.transform(arcMidpoint.asXYZ()).get2DPoint();
				com.renvonix.geometry.PointUV lineMidpoint = transform.transform(previewPrimitive.getMidpoint().asXYZ()).get2DPoint();
				// Both midpoints are transformed with the context transform first, then their
				// distance is divided by mm per pixel. For example, 20 mm at 0.5 mm per pixel is
				// 40 pixels, which is over 30, so the text goes on the arc.
				double dimPixelDist = lineMidpoint.distance(arcMidpoint) / this.plugin.mmPerPixel;
				this.isInsideArc = dimPixelDist > com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin.ANGLE_DIMENSION_THRESHOLD;
				if (!this.isInsideArc)
				{
					// The leader starts at the arc end and runs perpendicular to the reference
					// line, reversed for the right-hand side, with a length of LINE_ANGLE_DIM_DIST
					// turned into a gap vector.
					com.renvonix.geometry.VectorUV extensionVector = this.refLine.asVector().perpendicular().normalize();
					if (this.rightHandRule)
					{
						extensionVector = extensionVector.reverse();
					}
					com.renvonix.geometry.VectorUV gapVector = this.plugin.getListener().getGapVector(extensionVector, com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin.LINE_ANGLE_DIM_DIST);
					this.previewAngleLine.modifyLine(extensionArcEnd, extensionArcEnd.offset(gapVector));
				}
			}
		}
		
		
		/// <summary>
		/// Diameter dimension for a circle: two parallel extension lines and a dimension line
		/// between their ends, one diameter long.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(36)]
		public class CircleDiameterPreviewConsort : com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin.PreviewConsort
		{
			
			private com.renvonix.geometry.LineUV previewDiameter;
			
			private com.renvonix.geometry.LineUV firstExtensionLine;
			
			private com.renvonix.geometry.LineUV secondExtensionLine;
			
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin plugin;
			
			public CircleDiameterPreviewConsort(com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin _outer, com.renvonix.engineering.ui.MeasurementEdit distanceEdit):base(_outer, distanceEdit, com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin.DISTANCE_TYPE)
			{
				this.plugin = _outer;
				if (_outer == null)
					System.GC.KeepAlive(_outer.GetType());
				this.previewDiameter = new com.renvonix.geometry.LineUV();
				this.firstExtensionLine = new com.renvonix.geometry.LineUV();
				this.secondExtensionLine = new com.renvonix.geometry.LineUV();
			}
			
			public override com.renvonix.geometry.PointUV getDimensionLocation()
			{
				return this.previewDiameter.getCentroid();
			}
			
			public override void  getPreviewLines(com.fenvovio.jgl.Sequence previewFigures)
			{
				previewFigures.@add((System.Object) this.firstExtensionLine);
				previewFigures.@add((System.Object) this.secondExtensionLine);
				previewFigures.@add((System.Object) this.previewDiameter);
			}
			
			/// <summary>
			/// The box value is twice the radius, and placement matches the length consort, centred
			/// on the dimension line.
			/// </summary>
			public override void  updateParameterEditBox(bool updateLocation, bool forceFindRightHandRule)
			{
				com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin.CircleDiameterPreviewConsort _dst = this;
				com.renvonix.engineering.ui.MeasurementEdit measurementEdit = (com.renvonix.engineering.ui.MeasurementEdit) this.plugin.getEditBoxesMap().get(CIRCLE_DIAMETER);
				measurementEdit.setValue(2.0 * ((com.renvonix.geometry.CircleUV) this.plugin.getPreviewPrimitiveFigure()).getRadius());
				base.updateEditBoxWidth(measurementEdit);
				_dst.preparePreviewFigures();
				if (updateLocation)
				{
					com.renvonix.geometry.PointXYZ dimLocation3D = this.plugin.getContext().getTransform().transform(this.previewDiameter.getCentroid().asXYZ());
					com.ms.wfc.ui.Point pixelLoc = this.plugin.getListener().getActiveCanvas().worldToScreen(dimLocation3D);
                    measurementEdit.setLocation(pixelLoc.x - measurementEdit.getWidth() / 2, pixelLoc.y - measurementEdit.getHeight() / 2);
					base.updateEditBoxProperties(measurementEdit);
				}
			}
			
			public override void  updateParameterValue()
			{
				// Stores the diameter as twice the current radius, matching the value shown in the
				// box.
				this.parameterValue = new java.lang.Double(2.0 * ((com.renvonix.geometry.CircleUV) this.plugin.getPreviewPrimitiveFigure()).getRadius());
			}
			
			/// <summary>
			/// A radius toward the circle's start reference point sets the direction. Points one
			/// radius either side of the centre, perpendicular to that radius, are a diameter
			/// apart. Each is pushed out by the radius vector plus a gap of 40, so for radius 5 the
			/// dimension line is 10 long and lies beyond the circle.
			/// </summary>
			private void  preparePreviewFigures()
			{
				com.renvonix.geometry.CircleUV previewPrimitive = (com.renvonix.geometry.CircleUV) this.plugin.getPreviewPrimitiveFigure();
				com.renvonix.geometry.PointUV center = previewPrimitive.getCenter();
				com.renvonix.geometry.LineUV radius = new com.renvonix.geometry.LineUV(center, previewPrimitive.getStartReferencePt());
				com.renvonix.geometry.VectorUV radiusVector = radius.asVector();
				com.renvonix.geometry.VectorUV perpendicularVector = radiusVector.perpendicular();
				double diameterLength = radius.getLength();
				com.renvonix.geometry.VectorUV firstOffset = perpendicularVector.normalize().scale(diameterLength);
				com.renvonix.geometry.VectorUV secondOffset = perpendicularVector.reverse().normalize().scale(diameterLength);
				com.renvonix.geometry.VectorUV gapVector = this.plugin.getListener().getGapVector(radiusVector.normalize(), 40.0);
				com.renvonix.geometry.PointUV scaledPoint = center.offset(firstOffset);
				com.renvonix.geometry.PointUV offsetPoint = scaledPoint.offset(radiusVector).offset(gapVector);
				com.renvonix.geometry.PointUV secondScaledPoint = center.offset(secondOffset);
				com.renvonix.geometry.PointUV secondOffsetPoint = secondScaledPoint.offset(radiusVector).offset(gapVector);
				this.firstExtensionLine.modifyLine(scaledPoint, offsetPoint);
				this.secondExtensionLine.modifyLine(secondScaledPoint, secondOffsetPoint);
				this.previewDiameter.modifyLine(this.firstExtensionLine.getEnd(), this.secondExtensionLine.getEnd());
			}
		}
		
		
		/// <summary>
		/// Radius dimension for an arc: one line from the centre through the arc midpoint and past
		/// it, with the box at its outer end.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(36)]
		public class ArcRadiusPreviewConsort : com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin.PreviewConsort
		{
			
			private com.renvonix.geometry.LineUV previewRadius;
			
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin plugin;
			
			public ArcRadiusPreviewConsort(com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin _outer, com.renvonix.engineering.ui.MeasurementEdit distanceEdit):base(_outer, distanceEdit, com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin.DISTANCE_TYPE)
			{
				this.plugin = _outer;
				if (_outer == null)
					System.GC.KeepAlive(_outer.GetType());
				this.previewRadius = new com.renvonix.geometry.LineUV();
			}
			
			public override com.renvonix.geometry.PointUV getDimensionLocation()
			{
				return this.previewRadius.getEnd();
			}
			
			/// <summary>
			/// Nothing is drawn while the plugin reports the figure as invalid.
			/// </summary>
			public override void  getPreviewLines(com.fenvovio.jgl.Sequence previewFigures)
			{
				if (this.plugin.isValidPrimitiveFigure())
				{
					previewFigures.@add((System.Object) this.previewRadius);
				}
			}
			
			public override void  updateParameterEditBox(bool updateLocation, bool forceFindRightHandRule)
			{
				com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin.ArcRadiusPreviewConsort _dst = this;
				com.renvonix.engineering.ui.MeasurementEdit measurementEdit = (com.renvonix.engineering.ui.MeasurementEdit) this.plugin.getEditBoxesMap().get(ARC_RADIUS);
				// The box shows the arc's radius and is resized before the radius line is rebuilt
				// and the box placed at its outer end.
				measurementEdit.setValue(((com.renvonix.geometry.CircularArcUV) this.plugin.getPreviewPrimitiveFigure()).getRadius());
				base.updateEditBoxWidth(measurementEdit);
				_dst.preparePreviewFigures();
				if (updateLocation)
				{
					com.renvonix.geometry.PointXYZ dimLocation3D = this.plugin.getContext().getTransform().transform(this.previewRadius.getEnd().asXYZ());
					com.ms.wfc.ui.Point pixelLoc = this.plugin.getListener().getActiveCanvas().worldToScreen(dimLocation3D);
                    measurementEdit.setLocation(pixelLoc.x - measurementEdit.getWidth() / 2, pixelLoc.y - measurementEdit.getHeight() / 2);
					base.updateEditBoxProperties(measurementEdit);
				}
			}
			
			public override void  updateParameterValue()
			{
				this.parameterValue = new java.lang.Double(((com.renvonix.geometry.CircularArcUV) this.plugin.getPreviewPrimitiveFigure()).getRadius());
			}
			
			/// <summary>
			/// The line starts at the centre and ends at the arc midpoint pushed out along the
			/// radius by a gap of 70, so the text lands outside the arc.
			/// </summary>
			private void  preparePreviewFigures()
			{
				com.renvonix.geometry.CircularArcUV previewPrimitive = (com.renvonix.geometry.CircularArcUV) this.plugin.getPreviewPrimitiveFigure();
				com.renvonix.geometry.PointUV center = previewPrimitive.getCenter();
				com.renvonix.geometry.PointUV end = previewPrimitive.getMidpoint();
				com.renvonix.geometry.LineUV dummyRadius = new com.renvonix.geometry.LineUV(center, end);
				com.renvonix.geometry.VectorUV gapVector = this.plugin.getListener().getGapVector(dummyRadius.asVector().normalize(), 70.0);
				this.previewRadius.modifyLine(center, end.offset(gapVector));
			}
		}
	}
}
