/*
 * Builds and maintains the display side of a design scene: zoom updates, body attachment to the
 * topology builder, mesh refinement, colors, observers and per-part frame lookups. Activation and
 * deactivation are paired: onActivate registers the frame sponsors and attaches the highlight,
 * rollover and current-plane observers, and onDeactivate detaches the observers and removes the
 * sponsors. setSchemeColors copies the scheme into the color fields and then pushes them into
 * frames, observers and every part and surface wrapper, so onActivate calls it before it builds
 * the observers. setMeshRefinements rebuilds meshes either for the root part alone or for every
 * body and configuration under the assembly being refined. The private HLS helpers convert colors
 * between 0–255 RGB channels and hue in degrees with lightness and saturation from 0 to 1.
 */
using System;

using VJ = com.ms.vjsharp;
using com.fenvovio.jgl;

using com.renvonix.client;
using com.renvonix.design.app;
using com.renvonix.design.client;
using com.renvonix.design.sketchXYZ;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;
using com.renvonix.utils;
using com.renvonix.geometry;
using com.renvonix.constraint;
using com.renvonix.topology;
using com.renvonix.ui.directX;

namespace com.renvonix.design.ui
{
	using com.ms.wfc.ui;
	using com.renvonix.net.collaboration;
	
	public sealed partial class DesignSceneBuilder : SceneBuilder
	{
		/// <summary> Called When the view is zoomed.  Make sure to streamline every task that executes as part of zooming in order
		///           to facilitate a fast reactive response.
		/// </summary>
		public override void  updateZoom(PointXYZ rotationPoint)
		{
			// Busy-body progress for the session's top-level context is disabled for the whole
			// zoom update and re-enabled at the end, so the redraw steps below report no progress.
			DesignSceneBuilder _enclosing = this;
			IBusyBodyContextObject topLevelContext = context.getEngineeringSession().getBusyBodyContext();
			BusyBodyManager.disable(topLevelContext);
			
			base.updateZoom();
			
			// visibleSpan is refreshed before the leaders are rebuilt because whether a leader
			// shows depends on the current visible span.
			visibleSpan = getCanvas().getVisibleSpan();

			// REDLINE, 10/2016 - no longer tessellating any annotations but leaders and these can appear and disappear based on the 
			// visible span so the leaders must be updated on zoom.
			_enclosing.updateDimensionAndAnnotationLeadersOnly();
			updateViewingExtents(rotationPoint);
			_enclosing.updateCoordinateSystems();
			_enclosing.updatePlaneLabels();
			_enclosing.updatePlaneNormalArrows();

			// The active geometry listener, if any, is told about the zoom only after every scene
			// element has been updated for the new zoom.
			GeometryListener geometryListener = getDesignSceneViewer().getListenerContext().getCurrentListener();
			if (geometryListener != null)
				geometryListener.onUpdateZoom();

			BusyBodyManager.enable(topLevelContext);
		}
		
		public void attachBodyToTopologyBuilder(ISolidBody bodyToShow, FrameAdapter frameToAttach)
		{
			// Five child frames are made under the given frame. vertexFrame also receives any
			// output that the view mode hides, so that output is drawn with vertexFrame's fixed
			// color instead of in its own frame.
			FrameAdapter triangleFrame = frameToAttach.newChild();
			FrameAdapter meshSegmentFrame = frameToAttach.newChild();
			FrameAdapter lineFrame = frameToAttach.newChild();
			FrameAdapter smoothLineFrame = frameToAttach.newChild();
			FrameAdapter vertexFrame = frameToAttach.newChild();
			// The color override with value 0 makes everything routed into vertexFrame draw in
			// that one color, whatever the body's own color is.
			vertexFrame.setColorOverride(true);
			vertexFrame.setColor(0);
			int currentTimeStamp = bodyToShow.getTimeStamp();

			// The body is registered and its mesh updated before attachSolidBody so the builder
			// has tessellation to place into the frames.
			topologyBuilder.addSolidBodyReference(bodyToShow, false);
			topologyBuilder.updateSolidBody(bodyToShow, null, refinementsWereSet, context.getEngineeringSession().getBusyBodyContext(), context);			
			// hideByFlatShading is true when coarse display is on or when neither bit 2 nor bit 4
			// of currentViewMode is set; hideByCoarseDisplay is true only when coarse display is
			// off and bit 1 is clear. Example: currentViewMode 1 with coarse display off gives
			// true and false, so triangles and mesh segments go to vertexFrame while lines keep
			// their own frames.
			bool hideByFlatShading = (coarseDisplay || ((currentViewMode & 2) != 2 && (currentViewMode & 4) != 4));
			bool hideByCoarseDisplay = (!coarseDisplay && (currentViewMode & 1) != 1);
			// The two trailing nulls are passed for attachSolidBody's last two frame arguments.
			topologyBuilder.attachSolidBody(bodyToShow,
				(hideByFlatShading? vertexFrame: triangleFrame),
				(hideByFlatShading? vertexFrame: meshSegmentFrame),
				(hideByCoarseDisplay? vertexFrame: lineFrame), 
				(hideByCoarseDisplay? vertexFrame: smoothLineFrame), null, null);
		}
		
		public FrameAdapter getHiddenSetForPart(PartInstance part)
		{
			// The cast assumes the canvas frame for a part is a DesignPartInstanceWrapper; a frame
			// of another type makes the cast throw, and a part with no frame gives null, so the
			// call on the next line throws.
			DesignSceneBuilder.DesignPartInstanceWrapper partWrapper = (DesignSceneBuilder.DesignPartInstanceWrapper) getCanvas().findFrameForObject(part);
			return partWrapper.getPrimaryHighlightFrame();
		}
		
		public FrameAdapter getHiddenSetForSurface(SurfaceInstance surface)
		{
			DesignSceneBuilder.SurfaceInstanceWrapper surfaceWrapper = (DesignSceneBuilder.SurfaceInstanceWrapper) getCanvas().findFrameForObject(surface);
			return surfaceWrapper.getPrimaryHighlightFrame();
		}
		
		public FrameAdapter getVisibleSetForPart(PartInstance part)
		{
			DesignSceneBuilder.DesignPartInstanceWrapper partWrapper = (DesignSceneBuilder.DesignPartInstanceWrapper) getCanvas().findFrameForObject(part);
			return partWrapper.getSecondaryHighlightFrame();
		}
		
		/// <summary>
		/// Returns the same primary highlight frame as getHiddenSetForPart.
		/// </summary>
		public FrameAdapter getVisibleEdgeSetForPart(PartInstance part)
		{
			DesignSceneBuilder.DesignPartInstanceWrapper partWrapper = (DesignSceneBuilder.DesignPartInstanceWrapper) getCanvas().findFrameForObject(part);
			return partWrapper.getPrimaryHighlightFrame();
		}
		
		public long getTopologyCountForPart(PartInstance part)
		{
			DesignSceneBuilder.DesignPartInstanceWrapper partWrapper = (DesignSceneBuilder.DesignPartInstanceWrapper) getCanvas().findFrameForObject(part);
			return partWrapper.getTopologyCount();
		}
		
		public FrameAdapter getExtentSetForPart(PartInstance part)
		{
			DesignSceneBuilder.DesignPartInstanceWrapper partWrapper = (DesignSceneBuilder.DesignPartInstanceWrapper) getCanvas().findFrameForObject(part);
			return partWrapper.getExtentSet();
		}
		
		public FrameAdapter getVisibleSetForSurface(SurfaceInstance surface)
		{
			DesignSceneBuilder.SurfaceInstanceWrapper surfaceWrapper = (DesignSceneBuilder.SurfaceInstanceWrapper) getCanvas().findFrameForObject(surface);
			return surfaceWrapper.getSecondaryHighlightFrame();
		}
		
		public  void  setCoarseDisplay(bool coarseDisplay)
		{
			// Nothing changes when the value is the same, so repeated calls cost nothing.
			if (this.coarseDisplay != coarseDisplay)
			{
				this.coarseDisplay = coarseDisplay;
				GeneralOptionsMediator mediator = new GeneralOptionsMediator();
				bool flatShade = mediator.getShowFlatShading();
				// Flat shading is forced on while coarse display is active; otherwise it follows
				// the general option that the mediator reads. Reflectivity is turned off only for
				// coarse display.
				getCanvas().setFlatShading(coarseDisplay || flatShade);
				getCanvas().setNoReflectivity(coarseDisplay);
			}
		}
		
		/// <summary>
		/// Refines meshes only when something actually changed: the first call ever sets the
		/// minimum refinement level, and a different segment count sets a manual refinement. Either
		/// change triggers a rebuild only once the canvas is created; before that only the fields
		/// are stored. rebuildScene decides whether busy-body progress is started, stepped and
		/// stopped for the given key.
		/// </summary>
		private void setMeshRefinements(int segmentsPerCircle, IBusyBodyContextObject key, bool rebuildScene)
		{
			bool rebuildMeshes = false;
			GeometryCanvas canvas = getCanvas();
			
			if (!refinementsWereSet)
			{
				refinementsWereSet = true;
				if (canvas.getCreated())
				{
					canvas.setMinimumRefinementLevel();
					rebuildMeshes = true;
				}
			}
			
			if (this.segmentsPerCircle != segmentsPerCircle)
			{
				this.segmentsPerCircle = segmentsPerCircle;
				if (canvas.getCreated())
				{
					canvas.setManualRefinementSetting(segmentsPerCircle);
					rebuildMeshes = true;
				}
			}
			
			if (rebuildMeshes)
			{
				canvas.setStatusText(LString.getLocalizedString("DLG_TopologyFrameBuilder_758"));
				// The wait cursor and status text are restored once the rebuild is done, so the
				// old cursor is kept here.
				Cursor oldCursor = canvas.getCursor();
				canvas.setCursor(Cursor.WAIT);
				DesignContext designContext = ((DesignContext) getContext());
				DesignInstance rootDesign = designContext.getRootDesign();

				// A root part that currently has a dedicated assembly is refined through the
				// assembly branch below, not as a single part.
				bool rootIsDedicatedAssembly = false;
				if (rootDesign is  PartInstance)
				{
					if (((PartInstance) rootDesign).getCurrentDedicatedAssembly() != null)
						rootIsDedicatedAssembly= true;
				}
				// A plain root part counts as one progress step, and its wrapper refreshes its own
				// body; if the canvas has no visual for it, nothing is refreshed but the step is
				// still consumed.
				if (rootDesign is PartInstance && !rootIsDedicatedAssembly)
				{
					// part refinement, we always do this because parts typically have few bodies and we need the tessellation progress 
					// to coorespond to refinement progress without altering the progress manager
					if (rebuildScene)
						BusyBodyManager.start(key, 1);
					DesignSceneBuilder.DesignPartInstanceWrapper partWrapper = (DesignSceneBuilder.DesignPartInstanceWrapper) canvas.findVisualForObject(rootDesign);
					if (partWrapper != null)
						partWrapper.refreshSolidBody(refinementsWereSet, key, rebuildScene); 
					if (rebuildScene)
						BusyBodyManager.consume(key);
				}
				else
				{
					// assembly refinement
					DesignInstance designToAddTopologyFrom = designContext.getCurrentDesign();
					// Refinement normally starts at the current design; while the edit context is
					// changing and the current design is the root, the last edited design is
					// refined instead.
					DesignInstance refinementRoot = designToAddTopologyFrom;
					bool editContextChange = designContext.isChangingEditContext();
					if (editContextChange && designToAddTopologyFrom == rootDesign)
						refinementRoot = designContext.getLastEditedDesign();
					Sequence designSequence = new SList();
					if (refinementRoot  is  PartInstance)
					{
						designSequence.add(new Pair(refinementRoot, null));
					}
					else
					{
						((AssemblyInstance) refinementRoot).collectAllSubPartConfigPairs(designSequence); 
					}
					// Each (body, config) pair is collected into a set, and the set's size, not
					// the number of parts, gives the progress step count; parts without a solid
					// body are skipped.
					HashSet sortedBodies = new HashSet();
					ForwardIterator pairIt = designSequence.start();
					while (pairIt.hasMoreElements())
					{
						Pair currentPair = (Pair)pairIt.nextElement();
						PartInstance part = (PartInstance)currentPair.first;
						java.lang.Integer configCode = (java.lang.Integer)currentPair.second; 
						ISolidBody body = part.getSolidBody();
						if (body != null)
						{
							Pair bodyConfigPair = new Pair(body, configCode);
							sortedBodies.add(bodyConfigPair);
						}
					}
					if (rebuildScene)
						BusyBodyManager.start(key, sortedBodies.size());

					ForwardIterator it = sortedBodies.start();
					while (it.hasMoreElements())
					{
						Pair pair = (Pair)it.nextElement();
						ISolidBody body = (ISolidBody)pair.first;
						java.lang.Integer config = (java.lang.Integer)pair.second;
						// A light topology body that is loaded for this config has its mesh
						// released and rebuilt through updateSolidBody; any other body is
						// refreshed in place.
						if ((body is ILightTopology) && ((ILightTopology) body).isLoaded(config))
						{
							topologyBuilder.releaseSolidMesh(body);
							topologyBuilder.updateSolidBody(body, null, refinementsWereSet, key, designContext);							
						}
						else
						{
							topologyBuilder.refreshSolidBody(body, refinementsWereSet, key);
						}
						if (rebuildScene)
							BusyBodyManager.consume(key);
					}
				}
				// The progress stop and the redraw happen for both branches, after all bodies are
				// rebuilt.
				if (rebuildScene)
					BusyBodyManager.stop(key);
				
				canvas.invalidate();
				canvas.update();
				canvas.setStatusText("");
				canvas.setCursor(oldCursor);
			}
		}
		
		/// <summary>
		/// Caches the extents of the whole design per design instance. When getExtentsAll returns
		/// null nothing is cached, so the next call for that design computes the extents again and
		/// returns null again if they are still missing.
		/// </summary>
		private ExtentXYZ findExtentsForDesign(DesignInstance design)
		{
			//extents for entire design
			Object cachedExtents = designExtentsMap.get(design);
			if (null == cachedExtents)
			{
				ExtentXYZ extents = design.getDesign().getExtentsAll(null);
				if (extents != null)
				{
					designExtentsMap.add(design, extents);
					return extents;
				}
			}
			else return (ExtentXYZ) cachedExtents;
			return null;
		}

		public override int getArrowPriority()
		{
			return ARROW_MESH_PRIORITY;
		}

		public override double getUnitConversionFactor()
		{
			// The ratio is read from the design context on every call, so a change of current
			// design is reflected at once.
			return ((DesignContext) getContext()).getCurrentToRootSessionModelUnitRatio();
		}

		public override double getPhysicalToDisplayUnitConversionFactor()
		{
			// Example: a display factor of 25.4 and a default distance format factor of 1 give
			// 25.4; a format factor of 0 would divide by zero and give infinity or NaN for these
			// doubles.
			return getDisplayUnitConversionFactor() / getContext().getDefaultDistanceFormat().getConversionFactor();
		}

		public override void  noteCameraPositionChange()
		{
			DesignSceneBuilder _enclosing = this;
			// Any camera move rebuilds the reference sets through the session's busy-body context,
			// with the flag set to true.
			_enclosing.updateReferenceSets(context.getEngineeringSession().getBusyBodyContext(), true);
		}

		public override void  onActivate()
		{
			base.onActivate();
			GeometryCanvas canvas = getCanvas();
			canvas.registerVisualSponsor(trailSegmentSponsor);
			canvas.registerVisualSponsor(displayAxisSponsor);
			canvas.registerVisualSponsor(coordinateSystemSponsor);
			canvas.registerVisualSponsor(annotationSponsor);
			canvas.registerVisualSponsor(redlineSponsor);
			canvas.registerVisualSponsor(partInstanceSponsor);
			canvas.registerVisualSponsor(taggedFieldDefinitionSponsor);
			canvas.registerVisualSponsor(planeInstanceSponsor);
			canvas.registerVisualSponsor(axisInstanceSponsor);
			canvas.registerVisualSponsor(pointInstanceSponsor);
			canvas.registerVisualSponsor(surfaceInstanceSponsor);
			// The class-based sponsors are kept in fields so onDeactivate can remove them; the
			// sponsor for IReferencePointUV is not kept.
			vertexInstanceSponsor = canvas.addFrameSponsorForClass(java.lang.Class.FromType(typeof(VertexInstance))); // for the sketch tools and stuff
			designSketchSponsor = canvas.addFrameSponsorForClass(java.lang.Class.FromType(typeof(IDesignSketch)));
			designSketchXYZSponsor = canvas.addFrameSponsorForClass(java.lang.Class.FromType(typeof(IDesignSketchXYZ)));
			canvas.addFrameSponsorForClass(java.lang.Class.FromType(typeof(IReferencePointUV)));
			cosmeticThreadSponsor = canvas.addFrameSponsorForClass(java.lang.Class.FromType(typeof(IExternalCosmeticThreadOperation)));
			
			// colors must be set before the observers are built becuase they refer to the defualt selecton color fields
			ColorScheme colorScheme = getColorScheme();
			setSchemeColors(colorScheme);
			// Observers are built once and reused on later activations; each activation adds them
			// to the context again, and onDeactivate removes them.
			if (currentPlaneObserver == null)
			{
				currentPlaneObserver = new DesignFramedObserver(viewer, canvas, 0, 0);
			}
			if (highlightObserver == null)
			{
				highlightObserver = new DesignFramedObserver(viewer, canvas, 2, getHighlightColor());
			}
			if (rolloverObserver == null)
			{
				rolloverObserver = new DesignFramedObserver(viewer, canvas, 1, getRolloverColor());
			}
			
			// Attach observers
			context.addCurrentPlaneObserver(currentPlaneObserver);
			context.addCurrentSelectionObserver(highlightObserver);
			context.addRolloverObserver(rolloverObserver);
			
			// Setup current plane observer
			currentPlaneObserver.setPrimarySetFrame(currentPlaneFrame);
			
			// Setup selection observer
			setHighlightFramedObserver(highlightObserver);
			setRolloverFramedObserver(rolloverObserver);

			// non observer based
			originGlyphFrame = getCanvas().newFrameAdapter();
			// A fresh origin glyph frame is created on every activation and placed under the
			// coordinate system set.
			coordinateSystemSetFrame.addChild(originGlyphFrame);
		}

		public override void  onDeactivate()
		{
			// The observers are detached before the sponsors are removed and before the base
			// deactivation runs.
			context.removeCurrentPlaneObserver(currentPlaneObserver);
			context.removeCurrentSelectionObserver(highlightObserver);
			context.removeRolloverObserver(rolloverObserver);
			GeometryCanvas canvas = getCanvas();
			canvas.removeFrameSponsor(designSketchSponsor);
			canvas.removeFrameSponsor(designSketchXYZSponsor);
			canvas.removeFrameSponsor(cosmeticThreadSponsor);
			canvas.removeFrameSponsor(partInstanceSponsor);
			canvas.removeFrameSponsor(planeInstanceSponsor);
			canvas.removeFrameSponsor(axisInstanceSponsor);
			canvas.removeFrameSponsor(pointInstanceSponsor);
			canvas.removeFrameSponsor(taggedFieldDefinitionSponsor);
			canvas.removeFrameSponsor(redlineSponsor);
			canvas.removeFrameSponsor(annotationSponsor);
			canvas.removeFrameSponsor(vertexInstanceSponsor);
			canvas.removeFrameSponsor(surfaceInstanceSponsor);

			if (arrowFrameCollection != null)
				arrowFrameCollection.clear();
			// Meshes under the coordinate system set, including the origin glyph added in
			// onActivate, are released here.
			coordinateSystemSetFrame.releaseAllMeshes();
			base.onDeactivate();
		}

		private void  updateSegmentsPerCircle()
		{
			DesignSceneBuilder _enclosing = this;
			// Segment count changes are applied by rebuilding the sketch set with a null first
			// argument and false.
			_enclosing.updateSketchSet(null, false);
		}
		
		public void  overrideHighlightColor(int color)
		{
			// Before onActivate has built the observers these overrides do nothing, and the next
			// setSchemeColors call replaces the color again.
			if (highlightObserver != null)
				highlightObserver.setSelectionColor(color);
		}
		
		public void  overrideRolloverColor(int color)
		{
			if (rolloverObserver != null)
				rolloverObserver.setSelectionColor(color);
		}
		
		public override void  setSchemeColors(ColorScheme colorScheme)
		{
			DesignSceneBuilder _enclosing = this;
			base.setSchemeColors(colorScheme);

			BACKGROUND_COLOR = colorScheme.getColor(0);
			BACKGROUND_BOTTOM_COLOR = colorScheme.getColor(35);
			ANNOTATION_COLOR = colorScheme.getColor(4);
			DIMENSION_COLOR = colorScheme.getColor(5);
			REFERENCE_COLOR = colorScheme.getColor(2);
			OTHER_REFERENCE_COLOR = colorScheme.getColor(29);
			SKETCH_COLOR = colorScheme.getColor(3);
			COSMETIC_THREAD_COLOR = colorScheme.getColor(39);
			SHADED_COLOR = colorScheme.getColor(11);
			WIREFRAME_COLOR = colorScheme.getColor(7);
			DESIGN_SECTION_VIEW_COLOR = colorScheme.getColor(25);
			SURFACES_COLOR = colorScheme.getColor(30);
			// The surfaces color is read as RGB and converted to BGR order before it is stored,
			// unlike the other scheme colors, which are used as read.
			SURFACES_COLOR = com.renvonix.utils.ColorScheme.convertRGBColorIntToBGRColorInt(SURFACES_COLOR);
			UNBENT_BENDS_COLOR = colorScheme.getColor(37);

			// Observers that already exist get the new selection colors; on the first activation
			// they are still null here and are built afterwards from these colors.
			if (highlightObserver != null)
				highlightObserver.setSelectionColor(getHighlightColor());
			if (rolloverObserver != null)
				rolloverObserver.setSelectionColor(getRolloverColor());
			
			rootFrame.setColorOverride(true);
			rootFrame.setColor(getGridColor());

			// scene background
			getCanvas().setSceneBackground(BACKGROUND_COLOR, BACKGROUND_BOTTOM_COLOR);

			// reference geometry frame colors
			_enclosing.setReferenceGeometryFrameColor(rootAxisSetFrame, REFERENCE_COLOR, OTHER_REFERENCE_COLOR);
			_enclosing.setReferenceGeometryFrameColor(rootPlaneSetFrame, REFERENCE_COLOR, OTHER_REFERENCE_COLOR);
			_enclosing.setReferenceGeometryFrameColor(rootPointSetFrame, REFERENCE_COLOR, OTHER_REFERENCE_COLOR);
			rootSurfaceSetFrame.setColorOverride(true);
			rootSurfaceSetFrame.setColor(SURFACES_COLOR);
			
			// additional frame colors
			coordinateSystemSetFrame.setColorOverride(true);
			coordinateSystemSetFrame.setColor(REFERENCE_COLOR);
			annotationSetFrame.setColorOverride(true);
			annotationSetFrame.setColor(ANNOTATION_COLOR);
			dimensionSetFrame.setColorOverride(true);
			dimensionSetFrame.setColor(DIMENSION_COLOR);
			sketchSetFrame.setColorOverride(true);
			sketchSetFrame.setColor(SKETCH_COLOR);
			sketchXYZSetFrame.setColorOverride(true);
			sketchXYZSetFrame.setColor(SKETCH_COLOR);
			cosmeticThreadSetFrame.setColorOverride(true);
			cosmeticThreadSetFrame.setColor(COSMETIC_THREAD_COLOR);
			currentPlaneFrame.setColorOverride(true);
			currentPlaneFrame.setColor(getHighlightColor());
			
			// Every part that has a wrapper on the canvas recomputes its color, and so do its
			// surfaces that have wrappers; parts or surfaces without a frame are skipped.
			Sequence allParts = context.getAllParts();
			ForwardIterator it = allParts.start();
			while (it.hasMoreElements())
			{
				Object element = it.nextElement();
				DesignPartInstanceWrapper partWrapper = (DesignPartInstanceWrapper) getCanvas().findFrameForObject(element);
				if (partWrapper != null)
				{
					partWrapper.updateColor();
					
					Sequence surfaceSequence = partWrapper.getPart().getSurfaces(); 
					ForwardIterator it2 = surfaceSequence.start();
					while (it2.hasMoreElements())
					{
						Object element2 = it2.nextElement();
						SurfaceInstanceWrapper surfaceWrapper = (SurfaceInstanceWrapper) getCanvas().findFrameForObject(element2);
						if (surfaceWrapper != null)
						{
							surfaceWrapper.updateColor();
						}
					}					
				}
			}
		}
		
		/// <summary> This method takes an rgb int and then returns an HueLightSaturation array.
		/// </summary>
		private static float[] RGBtoHLS(int red_int, int green_int, int blue_int)
		{
			// create the array
		   // to index into our color table.
		   const int HSL_ARRAY_SIZE = 3;
		   // The result holds hue in degrees at index 0, lightness at 1 and saturation at 2.
		   // Example: (0, 255, 0) gives max 1, min 0, lightness 0.5, saturation 1 and hue (0 −
		   // 0)/1 + 2 = 2, divided by 6 and times 360 = 120.
		   float[] red_green_blue_to_hsl_array;
		   red_green_blue_to_hsl_array = new float[HSL_ARRAY_SIZE];

		   // Create floats for conversion
		   float red = red_int / 255f;
		   float green = green_int / 255f;
		   float blue = blue_int / 255f;

		   //define minimum and maximum rgb values
		   float min = 0f;
		   float max = 0f;

		   //initialize hue, luminosity, saturation
		   float hue = 0f;
		   float luminosity = 0f;
		   float saturation = 0f;

		   //get minimum of red green and blue
		   min = Math.Min(red, Math.Min(green, blue));
		   //get maximum of red green blue
		   max = Math.Max(red, Math.Max(green, blue));

		   //get luminosity
		   luminosity = (max + min) / 2f;

		   //greyscale, so hue & saturation are zero
		   if(max == min)
		   {
			   // When all channels are equal the hue is undefined and is set to 0; lightness alone
			   // carries the gray level.
			   hue = 0f;

			   saturation = 0f;
		   }
		   else
		   {
			   //get difference max and minimum color
			   float dif = max - min;
			   //HSL goes from 0 - 1 so we must
			   //convert the distance, not keep
			   //in terms or RGB 0-255
			   saturation = luminosity > .5f ? dif / (2f - max  - min) : dif / (max +  min);
			   // The hue sextant depends on which channel is largest; adding 6 when green < blue
			   // keeps the red-based hue from going negative before it is divided by 6.
			   if(red == max)
				   hue = (green - blue) / dif +  (green < blue ? 6f : 0f);
			   else if(green == max)
				   hue = (blue - red) / dif + 2f;
			   else
				   hue = (red - green) / dif + 4f;
			   hue = hue /6f;
		   }

		   red_green_blue_to_hsl_array[0] = hue * 360f;
		   red_green_blue_to_hsl_array[1] = luminosity;
		   red_green_blue_to_hsl_array[2] = saturation;

		   return red_green_blue_to_hsl_array;
		} //end method

		/// <summary> This method takes a hue, light and saturation value and then 
		/// returns an rgb array.
		/// </summary>
		private static int[] HLStoRGB(float hue, float lightness, float saturation)
		{
			// create the array
		   // to index into our color table.
		   const int HSL_ARRAY_SIZE = 3;
		   // The result holds red, green and blue as 0–255 values rounded with
		   // java.lang.Math.round. Example: hue 30, lightness 0.5 and saturation 1 give h 0.0833,
		   // temp_1 1 and temp_2 0, so red 1, green 0.5 and blue 0, which come out as (255, 128,
		   // 0).
		   int[] hsl_to_red_green_blue_array;
		   hsl_to_red_green_blue_array = new int[HSL_ARRAY_SIZE];

		   //must be in the form of 0 -1 instead of 0 - 360
		   float h = hue/360f;

		   //greyscale
		   if (saturation == 0) {
			   // With zero saturation all three channels equal lightness times 255, whatever the
			   // hue.
			   hsl_to_red_green_blue_array[0] = java.lang.Math.round(255f * lightness);
			   hsl_to_red_green_blue_array[1] = java.lang.Math.round(255f * lightness);
			   hsl_to_red_green_blue_array[2] = java.lang.Math.round(255f * lightness);
		   }
		   else
		   {

			   float temp_1;

			   //if l < 50 temp_1 = color * (1+satur), else temp_1 = color +satur -color*satur
			   temp_1 = lightness < .5f ? lightness * (1 + saturation) : lightness + saturation - lightness * saturation;
			   float temp_2;

			   // temp_1 and temp_2 are the upper and lower channel values; hueToRGB interpolates
			   // between them.
			   temp_2 = 2 * lightness - temp_1;

			   // 0- 360 = (0 - 120) Red (120 - 240) Green (240 - 360) Blue
			   float t_red = h + .33333334f;
			   // Red and blue sample the hue one third of a turn ahead of and behind green;
			   // hueToRGB wraps values outside 0–1.
			   float t_green = h;
			   float t_blue = h - .33333334f;   


			   //find from linear RGB table
			   float red = hueToRGB(temp_2, temp_1, t_red);
			   float green = hueToRGB(temp_2, temp_1, t_green);
			   float blue = hueToRGB(temp_2, temp_1, t_blue);


			   //transform to byte where FF is 255 and 0xFFFFFF is white
			   //00 is 0 and 00 0000 is black
			   hsl_to_red_green_blue_array[0] = java.lang.Math.round(red * 255f);
			   hsl_to_red_green_blue_array[1] = java.lang.Math.round(green * 255f);
			   hsl_to_red_green_blue_array[2] = java.lang.Math.round(blue * 255f);    
		   }
		   return hsl_to_red_green_blue_array;
		} //end method

		/// <summary>This function checks the supplied to against p, q, sets below 
		/// and above set points. Returns a float between of the hue
		/// for red, green or blue in the range of 0 - 1
		/// </summary>
		private static float hueToRGB(float p, float q, float t) {
		   // A single add or subtract wraps t, which is enough for inputs from HLStoRGB that lie
		   // within one turn of the range.
		   if (t < 0f) t += 1f;
		   if (t > 1f) t -= 1f;
		   
		   // The piecewise curve rises from p to q over the first sixth, stays at q up to one
		   // half, falls back to p by two thirds and stays at p. Example: t = 0.0833 with p 0 and
		   // q 1 gives 6 × 0.0833 = 0.5.
		   return t < .1666667f ? p + (q - p) * 6f * t : t < .5f ? q : t < .6666667f ? p + (q - p) * (.6666666f- t) * 6f : p;

		} //end method
		/// <summary> Clean up after a Reference Geometry Frame from deactivateion events. 
		/// </summary>
		/// <param name="rootGeometrySetFrame">
		/// </param>
		private void cleanupGeometrySetFrame(FrameAdapter rootGeometrySetFrame)
		{
			// Each child is cleared recursively and stripped of its own children before the root
			// drops all children, so nothing stays reachable under the removed frames.
			int numberOfChildrenInGeometrySet = rootGeometrySetFrame.countChildren();
			for (int i = 0; i < numberOfChildrenInGeometrySet; i++)
			{
				FrameAdapter child = rootGeometrySetFrame.getChild(i);
				child.clearRecursive();
				child.removeAllChildren();
			} // end for loop
			rootGeometrySetFrame.removeAllChildren();
		}

		private void setReferenceGeometryFrameColor(FrameAdapter rootGeometryFrame, int normalColor, int subComponentColor)
		{
			// The root gets the normal color with override on; child config frames are then
			// recolored one by one below.
			rootGeometryFrame.setColor(normalColor);
			rootGeometryFrame.setColorOverride(true);
			
			int configCount = rootGeometryFrame.countChildren();
			for (int i = 0; i < configCount; i++)
			{
				FrameAdapter configFrame = rootGeometryFrame.getChild(i);
				// Only config frames with at least one child are recolored; empty ones keep
				// whatever color they already had.
				if (configFrame.countChildren() > 0)
				{
					FrameAdapter matingFrame = configFrame.getChild(0);
					// The first child's source must be a ReferenceGeometryInstance, otherwise the
					// cast throws; its owner decides the color for the whole config frame.
					ReferenceGeometryInstance instance = (ReferenceGeometryInstance) matingFrame.getSource();
					if (!instance.getOwner().isCurrent())
					{
						//Coloring Reference Geometry Direct Child or SubComponent Child different.
						configFrame.setColor(subComponentColor);
					}
					else
					{
						configFrame.setColor(normalColor);
					}
				}
			}
		}

	
		private bool getDefaultSizeReferenceGeometry()
		{
			return defaultSizeReferenceGeometry;
		}
	
		private void hideTaggedText(Sequence taggedFieldDefinitions)
		{
			removeTaggedText(taggedFieldDefinitions);
		}
		
		private FrameAdapter makePlaneTextLabelFrame(FrameAdapter parent, PlaneXYZ plane, ExtentUV extents, bool isVisible)
		{
			// The label is moved to the upper u and v corner of the given extents, in the plane's
			// own coordinates.
			TransformXYZ labelTransform = TransformXYZ.newTranslation(extents.upper.u, extents.upper.v, 0.0);

			FrameAdapter outFrame = null;

			// Only the three standard planes get labels; for any other plane no frame is created
			// and null is returned. The matching label field is replaced each time the method runs
			// for that plane.
			if (plane.Equals(PlaneXYZ.PLANE_XY))
			{
				FrameAdapter xyLabelParentFrame = parent.newChild();
				xyLabelParentFrame.setTransform(labelTransform);
				
				xyLabelFrame = xyLabelParentFrame.newChild();
				// The label frame holds a wire mesh of the plane's text with content type 5, and
				// the parent frame that carries the transform is returned.
				xyLabelFrame.setContentType(5);
				xyLabelFrame.newWireMesh(makeXYtext());

				outFrame = xyLabelParentFrame;
			}
			else
			if (plane.Equals(PlaneXYZ.PLANE_YZ))
			{
				FrameAdapter yzLabelParentFrame = parent.newChild();
				yzLabelParentFrame.setTransform(labelTransform);

				yzLabelFrame = yzLabelParentFrame.newChild();
				yzLabelFrame.setContentType(5);
				yzLabelFrame.newWireMesh(makeYZtext());
				yzLabelFrame.setTransform(labelTransform);

				outFrame = yzLabelParentFrame;
			}
			else
			if (plane.Equals(PlaneXYZ.PLANE_ZX))
			{
				FrameAdapter zxLabelParentFrame = parent.newChild();
				zxLabelParentFrame.setTransform(labelTransform);
				
				zxLabelFrame = zxLabelParentFrame.newChild();
				zxLabelFrame.setContentType(5);
				zxLabelFrame.newWireMesh(makeZXtext());
				zxLabelFrame.setTransform(labelTransform);

				outFrame = zxLabelParentFrame;
			}
			
			return outFrame;
		}
		// does this part selection filter include selection of features?
		private bool selectFeatures()
		{
			int selectionFilter = getSelectionFilter();
			// True only when bit 8 of the filter is set, no bits of DEFAULT_TOPOLOGY_MESH_FILTER
			// are set and the current design is a part. Example: filter 8 in a part gives true if
			// that mask does not include bit 8.
			return ((selectionFilter & 8) == 8) && ((selectionFilter & DEFAULT_TOPOLOGY_MESH_FILTER) == 0) && ((DesignContext)getContext()).getCurrentDesign().isPart();
		}
	
		// does this assembly selection filter include selection of parts?
		private bool selectParts()
		{
			int selectionFilter = getSelectionFilter();
			// The mask 98344 includes bit 8, so a filter of 12 (bits 4 and 8) returns false while
			// a filter of 4 in an assembly returns true.
			return ((selectionFilter & 4) == 4) && ((selectionFilter & 98344) == 0) && ((DesignContext)getContext()).getCurrentDesign().isAssembly();
		}
	
		// does this part selection filter include selection of surfaces?
		private bool selectSurfaces()
		{
			int selectionFilter = getSelectionFilter();
			// Unlike the feature and part checks, this one does not look at whether the current
			// design is a part or an assembly.
			return ((selectionFilter & 2) == 2) && ((selectionFilter & SURFACE_DEFAULT_TOPOLOGY_MESH_FILTER) == 0);
		}
		
		private void setDefaultSizeReferenceGeometry(bool newValue)
		{
			defaultSizeReferenceGeometry = newValue;
		}
	
		// does this subassembly selection filter include selection of subassemblies?
		private bool selectSubAssemblies()
		{
			int selectionFilter = getSelectionFilter();
			// The mask 98340 includes bit 4, so a filter of 5 (bits 1 and 4) returns false while a
			// filter of 1 in an assembly returns true.
			return ((selectionFilter & 1) == 1) && ((selectionFilter & 98340) == 0) && ((DesignContext)getContext()).getCurrentDesign().isAssembly();
		}
		
		private void showTaggedText(Sequence taggedFieldDefinitions, FrameAdapter frame)
		{
			// The frame is emptied first so repeated calls replace the tagged text instead of
			// adding more of it.
			frame.removeAllChildren();
			applyTaggedText(taggedFieldDefinitions, frame);
		}

		private void updateAbstractAnnotationSet(IBusyBodyContextObject key, bool showProgress)
		{
			DesignSceneBuilder _enclosing = this;
			if (showProgress)
				BusyBodyManager.setProgressText(key, LString.getLocalizedString("DLG_DesignSceneBuilder_749")); // "Updating Annotations"
			// Both sets are cleared on every call, so turning a show status off leaves that set
			// empty after the next update.
			annotationSetFrame.removeAllChildren();
			redlineSetFrame.removeAllChildren();
			// Annotations and markups are rebuilt from the current design's holders at their own
			// mesh priorities, each only when its named show status is on.
			if (context.getShowStatus("Show 3D Annotations"))
				_enclosing.updateStandardSet(context.getCurrentDesign().getDesign().getAnnotationHolders(), annotationSetFrame, ANNOTATION_MESH_PRIORITY, key, showProgress);
			if (context.getShowStatus("Show Markups"))
				_enclosing.updateStandardSet(context.getCurrentDesign().getDesign().getRedlineHolders(), redlineSetFrame, REDLINE_MESH_PRIORITY, key, showProgress);
		}
		
		private void updateAxes(FrameAdapter rootAxisSetFrame, Sequence designSequence)
		{
			DesignSceneBuilder _enclosing = this;
			ForwardIterator it = designSequence.start();
			while (!it.atEnd())
			{
				DesignInstance design = (DesignInstance) it.nextElement();
				// A child frame is created only for designs whose geometry is visible or that are
				// current; others add nothing to the axis set.
				if (design.isGeometryVisible() || design.isCurrent())
				{
					FrameAdapter configFrame = rootAxisSetFrame.newChild();
					if (design.isCurrent())
					{
						_enclosing.updateGeometryInternal(design.getAxes(), design.getTransform(), configFrame);
					}
					else
					{
						// Axes of designs that are not current get the color for other reference
						// geometry, set on the config frame before the axes are built into it.
						configFrame.setColor(OTHER_REFERENCE_COLOR); //color the reference geometry
						_enclosing.updateGeometryInternal(design.getAxes(), design.getTransform(), configFrame);
					}
				}
			}
		}
	}
}
