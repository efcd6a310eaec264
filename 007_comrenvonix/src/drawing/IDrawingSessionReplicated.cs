/*
 * Declares the operations a drawing session offers for creating, changing and removing sheets,
 * views, annotations, tables, BOM views and dimension styles, on top of IReplicatedMethods. Most
 * methods receive their target sheet, view, inhabitant or table as an argument, while a few, such
 * as closeSessionForAnnotation, loadDesignSessions and newRefreshDrawingCanvas, take none.
 * Collections cross this interface as non-generic Sequence, HashSet, HashMap, OrderedMap, Pair and
 * Container types. Their element types are therefore not part of any signature, and the compiler
 * cannot check them. Long runs of positional bools and ints are common, so argument order is the
 * main thing a caller can get wrong.
 */
using System;
using com.renvonix.net.collaboration;
using com.renvonix.utils;
namespace com.renvonix.drawing
{
	public interface IDrawingSessionReplicated : IReplicatedMethods
	{
		void  addGeneralTable(IDrawingTable drgTable, IDrawingSheet drgSheet, com.renvonix.geometry.PointUV position);
		/// <summary>
		/// Returns the image view it creates, whereas addGeneralTable places a table and returns
		/// nothing.
		/// </summary>
		IImageView addImage(SerializableImage image, com.renvonix.geometry.PointUV location);
		/// <summary>
		/// Only the detail and section forms take updateDependentViews, and
		/// addPartialViewAnnotation has no such flag. Only the section form adds projectView.
		/// </summary>
		void  addDetailViewAnnotation(DetailViewAnnotation annotation, IDetailView ownerView, bool updateDependentViews);
		void  addPartialViewAnnotation(PartialViewAnnotation annotation, IDrawingView ownerView);
		void  addSectionViewAnnotation(SectionAnnotation annotation, ISectionView ownerView, bool updateDependentViews, bool projectView);
		void  applyBOMViewSplits(double maxViewHeight);
		void  breakAlignment(IAlignedView alignedView);
		void  centerDrawingViewOnPoint(IDrawingView drawingView, com.renvonix.geometry.PointUV centerPoint);
		void  clearCellContents(IDrawingTable drgTable, com.fenvovio.jgl.HashSet cellsToClear);
		void  closeSessionForAnnotation();
		/// <summary>
		/// Both BOM sub-session factories take one RepositoryVersionReference and return
		/// IBOMTableSession, so only the method name tells them apart.
		/// </summary>
		com.renvonix.BOM.IBOMTableSession createBOMTableSubSessionForDesign(com.renvonix.repository.RepositoryVersionReference templateVersion);
		com.renvonix.BOM.IBOMTableSession createBOMTableSubSessionFromRepository(com.renvonix.repository.RepositoryVersionReference version);
		void  createBrokenView(IDrawingView view, com.fenvovio.jgl.Sequence viewBreakers);
		/// <summary>
		/// Ten bools follow principalView in a fixed order, and two swapped values still compile.
		/// C# named arguments are the way to keep such calls readable and correct.
		/// </summary>
		void  createDependentViews(com.fenvovio.jgl.Sequence selectedViews, IDrawingView principalView, bool createDesignDimensions, bool showHiddenLines, bool showTangentEdges, bool createCenterMarks, bool createCenterLines, bool createBendCenters, bool createHoleCallouts, bool createExternalThreadCallouts, bool createCosmeticThreads, bool createExplodedAuxData);
		void  createPartialView(IDrawingView view, com.fenvovio.jgl.Sequence primitiveChain);
		void  deleteDraftingObjects(com.fenvovio.jgl.HashMap hashMap, IBusyBodyContextObject busyBodyContextObj);
		/// <summary>
		/// The two overloads differ only in the third parameter: a LineUV here and a TransformXYZ
		/// in the next. The fifteen bools and viewName after it match. Their order is not that of
		/// createDependentViews, because showHiddenLines and showTangentEdges come after the create
		/// flags and projectDesignDimensions. An argument list copied from there would land in the
		/// wrong flags.
		/// </summary>
		IDrawingView insertAuxilliaryViewOnSheet(IDrawingSheet sheet, IDrawingView view, com.renvonix.geometry.LineUV projectionLine, bool useThirdAngleProjection, bool showAsFlatPattern, bool usePluginToInsertView, bool createCenterMarks, bool createCenterLines, bool createBendCenters, bool createHoleCallouts, bool createExternalThreadCallouts, bool createCosmeticThreads, bool createExplodedViewAuxData, bool projectDesignDimensions, bool showHiddenLines, bool showTangentEdges, bool projectView, string viewName, bool showBusyBodyProgress);
		IDrawingView insertAuxilliaryViewOnSheet(IDrawingSheet sheet, IDrawingView view, com.renvonix.geometry.TransformXYZ auxilliaryTransform, bool useThirdAngleProjection, bool showAsFlatPattern, bool usePluginToInsertView, bool createCenterMarks, bool createCenterLines, bool createBendCenters, bool createHoleCallouts, bool createExternalThreadCallouts, bool createCosmeticThreads, bool createExplodedViewAuxData, bool projectDesignDimensions, bool showHiddenLines, bool showTangentEdges, bool projectView, string viewName, bool showBusyBodyProgress);
		void  insertCentersForView(IDrawingView view);
		/// <summary>
		/// The position is a bare int. IDrawingTable declares row codes 0 and 1 and column codes 2
		/// and 3, and nothing in the type stops a row code reaching insertColumn or the reverse.
		/// </summary>
		void  insertColumn(IDrawingTable drgTable, ITableCell columnLabelCell, int insertLocation);
		void  insertCosmeticThreadsForView(IDrawingView view);
		/// <summary>
		/// viewName and viewIdentifier are adjacent strings, as are viewTitle and viewIdentifier in
		/// insertSectionViewOnSheet, so a swap compiles silently.
		/// </summary>
		IDrawingView insertDetailViewOnSheet(IDrawingSheet sheet, IDrawingView view, com.fenvovio.jgl.Sequence primitiveChain, bool useThirdAngleProjection, string viewName, string viewIdentifier, com.renvonix.geometry.PointUV pickPoint, bool projectView);
		void  insertExternalThreadCalloutsForView(IDrawingView view);
		void  insertHoleAnnotationsForView(IDrawingView view);
		void  insertRow(IDrawingTable drgTable, ITableCell rowLabelCell, int insertLocation);
		IDrawingView insertSectionViewOnSheet(IDrawingSheet sheet, IDrawingView view, bool useThirdAngleProjection, com.renvonix.geometry.LineUV planeDefinitionLine, com.fenvovio.jgl.Sequence primitives, bool mustReversePrimitives, string viewTitle, string viewIdentifier, bool projectView);
		bool loadBodiesForView(IDrawingView view, com.renvonix.utils.Guid memberGuid, bool updateDependencies, bool updateDeignVersion);
		/// <summary>
		/// configID is a java.lang.Integer, the same type IDrawingSheet.getDesignVersionConfigID
		/// returns, while newPrincipalView and IDrawingView.getActiveConfigurationID use a plain
		/// int.
		/// </summary>
		void  loadDesignForDrawings(com.renvonix.repository.RepositoryVersionReference subVersion, java.lang.Integer configID);
		void  loadDesignSessions();
		void  mergeTableCells(com.fenvovio.jgl.HashSet cellsToMerge, IDrawingTable drawingTable);
		void  modifyCenterLineProperties(com.renvonix.engineering.IDecoratorPrimitive primitive, com.renvonix.geometry.CenterLineBundle newBundle, IDraftingComponent parent);
		/// <summary>
		/// Carries a whole edit in one call: existing and added styles as OrderedMaps, and modified
		/// and deleted style ids as HashSets.
		/// </summary>
		void  modifyDimensionStyles(com.fenvovio.jgl.OrderedMap existingDimStyles, com.fenvovio.jgl.OrderedMap addedDimStyles, com.fenvovio.jgl.HashSet modifiedDimStyleIds, com.fenvovio.jgl.HashSet deletedDimStyleIds);
		/// <summary>
		/// External threads take threadEndLayerId and runoutVisible on top of the parameters
		/// modifyInternalThreadProperties has. The layer ids are adjacent ints, so their order
		/// matters.
		/// </summary>
		void  modifyExternalThreadProperties(com.fenvovio.jgl.HashMap externalThreads, bool useDefaultValues, int minorDiaRadialLayerId, int minorDiaAxialLayerId, int threadEndLayerId, bool runoutVisible, com.renvonix.geometry.AngleUV startAngle, com.renvonix.geometry.AngleUV emptyAngle);
		void  modifyHeaderProperties(com.fenvovio.jgl.Container collection, com.renvonix.engineering.EntityHeaderPropertiesDelta headerPropertiesDelta);
		void  modifyInternalThreadProperties(com.fenvovio.jgl.HashMap internalThreads, bool useDefaultValues, int minorDiaRadialLayerId, int minorDiaAxialLayerId, com.renvonix.geometry.AngleUV startAngle, com.renvonix.geometry.AngleUV emptyAngle);
		/// <summary>
		/// Shares the template, blank-sheet, scale, tagged-field, user-context, size and dim-style
		/// parameters with newEmptySheet. Here the name sits after the scale, whereas newEmptySheet
		/// takes it first, and only newEmptySheet takes newEntityLayers and keepConflictingLayers.
		/// </summary>
		void  modifySheet(IDrawingSheet sheet, com.renvonix.repository.RepositoryVersionReference template, int blankSheetIndex, bool useBlankSheet, double scaleNumerator, double scaleDenominator, string sheetName, com.fenvovio.jgl.Sequence taggedFieldInstances, com.renvonix.admin.UserContext userContext, com.renvonix.geometry.ExtentUV sheetSize, bool updateConflictingDimStyles);
		void  modifyTableCellVerticalAlignment(IDrawingTable drgTable, com.fenvovio.jgl.HashSet cells, int vertAlignment);
		void  modifyTableCellContents(IDrawingTable drgTable, com.fenvovio.jgl.HashSet cells, com.fenvovio.jgl.Pair propertyPair);
		void  modifyTableCellsFont(IDrawingTable drgTable, com.fenvovio.jgl.HashSet cellsToModify, com.ms.wfc.ui.Font newFont);
		void  modifyViewDefiningFigure();
		void  moveAnnotation(com.fenvovio.jgl.Container annotationHolders, com.renvonix.engineering.AnnotationMoveInfoHolder  moveInfoHolder);
		void  moveSheetInhabitantTo(IDrawingSheet targetSheet, ISheetInhabitant sheetInhabitant);
		/// <summary>
		/// Scale is given as numerator then denominator, so 1 and 2 give a ratio of 0.5;
		/// setSheetInhabitantScale takes the two in the opposite order.
		/// </summary>
		IBOMView newBOMView(IDrawingSheet sheet, com.renvonix.geometry.PointUV viewOrigin, string name, double scaleNumerator, double scaleDenominator, int firstRow, int lastRow);
		IDraftingSession newDraftingSessionForAnnotation(com.renvonix.engineering.IAnnotationHolder holder, IDrawingSheet sheet);
		void  newEmptySheet(string name, com.renvonix.repository.RepositoryVersionReference template, int blankSheetIndex, bool useBlankSheet, com.fenvovio.jgl.Sequence newEntityLayers, double scaleNumerator, double scaleDenominator, com.fenvovio.jgl.Sequence taggedFieldInstances, com.renvonix.admin.UserContext userContext, com.renvonix.geometry.ExtentUV drawingSheetSize, bool updateConflictingDimStyles, bool keepConflictingLayers);
		/// <summary>
		/// All rows share one height and all columns one width. With IDrawingTable's defaults of
		/// 12.7 and 25.4 and IGeneralTable's 3 by 3, the grid is 76.2 wide and 38.1 high.
		/// </summary>
		IDrawingTable newGeneralTable(IDrawingSheet drgSheet, int nRows, int nColumns, double rowHeight, double columnWidth);
		void  newRefreshDrawingCanvas();
		/// <summary>
		/// Takes name and viewName as two separate strings far apart in the list, and isFrontView
		/// matches IPrincipalView.getIsFrontView by name. Scale again runs numerator then
		/// denominator.
		/// </summary>
		IPrincipalView newPrincipalView(IDrawingSheet sheet, com.renvonix.repository.RepositoryVersionReference version, com.renvonix.design.IAssemblyExplodedView selectedExplodedView, int activeConfigurationID, string viewConfigurationName, com.renvonix.geometry.PlaneHolderXYZ viewPlane, com.renvonix.geometry.TransformXYZ viewTransform, com.renvonix.geometry.PointUV viewOrigin, double scaleNumerator, double scaleDenominator, string name, bool showHiddenLines, bool showCenterMarksAndLines, bool showTangentEdges, bool showWithPerspective, bool showViewTitle, bool showExploded, bool showAsFlatPattern, bool showSacle, string viewName, bool createCenterMarks, bool createCenterLines, bool createBendCenters, bool createHoleCallouts, bool createExternalThreadCallouts, bool createCosmeticThreads, bool createExplodedViewAuxData, bool projectDesignDimensions, bool projectView, bool addToSheet, bool isFrontView, bool showBusyBodyProgress);
		/// <summary>
		/// A table is moved by a VectorUV, whereas offsetSheetInhabitant below takes its offset as
		/// a PointUV; the three-argument overload of offsetSheetInhabitant adds updateMeshData.
		/// </summary>
		void  offsetDrawingTable(IDrawingTable drawingTable, com.renvonix.geometry.VectorUV offsetVector);
		void  offsetSheetInhabitant(ISheetInhabitant view, com.renvonix.geometry.PointUV offset);
		void  offsetSheetInhabitant(ISheetInhabitant view, com.renvonix.geometry.PointUV offset, bool updateMeshData);
		void  pasteTableCellContents(ITableCell destinationCell, com.fenvovio.jgl.Sequence sourceCells, IDrawingTable drawingTable);
		com.fenvovio.jgl.Sequence prepareNewEntityLayers(com.fenvovio.jgl.Sequence entityLayers, com.fenvovio.jgl.Sequence entityLayersNames, com.fenvovio.jgl.Sequence entityLayersIDs, com.fenvovio.jgl.OrderedMap clashingAndNewEntityLayers, bool keepConflictingLayers);
		void  removeDrawingTable(IDrawingTable drgTable);
		void  removeRowsColumns(IDrawingTable drgTable, com.fenvovio.jgl.Sequence selectedCells);
		void  removeSheet(IDrawingSheet sheet);
		void  removeView(ISheetInhabitant view);
		/// <summary>
		/// The order after reordering comes first and the order before second; both are Sequences,
		/// so swapping them still compiles.
		/// </summary>
		void  reorderSheets(com.fenvovio.jgl.Sequence sheetsAfterReordering, com.fenvovio.jgl.Sequence sheetsBeforeReordering);
		void  reProjectDesignDimensions(IDrawingView view, bool addOnlyNewDimensions);
		bool reprojectViews(com.fenvovio.jgl.Sequence viewsToProject, bool defaultUpdate, bool forceReprojection, int projectViewMode);
		void  resizeDrawingTable(IDrawingTable drgTable, com.renvonix.geometry.VectorUV resizeVector);
		void  restoreAlignment(IAlignedView alignedView);
		/// <summary>
		/// reverseSectionView can be called either with the section annotation holder or with the
		/// section view itself.
		/// </summary>
		void  reverseSectionView(com.renvonix.engineering.IAnnotationHolder sectionAnnotationHolder);
		void  reverseSectionView(ISectionView sectionView);
		void  setActiveSheet(IDrawingSheet activeDrawingSheet);
		void  setAnnotationOwner(System.Object owner);
		void  setAnnotationAnchorPoint(com.renvonix.engineering.IAnnotationHolder annotationHolder, com.renvonix.geometry.PointUV clickPoint);
		void  setBOMTable(com.renvonix.repository.RepositoryVersionReference version);
		void  setBOMViewVisibility(IBOMView bomView, bool visibility);
		/// <summary>
		/// Takes no arguments and returns a bool. Each inhabitant reports its own flag through
		/// ISheetInhabitant.getCandidateForReprojection.
		/// </summary>
		bool setCandidatesForReprojection();
		/// <summary>
		/// borderType is an int. IDrawingTable declares ALL_REGULAR 0, ALL_THICK 1, BOUNDARY_THICK
		/// 2 and HEADER_ROW_THICK 3, and its getBorderType returns an int.
		/// </summary>
		void  setDrawingTableBorderType(IDrawingTable drgTable, int borderType);
		void  setMembersVisibility(com.fenvovio.jgl.Sequence members, IDrawingView view, bool visibility);
		void  setMembersCanSection(com.fenvovio.jgl.Sequence members, IDrawingView view, bool canSection);
		/// <summary>
		/// parameter is an int. IDrawingTable declares ROW_HEIGHT 0 and COLUMN_WIDTH 1, values that
		/// overlap its other code groups.
		/// </summary>
		void  setRowColumnSize(com.fenvovio.jgl.HashSet tableCells, IDrawingTable drgTable, double value, int parameter);
		void  setSheetInhabitantVisible(ISheetInhabitant sheetInhabitant, bool visible);
		/// <summary>
		/// Here the denominator comes before the numerator, the reverse of newBOMView, modifySheet
		/// and newPrincipalView. Passing 1 and 2 in their order would set a ratio of 2 rather than
		/// 0.5.
		/// </summary>
		void  setSheetInhabitantScale(ISheetInhabitant view, double scaleDenominator, double scaleNumerator);
		void  setSheetInhabitantPlane(ISheetInhabitant view, com.renvonix.geometry.PlaneXYZ projectionPlane);
		void  setTableCellContent(ITableCell tableCell, IDrawingTable drgTable, string contentText);
		/// <summary>
		/// These four each take a view and a bool; IDrawingView has same-named methods that take no
		/// arguments and return bool.
		/// </summary>
		void  showHiddenLines(IDrawingView view, bool showHiddenLines);
		void  showTangentEdges(IDrawingView view, bool showTangentEdges);
		void  showExplodedViewAuxData(IDrawingView view, bool showExplodedViewAuxData);
		void  showWithPerspective(IDrawingView view, bool showWithPerspective);
		void  showViewDesignInExplorer(IDrawingView view);
		void  unmergeTableCells(com.fenvovio.jgl.HashSet selectedCells, IDrawingTable drawingTable);
		/// <summary>
		/// autoOffsetHatchAngles and hatchingAngleOffset have matching getters on ISectionView.
		/// </summary>
		void  updateHatch(ISectionView sectionView, com.renvonix.engineering.Hatch hatch, bool autoOffsetHatchAngles, com.renvonix.geometry.AngleUV hatchingAngleOffset, System.Object targetInstance);
		void  updateHoleAnnotations(com.renvonix.engineering.IAnnotationHolder annotationHolder, IDrawingView view);
		void  updateTableCellDimension(IDrawingTable table, ITableCell tableCell, com.renvonix.geometry.VectorUV movementVector);
	}
}
