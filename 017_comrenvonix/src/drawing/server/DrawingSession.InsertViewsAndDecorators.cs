using System;
using System.Reflection;
using System.Runtime.InteropServices;

using com.renvonix.admin;
using com.renvonix.BOM;
using com.renvonix.collaboration;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.design;
using com.renvonix.design.server;
using com.renvonix.drawing;
using com.renvonix.drawing.server;
using com.renvonix.engineering;
using com.renvonix.engineering.server;
using com.renvonix.net;
using com.renvonix.net.collaboration;
using com.renvonix.repository;
using com.renvonix.server;
using com.renvonix.utils;

using com.fenvovio.jgl;

using com.fenvovio.jgl;


namespace com.renvonix.drawing.server
{
	public partial class DrawingSession : EngineeringSession, IDrawingSession, IDrawingSessionReplicatedInternal,
		IEngineeringSessionServerOnly, IModifyDimensionSession, IModifyDimensionSessionInternal
	{
		#region create views

		public virtual void createDependentViews(Sequence selectedViews, IDrawingView principalView,
			bool projectDesignDimensions, bool showHiddenLines, bool showTangentEdges, bool createCenterMarks, bool createCenterLines,
			bool createBendCenters, bool createHoleCallouts, bool createExternalThreadCallouts, bool createCosmeticThreads, bool createExplodedViewAuxData)
		{
			IBusyBodyContextObject busyBodyKey = this.getSessionBroker().getBusyBodyKey();
			if (busyBodyKey == null)
			{
				// BusyBodyKey must be created in the main session thread, so use the busy body
				// context from the root session if one is not provided here
				busyBodyKey = this.getRootSession().getBusyBodyContext();
			}

			// show progress here because loading bodies takes a while
			HashMap viewCommands = new HashMap();
			HashMap viewTransforms = new HashMap();
			HashMap viewPositions = new HashMap();
			HashMap viewProgressText = new HashMap();

			IDrawingSheet activeSheet = this.getActiveSheet();
			Sequence viewsOnActiveSheet = this.getActiveSheet().getInhabitants();
			string uniqueViewNameBase = LString.getLocalizedString("DLG_ViewCommandMap_709");

			bool thirdAngle = getWorkspace().getDetailingOptions().useThirdAngleProjection;
			bool autoFlatten = principalView.isFlatViewOfSheetMetalPart();
			bool isProjectedView = principalView.getIsProjected();

			this.initViewDirectionsAndTransforms(principalView, thirdAngle, viewCommands, viewTransforms);
			this.initViewPositions((DrawingView)principalView, thirdAngle, viewPositions);
			this.initProgressText(viewProgressText);

			try
			{
				startRecordingAndObserving();
				// consume one object for the background bodies load, and one for each other view
				BusyBodyManager.start(busyBodyKey, selectedViews.size() + 1);
				BusyBodyManager.setProgressText(busyBodyKey, LString.getLocalizedString("LOADING_BODIES"));
				// must load the design bodies before positioning any of the views, or the
				// view's extent may not be correct, and the positioning may then be incorrect.
				// the call to loadBodiesAndResolveWorkspaces() will switch to the WORLD workspace if the
				// assembly exploded view is currently active
				IDesignSession designSession = this.getWorkspaceLocal().getDesignSessionForVersion(principalView.getDesignVersion(), false);
				IDesignSessionReplicated ss = designSession;
				ss.loadBodiesAndResolveWorkspaces(designSession.getReplacedReferencesMap(), designSession.getConstituentChangeMap(), false);
				BusyBodyManager.consume(busyBodyKey);

				// Keys that match none of the branches create no view but still consume a progress
				// step.
				for(ForwardIterator it = selectedViews.start(); it.hasMoreElements(); )
				{
					// name each view as it is positioned, so that the dimension placeholders
					// can be positioned when parallel dims computed
					string uniqueViewName = ObjectDomainNames.createUniqueIndexedName(viewsOnActiveSheet, uniqueViewNameBase);

					String cmdKey = (String)it.nextElement();
					BusyBodyManager.setProgressText(busyBodyKey, (String)viewProgressText.get(cmdKey));

					if (cmdKey.Equals(BACK_VIEW))
					{
						IDrawingView backView = this.insertAuxilliaryViewOnSheet(activeSheet, principalView,
							(TransformXYZ)(viewTransforms.get(cmdKey)), thirdAngle, autoFlatten, false, createCenterMarks, createCenterLines,
							createBendCenters, createHoleCallouts, createExternalThreadCallouts, createCosmeticThreads, createExplodedViewAuxData,
							projectDesignDimensions, showHiddenLines, showTangentEdges, isProjectedView, uniqueViewName, true);
						this.centerDrawingViewOnPoint(backView, (PointUV)viewPositions.get(cmdKey));
					}
					else if (cmdKey.Equals(TOP_VIEW) || cmdKey.Equals(BOTTOM_VIEW) || cmdKey.Equals(LEFT_VIEW) || cmdKey.Equals(RIGHT_VIEW))
					{
						IDrawingView auxView = this.insertAuxilliaryViewOnSheet(activeSheet, principalView,
							(LineUV)viewCommands.get(cmdKey), thirdAngle, autoFlatten, false, createCenterMarks, createCenterLines,
							createBendCenters, createHoleCallouts, createExternalThreadCallouts, createCosmeticThreads, createExplodedViewAuxData,
							projectDesignDimensions, showHiddenLines, showTangentEdges, isProjectedView, uniqueViewName, true);
						this.centerDrawingViewOnPoint(auxView, (PointUV)viewPositions.get(cmdKey));
					}
					else if (cmdKey.Equals(TOP_LEFT_VIEW) || cmdKey.Equals(TOP_RIGHT_VIEW) ||
							 cmdKey.Equals(BOTTOM_LEFT_VIEW) || cmdKey.Equals(BOTTOM_RIGHT_VIEW))
					{
						// isometric views have no visible hierarchy in the UI, so the configuration they refer to is
						// taken from the active instance for the view being used to create them
						IDesign design = principalView.getDesign();
						// The configuration comes from the principal view's active configuration
						// ID, and config is used without a null check, so an unknown ID fails the
						// whole batch in the catch block.
						java.lang.Integer configID = new java.lang.Integer(principalView.getActiveConfigurationID());
						IDesignConfiguration config = design.getConfigurationById(configID);

						TransformXYZ isoTransform = (TransformXYZ)viewTransforms.get(cmdKey);
						// The isometric view plane is the XY plane moved by the isometric
						// transform for this command key.
						PlaneHolderXYZ planeToUse = new PlaneHolderXYZ(isoTransform.transform(PlaneXYZ.PLANE_XY));
						IPrincipalView isoView = this.newPrincipalView(activeSheet, principalView.getDesignVersion(), 
							principalView.getAssemblyExplodedView(), principalView.getActiveConfigurationID(), config.getName(), planeToUse, 
							((PrincipalView)principalView).getViewTransform(), (PointUV)viewPositions.get(cmdKey),
                            principalView.getScaleNumerator(), principalView.getScaleDenominator(), 
								LString.getLocalizedString("DLG_CustomViewPlugin_774"), showHiddenLines, true, showTangentEdges, 
							false, false, false, autoFlatten, false, uniqueViewName, createCenterMarks, createCenterLines, createBendCenters, 
							createHoleCallouts, createExternalThreadCallouts, createCosmeticThreads, createExplodedViewAuxData, projectDesignDimensions, 
							principalView.getIsProjected(), true, false, true);
						this.centerDrawingViewOnPoint(isoView, (PointUV)viewPositions.get(cmdKey));
					}
					// consume one for each view we create
					BusyBodyManager.consume(busyBodyKey);
				}
				stopRecordingAndObserving();
			}
			catch(Exception e)
			{
				// Any failure is logged and swallowed; the recording is still stopped,
				// and the caller gets no exception.
				Exception exception = e;
				Console.Out.WriteLine("Exception in DrawingSession.createDependentViews () - " + exception.Message);
				ApplicationContext.logException(exception);
				stopRecordingAndObserving();
			}
			finally
			{
				// Runs on success and failure alike, so the progress display is always closed.
				BusyBodyManager.stop(busyBodyKey);
			}
		}

		public virtual void createPartialView(IDrawingView view, Sequence primitiveChain)
		{
			Drawing drawing = workspace.getOwnedDrawingLocal();

			DrawingView drawingView = (DrawingView)Orb.getSingleton().narrow(view);

            // The partial view is created entirely inside the recorded change, so it can be undone
            // as one step.
            this.recordSessionChange(new CreatePartialViewChange(this, drawingView, primitiveChain));
		}
		
		public virtual void centerDrawingViewOnPoint(IDrawingView drawingView, PointUV centerPoint)
		{
			// Section and detail views are centred on their edge extents rather than their full
			// extents, so the visible geometry lands on the requested point.
			bool useProjectedBoundary = (drawingView is SectionView || drawingView is DetailView);
			ExtentUV extents = useProjectedBoundary ? drawingView.getEdgeExtents() : drawingView.getExtents();
			PointUV currCenter = extents.getCenter();
			// Example: a view centred at (10, 5) and a target of (30, 5) gives an offset of (20,
			// 0) before getMovementVector adjusts it.
			VectorUV offsetVector = centerPoint.subtract(currCenter).asVector();
			
			// Use getMovementVector (), so that this will work properly even on a
			// section view with a slope plane
			this.offsetSheetInhabitant(drawingView, drawingView.getMovementVector(offsetVector).asPoint());
		}
		#endregion

        #region edit table labels
        // This is used to clear contents of multiple cells as a single session command.
		public virtual void clearCellContents(IDrawingTable drgTable, HashSet cells)
		{
			startRecordingAndObserving();

			// Each cell becomes its own recorded change, but all of them sit between one start and
			// stop pair, so they undo together; an empty set records nothing.
			for(ForwardIterator it = cells.start(); !it.atEnd(); )
			{
				TableCell cell = (TableCell)it.nextElement();
				TableCellContent content = (TableCellContent)cell.getContent();
				String text = content.getText();

				// The current text is captured so the change can restore it on undo.
				this.recordSessionChange(new ClearCellContentsChange(this, drgTable, content, text));
			}

			stopRecordingAndObserving();
		}

		/// <summary>
		/// The busy body key argument is ignored; this overload behaves exactly like the one
		/// without it.
		/// </summary>
		public virtual com.renvonix.BOM.IBOMTableSession createBOMTableSubSessionForDesign(RepositoryVersionReference templateVersion, IBusyBodyContextObject busyBodyKey)
		{
			return createBOMTableSubSessionForDesign(templateVersion);
		}

        public virtual com.renvonix.BOM.IBOMTableSession createBOMTableSubSessionForDesign(RepositoryVersionReference templateVersion)
		{
			IBOMTableSession sessionForDesign = null;
			try
			{
				UserContext userContext = getRepositoryUserContext(null);
                IBOMTableSessionFactory sessionFactory = ServerContext.getSingleton().allocateBOMTableSessionFactory(userContext);

                // serializedWorkspace will be null in this case 
                // broker will also be null, but we can discover it locally
                sessionForDesign = sessionFactory.newBOMTableSessionForDesignWithTemplate(userContext, null, getBusyBodyContext(), templateVersion, this);

                // The factory creates a session and resolves the BOM template for the first time. Starting out in this fashion should leave all affected
                // properties in the "current" instance and the message queue for the session clear.
                sessionForDesign.resetChanges();

                // the session must be registered with the broker so that if the workspace is deleted, the
                // sessions will all be deleted.
                broker.registerSessionForWorkspace(sessionForDesign);

				// On failure the exception goes to handleException and null is returned, so
				// callers must check for null.
				observeSubSession(sessionForDesign);
			}
			catch(Exception e)
			{
				java.lang.Throwable runtimeException = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				handleException(runtimeException);
			}
			return sessionForDesign;
		}

		/// <summary>
		/// The busy body key argument is ignored; this overload behaves exactly like the one
		/// without it.
		/// </summary>
		public virtual com.renvonix.BOM.IBOMTableSession createBOMTableSubSessionFromRepository(RepositoryVersionReference version, IBusyBodyContextObject busyBodyKey)
        {
           return createBOMTableSubSessionFromRepository(version);
        }

        public virtual com.renvonix.BOM.IBOMTableSession createBOMTableSubSessionFromRepository(RepositoryVersionReference version)
		{
			IBOMTableSession sessionFromRepository = null;
			try
			{
				IBOMTableSessionFactory sessionFactory = ServerContext.getSingleton().allocateBOMTableSessionFactory(this.getUserContext());
                
                // serializedWorkspace will be null in this case, I don't have an active workspace yet
                // broker will also be null, but we can discover it locally
                sessionFromRepository = sessionFactory.newRepositorySession(this.getUserContext(), version, null, this, this.getBusyBodyContext());

                // the session must be registered with the broker so that if the workspace is deleted, the
                // sessions will all be deleted.
                broker.registerSessionForWorkspace(sessionFromRepository);

				// On failure the exception goes to handleException and null is returned, so
				// callers must check for null.
				observeSubSession(sessionFromRepository);
			}
			catch(Exception e)
			{
				java.lang.Throwable runtimeException = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				handleException(runtimeException);
			}
			return sessionFromRepository;
		}
		#endregion

		#region insert new views
		public virtual IDrawingView insertAuxilliaryViewOnSheet(IDrawingSheet sheet, IDrawingView view, LineUV projectionLine,
			bool useThirdAngleProjection, bool showAsFlatPattern, bool usePluginToInsertView, bool createCenterMarks, bool createCenterLines,
			bool createBendCenters, bool createHoleCallouts, bool createExternalThreadCallouts, bool createCosmeticThreads, bool createExplodedViewAuxData,
			bool projectDesignDimensions, bool showHiddenLines, bool showTangentEdges, bool projectView, string viewName, bool showBusyBodyProgress)
		{
			IDrawingView returnValue;
			// A null view returns null without recording anything.
			if(view == null)
			{
				returnValue = null;
			}
			else
			{
				// The projection line and the source view plane set the aux transform; the
				// overload below does the insertion.
				TransformXYZ auxilliaryTransform = this.getAuxiliaryViewTransform(projectionLine, view.getPlane(), useThirdAngleProjection);
				returnValue = this.insertAuxilliaryViewOnSheet(sheet, view, auxilliaryTransform, useThirdAngleProjection, showAsFlatPattern,
					usePluginToInsertView, createCenterMarks, createCenterLines, createBendCenters, createHoleCallouts, createExternalThreadCallouts,
					createCosmeticThreads, createExplodedViewAuxData, projectDesignDimensions, showHiddenLines, showTangentEdges, projectView, viewName, showBusyBodyProgress);
			}
			return returnValue;
		}

		public virtual IDrawingView insertAuxilliaryViewOnSheet(IDrawingSheet sheet, IDrawingView view, TransformXYZ auxilliaryTransform,
			bool useThirdAngleProjection, bool showAsFlatPattern, bool usePluginToInsertView, bool createCenterMarks, bool createCenterLines,
			bool createBendCenters, bool createHoleCallouts, bool createExternalThreadCallouts, bool createCosmeticThreads, bool createExplodedViewAuxData,
			bool projectDesignDimensions, bool showHiddenLines, bool showTangentEdges, bool projectView, string viewName, bool showBusyBodyProgress)
		{
			DrawingSheet drawingSheet = (DrawingSheet)orb.narrow(sheet);
			DrawingView drawingView = (DrawingView)orb.narrow(view);
			// Returns before recording starts, so a view that does not narrow leaves no open
			// recording.
			if (drawingView == null)
			{
				return null;
			}

			this.startRecordingAndObserving();

			PlaneHolderXYZ projectionPlane = new PlaneHolderXYZ(auxilliaryTransform.transform(drawingView.getPlane()));

            bool showAssemblyContext = true; // view context in assembly sessions is never scoped to just the part view

            bool showWithPerspective = drawingView.showWithPerspective();

			// excluding some elements from an aux view is not supported
			bool perspective = false;
			bool cleanCut = false; 
			bool showScale = drawingView.showScale();

			// Without the note, the client cannot tell during reobserve which kind of view is
			// being reobserved.
			if (usePluginToInsertView)
			{
				// this is a critical call - It allows the plugin, during reobserve (on the client), 
				// to determine what type of view is being reobserved.
				this.getObservationContext().newAddNote(null, null, IDrawingSession.CREATEAUXILLIARYVIEW);
			}

			AuxiliaryView auxView = new AuxiliaryView(
				drawingView, this.getWorkspace().getDetailingOptions(), auxilliaryTransform, 
                    drawingView.getProjectedWorldOrigin(), 
                    projectionPlane, view.getActiveConfigurationID(),
				LString.getLocalizedString("SERVER_AUXILLIARY"), 
				showHiddenLines, showTangentEdges, 
				showWithPerspective, perspective, cleanCut, showAsFlatPattern, showScale
					);

            // Dimensions are built later, so the view starts marked as not having them.
            auxView.setHasBuiltDimensions(false);

			// Build and add the aux view, be sure to observe it
			IBusyBodyContextObject busybody = null;
			// Progress is shown only when asked, since callers such as createDependentViews
			// already manage their own busy body.
			if (showBusyBodyProgress)
			{
				busybody = this.getBusyBodyContext();
			}
			recordAddView(drawingSheet, auxView, true, createCenterMarks, createCenterLines, createBendCenters, createHoleCallouts,
				createExternalThreadCallouts, createCosmeticThreads, createExplodedViewAuxData, projectDesignDimensions, showHiddenLines,
				showTangentEdges, projectView, busybody);

            // Set after recordAddView; the name is also set only once the view is on the sheet.
            auxView.setProjectedWorldOrigin(drawingView.getProjectedWorldOrigin());
			setName(auxView, viewName, false);

			// set a member to facilitate reloading the same version of bodies
            auxView.setViewConfigurationName(drawingView.getViewConfigurationName());

			this.stopRecordingAndObserving();

			this.getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__INSERT_AUXILIARY_VIEW"));
			return auxView;
		}

		public virtual IDrawingView insertDetailViewOnSheet(IDrawingSheet sheet, IDrawingView referenceView, Sequence primitiveChain,
			bool useThirdAngleProjection, string viewTitle, string viewIdentifier, PointUV pickPoint, bool projectView)
		{
			DrawingSheet drawingSheet = (DrawingSheet)orb.narrow(sheet);
			DrawingView drawingView = (DrawingView)orb.narrow(referenceView);
			if (drawingView == null)
			{
				return null;
			}

			this.startRecordingAndObserving();

			Drawing drawing = workspace.getOwnedDrawingLocal();

			// get the boundary dictated by the primitie chain
			CompositeFigureUV boundary = new CompositeFigureUV();
			// The detail boundary is the union of all chain figures in view coordinates; an empty
			// chain gives an empty boundary and centroid.
			for (ForwardIterator iterator2 = primitiveChain.start(); iterator2.hasMoreElements(); )
			{
				IBlockPrimitive primitive = (IBlockPrimitive)iterator2.nextElement();
				boundary.addFigure(primitive.getFigure());
			}
			// associate the detail view with the sheet in which the callout was made
			// this way, inserting sheets etc does not screw up the positioning of
			// callouts and their detail views
			
			PointUV pickPointSheetX = drawingView.viewToSheet().transform(pickPoint);
			PointUV boundaryCenter = drawingView.viewToSheet().transform(boundary.getCentroid());
			
			// The callout anchor angle runs from the boundary centre to the pick point, both in
			// sheet coordinates.
			AngleUV anchorAngle = boundaryCenter.findAngle(pickPointSheetX);
			FigureUV boundaryOnSheet = boundary.copy();
			// The boundary is copied before transforming so the view-space figure stays as it was.
			boundaryOnSheet.applyTransform(drawingView.viewToSheet());

			DetailViewAnnotation notationHolder = new DetailViewAnnotation(
				this.getAnnotationOptions(),
				this.getWorkspace().getDetailingOptions(),
				this.getHeaderProperties(), boundaryOnSheet, anchorAngle, viewIdentifier);
							
			AnnotationHolder marker = new AnnotationHolder(notationHolder);
			drawingView.addAbstractAnnotationHolder(marker);

			// This is a critical call - It allows the plugin, during reobserve (on the client), to 
			// determine what type of view is being reobserved
			this.getObservationContext().newAddNote(marker, drawingSheet, IDrawingSession.CREATEAUXILLIARYVIEW);

            DetailView detailView = new DetailView(drawingView, 
                this.getWorkspace().getDetailingOptions(), notationHolder,
                drawingView.getProjectedWorldOrigin(), 
				drawingView, drawingView.getActiveConfigurationID(),
                drawingView.getScaleNumerator(), drawingView.getScaleDenominator(), 
				viewTitle, drawingView.showHiddenLines(), drawingView.showTangentEdges(), drawingView.showWithPerspective(),
				true, drawingView.showExploded(), drawingView.showAsFlatPattern(), drawingView.showScale());

			this.recordAddDetailView(drawingSheet, detailView, primitiveChain, projectView);

            detailView.setProjectedWorldOrigin(drawingView.getProjectedWorldOrigin());
			// Must set the name AFTER adding to the sheet!!!
			this.setName(detailView, viewTitle, false);

			// set a member to facilitate reloading the same version of bodies
            detailView.setViewConfigurationName(drawingView.getViewConfigurationName());

			// Apply the current text height for the title
			FontDescription titleFont = new FontDescription(this.getAnnotationOptions().annotationFont);
			// The title uses the annotation font but with the current title text height.
			titleFont.setSize((float)this.getTitleTextHeight());

			String titleText = RichTextHelper.makeRichText(viewTitle, 2, titleFont);
			TextNote titleNote = new TextNote(this.getAnnotationOptions(),
				this.getHeaderProperties(), titleText, PlaneXYZ.PLANE_XY, getTitleAnchorPoint(detailView, getTitleTextHeight())
				);
			AnnotationHolder titleNoteHolder = new AnnotationHolder(titleNote);
			detailView.addAbstractAnnotationHolder(titleNoteHolder);

			// finish the recording of the session changes
			this.stopRecordingAndObserving();

			this.getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__INSERT_1"));
			return detailView;
		}

		public virtual IDrawingView insertSectionViewOnSheet(IDrawingSheet sheet, IDrawingView view, bool useThirdAngleProjection, 
			LineUV planeDefinitionLine, Sequence primitives, bool mustReversePrimitives, string viewTitle, string viewIdentifier, bool projectView)
		{
			DrawingSheet drawingSheet = (DrawingSheet)orb.narrow(sheet);
			DrawingView drawingView = (DrawingView)orb.narrow(view);
			if (drawingView == null)
			{
				return null;
			}

			this.startRecordingAndObserving();

			Drawing drawing = workspace.getOwnedDrawingLocal();
			
			// need to reverse the plane line (so that the arrows point to the
			// side of the selected primitives)
			CompositeFigureUV selectedPrimitiveBoundary = this.getCompositeFigureForPrimitives(primitives);
			selectedPrimitiveBoundary.applyTransform(drawingView.viewToSheet());
			if (mustReversePrimitives)
			{
				// must copy so that the callout is correct while the dialog is still up
				planeDefinitionLine = (LineUV)planeDefinitionLine.copy();
				planeDefinitionLine.reverse();
				selectedPrimitiveBoundary.reverse();
			}
			
			// The transform is taken after the possible reversal, so the section looks toward the
			// side of the selected primitives.
			TransformXYZ auxilliaryTransform = this.getAuxiliaryViewTransform(planeDefinitionLine, drawingView.getPlane(), useThirdAngleProjection);
			SectionAnnotation holder = new SectionAnnotation(
				this.getAnnotationOptions(),
				this.getWorkspace().getDetailingOptions(),
				this.getHeaderProperties(), selectedPrimitiveBoundary, planeDefinitionLine, viewIdentifier);
							
			AnnotationHolder marker = new AnnotationHolder(holder);
			drawingView.addAbstractAnnotationHolder(marker);

			// This is a critical call - It allows the plugin, during reobserve (on the client), to 
			// determine what type of view is being reobserved
			this.getObservationContext().newAddNote(marker, drawingSheet, IDrawingSession.CREATEAUXILLIARYVIEW);

			// Section views are always built clean cut with hidden lines, and without explosion,
			// perspective, centers or hatching, whatever the source view shows.
			bool exploded = false, hasHiddenLines = true, perspective = false, cleanCut = true, hasCenters = false, hasCenterLines = false,
				hasCutHatching = false;
			SectionView sectionView = new SectionView(
				drawingView, 
                this.getWorkspace().getDetailingOptions(), holder,
				auxilliaryTransform, 
                drawingView.getProjectedWorldOrigin(), 
				viewTitle, view.getActiveConfigurationID(),
				exploded,hasHiddenLines,perspective, cleanCut, hasCenters, hasCenterLines, hasCutHatching	
				);

			this.recordAddSectionView(drawingSheet, sectionView, primitives, projectView);

            sectionView.setProjectedWorldOrigin(drawingView.getProjectedWorldOrigin());

			// Apply the current text height for the title
			FontDescription titleFont = new FontDescription(this.getAnnotationOptions().annotationFont);
			titleFont.setSize((float)this.getTitleTextHeight());

			String titleText = RichTextHelper.makeRichText(viewTitle, 2, titleFont);
			TextNote titleNote = new TextNote(this.getAnnotationOptions(),
				this.getHeaderProperties(), titleText, PlaneXYZ.PLANE_XY, getTitleAnchorPoint(sectionView, getTitleTextHeight())
				);
			AnnotationHolder titleNoteHolder = new AnnotationHolder(titleNote);
			sectionView.addAbstractAnnotationHolder(titleNoteHolder);

			// The name is set only after the view has been added to the sheet.
			this.setName(sectionView, viewTitle, false);

			// set a member to facilitate reloading the same version of bodies
            sectionView.setViewConfigurationName(drawingView.getViewConfigurationName());

			// finish the recording of the session changes
			this.stopRecordingAndObserving();

			this.getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__INSERT_2"));
			return sectionView;
		}
		#endregion

		#region inset detail elements
		public virtual void insertCentersForView(IDrawingView view)
		{
			DrawingView drawingView = (DrawingView)orb.narrow(view);

			// get primitives and remember the view by its unique name
			Sequence primitives = drawingView.getBlockDefinitionLocal().getDecoratorPrimitives();

			// The decorator primitives are captured now and handed to the change that adds the
			// centers.
			recordSessionChange(new InsertCentersForViewChange(this, drawingView, primitives));
		}

		public virtual void insertCosmeticThreadsForView(IDrawingView view)
		{
			DrawingView drawingView = (DrawingView)orb.narrow(view);

			// get primitives and remember the view by its unique name
			Sequence primitives = drawingView.getBlockDefinitionLocal().getDecoratorPrimitives();

			recordSessionChange(new InsertCosmeticThreadsForViewChange(this, drawingView, primitives));
		}
		
		public virtual void insertHoleAnnotationsForView(IDrawingView view)
		{
			DrawingView drawingView = (DrawingView)orb.narrow(view);

			this.recordSessionChange(new InsertHoleAnnotationsForViewChange(this, drawingView));
		}

		public virtual void insertExternalThreadCalloutsForView(IDrawingView view)
		{
			// This view is cast directly rather than narrowed through the orb as in the other
			// insert methods.
			DrawingView drawingView = (DrawingView)view;

			this.recordSessionChange(new InsertExternalThreadCalloutsForViewChange(this, drawingView));
		}
		#endregion

		#region Insert rows and columns

		public virtual void insertColumn(IDrawingTable drgTable, ITableCell columnLabelCell, int insertLocation)
		{
			this.startRecordingAndObserving();

			// create default cells for the new column before we get the table postlocked to us
			Sequence newColumnCells = new com.fenvovio.jgl.Array();
			Sequence properties = this.getTableDefaultProperties();

			newColumnCells.add(new TableColumnLabelCell(((DrawingTable)drgTable).getDefaultColumnWidth()));
			// Others will be created and added as default TableDataCell instances
			for (ITableCell nextCell = columnLabelCell.getBottomCell(); nextCell != null; nextCell = nextCell.getBottomCell())
			{
				// Default cell properties are read from positions 1 to 4 (font, colour and two
				// integers); position 0 is not used here, so the sequence must hold at least five
				// entries.
				TableDataCell newCell = new TableDataCell((FontDescription)properties.at(1),
					((com.ms.wfc.ui.Color)properties.at(2)), ((java.lang.Integer)properties.at(3)).intValue(), ((java.lang.Integer)properties.at(4)).intValue());

				// retain a column merge if this is a column merge
				int mergedBorders = nextCell.getMergedBorders();
				// Bits 4 and 8 are the column merge flags; only these carry into the new cell, so
				// a row merge (1 or 2) on the neighbour is never copied into an inserted column.
				if ((mergedBorders & 4) != 0)
				{
					newCell.setMergedBorders(4);
				}
				if ((mergedBorders & 8) != 0)
				{
					newCell.setMergedBorders(8);
				}
			
				newColumnCells.add(newCell);
			}

			this.recordSessionChange(new InsertTableColumnChange(this, drgTable, columnLabelCell, newColumnCells, insertLocation));

			this.stopRecordingAndObserving();
		}


		public virtual void insertRow(IDrawingTable drgTable, ITableCell rowLabelCell, int insertLocation)
		{
			this.startRecordingAndObserving();

			// create default cells for the new row before we get the table postlocked to us
			Sequence newRowCells = new com.fenvovio.jgl.Array();
			Sequence properties = this.getTableDefaultProperties();

			newRowCells.add(new TableRowLabelCell(((DrawingTable)drgTable).getDefaultRowHeight()));
			// Others will be created and added as default TableDataCell instances
			for (ITableCell nextCell = rowLabelCell.getRightCell(); nextCell != null; nextCell = nextCell.getRightCell())
			{
				TableDataCell newCell = new TableDataCell((FontDescription)properties.at(1),
					((com.ms.wfc.ui.Color)properties.at(2)), ((java.lang.Integer)properties.at(3)).intValue(), ((java.lang.Integer)properties.at(4)).intValue());

				// retain a row merge if this is a row merge
				int mergedBorders = nextCell.getMergedBorders();
				// Bits 1 and 2 are the row merge flags; only these carry into the new cell, so a
				// column merge (4 or 8) on the neighbour is never copied into an inserted row.
				if ((mergedBorders & 1) != 0)
				{
					newCell.setMergedBorders(1);
				}
				if ((mergedBorders & 2) != 0)
				{
					newCell.setMergedBorders(2);
				}
			
				newRowCells.add(newCell);
			}

			this.recordSessionChange(new InsertTableRowChange(this, drgTable, rowLabelCell, newRowCells, insertLocation));

			this.stopRecordingAndObserving();

		}
		#endregion

		#region re-load a drawing from the repository
		public virtual bool loadBodiesForView(IDrawingView view, bool updateDependencies)
		{
			// Uses no source member and keeps the design version as it is.
			return this.loadBodiesForView(view, null, updateDependencies, false);
		}

		public virtual bool loadBodiesForView(IDrawingView view, com.renvonix.utils.Guid sourceMemberGuid, bool updateDependencies, bool updateDesignVersion)
		{
            DrawingView drawingView = (DrawingView)view;
            // this returns true if the operation succeeded, but returns false if the 
            // view to update has been scrapped
			return drawingView.loadBodiesForView(sourceMemberGuid, updateDependencies, updateDesignVersion);
		}
		#endregion

		// called from the client EngineeringSessionBroker, so that the bodies
		// are loaded in a background thread on the server and the client has a chance to
		// draw a progress bar on the screen
		// NOTE: This is only called for Assembly and Part designs, since the heavyweight
		// session is never used for mold designs
		public virtual void loadDesignForDrawings(RepositoryVersionReference designVersion, java.lang.Integer configID)
		{
			DesignSession designSession = (DesignSession)this.getSubSessionForVersion(designVersion);

			if (designSession != null)
			{
				IDesign design = designSession.getWorkspace().getOwnedDesign();
				HashMap replacedReferences = designSession.getReplacedReferencesMap();
				HashMap constituentChangeMap = designSession.getConstituentChangeMap();
				// When the flag is false the design loads on this thread; otherwise it loads on a
				// background thread.
				if (!designsLoadInNewThread)
				{
					// loadLightWorkspacesInThread(true) will switch to the WORLD workspace if the
					// assembly exploded view is currently active. however, we don't have an active
					// exploded view yet, and don't need to worry about switching to WORLD, so
					// just pass false
					if (design is IDesignAssembly)
					{
						designSession.loadLightWorkspacesInThread(false);
						designSession.loadBodiesAndResolveWorkspacesInternal(replacedReferences, constituentChangeMap, configID, false, true, true);
						// The constituent map is cleared only after an assembly load has used it.
						this.setConstituentMapLocal(null);
					}
					else
					{
						// Parts are loaded in full rather than light.
						designSession.loadFullWorkspace();
					}
				}
				else
				{
					// The lock is set before the thread starts, so it is already held when the
					// loader runs.
					designLoadingLock = true;
					java.lang.Runnable lightPartLoader = new LightPartLoaderRunnable(this, design, designSession, replacedReferences,
						constituentChangeMap, configID);

                    try
                    {
                        designLoadingThread = runThreadInCurrentContext("LightPartLoader", true, lightPartLoader);
                    }
                    catch (Exception e)
                    {
                        // A failure to start the loader is only written to the console; the
                        // loading lock stays set.
                        Exception ex = e;
                        System.Console.Out.WriteLine("Design loading TERMINATED in DrawingSession.loadDesignForDrawings()");
                    }
                }
			}
		}
	}
}
