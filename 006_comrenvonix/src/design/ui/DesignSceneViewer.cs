using System;

using com.ms.vjsharp.lang;

using com.renvonix.topology;
using com.renvonix.client;
using com.renvonix.design.app;
using com.renvonix.design.client;
using com.renvonix.design.app.sketchXYZ;
using com.renvonix.engineering.ui;
using com.renvonix.utils;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.ms.wfc.ui;
using com.ms.wfc.core;
using com.renvonix.geometry;
using com.renvonix.net.collaboration;
using com.renvonix.executive.locale;
using com.renvonix.collaboration;
using com.renvonix.net;
using com.fenvovio.jgl;

namespace com.renvonix.design.ui
{
	/**
	
	 * viewer - SceneBuilder - FrameAdapter.
	
	 */
	
	public partial class DesignSceneViewer : SceneViewer
	{
		/**
	
		 * Holds value of property constrainScene.
	
		 */
		private bool constrainScene;

		/**
	
		 * Forwards changes of the listener context to the alerter.
	
		 */
		private java.util.Observer modeObserver;

		/**
	
		 * Observes the general options of the user profile to control hints and shading.
	
		 */
		private java.util.Observer hintsObserver;

		/**
	
		 * Observes the user profile for color scheme changes.
	
		 */
		private java.util.Observer designColorSchemeObserver;

        private RolloverHelper rolloverHelper  = new RolloverHelper(Cursor.DEFAULT);
		private HashMap canvasSceneMap    = new HashMap();
		private HashMap arrowMap          = null;

		private bool useFlatShading                           = defaultUseFlatShading;
		private static bool defaultUseFlatShading			= false;
		/// <summary>
		/// 2 is the wireframe mode and 3 the default mode used in showWireframe. The static default
		/// is read while the field is initialised; a C# static field is already initialised when an
		/// instance is created, so the current static value applies.
		/// </summary>
		private int viewMode	                              = defaultShowWireframe ? 2 : 3;
		private static bool defaultShowWireframe			= false;
		private bool usePerspective	                          = defaultUsePerspective;
		private static bool defaultUsePerspective			= false;
		private HashMap viewModeMap = new HashMap();
		
		private bool highlightAsWireframe = false;
		private bool showCursorText = false;
		private bool showDOFText = false;
		private bool showLocationText = false;
		private bool showStatusText = false;
		private int splitterOrientation = NO_SPLIT;
		private com.renvonix.ui.PopupMenu popupMenu = null;
        private bool animateViewAndPartTransform = false;
        private bool restrictedPick = false;

		public static readonly CursorSponsor trailSegmentSponsor  = new CursorSponsor(java.lang.Class.FromType(typeof(IDesignState)), "trail_segments");

        private bool bamActive;

        private bool active;
        private bool terminated;

		public DesignSceneViewer() : this(new GeometryCanvas())
		{
		}

		/**
	
		 * constructor for a simple (non-split) scene description
	
		 */

		public DesignSceneViewer(GeometryCanvas canvas) : base(canvas)
		{
			// The observers are created here so terminate can remove the same instances. The hints
			// observer is registered later, once a canvas handle exists.
			modeObserver = new ModeObserver(this);
			hintsObserver = new HintsObserver(this);
			designColorSchemeObserver = new ColorSchemeObserver(this);
			com.renvonix.app.CommandCenter.getSingleton().validateDisplayDevice();
            // Runs before the observers are registered and before the canvas is added, so the base
            // class holds a filter before any scene builder copies it in onCreateHandleForCanvas.
            setSelectionFilter(-786448);
			registerCursorSponsors();
			getListenerContext().alerter.addObserver(modeObserver);
			ClientContext.getSingleton().getUserProfile().addObserver(designColorSchemeObserver);
            active = true;

			addCanvas(canvas);
		}

		/**
	
		 * Collaboration/customer feedback.
	
		 */
		
		public virtual void addArrow(ParticipantArrow arrow, Color color)
		{
			if (arrowMap == null)
			{
				arrowMap = new HashMap();
			}
			
			// One arrow per owner: a second arrow from the same owner replaces the first in the
			// map, but each canvas still receives the new arrow through addArrow.
			this.arrowMap.put(arrow.getOwner(), arrow);
			
			getListenerContext().processAllCanvases(new AddArrowFunction(this, arrow, color));
		}

		public override AdapterSelector getAdapterSelector()
		{
			return getBrowser().getAdapterSelector();
		}

		/**
	
		 * the default scene builder
	
		 */
		
		public override SceneBuilder getSceneBuilder()
		{
			return getDesignSceneBuilder();
		}

		/**
	
		 * return SceneBuilder for the given GeometryCanvas
	
		 */

		public override SceneBuilder getSceneBuilderForCanvas(GeometryCanvas canvas)
		{
			return getDesignSceneBuilderForCanvas(canvas);
		}

		/**
	
		 * Straightforward accessor.
	
		 */
		
		public override GeometryCanvas getActiveCanvas()
		{
			return getListenerContext().getActiveCanvas();
		}

		/**
	
		 * Covariant type return.
	
		 */
		
		public virtual DesignContext getContext()
		{
			return  (DesignContext)getEngineeringContext();
		}

		/**
	
		 * Get the last listener on the stack.
	
		 */
		
		public virtual GeometryListener getDefaultListener()
		{
			return getListenerContext().getDefaultListener();
		}

		/**
	
		 * Getter for property modeObserver.
	
		 */
		
		public virtual java.util.Observer getModeObserver()
		{
			return modeObserver;
		}

		/**
	
		 * Accessor.
	
		 */
		
		public override RolloverHelper getRolloverHelper()
		{
			// The builder is set for the last canvas before every return, so the helper always
			// works with the canvas last used.
			rolloverHelper.setSceneBuilder(getSceneBuilderForCanvas(getListenerContext().getLastCanvas()));
			return rolloverHelper;
		}

		/**
	
		 * Accessor.
	
		 */
		
		public virtual FrameAdapter getSceneFrame()
		{
			return getSceneBuilder().getSceneFrame();
		}

		/**
	
		 * the default scene builder (cast as a DesignSceneBuilder)
	
		 */
		
		public virtual DesignSceneBuilder getDesignSceneBuilder()
		{
			return getDesignSceneBuilderForCanvas(getListenerContext().getActiveCanvas());
		}

		/**
	
		 * Associate a GeometryCanvas with a DesignSceneBuilder.
	
		 * A scene builder is created on first request for a canvas,
	
		 * and receives the arrows that are already known.
	
		 */
		
		public virtual DesignSceneBuilder getDesignSceneBuilderForCanvas(GeometryCanvas canvas)
		{
			// Returns null after terminate or for a null canvas, so a builder is never created
			// again after the map is cleared. Callers that chain calls on the result must be able
			// to handle null.
			if (canvas == null  || terminated)
			{
				return null;
			}
			
			DesignSceneBuilder result = (DesignSceneBuilder) canvasSceneMap.get(canvas);
			
			if (result == null)
			{
				DesignContext context = getContext();
				DesignInstance design = context.getCurrentDesign();

				TopologyFrameBuilder builder = new TopologyFrameBuilder(canvas, false);
				
				result = new DesignSceneBuilder(this, canvas, context, builder);
				result.activate();

				// Arrows already shown are copied only when another builder exists. The very first
				// builder gets none, since no canvas was in the map when addArrow ran.
				if ((canvasSceneMap.size() > 0) && (arrowMap != null))
				{
					java.util.Enumeration keys = arrowMap.keys();
				
					while (keys.hasMoreElements())
					{
						ParticipantArrow arrow = (ParticipantArrow)arrowMap.get(keys.nextElement());
						
						if (arrow != null)
						{
							// The stored arrow's colour index is used, which may differ from the
							// Color passed to addArrow.
							result.addArrow(arrow, new Color(arrow.getColorIndex()));
						}
					}
				}
				
				// The builder is registered only after it is activated and given its arrows.
				canvasSceneMap.add(canvas, result);
			}

			return result;
		}

		/**
	
		 * Accessor.
	
		 */
		
		public virtual RayXYZ getSelectionRay(int currentX, int currentY)
		{
			return getListenerContext().getActiveCanvas().getSelectionRay(currentX,currentY);
		}

		/**
	
		 * Getter for property splitterOrientation.
	
		 */
		
		public virtual int getSplitterOrientation()
		{
			return splitterOrientation;
		}

		/**
	
		 * Mapping function.
	
		 */
		
		private ExtentUV getExtentUV(ExtentXYZ targetExtent)
		{
			GeometryCanvas canvas = getListenerContext().getActiveCanvas();

			ExtentUV result = canvas.getFrontPlaneExtents(targetExtent, 
				(!canvas.isUsingPerspective() ? canvas.getSceneTransform() : TransformXYZ.IDENTITY_TRANSFORM));

			// Adds 10% of the width and of the height to the extent. For a 100 by 50 extent,
			// expand receives 10 and 5.
			return result.expand(result.getWidth()*0.1,result.getHeight()*0.1);
		}

		/**
	
		 * Getter for property highlightWireframe.
	
		 */

		public virtual bool highlightWireframe()
		{
			return isWireframeShown() || highlightAsWireframe;
		}

		public override void invalidate()
		{
			getListenerContext().invalidateAllCanvases();
		}

		/**
	
		 * Getter for property active.
	
		 */

		public virtual bool isActive()
		{
			return active;
		}
	
		/**
	
		 * Getter for property bamActive.
	
		 */
		
		public virtual bool isBamActive()
		{
			return bamActive;
		}

		/**
	
		 * Getter for property useFlatShading.
	
		 */

		public virtual bool isFlatShading()
		{
			return getActiveCanvas().isFlatShading();
		}
		
		/**
	
		 * Getter for property useGouraud.
	
		 */
		
		public virtual bool isGouraudShading()
		{
			GeometryCanvas scene = getActiveCanvas();
			// Returns false when there is no active canvas, instead of throwing.
			return scene != null ? (!scene.isFlatShading() ) : false;
		}
		private bool isReducingDetail()
		{
			return (isBamActive() && getContext().getBigAssemblyPropertiesMediator().getWorkspaceRemoveDetails());
		}

		private bool isHidingTopologyEdges()
		{
			return (isBamActive() && getContext().getBigAssemblyPropertiesMediator().getWorkspaceRemoveEdges());
		}

		/**
	
		 * Getter for property usePerspective.
	
		 */
		
		public virtual bool isUsingPerspective()
		{
			GeometryCanvas scene = getActiveCanvas();
			return scene != null ? scene.isUsingPerspective() : false;
		}

		/**
	
		 * Getter for property isWireframeShown.
	
		 */
		
		public virtual bool isWireframeShown()
		{
			DesignSceneBuilder sceneBuilder = getDesignSceneBuilder();
			// Before any builder exists, the stored viewMode is used; 2 means wireframe.
			int result = (sceneBuilder != null ? sceneBuilder.getCurrentViewMode() : viewMode);
			return result == 2;
		}

		/**
	
		 * Move the center of the focus to the specified point.
	
		 */
        
		public virtual void panTo(PointXYZ point)
		{
			GeometryCanvas canvas = getActiveCanvas();

			// transform the point to screen coordinates
			Point screenPoint = canvas.worldToScreen(point);
			
			// convert the point to the local active plane
			PointUV localPoint = canvas.getFrontPoint(screenPoint.x,screenPoint.y);
			
			// compute how far we have to move it, to center it
			PointUV viewCenter = canvas.getViewportExtents().getCenter();
			// Subtracts the view centre from the local point to get the pan distance that brings
			// the point to the centre.
			PointUV viewCenterMinusLocalPoint = localPoint.subtract(viewCenter);
			
			// pan to the new center
			canvas.panViewport(viewCenterMinusLocalPoint.u,viewCenterMinusLocalPoint.v);
		}

		/**
	
		 * Collaboration/customer feedback.
	
		 */
		
		public virtual void placeArrow(ParticipantArrow arrow)
		{
			// Nothing happens before the first addArrow, because the map is created lazily there.
			if (this.arrowMap != null)
			{
				ParticipantArrow existingArrow = (ParticipantArrow)arrowMap.get(arrow.getOwner());

				if (existingArrow != null)
				{
					// This doesn't directly affect the scene - the scene change happens in each canvas' visualization method
					existingArrow.setInterestPoint(arrow.getInterestPoint());
					existingArrow.setOrientation(arrow.getOrientation());
					
					getListenerContext().processAllCanvases(new PlaceArrowFunction(this, existingArrow));
				}
			}
		}

		/**
	
		 * Redraw ourselves.
	
		 */
		
		public virtual void redraw()
		{
			getListenerContext().getActiveCanvas().render();
		}

		/**
	
		 * Collaboration/customer feedback.
	
		 */
		
		public virtual void removeArrows(PeerEndPoint arrowOwner)
		{
			if (this.arrowMap != null)
			{
				// A null owner clears every arrow; the null is also passed to each builder's
				// removeArrows.
				if (arrowOwner == null)
				{
					this.arrowMap.clear();
				}
				else
				{
					this.arrowMap.remove(arrowOwner);
				}
				
				getListenerContext().processAllCanvases(new RemoveArrowsFunction(this, arrowOwner));
			}
		}
		
		/**
	
		 * Remove a prev registered overlay
	
		 */
		
		public virtual void removeOverlayImage(String identifier)
		{
			getListenerContext().getActiveCanvas().removeOverlayImage(identifier);
		}

		/**
	
		 * Take a 'picture' of the scene.  The argument must
	
		 * be drop-compatible with the scene.
	
		 */
		
		public virtual void saveBitmapSnapshot(Bitmap bitmap)
		{
			GeometryCanvas canvas = getActiveCanvas();
			canvas.getSnapshot(bitmap);
		}
		
		/**
	
		 * Save a snapshot of the current active canvas to a JPG file 
	
		 * Use the native pixel width and height of the canvas
	
		 */
		
		public virtual void saveJPGSnapshot(String filename)
		{
			GeometryCanvas canvas = getActiveCanvas();
			saveJPGSnapshot(filename, canvas.getWidth(), canvas.getHeight());
		}

		/**
	
		 * Save a snapshot of the current active canvas to a JPG file 
	
		 * with the given image width and height
	
		 */
		
		public virtual void saveJPGSnapshot(String filename, int width, int height)
		{
			GeometryCanvas canvas = getActiveCanvas();
			canvas.saveJPGSnapshot(filename, width, height);
		}

		/**
	
		 * Setter for property active.
	
		 */
		
		public virtual void setActive(bool active)
		{
			// Canvases are told only when the state actually changes.
			if (this.active != active)
			{
				this.active = active;

				if (getListenerContext() != null)
				{
					getListenerContext().processAllCanvases(new SetActiveFunction(this, active));
				}
			}
		}
		
		/**
	
		 * Setter for property activeLightGroup.
	
		 */
		
		public virtual void setActiveLightGroup(int targetLightGroup)
		{
			if (getListenerContext() != null)
			{
				GeometryCanvas canvas = getListenerContext().getActiveCanvas();
				canvas.setActiveLightGroup(targetLightGroup, true);
				canvas.invalidate();
                getAlerter().noteChanges();
			}
		}
		
		/**
	
		 * Pass the hint settings on to the browser.
	
		 */
		
		public override void setBrowser(IEngineeringWorkspaceEditor browser)
		{
			base.setBrowser(browser);
			browser.setShowDOFText(this.showDOFText);
			browser.setShowLocationText(this.showLocationText);
			browser.setShowStatusText(this.showStatusText);
			getListenerContext().setExceptionHandler(browser.getEngineeringContext());
			rolloverHelper.setBrowser(browser.getStandardBrowser());
		}

		/**
	
		 * to allow the back end (the viewer container - the design context - a width/height changer, 
	
		 * a rotation tool front end) to control the behavior of the scene viewer via operations 
	
		 * inside a registered listener.
	
		 */
		
		public virtual void setDefaultListener(GeometryListener listener)
		{
			getListenerContext().setDefaultListener(listener);
		}
		
		public virtual void setCanPickSectionedTopology(bool canPickSectionedTopology)
		{
			// restrictedPick holds the inverse of the argument, so equal values mean the requested
			// state differs from the current one. Only then are the flag and every existing scene
			// builder updated; builders created later do not pass through this loop.
			if (restrictedPick == canPickSectionedTopology)
			{
				restrictedPick = !canPickSectionedTopology;
				
				ForwardIterator i = canvasSceneMap.start();
				while (i.hasMoreElements())
				{
					((DesignSceneBuilder)((Pair)i.nextElement()).second).setRestrictedPick(restrictedPick);
				}
			}
		}

		/**
	
		 * Setter for property useFlatShading.
	
		 */
		
		public virtual void setFlatShading()
		{
			if (getListenerContext() != null)
			{
				GeometryCanvas canvas = getListenerContext().getActiveCanvas();
				canvas.setFlatShading(true);
				this.useFlatShading = true;
				canvas.invalidate();
                getAlerter().noteChanges();
			}
		}

		/**
	
		 * Take steps to keep the scene animating at acceptable speeds
	
		 */
		
		private void startAnimatingView()
		{
			GeometryCanvas canvas = getListenerContext().getActiveCanvas();
            // Remedial rendering and mesh refinement stay off until stopAnimatingView turns them
            // back on, so the two calls must be paired.
            getActiveCanvas().enableRemedialRendering(false);
			getActiveCanvas().setWantRemedial(false);
			canvas.suspendMeshRefinements();
			
			// Cleared first so stopAnimatingView restores nothing unless this call records parts
			// again.
			viewModeMap = null;
			
			Sequence parts = getContext().getAllParts();
			
			// If there are sufficiently many parts to worry about framerate, then
			if (parts.size() > 20)
			{
				viewModeMap = new HashMap();
				
				ForwardIterator i = parts.start();
				
				while(!i.atEnd())
				{
					PartInstance inst = (PartInstance)i.nextElement();
					
					com.fenvovio.jgl.HashSet set = new com.fenvovio.jgl.HashSet();
					Sequence viewModePartSeq = null;
					
					set.add(inst);
					
					int viewMode = getViewMode(set);
						
					// Only parts in mode 3 or 5 are recorded, grouped by mode, and switched to
					// mode 1; parts in other modes stay unchanged.
					if (viewMode == 3 || viewMode == 5)
					{
						if (viewModeMap.get(new java.lang.Integer(viewMode)) == null)
						{
							viewModePartSeq = new com.fenvovio.jgl.Array();
							viewModeMap.add(new java.lang.Integer(viewMode), viewModePartSeq);
						} 
						else viewModePartSeq = (Sequence)viewModeMap.get(new java.lang.Integer(viewMode));
						
						viewModePartSeq.add(inst);
						
						// Do not recalculate the part's figures here; the original view modes are restored
						//	at the end of the animation
						getDesignSceneBuilder().setViewModeNoUpdate(1, 
							new com.fenvovio.jgl.Array(1, inst));
					}
				}		
			}			
		}
		
		/**
	
		 * Stop take steps to keep the scene animating at acceptable speeds
	
		 */
		
		private void stopAnimatingView()
		{
			GeometryCanvas canvas = getListenerContext().getActiveCanvas();
			
			if (viewModeMap != null)
			{
				ForwardIterator i = viewModeMap.start();
				
				while(!i.atEnd())
				{
					Pair namePair = (Pair)i.nextElement();
					
					int viewMode = ((java.lang.Integer)namePair.first).intValue();
					Sequence parts = (Sequence)namePair.second;
					
					getDesignSceneBuilder().setViewModeNoUpdate(viewMode, parts);
				}
				
				viewModeMap = null;
			}
			
			canvas.resumeMeshRefinements();
			getActiveCanvas().enableRemedialRendering(true);
			getActiveCanvas().setWantRemedial(true);
		}

		public virtual void rollCameraByAngle(double angleInDegrees, bool clockwise)
		{
			GeometryCanvas activeCanvas = getActiveCanvas();
			
			// Rotate about the current camera position (e.g. do the rotation last)
			TransformXYZ rotation = activeCanvas.getCameraTransform();
			
			// And calculate the transform by rotating about the center of the scene
			RayXYZ test = activeCanvas.getSelectionRay(activeCanvas.getWidth()/2, activeCanvas.getHeight()/2);
			// The roll axis is the ray through the canvas centre, so the view turns about the line
			// of sight.
			AxisXYZ rotationAxis = new AxisXYZ(test.start, test.getVector());
		
			// The angle is negated for counter-clockwise rolls
			double angle = (!clockwise ? -angleInDegrees : angleInDegrees);
		
			TransformXYZ rollTransform = TransformXYZ.newRotationAboutAxis(AngleUV.fromDegrees(angle), rotationAxis);

			// The roll is applied after the current camera rotation.
			TransformXYZ rolledRotationTransform = rollTransform.multiply(rotation);

			// A null extent means the zoom factor is 1.0 when the change is not animated.
			setViewRotationAndZoomToExtent(rolledRotationTransform, null);
		}
			
		/**
	
		 * Animated camera restordering, current behavior maintains extents on dolly.
	
		 */
		
		public virtual void setViewRotationAndZoomToFit(TransformXYZ targetTransform)
		{
			bool didAnimate = true;
			// Animation is tried only when enabled. If it reports failure, the transform is
			// applied at once by the same path used when animation is off.
			GeometryCanvas activeCanvas = getListenerContext().getActiveCanvas();
			if (animateViewAndPartTransform)
			{
				didAnimate = animateViewTransform(targetTransform, ZOOM_TO_FIT, null, null);
			}

			if (!animateViewAndPartTransform || !didAnimate) {
				activeCanvas.setSceneTransform(targetTransform);
				zoomToFit();
                getDesignSceneBuilder().updateZoom(null);
            }
		}

		/**
	
		 * Setter for property viewRotation.
	
		 */
		
		public virtual void setViewRotationAndZoomToExtent(TransformXYZ targetTransform, Object extent)
		{
			bool didAnimate = true;
			GeometryCanvas activeCanvas = getListenerContext().getActiveCanvas();
			if (animateViewAndPartTransform)
			{
				didAnimate = animateViewTransform(targetTransform, ZOOM_TO_EXTENT, extent, null);
			}
			
			if (!animateViewAndPartTransform || !didAnimate){
				activeCanvas.setSceneTransform(targetTransform);
				if (extent is ExtentUV)
				{
					zoomToExtents((ExtentUV) extent);
				}
				else if (extent is ExtentXYZ)
				{
					zoomToExtents(getExtentUV((ExtentXYZ) extent));
				}
				else
				{
					// With no extent, or one of an unknown type, the zoom factor is 1.0.
					zoom(1.0);
				}
                getDesignSceneBuilder().updateZoom(null);
            }
		}
		
		/**
	
		 * Setter for property viewRotation, pan
	
		 */
		
		public virtual void setViewRotationAndPan(TransformXYZ targetTransform, PointXYZ targetCenter, bool zoomToFit)
		{
			bool didAnimate = true;
			GeometryCanvas activeCanvas = getListenerContext().getActiveCanvas();

			if (animateViewAndPartTransform)
			{
				if (zoomToFit)
				{
					didAnimate = animateViewTransform(targetTransform, ZOOM_TO_FIT, null, targetCenter);
				}
				else
				{
					didAnimate = animateViewTransform(targetTransform, ZOOM_NONE, null, targetCenter);
				}
			}

			if (!animateViewAndPartTransform || !didAnimate)
			{
				activeCanvas.setSceneTransform(targetTransform);
				panTo(targetCenter);
				if (zoomToFit)
				{
					this.zoomToFit();
				}
			}
		}

		/**
	
		 * Translate the active canvas camera to feed view.
	
		 */
		
		private void transformViewWithoutAnimation(GeometryCanvas activeCanvas, TransformXYZ targetTransform, int zoomOption, 
			Object targetExtent, PointXYZ targetCenter)
		{
			activeCanvas.suspendRender();
		
			if (targetTransform != null)
			{
				// Set the target transform
				activeCanvas.setSceneTransform(targetTransform);
			}

			// Recalculate the viewport extents
			if (zoomOption == ZOOM_TO_FIT)
			{
				zoomToExtents(getZoomToFitExtents());
			} 
			else if (zoomOption == ZOOM_TO_EXTENT && targetExtent != null)
			{
				if (targetExtent is ExtentUV)
				{
					zoomToExtents((ExtentUV) targetExtent);
				}
				else if (targetExtent is ExtentXYZ)
				{
					zoomToExtents(getExtentUV((ExtentXYZ) targetExtent));
				}
				else
				{
					zoom(1.0);
				}
			}
			
			// Pan to the targetCenter
			if (targetCenter != null)
			{
				panTo(targetCenter);
			}
			
			activeCanvas.resumeRender();
		}

		/**
	
		 * Get the rotation (or initial orientation) of a design/part instance in the
	
		 * coord. system of the root assembly (first assembly open for editing)
	
		 */
		 
		private TransformXYZ getTransformRelativeToRoot(DesignInstance inputInstance)
		{
			// Dedicated assemblies use the transform of the last edited design. An instance with
			// no owner uses the identity transform. Other owners must be InclusionInstances.
			return (inputInstance.isDedicatedAssembly() == true ? getTransformRelativeToRoot(getContext().getLastEditedDesign()) 
				: (inputInstance.getOwner() == null ? TransformXYZ.IDENTITY_TRANSFORM : inputInstance.getOwner().getTransform()));
		}
		
		/**
	
		 * Take steps to animate mating..
	
		 */
		
		public virtual void animateMating(IMating mating)
		{
			// Only design mate operations are animated; others return with nothing done.
			if (!(mating.getOperation() is IDesignMateOperation))
			{
				return;
			}
			
			IDesignMateOperation operation = (IDesignMateOperation)mating.getOperation();
			
			// Get and update the active canvas
			GeometryCanvas activeCanvas = getListenerContext().getActiveCanvas();
            
            PointXYZ focusPoint = null;
			
			// Get the two objects to animate
			com.fenvovio.jgl.Array sequenceToAnimate = new com.fenvovio.jgl.Array();

			IMember firstMember = operation.getFirstMember();
			IMember secondMember = operation.getSecondMember();
			
			com.renvonix.topology.ITopologyObject firstTopologyObject = null;
			
			if (firstMember != null)
			{
				sequenceToAnimate.add(firstMember);

				Object first = operation.getFirstTarget(false);
				
				// If it's not a surface, it must be an edge or vertex				
				if (first is ITopologyObject)
				{
					firstTopologyObject = (ITopologyObject)first;

					DesignInstance targetDesign = getContext().findTargetDesign(firstMember);
					FrameAdapter firstFrame = (FrameAdapter)activeCanvas.forceVisualForObject(targetDesign);
    								
    				TransformXYZ transformToFirstMember = firstFrame.getTransform();
    								
					// The easy way to compute the center of the first topology object is the 
					//	just transform the bounding box center point
					PointXYZ firstMemberCenter = transformToFirstMember.transform(
						firstTopologyObject.getExtents().getCentroid()); 

                    focusPoint = firstMemberCenter;                  
				}
			}
			
			if (secondMember != null)
			{
				sequenceToAnimate.add(secondMember);
				
                // The second target sets the focus only when the first one gave none.
                if (focusPoint == null)
				{
				    Object second = operation.getSecondTarget(false);

                    // If it's not a surface, it must be an edge or vertex				
                    if (second is ITopologyObject)
				    {
					    ITopologyObject secondTopologyObject = (ITopologyObject)second;

					    DesignInstance targetDesign = getContext().findTargetDesign(secondMember);
					    FrameAdapter secondFrame = (FrameAdapter)activeCanvas.forceVisualForObject(targetDesign);
    								
					    TransformXYZ transformToSecondMember = secondFrame.getTransform();
    								
					    // The easy way to compute the center of the second topology object is the 
					    //	just transform the bounding box center point
					    PointXYZ secondMemberCenter = transformToSecondMember.transform(
						    secondTopologyObject.getExtents().getCentroid()); 

                        focusPoint = secondMemberCenter;
				    }
                }
            }
			
            // Members are animated even when no focus point was found, in which case null is
            // passed.
            animatePartAdapters(sequenceToAnimate, focusPoint);

		}
		
		/**
	
		 * Setter for property showSilhouetteEdges.
	
		 */
		
		public virtual void setShowSilhouetteEdges(bool value)
		{
			if (getListenerContext() != null)
			{
				getListenerContext().processAllCanvases(new SilhouetteEdgesFunction(this, value));

                getAlerter().noteChanges();
			}
		}

		/**
	
		 * Setter for property followingCanvas.
	
		 */
		
		/// <summary>The canvas whose view this viewer follows; null for none.</summary>
		private GeometryCanvas followingCanvas;

		public virtual void setFollowingCanvas(GeometryCanvas canvas)
		{
			followingCanvas = canvas;
		}

		/**
	
		 * Setter for property useGouraud.
	
		 */
		
		public virtual void setGouraudShading()
		{
			
			if (getListenerContext() != null)
			{
				bool optimize = getContext().getBigAssemblyPropertiesMediator().getWorkspaceCoarseDisplay();
				GeometryCanvas canvas = getListenerContext().getActiveCanvas();
				// In Gouraud mode the canvas can still use flat shading when a big assembly is
				// active with coarse display; useFlatShading records only the user's choice.
				canvas.setFlatShading(isBamActive() && optimize);
				this.useFlatShading = false;
				canvas.invalidate();
                getAlerter().noteChanges();
			}
		}

		/**
	
		 * Register an OverLay
	
		 */
		
		public virtual void setOverlayImage(String identifier, Image image, Point location)
		{
			getListenerContext().getActiveCanvas().setOverlayImage(identifier, image, location);
		}

		/**
	
		 * to toggle between perspective and orthographic views, for demo purposes
	
		 */

		public virtual void setPerspective(bool usePerspective)
		{
			getListenerContext().getActiveCanvas().setPerspective(usePerspective);
            getAlerter().noteChanges();
		}

		/**
	
		 * Setter for property popupMenu.
	
		 */
		
		public virtual void setPopup(com.renvonix.ui.PopupMenu popupMenu)
		{
			this.popupMenu = popupMenu;

			getListenerContext().processAllCanvases(new PopupMenuFunction(this, popupMenu));
		}

		/**
	
		 * Overridden for special case code.
	
		 */
		
		public override void setSelectionFilter(int filter)
		{
			// When this bit is set, the vertex adapters are refreshed before the base class stores
			// the filter. getBrowser() must then be a DesignEditor, or the cast throws.
			if ((filter & 524288) == 524288)
			{
				((DesignEditor) getBrowser()).updateVertexAdapters();
			}
			base.setSelectionFilter(filter);
		}

		/**
	
		 * Setter for property statusText.
	
		 */
		
		public virtual void setShowStatusText(String identifier, bool showStatusText)
		{
			getListenerContext().getActiveCanvas().setShowStatusText(identifier, showStatusText);
		}

		public virtual void setStatusText(String statusText)
		{
			getListenerContext().getActiveCanvas().setStatusText(statusText);
		}
		
		/**
	
		 * (re)set the string display at absolute positions.
	
		 */
		
		public virtual void setStatusText(String identifier, int xOffset, int width, int yOffset, int foregroundColor, int backgroundColor, String text)
		{
			getListenerContext().getActiveCanvas().setStatusText(identifier, xOffset, width, yOffset, foregroundColor, backgroundColor, text);
		}

		/**
	
		 * Replaces only the topology part of the selection filter.
	
		 */
		
		public virtual void setTopologySelectionFilter(int topologyFilter)
		{
			// Only the bits in this mask are taken from the argument, and all other bits of the
			// current filter are kept. For example, with a current filter of 0 and an argument of
			// -1, the result is 622637.
			int newFilters = topologyFilter & 622637;
			int protectedFilters = getSelectionFilter() & ~622637;
			setSelectionFilter(protectedFilters | newFilters);
		}
		public virtual void setSurfaceSelectionFilter(int topologyFilter)
		{
			// Same merge as the topology filter, but with this mask; bits outside it keep their
			// current values.
			int newFilters = topologyFilter & 278546;
			int protectedFilters = getSelectionFilter() & ~278546;
			setSelectionFilter(protectedFilters | newFilters);
		}

		public override void setViewPoint(ViewPoint @event, bool force)
		{
			setViewPoint(@event,force,false);
		}

		public override void setViewPoint(ViewPoint @event, bool force, bool animate)
		{
			// If a following canvas is set, it always receives the view point. Otherwise the
			// active canvas is used only when force is true; without force the call does nothing.
			GeometryCanvas canvas = (followingCanvas == null ? (force == false ? null : getListenerContext().getActiveCanvas()) : followingCanvas);

			if (canvas != null)
			{
				TransformXYZ transform = null;
				ExtentUV extents = null;

				// scene modification
				canvas.suspendRender();

				canvas.setPerspective(@event.isPerspective);

				// A transform whose inverse is null is dropped, and the canvas keeps its current
				// rotation.
				if (@event.transform.invert() != null)
				{
					transform = @event.transform;
				}

				// Extents with a zero width or height are ignored, so the viewport is not
				// collapsed.
				if ((@event.extents.getWidth() > 0) && (@event.extents.getHeight() > 0)) 
				{
					extents = @event.extents;
				}

				// The animated path works on the active canvas, not on the chosen canvas, and
				// passes null transforms and extents on unchanged.
				if (animate)
				{
					setViewRotationAndZoomToExtent(transform, extents);
				}
				else
				{
					if (transform != null)
					{
						canvas.setSceneTransform(transform);
					}
		
					if (extents != null)
					{
						canvas.setViewportExtents(extents);
					}
				}

				// Render stays suspended across the transform, extents and zoom update, so the
				// change is drawn once.
				getDesignSceneBuilderForCanvas(canvas).updateZoom();

				// let people watch the change
				canvas.resumeRender();
                getAlerter().noteChanges();
			}
		}

		/**
	
		 * Show normal to given plane.
	
		 */

		public virtual void showNormalToPlane(PlaneXYZ plane, bool reverse)
		{
			showNormalToPlane(plane, reverse, true);
		}
		
		public virtual void showNormalToPlane(PlaneXYZ plane, bool reverse, bool alignToAxes)
		{	
			PlaneXYZ localPlane = plane;

			// Reversing flips the normal and keeps the plane's U direction.
			if (reverse)
			{
				VectorXYZ u = plane.getUvector();
				VectorXYZ n = plane.normal.reverse();
				localPlane = new PlaneXYZ(plane.origin, n, u);
			}
			
			if (alignToAxes)
			{
				localPlane = localPlane.alignToAxes();
			}
			
			// The view transform is the inverse of the plane's frame, so the plane faces the
			// camera.
			TransformXYZ transform = localPlane.asTransform().invert();
			
			setViewRotationAndZoomToFit(transform);
		}

		/**
	
		 * Setter for property wireframe.
	
		 */
		
		public virtual void showWireframe(bool showWireframe)
		{
			GeometryCanvas canvas = getListenerContext().getActiveCanvas();

			// The view mode is changed under the canvas synchronizer so rendering does not see a
			// half-applied mode.
			lock(canvas.getSynchronizer())
			{
				getDesignSceneBuilder().setViewMode(showWireframe == false ? 3 : 2);
				canvas.invalidate();
                getAlerter().noteChanges();
			}
		}
		
		/**
	
		 * Setter for the view mode of the whole scene.
	
		 */
		public virtual void setViewMode(int viewMode)
		{
			GeometryCanvas canvas = getListenerContext().getActiveCanvas();

			lock(canvas.getSynchronizer())
			{
				getDesignSceneBuilder().setViewMode(viewMode);
				canvas.invalidate();
                getAlerter().noteChanges();
			}
		}

		/**
	
		 * Setter for the view mode of the selected parts.
	
		 */
		public virtual void setViewModeForSelectedParts(int viewMode)
		{
			GeometryCanvas canvas = getListenerContext().getActiveCanvas();

			lock(canvas.getSynchronizer())
			{
				getDesignSceneBuilder().setViewMode(viewMode, getSelectedParts());
				canvas.invalidate();
                getAlerter().noteChanges();
			}
		}
		
		/**
	
		 * Setter for property highlightWireframe.
	
		 */
		
		public virtual void showHighlightsAsWireframe(bool highlightWireframe)
		{
			// Nothing changes when the value is already set; otherwise the builder is refreshed to
			// redraw the highlights.
			if (highlightWireframe != this.highlightAsWireframe)
			{
				GeometryCanvas canvas = getListenerContext().getActiveCanvas();

				lock(canvas.getSynchronizer())
				{
					this.highlightAsWireframe = highlightWireframe;
					// adjust the wireframe display
					getDesignSceneBuilder().refresh();
					canvas.invalidate();
                    getAlerter().noteChanges();
				}
			}
		}

		/**
	
		 * Get the SplitViewer, and tell it what to do.
	
		 */
		
		public virtual Control split(int orientation)
		{
			Control current = getControl();
			Control result = current;
			
			if (orientation != splitterOrientation)
			{
				switch (orientation)
				{
					case SPLIT_FOUR_WAYS:
						SplitViewer splitViewer;

						if (current is GeometryCanvas)
						{
							splitViewer = subSplit((GeometryCanvas) current, SPLIT_HORIZONTAL);
						}
						else
						{
							splitViewer = (SplitViewer)current;
						}

						// Each half of the first split is split the other way, which gives four
						// canvases.
						int vertOrHoriz = splitViewer.getOrientation() == SPLIT_HORIZONTAL ? 0 : 1;
						subSplit((GeometryCanvas)splitViewer.getExplorer(), vertOrHoriz);
						subSplit((GeometryCanvas)splitViewer.getContents(), vertOrHoriz);

						result = splitViewer;
						break;
						
					case SPLIT_HORIZONTAL:
					case SPLIT_VERTICAL:
						// Horizontal becomes 1 and vertical 0, which is the argument passed to
						// subSplit and setOrientation.
						int newOrientation = (orientation == SPLIT_HORIZONTAL ? 1 : 0);

						switch (splitterOrientation)
						{
							case SPLIT_FOUR_WAYS:
								SplitViewer current4split = (SplitViewer)current;

								unsplit((SplitViewer)current4split.getExplorer());
								unsplit((SplitViewer)current4split.getContents());
								
								// this leaves a single split, which is reoriented
								((SplitViewer)current).setOrientation(newOrientation);
								break;
							
							case SPLIT_HORIZONTAL:
							case SPLIT_VERTICAL:
								((SplitViewer)current).setOrientation(newOrientation);
								break;
							
							default: // NO_SPLIT or unknown
								result = subSplit((GeometryCanvas)current, newOrientation);
								break;
						}
						break;
					
					case NO_SPLIT:
					default:
						result = current;
						// Splits are undone until a canvas is left, keeping the explorer side of
						// each split. The result must be a GeometryCanvas.
						while (result is SplitViewer)
						{
							// Chip away at the stack of view splits, returning the target GeometryCanvas to normal size
							result = unsplit((SplitViewer)result);
						}
					
						((GeometryCanvas) result).setIndicatorImage(null);
						break;
				}
							
				// The orientation is recorded only when it changed. The indicator and invalidation
				// below run on every call.
				splitterOrientation = orientation;
				setControl(result);
			}
			
			GeometryCanvas canvas = getListenerContext().getActiveCanvas();
			canvas.setShowIndicator(orientation != NO_SPLIT);
			canvas.invalidate();
            getAlerter().noteChanges();
	
			return result;
		}
		
		/**
	
		 * Start progress meter, etc.
	
		 */
		
		public override void startChangingView()
		{
			startChangingView(false);
		}
		public override void startChangingView(bool allowDetailReduction)
		{
			// Detail and edge reduction are applied only when the caller allows them and the
			// big-assembly settings ask for them. stopChangingView always clears both.
			if (allowDetailReduction)
			{
				if (isReducingDetail())
				{
					getActiveCanvas().setReduceDetails(true);
				}
				if (isHidingTopologyEdges())
				{
					getActiveCanvas().setHideTopologyEdges(true);
				}
			}
			base.startChangingView();
			SketchListener sketchListener = (SketchListener)getListenerContext().stackContainsListener(java.lang.Class.FromType(typeof(SketchListener)));

			if (sketchListener != null)
			{
				sketchListener.onStartChangingView();
			}
		}

		/**
	
		 * Stop indication of progress, etc.
	
		 */
	
		public override void stopChangingView()
		{
			// Cleared on every stop, whether or not they were set.
			getActiveCanvas().setReduceDetails(false);
			getActiveCanvas().setHideTopologyEdges(false);
			base.stopChangingView();
			SketchListener sketchListener = (SketchListener)getListenerContext().stackContainsListener(java.lang.Class.FromType(typeof(SketchListener)));

			if (sketchListener != null)
			{
				sketchListener.onStopChangingView();
			}
		}

		public override void terminate()
		{
            // Set first so that any builder request made during teardown returns null instead of
            // creating a new builder.
            terminated = true;
			ForwardIterator i = canvasSceneMap.start();
			while(!i.atEnd())
			{
				Pair geometryCanvasMapping = (Pair)i.nextElement();
				DesignSceneBuilder sceneBuilder = (DesignSceneBuilder)geometryCanvasMapping.second;
				sceneBuilder.deactivate();
			}
			
			// Builders are deactivated before the map is cleared. After this,
			// getDesignSceneBuilderForCanvas returns null for every canvas.
			this.canvasSceneMap.clear();

			// if we're lingering, turn it off
			setActive(false);
			
			if (getListenerContext().getDefaultListener() != null)
			{
				getListenerContext().getDefaultListener().deactivate();
			}

			// All three observers registered in the constructor and onCreateHandleForCanvas are
			// removed before the base class terminates.
			getListenerContext().alerter.deleteObserver(modeObserver);
			Profile userProfile = ClientContext.getSingleton().getUserProfile();
			userProfile.deleteObserver(this.designColorSchemeObserver);
			userProfile.deleteObserver(this.hintsObserver);

			base.terminate();
		}

		/**
	
		 * Main observer method.
	
		 */
		
		public override void updateContextViewer(Object argument)
		{
			DesignInstance targetDesignInstance = null;
			
			// Only a summary holding exactly one note can target a design instance or start a
			// mating animation.
			if (argument is ObservationSummary)
			{
				// See if we should warp to some mating target
				if (((ObservationSummary)argument).countNotes() == 1)
				{
					Object noteObject = ((ObservationSummary)argument).getNote(0).getObject();
					
					if (noteObject is DesignInstance) 
					{
						targetDesignInstance = (DesignInstance)noteObject;
					}
					
					// Only do animations if we are in the target assembly (and not an explosion viz)
					if (noteObject is IDesignMating)
					{
						IDesignMating mating = (IDesignMating)noteObject;
						
						// Matings animate only when the current design is the mating's assembly.
						if (getContext().getCurrentDesign().getDesign() == mating.getAssembly())
						{
							animateMating(mating);
						}
					}
				}
				
				// Any summary whose first note is a Profile refreshes the fast display mode. It
				// zooms to fit only when no sketch listener is active and the design has no
				// extents.
				if (((ObservationSummary)argument).countNotes() >= 1)
				{
					Object noteObject = ((ObservationSummary)argument).getNote(0).getObject();
					
					if (noteObject is Profile)
					{
						SketchListener sketchListener = (SketchListener)getListenerContext().stackContainsListener(java.lang.Class.FromType(typeof(SketchListener)));
						SketchXYZListener sketchXYZListener = (SketchXYZListener)getListenerContext().stackContainsListener(java.lang.Class.FromType(typeof(SketchXYZListener)));

						// If we're not in sketching mode, and the design has no extents
						if (sketchListener == null
							&& sketchXYZListener == null
							&& this.getContext().getCurrentDesign().getDesign().getExtentsAll(null) == null)
						{
							zoomToFit();
						}
						
						updateFastDisplayMode();
					}
				}
			}

			// Both flags are computed once, before the loop, and shared by every canvas.
			bool modelRebuilt = rebuildScene(argument);
			bool meshesToRefine = refineMeshes(argument);

			ForwardIterator i = canvasSceneMap.start();
		
			while (i.hasMoreElements())
			{
				Pair pair          = (Pair)i.nextElement();
				GeometryCanvas canvas = (GeometryCanvas)pair.first;
				DesignSceneBuilder sb     = (DesignSceneBuilder)pair.second;
				IBusyBodyContextObject key = null;
				
				// Each canvas is updated under its own synchronizer, with rendering suspended so
				// the update is drawn once.
				lock (canvas.getSynchronizer())
				{
					canvas.suspendRender();

					canvas.executeDeferedComCalls();
				
					key = getContext().getRootSession().getBusyBodyContext();

					updateDesignContext(sb, targetDesignInstance, key, modelRebuilt, meshesToRefine);

					canvas.setCursorText(null);

					canvas.resumeRender();
				}
			}
		
			// In case we never seas the context before...
			validateSelectionFilter();

            getAlerter().noteChanges();
		}
		
		public virtual void updateContextViewerColors(Object argument)
		{
			ForwardIterator i = canvasSceneMap.start();
		
			while (i.hasMoreElements())
			{
				Pair pair          = (Pair)i.nextElement();
				GeometryCanvas canvas = (GeometryCanvas)pair.first;
				DesignSceneBuilder sb     = (DesignSceneBuilder)pair.second;
				
				// The scheme is read from the profile again for each canvas; every builder gets
				// the current scheme.
				Profile designProfile = (Profile) ClientContext.getSingleton().getUserProfile().getValue("DESIGN_COLOR_SCHEME_KEY");
				ColorScheme scheme = (ColorScheme) designProfile.getValue("Current Color Scheme");
				
				lock (canvas.getSynchronizer())
				{
					sb.setSchemeColors(scheme);
					canvas.setCursorText(null);
					canvas.invalidate();
				}
			}
		}

		/**
	
		 * Zoom without changing camera position.
	
		 */
		
		public virtual void zoom(double zoomFactor)
		{
			zoom(zoomFactor, null);
		}

		/**
	
		 * Zoom without changing camera position.  rotationPoint may be null.
	
		 */
		
		public virtual void zoom(double zoomFactor, PointXYZ rotationPoint)
		{
			GeometryCanvas canvas = getActiveCanvas();
			canvas.suspendMeshRefinements();
			canvas.zoom(zoomFactor);
			getDesignSceneBuilderForCanvas(canvas).updateZoom(rotationPoint);
			canvas.resumeMeshRefinements();
		}
		
		/**
	
		 * Zoom to fit the argument.  This will produce it's computation
	
		 * by the rendered scene at the 'present time'. Thus invocations
	
		 * are dynamically resolved to this aspect of the scene.
	
		 */
		
		public virtual void zoomToExtents(ExtentXYZ extents)
		{
			if ((extents != null) && (!extents.isEmpty()))
			{
				// assume model units here
				GeometryCanvas canvas = getActiveCanvas();
				canvas.suspendMeshRefinements();
				zoomToExtents(getExtentUV(extents));
				canvas.resumeMeshRefinements();
			}
		}
		
		/**
	
		 * Center this scene, with the viewable extents passed in to
	
		 * the default dolly invocation.
	
		 */
		
		public virtual void zoomToExtents(ExtentUV extents)
		{
			if ((extents != null) && (!extents.isEmpty()))
			{
				// assume model units here
				GeometryCanvas canvas = getActiveCanvas();
				canvas.suspendMeshRefinements();
				canvas.zoom(extents);
				getDesignSceneBuilderForCanvas(canvas).updateZoom();
				canvas.resumeMeshRefinements();
			}
		}
		
		/**
	
		 * Zoom to fit everything.
	
		 
	
		 * This call will produce it's computation by the rendered scene
	
		 * at the 'present time'. Thus invocations are dynamically resolved 
	
		 * to this aspect of the scene.
	
		 */
		
		public virtual void zoomToFit()
		{
			GeometryCanvas canvas = getActiveCanvas();
			canvas.suspendMeshRefinements();
			ExtentUV extents = getZoomToFitExtents();
			zoomToExtents(extents);
			updateContents();
			canvas.resumeMeshRefinements();
		}

		/**
	
		 * Helper method.  Get the extents of this scene, mapped onto the front plane, with a 10% adjustment
	
		 */
		
		public virtual ExtentUV getZoomToFitExtents()
		{
			// A sketch listener on the stack takes precedence, then the XYZ sketch, then the
			// design extents, then the default square. An empty sketch falls through to the next
			// case.
			GeometryCanvas canvas = getActiveCanvas();
			DesignSceneBuilder builder = getDesignSceneBuilderForCanvas(canvas);
			TransformXYZ transform = getActiveCanvas().getSceneTransform();
						
			SketchListener sketchListener = (SketchListener)getListenerContext().stackContainsListener(java.lang.Class.FromType(typeof(SketchListener)));
			
			if (sketchListener != null)
			{
				// It must be calculated differently for the sketch view
				// If there is a sketch, we stretch our extents to visualize it
								
				ExtentUV definitionExtentUV = sketchListener.getContext().getDefinition().getExtents();

				// Adjust this figure to model units
				if (definitionExtentUV.isEmpty())
				{
					double width = definitionExtentUV.getWidth();
					double height = definitionExtentUV.getHeight();
					
					// If the dimension in a direction is smaller than the unit tolerance, expand it to
					//	the height or width (whichever is larger), and use it instead
					if (width < 1e-06 && height > 1e-06)
					{
						definitionExtentUV = definitionExtentUV.expand(height, 0.0);
					}
					else if (height < 1e-06 && width > 1e-06)
					{
						definitionExtentUV = definitionExtentUV.expand(0.0, width);
					}
				}

				double modelUnitRatio = getContext().getCurrentToRootSessionModelUnitRatio();
				
				// The sketch definition is in the current session's units, so it is scaled into
				// root session units before it is projected.
				definitionExtentUV = definitionExtentUV.scale(modelUnitRatio);
								
				if (!definitionExtentUV.isEmpty())
				{
					PlaneXYZ sketchPlane = sketchListener.getContext().getDisplayPlane();
					// The 10% margin is added in UV on the sketch plane before the corners are
					// mapped to XYZ.
					ExtentXYZ definitionExtentXYZ = new ExtentXYZ(sketchPlane.mapUVtoXYZ(definitionExtentUV.expand(definitionExtentUV.getWidth()*0.1, definitionExtentUV.getHeight()*0.1).getCorners()));
					
					return canvas.getFrontPlaneExtents(definitionExtentXYZ, transform);

				}
			} 
			
			SketchXYZListener sketchXYZListener = (SketchXYZListener)getListenerContext().stackContainsListener(java.lang.Class.FromType(typeof(SketchXYZListener)));
			
			if (sketchXYZListener != null)
			{
				ExtentXYZ sketchExtentsXYZ = sketchXYZListener.getContext().getSession().getSketch().getExtents();

				if (!sketchExtentsXYZ.isEmpty()) 
				{
					double ratio = getContext().getCurrentToRootSessionModelUnitRatio();
					// The 1.1 factor gives a 10% margin; the unit ratio is applied in the same
					// multiplication.
					ExtentXYZ newSketchExtentsXYZ = sketchExtentsXYZ.scale(ratio * 1.1);
					return canvas.getFrontPlaneExtents(newSketchExtentsXYZ, transform);
				}
			}

			// No sketch - treat it normally
			ExtentXYZ featureExtentsXYZ = builder.getDesignExtents();
    				
			if (featureExtentsXYZ != null)
			{
				// As in getExtentUV, the identity transform replaces the scene transform in
				// perspective.
				ExtentUV extent = canvas.getFrontPlaneExtents(featureExtentsXYZ, 
					(!canvas.isUsingPerspective() ? getActiveCanvas().getSceneTransform() : TransformXYZ.IDENTITY_TRANSFORM));

				return extent.expand(extent.getWidth()*0.1, extent.getHeight()*0.1);
			}

			// default
			double defaultModelUnits = 8.89;
			PointXYZ minCorner = new PointXYZ(-1.0 * defaultModelUnits, -1.0 * defaultModelUnits, 0);
			PointXYZ maxCorner = new PointXYZ(defaultModelUnits, defaultModelUnits, 0);
			ExtentXYZ defaultExtentXYZ = new ExtentXYZ(minCorner, maxCorner);
			
			return canvas.getFrontPlaneExtents(defaultExtentXYZ, transform);

		}

		/**
	
		 * Getter for property viewMode.  A readOnly property
	
		 */
		
		public virtual int getViewMode()
		{
			DesignSceneBuilder sceneBuilder = getDesignSceneBuilder();
			return (sceneBuilder != null ? sceneBuilder.getCurrentViewMode() : viewMode);
		}

		public virtual int getViewMode(Set parts)
		{
			DesignSceneBuilder sceneBuilder = getDesignSceneBuilder();
			return (sceneBuilder != null ? sceneBuilder.getViewMode(parts) : viewMode);
		}

		/**
	
		 * Construct an identifier of the scene's
	
		 * eye/camera transform and viewport extents.
	
		 * This is not 'shareable' between scene descriptions
	
		 * since the eye is determined by resolution of the owned
	
		 * design context.
	
		 */
		
		public override ViewPoint getViewPoint()
		{
			return new ViewPoint(isUsingPerspective(), getActiveCanvas().getSceneTransform(), getActiveCanvas().getViewportExtents());
		}

		public override void initializeControl()
		{
		}

		/**
	
		 * Restore the stored view and rotation of the design.
	
		 */
		
		public virtual void setInitialView()
		{
			// The stored view is applied before the stored rotation.
			DesignSerializeHelper.setCurrentView(getContext(), this);
			DesignSerializeHelper.setCurrentRotation(getContext(), this);
		}

		/**
	
		 * Configure the given DesignSceneBuilder with the current DesignSession.
	
		 */
		
		public virtual void updateDesignContext(DesignSceneBuilder sceneBuilder, DesignInstance design, IBusyBodyContextObject key, bool rebuildScene, bool refineMeshes)
		{
			sceneBuilder.updateDesignContext(design, false, key, rebuildScene, refineMeshes);
		}

		/**
	
		 * Get a Set of the parts currently selected.  
	
		 */
		
		public virtual Set getSelectedParts()
		{
			com.fenvovio.jgl.HashSet result = new com.fenvovio.jgl.HashSet();
			ForwardIterator i = getContext().getCurrentSelectedElements().start();
			while (!i.atEnd())
			{
				Object scanObject = i.nextElement();
				
				if (scanObject is TopologyInstance)
				{
					((TopologyInstance)scanObject).getPart().collectAllSubParts(result);
				}
				else if (scanObject is DesignInstance)
				{
					((DesignInstance)scanObject).collectAllSubParts(result);
				}
				else if (scanObject is InclusionInstance)
				{
					((InclusionInstance)scanObject).getIncludedDesign().collectAllSubParts(result);
				}
			}
			
			return result;
		}

		/**
	
		 * Hook up the canvas event handlers and apply the
	
		 * current display settings to the canvas.
	
		 */
		
		public virtual void addCanvas(GeometryCanvas canvas)
		{
			// Handlers are attached before the handle exists, so setup runs in
			// onCreateHandleForCanvas once the native window is created.
			canvas.addOnCreateHandle(new com.ms.wfc.core.EventHandler(this, "onCreateHandleForCanvas"));
			canvas.addOnGotFocus(new com.ms.wfc.core.EventHandler(this, "onCanvasGotFocus"));
			canvas.setShowCursorText(showCursorText);
			canvas.setConstrainSceneToView(constrainScene);
			canvas.setIndicatorImage(focusIndicatorImage);
			canvas.allowAntiAliasedFonts(false);
		}

		/**
	
		 * Setter for property constrainScene.
	
		 */
		
		public virtual void setConstrainSceneToView(bool constrainScene)
		{
			if (this.constrainScene != constrainScene)
			{
				// Save local state
				this.constrainScene = constrainScene;
				
				// Set remote arrangement
				getListenerContext().processAllCanvases(new ConstrainSceneFunction(this, constrainScene));
				
				getListenerContext().getActiveCanvas().invalidate();
                getAlerter().noteChanges();
			}
		}

		/**
	
		 * Toggle whether or not view changes include part transform animations
	
		 */
		
		public virtual void setAnimateViewAndPartTransforms(bool value)
		{
			this.animateViewAndPartTransform = value;
		}

		/**
	
		 * Setter for property cursorKeys.
	
		 */
		
		private void showCursorHints(bool showCursorHints)
		{
			// The hint setters act only on a change; each then invalidates and notifies, which
			// needs a browser and an active canvas.
			if (this.showCursorText != showCursorHints)
			{
				this.showCursorText = showCursorHints;
				
				getListenerContext().processAllCanvases(new CursorTextFunction(this, showCursorHints));
				
				getListenerContext().getActiveCanvas().invalidate();
                getAlerter().noteChanges();
			}
		}

		/**
	
		 * Setter for property showDOFText.
	
		 */
		
		private void showDOFHints(bool showDOFHints)
		{
			if (this.showDOFText != showDOFHints)
			{
				this.showDOFText = showDOFHints;
				getBrowser().setShowDOFText(showDOFHints);
				getListenerContext().getActiveCanvas().invalidate();
                getAlerter().noteChanges();
			}
		}

		/**
	
		 * Setter for property showLocationText.
	
		 */
		
		private void showLocationHints(bool showLocationHints)
		{
			if (this.showLocationText != showLocationHints)
			{
				this.showLocationText = showLocationHints;
				getBrowser().setShowLocationText(showLocationText);
				getListenerContext().getActiveCanvas().invalidate();
                getAlerter().noteChanges();
			}
		}

		/**
	
		 * Setter for property showStatusHints.
	
		 */
		
		private void showStatusHints(bool showStatusHints)
		{
			if (this.showStatusText != showStatusHints)
			{
				this.showStatusText = showStatusHints;
				getBrowser().setShowStatusText(showStatusText);
				getListenerContext().getActiveCanvas().invalidate();
                getAlerter().noteChanges();
			}
		}
		
		/**
	
		 * Event handler
	
		 */
		
		public virtual void onCanvasGotFocus(Object sender, Event @event)
		{
			if (getContext() != null)
			{
				// Focus makes the sender the active canvas, which most viewer operations act on.
				getListenerContext().setActiveCanvas((GeometryCanvas)sender);
                getAlerter().noteChanges();
			}
		}

		/**
	
		 * Whether this viewer shows drawings.
	
		 */
		
		public virtual bool isForDrawings()
		{
			return false;
		}

		/**
	
		 * Event handler.
	
		 */
		
		public virtual void onCreateHandleForCanvas(Object sender, Event @event)
		{
			GeometryCanvas canvas = (GeometryCanvas)sender;
			
			IBusyBodyContextObject key = null;
			
			// Rendering stays suspended for all the setup; the finally block resumes it even when
			// setup throws.
			canvas.suspendRender();
			
			try
			{
				// Get user profile settings
				Profile profile = ClientContext.getSingleton().getUserProfile();
				Profile generalProfile = (Profile) profile.getValue(IUserProfileKeys.GENERAL_OPTIONS_PROFILE_KEY);
				
				// The builder is created before the canvas joins the listener context.
				DesignSceneBuilder scenebuilder = getDesignSceneBuilderForCanvas(canvas);
				getListenerContext().addCanvas(canvas);
				
				bool optimize = getContext().getBigAssemblyPropertiesMediator().getWorkspaceCoarseDisplay();
				// Flat shading is on when the user chose it, or when a big assembly is active with
				// coarse display.
				canvas.setFlatShading((isBamActive() && optimize) || this.useFlatShading);
				
				// profile2 is read but not used below; the light group comes from generalProfile.
				Profile profile2 = (Profile) ClientContext.getSingleton().getUserProfile().getValue(IUserProfileKeys.GENERAL_OPTIONS_PROFILE_KEY);
				java.lang.Integer lightGroup = (java.lang.Integer)generalProfile.getValue("Light Group");
				
				if (lightGroup != null)
				{
					canvas.setActiveLightGroup(lightGroup.intValue(), false);
				}
				
				if (!this.isForDrawings())
				{
					int segments = scenebuilder.getFigureSegmentCount();
					java.lang.System.@out.println("Calling GeometryCanvas.setManualRefinementSetting(" + segments + ")");

					// Default meshlets
					canvas.setManualRefinementSetting(segments);//Get the user defined segment value
				}
				else 
				{
					// Drawings
					java.lang.System.@out.println("Calling GeometryCanvas.setManualRefinementSetting(15)");
					// Drawings use a fixed refinement of 15; other viewers take the builder's
					// segment count.
					canvas.setManualRefinementSetting(15);
				} 			
				
				canvas.setPerspective(usePerspective); 
				scenebuilder.setViewMode(viewMode);			
				
				bool showSilhouetteEdges = java.lang.Boolean.TRUE.Equals(ClientContext.getSingleton().getUserProfile().getValue(IUserProfileKeys.GENERAL_OPTIONS_PROFILE_KEY + '\\' + "Show Silhouette Edges"));
				
				scenebuilder.setShowSilhouetteEdges(showSilhouetteEdges);
				canvas.setPopupMenu(popupMenu);
				
				bool useFlat = java.lang.Boolean.TRUE.Equals(generalProfile.getValue("Show Flat Shading"));
				scenebuilder.setSelectionFilter(this.getSelectionFilter());
				
				// The hint settings need a browser, so without one they keep their current values.
				if (getBrowser() != null)
				{
					showStatusHints(java.lang.Boolean.TRUE.Equals(generalProfile.getValue("Status Hints")));
					showLocationHints(java.lang.Boolean.TRUE.Equals(generalProfile.getValue("Location Hints")));
					showCursorHints(java.lang.Boolean.TRUE.Equals(generalProfile.getValue("Cursor Hints")));
					showDOFHints(java.lang.Boolean.TRUE.Equals(generalProfile.getValue("Dof Hints")));
					setConstrainSceneToView(java.lang.Boolean.TRUE.Equals(generalProfile.getValue("Keep model in view")));
					setAnimateViewAndPartTransforms(java.lang.Boolean.TRUE.Equals(generalProfile.getValue("Animate View Transform")));
				}
				
				AdapterSelector selector = getAdapterSelector();
				if (selector is DesignAdapterSelector)
				{
					((DesignAdapterSelector)selector).setViewer(this);
				}

				if (getContext().getRootSession() != null)
				{
					try
					{
						key = getContext().getEngineeringSession().getBusyBodyContext();
					}
					catch (Exception)
					{
					}
					// establish ourselves as being busy
					BusyBodyManager.start(key, new int[]{90, 10});
					updateDesignContext(scenebuilder, null, key, true, false);
					updateFastDisplayMode();
					BusyBodyManager.consume(key);
					BusyBodyManager.setProgressText(key, LString.getLocalizedString("DLG_DesignSceneBuilder_756"));
					// rotate to preference
					setInitialView();
					BusyBodyManager.consume(key);
				}
				
				// Registered only after a successful setup, so it is skipped when an exception was
				// thrown. A second handle creation registers it again.
				profile.addObserver(this.hintsObserver);

			}
			catch (Exception exception)
			{
				java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
				
				ApplicationContext.report(throwable);
			}
			finally
			{
				BusyBodyManager.stop(key);
				canvas.resumeRender();
				
				// The zoom is updated only when a root session exists, matching the guard around
				// the design update.
				if ( (getContext().getRootSession() != null) )
				{
					getDesignSceneBuilderForCanvas(canvas).updateZoom();
				}
			}
		}
		
		/// <summary>
		/// Returns true when the notes in the argument require the scene to be rebuilt. With no
		/// listener on the active canvas, or when not dragging or chording, the default rules below
		/// apply.
		/// </summary>
		private bool rebuildScene(Object @event)
		{
			bool rebuild = false;
			
			GeometryListener activeListener = getActiveCanvas().getListener();

			// Don't bother rebuilding the whole scene while it is being dragged cause it's too slow.
			// Only the ObservationNote types that matter during a drag cause a rebuild.
            if ( activeListener != null) 
            {
                if (activeListener.isDragging() == true || activeListener.isChording() == true)
                {
                    if (@event is ObservationSummary)
					{
						ForwardIterator scanEvents = ((ObservationSummary)@event).getAllNotes().start();
						
						// While a drag or chord is in progress only certain note types force a
						// rebuild, and the first qualifying note ends the scan; a summary with no
						// qualifying notes returns false so the dragged scene is not rebuilt on
						// every step.
						while (scanEvents.hasMoreElements() && !rebuild)
						{
							ObservationNote note = (ObservationNote)scanEvents.nextElement();
							
							// Don't rebuild these types - the scene should not change EVER due to these events
							if (note.getObject() is IMating)
							{
								continue;
							}
							
							switch (note.type)
							{
								// Types 0 and 1 rebuild unless their adjective is PREVIEW or
								// TRANSFORM; those notes are skipped so chording is not
								// interrupted.
								case 0:
								case 1:
									
									// Meshlet transform calls mark context events and with an adverb - we don't really
									// want to stop chording to process this stuff.
									if (note.adjective.Equals(com.renvonix.engineering.IEngineeringSession.PREVIEW) 
											|| note.adjective.Equals(com.renvonix.engineering.IEngineeringSession.TRANSFORM))
									{
										continue;
									}
									
									rebuild = true;
									break;
									
								// Type 3 rebuilds only for section views and design states; other
								// objects with this type leave the flag unchanged.
								case 3:
									if (note.getObject() is DesignSectionView)
									{
										rebuild = true;
									}
									else if (note.getObject() is IDesignState)
									{
										rebuild = true;
									}
									break;
									
								// Type 2 always rebuilds during a drag.
								case 2:
									rebuild = true;
									break;
							}
						}

						return rebuild;
					}
                }
			}

			// Default action is to rebuild scene - but not in some exceptions
			if (@event is ObservationSummary)
			{
				ForwardIterator scanEvents = ((ObservationSummary)@event).getAllNotes().start();
				
				while (scanEvents.hasMoreElements() && !rebuild)
				{
					ObservationNote note = (ObservationNote)scanEvents.nextElement();
					
					// Ignore the events that are handled in transformMeshletMatrix 
					if ((note.adjective.Equals(com.renvonix.engineering.IEngineeringSession.PREVIEW) || note.adjective.Equals(com.renvonix.engineering.IEngineeringSession.TRANSFORM)) 
							&& note.type != 2)
					{
						continue;
					}
					
					// By default we rebuild the scene - not if we match the above expression
					rebuild = true;
				}
			}
			else 
			{
				rebuild = true;
			}

			return rebuild;
		}
		
		/// <summary>
		/// Returns true as soon as any note carries the mesh refinement adjective; a non-summary
		/// argument or an empty summary returns false.
		/// </summary>
		private bool refineMeshes(Object @event)
		{
			bool refineMeshes = false;

			if (@event is ObservationSummary)
			{
				ForwardIterator scanEvents = ((ObservationSummary)@event).getAllNotes().start();
				
				while (scanEvents.hasMoreElements() && !refineMeshes)
				{
					ObservationNote note = (ObservationNote)scanEvents.nextElement();
					
					if (note.adjective.Equals(IDesignSession.CHANGEMESHREFINEMENT))
					{
						refineMeshes = true;
					}
				}
			}
			return refineMeshes;
		}

		/// <summary>
		/// The sponsors are registered in this order.
		/// </summary>
		private void registerCursorSponsors()
		{
			rolloverHelper.registerCursorSponsor(assemblyCursorSponsor);
			rolloverHelper.registerCursorSponsor(partCursorSponsor);
			rolloverHelper.registerCursorSponsor(surfaceCursorSponsor);
			rolloverHelper.registerCursorSponsor(sketchCursorSponsor);
            rolloverHelper.registerCursorSponsor(sketchXYZCursorSponsor);
			rolloverHelper.registerCursorSponsor(edgeCursorSponsor);
			rolloverHelper.registerCursorSponsor(faceCursorSponsor);
			rolloverHelper.registerCursorSponsor(vertexCursorSponsor);
			rolloverHelper.registerCursorSponsor(annotationCursorSponsor);
			rolloverHelper.registerCursorSponsor(redlineCursorSponsor);
			rolloverHelper.registerCursorSponsor(dimensionCursorSponsor);
			rolloverHelper.registerCursorSponsor(axisCursorSponsor);
			rolloverHelper.registerCursorSponsor(planeCursorSponsor);
			rolloverHelper.registerCursorSponsor(pointCursorSponsor);
			rolloverHelper.registerCursorSponsor(arrowCursorSponsor);
			rolloverHelper.registerCursorSponsor(featureCursorSponsor);
		}

		private void updateContents()
		{
			SketchListener sketchListener = (SketchListener)getListenerContext().stackContainsListener(java.lang.Class.FromType(typeof(SketchListener)));

			if (sketchListener != null)
			{
				sketchListener.updateAll();
			}
		}
		
		private void updateFastDisplayMode()
		{
			// bamActive is refreshed here from the workspace property; isBamActive and the
			// reduced-detail checks read this cached value.
			bamActive = java.lang.Boolean.TRUE.Equals(getContext().getRootSession().getWorkspace().getProperty("BAM_Active"));
			DesignContext context = getContext();
			IBusyBodyContextObject key = context.getRootSession().getBusyBodyContext();
			
			bool optimize = bamActive && context.getBigAssemblyPropertiesMediator().getWorkspaceCoarseDisplay();
			
			getListenerContext().processAllCanvases(new CoarseDisplayFunction(this, optimize));
			
			// Set the rollover delay for big assemblies
			bool optimizeForSpecifiedPartNumber = bamActive && context.getBigAssemblyPropertiesMediator().getWorkspaceMousePause();
			
			// The rollover delay is 0 unless mouse pause is enabled for a big assembly, in which
			// case the mediator's length is used.
			int workspacePause = (!optimizeForSpecifiedPartNumber ? 0 : (context.getBigAssemblyPropertiesMediator().getWorkspaceMousePauseLength()));
			
			getListenerContext().setRolloverDelay(workspacePause);
		}

		private com.renvonix.ui.SplitViewer subSplit(GeometryCanvas canvas, int splitterOrientation)
		{
			Control parent = canvas.getParent();
			// The canvas is taken out of its parent before it is wrapped, so it is never held by
			// two parents at once.
			parent.remove(canvas);
			canvas.setIndicatorImage(focusIndicatorImage);
			GeometryCanvas newCanvas = new GeometryCanvas();
			addCanvas(newCanvas);
            newCanvas.showViewTriad(true);
					
			// -50 is passed to the SplitViewer as given. The original canvas becomes the explorer,
			// which is the side that unsplit keeps.
			SplitViewer splitViewer = new com.renvonix.ui.SplitViewer(canvas, newCanvas, -50, splitterOrientation);
			parent.add(splitViewer);
			return splitViewer;
		}
		
		private Control unsplit(SplitViewer splitView)
		{
			Control parent = splitView.getParent();
			parent.remove(splitView);
			// The explorer is put back where the split was and given the selection. The contents
			// side is dropped.
			Control explorer = splitView.getExplorer();
			parent.add(explorer);
			explorer.select();
			
			return explorer;
		}

		/**
	
		 * Makes sure the selection filter is cleaned up, and helps us to avoid crashed caused by the design scene viewer
	
		 * being used in places other than the design editor. Relies on the design context being queried and used soon after
	
		 * constructing the design scene viewer.
	
		 */
		
		private void validateSelectionFilter()
		{
			DesignInstance inst = getContext().getCurrentDesign();
			
			int originalFilter = getSelectionFilter();
			
			// The first test is true when bit 4 is set for a part, the second when bit 8 is set
			// for an assembly; either case replaces the topology part of the filter.
			if (inst is PartInstance && (originalFilter & ~4) != originalFilter
			 || inst is AssemblyInstance && (originalFilter & ~8) != originalFilter)
			{
				setTopologySelectionFilter(98336);
			}
		}
		#region Class ModeObserver

		/**
	
		 * Forward changes to the alerter.
	
		 */
		
		public class ModeObserver : java.util.Observer
		{
			private DesignSceneViewer viewer;

			public ModeObserver(DesignSceneViewer outerClass)
			{
				viewer = outerClass;
			}
			
			public virtual void  update(java.util.Observable sender, Object argument)
			{
                viewer.getAlerter().noteChanges(argument);
			}
		}
		#endregion

		#region Class HintsObserver

		/**
	
		 * Watch user profile.
	
		 */
		
		public class HintsObserver : java.util.Observer
		{
			private DesignSceneViewer viewer;

			public HintsObserver(DesignSceneViewer outerClass)
			{
				viewer = outerClass;
			}
			
			public virtual void  update(java.util.Observable sender, Object argument)
			{
				// Profile changes are ignored while the viewer is inactive, and after terminate.
				if (argument is NameValuePair && viewer.active)
				{
				    NameValuePair nvpEvent = (NameValuePair) argument;
				    if (StringImpl.equals(nvpEvent.getName(), IUserProfileKeys.GENERAL_OPTIONS_PROFILE_KEY))
				    {
				        Profile generalProfile = (Profile)nvpEvent.getValue();
				        
				        if (viewer.getBrowser() != null)
				        {
				            viewer.showLocationHints(java.lang.Boolean.TRUE.Equals(generalProfile.getValue("Location Hints")));
						    viewer.showStatusHints(java.lang.Boolean.TRUE.Equals(generalProfile.getValue("Status Hints")));
						    viewer.showCursorHints(java.lang.Boolean.TRUE.Equals(generalProfile.getValue("Cursor Hints")));
						    viewer.showDOFHints(java.lang.Boolean.TRUE.Equals(generalProfile.getValue("Dof Hints")));
						    viewer.setConstrainSceneToView(java.lang.Boolean.TRUE.Equals(generalProfile.getValue("Keep model in view")));
						    viewer.setAnimateViewAndPartTransforms(java.lang.Boolean.TRUE.Equals(generalProfile.getValue("Animate View Transform")));
				        }
				        
				        // Any change to the general options resets the shading and the light
				        // group, even if other keys changed.
				        if (java.lang.Boolean.TRUE.Equals(generalProfile.getValue("Show Flat Shading")))
				        {
				            viewer.setFlatShading();
				        }
				        else
				        {
				            viewer.setGouraudShading();
				        }
				        
				        java.lang.Integer lightGroup = (java.lang.Integer)generalProfile.getValue("Light Group");
				        
				        if (lightGroup != null)
				        {
				            viewer.setActiveLightGroup(lightGroup.intValue());
				        }
				    }
				}
			}
		}
		#endregion

		#region Class ColorSchemeObserver

		/**
	
		 * React to user profile changing color scheme.
	
		 */
		
		public class ColorSchemeObserver : java.util.Observer
		{
			private DesignSceneViewer viewer;

			public ColorSchemeObserver(DesignSceneViewer outerClass)
			{
				viewer = outerClass;
			}
			
			public virtual void  update(java.util.Observable sender, Object argument)
			{
				// Only a change to the colour scheme key recolours the canvases.
				if (argument is NameValuePair && StringImpl.equals(((NameValuePair) argument).getName(), "DESIGN_COLOR_SCHEME_KEY"))
				{
					viewer.updateContextViewerColors(argument);
				}
			}
		}
		#endregion

		#region Class AddArrowFunction

		/**
		 * Add an arrow to the scene of a canvas.
	
		 */
		
		public class AddArrowFunction : GeometryCanvasFunction
		{
			private DesignSceneViewer viewer;
			
			public readonly ParticipantArrow arrow;
			
			public readonly Color color;
			
			public AddArrowFunction(DesignSceneViewer outerClass, ParticipantArrow arrow, Color color)
			{
				viewer = outerClass;
				this.arrow = arrow;
				this.color = color;
			}
			
			public override void  executeCanvas(GeometryCanvas canvas)
			{
				DesignSceneBuilder builder = viewer.getDesignSceneBuilderForCanvas(canvas);
				builder.addArrow(arrow, color);
				canvas.invalidate();
			}
		}
		#endregion

		#region Class PlaceArrowFunction

		/**
	
		 * Refresh the visual of a moved arrow.
	
		 */
		
		public class PlaceArrowFunction : GeometryCanvasFunction
		{
			private DesignSceneViewer viewer;
			
			public readonly ParticipantArrow arrow;
			
			public PlaceArrowFunction(DesignSceneViewer outerClass, ParticipantArrow arrow)
			{
				viewer = outerClass;
				this.arrow = arrow;
			}
			
			public override void  executeCanvas(GeometryCanvas canvas)
			{
				canvas.getVisualForObject(arrow).updateSource();
				canvas.invalidate();
			}
		}
		#endregion

		#region Class RemoveArrowsFunction

		/**
	
		 * Remove the arrows of an owner from the scene of a canvas.
	
		 */
		
		public class RemoveArrowsFunction : GeometryCanvasFunction
		{
			private DesignSceneViewer viewer;
			
			public readonly PeerEndPoint arrowOwner;
			
			public RemoveArrowsFunction(DesignSceneViewer outerClass, PeerEndPoint arrowOwner)
			{
				viewer = outerClass;
				this.arrowOwner = arrowOwner;
			}
			
			public override void  executeCanvas(GeometryCanvas canvas)
			{
				DesignSceneBuilder builder = viewer.getDesignSceneBuilderForCanvas(canvas);
				builder.removeArrows(arrowOwner);
				canvas.invalidate();
			}
		}
		#endregion

		#region Class SetActiveFunction

		/**
	
		 * Activate or deactivate a canvas.
	
		 */
		
		public class SetActiveFunction : GeometryCanvasFunction
		{
			private DesignSceneViewer viewer;
			
			public readonly bool active;
			
			public SetActiveFunction(DesignSceneViewer outerClass, bool active)
			{
				viewer = outerClass;
				this.active = active;
			}
			
			public override void  executeCanvas(GeometryCanvas canvas)
			{
				canvas.setActiveCanvas(active);
			}
		}
		#endregion

		#region Class SilhouetteEdgesFunction

		/**
	
		 * Show or hide silhouette edges on a canvas.
	
		 */
		
		public class SilhouetteEdgesFunction : GeometryCanvasFunction
		{
			private DesignSceneViewer viewer;
			
			public readonly bool showSilhouetteEdges;
			
			public SilhouetteEdgesFunction(DesignSceneViewer outerClass, bool showSilhouetteEdges)
			{
				viewer = outerClass;
				this.showSilhouetteEdges = showSilhouetteEdges;
			}
			
			public override void  executeCanvas(GeometryCanvas canvas)
			{
				DesignSceneBuilder builder = viewer.getDesignSceneBuilderForCanvas(canvas);
				builder.setShowSilhouetteEdges(showSilhouetteEdges);
				canvas.invalidate();
			}
		}
		#endregion

		#region Class PopupMenuFunction

		/**
	
		 * Set the popup menu of a canvas.
	
		 */
		
		public class PopupMenuFunction : GeometryCanvasFunction
		{
			private DesignSceneViewer viewer;
			
			public readonly com.renvonix.ui.PopupMenu popupMenu;
			
			public PopupMenuFunction(DesignSceneViewer outerClass, com.renvonix.ui.PopupMenu popupMenu)
			{
				viewer = outerClass;
				this.popupMenu = popupMenu;
			}
			
			public override void  executeCanvas(GeometryCanvas canvas)
			{
				canvas.setPopupMenu(popupMenu);
			}
		}
		#endregion

		#region Class ConstrainSceneFunction

		/**
	
		 * Keep the scene of a canvas in view, or not.
	
		 */
		
		public class ConstrainSceneFunction : GeometryCanvasFunction
		{
			private DesignSceneViewer viewer;
			
			public readonly bool constrainScene;
			
			public ConstrainSceneFunction(DesignSceneViewer outerClass, bool constrainScene)
			{
				viewer = outerClass;
				this.constrainScene = constrainScene;
			}
			
			public override void  executeCanvas(GeometryCanvas canvas)
			{
				canvas.setConstrainSceneToView(constrainScene);
			}
		}
		#endregion

		#region Class CursorTextFunction

		/**
	
		 * Show or hide the cursor text of a canvas.
	
		 */
		
		public class CursorTextFunction : GeometryCanvasFunction
		{
			private DesignSceneViewer viewer;
			
			public readonly bool showCursorText;
			
			public CursorTextFunction(DesignSceneViewer outerClass, bool showCursorText)
			{
				viewer = outerClass;
				this.showCursorText = showCursorText;
			}
			
			public override void  executeCanvas(GeometryCanvas canvas)
			{
				canvas.setShowCursorText(showCursorText);
			}
		}
		#endregion

		#region Class CoarseDisplayFunction

		/**
	
		 * Switch the coarse display of a canvas.
	
		 */
		
		public class CoarseDisplayFunction : GeometryCanvasFunction
		{
			private DesignSceneViewer viewer;
			
			public readonly bool coarseDisplay;
			
			public CoarseDisplayFunction(DesignSceneViewer outerClass, bool coarseDisplay)
			{
				viewer = outerClass;
				this.coarseDisplay = coarseDisplay;
			}
			
			public override void  executeCanvas(GeometryCanvas canvas)
			{
				DesignSceneBuilder builder = viewer.getDesignSceneBuilderForCanvas(canvas);
				builder.setCoarseDisplay(coarseDisplay);
				canvas.invalidate();
			}
		}
		#endregion

		#region Static classes

		/**
	
		 * Cursor sponsor for features; cosmetic threads get their own cursor.
	
		 */
		public class FeatureCursorSponsor : CursorSponsor
		{
			public override System.Object newInstance(System.Object instance)
			{
				IDesignState f = (IDesignState)instance;
				Object cursorImage;
				
                // Cosmetic thread operations get the thread cursor; every other design state gets
                // the feature cursor.
                if ((f.getOperation() is IExternalCosmeticThreadOperation)) 
                {
                    cursorImage= LImage.getLocalizedImage("THREAD_CURSOR"); // thread cursor
                }
                else
                {
                    cursorImage= LImage.getLocalizedImage("FEATURE_CURSOR"); // feature cursor
                }
                return cursorImage;
			}
			
			public FeatureCursorSponsor(java.lang.Class dummy0, System.String dummy1) : base(dummy0, dummy1)
			{
			}
		}
		#endregion

		/**
		
		 * Constant.
		
		 */
		public const int NO_SPLIT = 0;
		public const int SPLIT_HORIZONTAL = 1;
		public const int SPLIT_VERTICAL = 2;
		public const int SPLIT_FOUR_WAYS = 3;
		
		public const int ZOOM_NONE = 0;
		public const int ZOOM_USING_ZOOM_FACTOR = 1;
		public const int ZOOM_TO_EXTENT = 2;
		public const int ZOOM_TO_FIT = 3;
		
		/// <summary>
		/// A sketch's dimensions show with its annotations (the context's "Show Annotations", as
		/// ShowAnnotationsCommand sets it): the toggle flips that setting.
		/// </summary>
		public virtual void toggleSketchDimensions()
		{
			com.renvonix.engineering.client.EngineeringContext context = getEngineeringContext();
			context.setSystemProperty("Show Annotations", !context.getShowStatus("Show Annotations"));
		}

		public virtual bool getImportedDimensionsAreVisible()
		{
			return getEngineeringContext().getShowStatus("Show Annotations");
		}

		/// <summary>Whether the sketch being edited has dimensions.</summary>
		public virtual bool hasSketchDimensions()
		{
			SketchContext sketchContext = getEngineeringContext() as SketchContext;
			com.renvonix.design.IDesignSketch sketch = sketchContext == null ? null : sketchContext.getCurrentSketch();
			return sketch != null && !sketch.getDimensions().isEmpty();
		}

		private const int NUM_ITERATIONS_FOR_VIEW_ANIMATION = 30;
		private const int MAX_TIME_FOR_ANIMATION_MILLIS = 1500;

		/// <summary>
		/// The transform that lies the fraction t of the way from one transform to the other: the
		/// rotation turned by t of the turn between them (about its axis), the translation moved by t.
		/// </summary>
		private static TransformXYZ getTransformBetween(TransformXYZ from, TransformXYZ to, double t)
		{
			TransformXYZ fromRotation = from.rotationComponent();
			VectorXYZ[] axis = new VectorXYZ[1];
			double[] angle = new double[1];
			fromRotation.invert().multiply(to.rotationComponent()).asAxisAndAngle(axis, angle);
			VectorXYZ fromTranslation = from.translationComponent();
			VectorXYZ translation = fromTranslation.add(to.translationComponent().subtract(fromTranslation).scale(t));
			return fromRotation.multiply(TransformXYZ.getRotationTransform(axis[0], angle[0] * t * 180.0 / System.Math.PI)).multiply(TransformXYZ.newTranslation(translation));
		}

		/// <summary>Waits the share of MAX_TIME_FOR_ANIMATION_MILLIS that one of the animation's steps has.</summary>
		private static void waitForNextAnimationStep()
		{
			java.lang.Thread.sleep(MAX_TIME_FOR_ANIMATION_MILLIS / NUM_ITERATIONS_FOR_VIEW_ANIMATION);
		}

		/// <summary>
		/// Turns the active canvas's scene from its transform to the target in
		/// NUM_ITERATIONS_FOR_VIEW_ANIMATION steps, then sets the target and zooms (ZOOM_TO_FIT,
		/// ZOOM_TO_EXTENT to the extent, ZOOM_USING_ZOOM_FACTOR by 1, or ZOOM_NONE) and pans to the
		/// center when one is given. False (nothing done) when the canvas has no window to draw in.
		/// </summary>
		private bool animateViewTransform(TransformXYZ targetTransform, int zoomType, object extent, PointXYZ targetCenter)
		{
			GeometryCanvas canvas = getListenerContext().getActiveCanvas();
			if (canvas == null || !canvas.getHandleCreated())
			{
				return false;
			}
			TransformXYZ startTransform = canvas.getSceneTransform();
			for (int step = 1; step < NUM_ITERATIONS_FOR_VIEW_ANIMATION; step++)
			{
				canvas.setSceneTransform(getTransformBetween(startTransform, targetTransform, (double)step / NUM_ITERATIONS_FOR_VIEW_ANIMATION));
				canvas.update();
				waitForNextAnimationStep();
			}
			canvas.setSceneTransform(targetTransform);
			if (targetCenter != null)
			{
				panTo(targetCenter);
			}
			if (zoomType == ZOOM_TO_FIT)
			{
				zoomToFit();
			}
			else if (zoomType == ZOOM_TO_EXTENT && extent is ExtentUV)
			{
				zoomToExtents((ExtentUV)extent);
			}
			else if (zoomType == ZOOM_TO_EXTENT && extent is ExtentXYZ)
			{
				zoomToExtents(getExtentUV((ExtentXYZ)extent));
			}
			else if (zoomType != ZOOM_NONE)
			{
				zoom(1.0);
			}
			getDesignSceneBuilder().updateZoom(null);
			return true;
		}

		/// <summary>
		/// Moves the frames of the members (after a mating) from the transforms they show to their
		/// designs' transforms in NUM_ITERATIONS_FOR_VIEW_ANIMATION steps, then pans to the focus
		/// point when there is one.
		/// </summary>
		private void animatePartAdapters(Sequence members, PointXYZ focusPoint)
		{
			GeometryCanvas canvas = getListenerContext().getActiveCanvas();
			com.fenvovio.jgl.Array frames = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Array starts = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Array targets = new com.fenvovio.jgl.Array();
			for (ForwardIterator each = members.start(); !each.atEnd(); )
			{
				DesignInstance design = getContext().findTargetDesign((IMember)each.nextElement());
				FrameAdapter frame = design == null ? null : canvas.forceVisualForObject(design) as FrameAdapter;
				if (frame != null)
				{
					frames.add(frame);
					starts.add(frame.getTransform());
					targets.add(design.getTransform());
				}
			}
			for (int step = 1; step <= NUM_ITERATIONS_FOR_VIEW_ANIMATION && canvas.getHandleCreated(); step++)
			{
				for (int i = 0; i < frames.size(); i++)
				{
					((FrameAdapter)frames.at(i)).setTransform(getTransformBetween((TransformXYZ)starts.at(i), (TransformXYZ)targets.at(i), (double)step / NUM_ITERATIONS_FOR_VIEW_ANIMATION));
				}
				canvas.update();
				waitForNextAnimationStep();
			}
			if (focusPoint != null)
			{
				panTo(focusPoint);
			}
		}

        public static readonly CursorSponsor axisFigureSponsor = new CursorSponsor(java.lang.Class.FromType(typeof(AxisXYZ)), "trail_segments");

		public static readonly CursorSponsor assemblyCursorSponsor = new CursorSponsor (java.lang.Class.FromType(typeof(AssemblyInstance)), "trail_assemblies");
		public static readonly CursorSponsor partCursorSponsor = new CursorSponsor (java.lang.Class.FromType(typeof(PartInstance)), "trail_parts");
		public static readonly CursorSponsor surfaceCursorSponsor = new CursorSponsor (java.lang.Class.FromType(typeof(SurfaceInstance)), "trail_surfaces");
		
		public static readonly CursorSponsor sketchCursorSponsor = new CursorSponsor (java.lang.Class.FromType(typeof(com.renvonix.design.IDesignSketch)), "trail_sketches");
        public static readonly CursorSponsor sketchXYZCursorSponsor = new CursorSponsor (java.lang.Class.FromType(typeof(com.renvonix.design.sketchXYZ.IDesignSketchXYZ)), "trail_sketchesxyz");
		public static readonly CursorSponsor edgeCursorSponsor = new CursorSponsor (java.lang.Class.FromType(typeof(EdgeInstance)), "trail_edges");
		public static readonly CursorSponsor faceCursorSponsor = new CursorSponsor (java.lang.Class.FromType(typeof(FaceInstance)), "trail_faces");
		public static readonly CursorSponsor vertexCursorSponsor = new CursorSponsor (java.lang.Class.FromType(typeof(VertexInstance)), "trail_vertices");
		public static readonly CursorSponsor dimensionCursorSponsor = new CursorSponsor (java.lang.Class.FromType(typeof(com.renvonix.engineering.IDimensionXYZ)), "trail_dimensions");
		public static readonly CursorSponsor axisCursorSponsor = new CursorSponsor (java.lang.Class.FromType(typeof(AxisInstance)), "trail_axes");
		public static readonly CursorSponsor planeCursorSponsor = new CursorSponsor (java.lang.Class.FromType(typeof(PlaneInstance)), "trail_planes");
		public static readonly CursorSponsor pointCursorSponsor = new CursorSponsor (java.lang.Class.FromType(typeof(PointInstance)), "trail_points");
		
		public static readonly CursorSponsor arrowCursorSponsor = new CursorSponsor (java.lang.Class.FromType(typeof(com.renvonix.collaboration.ParticipantArrow)), "trail_arrows");
		public static readonly CursorSponsor annotationCursorSponsor = new CursorSponsor (java.lang.Class.FromType(typeof(com.renvonix.engineering.IAnnotationHolder)), "trail_annotations");
		public static readonly CursorSponsor redlineCursorSponsor = new CursorSponsor (java.lang.Class.FromType(typeof(com.renvonix.engineering.IRedlineHolder)), "trail_annotations");
		public static readonly Image focusIndicatorImage = LImage.getLocalizedImage("FOCUS_ARROW_ICON");

		/// <summary>
		/// FeatureCursorSponsor chooses the cursor image for each instance (newInstance).
		/// </summary>
		public static readonly CursorSponsor featureCursorSponsor = new FeatureCursorSponsor(java.lang.Class.FromType(typeof(IDesignState)), "trail_segments");
	}
}
