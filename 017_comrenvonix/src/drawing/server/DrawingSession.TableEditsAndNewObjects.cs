/*
 * Server-side drawing session operations that edit tables, thread and centerline decorations,
 * annotations and sheet placement, and that create sheets, views, tables and leader target points.
 * Most edit methods wrap their work in startRecordingAndObserving/stopRecordingAndObserving or in
 * openChangeTransaction/closeChangeTransaction. Between those calls they read the current values
 * from the target objects and pass them, with the new values, to a change object given to
 * recordSessionChange, as mergeTableCells does for undo. Objects that may come from a client are
 * narrowed through the orb before use. Creation methods build the object, register it through a
 * recordAdd* method and name it while recording is still active.
 */
using com.renvonix.net;
using com.renvonix.utils;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.renvonix.design;
using com.renvonix.design.server;
using com.renvonix.design.ops;
using com.renvonix.repository;
using UserContext = com.renvonix.admin.UserContext;
using LStringWithArguments = com.renvonix.executive.locale.LStringWithArguments;
using com.fenvovio.jgl;
using com.ms.wfc.ui;
using Enumeration = java.util.Enumeration;
using Integer = java.lang.Integer;
using Throwable = java.lang.Throwable;
using com.renvonix.BOM;
using com.renvonix.drawing;
using com.renvonix.engineering;
using com.renvonix.engineering.server;

namespace com.renvonix.drawing.server
{
	public partial class DrawingSession : EngineeringSession, IDrawingSession, IDrawingSessionReplicatedInternal, IEngineeringSessionServerOnly, IModifyDimensionSession, IModifyDimensionSessionInternal
	{
		/// <summary>
		/// Records a single MergeTableCellsChange for the whole set inside one recording bracket.
		/// Every element must be a TableCell or the cast throws. An empty set still records a
		/// change, with an empty cellInfo.
		/// </summary>
		public virtual void mergeTableCells(HashSet cells, IDrawingTable drgTable)
		{
			startRecordingAndObserving();
			
			// collect the cell info for use in undo
			HashSet cellInfo = new HashSet();
			ForwardIterator i = cells.start();
			while( ! i.atEnd() )
			{
				TableCell cell = (TableCell)i.nextElement();
				// Each cellInfo entry has the shape Pair(cell, Pair(mergedBorders, text)). The
				// snapshot must be taken before recordSessionChange, so it holds the state from
				// before the merge.
				Integer mergedBorders = new Integer(cell.getMergedBorders());
				string content = cell.getContent().getText();
				cellInfo.add(new Pair(cell, new Pair(mergedBorders, content)));
			}
			
			// do the modification
			recordSessionChange(new MergeTableCellsChange(this, cells, drgTable, cellInfo));
			
			stopRecordingAndObserving();
		}
		
		/// <summary>
		/// Reads the current bundle from the unclipped figure, which must be a CenterFigureUV, and
		/// records the old and new bundles together. Unlike its neighbours, it opens no transaction
		/// or recording bracket of its own.
		/// </summary>
		public virtual void modifyCenterLineProperties(IDecoratorPrimitive primitive, CenterLineBundle newBundle, IDraftingComponent parent)
		{
			DecoratorPrimitive primitiveS = (DecoratorPrimitive)orb.narrow(primitive);
			
			CenterFigureUV figure = (CenterFigureUV)(primitiveS.getUnclippedFigure());		
			CenterLineBundle oldBundle = figure.getCenterlineBundle();
			
			recordSessionChange( new ModifyCenterLinePropertiesChange( this,
																				parent,
																				primitiveS,
																				newBundle,
																				oldBundle
																				) );
		}

		/// <summary>
		/// Iterating the HashMap yields Pair elements whose first is the thread DecoratorPrimitive
		/// and whose second is its DrawingView. One change is recorded per thread, and all of them
		/// sit inside a single change transaction.
		/// </summary>
		public virtual void modifyExternalThreadProperties(HashMap externalThreads, bool useDefaultValues, int minorDiaRadialLayerId, int minorDiaAxialLayerId, int threadEndLayerId, bool runoutVisible, AngleUV startAngle, AngleUV emptyAngle)
		{		
			bool notOverriden = true;

			openChangeTransaction();

			ForwardIterator i = externalThreads.start();
			while( !i.atEnd() )
			{
				Pair element = (Pair)i.nextElement();
				DecoratorPrimitive threadPrimitive = (DecoratorPrimitive)element.first;
				DrawingView drgView = (DrawingView)element.second;
				 
				FigureUV unclippedFigure = threadPrimitive.getUnclippedFigure();
				// notOverriden is fixed at true, so designChange is true exactly when the
				// primitive is not overridden. For example, isOverriden() returning false gives
				// false != true, which is true.
				bool designChange = (threadPrimitive).isOverriden() != notOverriden;

				// All three old layer IDs below come from the same header properties of the
				// primitive.
				int figureOldLayerId = threadPrimitive.getHeaderProperties().getLayerID();			
				int radialLayerId_old = threadPrimitive.getHeaderProperties().getLayerID();
				
				int threadEndLayerId_old = threadPrimitive.getHeaderProperties().getLayerID();
				
				// store threadEnd figure properties
				bool isRunoutVisible_old = (unclippedFigure is ThreadFigureAxialUV) && ((ThreadFigureAxialUV)(unclippedFigure)).getIsRunoutVisible();

				// store threadStart Figures properties;
				AngleUV startAngle_old = (unclippedFigure is ThreadFigureRadialUV) ? ((ThreadFigureRadialUV)(unclippedFigure)).getStartAngle() : null;
				// The old runout flag exists only for axial figures and defaults to false
				// otherwise. The old start and empty angles exist only for radial figures and are
				// null otherwise.
				AngleUV emptyAngle_old = (unclippedFigure is ThreadFigureRadialUV) ? ((ThreadFigureRadialUV)(unclippedFigure)).getEmptyAngle() : null;

				// The change receives the new settings followed by the old snapshot. Arguments of
				// the same type sit next to each other, so their positional order must match the
				// constructor.
				recordSessionChange(new ModifyExternalThreadPropertiesChange( this,
																						unclippedFigure,
																						threadPrimitive,
																						runoutVisible,
																						minorDiaAxialLayerId,
																						threadEndLayerId,
																						startAngle,
																						emptyAngle,
																						minorDiaRadialLayerId,
																						useDefaultValues,
																						drgView,
																						isRunoutVisible_old,
																						radialLayerId_old,
																						threadEndLayerId_old,
																						startAngle_old,
																						emptyAngle_old,
																						figureOldLayerId,
																						designChange) );
			}
			closeChangeTransaction();
		}

		/// <summary>
		/// Applies one delta to every element of the container that is an IHeaderPropertiesOwner
		/// and silently skips any other element. All per-owner edits share a single change
		/// transaction, so they are grouped together.
		/// </summary>
		public virtual void modifyHeaderProperties(Container collection, EntityHeaderPropertiesDelta headerPropertiesDelta)
		{
			DrawingSession currentCollab = this;
			// whatever comes in may be remote
			collection = orb.narrowContainer(collection);
			
			openChangeTransaction();
			ForwardIterator i = collection.start();
			while( !i.atEnd() )
			{
				object o = i.nextElement();
				
				if (o is IHeaderPropertiesOwner)
				{				
					// The cast selects the per-owner overload of modifyHeaderProperties, so this
					// call does not recurse into the container version.
					currentCollab.modifyHeaderProperties((IHeaderPropertiesOwner)o, headerPropertiesDelta);
				}
			}
			closeChangeTransaction();
		}
		
		/// <summary>
		/// Follows the same pattern as modifyExternalThreadProperties. Here the radial snapshot
		/// comes from TappedFigureRadialUV, and there is no thread-end layer or runout.
		/// </summary>
		public virtual void modifyInternalThreadProperties(HashMap internalThreads, bool useDefaultValues, int minorDiaRadialLayerId, int minorDiaAxialLayerId, AngleUV startAngle, AngleUV emptyAngle)
		{		
			bool notOverriden = true;

			openChangeTransaction();
			
			ForwardIterator i = internalThreads.start();
			while( !i.atEnd() )
			{
				Pair element = (Pair)i.nextElement();
				DecoratorPrimitive threadPrimitive = (DecoratorPrimitive)element.first;
				DrawingView drgView = (DrawingView)element.second;
				 
				FigureUV unclippedFigure = threadPrimitive.getUnclippedFigure();
				// As in the external case, designChange is true only when the primitive is not
				// overridden.
				bool designChange = (threadPrimitive).isOverriden() != notOverriden;

				int figureOldLayerId = threadPrimitive.getHeaderProperties().getLayerID();			
				int radialLayerId_old = threadPrimitive.getHeaderProperties().getLayerID();

				// store threadStart Figures properties;
				AngleUV startAngle_old = (unclippedFigure is TappedFigureRadialUV) ? ((TappedFigureRadialUV)(unclippedFigure)).getStartAngle() : null;
				// Both old angles are null when the figure is not a TappedFigureRadialUV.
				AngleUV emptyAngle_old = (unclippedFigure is TappedFigureRadialUV) ? ((TappedFigureRadialUV)(unclippedFigure)).getEmptyAngle() : null;

				recordSessionChange(new ModifyInternalThreadPropertiesChange(  this,
																				unclippedFigure,
																			    minorDiaAxialLayerId,
																			    threadPrimitive,
																			    startAngle,
																			    emptyAngle,
																			    minorDiaRadialLayerId,
																			    useDefaultValues,
																			    drgView,
																			    radialLayerId_old,
																			    startAngle_old,
																			    emptyAngle_old,
																			    figureOldLayerId,
																			    designChange) );
			}
			closeChangeTransaction();
		}

		/// <summary>
		/// First pushes propertyPair into the table defaults through one cell. It then records one
		/// ModifyTableCellContentsChange per cell, carrying that cell's current text. An empty set
		/// records nothing, but the recording bracket still opens and closes.
		/// </summary>
		public virtual void modifyTableCellContents(IDrawingTable drgTable, HashSet cellsToModify, Pair propertyPair)
		{
			DrawingSession currentCollab = this;
			startRecordingAndObserving();		
			
			// do the modification
			if (!cellsToModify.isEmpty())
			{
				// The cell passed here is the first one in the hash set's iteration order, not
				// necessarily the first the user picked. The isEmpty guard ensures nextElement is
				// never called on an empty set.
				currentCollab.updateDrgTableDefaultFontProperties((TableCell)cellsToModify.begin().nextElement(), propertyPair);
			}
			ForwardIterator i = cellsToModify.start();		
			while( !i.atEnd() )
			{
				TableCell cell = (TableCell)i.nextElement();
				TableCellContent cellContent = (TableCellContent)(cell.getContent());
				string content = cellContent.getText();
				recordSessionChange(new ModifyTableCellContentsChange(this, drgTable, cellContent ,content, propertyPair));
			}		
			stopRecordingAndObserving();
		}
		
		public virtual void modifyTableCellsFont(IDrawingTable drgTable, HashSet cellsToModify, Font newFont)
		{
			DrawingSession currentCollab = this;
			startRecordingAndObserving();		
			
			// do the modification
			if (!cellsToModify.isEmpty())
			{	
				// Reuses the Pair-based default updater by placing the font as the pair's second
				// element, with Integer 0 as its first.
				currentCollab.updateDrgTableDefaultFontProperties((TableCell)cellsToModify.begin().nextElement(), new Pair(new Integer(0), newFont));
			}
			ForwardIterator i = cellsToModify.start();		
			while( !i.atEnd() )
			{
				TableCell cell = (TableCell)i.nextElement();
				TableCellContent cellContent = (TableCellContent)(cell.getContent());
				string content = cellContent.getText();
				recordSessionChange(new ModifyTableCellsFontChange(this, drgTable, cellContent ,content, newFont));
			}
			stopRecordingAndObserving();
		}

		/// <summary>
		/// Follows the same pattern as the font and content edits. The table default alignment is
		/// updated once, then each cell's old vertical alignment is read before its change is
		/// recorded.
		/// </summary>
		public virtual void modifyTableCellVerticalAlignment(IDrawingTable drgTable, HashSet cellsToModify, int vertAlignment)
		{
			DrawingSession currentCollab = this;
			startRecordingAndObserving();		

			// do the modification
			if (!cellsToModify.isEmpty())
			{		
				currentCollab.updateDrgTableDefaultAlignmentProperties((TableCell)cellsToModify.begin().nextElement(), vertAlignment);
			}
			ForwardIterator i = cellsToModify.start();		
			while( !i.atEnd() )
			{
				TableCell cell = (TableCell)i.nextElement();
				int oldVertAlignment = cell.getContent().getVerticalAlignment();
				recordSessionChange(new ModifyTableCellVerticalAlignmentChange(this, cell, drgTable, vertAlignment, oldVertAlignment));
			}
			stopRecordingAndObserving();	
		}
		
		/// <summary>
		/// With a leader present, the first leader's to-point is reset to a new holder built from
		/// its own current point, and clickPoint is not used. Without a leader, the anchor moves to
		/// clickPoint lifted to XYZ. Neither branch records a session change.
		/// </summary>
		public virtual void setAnnotationAnchorPoint(IAnnotationHolder annotationHolder, PointUV clickPoint)
		{
			Annotation annotation = annotationHolder.getAnnotation();
			if(annotation.hasLeader())
			{
				PointXYZ leaderLocVector = ((Leader)(annotation.getLeaders().front())).getToPoint().getPoint();			
				((Leader)(annotation.getLeaders().front())).setToPoint(new PointHolderXYZ( leaderLocVector ));
			}
			else
			{
				annotation.setAnchorPoint( clickPoint.asXYZ() );
			}
		}
		
		/// <summary>
		/// Every element must be an AnnotationHolder. One MoveAnnotationChange is recorded per
		/// holder, and all of them share the same moveInfoHolder.
		/// </summary>
		public virtual void moveAnnotation(Container annotationHolders, AnnotationMoveInfoHolder moveInfoHolder)
		{
			startRecordingAndObserving();
			
			Container annotationHoldersS = orb.narrowContainer(annotationHolders);		

			ForwardIterator i = annotationHoldersS.start();
			while( !i.atEnd() )
			{
				AnnotationHolder annotationHolder = (AnnotationHolder)i.nextElement();			
				Annotation annotation = annotationHolder.getAnnotation();
				
				recordSessionChange( new MoveAnnotationChange( this,
																		annotation,
																		moveInfoHolder,
																		annotationHolder
																		)
									);
			}
			
			stopRecordingAndObserving();
			
			// The move message is posted only after recording stops. It is posted even when the
			// container is empty.
			getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__MOVE"));
		}

		/// <summary>
		/// Moves the inhabitant together with its aligned recursive dependent views in one
		/// transaction. For example, view A with aligned dependents B and C gives views = [A, B, C]
		/// and mainViews = [B, C]. The destination sheet is cast directly, without being narrowed.
		/// </summary>
		public virtual void moveSheetInhabitantTo(IDrawingSheet toSheet, ISheetInhabitant sheetInhabitant)
		{
			DrawingSheet currentSheet = (DrawingSheet)(sheetInhabitant.getSheet());
			DrawingSheet destSheet = (DrawingSheet)toSheet;
			
			// We want to move recursive dependent views that may be aligned on top of the selected view too
			Sequence views = new Array(1, sheetInhabitant);
			Sequence mainViews = new Array();
			
			// mainViews is an output parameter that this call fills.
			sheetInhabitant.getAllAlignedRecursiveDependentViews(mainViews);
			
			Enumeration allViews = mainViews.elements();
			while(allViews.hasMoreElements())
			{
				SheetInhabitant inhabitant = (SheetInhabitant)allViews.nextElement();
				views.add(inhabitant);			
			}

			// open change transaction so it all happens at once
			openChangeTransaction();
			
			// let's do a sheet to sheet move (will add & remove views)
			recordSessionChange(new MoveSheetInhabitantsChange( this,		
			 															  views,
																		  currentSheet,
																		  destSheet,
																		  mainViews,
																		  sheetInhabitant
																		 )
								);
			// close change transaction
			closeChangeTransaction();		
		}
		
		/// <summary>
		/// With a template, this fetches the template's dimension styles and default style ID, then
		/// splits them into add, update and key-to-local-ID maps. Without a template, all of these
		/// go to the change as null. Any exception is wrapped and sent to handleException instead
		/// of reaching the caller.
		/// </summary>
		public virtual void modifySheet(IDrawingSheet drawingSheet, RepositoryVersionReference template, int blankSheetIndex, bool useBlankSheet, double scaleNumerator, double scaleDenominator, string sheetName, Sequence taggedFieldInstances, UserContext userContext, ExtentUV sheetSize, bool updateConflictingDimStyles)
		{
			try 
			{
				Drawing drawing = workspace.getOwnedDrawingLocal();
				DrawingSheet drawingSheetServer = (DrawingSheet)Orb.getSingleton().narrow(drawingSheet);
			
				// Retrieve remote object(s)
				RepositoryIdentifier rep = template != null ? template.getRepositoryIdentifier() : null;
							
				// repoUserCtx stays null when no template is given. newEmptySheet differs here: it
				// falls back to userContext.
				UserContext tempUserCtx = rep != null ? broker.getRepositoryUserContext(rep) : null;
				UserContext repoUserCtx = tempUserCtx;
				
				// Pre-allocate output parameters
				OrderedMap prospectiveDimStyles = null, allDimStyles;
				Integer defaultDimId = null;

				// If a new template was supplied, retrieve its components
				if(template != null)
				{
					Pair temp = workspace.getDimStylesAndDefaultIdForVersionLocal(template, userContext);
					prospectiveDimStyles = (OrderedMap)(temp.first);
					defaultDimId = (Integer)(temp.second);
				}
				allDimStyles = workspace.getDimStyles();
					
				OrderedMap dimsToAdd = new OrderedMap(), dimsToUpdate = new OrderedMap();	// Output param from following function
				HashMap dimKeys2localId = new HashMap();				// Output param from following function
				if(template != null)
				{		
					// separateConflictingDimStyles fills the three pre-allocated maps in place.
					// They are filled only when a template was supplied.
					workspace.separateConflictingDimStyles(prospectiveDimStyles, dimsToAdd, dimsToUpdate, dimKeys2localId);
				}

				// Modify the drawing sheet
				// ------------------------
				// Setup dimension styles container
				OrderedMap dimsToAdd2 = template != null ? dimsToAdd : null; 
				// These copies make the change see null rather than empty maps when there is no
				// template.
				OrderedMap dimsToUpdate2 = template != null ? dimsToUpdate : null;
				HashMap dimKeys2localId2 = template != null ? dimKeys2localId : null;
			
				recordSessionChange(new ModifySheetChange(	this, 													   
															     drawingSheetServer,
																 template,
																 userContext,
																 repoUserCtx,
																 taggedFieldInstances,
																 scaleNumerator,
																 scaleDenominator,
																 sheetName,
																 sheetSize,
																 blankSheetIndex,
																 useBlankSheet,
																 updateConflictingDimStyles,
																 dimsToUpdate2,
																 dimKeys2localId2,															  
																 defaultDimId,
																 dimsToAdd2,
																 drawing) );
			} 
			catch(System.Exception E)
			{
				// wrapThrowable converts the .NET exception into a Throwable so it can go through
				// handleException.
				Throwable x = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(E);
				Throwable t = x;
				handleException(t);
			}
		}

		/// <summary>
		/// Records no change. It only posts a MODIFY_FIGURE note with null arguments to the
		/// observation context.
		/// </summary>
		public virtual void modifyViewDefiningFigure()
		{
			getObservationContext().newModifyNote(null, null, IDrawingSession.MODIFY_FIGURE);
		}
		
		public virtual void resetDefaultDimensionStyle(Integer oldDefaultDimStyleId)
		{
			workspace.resetDefaultDimStyle(oldDefaultDimStyleId);		
		}
		
		/// <summary>
		/// The BOM version is the BOM session's current version, or null when there is no BOM
		/// session. The border figure is generated before recordAddBOMView. The name is set while
		/// recording is still active, so it is observed along with the add.
		/// </summary>
		public virtual IBOMView newBOMView(IDrawingSheet sheet, PointUV viewOrigin, string name, double scaleNumerator, double scaleDenominator, int firstRow, int lastRow)
		{		
			DrawingSession thiz = this;
			startRecordingAndObserving();
			
			DrawingSheet sheetS = (DrawingSheet)orb.narrow(sheet);
			RepositoryVersionReference version = (bomSession != null) ? bomSession.getCurrentVersion() : null;
			
			BOMView view = new BOMView(sheetS, viewOrigin, scaleNumerator, scaleDenominator,  version, firstRow, lastRow);
			
			view.generateBorderFigure();
			
			// Design change enqueuers
			thiz.recordAddBOMView(sheetS, view);		

			setName(view, name, false);
			
			stopRecordingAndObserving();
			return view;
		}		
		
		/// <summary>
		/// Reads the table defaults by position: index 0 is an Integer, 1 a FontDescription, 2 a
		/// Color, and 3 and 4 Integers. A shorter sequence or a different order makes the index or
		/// cast fail. The table is built without a recording bracket or a recordSessionChange call.
		/// </summary>
		public virtual IDrawingTable newGeneralTable(IDrawingSheet drgSheet, int nRows, int nColumns, double rowHeight, double columnWidth)
		{
			DrawingSession thiz = this;
			Sequence defaultProperties = thiz.getTableDefaultProperties();
			
			IDrawingTable table = new GeneralTable((DrawingSheet)drgSheet, nRows, nColumns, rowHeight, columnWidth,
							   ((Integer)defaultProperties.at(0)).intValue(),
							   (FontDescription)defaultProperties.at(1),						   
							   (Color)defaultProperties.at(2),
							   ((Integer)defaultProperties.at(3)).intValue(),
							   ((Integer)defaultProperties.at(4)).intValue());		
							   
			return table;					   
		}
		
		/// <summary>
		/// Creates a sheet with the template's block definition and image views, or with nulls when
		/// there is no template. It then stores the template reference, the blank-sheet index and
		/// the blank-sheet flag, and registers the sheet and layers through recordAddSheet.
		/// Exceptions are routed to handleException and are not rethrown.
		/// </summary>
		public virtual void newEmptySheet(string name, RepositoryVersionReference template, int blankSheetIndex, bool useBlankSheet, Sequence newEntityLayers, double scaleNumerator, double scaleDenominator, Sequence taggedFieldInstances, UserContext userContext, ExtentUV drawingSheetSize, bool updateConflictingDimStyles, bool keepConflictingLayers)
		{
			DrawingSession thiz = this;
			try 
			{
				Drawing drawing = workspace.getOwnedDrawingLocal();
				
				// Retrieve remote object(s)
				UserContext repoUserCtx = userContext;
				// The repository user context replaces the caller's context only when a template
				// names a repository.
				if(template != null)
				{
					repoUserCtx = broker.getRepositoryUserContext(template.getRepositoryIdentifier());
				}
				
				// Pre-allocate output parameters
				OrderedMap dimStyles = null; 
			
				// If a new template was supplied, retrieve its components
				if(template != null)
				{							
					Pair temp = workspace.getDimStylesAndDefaultIdForVersionLocal(template, userContext);
					dimStyles = (OrderedMap)(temp.first);
				}
				
				OrderedMap allDimStyles = workspace.getDimStyles();

				OrderedMap dimsToAdd = null;				// Dimension styles which don't already exist within this sheet and need to be added.
				OrderedMap dimsToUpdate = null;				// Dimension styles which exist within this sheet but have different constraints and need updating.
				HashMap dimKeys2localId = null;				// Mapping between dimension style keys (in literature) and local IDs (Integer)

				if(template != null)
				{
					dimsToAdd = new OrderedMap();
					dimsToUpdate = new OrderedMap();
					dimKeys2localId = new HashMap();
					workspace.separateConflictingDimStyles(dimStyles, dimsToAdd, dimsToUpdate, dimKeys2localId);
				}
				
				// Create remote drawing sheet object
				DrawingSheet drawingSheetServer = drawing.newSheet(name, 
																   template != null ? workspace.getBlockDefinitionForVersionLocal(template, userContext) : null, 
																   template != null ? workspace.getImageViewsForVersionLocal(template, userContext) : null, 
																   scaleNumerator, 
																   scaleDenominator, 
																   taggedFieldInstances, 
																   drawingSheetSize);
				drawingSheetServer.setTemplateStringReference(template != null ? template.toArchivableString() : null);
				drawingSheetServer.setBlankSheetIndex(blankSheetIndex);
				drawingSheetServer.setUseBlankSheet(useBlankSheet);
				
				// Stays null unless a template is given and conflicting styles are to be updated.
				// Only the keys of dimsToUpdate are collected; its values are ignored.
				HashSet layersWhoseNamesConflict = null;
				// We must remove all entity layers from the collab that will be added to the design
				// to prevent unforeseen complications with layer ID generation @ design
				if(updateConflictingDimStyles && template != null)
				{
					Enumeration enumerator = dimsToUpdate.keys();
					layersWhoseNamesConflict = new HashSet();
					while(enumerator.hasMoreElements())
					{
						// Zip around an OrderedMap to be removed from the entityLayers before they are merged with collaborations
						layersWhoseNamesConflict.add(enumerator.nextElement());
					}
				}
				
				// The drawing's current entity layers are passed alongside newEntityLayers, so
				// recordAddSheet sees both the existing and the incoming layer sets.
				Sequence entityLayersBeingDuplicated = workspace.getOwnedDrawingLocal().getEntityLayers();
				thiz.recordAddSheet(drawingSheetServer, dimsToUpdate, allDimStyles, dimsToAdd, layersWhoseNamesConflict, entityLayersBeingDuplicated, newEntityLayers, updateConflictingDimStyles, keepConflictingLayers);
			} 
			catch(System.Exception E)
			{
				Throwable x = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(E);
				Throwable t = x;
				thiz.handleException(t);
			}
		}
		
		/// <summary>
		/// Builds the view from the workspace detailing options and the display flags, marks it as
		/// having no built dimensions, and sets its front-view flag and transform. It then
		/// registers it through recordAddView with the creation flags. The name and configuration
		/// name are set before recording stops.
		/// </summary>
		public virtual IPrincipalView newPrincipalView(IDrawingSheet sheet, RepositoryVersionReference version, IAssemblyExplodedView selectedExplodedView, int selectedConfigID, string viewConfigurationName, PlaneHolderXYZ viewPlane, TransformXYZ viewTransform, PointUV viewOrigin, double scaleNumerator, double scaleDenominator, string name, bool showHiddenLines, bool showCenterMarksAndLines, bool showTangentEdges, bool showWithPerspective, bool showViewTitle, bool showExploded, bool showAsFlatPattern, bool showScale, string viewName, bool createCenterMarks, bool createCenterLines, bool createBendCenters, bool createHoleCallouts, bool createExternalThreadCallouts, bool createCosmeticThreads, bool createExplodedViewAuxData, bool projectDesignDimensions, bool projectView, bool addToSheet, bool isFrontView, bool showBusyBodyProgress)
		{
			DrawingSession thiz = this;
			startRecordingAndObserving();
			
			PrincipalView view = new PrincipalView((DrawingSheet)sheet,  getWorkspace().getDetailingOptions(),  version,  selectedConfigID, viewPlane,  viewOrigin, scaleNumerator, scaleDenominator, name,  showHiddenLines, showTangentEdges, showWithPerspective, showViewTitle, showExploded, showAsFlatPattern, showScale);
			
			// When no exploded view is selected, the view's exploded-view ID is null.
			Guid viewExplodedViewId = (selectedExplodedView == null) ? null : selectedExplodedView.getId();
			view.setAssemblyExplodedViewID(viewExplodedViewId);
			view.setHasBuiltDimensions(false);
			view.setIsFrontView(isFrontView);
			view.setViewTransform(viewTransform);
			
			IBusyBodyContextObject bbco = null;
			// A busy-body context is fetched only when progress display is requested; otherwise
			// recordAddView receives null.
			if(showBusyBodyProgress)
			{
				bbco = getBusyBodyContext();
			}
			
			thiz.recordAddView((DrawingSheet)sheet,  view,  addToSheet,  createCenterMarks,  createCenterLines,  createBendCenters,  createHoleCallouts,  createExternalThreadCallouts,  createCosmeticThreads,  createExplodedViewAuxData,  projectDesignDimensions,  showHiddenLines,  showTangentEdges,  projectView, bbco);
					
			setName(view, viewName, false);
			view.setViewConfigurationName(viewConfigurationName);
			
			stopRecordingAndObserving();
			IPrincipalView newPrincipalView = view;
			
			return newPrincipalView;
		}
		
		/// <summary>
		/// Returns null when the owner or target is null, when no edge is found, or when the probe
		/// finds no intersection. Otherwise it returns a holder tied to the edge parameter, whose
		/// point is set to the computed sheet location.
		/// </summary>
		public virtual IPointHolderXYZ newAssociatedLeaderPointHolderXYZ(IDrawingView annotationOwner, IRemote leaderTargetObject, Guid leaderTargetGuid, PointXYZ leaderTargetLocationIndicator, double sheetPickTolerance)
		{
			IPointHolderXYZ computedLeaderTargetVector = null;
			if(annotationOwner == null || leaderTargetObject == null)
			{
				return computedLeaderTargetVector;
			}
			
			DrawingView drgView = (DrawingView)annotationOwner;
			loadBodiesForView(drgView, false);
			
			OperationTargetProxy drgEdgeSelectedProxy = DrawingSession.newProjectedTopologyProxy(leaderTargetObject, leaderTargetGuid);

			// For ProjectedEdge targets, the proxy's original is replaced with the result of
			// generateFHLSlaveFromPHLSlave before the edge is looked up.
			if(leaderTargetObject is ProjectedEdge)
			{
				MemberSlave projEdgeOrigEdge = (MemberSlave)drgEdgeSelectedProxy.getProxyOriginal();
				MemberSlave newFhl = MemberSlave.generateFHLSlaveFromPHLSlave(projEdgeOrigEdge);
				drgEdgeSelectedProxy.setProxyOriginal(newFhl);
			}
			
			IEdge projectedEdge = AtProjectedEdgeParameterPointHolderXYZ.getEdge(drgEdgeSelectedProxy, (DrawingView)annotationOwner);
			
			if(projectedEdge != null)
			{
				Sequence clipperSet = drgView.getClipperSet();
				PointUV offsetPoint = null;
				// First, before we mess around with leaderTargetLocationIndicator, get the offset
				// point from clipper
				if(clipperSet != null && !clipperSet.isEmpty())
				{
					ForwardIterator iterClipperSet = clipperSet.start();			
					while(iterClipperSet.hasMoreElements())
					{				
						ViewClipper viewClipper = (ViewClipper)iterClipperSet.nextElement();
						PointUV location = new PointUV(leaderTargetLocationIndicator.x, leaderTargetLocationIndicator.y);
						location = location.subtract(viewClipper.getOffsetPoint());
						FigureUV figure = viewClipper.getClippingFigure();
						if(figure.isPointInFigure(location))
						{
							offsetPoint = viewClipper.getOffsetPoint();
							leaderTargetLocationIndicator = new PointXYZ(location.u, location.v, 0);
							break;
						}
					}
				}
				
				// Get transform from leader sheet to leader part
				TransformXYZ transformToSheetSpace = AtProjectedEdgeParameterPointHolderXYZ.getSheetToPartTransform(leaderTargetGuid, drgView);

				// The transform from getSheetToPartTransform maps the pick into the space of the
				// design extents. Its inverse is used later to map the hit back.
				PointXYZ pickPoint = leaderTargetLocationIndicator;
		
				// transform leader point from sheet space to part space
				PointXYZ transPickPoint = transformToSheetSpace.transform(pickPoint);
						
				// Work in "SPACE" as it is more consistent		 
				
				// Z vector is the transform of drgSheetSpace
				VectorXYZ pickVector = new VectorXYZ(0.0, 0.0, -1.0); 	
						
				// transform Z vector from sheet space to part space
				pickVector = transformToSheetSpace.transform(pickVector);
							
				// Create a line in part Space			
				IDesign design = drgView.getDesign();
				ExtentXYZ designExtent = design.getExtents();		
				LineXYZ probeLine = designExtent.getPassThroughLine(transPickPoint, pickVector); 			
						
				// Get the selected point on the Projected edge by intersecting this line (part space)
				// with the projected edge (part space)				
				PointHolderXYZ atProjEdge_pickPointResult = new PointHolderXYZ(new PointXYZ(0.0, 0.0, 0.0) );
				double [] atPhle_parameter;

				atPhle_parameter = new double[1];
						
				// The sheet tolerance is scaled into part units. For example, a scaling component
				// of 4 with a tolerance of 0.5 gives a radius of 2.
				double probeRadiusInPartSpace = transformToSheetSpace.scalingComponent() * sheetPickTolerance;
				
				// perform the pick
				bool foundIntersection = projectedEdge.getIntersectionPoint(probeLine.getStart(), 
																						probeLine.getEnd(), 
																						probeRadiusInPartSpace, atProjEdge_pickPointResult, 
																						atPhle_parameter);
				if( 	foundIntersection )
				{																									
					// Re-constitute the at point Vector (sheet space)
					computedLeaderTargetVector = new AtProjectedEdgeParameterPointHolderXYZ(drgEdgeSelectedProxy, atPhle_parameter[0]);
					
					PointXYZ intersectionInSheetSpace = new PointXYZ( atProjEdge_pickPointResult.getPoint() );
					PointXYZ leaderTargetSpatialLocation = transformToSheetSpace.invert().transform(intersectionInSheetSpace);
					
					if(offsetPoint != null)
					{
						// Adds back the clipper offset that was subtracted before the pick, giving
						// unshifted sheet coordinates.
						leaderTargetSpatialLocation = leaderTargetSpatialLocation.add(new PointXYZ(offsetPoint.u, offsetPoint.v, 0 ) );
					}
					
					computedLeaderTargetVector.setPoint(leaderTargetSpatialLocation);
				}
			}
			
			return computedLeaderTargetVector;
		}
		
		/// <summary>
		/// Delegates mesh silhouette edge creation to the view. The argument must be a server-side
		/// DrawingView for the cast to succeed.
		/// </summary>
		public virtual Sequence newProjectedFHLSilhouetteEdgesForMeshes(Sequence silhouetteEdgeMeshDataWrappers, IDrawingView drawingView, IDesignMember designMember)
		{		
			DrawingView view = (DrawingView)drawingView;
			
			Sequence projectedFHLs = view.createProjectedFHLSilhouetteEdgesForMeshes(silhouetteEdgeMeshDataWrappers, designMember);
			
			return projectedFHLs;
		}

		/// <summary>
		/// Wraps the source and its member GUID in a MemberSlave inside a new OperationTargetProxy.
		/// newAssociatedLeaderPointHolderXYZ uses this to locate the picked edge.
		/// </summary>
		public static OperationTargetProxy newProjectedTopologyProxy(IRemote source, Guid sourceMemberGuid)
		{
			MemberSlave memberSlave = new MemberSlave(source, sourceMemberGuid);
			
			OperationTargetProxy result = new OperationTargetProxy(memberSlave);
			return result;
		}

		/// <summary>
		/// Records a single table offset change inside its own recording bracket.
		/// </summary>
		public virtual void offsetDrawingTable(IDrawingTable drawingTable, VectorUV offsetVector)
		{
			startRecordingAndObserving();		
			
			recordSessionChange(new OffsetDrawingTableChange(this, drawingTable, offsetVector));
			
			stopRecordingAndObserving();
		}
		
		/// <summary>
		/// The short overload passes false for updateMeshData.
		/// </summary>
		public virtual void offsetSheetInhabitant(ISheetInhabitant view, PointUV offset)
		{
			offsetSheetInhabitant(view, offset, false);
		}
		/// <summary>
		/// Narrows the inhabitant and records the offset without opening a recording bracket or
		/// transaction.
		/// </summary>
		public virtual void offsetSheetInhabitant(ISheetInhabitant view, PointUV offset, bool updateMeshData)
		{
			SheetInhabitant viewT = (SheetInhabitant)orb.narrow(view);
			
			recordSessionChange(new OffsetSheetInhabitantChange(this, viewT, offset, updateMeshData));
		}

		/// <summary>
		/// sourceCells is a sequence of rows, and each row is a sequence of Pair(TableCell,
		/// TableCellContent). The destination walk starts at destinationCell, moves right within a
		/// row, and moves down from that row's starting cell. For example, pasting a 1x2 block at
		/// column 2 of a 3-column table fills columns 2 and 3, then reaches a null right cell and
		/// ends the row.
		/// </summary>
		public virtual void pasteTableCellContents(ITableCell destinationCell, Sequence sourceCells, IDrawingTable drawingTable)
		{
			startRecordingAndObserving();
			
			ITableCell startingCell = destinationCell;
			ITableCell cellSelector = destinationCell;
			
			ForwardIterator row = sourceCells.start();
			while( !row.atEnd() )
			{
				Sequence rowSequence = (Sequence)row.nextElement();
				
				ForwardIterator column = rowSequence.start();
				while( !column.atEnd() )
				{
					Pair content = (Pair)column.nextElement();
					
					TableCell sourceCell = (TableCell)content.first;			
					TableCellContent srcCellContent = (TableCellContent)content.second;
					
					// want to store new content (source) as well as old content (destination)
					string cellTxt = srcCellContent.getText();
					int cellVA = srcCellContent.getVerticalAlignment();
					
					// The destination's current text and alignment are read before recording, so
					// each change holds both the pasted and the previous values.
					TableCellContent destCellContentRemote = (TableCellContent)cellSelector.getContent();
					string cellTxt_dest = destCellContentRemote.getText();
					int cellVA_dest = destCellContentRemote.getVerticalAlignment();				
					
					TableCell terminalCell = (TableCell)cellSelector;				
					
					recordSessionChange(new PasteTableCellContentsChange(this,
					                                                      drawingTable,
					                                                      destCellContentRemote,
					                                                      cellTxt,
					                                                      terminalCell,
					                                                      cellVA,
					                                                      cellTxt_dest,
					                                                      cellVA_dest)
					                    );
					
					// move to next cell
					cellSelector = cellSelector.getRightCell();
					
					// next row?
					if(cellSelector == null) break;
				}
				// move to next row
				cellSelector = startingCell.getBottomCell();
				
				// selection contained?
				if(cellSelector == null) break;
				
				// current starting cell (row starter cell for paste)
				startingCell = cellSelector;				
			}
			
			stopRecordingAndObserving();
		}
	}
}
