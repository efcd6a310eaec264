/*
 * Handles the block-definition editor's input, activation and sketch-inference logic by routing
 * canvas events to the active BlockDefinitionPlugin once this listener has applied its own guards.
 * onActivate and onDeactivate set up and undo the shared state in paired steps: observers, editing
 * connectors, the active plugin, sub-scenes and the saved selection filter. The mouse handlers
 * check the view orientation and whether a pick list is open before passing control to the plugin.
 * The inference helpers test screen positions against hot spots and a world threshold to offer
 * midpoints, intersections and endpoints, and report their results through the cursor id and the
 * highlight visuals.
 */
using com.renvonix.client;
using com.renvonix.collaboration.ui;
using com.renvonix.constraint;
using com.renvonix.drawing;
using com.renvonix.drawing.client;
using com.renvonix.engineering;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using com.ms.vjsharp.lang;
using com.ms.wfc.ui;
using java.lang;
using java.util;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;
using java.lang.reflect;
using java.io;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.engineering.app
{
	public abstract partial class BlockListener : PropertyAnnotationListener, ISketchListener
	{
		public override void  executeDoubleClickCommand(int currentX, int currentY)
		{
			// In a collaboration, only the baton holder may act on a double click; everyone else
			// returns here with nothing changed.
			if (getContext().isCollaborating() && !getContext().isBatonHolder())
			{
				return ;
			}
			object rollObject = rolloverLocation(currentX, currentY);
			if (rollObject is IBlockDimension)
			{
				// In a drafting context the active view configuration is switched on before the
				// dimension is edited, so the edit applies to that view.
				if (getContext() is DraftingContext)
				{
					IDrawingView drawingView = ((DraftingContext)getContext()).getActiveView();
					if (drawingView != null)
					{
						drawingView.activateViewConfiguration(true);
					}
				}
				updateDimension((IBlockDimension)rollObject, null, true);
			}
			else
			{
				// Anything that is not a dimension, including null, is first selected at the
				// unsnapped cursor point and then passed to the plugin's double-click handling.
				select(rollObject, true, getUnsnappedPoint(currentX, currentY));
				if (activePlugin != null)
				{
					activePlugin.doubleClick(currentX, currentY);
				}
			}
		}
		public override bool executePopupMenuCommand(int currentX, int currentY)
		{
			// Assumes activePlugin is set, which holds between onActivate and onDeactivate. A
			// plugin that asks for the default on a popup escapes instead of showing a menu.
			if (activePlugin.activateDefaultOnPopupMenu())
			{
				activePlugin.onEscape();
			}
			else
			{
				if (isPickListActive())
				{
					removePickList();
				}
				else
				{
					object rollObject = rolloverLocation(currentX, currentY);
					if (rollObject != null)
					{
						// Right-clicking an object outside the current selection selects it first,
						// so the menu works on what is under the cursor. Right-clicking empty
						// space sends a null object to popupObject.
						if (!context.isCurrentlySelected(rollObject))
						{
							select(rollObject, true, getUnsnappedPoint(currentX, currentY));
						}
					}
					context.popupObject(rollObject, new PopupMenu.Context(getActiveCanvas(), new Point(currentX, currentY)));
				}
			}
			return true;
		}
		public override void  executePropertiesCommand(int currentX, int currentY)
		{
		}
		public override void  executeSelectCommand(object @object)
		{
			BlockListener localThis = this;
			// When a pick list is open, a select command accepts it instead of reaching the
			// plugin.
			if (isPickListActive())
			{
				acceptPickList();
			}
			else
			{
				// Selection reaches the plugin only when isValidOrientation passes for the active
				// canvas.
				if (activePlugin != null && localThis.isValidOrientation())
				{
					activePlugin.select(@object);
				}
			}
		}
		public override AdapterSelector getAdapterSelector()
		{
			return selector;
		}
		public virtual double getArrowScaleFactor()
		{
			// Once setArrowScaleFactor has been called, the stored factor is returned; until then
			// the scene builder's dimension arrow scale for the active canvas is returned.
			return overrideArrowScale ? arrowScaleFactor : getSceneBuilderForCanvas(getActiveCanvas()).getDimensionArrowScale();
		}
		public override Sequence getClipperSet()
		{
			return base.getClipperSet();
		}
		public override Cursor getCurrentCursor()
		{
			return (Cursor)LImage.getLocalizedImage(
			getCurrentCursorId() != null ? getCurrentCursorId() : "EDITSKETCH_CURSOR");
		}
		public virtual System.String getCurrentCursorId()
		{
			return currentCursorId;
		}
		public virtual Sequence getDimensionsWithUpdatedFormats(IBlockDefinition definition)
		{
			Sequence dimensions = definition.getDimensions();
			ForwardIterator iterator = dimensions.start();
			// Updates the format of each dimension in place and returns the same sequence it got
			// from the definition, not a copy.
			while (!iterator.atEnd())
			{
				IBlockDimension dimension = (IBlockDimension)iterator.nextElement();
				context.updateDimensionFormat(dimension.getDimension());
			}
			return dimensions;
		}
		public virtual System.String getProfileOptionsKey()
		{
			return IUserProfileKeys.GENERAL_OPTIONS_PROFILE_KEY;
		}
		public override RolloverHelper getRolloverHelper()
		{
			// Rebinds the helper to the last canvas's scene builder on every call, so callers get
			// rollover results for the canvas the pointer last used.
			rolloverHelper.setSceneBuilder(getSceneBuilderForCanvas(getLastCanvas()));
			return rolloverHelper;
		}
		public virtual FrameAdapter getSubScenePreviewFrame()
		{
			return getSubSceneForCanvas(getActiveCanvas()).previewFrame;
		}
		public virtual TransformXYZ getTransform()
		{
			return transform;
		}
		public virtual TransformUV getViewToSheetTransform()
		{
			return TransformUV.IDENTITY_TRANSFORM;
		}
		public override void  onActivate()
		{
			
			this.onActivate(true);
		}
		public virtual void  onActivate(bool clearViewport)
		{
			BlockListener localThis = this;
			// The selection filter is saved before base activation so onDeactivate can put it
			// back.
			previousSelectionFilter = sceneProvider.getSelectionFilter();
			base.onActivate();
			// The context is pushed before session and transform are read, so both come from the
			// context being activated.
			context.pushContextNow();
			session = context.getSession();
			transform = context.getTransform();
			localThis.removePopups();
			localThis.addEditors();
			onActiveCanvasChanged();
			// The arrow scale is taken from the active canvas's scene builder on every activation.
			arrowScaleFactor = localThis.getSceneBuilderForCanvas(localThis.getActiveCanvas()).getDimensionArrowScale();
			if (!isinSilentPluginMode)
			{
				// In silent plugin mode the grid and full redraw are skipped.
				updateAllWithGridChange(clearViewport);
			}
            ClientContext.getSingleton().
                getUserProfile().addObserver(profileObserver);
			// The plugin must be initialized with this listener before it becomes active. The
			// assert checks that initialize connected it; onDeactivate asserts the opposite after
			// terminate.
			defaultPlugin = getInitialPlugin();
			defaultPlugin.initialize(this);
			activePlugin = defaultPlugin;
			ErrorHandling.assert(activePlugin.getListener() != null);
			constraintSymbolFrameBuilder.activate();
			inferenceConsort.activate();
            context.addObserver(contextObserver);
			MeasurementFormat measurementFormat = getContext().getDefaultDistanceFormat();
			// Status-bar distances use the default distance format with two trailing digits of
			// precision.
			measurementFormat.setTrailingPrecision(2);
			statusBarDistanceFormat = new Measurement(0, measurementFormat);
			positionAlerter.addObserver(positionObserver);
			owner.insertDOFTextPanel();
			owner.insertCoordinatesTextPanel();
		}
		public virtual BlockDefinitionPlugin getInitialPlugin()
		{
			return new DefaultPlugin();
		}
		protected override bool handleKeyDown(KeyEvent @event)
		{
			// The active plugin sees key presses first; the base class handles only those the
			// plugin does not consume.
			if (activePlugin != null && activePlugin.processKeyPress(@event))
			{
				return true;
			}
			return base.handleKeyDown(@event);
		}
		public virtual bool isBlockEvent(object @event)
		{
			return @event is IBlockEvent;
		}
		protected override void  onActiveCanvasChanged()
		{
			rolloverHelper.setSceneBuilder(getSceneBuilder());
		}
		public override void  onDeactivate()
		{
			BlockListener localThis = this;
			// Removes the observers in the reverse order of their registration in onActivate, so
			// no callback arrives once the panels and plugin are gone.
			positionAlerter.deleteObserver(positionObserver);
            ClientContext.getSingleton().
                getUserProfile().deleteObserver(profileObserver);
            context.deleteObserver(contextObserver);
			if (owner.isPointPageShowing())
			{
				owner.showPointPage(false);
			}
			owner.removeCoordinatesTextPanel();
			owner.removeDOFTextPanel();
			localThis.restorePopups();
			IEngineeringWorkspaceEditor workspace = owner;
			// A collaborating browser is notified of changes before the plugin is terminated.
			if (workspace is CollaborationBrowser && ((CollaborationBrowser)workspace).getCollaborating())
			{
                ((CollaborationBrowser)workspace).getCollaborationAlerter().noteChanges();
			}
			if (activePlugin != null)
			{
				// Terminating must disconnect the plugin from this listener; the assert checks
				// that, and the field is cleared even if no plugin was active.
				activePlugin.terminate(isinSilentPluginMode);
				ErrorHandling.assert(activePlugin.getListener() == null);
			}
			activePlugin = null;
			localThis.disableGrid();
			// Pending edits are committed before the visuals, canvas text, sub-scenes and frames
			// are torn down.
			context.commit();
			localThis.updateVisuals(null, null);
			localThis.clearCanvasText();
			deactivateSubScenes();
			localThis.unregisterFrames();
			constraintSymbolFrameBuilder.deactivate();
			inferenceConsort.deactivate();
			// Restores the selection filter saved in onActivate and leaves silent mode so the next
			// activation starts clean.
			sceneProvider.setSelectionFilter(previousSelectionFilter);
			isinSilentPluginMode = false;
			base.onDeactivate();
		}
		public override void  onEscape()
		{
			// While a relative point is being picked, Escape only leaves that pick mode and
			// notifies the relative-pick observers. Otherwise it clears the preview, inferences
			// and alignment visuals before the plugin handles the escape.
			if (activePlugin.getCurrentInterestArea() == BlockPrimitivePlugin.PICK_RELATIVE_POINT)
			{
				exitRelativePointPickMode();
				m_vpss_relativePickAlerter.noteChanges(
				BlockPrimitivePlugin.PICK_RELATIVE_POINT);
			}
			else
			{
				clearPreview();
				clearBlockInferences();
				removeAlignmentVisuals();
				getActivePlugin().onEscape();
				update();
			}
		}
		public override void  onSuspend()
		{
			update();
			removeAlignmentVisuals();
			base.onSuspend();
		}
		public virtual void  processSelectionArea(PointUV startPoint, PointUV endPoint, bool checkOnlyForContainment)
		{
			// disjoint is always true, so the flag passed to selectAll is the inverse of
			// isShifting(): true without Shift, false with it.
			bool disjoint = true;
			Sequence sequence = new Array();
			IBlockDefinition definition = session.getDefinition();
			// Display primitives, dimensions, tagged fields, annotations and instances are always
			// tested. Guide primitives, decorator primitives and reference points are tested only
			// when their setting allows it. All matches go into one sequence for a single
			// selectAll.
			checkToSelect(definition.getDisplayPrimitives(), sequence, startPoint, endPoint, checkOnlyForContainment);
			if (displayGuidePrimitives())
			{
				checkToSelect(definition.getGuidePrimitives(), sequence, startPoint, endPoint, checkOnlyForContainment);
			}
			if (canSelectDecoratorPrimitives())
			{
				checkToSelect(definition.getDecoratorPrimitives(), sequence, startPoint, endPoint, checkOnlyForContainment);
			}
			checkToSelect(definition.getDimensions(), sequence, startPoint, endPoint, checkOnlyForContainment);
			checkToSelect(definition.getTaggedFieldDefinitions(), sequence, startPoint, endPoint, checkOnlyForContainment);
			checkToSelect(definition.getAnnotations(), sequence, startPoint, endPoint, checkOnlyForContainment);
			checkToSelect(definition.getInstances(), sequence, startPoint, endPoint, checkOnlyForContainment);
			if (referencePointsInSelectionArea)
			{
				checkToSelect(definition.getReferencePoints(), sequence, startPoint, endPoint, checkOnlyForContainment);
			}
			context.selectAll(sequence, (isShifting() ^ disjoint));
		}
		public virtual void  setArrowScaleFactor(double arrowScaleFactor)
		{
			this.arrowScaleFactor = arrowScaleFactor;
			// Once set, the override stays on, and getArrowScaleFactor keeps returning the stored
			// field instead of the scene builder's scale.
			overrideArrowScale = true;
		}
		public virtual void  setSession(IBlockDefinitionSession newSession)
		{
			// Defaults to a full redraw that clears the viewport.
			setSession(newSession, false);
		}
		public virtual void  setSession(IBlockDefinitionSession newSession, bool suppressUpdateAll)
		{
			setSession(newSession, suppressUpdateAll, true);
		}
		public virtual void  setSession(IBlockDefinitionSession newSession, bool suppressUpdateAll, bool clearViewport)
		{
			session = newSession;
			clearBlockInferences();
			removeAlignmentVisuals();
			updateSegmentFormat();
			// With suppressUpdateAll only the grid and preview are refreshed; otherwise a full
			// update runs. Either way updateGrid runs, and it reassigns session from the context.
			if (suppressUpdateAll)
			{
				updateGrid();
				clearPreview();
			}
			else
			{
				updateAllWithGridChange(clearViewport);
			}
			// After the session changes, the rollover scene builder and the pick and angle-snap
			// thresholds are refreshed.
			onActiveCanvasChanged();
			updatePickThreshold();
			updateAngleSnapThreshold();
		}
		public virtual void  setSilentSelection(object silentSelection)
		{
			this.silentSelection = silentSelection;
		}
		public override void  startDragging(int currentX, int currentY)
		{
			BlockListener localThis = this;
			// The orientation check is made once per drag and stored, so updateDragLocation and
			// stopDragging follow the decision made at drag start even if the view turns during
			// the drag.
			isValidOrientationForDragging = localThis.isValidOrientation();
			if (activePlugin != null && isValidOrientationForDragging)
			{
				activePlugin.startDragging(currentX, currentY);
			}
		}
		public override void  stopDragging(int currentX, int currentY)
		{
			if (activePlugin != null && isValidOrientationForDragging)
			{
				activePlugin.stopDragging(currentX, currentY);
			}
			// A silent plugin lasts for a single drag and is shut down when the drag ends.
			if (isinSilentPluginMode)
			{
				shutdownSilentPlugin();
			}
		}
		public virtual void  updateAllWithGridChange()
		{
			updateAllWithGridChange(true);
		}
		public virtual void  updateAllWithGridChange(bool clearViewport)
		{
			updateGrid();
			clearPreview();
			// The grid is rebuilt and the preview cleared before updateAll, so the redraw uses the
			// new grid.
			updateAll(true, null, clearViewport, false);
		}
		public override void  updateCamera()
		{
			BlockListener localThis = this;
			// Pick and angle-snap thresholds depend on the camera and are recomputed whenever it
			// changes, together with the plugin's millimetres-per-pixel value and the DOF legend.
			updatePickThreshold();
			updateAngleSnapThreshold();
			if (activePlugin != null)
			{
				activePlugin.resetMMPerPixel();
			}
			localThis.updateDOFLegend();
		}
		public override void  updateDragLocation(int currentX, int currentY)
		{
			BlockListener localThis = this;
			// Position observers get the world point on every drag step, even when the plugin
			// ignores the drag because the orientation was invalid.
			positionAlerter.noteChanges(localThis.getPoint(currentX, currentY));
			if (activePlugin != null && isValidOrientationForDragging)
			{
				activePlugin.updateDragLocation(currentX, currentY);
			}
			localThis.useDesiredCursor();
		}
		public virtual void  updateDefinition()
		{
			updateAll();
		}
		public virtual void  updateGrid()
		{
			BlockListener localThis = this;
			// Reloads session and transform from the context before each sub-scene rebuilds its
			// grid.
			session = context.getSession();
			transform = context.getTransform();
			localThis.processAllSubScenes(new UpdateGridFunction(this));
		}
		public override void  updateMoveLocation(int currentX, int currentY)
		{
			BlockListener localThis = this;
			removeAlignmentVisuals();
			if (activePlugin != null)
			{
				// The plugin's default cursor id is set before its move handler runs, so the
				// handler can replace it; useDesiredCursor then applies whichever id is left.
				setDesiredCursorId(activePlugin.getDefaultCursorID());
				activePlugin.updateMoveLocation(currentX, currentY);
			}
			localThis.useDesiredCursor();
			positionAlerter.noteChanges(localThis.getPoint(currentX, currentY));
		}
		public virtual void  updateSelectionRestriction(bool restrictPick)
		{
		}
		private void  adaptObjects(Container objects)
		{
			Applying.forEach(objects, new AdaptObjectFunction(this));
		}
		private void  adaptObjects(Sequence sequence1, Sequence sequence2)
		{
			Applying.forEach(sequence1, new ForceAdapterFunction(this));
		}
		private void  addEditors()
		{
			// Maps each editable element type to its own editing connector in the context.
			context.registerEditingConnector(java.lang.Class.FromType(typeof(IBlockDimension)), new EditDimensionConnector(this));
			context.registerEditingConnector(java.lang.Class.FromType(typeof(ITaggedFieldDefinition)), new BlockRouteConnector(this));
			context.registerEditingConnector(java.lang.Class.FromType(typeof(IBlockInstance)), new EditBlockInstanceConnector(this));
			context.registerEditingConnector(java.lang.Class.FromType(typeof(ITextPrimitive)), new EditTextConnector(this));
			context.registerEditingConnector(java.lang.Class.FromType(typeof(IBlockPatternPrimitive)), new SecondBlockRouteConnector(this));
		}
		private bool areReferencePointsWellDefined(IBlockPrimitive primitive)
		{
			Sequence figures = primitive.getReferenceFigures();
			ForwardIterator iterator = figures.start();
			while (!iterator.atEnd())
			{
				IReferenceFigureUV figure = (IReferenceFigureUV)iterator.nextElement();
				// Only reference points count. Any one with a nonzero DOF status makes the result
				// false; a primitive with no reference figures gives true.
				if (figure is IReferencePointUV && figure.getDOFStatus() != 0)
				{
					return false;
				}
			}
			return true;
		}
		private void  clearCanvasText()
		{
			processAllCanvases(new ClearCursorTextFunction(this));
		}
		private IReferencePointUV createIntersectionPoint(IBlockPrimitive pickedObject1, IBlockPrimitive pickedObject2, int screenX, int screenY, bool leaveConstrained)
		{
			BlockListener localThis = this;
			IReferencePointUV @ref = null;
			PointUV nearPoint = localThis.getPoint(screenX, screenY);
			// A change transaction is opened only when the new point stays constrained, and it is
			// closed or cancelled below depending on whether a point is kept.
			if (leaveConstrained)
			{
                session.openChangeTransaction();
			}
			@ref = session.newCoincidentPoint(pickedObject1.getPrimaryReferenceFigure(), pickedObject2.getPrimaryReferenceFigure(), nearPoint, leaveConstrained);
			if (@ref != null)
			{
				PointUV intersection = @ref.getPoint();
				VectorUV distVector = new VectorUV(nearPoint, intersection);
				// Compares squared lengths, so no square root is needed. With worldThreshold 0.5,
				// an intersection 0.4 away gives 0.16 <= 0.25 and is kept; 0.6 away gives 0.36 and
				// is dropped.
				if (distVector.getLengthSquared() <= worldThreshold * worldThreshold)
				{
					localThis.setInferenceHotSpot(@ref.getPoint());
					setDesiredCursorId("INTERSECTION_CURSOR");
				}
				else
				{
					@ref = null;
				}
			}
			if (leaveConstrained)
			{
				if (@ref == null)
				{
                    session.cancelChangeTransaction();
				}
				else
				{
                    session.closeChangeTransaction();
				}
			}
			return @ref;
		}
		private IReferencePointUV createMidpoint(IBlockPrimitive pickedObject, int screenX, int screenY, bool leaveConstrained)
		{
			BlockListener localThis = this;
			PointUV midpointPoint = pickedObject.getFigure().getMidpoint();
			// The hot spot is placed at the midpoint before the hit test because isHit works on
			// inferenceHotSpot. On a miss it is cleared again and no midpoint is created.
			localThis.setInferenceHotSpot(midpointPoint);
			IReferencePointUV @ref;
			if (inferenceHotSpot.isHit(screenX, screenY))
			{
				setDesiredCursorId("MIDPOINT_CURSOR");
				@ref = session.newMidpoint(pickedObject, leaveConstrained);
			}
			else
			{
				clearInferenceHotSpot();
				@ref = null;
			}
			return @ref;
		}
		private int detectValidCoincidenceOnPrimitives(Sequence primitives, int screenX, int screenY, Sequence hitPrimitives)
		{
			// With one primitive that is not a spline: 1024 if the cursor hits its midpoint,
			// otherwise 16, and the primitive is added to hitPrimitives. A spline returns 0 and
			// adds nothing.
			if (primitives.size() == 1)
			{
				IBlockPrimitive primitive = (IBlockPrimitive)primitives.front();
				int coincidenceOption = 0;
				if (!(primitive.getFigure() is SplineUV))
				{
					if (primitive.getFigure().hasMidpoint())
					{
						PointUV midpointPoint = primitive.getFigure().getMidpoint();
						HotSpotUV midpoint = newHotSpotUV(null, midpointPoint);
						if (midpoint.isHit(screenX, screenY))
						{
							coincidenceOption = 1024;
						}
						// The midpoint hot spot exists only for this test and is removed right
						// after it.
						midpoint.remove();
					}
					if (coincidenceOption == 0)
					{
						coincidenceOption = 16;
					}
					if (hitPrimitives != null)
					{
						hitPrimitives.add(primitive);
					}
				}
				return coincidenceOption;
			}
			else
			{
				// With two or more primitives, only the first two are recorded and 2048 is
				// returned. An empty sequence returns 0.
				if (primitives.size() > 1)
				{
					IBlockPrimitive primitive1 = (IBlockPrimitive)
						primitives.at(0);
					IBlockPrimitive primitive2 = (IBlockPrimitive)
						primitives.at(1);
					if (hitPrimitives != null)
					{
						hitPrimitives.add(primitive1);
						hitPrimitives.add(primitive2);
					}
					return 2048;
				}
				else
				{
					return 0;
				}
			}
		}
		private int getDimensionPriority()
		{
			// Returns 1 while the quick-dimension plugin is active, otherwise 67108864.
			return (getActivePlugin() is QuickDimensionPlugin) ? 1 : 67108864;
		}
		private System.String getDOFText()
		{
			System.String dofText = StringImpl.createString();
			int dofStatus = getSession().getGeometryStatus();
			// Geometry status 0 gives the "FULLY_DEFINED" text and 5 gives "UNDER_DEFINED". Any
			// other status returns the string made by StringImpl.createString().
			if (dofStatus == 0)
			{
				dofText = LString.getLocalizedString("FULLY_DEFINED");
			}
			else
			{
				if (dofStatus == 5)
				{
					dofText = LString.getLocalizedString("UNDER_DEFINED");
				}
			}
			return dofText;
		}
		private PointUV getProjectedPoint(int screenX, int screenY, IBlockPrimitive coincidencePrimitive, Sequence highlightPoints)
		{
			PointUV originalPoint = getPoint(screenX, screenY);
			// hintLines is cleared before the plugin adds to it, so only this call's hints are
			// drawn. With no plugin the raw world point is returned.
			hintLines.clear();
			if (activePlugin != null)
			{
				originalPoint = activePlugin.inferRelations(originalPoint, worldThreshold, coincidencePrimitive, hintLines);
			}
			updateVisuals(hintLines, highlightPoints);
			return originalPoint;
		}
		private FigureUV getScreenHelper(FigureUV sourceFigure)
		{
			GeometryCanvas currentCanvas = getActiveCanvas();
			TransformXYZ curTransform = context.getTransform();
			FigureUV lineScreenHelper;
			// Lines and circular arcs are mapped through the context transform and then the canvas
			// worldToScreen, keeping only x and y. An arc keeps its handedness. Any other figure
			// gives null.
			if (sourceFigure is LineUV)
			{
				LineUV screenLine = (LineUV)sourceFigure;
				Point tmpPoint = currentCanvas.worldToScreen(curTransform.transform(screenLine.getStart().asXYZ()));
				PointUV startScreenPoint = new PointUV(tmpPoint.x, tmpPoint.y);
				tmpPoint = currentCanvas.worldToScreen(curTransform.transform(screenLine.getEnd().asXYZ()));
				PointUV endScreenPoint = new PointUV(tmpPoint.x, tmpPoint.y);
				lineScreenHelper = new LineUV(startScreenPoint, endScreenPoint);
			}
			else
			{
				if (sourceFigure is CircularArcUV)
				{
					CircularArcUV screenCircularArc = (CircularArcUV)sourceFigure;
					//  convert world coords to screen coordinates
					Point tmpPoint = currentCanvas.worldToScreen(curTransform.transform(screenCircularArc.getCenter().asXYZ()));
					PointUV centerPoint = new PointUV(tmpPoint.x, tmpPoint.y);
					tmpPoint = currentCanvas.worldToScreen(curTransform.transform(screenCircularArc.getStart().asXYZ()));
					PointUV startScreenPoint = new PointUV(tmpPoint.x, tmpPoint.y);
					tmpPoint = currentCanvas.worldToScreen(curTransform.transform(screenCircularArc.getEnd().asXYZ()));
					PointUV endScreenPoint = new PointUV(tmpPoint.x, tmpPoint.y);
					lineScreenHelper = new CircularArcUV(centerPoint, startScreenPoint, endScreenPoint, screenCircularArc.isRightHandRule());
				}
				else
				{
					lineScreenHelper = null;
				}
			}
			return lineScreenHelper;
		}
		public virtual BlockListener.BlockSubScene getSubSceneForCanvas(GeometryCanvas canvas)
		{
			BlockListener.BlockSubScene scene = (BlockListener.BlockSubScene)
				blockSubSceneMap.get(canvas);
			// Sub-scenes are created on first request for each canvas, cached in blockSubSceneMap,
			// and activated once at creation.
			if (scene == null)
			{
				scene = new BlockListener.BlockSubScene(this, canvas, getSceneBuilderForCanvas(canvas));
				blockSubSceneMap.add(canvas, scene);
				scene.activate();
			}
			return scene;
		}
		private void  highlightEndPoints(object rolloverObject, int currentX, int currentY)
		{
			BlockListener localThis = this;
			localThis.setSubstitute(rolloverObject, currentX, currentY);
			// Earlier highlights are cleared first. Objects that are not block primitives get only
			// the substitute update.
			updateVisuals(null);
			if (!(rolloverObject is IBlockPrimitive))
			{
				return ;
			}
			// Endpoints are highlighted here only when reference nodes are hidden or the primitive
			// has no primary reference figure. A substitute point wins over the endpoints and also
			// sets the cursor from a reference point made at it.
			if (!showReferenceNodes() || ((IBlockPrimitive)rolloverObject).getPrimaryReferenceFigure() == null)
			{
				Sequence highlightPoints = new Array();
				if (substitutePoint != null)
				{
					highlightPoints.add(substitutePoint.asXYZ());
					getRolloverHelper().resetRollover();
					IReferencePointUV @ref = getContext().getSession().newReferencePoint(substitutePoint);
					Cursor cursor = getRolloverHelper().implementGetCursor(@ref);
					localThis.getActiveCanvas().setCursor(cursor);
				}
				else
				{
					FigureUV figure = ((IBlockPrimitive)rolloverObject).getFigure();
					PointUV startPoint = figure.getStart();
					PointUV endPoint = figure.getEnd();
					if (startPoint != null)
					{
						highlightPoints.add(startPoint.asXYZ());
					}
					if (endPoint != null)
					{
						highlightPoints.add(endPoint.asXYZ());
					}
				}
				updateVisuals(highlightPoints);
			}
		}
		private bool isValidOrientation()
		{
			GeometryCanvas currentCanvas = getActiveCanvas();
			VectorXYZ normal = getContext().getDisplayPlane().normal;
			// Takes the angle between the display-plane normal and row m20..m22 of the inverted
			// scene transform, minus 90 degrees. An angle of 95 degrees gives 5 and fails the
			// check; 100 degrees gives 10 and passes.
			TransformXYZ displayTransform = currentCanvas.getSceneTransform().invert();
			AngleUV angle = normal.findAngle(
				new VectorXYZ(displayTransform.m20, displayTransform.m21, displayTransform.m22)).subtract(
				AngleUV.HALF_PI);
			return (java.lang.Math.abs(angle.getDegrees()) > 7) ? true : false;
		}
		private void  processAllSubScenes(BlockListener.IBlockSubSceneFunction function)
		{
			processAllCanvases(new SubSceneCanvasFunction(this, function));
		}
		private void  registerCursorSponsors()
		{
			// Sponsors are registered in this order. The last two are built anew on each call
			// rather than taken from fields.
			rolloverHelper.registerCursorSponsor(centerLineCursorSponsor);
			rolloverHelper.registerCursorSponsor(circleSponsor);
			rolloverHelper.registerCursorSponsor(circularArcSponsor);
			rolloverHelper.registerCursorSponsor(circularPatternSponsor);
			rolloverHelper.registerCursorSponsor(compositeSponsor);
			rolloverHelper.registerCursorSponsor(textFigureSponsor);
			rolloverHelper.registerCursorSponsor(dimensionSponsor);
			rolloverHelper.registerCursorSponsor(instanceSponsor);
			rolloverHelper.registerCursorSponsor(ellipseSponsor);
			rolloverHelper.registerCursorSponsor(ellipticalArcSponsor);
			rolloverHelper.registerCursorSponsor(hotSpotSponsor);
			rolloverHelper.registerCursorSponsor(lineSponsor);
			rolloverHelper.registerCursorSponsor(pointSponsor);
			rolloverHelper.registerCursorSponsor(referencePointSponsor);
			rolloverHelper.registerCursorSponsor(splineSponsor);
			rolloverHelper.registerCursorSponsor(bsplineSponsor);
			rolloverHelper.registerCursorSponsor(taggedFieldDefinitionCursorSponsor);
			rolloverHelper.registerCursorSponsor(annotationCursorSponsor);
			rolloverHelper.registerCursorSponsor(new ConstraintSymbolCursorSponsor(this, java.lang.Class.FromType(typeof(ConstraintSymbol))));
			rolloverHelper.registerCursorSponsor(new BlockComponentCursorSponsor(this, java.lang.Class.FromType(typeof(IPrimitive))));
		}
	}
}
