/*
 * Handles the part of BlockListener that picks the active sketch plugin and keeps the canvases'
 * scene matched to the block definition. setPlugin and setSilentPlugin give control to a plugin.
 * They then reset hints, inferences, alignment overlays and the pick and angle-snap thresholds,
 * which are world distances measured between screen points through getPoint. Change events go from
 * update into updateAll, which reads the observation notes and picks one of three paths: no
 * rebuild, a hot-spot and colour refresh, or a full re-adaptation of the definition's primitives
 * into every sub-scene. The shared fields activePlugin, suspendUpdates and isinSilentPluginMode
 * gate that rebuild, while the preview, selection and hint methods draw short-lived frames and
 * overlays on the active or last canvas.
 */
namespace com.renvonix.engineering.app
{
	public abstract partial class BlockListener : PropertyAnnotationListener, com.renvonix.engineering.ui.ISketchListener
	{
		public virtual bool getSuspendUpdates()
		{
			return suspendUpdates;
		}
		/// <summary>
		/// Returns the grid point under the screen position without snapping, whatever the Ctrl and
		/// grid-snap state; updatePickThreshold uses it when asked for raw distances.
		/// </summary>
		public virtual com.renvonix.geometry.PointUV getUnsnappedPoint(int u, int v)
		{
			return getSceneBuilderForCanvas(getLastCanvas()).getUnsnappedGridPoint(u, v);
		}
		/// <summary>
		/// As in getReferencePoint, the grid point is taken when Ctrl differs from the grid snap
		/// setting, otherwise the point under the cursor.
		/// </summary>
		public virtual com.renvonix.geometry.PointUV getPoint(int u, int v)
		{
			com.renvonix.engineering.ui.SceneBuilder sceneBuilder = getSceneBuilderForCanvas(getLastCanvas());
			// The XOR picks the snapped point when exactly one of Ctrl and grid snap is on. For
			// example, with grid snap on and Ctrl held, true ^ true is false, so the raw point is
			// returned.
			return (isControlling() ^ sceneBuilder.snapToGrid()) ? sceneBuilder.getSnappedGridPoint(u, v) : sceneBuilder.getUnsnappedGridPoint(u, v);
		}
		/// <summary>
		/// Resolves a reference point at the grid position nearest the cursor: an existing point
		/// found at that spot is reused (or a coincident one is made when createNew is true), and
		/// otherwise a new point is created at the grid position.
		/// </summary>
		public virtual com.renvonix.constraint.IReferencePointUV getGridReferencePoint(int screenX, int screenY, bool createNew)
		{
			com.renvonix.constraint.IReferencePointUV foundRefPt = null;
			com.renvonix.ui.directX.GeometryCanvas canvas = getActiveCanvas();
			// The hit test is done at the screen position of the snapped grid point, not at the
			// raw cursor. This way a reference point sitting on the grid node is found even if the
			// cursor is a few pixels away.
			com.renvonix.geometry.PointUV gridPoint = getSceneBuilderForCanvas(canvas).getSnappedGridPoint(screenX, screenY);
			// Grid coordinates are mapped to world XYZ through the context transform, then to
			// canvas pixels, so the hit test works in the same space as findObjectsAtLocation.
			com.ms.wfc.ui.Point canvasPt = canvas.worldToScreen(context.getTransform().transform(gridPoint.asXYZ()));
			com.fenvovio.jgl.Container objectContainer = findObjectsAtLocation(canvasPt.x, canvasPt.y);
			if (!objectContainer.isEmpty())
			{
				foundRefPt = findFirstReferencePoint(objectContainer);
			}
			com.renvonix.constraint.IReferencePointUV referencePoint;
			if (foundRefPt != null)
			{
				if (createNew)
				{
					referencePoint = getCoincidentReferencePoint(foundRefPt);
				}
				else
				{
					referencePoint = foundRefPt;
				}
			}
			else
			{
				// If nothing was hit, or the hits held no reference point, the session makes a
				// fresh point at the snapped grid position.
				referencePoint = session.newReferencePoint(gridPoint);
			}
			return referencePoint;
		}
		public virtual double getUnitConversionFactorFromListener()
		{
			return unitConversionFactorInListener;
		}
		public virtual bool getIncludeReferencePointsInSelectionArea()
		{
			return referencePointsInSelectionArea;
		}
		public virtual void  includeReferencePointsInSelectionArea(bool include)
		{
			referencePointsInSelectionArea = include;
		}
		/// <summary>
		/// Reports every plugin as available; the pluginClass argument is not consulted.
		/// </summary>
		public virtual bool isPluginAvailable(java.lang.Class pluginClass)
		{
			bool result = true;
			
			return result;
		}
		public virtual bool isInSilentMode()
		{
			return isinSilentPluginMode;
		}
		/// <summary>
		/// Returns false only while an AnnotationPlugin is active. updateAll returns early in that
		/// case, so the scene is not rebuilt while annotating.
		/// </summary>
		public virtual bool isSketching()
		{
			return !(activePlugin is AnnotationPlugin);
		}
		public virtual com.renvonix.ui.directX.HotSpotUV  newHotSpotUV(object source, com.renvonix.geometry.PointUV hotSpotPoint)
		{
			com.renvonix.ui.directX.HotSpotUV hotSpot = new com.renvonix.ui.directX.HotSpotUV(getActiveCanvas(), source, hotSpotPoint, 536870912, context.getDisplayPlane(), getCorrectivePlaneTransform());
			// The hot spot is drawn in the light preview colour instead of the scheme's normal
			// hot-spot colour.
			hotSpot.setColor(PREVIEW_COLOR_LIGHT);
			return hotSpot;
		}
		public virtual void  onStartChangingView()
		{
			// Alignment overlays are computed in screen space, so they are dropped as soon as the
			// view starts to move.
			removeAlignmentVisuals();
		}
		public virtual void  onStopChangingView()
		{
		}
		/// <summary>
		/// Removes every overlay added by updateVisuals(hints, highlightPoints) from its canvas,
		/// then empties the tracking collection. The next call therefore has nothing left to
		/// remove.
		/// </summary>
		public virtual void  removeAlignmentVisuals()
		{
			java.util.Enumeration overlays = figureOverlayAdapters.elements();
			while (overlays.hasMoreElements())
			{
				((com.renvonix.ui.directX.FigureOverlayAdapter) overlays.nextElement()).remove();
			}
            figureOverlayAdapters.clear();
		}
		public virtual void  removeHintLines()
		{
            hintLines.clear();
		}
		public virtual void  registerFrame(com.renvonix.ui.directX.FrameAdapter frame)
		{
			// A null frame is ignored, so frameSet never holds null entries.
			if (frame != null)
			{
				frameSet.add(frame);
			}
		}
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public  object rolloverLocation(int currentX, int currentY)
		{
			BlockListener that = this;
			// The helper records the rollover in the context; it has to run first so that
			// getRollover returns the entity under the current cursor and not the previous one.
			getRolloverHelper().rolloverLocation(currentX, currentY);
			object entity = context.getRollover();
			that.highlightEndPoints(entity, currentX, currentY);
			return entity;
		}
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public  void  rolloverObject(object @object)
		{
			getRolloverHelper().rolloverObject(@object);
		}
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public  void  select(object selectedObject, bool clearFirst)
		{
			// Convenience overload that lets the three-argument version derive the helper point
			// from the selected object.
			select(selectedObject, clearFirst, null);
		}
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public  void  select(object selectedObject, bool clearFirst, com.renvonix.geometry.PointUV helperPoint)
		{
			// Clears any point hints first so that highlights from an earlier rollover don't stay
			// on screen after the selection.
			updateVisuals(null);
			// A primitive with no primary reference figure gets its adjacent ends joined before it
			// is selected; only reference nodes are updated here.
			connectDisjointObject(selectedObject, true);
			// While a substitute point is set, the selected primitive is swapped for its reference
			// point at that position, if it has one. The constraint hot spots are then redrawn for
			// just that single object.
			if (substitutePoint != null)
			{
				com.renvonix.constraint.IReferencePointUV pt = ((IBlockPrimitive)selectedObject).getReferencePoint(substitutePoint);
				if (pt != null)
				{
					selectedObject = pt;
				}
				updateConstraintHotSpots(new com.fenvovio.jgl.Array(1, selectedObject));
			}
			// If no helper point is given, the selected object decides it: a reference point
			// supplies its own point, and a primitive whose figure is a NodeUV supplies its node
			// holder's point. Anything else passes null to the context.
			com.renvonix.geometry.PointUV hp = helperPoint;
			if (hp == null)
			{
				if (selectedObject is com.renvonix.constraint.IReferencePointUV)
				{
					hp = ((com.renvonix.constraint.IReferencePointUV) selectedObject).getPoint();
				}
				else if (selectedObject is IBlockPrimitive)
				{
					com.renvonix.geometry.FigureUV fig = ((IBlockPrimitive)selectedObject).getFigure();
					if (fig is com.renvonix.geometry.NodeUV)
					{
						hp = ((com.renvonix.geometry.NodeUV)fig).getNodeHolder().getPoint();
					}
				}
			}
			context.select(selectedObject, hp, clearFirst);
		}
		public virtual void  setDefaultPlugin()
		{
			// In silent mode, going back to the default plugin means shutting the silent session
			// down; the active plugin is not replaced.
			if (isinSilentPluginMode)
			{
				shutdownSilentPlugin();
			}
			else
			{
				setPlugin(defaultPlugin);
			}
		}
		public virtual void  setDesiredCursorId(string desiredCursorId)
		{
			this.desiredCursorId = desiredCursorId;
		}
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public  void  setDimensionPreview(DimensionUV dimension)
		{
			setDimensionPreview(dimension, true, true);
		}
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public  void  setDimensionPreview(DimensionUV dimension, bool createBitmap, bool isForPreview)
		{
			BlockListener that = this;
			that.processAllSubScenes(new DimensionPreviewFunction(this, dimension, isForPreview, createBitmap));
		}
		/// <summary>
		/// Installs a plugin for a silent session. Unlike setPlugin, it leaves the current plugin
		/// running without terminating it, and it sets neither multi-select nor the selection
		/// filter. It hands the given selection to the plugin and records it in silentSelection.
		/// </summary>
		public virtual void  setSilentPlugin(BlockDefinitionPlugin activePlugin, object selection, bool wasDragging)
		{
			activate();
			this.activePlugin = activePlugin;
			if (this.activePlugin != null)
			{
				updateSelectionRestriction(activePlugin.getRestrictPick());
				activePlugin.initialize(this);
				setActionTextResourceIDOverride(null);
				// initialize(this) must have attached this listener to the plugin; postInitialize
				// runs only after the cursor and mode alerts are set up.
				com.renvonix.utils.ErrorHandling.assert(activePlugin.getListener() != null);
				modeAlerter.noteChanges(activePlugin);
				setDesiredCursorId(activePlugin.getDefaultCursorID());
				activePlugin.postInitialize();
			}
			m_vpss_relativePickAlerter.noteChanges(com.renvonix.engineering.app.BlockPrimitivePlugin.PICK_RELATIVE_POINT);
			initHints();
			clearBlockInferences();
			removeAlignmentVisuals();
			updatePickThreshold();
			updateAngleSnapThreshold();
			activePlugin.select(selection);
			silentSelection = selection;
			// The silent flag is set last, after the plugin has processed the selection;
			// setDefaultPlugin and updateDimension read it to decide whether to shut down.
			isinSilentPluginMode = true;
		}
		public virtual void  setPlugin(com.renvonix.engineering.ui.ISketchPlugin activePlugin)
		{
			// Only BlockDefinitionPlugin instances are switched to; any other ISketchPlugin leaves
			// the current plugin in place.
			if (activePlugin is BlockDefinitionPlugin)
			{
				setPlugin((BlockDefinitionPlugin) activePlugin);
			}
		}
		/// <summary>
		/// Switches the active plugin: terminates the old one, initializes the new one, then resets
		/// hints, inferences, overlays and thresholds. Passing null just terminates the current
		/// plugin.
		/// </summary>
		public virtual void  setPlugin(BlockDefinitionPlugin activePlugin)
		{
			activate();
			// The suspension state is captured before terminating the old plugin, because
			// termination forces suspendUpdates to false.
			bool wasSuspended = suspendUpdates;
			object oldPlugin = this.activePlugin;
			if (this.activePlugin != null)
			{
				this.activePlugin.terminate();
				// After terminate the old plugin must have detached from this listener; the field
				// is cleared before the canvases are invalidated so that redraws see no active
				// plugin.
				com.renvonix.utils.ErrorHandling.assert(this.activePlugin.getListener() == null);
				this.activePlugin = null;
				invalidateAllCanvases();
				suspendUpdates = false;
			}
			this.activePlugin = activePlugin;
			if (this.activePlugin != null)
			{
				setMultiSelecting(activePlugin.getMultiSelect());
				updateSelectionRestriction(activePlugin.getRestrictPick());
				activePlugin.initialize(this);
				sceneProvider.setSelectionFilter(activePlugin.getSelectionFilter());
				com.renvonix.utils.ErrorHandling.assert(activePlugin.getListener() != null);
				modeAlerter.noteChanges(activePlugin);
				setDesiredCursorId(activePlugin.getDefaultCursorID());
				if (activePlugin is AnnotationPlugin)
				{
					disableZoom();
				}
				// Entering or leaving QuickDimensionPlugin redraws all dimensions. The scale used
				// is the stored arrowScaleFactor when overrideArrowScale is set, and otherwise the
				// active scene builder's arrow scale.
				if (activePlugin is QuickDimensionPlugin || oldPlugin is QuickDimensionPlugin)
				{
					double cache = overrideArrowScale?arrowScaleFactor:getSceneBuilderForCanvas(getActiveCanvas()).getDimensionArrowScale();
					updateAllDimensions(cache);
				}
				activePlugin.postInitialize();
			}
			m_vpss_relativePickAlerter.noteChanges(com.renvonix.engineering.app.BlockPrimitivePlugin.PICK_RELATIVE_POINT);
			initHints();
			if (this.activePlugin != null)
			{
				activePlugin.initHints();
				// Any plugin other than DefaultPlugin always runs with updates enabled. For
				// DefaultPlugin the definition is refreshed only if the suspension state changed
				// during the switch. Example: suspended beforehand with an old plugin present
				// gives wasSuspended true, termination sets the field to false, the states differ,
				// and updateDefinition runs.
				if (!(this.activePlugin is DefaultPlugin))
				{
					suspendUpdates = false;
				}
				else if (wasSuspended != suspendUpdates)
				{
					updateDefinition();
				}
			}
			// The point page is closed whenever control returns to the default plugin.
			if (this.activePlugin is DefaultPlugin && showingPointPage())
			{
				showPointPage(false);
			}
			clearBlockInferences();
			removeAlignmentVisuals();
			// Thresholds are recomputed after the switch because the new plugin can change how
			// getPoint snaps.
			updatePickThreshold();
			updateAngleSnapThreshold();
		}
		public virtual bool getMultiselectFalg()
		{
			// Reports false when no plugin is active.
			return activePlugin != null ? activePlugin.getMultiSelect() : false;
		}
		public virtual void  setSelectedPoint(com.renvonix.geometry.PointUV selectedPoint)
		{
			// With no active plugin the point is dropped; otherwise it also becomes the last point
			// and every canvas is repainted.
			if (activePlugin != null)
			{
				activePlugin.setSelectedPoint(selectedPoint);
				BlockListener that = this;
				setLastPoint(selectedPoint);
				invalidateAllCanvases();
			}
		}
		public virtual void  setSelectedVector(com.renvonix.geometry.VectorUV selectedVector)
		{
			if (activePlugin != null)
			{
				activePlugin.setSelectedVector(selectedVector);
				invalidateAllCanvases();
			}
		}
		public virtual void  setSelectionFilter(int filter)
		{
			sceneProvider.setSelectionFilter(filter);
		}
		public virtual void  setSilentMode(bool silentMode)
		{
			isinSilentPluginMode = silentMode;
		}
		/// <summary>
		/// Setting this to true makes updateAll return without rebuilding until it is cleared
		/// again, either here or by setPlugin.
		/// </summary>
		public virtual void  setSuspendUpdates(bool suspendUpdates)
		{
			this.suspendUpdates = suspendUpdates;
		}
		public virtual void  showPointPage(bool showPage)
		{
			owner.showPointPage(showPage);
		}
		public virtual bool showingPointPage()
		{
			return owner.isPointPageShowing();
		}
		public virtual void  shutdownSilentPlugin()
		{
			// Leaving silent mode is done by deactivating this listener.
			deactivate();
		}
		public virtual void  previewSelectedPoint(com.renvonix.geometry.PointUV selectedPoint)
		{
			// Preview methods only forward to the plugin and repaint; unlike setSelectedPoint they
			// do not change the last point.
			if (activePlugin != null)
			{
				activePlugin.previewSelectedPoint(selectedPoint);
				invalidateAllCanvases();
			}
		}
		public virtual void  previewSelectedVector(com.renvonix.geometry.VectorUV selectedVector)
		{
			if (activePlugin != null)
			{
				activePlugin.previewSelectedVector(selectedVector);
				invalidateAllCanvases();
			}
		}
		public virtual void  update()
		{
			update(null);
		}
		public virtual void  update(object @event)
		{
			update(true, @event, true, false);
		}
		/// <summary>
		/// Canvas text is always cleared, but the scene is rebuilt only while a plugin is active;
		/// the inference consort is re-initialized either way.
		/// </summary>
		public virtual void  update(bool notifyListeners, object @event, bool clearViewport, bool entityAdded)
		{
			BlockListener that = this;
			that.clearCanvasText();
			if (activePlugin != null)
			{
				updateAll(notifyListeners, @event, clearViewport, entityAdded);
			}
			if (inferenceConsort != null)
			{
				inferenceConsort.reInitialize();
			}
		}
		public virtual void  updateAll()
		{
			updateAll(true, null, true, false);
		}
		public virtual void  updateAll(bool notifyListeners)
		{
			updateAll(notifyListeners, null, true, false);
		}
		/// <summary>
		/// Always allows rotating the view about the picked point.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override bool rotateViewAroundPickedPoint()
		{
			bool result = true;
			
			return result;
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void  updateAll(object @event)
		{
			// Selection events never cause a rebuild, because selection changes don't alter the
			// definition's geometry.
			if (!(@event is com.renvonix.utils.Selection))
			{
				updateAll(true, @event, true, false);
			}
		}
		/// <summary>
		/// Rebuilds the scene from the block definition. Calls are serialized on this instance. The
		/// method returns without work when there is no definition, the event is a Selection, an
		/// annotation plugin is active, or updates are suspended.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void  updateAll(bool notifyListeners, object @event, bool clearViewport, bool entityAdded)
		{
			BlockListener that = this;
			IBlockDefinition definition = context.getDefinition();
			if (definition == null || @event is com.renvonix.utils.Selection || !isSketching() || suspendUpdates)
			{
				return ;
			}
			try
			{
				bool updateConstraints = false;
				// Rendering stays suspended for the whole rebuild. Every exit path below resumes
				// it, including the exception path.
				that.getActiveCanvas().suspendRender();
				that.getActiveCanvas().executeDeferedComCalls();
				// The notes of an observation summary decide how much work is needed. Type 0
				// always forces a full rebuild. Type 1 depends on its adjective: a TRANSFORM on a
				// dimension is ignored, UPDATE_REFERENCE_NODES asks only for a constraint refresh,
				// and anything else forces a full rebuild. Type 2 removes the constraint hot spots
				// and forces a full rebuild, and type 3 is ignored.
				if (@event is com.renvonix.utils.ObservationSummary)
				{
					java.util.Enumeration csn = ((com.renvonix.utils.ObservationSummary) @event).getNotes().start();
					bool needsFullUpdate = false;
					while (csn.hasMoreElements())
					{
						com.renvonix.utils.ObservationNote note = (com.renvonix.utils.ObservationNote) csn.nextElement();
						switch (note.type)
						{
							
							case 0:
								needsFullUpdate = true;
								break;
							
							case 1:
								if (note.getObject() is IBlockDimension && note.adjective.Equals(IEngineeringSession.TRANSFORM))
								{
								}
								else if (note.adjective.Equals(IBlockDefinitionSession.UPDATE_REFERENCE_NODES))
								{
									updateConstraints = true;
								}
								else
								{
									needsFullUpdate = true;
								}
								break;
							
							case 2:
								removeConstraintHotSpots();
								needsFullUpdate = true;
								break;
							
							case 3:
								break;
						}
					}
					// A constraint refresh wins over a full rebuild: with notes of type 1
					// UPDATE_REFERENCE_NODES and type 0 together, only the colours and hot spots
					// are refreshed.
					if (updateConstraints)
					{
						that.updateAllSubScenesColors();
						updateConstraintHotSpots();
						that.getActiveCanvas().resumeRender();
						return ;
					}
					else if (!needsFullUpdate || entityAdded)
					{
						if (getSession() is com.renvonix.drawing.IDraftingSession)
						{
							that.getActiveCanvas().getCachedSet().validate();
						}
						that.getActiveCanvas().resumeRender(false);
						return ;
					}
				}
				that.updateAllSubScenesColors();
				com.fenvovio.jgl.Sequence instances = definition.getInstances();
				com.fenvovio.jgl.Sequence displaySet = definition.getDisplayPrimitives();
				com.fenvovio.jgl.Sequence guideSet = definition.getGuidePrimitives();
				com.fenvovio.jgl.Sequence decoratorSet = definition.getDecoratorPrimitives();
				com.fenvovio.jgl.Sequence taggedFieldDefinitionSet = definition.getTaggedFieldDefinitions();
				com.fenvovio.jgl.Sequence annotationSet = definition.getAnnotations();
				com.fenvovio.jgl.Sequence hatchSet = definition.getHatches();
				com.fenvovio.jgl.Sequence taggedFieldInstanceSet = new com.fenvovio.jgl.Array();
				com.fenvovio.jgl.Sequence taggedFieldTransformSet = new com.fenvovio.jgl.Array();
				{
					// Collects every tagged field instance across all block instances, with each
					// one paired by position to the transform at the same index. Both iterators
					// advance together through nextElement, so the transforms sequence must be at
					// least as long as the instances.
					com.fenvovio.jgl.ForwardIterator itr = instances.start();
					while (!itr.atEnd())
					{
						IBlockInstance instance = (IBlockInstance)itr.get();
						com.fenvovio.jgl.Sequence taggedFieldInstances = instance.getAllTaggedFieldInstances();
						com.fenvovio.jgl.Sequence transforms = instance.getTransformsForTaggedFieldInstances();
						com.fenvovio.jgl.ForwardIterator transformItr = transforms.start();
						com.fenvovio.jgl.ForwardIterator taggedFieldInstanceItr = taggedFieldInstances.start();
						while (!taggedFieldInstanceItr.atEnd())
						{
                            taggedFieldInstanceSet.add(taggedFieldInstanceItr.nextElement());
                            taggedFieldTransformSet.add(transformItr.nextElement());
						}
						itr.advance();
					}
				}
				
				// Guide primitives are adapted only when they are shown; hatches and the tagged
				// field transforms are not adapted here and go only to UpdateComponentsFunction.
				that.adaptObjects(displaySet);
				if (displayGuidePrimitives())
				{
					that.adaptObjects(guideSet);
				}
				that.adaptObjects(decoratorSet);
				that.adaptObjects(session.getReferencePoints());
				that.adaptObjects(taggedFieldDefinitionSet);
				that.adaptObjects(taggedFieldInstanceSet);
				that.adaptObjects(annotationSet);
				that.processAllSubScenes(new UpdateComponentsFunction(this, guideSet, hatchSet, taggedFieldDefinitionSet, taggedFieldInstanceSet, taggedFieldTransformSet, annotationSet));
				updateConstraintHotSpots();
				that.updateDOFLegend();
				clearInferenceHotSpot();
				// Dimensions are redrawn with the override scale when overrideArrowScale is set,
				// and otherwise with the active scene builder's arrow scale; updateAllDimensions
				// stores whichever value it gets.
				double cache = overrideArrowScale?arrowScaleFactor:that.getSceneBuilderForCanvas(that.getActiveCanvas()).getDimensionArrowScale();
				that.updateAllDimensions(cache);
				// Change and edit alerts fire only after the scene is rebuilt, so listeners see
				// the new state.
				if (notifyListeners)
				{
                    context.getChangeAlerter().check();
                    context.getEditAlerter().noteChanges();
				}
				// Only drafting sessions pass clearViewport on to resumeRender; other sessions use
				// the default resume.
				if (getSession() is com.renvonix.drawing.IDraftingSession)
				{
					that.getActiveCanvas().resumeRender(clearViewport, null);
				}
				else
				{
					that.getActiveCanvas().resumeRender();
				}
			}
			catch (System.Exception e)
			{
				// Failures are printed and logged, not rethrown, so a broken rebuild leaves the
				// previous scene on screen.
				System.Exception e_Renamed = e;
				java.lang.System.@out.println("Exception in BlockListener.updateAll () - " + e_Renamed.Message);
				com.renvonix.utils.ApplicationContext.logException(e_Renamed);
				that.getActiveCanvas().resumeRender();
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaFlags(49)]
		public  void  updateAllSubScenesColors()
		{
			BlockListener that = this;
			com.renvonix.utils.ColorScheme currentColorScheme = this.getColorScheme();
			// Every sub-scene is recoloured with the scheme current at the time of the call.
			that.processAllSubScenes(new SchemeColorsFunction(this, currentColorScheme));
		}
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public  void  updateAllDimensions(double arrowScaleFactor)
		{
			BlockListener that = this;
			com.fenvovio.jgl.Sequence dimensions = getDimensionsWithUpdatedFormats(this.context.getDefinition());
			int dimensionPriority = that.getDimensionPriority();
			that.processAllSubScenes(new UpdateDimensionsFunction(this, dimensions, dimensionPriority, arrowScaleFactor));
			// The scale is stored after all sub-scenes are updated, so the no-argument overload
			// reuses the last scale applied.
			this.arrowScaleFactor = arrowScaleFactor;
		}
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public  void  updateAllDimensions()
		{
			updateAllDimensions(arrowScaleFactor);
		}
		public virtual void  updateAngleSnapThreshold()
		{
			// The threshold is the world distance between screen points (0,0) and (3,3) through
			// getPoint, which may snap to the grid. Example: at 0.5 world units per pixel without
			// snapping, sqrt(1.5² + 1.5²) ≈ 2.12.
			com.renvonix.geometry.PointUV point1 = getPoint(0, 0);
			com.renvonix.geometry.PointUV point2 = getPoint(3, 3);
			angleSnapThreshold = point1.distance(point2);
		}
		public virtual void  updateConstraintHotSpots()
		{
			// Uses all of the session's reference points as the hot-spot set.
			updateConstraintHotSpots(session.getReferencePoints());
		}
		public virtual void  updateConstraintHotSpots(com.fenvovio.jgl.Sequence hotSpotPoints)
		{
			BlockListener that = this;
			com.renvonix.ui.directX.GeometryCanvas canvas = that.getActiveCanvas();
			// With DOF colouring on, the points are split in two: the first list filled by
			// segregateHotSpotsByDOFStatus goes to the fully-defined frame and the second to the
			// normal hot-spot frame. Without DOF colouring, all points use the normal frame.
			if (context.showDOFColor())
			{
				com.fenvovio.jgl.Sequence cHSPoints = new com.fenvovio.jgl.Array();
				com.fenvovio.jgl.Sequence uHSPoints = new com.fenvovio.jgl.Array();
				that.segregateHotSpotsByDOFStatus(hotSpotPoints, cHSPoints, uHSPoints);
				that.updateHotSpots(cHSPoints, getSubSceneForCanvas(canvas).fullyDefinedHotSpotFrame);
				that.updateHotSpots(uHSPoints, getSubSceneForCanvas(canvas).hotSpotFrame);
			}
			else
			{
				that.updateHotSpots(hotSpotPoints, getSubSceneForCanvas(canvas).hotSpotFrame);
			}
		}
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public  void  updateConstraintSymbolDisplay()
		{
			BlockListener that = this;
			that.processAllSubScenes(new RefreshPrimitiveFramesFunction(this));
		}
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public  void  updateConstraintSymbols()
		{
			BlockListener that = this;
			// Symbols are generated only while the "Show Constraints" status is on and a
			// definition exists.
			if (getContext().getShowStatus("Show Constraints"))
			{
				IBlockDefinition definition = context.getDefinition();
				if (definition == null)
				{
					return ;
				}
				com.fenvovio.jgl.Sequence displaySet = definition.getDisplayPrimitives();
				if (displayGuidePrimitives())
				{
					// Guide primitives are appended to the display primitive sequence, so
					// constraint symbols are generated for both when guides are shown.
					com.fenvovio.jgl.algorithms.Copying.copy(definition.getGuidePrimitives(), displaySet);
				}
				com.fenvovio.jgl.Sequence cprims = displaySet;
				that.processAllSubScenes(new GenerateConstraintSymbolsFunction(this, cprims));
			}
		}
		public virtual void  updateDimension(IBlockDimension dimension)
		{
			BlockListener that = this;
			that.processAllSubScenes(new UpdateDimensionFunction(this, dimension));
		}
		/// <summary>
		/// After the base class updates the dimension, a silent plugin session is ended, so editing
		/// a dimension value closes silent mode.
		/// </summary>
		public override bool updateDimension(IBlockDimension blockDimension, DOFPropertyAnnotation annotation, bool isEditing)
		{
			bool result = base.updateDimension(blockDimension, annotation, isEditing);
			
			if (isinSilentPluginMode)
			{
				shutdownSilentPlugin();
			}
			
			return result;
		}
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public  void  updateListener(object @event)
		{
			update(@event);
		}
		public virtual void  updatePickThreshold()
		{
			updatePickThreshold(false);
		}
		/// <summary>
		/// Measures the world distance covered by a 3-pixel diagonal from the screen origin;
		/// worldThreshold is what getPickThreshold returns. When useUnsnappedPt is true, raw grid
		/// points are used regardless of the Ctrl and grid-snap settings.
		/// </summary>
		public virtual void  updatePickThreshold(bool useUnsnappedPt)
		{
			int anchorX = 0;
			int anchorY = 0;
			int thresholdWidth = 6;
			int thresholdHeight = 6;
			com.renvonix.geometry.PointUV point1 = useUnsnappedPt?getUnsnappedPoint(anchorX, anchorY):getPoint(anchorX, anchorY);
			// thresholdWidth / 2 and thresholdHeight / 2 are both 3 in integer division, so the
			// second point is screen (3,3).
			com.renvonix.geometry.PointUV point2 = useUnsnappedPt?getUnsnappedPoint(thresholdWidth / 2, thresholdHeight / 2):getPoint(thresholdWidth / 2, thresholdHeight / 2);
			worldThreshold = point1.distance(point2);
		}
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public  void  updatePointPageCartesianCoordinates(double u, double v)
		{
			owner.setPointPageCartesianCoordinates(u, v);
		}
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public  void  updatePointPageHint(string hint)
		{
			owner.setPointPageHint(hint);
		}
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public  void  updatePointPageMode(int mode)
		{
			owner.setPointPageMode(mode);
		}
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public  void  updatePreview(com.renvonix.geometry.FigureUV previewFigure)
		{
			// The preview figure gets twice the scene builder's segment count, for example 32
			// becomes 64, and it is drawn as a one-element symbol list in every sub-scene.
			int count = getSceneBuilder().getFigureSegmentCount();
            previewFigure.setSegmentCount(2 * count);
			DisplaySymbol ds = new DisplaySymbol(previewFigure);
			updatePreview(new com.fenvovio.jgl.Array(1, ds));
		}
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public  void  updatePreview(DisplaySymbol displaySymbol)
		{
			int count = getSceneBuilder().getFigureSegmentCount();
            displaySymbol.getFigure().setSegmentCount(2 * count);
			updatePreview(new com.fenvovio.jgl.Array(1, displaySymbol));
		}
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public  void  updatePreview(com.fenvovio.jgl.Sequence displaySymbolList)
		{
			BlockListener that = this;
			that.processAllSubScenes(new PreviewFunction(this, displaySymbolList));
		}
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public  void  updateSelectionPreview(com.renvonix.geometry.FigureUV previewFigure)
		{
			updateSelectionPreview(new DisplaySymbol(previewFigure));
		}
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public  void  updateSelectionPreview(DisplaySymbol symbol)
		{
			updateSelectionPreview(new com.fenvovio.jgl.Array(1, symbol));
		}
		/// <summary>
		/// Replaces the selection preview on the active canvas only: the frame is emptied, then
		/// each symbol draws into a new child frame. A null list just clears the preview.
		/// invalidate followed by update repaints at once rather than waiting for the next paint.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public  void  updateSelectionPreview(com.fenvovio.jgl.Sequence symbolList)
		{
			com.renvonix.ui.directX.GeometryCanvas canvas = getActiveCanvas();
			BlockSubScene scene = getSubSceneForCanvas(canvas);
			scene.selectionSetFrame.removeAllChildren();
			scene.selectionSetFrame.removeAllVisuals();
			if (symbolList != null)
			{
				com.fenvovio.jgl.ForwardIterator itr = symbolList.start();
				while (!itr.atEnd())
				{
					DisplaySymbol symbol = (DisplaySymbol)itr.get();
					com.renvonix.ui.directX.FrameAdapter childFrame = scene.selectionSetFrame.newChild();
					symbol.updateFrame(childFrame);
					itr.advance();
				}
			}
			canvas.invalidate();
			canvas.update();
		}
		/// <summary>
		/// Draws point hints on the last canvas used, not the active one. A null sequence only
		/// clears the hints. Otherwise the hints are cleared, coloured with the rollover colour,
		/// and one is added per point; each element must be a PointXYZ.
		/// </summary>
		public virtual void  updateVisuals(com.fenvovio.jgl.Sequence highlightPoints)
		{
			if (highlightPoints != null)
			{
				getSubSceneForCanvas(getLastCanvas()).updatePointHintsFrame(null);
				getSubSceneForCanvas(getLastCanvas()).pointHintsFrame.setColor(ROLLOVER_COLOR);
				com.fenvovio.jgl.ForwardIterator itr = highlightPoints.start();
				while (!itr.atEnd())
				{
					getSubSceneForCanvas(getLastCanvas()).updatePointHintsFrame((com.renvonix.geometry.PointXYZ) itr.nextElement(), true);
				}
			}
			else
			{
				getSubSceneForCanvas(getLastCanvas()).updatePointHintsFrame(null);
			}
			getLastCanvas().invalidate();
		}
		/// <summary>
		/// Replaces alignment overlays: old overlays are removed, and one dashed overlay is added
		/// for each hint that has a screen helper. Each overlay is tracked in figureOverlayAdapters
		/// so that removeAlignmentVisuals can take it away later. Hints with no helper are skipped.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public  void  updateVisuals(com.fenvovio.jgl.Sequence hints, com.fenvovio.jgl.Sequence highlightPoints)
		{
			BlockListener that = this;
			removeAlignmentVisuals();
			if (hints != null)
			{
				java.util.Enumeration itr = hints.elements();
				while (itr.hasMoreElements())
				{
					com.renvonix.geometry.FigureUV helper = that.getScreenHelper((com.renvonix.geometry.FigureUV) itr.nextElement());
					if (helper != null)
					{
						com.renvonix.ui.directX.FigureOverlayAdapter overlay = that.getLastCanvas().newFigureOverlayForObject(helper);
						overlay.setColor(getColorScheme().getColor(40));
						overlay.setPenStyle(2);
                        figureOverlayAdapters.add(overlay);
					}
				}
			}
			updateVisuals(highlightPoints);
			that.getLastCanvas().invalidate();
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual com.renvonix.utils.IAdapter adaptObject(object source)
		{
			// Uses the selector's forceAdapter, which is expected to return an adapter even for an
			// object that has none yet.
			return selector.forceAdapter(source);
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void  clearBlockInferences()
		{
			inferenceConsort.reset();
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual double getAngleSnapThreshold()
		{
			return angleSnapThreshold;
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual com.renvonix.geometry.PointUV getHelperPoint(object selectedObject)
		{
			return context.getHelperPoint(selectedObject);
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual double getPickThreshold()
		{
			return worldThreshold;
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void  removeConstraintHotSpots()
		{
			BlockListener that = this;
			that.removeAdaptedFrames(getSubSceneForCanvas(that.getActiveCanvas()).hotSpotFrame);
			that.removeAdaptedFrames(getSubSceneForCanvas(that.getActiveCanvas()).fullyDefinedHotSpotFrame);
            constraintHotSpots.clear();
		}
		public virtual BlockInferenceConsort getInferenceConsort()
		{
			return inferenceConsort;
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool isGuidePrimitive(IBlockPrimitive primitive)
		{
			// Returns false when there is no definition.
			IBlockDefinition definition = context.getDefinition();
			return definition == null?false:definition.getGuidePrimitives().contains(primitive);
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  addCanvas(com.renvonix.ui.directX.GeometryCanvas canvas)
		{
			addCanvas(canvas, false);
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  addCanvas(com.renvonix.ui.directX.GeometryCanvas canvas, bool clearViewport)
		{
			updateAll(true, null, clearViewport, false);
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  cancelDragging()
		{
			// Dragging is cancelled only when a plugin is active and the orientation allows
			// dragging.
			if (activePlugin != null && isValidOrientationForDragging)
			{
				activePlugin.cancelDragging();
			}
		}
		/// <summary>
		/// Joins the ends of a primitive that has no primary reference figure to adjacent geometry;
		/// any other object returns immediately. The finally block restores the previous cursor
		/// even if connecting throws.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void  connectDisjointObject(object @object, bool updateOnlyReferenceNodes)
		{
			if (!(@object is IBlockPrimitive) || ((IBlockPrimitive)@object).getPrimaryReferenceFigure() != null)
			{
				return ;
			}
			com.ms.wfc.ui.Cursor oldCursor = getActiveCanvas().getCursor();
			try
			{
				getActiveCanvas().setCursor(com.ms.wfc.ui.Cursor.WAIT);
                getSession().connectAdjacentEnds((IBlockPrimitive) @object, context.getEngineeringSession().getBusyBodyContext(), updateOnlyReferenceNodes);
			}
			finally
			{
				getActiveCanvas().setCursor(oldCursor);
			}
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void  deactivateSubScenes()
		{
			BlockListener that = this;
			// All sub-scenes are deactivated before blockSubSceneMap is cleared.
			that.processAllSubScenes(new DeactivateSubSceneFunction(this));
			blockSubSceneMap.clear();
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  executeClickCommand(int currentX, int currentY)
		{
			BlockListener that = this;
			// A pending pick list takes priority: the click accepts it rather than reaching the
			// plugin, and plugin clicks happen only when the orientation is valid.
			if (isPickListActive())
			{
				acceptPickList();
			}
			else if (activePlugin != null && that.isValidOrientation())
			{
				activePlugin.click(currentX, currentY);
			}
		}
	}
}
