/*
 * Places a user-chosen set of standard drawing views (front, top, bottom, left, right, back and
 * four isometric corners) on the active sheet as one group. When the context starts, it projects
 * the design's extent into each selected orientation to build rectangles laid out around the front
 * view. It zooms the canvas to fit them and previews them centred on the sheet. On the placement
 * click it loads the design if needed and generates the real views through the nested generator.
 * It then moves every created view by the offset between the click point and the rectangles'
 * common centre. The selected view keys, the rectangle map and the created-view map all share the
 * same string keys, and the active configuration is restored on escape, on load failure and after
 * commit.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

using com.ms.vjsharp.lang;
using com.ms.wfc.app;
using com.ms.wfc.data;
using com.ms.wfc.ui;

using com.renvonix.engineering;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.drawing.app
{
	 /// <summary>
	 /// Sealed interaction plugin whose state is filled once by the constructor and then read by
	 /// layout, preview and commit; only the two maps and the cached design extent change
	 /// afterwards.
	 /// </summary>
	 public sealed class Standard3ViewPlugin : DesignViewInsertionPlugin
	{
		/// <summary>
		/// Browser used to restore the cursor and register this plugin; terminate sets it to null,
		/// so initContext must run before terminate.
		/// </summary>
		private DrawingBrowser localBrowserReference;
		/// <summary>
		/// These option flags are passed unchanged to every view creation call, so principal,
		/// auxiliary and isometric views all share the same annotation and edge settings.
		/// </summary>
		private bool projectDesignDimensions;
		private bool createCenterMarks;
		private bool createCenterLines;
		private bool createBendCenters;
		private bool createHoleCallouts;
		private bool createExternalThreadCallouts;
		private bool createCosmeticThreads;
		private bool createExplodedViewAuxData;
		private bool showHiddenLines;
		private bool showTangentEdges;
		private bool projectView;
		/// <summary>
		/// When false, the placement click loads the design for drawings before any view is
		/// created.
		/// </summary>
		private bool isLoadingComplete;
		/// <summary>
		/// When non-null, initContext gives this cursor back to the rollover helper as its default
		/// and then clears it.
		/// </summary>
		private com.ms.wfc.ui.Cursor oldCursor;
		/// <summary>
		/// Orientation of the front view; the principal view's plane is its inverse applied to the
		/// XY plane, and isometric and layout transforms are composed with it.
		/// </summary>
		private TransformXYZ currentTransform;
		/// <summary>
		/// Holds view keys such as "FRONT", "TOP" or "BOTTOM_RIGHT"; membership alone decides which
		/// rectangles are laid out and which views are generated.
		/// </summary>
		private com.fenvovio.jgl.Sequence selectedViews;
		private bool showAsFlatPattern;
		/// <summary>
		/// Scale ratio; the constructor replaces a zero denominator with 1.
		/// </summary>
		private double scaleNumerator;
		private double scaleDenominator;
		/// <summary>
		/// Used as the design extent instead of the design's own extent when showAsFlatPattern is
		/// set.
		/// </summary>
		private ExtentXYZ flatBodyDesignExtents = ExtentXYZ.EMPTY_XYZ;
		/// <summary>
		/// Fixed reference plane for the layout-time orthographic and back orientations;
		/// getViewExtents composes those with currentTransform.
		/// </summary>
		private PlaneXYZ frontViewPlane = PlaneXYZ.PLANE_XY;
		/// <summary>
		/// Cache for getDesignExtents; it stays null until the first call and is never recomputed
		/// afterwards.
		/// </summary>
		private ExtentXYZ designExtent = null;
		private com.renvonix.design.IDesignConfiguration activeConfiguration = null;
		private com.renvonix.design.IDesignSession designSession = null;
		/// <summary>
		/// Maps view key to the created drawing view; filled by the generator and drained of
		/// "FRONT" during commit.
		/// </summary>
		private com.fenvovio.jgl.HashMap allCreatedViews = new com.fenvovio.jgl.HashMap();
		/// <summary>
		/// Maps view key to its layout rectangle in sheet units, relative to the front view's
		/// extent centre; preview and commit both shift these by an offset.
		/// </summary>
		private com.fenvovio.jgl.HashMap viewBoundingBoxes = new com.fenvovio.jgl.HashMap();
		/// <summary>
		/// The angle whose cosine is sqrt(2/3), about 35.26 degrees; a tilt by it about X combined
		/// with a 45 or 315 degree turn about Y gives the isometric corner orientations.
		/// </summary>
		private AngleUV xRotationAngle = AngleUV.fromRadians(java.lang.Math.acos(System.Math.Sqrt(0.6666666666666666)));
		private AngleUV Angle45 = AngleUV.fromDegrees(45d);
		private AngleUV Angle315 = AngleUV.fromDegrees(315d);
		private AngleUV Angle225 = AngleUV.fromDegrees(225d);
		private AngleUV Angle135 = AngleUV.fromDegrees(135d);

		/// <summary>
		/// Stores the caller's choices unchanged, except that a zero scale denominator becomes 1 so
		/// getDesignUnitAdjustedScale never divides by zero; for example 1:0 is treated as 1:1.
		/// </summary>
		public Standard3ViewPlugin(com.fenvovio.jgl.Sequence selectedViews, com.renvonix.design.IDesignConfiguration activeConfiguration, com.renvonix.design.IDesignSession designSession, TransformXYZ currentTransform, bool showAsFlatPattern, com.renvonix.utils.IBusyBodyContextObject busyBodyContext, double scaleNumerator, double scaleDenominator, bool projectDesignDimensions, bool createCenterMarks, bool createCenterLines, bool createBendCenters, bool createHoleCallouts, bool createExternalThreadCallouts, bool createCosmeticThreads, bool createExplodedViewAuxData, bool showHiddenLines, bool showTangentEdges, bool projectView, bool isLoadingComplete, ExtentXYZ flatBodyDesignExtents, DrawingBrowser inputBrowserReference) : base(busyBodyContext)
		{
			this.selectedViews = selectedViews;
			this.activeConfiguration = activeConfiguration;
			this.designSession = designSession;
			this.currentTransform = currentTransform;
			this.showAsFlatPattern = showAsFlatPattern;
			this.scaleNumerator = scaleNumerator;
			this.scaleDenominator = scaleDenominator != 0.0d ? scaleDenominator : 1.0d;
			this.isLoadingComplete = isLoadingComplete;
			this.projectDesignDimensions = projectDesignDimensions;
			this.createCenterMarks = createCenterMarks;
			this.createCenterLines = createCenterLines;
			this.createBendCenters = createBendCenters;
			this.createHoleCallouts = createHoleCallouts;
			this.createExternalThreadCallouts = createExternalThreadCallouts;
			this.createCosmeticThreads = createCosmeticThreads;
			this.createExplodedViewAuxData = createExplodedViewAuxData;
			this.showHiddenLines = showHiddenLines;
			this.showTangentEdges = showTangentEdges;
			this.projectView = projectView;
			this.flatBodyDesignExtents = flatBodyDesignExtents;
			localBrowserReference = inputBrowserReference;
		}

		/// <summary>
		/// Escaping puts back the configuration captured at construction before the base class
		/// cancels the interaction.
		/// </summary>
		public override void onEscape()
		{
			// Restore the active configuration to the one in effect when the view insertion plugin was initiated.
			restoreActiveConfiguration();

			// Call base class onEscape().
			base.onEscape();
		}

		/// <summary>
		/// The order matters: the cursor is restored, this plugin is registered, and the rectangles
		/// are built before zooming, because adjustViewingArea reads them. Only then is the pointer
		/// moved to the canvas centre and the context set up at that same point.
		/// </summary>
		public void initContext()
		{
			if (oldCursor != null)
			{
				localBrowserReference.getActiveSheetViewer().getRolloverHelper().setDefaultCursor(oldCursor);
				oldCursor = null;
			}

			// Set this instance of the pluging to be the current sketch plug-in.  This forces an escape from the current plugin.
			localBrowserReference.setSketchPlugin(this, true);

			// Must run before adjustViewingArea and before any preview, since both read
			// viewBoundingBoxes.
			createViewBoundingBoxes();
			adjustViewingArea();

			// The canvas centre is the sheet centre converted to screen coordinates, which is
			// where the preview group starts.
			com.ms.wfc.ui.Point p = getCanvasCenter();
			moveMousePointer(p);
			setupContext(p.x, p.y);
		}

		/// <summary>
		/// Always returns the same cursor identifier.
		/// </summary>
		public String getDefaultCursorID()
		{
			String s;

			s = "EDITSKETCH_CURSOR";

			return s;
		}

		/// <summary>
		/// Only a click in the final-placement interest area loads and commits views. Every click,
		/// including that one, ends with shutdownPlugin, so the plugin handles a single placement.
		/// </summary>
		public override void click(int currentX, int currentY)
		{
			if (getCurrentInterestArea() == PICK_FINAL_VIEW_LOCATION)
			{
				com.renvonix.utils.IBusyBodyContextObject oBusyBodyContext;

				oBusyBodyContext = getBusyBodyContext();

				bool isDesignLoaded = true;

				try
				{
					// The design is loaded only on click, and only if it was not loaded earlier.
					// A load failure is shown to the user and no views are placed.
					if (!isLoadingComplete)
					{
						// The loading step counts as one progress unit and is consumed once the
						// load returns.
						BusyBodyManager.start(oBusyBodyContext, 1);

						BusyBodyManager.setProgressText(oBusyBodyContext, com.renvonix.executive.locale.LString.getLocalizedString("LOADING_BODIES"));

						com.renvonix.drawing.IDrawingSession oDrawingSession;

						// The load uses the design session's current version and the owned
						// design's active configuration id.
						oDrawingSession = getDrawingContext().getSession();

						// Load the exposed constituent designs for the active configuration. The common base design will get pulled
						// in a the side effect.
						oDrawingSession.loadDesignForDrawings(designSession.getCurrentVersion(), designSession.getWorkspace().getOwnedDesign().getActiveConfiguration().getId());

						BusyBodyManager.consume(oBusyBodyContext);
					}
				}
				catch (System.Exception ex)
				{
					// A failed load is reported through a message box; the flag then sends control
					// to configuration restore instead of view creation.
					isDesignLoaded = false;
					com.renvonix.ui.FlatMessageBox.show(ex.Message);
				}
				finally
				{
					// The progress display is stopped whether the load ran, succeeded or threw.
					BusyBodyManager.stop(oBusyBodyContext);
				}

				// Views are placed only when loading succeeded or was already complete.
				if (isDesignLoaded)
				{
					commitDrawingViewPosition();
				}
				else
				{
					restoreActiveConfiguration();
				}
			}

			shutdownPlugin();
		}

		/// <summary>
		/// Calls the generator's run directly, so all views are created on the calling thread
		/// before this returns. The created views end up in allCreatedViews, and the returned
		/// sequence is always empty.
		/// </summary>
		public override com.fenvovio.jgl.Sequence createViews()
		{
			ViewGenerationThread thread = new Standard3ViewPlugin.ViewGenerationThread(this);
			thread.run();

			return new com.fenvovio.jgl.Array();
		}

		/// <summary>
		/// Commit removes the placement frame, creates the views and then moves each one. The
		/// offset is the click point minus the centre of the union of all layout rectangles. For
		/// example, with a union centre of (100, 80) and a click at (150, 60) the offset is (50,
		/// -20), so a TOP rectangle centred at (100, 130) puts the top view at (150, 110).
		/// </summary>
		public override void commitDrawingViewPosition()
		{
			cleanupViewPlacementFrame();

			// Create the specified drawings
			createViews();

			com.renvonix.drawing.IDrawingSession s = getDrawingContext().getSession();

			// The last placement point is where the group's common centre should land.
			PointUV pointInSpace = getViewPlacementLastPoint();
			PointUV currCenter = getCenterOfAllViewBoundingBoxes();
			VectorUV offset = pointInSpace.subtract(currCenter).asVector();

			// The front view is centred first, so the auxiliary views placed after it are
			// positioned relative to an already moved principal view.
			com.renvonix.drawing.IDrawingView frontView = (com.renvonix.drawing.IDrawingView)allCreatedViews.get("FRONT");
			if (frontView != null)
			{
				RectangleUV rect = (RectangleUV)viewBoundingBoxes.get("FRONT");
				PointUV frontCenter = rect.getExtents().getCenter();
				PointUV newFrontCenter = frontCenter.offset(offset);
				s.centerDrawingViewOnPoint(frontView, newFrontCenter);

				// Removing the entry keeps the loop below from centring the front view a second
				// time.
				allCreatedViews.remove("FRONT");
			}

			// Every remaining created view needs a rectangle under the same key; the keys match
			// because both maps are filled from selectedViews.
			java.util.Enumeration e1 = allCreatedViews.keys();
			while (e1.hasMoreElements())
			{
				System.Object oKey = e1.nextElement();
				com.renvonix.drawing.IDrawingView drawingView = (com.renvonix.drawing.IDrawingView)allCreatedViews.get(oKey);

				RectangleUV rect = (RectangleUV)viewBoundingBoxes.get(oKey);
				PointUV viewCenter = rect.getExtents().getCenter();
				PointUV newViewCenter = viewCenter.offset(offset);

				s.centerDrawingViewOnPoint(drawingView, newViewCenter);
			}

			// NOTE: This call to resetConstituentChangeMap() does not need to be recorded for command transactions because
			// loadDesignForDrawings() triggers resetVersion() calls which fire EV_NEW_FACTORY_VERSION versionEvents. Those
			// cause the engineering session's state changes to be recorded when doing a redo.
			s.getRootSession().resetConstituentChangeMap();

			// NOTE: This call to resetLoadingStatus() does not need to be recorded for command transactions because
			// loadDesignForDrawings() triggers resetVersion() calls which fire EV_NEW_FACTORY_VERSION versionEvents. Those
			// cause the engineering session's state changes to be recorded when doing a redo.
			s.getRootSession().resetLoadingStatus();

			// Restore the active configuration to the one in effect when the command's Preview() method was called.  This is
			// not required for redo because the new configuration got loaded prior to the views being created.
			restoreActiveConfiguration();

			// The change transaction is closed last, after the session state and configuration
			// have been reset.
			closeChangeTransaction();
		}

		/// <summary>
		/// Builds the preview outlines by translating every layout rectangle by the same offset, so
		/// the group's common centre lands on the sheet centre. An empty rectangle map gives an
		/// empty sequence.
		/// </summary>
		public override com.fenvovio.jgl.Sequence getPreviewBoundingBoxes()
		{
			com.fenvovio.jgl.Sequence boundingBoxes = new com.fenvovio.jgl.Array();

			if (!viewBoundingBoxes.isEmpty())
			{
				PointUV currCenter = getCenterOfAllViewBoundingBoxes();
				PointUV sheetCenter = getSheetCenter();

				PointUV offset = sheetCenter.subtract(currCenter);

				java.util.Enumeration eViews = viewBoundingBoxes.keys();
				while (eViews.hasMoreElements())
				{
					System.Object oKey = eViews.nextElement();
					// applyTransform returns nothing and works on the copy, so the stored
					// rectangle stays in layout coordinates for the commit offset.
					RectangleUV rect = (RectangleUV)((RectangleUV)viewBoundingBoxes.get(oKey)).copy();
					rect.applyTransform(TransformUV.newTranslation(offset));
					boundingBoxes.add(rect);
				}
			}

			return boundingBoxes;
		}

		/// <summary>
		/// Starts the plugin directly in the final-placement interest area, so the first click is
		/// the placement click, and registers the hint shown for that area.
		/// </summary>
		public override void initHints()
		{
			base.initHints();

			setCurrentInterestAreaAndStartMode(PICK_FINAL_VIEW_LOCATION);

			DraftingListener oDraftingListener;

			oDraftingListener = (DraftingListener)getListener();
			oDraftingListener.addHintString(PICK_FINAL_VIEW_LOCATION, com.renvonix.executive.locale.LString.getLocalizedString("DLG_Standard3ViewPlugin_847"));

			oDraftingListener.updateHint(getCurrentInterestArea());
		}

		/// <summary>
		/// No object under the pointer counts as a target; placement depends only on the clicked
		/// position.
		/// </summary>
		public override bool isClickingOnRightObject(System.Object rolloverObject)
		{
			return false;
		}

		/// <summary>
		/// Always false, so no first-move handling from the base class applies.
		/// </summary>
		public override bool isFirstMove()
		{
			return false;
		}

		public override void shutdownPlugin()
		{
			base.shutdownPlugin();
		}

		/// <summary>
		/// Clears the placement frame and drops the browser reference before the base terminate
		/// runs.
		/// </summary>
		public override void terminate()
		{
			cleanupViewPlacementFrame();

			localBrowserReference = null;

			// shuttingDownPlugin is set to true only for the duration of the base terminate call.
			shuttingDownPlugin = true;
			base.terminate();
			shuttingDownPlugin = false;
		}

		/// <summary>
		/// Stores the extent from getViewExtents as a rectangle under the key; only the
		/// BOTTOM_RIGHT layout uses this helper.
		/// </summary>
		private void addToViewBoundingBoxes(String orientationKey, TransformXYZ transform, double scale, PointUV centerPoint)
		{
			ExtentUV extent = getViewExtents(transform, scale, centerPoint);
			viewBoundingBoxes.put(orientationKey, new RectangleUV(extent));
		}

		/// <summary>
		/// Zooms the active canvas to the sheet together with the centred group of layout
		/// rectangles.
		/// </summary>
		private void adjustViewingArea()
		{
			getDraftingListener().getActiveCanvas().zoom(getViewingExtents());
		}

		/// <summary>
		/// The four auxiliary helpers differ only in the direction of the projection line from the
		/// UV origin: TOP uses +U, BOTTOM uses -U, LEFT uses +V and RIGHT uses -V. Each one sets
		/// its progress text, inserts a view projected from the principal view and consumes one
		/// progress unit.
		/// </summary>
		private com.renvonix.drawing.IDrawingView createBottomView(com.renvonix.drawing.IDrawingSession session, com.renvonix.drawing.IDrawingView principalView, bool useThirdAngleProjection)
		{
			com.renvonix.drawing.IDrawingView auxiliaryView;

			BusyBodyManager.setProgressText(busyBodyContext, LString.getLocalizedString("RENVONIX_CREATING_BOTTOM_VIEW"));

			auxiliaryView = session.insertAuxilliaryViewOnSheet(
						getDrawingContext().getActiveDrawingSheet(),
						principalView,
						new LineUV(
							PointUV.ORIGIN_UV,
							VectorUV.UNIT_NORMAL_U.reverse()),
						useThirdAngleProjection,
						showAsFlatPattern,
						false,
						createCenterMarks,
						createCenterLines,
						createBendCenters,
						createHoleCallouts,
						createExternalThreadCallouts,
						createCosmeticThreads,
						createExplodedViewAuxData,
						projectDesignDimensions,
						showHiddenLines,
						showTangentEdges,
						projectView,
						getNewIndexedName(LString.getLocalizedString("DLG_ViewCommandMap_709")),
						true);

			// One unit is consumed per created view, matching the count of selected views that the
			// generator started with.
			BusyBodyManager.consume(busyBodyContext);

			return auxiliaryView;
		}

		private com.renvonix.drawing.IDrawingView createLeftView(com.renvonix.drawing.IDrawingSession session, com.renvonix.drawing.IDrawingView principalView, bool useThirdAngleProjection)
		{
			com.renvonix.drawing.IDrawingView auxiliaryView;

			BusyBodyManager.setProgressText(busyBodyContext, LString.getLocalizedString("RENVONIX_CREATING_LEFT_VIEW"));

			auxiliaryView = session.insertAuxilliaryViewOnSheet(
						getDrawingContext().getActiveDrawingSheet(),
						principalView,
						new LineUV(
							PointUV.ORIGIN_UV,
							VectorUV.UNIT_NORMAL_V),
						useThirdAngleProjection,
						showAsFlatPattern,
						false,
						createCenterMarks,
						createCenterLines,
						createBendCenters,
						createHoleCallouts,
						createExternalThreadCallouts,
						createCosmeticThreads,
						createExplodedViewAuxData,
						projectDesignDimensions,
						showHiddenLines,
						showTangentEdges,
						projectView,
						getNewIndexedName(LString.getLocalizedString("DLG_ViewCommandMap_709")),
						true);

			BusyBodyManager.consume(busyBodyContext);

			return auxiliaryView;
		}

		/// <summary>
		/// Used when no front view is selected. It turns the reference plane about a line through
		/// its origin and builds a standalone view from the result instead of projecting from a
		/// principal view.
		/// </summary>
		private com.renvonix.drawing.IDrawingView createPrincipalBottomView(com.renvonix.drawing.IDrawingSession session, bool useThirdAngleProjection)
		{
			BusyBodyManager.setProgressText(busyBodyContext, LString.getLocalizedString("RENVONIX_CREATING_REFERENCE_BOTTOM"));

			// The plane passed here is the front plane derived from currentTransform, not the
			// fixed frontViewPlane used during layout.
			TransformXYZ orientation = getAuxiliaryViewTransform(
							new LineUV(
								PointUV.ORIGIN_UV,
								VectorUV.UNIT_NORMAL_U.reverse()),
							currentTransform.invert().transform(PlaneXYZ.PLANE_XY),
							false,
							useThirdAngleProjection);

			com.renvonix.drawing.IDrawingView view = createView(orientation, false);

			BusyBodyManager.consume(busyBodyContext);

			return view;
		}

		private com.renvonix.drawing.IDrawingView createPrincipalLeftView(com.renvonix.drawing.IDrawingSession session, bool useThirdAngleProjection)
		{
			BusyBodyManager.setProgressText(busyBodyContext, LString.getLocalizedString("RENVONIX_CREATING_REFERENCE_LEFT"));

			TransformXYZ orientation = getAuxiliaryViewTransform(
							new LineUV(
								PointUV.ORIGIN_UV,
								VectorUV.UNIT_NORMAL_V),
							currentTransform.invert().transform(PlaneXYZ.PLANE_XY),
							false,
							useThirdAngleProjection);

			com.renvonix.drawing.IDrawingView view = createView(orientation, false);

			BusyBodyManager.consume(busyBodyContext);

			return view;
		}

		/// <summary>
		/// Passing true as the rear flag makes getAuxiliaryViewTransform use a QUADRANT_III turn
		/// about the +V line, whatever the projection convention.
		/// </summary>
		private com.renvonix.drawing.IDrawingView createPrincipalRearView(com.renvonix.drawing.IDrawingSession session, bool useThirdAngleProjection)
		{
			BusyBodyManager.setProgressText(busyBodyContext, LString.getLocalizedString("RENVONIX_CREATING_REFERENCE_REAR"));

			TransformXYZ orientation = getAuxiliaryViewTransform(
							new LineUV(
								PointUV.ORIGIN_UV,
								VectorUV.UNIT_NORMAL_V),
							currentTransform.invert().transform(PlaneXYZ.PLANE_XY),
							true,
							useThirdAngleProjection);

			com.renvonix.drawing.IDrawingView view = createView(orientation, false);

			BusyBodyManager.consume(busyBodyContext);

			return view;
		}

		private com.renvonix.drawing.IDrawingView createPrincipalRightView(com.renvonix.drawing.IDrawingSession session, bool useThirdAngleProjection)
		{
			BusyBodyManager.setProgressText(busyBodyContext, LString.getLocalizedString("RENVONIX_CREATING_REFERENCE_RIGHT"));

			TransformXYZ orientation = getAuxiliaryViewTransform(
							new LineUV(
								PointUV.ORIGIN_UV,
								VectorUV.UNIT_NORMAL_V.reverse()),
							currentTransform.invert().transform(PlaneXYZ.PLANE_XY),
							false,
							useThirdAngleProjection);

			com.renvonix.drawing.IDrawingView view = createView(orientation, false);

			BusyBodyManager.consume(busyBodyContext);

			return view;
		}

		private com.renvonix.drawing.IDrawingView createPrincipalTopView(com.renvonix.drawing.IDrawingSession session, bool useThirdAngleProjection)
		{
			BusyBodyManager.setProgressText(busyBodyContext, LString.getLocalizedString("RENVONIX_CREATING_REFERENCE_TOP"));

			TransformXYZ orientation = getAuxiliaryViewTransform(
							new LineUV(
								PointUV.ORIGIN_UV,
								VectorUV.UNIT_NORMAL_U),
							currentTransform.invert().transform(PlaneXYZ.PLANE_XY),
							false,
							useThirdAngleProjection);

			com.renvonix.drawing.IDrawingView view = createView(orientation, false);

			BusyBodyManager.consume(busyBodyContext);

			return view;
		}

		/// <summary>
		/// Creates the front principal view at the placement start point on the plane given by
		/// currentTransform. The single-body flag is true only when the view design is a part;
		/// intersection edges, temporary views, origins and the developed state are all turned off.
		/// </summary>
		private com.renvonix.drawing.IPrincipalView createPrincipalView(com.renvonix.drawing.IDrawingSession session)
		{
			BusyBodyManager.setProgressText(busyBodyContext, LString.getLocalizedString("RENVONIX_CREATING_REFERENCE_VIEW"));

			com.renvonix.drawing.client.DrawingContext drawingContext;
			drawingContext = getDrawingContext();

			com.renvonix.design.IDesign design;
			design = drawingContext.getViewDesign();

			com.renvonix.drawing.IDrawingSheet drawingSheet;
			drawingSheet = drawingContext.getActiveDrawingSheet();

			PointUV viewPlacementPoint;
			viewPlacementPoint = getViewPlacementStartPoint();

			bool isSingleBodyView;
			// A null design or an assembly leaves this flag false.
			isSingleBodyView = (design != null) && (design as com.renvonix.design.IDesignPart != null);

			bool showIntersectionEdges;
			showIntersectionEdges = false;

			bool showTemporaryViews;
			showTemporaryViews = false;

			bool showOrigins;
			showOrigins = false;

			bool isDevelopedView;
			isDevelopedView = false;

			com.renvonix.drawing.IPrincipalView initialView;

			initialView = session.newPrincipalView(
				drawingSheet,
				drawingContext.getViewDesignVersion(),
				drawingContext.getAssemblyExplodedView(),
				getDesign().getActiveConfiguration().getId().intValue(),
				getDesign().getActiveConfiguration().getName(),
				new PlaneHolderXYZ(currentTransform.invert().transform(PlaneXYZ.PLANE_XY)),
				currentTransform,
				viewPlacementPoint,
				scaleNumerator,
				scaleDenominator,
				LString.getLocalizedString("DLG_Standard3ViewPlugin_846"),
				showHiddenLines,
				isSingleBodyView,
				showTangentEdges,
				showIntersectionEdges,
				showTemporaryViews,
				showOrigins,
				showAsFlatPattern,
				isDevelopedView,
				getNewIndexedName(LString.getLocalizedString("DLG_ViewCommandMap_709")),
				createCenterMarks,
				createCenterLines,
				createBendCenters,
				createHoleCallouts,
				createExternalThreadCallouts,
				createCosmeticThreads,
				createExplodedViewAuxData,
				projectDesignDimensions,
				projectView,
				selectedViews.contains("FRONT"),
				true,
				true);

			BusyBodyManager.consume(busyBodyContext);

			return initialView;
		}

		/// <summary>
		/// The back view is not projected along a line. It is the principal view rotated by
		/// QUADRANT_III about the axis through its plane origin and the plane's +V point, which
		/// matches how the BACK rectangle is laid out.
		/// </summary>
		private com.renvonix.drawing.IDrawingView createRearView(com.renvonix.drawing.IDrawingSession session, com.renvonix.drawing.IDrawingView principalView, bool useThirdAngleProjection)
		{
			com.renvonix.drawing.IDrawingView auxiliaryView;

			BusyBodyManager.setProgressText(busyBodyContext, LString.getLocalizedString("RENVONIX_CREATING_REAR_VIEW"));

			PointXYZ origin = principalView.getPlane().origin;
			PointXYZ rotationAxisPnt = principalView.getPlane().mapUVtoXYZ(VectorUV.UNIT_NORMAL_V.asPoint());

			AxisXYZ verticalAxis = new AxisXYZ(origin, rotationAxisPnt);

			TransformXYZ rearTransform = TransformXYZ.newRotationAboutAxis(AngleUV.QUADRANT_III, verticalAxis);

			auxiliaryView = session.insertAuxilliaryViewOnSheet(
						getDrawingContext().getActiveDrawingSheet(),
						principalView,
						rearTransform,
						useThirdAngleProjection,
						showAsFlatPattern,
						false,
						createCenterMarks,
						createCenterLines,
						createBendCenters,
						createHoleCallouts,
						createExternalThreadCallouts,
						createCosmeticThreads,
						createExplodedViewAuxData,
						projectDesignDimensions,
						showHiddenLines,
						showTangentEdges,
						projectView,
						getNewIndexedName(LString.getLocalizedString("DLG_ViewCommandMap_709")),
						true);

			BusyBodyManager.consume(busyBodyContext);

			return auxiliaryView;
		}

		private com.renvonix.drawing.IDrawingView createRightView(com.renvonix.drawing.IDrawingSession session, com.renvonix.drawing.IDrawingView principalView, bool useThirdAngleProjection)
		{
			com.renvonix.drawing.IDrawingView auxiliaryView;

			BusyBodyManager.setProgressText(busyBodyContext, LString.getLocalizedString("RENVONIX_CREATING_RIGHT_VIEW"));

			auxiliaryView = session.insertAuxilliaryViewOnSheet(
						getDrawingContext().getActiveDrawingSheet(),
						principalView,
						new LineUV(
							PointUV.ORIGIN_UV,
							VectorUV.UNIT_NORMAL_V.reverse()),
						useThirdAngleProjection,
						showAsFlatPattern,
						false,
						createCenterMarks,
						createCenterLines,
						createBendCenters,
						createHoleCallouts,
						createExternalThreadCallouts,
						createCosmeticThreads,
						createExplodedViewAuxData,
						projectDesignDimensions,
						showHiddenLines,
						showTangentEdges,
						projectView,
						getNewIndexedName(LString.getLocalizedString("DLG_ViewCommandMap_709")),
						true);

			BusyBodyManager.consume(busyBodyContext);

			return auxiliaryView;
		}

		private com.renvonix.drawing.IDrawingView createTopView(com.renvonix.drawing.IDrawingSession session, com.renvonix.drawing.IDrawingView principalView, bool useThirdAngleProjection)
		{
			com.renvonix.drawing.IDrawingView auxiliaryView;

			BusyBodyManager.setProgressText(busyBodyContext, LString.getLocalizedString("RENVONIX_CREATING_TOP_VIEW"));

			auxiliaryView = session.insertAuxilliaryViewOnSheet(
						getDrawingContext().getActiveDrawingSheet(),
						principalView,
						new LineUV(
							PointUV.ORIGIN_UV,
							VectorUV.UNIT_NORMAL_U),
						useThirdAngleProjection,
						showAsFlatPattern,
						false,
						createCenterMarks,
						createCenterLines,
						createBendCenters,
						createHoleCallouts,
						createExternalThreadCallouts,
						createCosmeticThreads,
						createExplodedViewAuxData,
						projectDesignDimensions,
						showHiddenLines,
						showTangentEdges,
						projectView,
						getNewIndexedName(LString.getLocalizedString("DLG_ViewCommandMap_709")),
						true);

			BusyBodyManager.consume(busyBodyContext);

			return auxiliaryView;
		}

		/// <summary>
		/// Creates a standalone principal view whose plane is the given transform applied to a base
		/// plane. Orthographic callers pass a rotation relative to the front plane. Isometric
		/// callers pass an already inverted product that includes currentTransform, so for them the
		/// base is the plain XY plane and currentTransform is not applied twice.
		/// </summary>
		private com.renvonix.drawing.IDrawingView createView(TransformXYZ transform, bool isIsometricView)
		{
			com.renvonix.drawing.client.DrawingContext drawingContext;
			drawingContext = getDrawingContext();

			com.renvonix.drawing.IDrawingSession session;
			session = getDrawingContext().getSession();

			com.renvonix.design.IDesign design;
			design = drawingContext.getViewDesign();

			// The initial transform handles translation to the proper location. We need to add
			// more rotation to get the appropriate isometric view.
			PlaneXYZ basePlane;

			basePlane = !isIsometricView ? currentTransform.invert().transform(PlaneXYZ.PLANE_XY) : PlaneXYZ.PLANE_XY;

			com.renvonix.drawing.IPrincipalView newView;

			newView = session.newPrincipalView(
				getDrawingContext().getActiveDrawingSheet(),
				getDrawingContext().getViewDesignVersion(),
				getDrawingContext().getAssemblyExplodedView(),
				getDesign().getActiveConfiguration().getId().intValue(),
				getDesign().getActiveConfiguration().getName(),
				new PlaneHolderXYZ(transform.transform(basePlane)),
				currentTransform,
				getViewPlacementStartPoint(),
				scaleNumerator,
				scaleDenominator,
				LString.getLocalizedString("DLG_CustomViewPlugin_774"),
				showHiddenLines,
				(design != null) && (design as com.renvonix.design.IDesignPart != null),
				showTangentEdges,
				false,
				false,
				false,
				showAsFlatPattern,
				false,
				getNewIndexedName(LString.getLocalizedString("DLG_ViewCommandMap_709")),
				createCenterMarks,
				createCenterLines,
				createBendCenters,
				createHoleCallouts,
				createExternalThreadCallouts,
				createCosmeticThreads,
				createExplodedViewAuxData,
				projectDesignDimensions,
				projectView,
				true,
				false,
				true);

			return newView;
		}

		/// <summary>
		/// Lays out one rectangle per selected key around the front extent's centre. The horizontal
		/// step is half the front width plus half the right view width plus a padding of sqrt(front
		/// width times front height). The vertical step uses half the front height plus half the
		/// top view height and the same padding. For example, a 40 by 10 front, a right view 20
		/// wide and a top view 30 high give padding 20, a horizontal step of 50 and a vertical step
		/// of 40, so TOP sits 40 up, RIGHT 50 across, BACK 100 across and the corners at plus or
		/// minus 50 and 40.
		/// </summary>
		private void createViewBoundingBoxes()
		{
			double scale;
			scale = getDesignUnitAdjustedScale();

			bool useThirdAngleProjection;
			// The projection convention here comes from view options, while the generator reads it
			// from the drawing context's detailing options.
			useThirdAngleProjection = new ViewOptionsMediator().getThirdAngleProjection();

			// The front extent uses currentTransform directly, while every other rectangle goes
			// through getViewExtents, which prefixes currentTransform to its orientation.
			ExtentUV centerExtent = getApproximateViewExtent(currentTransform, scale);

			TransformXYZ horizontalOrientation;
			ExtentUV horizontalExtent;

			horizontalOrientation = getAuxiliaryViewTransform(new LineUV(PointUV.ORIGIN_UV, VectorUV.UNIT_NORMAL_U), useThirdAngleProjection);
			horizontalExtent = getApproximateViewExtent(horizontalOrientation, scale);

			// The variable is reused here to hold the right view orientation, which supplies the
			// width for the horizontal step.
			horizontalOrientation = getAuxiliaryViewTransform(new LineUV(PointUV.ORIGIN_UV, VectorUV.UNIT_NORMAL_V.reverse()), useThirdAngleProjection);
			ExtentUV verticalExtent;
			verticalExtent = getApproximateViewExtent(horizontalOrientation, scale);

			double offsetPadding = System.Math.Sqrt(centerExtent.getWidth() * centerExtent.getHeight());

			VectorUV offsetAmountHorizontal = VectorUV.UNIT_NORMAL_U.scale(0.5 * centerExtent.getWidth() + 0.5 * verticalExtent.getWidth() + offsetPadding);
			VectorUV offsetAmountVertical = VectorUV.UNIT_NORMAL_V.scale(0.5 * centerExtent.getHeight() + 0.5 * horizontalExtent.getHeight() + offsetPadding);

			VectorUV centerExtentCenter = new VectorUV(centerExtent.getCenter().u, centerExtent.getCenter().v);

			if (selectedViews.contains("FRONT"))
			{
				viewBoundingBoxes.put("FRONT", new RectangleUV(centerExtent));
			}

			if (selectedViews.contains("TOP_LEFT"))
			{
				// These corner orientations use the same formulas as the generator, so each
				// preview rectangle matches the isometric view later created under the same key.
				horizontalOrientation = !useThirdAngleProjection ?
					TransformXYZ.newRotationAboutY(Angle315).multiply(TransformXYZ.newRotationAboutX(xRotationAngle.reverse())) :
					TransformXYZ.newRotationAboutY(Angle45).multiply(TransformXYZ.newRotationAboutX(xRotationAngle));
				PointUV tl;
				tl = centerExtentCenter.add(offsetAmountHorizontal.reverse()).add(offsetAmountVertical).asPoint();

				ExtentUV extent;
				extent = getViewExtents(horizontalOrientation, scale, tl);

				viewBoundingBoxes.put("TOP_LEFT", new RectangleUV(extent));
			}

			if (selectedViews.contains("TOP"))
			{
				horizontalOrientation = getAuxiliaryViewTransform(new LineUV(PointUV.ORIGIN_UV, VectorUV.UNIT_NORMAL_U), useThirdAngleProjection);
				PointUV t;
				t = centerExtentCenter.add(offsetAmountVertical).asPoint();

				ExtentUV extent;
				extent = getViewExtents(horizontalOrientation, scale, t);

				viewBoundingBoxes.put("TOP", new RectangleUV(extent));
			}

			if (selectedViews.contains("TOP_RIGHT"))
			{
				horizontalOrientation = !useThirdAngleProjection ?
					TransformXYZ.newRotationAboutY(Angle45).multiply(TransformXYZ.newRotationAboutX(xRotationAngle.reverse())) :
					TransformXYZ.newRotationAboutY(Angle315).multiply(TransformXYZ.newRotationAboutX(xRotationAngle));

				PointUV tr;
				tr = centerExtentCenter.add(offsetAmountHorizontal).add(offsetAmountVertical).asPoint();
				ExtentUV extent;
				extent = getViewExtents(horizontalOrientation, scale, tr);

				viewBoundingBoxes.put("TOP_RIGHT", new RectangleUV(extent));
			}

			if (selectedViews.contains("LEFT"))
			{
				horizontalOrientation = getAuxiliaryViewTransform(new LineUV(PointUV.ORIGIN_UV, VectorUV.UNIT_NORMAL_V), useThirdAngleProjection);

				PointUV l;
				l = centerExtentCenter.add(offsetAmountHorizontal.reverse()).asPoint();
				ExtentUV extent;
				extent = getViewExtents(horizontalOrientation, scale, l);

				viewBoundingBoxes.put("LEFT", new RectangleUV(extent));
			}

			if (selectedViews.contains("RIGHT"))
			{
				horizontalOrientation = getAuxiliaryViewTransform(new LineUV(PointUV.ORIGIN_UV, VectorUV.UNIT_NORMAL_V.reverse()), useThirdAngleProjection);

				PointUV r;
				r = centerExtentCenter.add(offsetAmountHorizontal).asPoint();
				ExtentUV extent;
				extent = getViewExtents(horizontalOrientation, scale, r);

				viewBoundingBoxes.put("RIGHT", new RectangleUV(extent));
			}

			// The back rectangle uses the same rotation as createRearView, about the fixed front
			// plane's +V axis, and sits two horizontal steps away, beyond the right view.
			if (selectedViews.contains("BACK"))
			{
				PointXYZ origin = frontViewPlane.origin;
				PointXYZ rotationAxisPnt = frontViewPlane.mapUVtoXYZ(VectorUV.UNIT_NORMAL_V.asPoint());

				AxisXYZ verticalAxis = new AxisXYZ(origin, rotationAxisPnt);

				horizontalOrientation = TransformXYZ.newRotationAboutAxis(AngleUV.QUADRANT_III, verticalAxis);

				PointUV b;
				b = centerExtentCenter.add(offsetAmountHorizontal.scale(2)).asPoint();
				ExtentUV extent;
				extent = getViewExtents(horizontalOrientation, scale, b);

				viewBoundingBoxes.put("BACK", new RectangleUV(extent));
			}

			if (selectedViews.contains("BOTTOM_LEFT"))
			{
				horizontalOrientation = !useThirdAngleProjection ?
					TransformXYZ.newRotationAboutY(Angle315).multiply(TransformXYZ.newRotationAboutX(xRotationAngle)) :
					TransformXYZ.newRotationAboutY(Angle45).multiply(TransformXYZ.newRotationAboutX(xRotationAngle.reverse()));
				PointUV bl;
				bl = centerExtentCenter.add(offsetAmountHorizontal.reverse()).add(offsetAmountVertical.reverse()).asPoint();

				ExtentUV extent;
				extent = getViewExtents(horizontalOrientation, scale, bl);

				viewBoundingBoxes.put("BOTTOM_LEFT", new RectangleUV(extent));
			}

			if (selectedViews.contains("BOTTOM"))
			{
				horizontalOrientation = getAuxiliaryViewTransform(new LineUV(PointUV.ORIGIN_UV, VectorUV.UNIT_NORMAL_U.reverse()), useThirdAngleProjection);

				PointUV tc;
				tc = centerExtentCenter.add(offsetAmountVertical.reverse()).asPoint();

				ExtentUV extent;
				extent = getViewExtents(horizontalOrientation, scale, tc);

				viewBoundingBoxes.put("BOTTOM", new RectangleUV(extent));
			}

			if (selectedViews.contains("BOTTOM_RIGHT"))
			{
				horizontalOrientation = !useThirdAngleProjection ?
					TransformXYZ.newRotationAboutY(Angle45).multiply(TransformXYZ.newRotationAboutX(xRotationAngle)) :
					TransformXYZ.newRotationAboutY(Angle315).multiply(TransformXYZ.newRotationAboutX(xRotationAngle.reverse()));
				PointUV br;
				br = centerExtentCenter.add(offsetAmountHorizontal).add(offsetAmountVertical.reverse()).asPoint();

				addToViewBoundingBoxes("BOTTOM_RIGHT", horizontalOrientation, scale, br);
			}
		}

		/// <summary>
		/// Finds the plane the transform maps onto XY, maps the design's 3D extent into that
		/// plane's UV coordinates, and scales the result to sheet units.
		/// </summary>
		private ExtentUV getApproximateViewExtent(TransformXYZ viewTransform, double scale)
		{
			PlaneXYZ viewPlane;
			ExtentUV unadjustedCenterViewExtent;
			ExtentUV centerViewExtent;

			viewPlane = viewTransform.invert().transform(PlaneXYZ.PLANE_XY);
			unadjustedCenterViewExtent = viewPlane.mapXYZtoUV(getDesignExtents());
			centerViewExtent = unadjustedCenterViewExtent.scale(scale);

			return centerViewExtent;
		}

		/// <summary>
		/// Non-rear shorthand that always measures against the fixed frontViewPlane; used only for
		/// layout.
		/// </summary>
		private TransformXYZ getAuxiliaryViewTransform(LineUV projectionLine, bool useThirdAngleProjection)
		{
			TransformXYZ transform;
			transform = getAuxiliaryViewTransform(projectionLine, frontViewPlane, false, useThirdAngleProjection);
			return transform;
		}

		/// <summary>
		/// The axis runs through the plane images of the line's start and end. Rear views turn by
		/// QUADRANT_III, while other views turn by QUADRANT_II under first-angle projection or
		/// QUADRANT_IV under third-angle, so the same side view flips direction with the
		/// convention.
		/// </summary>
		private TransformXYZ getAuxiliaryViewTransform(LineUV projectionLine, PlaneXYZ plane, bool isPrincipalRearView, bool useThirdAngleProjection)
		{
			PointXYZ origin = plane.mapUVtoXYZ(projectionLine.getStart());
			PointXYZ rotationAxisPnt = plane.mapUVtoXYZ(projectionLine.getEnd());

			AxisXYZ verticalAxis = new AxisXYZ(origin, rotationAxisPnt);

			TransformXYZ orientation;
			if (isPrincipalRearView)
			{
				orientation = TransformXYZ.newRotationAboutAxis(AngleUV.QUADRANT_III, verticalAxis);
			}
			else
			{
				orientation = !useThirdAngleProjection ?
					TransformXYZ.newRotationAboutAxis(AngleUV.QUADRANT_II, verticalAxis) :
					TransformXYZ.newRotationAboutAxis(AngleUV.QUADRANT_IV, verticalAxis);
			}
			return orientation;
		}

		private com.renvonix.utils.IBusyBodyContextObject getBusyBodyContext()
		{
			return busyBodyContext;
		}

		/// <summary>
		/// Converts the sheet centre, lifted to XYZ, into canvas screen coordinates.
		/// </summary>
		private com.ms.wfc.ui.Point getCanvasCenter()
		{
			com.ms.wfc.ui.Point screenCoord;
			screenCoord = getDraftingListener().getActiveCanvas().worldToScreen(getSheetCenter().asXYZ());
			return screenCoord;
		}

		/// <summary>
		/// With no rectangles this is the centre of an empty extent.
		/// </summary>
		private PointUV getCenterOfAllViewBoundingBoxes()
		{
			PointUV center;
			center = getExtentOfAllViewBoundingBoxes().getCenter();
			return center;
		}

		/// <summary>
		/// Computed once and cached. Flat patterns use the supplied flat extents. Assemblies
		/// include their exploded view when the drawing context has one, and any other design uses
		/// its own extents.
		/// </summary>
		private ExtentXYZ getDesignExtents()
		{
			if (designExtent != null)
			{
				return designExtent;
			}

			designExtent = ExtentXYZ.EMPTY_XYZ;

			if (showAsFlatPattern)
			{
				designExtent = flatBodyDesignExtents;
			}
			else
			{
				com.renvonix.design.IDesign design;
				design = getDesign();

				if (design as com.renvonix.design.IDesignAssembly != null)
				{
					com.renvonix.design.IDesignAssembly assembly;
					assembly = (com.renvonix.design.IDesignAssembly)design;

					com.renvonix.design.IAssemblyExplodedView explodedView;
					explodedView = getDrawingContext().getAssemblyExplodedView();

					if (explodedView != null)
					{
						designExtent = assembly.getExtentsAll(explodedView);
					}
					else
					{
						designExtent = assembly.getExtents();
					}
				}
				else
				{
					designExtent = design.getExtents();
				}
			}

			return designExtent;
		}

		/// <summary>
		/// Multiplies the scale ratio by the unit conversion factor for the design owner's default
		/// unit; for example a 1:2 ratio gives half that factor.
		/// </summary>
		public override double getDesignUnitAdjustedScale()
		{
			double scale;
			scale = scaleNumerator / scaleDenominator;

			int designUnit;
			designUnit = getDesign().getOwner().getDefaultUnits();

			double adjustScaleFactor;
			adjustScaleFactor = DelimiterSet.getUnitConversionFactor(designUnit) * scale;

			return adjustScaleFactor;
		}

		/// <summary>
		/// Folds the extents of every rectangle into one extent, starting from EMPTY_UV, which is
		/// the result when there are no rectangles.
		/// </summary>
		private ExtentUV getExtentOfAllViewBoundingBoxes()
		{
			ExtentUV extent;
			extent = ExtentUV.EMPTY_UV;

			java.util.Enumeration e1 = viewBoundingBoxes.keys();
			while (e1.hasMoreElements())
			{
				System.Object oKey = e1.nextElement();
				RectangleUV rect = (RectangleUV)viewBoundingBoxes.get(oKey);
				extent = extent.union(rect.getExtents());
			}

			return extent;
		}

		/// <summary>
		/// Falls back to the UV origin when the sheet template has no extents.
		/// </summary>
		private PointUV getSheetCenter()
		{
			ExtentUV sheetTemplateExtents;
			sheetTemplateExtents = getDraftingListener().getActiveSheetTemplateExtents();

			PointUV center;
			center = !sheetTemplateExtents.isEmpty() ? sheetTemplateExtents.getCenter() : PointUV.ORIGIN_UV;

			return center;
		}

		/// <summary>
		/// Composes currentTransform with the orientation, measures the design in that view, and
		/// shifts the extent so its centre lands on centerPoint. For example, an extent centred at
		/// (3, 4) with a target of (50, 0) is shifted by (47, -4).
		/// </summary>
		private ExtentUV getViewExtents(TransformXYZ transform, double scale, PointUV centerPoint)
		{
			TransformXYZ offsetTransform;
			offsetTransform = currentTransform.multiply(transform);

			ExtentUV unadjustedViewExtent;
			unadjustedViewExtent = getApproximateViewExtent(offsetTransform, scale);

			ExtentUV centeredViewExtent;
			centeredViewExtent = unadjustedViewExtent.offset(centerPoint.subtract(unadjustedViewExtent.getCenter()));

			return centeredViewExtent;
		}

		/// <summary>
		/// Moves the group extent so it is centred on the sheet, as the preview does, and unions it
		/// with the sheet template, so the zoom shows both the whole sheet and any rectangles that
		/// hang past it.
		/// </summary>
		private ExtentUV getViewingExtents()
		{
			
			ExtentUV viewingExtent;
			viewingExtent = getExtentOfAllViewBoundingBoxes();

			ExtentUV sheetTemplateExtents;
			sheetTemplateExtents = getDraftingListener().getActiveSheetTemplateExtents();

			PointUV sheetCenter;
			sheetCenter = !sheetTemplateExtents.isEmpty() ? sheetTemplateExtents.getCenter() : PointUV.ORIGIN_UV;

			PointUV viewingCenter;
			viewingCenter = viewingExtent.getCenter();

			viewingExtent = viewingExtent.offset(sheetCenter.subtract(viewingCenter));
			ExtentUV union;
			union = viewingExtent.union(sheetTemplateExtents);

			return union;
		}

		/// <summary>
		/// Converts the canvas point to screen coordinates and moves the system cursor there.
		/// </summary>
		private void moveMousePointer(com.ms.wfc.ui.Point location)
		{
			com.ms.wfc.ui.Point screenCoord;

			screenCoord = getDraftingListener().getActiveCanvas().pointToScreen(location);

			com.ms.wfc.ui.Cursor c;
			c = getDraftingListener().getActiveCanvas().getCursor();

			com.ms.wfc.ui.Cursor.setPosition(screenCoord);
		}

		/// <summary>
		/// Does nothing unless both a design session and a configuration were supplied at
		/// construction.
		/// </summary>
		private void restoreActiveConfiguration()
		{
			// If a configuration was active when the view insertion plugin was initiated.
			if ((designSession != null) && (activeConfiguration != null))
			{
				// Set this configuration as active without modifying definitions that may be active in other configurations.
				designSession.setActiveConfigurationForDesign(activeConfiguration, true, true);
			}
		}

		/// <summary>
		/// Generates the real views for its owning plugin and writes them into the plugin's
		/// allCreatedViews map.
		/// </summary>
		private class ViewGenerationThread
		{
			private Standard3ViewPlugin plugin;

			public ViewGenerationThread(Standard3ViewPlugin plugin)
			{
				this.plugin = plugin;
			}

			public virtual void run()
			{
				generateViews();
			}

			/// <summary>
			/// Recording and observing are started before any view is made and are always stopped
			/// in the finally block, together with the progress display. Progress starts with one
			/// unit per selected key, and each created view consumes one.
			/// </summary>
			private void generateViews()
			{
				com.renvonix.drawing.IDrawingSession session;
				session = plugin.getDrawingContext().getSession();

				session.startRecordingAndObserving();

				try
				{
					com.renvonix.utils.BusyBodyManager.start(plugin.getBusyBodyContext(), plugin.selectedViews.size());

					bool useThirdAngleProjection;
					// This projection flag decides both how auxiliary views are projected and
					// which isometric orientation each corner key receives.
					useThirdAngleProjection = plugin.getDrawingContext().getDetailingOptions().useThirdAngleProjection;

					com.renvonix.drawing.IDrawingView relatedView;

					// With a front view, the orthographic views are auxiliaries projected from it.
					// Without one, each is built as its own principal view from the same front
					// plane.
					if (plugin.selectedViews.contains("FRONT"))
					{
						relatedView = plugin.createPrincipalView(session);
						plugin.allCreatedViews.put("FRONT", relatedView);

						if (plugin.selectedViews.contains("TOP"))
						{
							plugin.allCreatedViews.put("TOP", plugin.createTopView(session, relatedView, useThirdAngleProjection));
						}

						if (plugin.selectedViews.contains("BOTTOM"))
						{
							plugin.allCreatedViews.put("BOTTOM", plugin.createBottomView(session, relatedView, useThirdAngleProjection));
						}

						if (plugin.selectedViews.contains("RIGHT"))
						{
							plugin.allCreatedViews.put("RIGHT", plugin.createRightView(session, relatedView, useThirdAngleProjection));
						}

						if (plugin.selectedViews.contains("LEFT"))
						{
							plugin.allCreatedViews.put("LEFT", plugin.createLeftView(session, relatedView, useThirdAngleProjection));
						}

						if (plugin.selectedViews.contains("BACK"))
						{
							plugin.allCreatedViews.put("BACK", plugin.createRearView(session, relatedView, useThirdAngleProjection));
						}
					}
					else
					{
						if (plugin.selectedViews.contains("TOP"))
						{
							plugin.allCreatedViews.put("TOP", plugin.createPrincipalTopView(session, useThirdAngleProjection));
						}

						if (plugin.selectedViews.contains("BOTTOM"))
						{
							plugin.allCreatedViews.put("BOTTOM", plugin.createPrincipalBottomView(session, useThirdAngleProjection));
						}

						if (plugin.selectedViews.contains("RIGHT"))
						{
							plugin.allCreatedViews.put("RIGHT", plugin.createPrincipalRightView(session, useThirdAngleProjection));
						}

						if (plugin.selectedViews.contains("LEFT"))
						{
							plugin.allCreatedViews.put("LEFT", plugin.createPrincipalLeftView(session, useThirdAngleProjection));
						}

						if (plugin.selectedViews.contains("BACK"))
						{
							plugin.allCreatedViews.put("BACK", plugin.createPrincipalRearView(session, useThirdAngleProjection));
						}
					}

					// Create the isometric views here.

					TransformXYZ horizontalOrientation;

					// The isometric views are always standalone views, created whether or not a
					// front view exists.
					if (plugin.selectedViews.contains("TOP_LEFT"))
					{
						BusyBodyManager.setProgressText(plugin.getBusyBodyContext(), LString.getLocalizedString("RENVONIX_CREATING_TOP_LEFT"));

						horizontalOrientation = !useThirdAngleProjection ?
							TransformXYZ.newRotationAboutY(plugin.Angle315).multiply(TransformXYZ.newRotationAboutX(plugin.xRotationAngle.reverse())) :
							TransformXYZ.newRotationAboutY(plugin.Angle45).multiply(TransformXYZ.newRotationAboutX(plugin.xRotationAngle));
						TransformXYZ transform;

						// The inverse of currentTransform times the corner orientation; createView
						// applies this to the plain XY plane to get the view plane.
						transform = plugin.currentTransform.multiply(horizontalOrientation).invert();

						plugin.allCreatedViews.put("TOP_LEFT", plugin.createView(transform, true));

						BusyBodyManager.consume(plugin.getBusyBodyContext());
					}

					if (plugin.selectedViews.contains("TOP_RIGHT"))
					{
						BusyBodyManager.setProgressText(plugin.getBusyBodyContext(), LString.getLocalizedString("RENVONIX_CREATING_TOP_RIGHT"));

						horizontalOrientation = !useThirdAngleProjection ?
							TransformXYZ.newRotationAboutY(plugin.Angle45).multiply(TransformXYZ.newRotationAboutX(plugin.xRotationAngle.reverse())) :
							TransformXYZ.newRotationAboutY(plugin.Angle315).multiply(TransformXYZ.newRotationAboutX(plugin.xRotationAngle));
						TransformXYZ transform;

						transform = plugin.currentTransform.multiply(horizontalOrientation).invert();

						plugin.allCreatedViews.put("TOP_RIGHT", plugin.createView(transform, true));

						BusyBodyManager.consume(plugin.getBusyBodyContext());
					}

					if (plugin.selectedViews.contains("BOTTOM_LEFT"))
					{
						BusyBodyManager.setProgressText(plugin.getBusyBodyContext(), LString.getLocalizedString("RENVONIX_CREATING_BOTTOM_LEFT"));

						horizontalOrientation = !useThirdAngleProjection ?
							TransformXYZ.newRotationAboutY(plugin.Angle315).multiply(TransformXYZ.newRotationAboutX(plugin.xRotationAngle)) :
							TransformXYZ.newRotationAboutY(plugin.Angle45).multiply(TransformXYZ.newRotationAboutX(plugin.xRotationAngle.reverse()));
						TransformXYZ transform;

						transform = plugin.currentTransform.multiply(horizontalOrientation).invert();

						plugin.allCreatedViews.put("BOTTOM_LEFT", plugin.createView(transform, true));

						BusyBodyManager.consume(plugin.getBusyBodyContext());
					}

					if (plugin.selectedViews.contains("BOTTOM_RIGHT"))
					{
						BusyBodyManager.setProgressText(plugin.getBusyBodyContext(), LString.getLocalizedString("RENVONIX_CREATING_BOTTOM_RIGHT"));

						horizontalOrientation = !useThirdAngleProjection ?
							TransformXYZ.newRotationAboutY(plugin.Angle45).multiply(TransformXYZ.newRotationAboutX(plugin.xRotationAngle)) :
							TransformXYZ.newRotationAboutY(plugin.Angle315).multiply(TransformXYZ.newRotationAboutX(plugin.xRotationAngle.reverse()));

						TransformXYZ transform;

						transform = plugin.currentTransform.multiply(horizontalOrientation).invert();

						plugin.allCreatedViews.put("BOTTOM_RIGHT", plugin.createView(transform, true));

						BusyBodyManager.consume(plugin.getBusyBodyContext());
					}
				}
				finally
				{
					// Runs even when view creation throws, so the session never stays in recording
					// mode.
					session.stopRecordingAndObserving();

					BusyBodyManager.stop(plugin.getBusyBodyContext());
				}
			}
		}
	}
}
