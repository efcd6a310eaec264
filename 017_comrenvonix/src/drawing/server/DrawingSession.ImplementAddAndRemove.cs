/*
 * Carries out the model changes behind a drawing session's add, remove, insert, merge and offset
 * requests for sheets, views, tables, annotations, redlines and image views. Most methods change a
 * model object first and then post one note to getObservationContext(): an add, modify, remove or
 * select note naming the changed object and, usually, its container. The session fields
 * activeSheet, annotationOwner and redlineOwner are shared state. New annotations and redlines
 * attach to the owner field when it is set and to activeSheet otherwise. The remove methods return
 * the Restorer produced by the model object, or null when nothing was removed. The table insert
 * and merge methods keep the four neighbour links and the merged-border bits of TableCell objects
 * consistent with each other.
 */
namespace com.renvonix.drawing.server {
    public partial class DrawingSession : com.renvonix.engineering.server.EngineeringSession, IDrawingSession, IDrawingSessionReplicatedInternal, com.renvonix.engineering.server.IEngineeringSessionServerOnly, com.renvonix.engineering.IModifyDimensionSession, com.renvonix.engineering.server.IModifyDimensionSessionInternal {
        /// <summary>
        /// Builds one composite from the figures of the given primitives, adding the result of
        /// copy() on each figure rather than the figure itself. Every element must be an
        /// IBlockPrimitive, or the cast throws. An empty sequence yields an empty composite.
        /// </summary>
        private com.renvonix.geometry.CompositeFigureUV getCompositeFigureForPrimitives(com.fenvovio.jgl.Sequence primitives) {
            com.renvonix.geometry.CompositeFigureUV compositeFigure = new com.renvonix.geometry.CompositeFigureUV();
            com.fenvovio.jgl.ForwardIterator pIter = primitives.start();
            while (pIter.hasMoreElements()) {
                com.renvonix.engineering.IBlockPrimitive primitive = (com.renvonix.engineering.IBlockPrimitive)pIter.nextElement();
                compositeFigure.addFigure(primitive.getFigure().copy());
            }
            return compositeFigure;
        }
        /// <summary>
        /// Returns sorted view notations, not views. It walks every inhabitant of every sheet in
        /// the owned drawing and keeps those that viewClass.isInstance accepts. Each match is cast
        /// to DrawingView, so viewClass must be DrawingView or a subtype of it.
        /// </summary>
        private com.fenvovio.jgl.Sequence getExistingViews(java.lang.Class viewClass) {
            DrawingSession localThis = this;
            com.fenvovio.jgl.Sequence sheets = workspace.getOwnedDrawing().getSheets();
            com.fenvovio.jgl.Sequence views = new com.fenvovio.jgl.Array();
            com.fenvovio.jgl.ForwardIterator sheetIterator = sheets.start();
            while (!sheetIterator.atEnd()) {
                DrawingSheet sheet = (DrawingSheet)sheetIterator.nextElement();
                com.fenvovio.jgl.ForwardIterator inhabIter = sheet.getInhabitants().start();
                while (!inhabIter.atEnd()) {
                    object inhabitant = inhabIter.nextElement();
                    if (viewClass.isInstance(inhabitant)) {
                        // Only the notation taken from the view's title is collected, so two views
                        // with the same notation give duplicate entries.
                        views.@add(localThis.getViewNotationFromTitle((DrawingView)inhabitant));
                    }
                }
            }
            sortNotations(views);
            return views;
        }
        /// <summary>
        /// New entities go on the drawing's current entity layer. The second constructor argument
        /// is passed as null.
        /// </summary>
        private com.renvonix.engineering.EntityHeaderProperties getHeaderProperties() {
            int layer = workspace.getOwnedDrawingLocal().getCurrentEntityLayerId();
            return new com.renvonix.engineering.EntityHeaderProperties(layer, null);
        }
        /// <summary>
        /// The name is unique only among the inhabitants of the given sheet. Names on other sheets
        /// are not checked.
        /// </summary>
        private string getNewIndexedName(string format, DrawingSheet sheet) {
            return com.renvonix.utils.ObjectDomainNames.createUniqueIndexedName(sheet.getInhabitants(), format);
        }
        /// <summary>
        /// Finds the component that holds the given redline, or returns null when none does. The
        /// active sheet is searched first, then the other sheets in drawing order. On each sheet,
        /// the sheet's own redline holders are checked before those of its inhabitants, and the
        /// first match wins.
        /// </summary>
        private DraftingComponent getRedlineOwner(com.renvonix.engineering.IRedlineHolder redlineHolder) {
            com.fenvovio.jgl.Sequence sheets = (com.fenvovio.jgl.Sequence)workspace.getOwnedDrawingLocal().getSheets().MemberwiseClone();
            // Removing activeSheet and pushing it back at the front moves it to the head of the
            // search order without duplicating it.
            sheets.@remove(activeSheet);
            sheets.pushFront(activeSheet);
            com.fenvovio.jgl.ForwardIterator sheetIterator = sheets.start();
            while (!sheetIterator.atEnd()) {
                DrawingSheet sheet = (DrawingSheet)sheetIterator.nextElement();
                if (sheet.getRedlineHolders().contains(redlineHolder)) {
                    return sheet;
                }
                com.fenvovio.jgl.ForwardIterator inhabIter = sheet.getInhabitants().start();
                while (!inhabIter.atEnd()) {
                    // Every sheet inhabitant is cast to SheetInhabitant, because only that type
                    // exposes getRedlineHolders here.
                    SheetInhabitant inhabitant = (SheetInhabitant)inhabIter.nextElement();
                    if (inhabitant.getRedlineHolders().contains(redlineHolder)) {
                        return inhabitant;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Returns exactly five values in a fixed order: border, font description, font colour,
        /// horizontal alignment, vertical alignment. Callers read them by position, so the order
        /// must not change. Each value comes from a named workspace property and falls back to a
        /// default when the property is absent.
        /// </summary>
        private com.fenvovio.jgl.Sequence getTableDefaultProperties() {
            com.fenvovio.jgl.Sequence props = new com.fenvovio.jgl.Array();
            java.lang.Integer border = (java.lang.Integer)workspace.getProperty("Drawing Table Border");
            if (border == null) {
                border = new java.lang.Integer(3);
            }
            com.renvonix.utils.FontDescription font = (com.renvonix.utils.FontDescription)workspace.getProperty("Drawing Table Font Description");
            if (font == null) {
                font = new com.renvonix.utils.FontDescription();
            }
            java.lang.Integer colorInt = (java.lang.Integer)workspace.getProperty("Drawing Table Font Color");
            // The colour is stored in the workspace as an int and is converted to a WFC Color.
            // When the property is absent, the colour is black.
            com.ms.wfc.ui.Color color = colorInt == null ? com.ms.wfc.ui.Color.BLACK : com.renvonix.utils.ColorScheme.convertColorIntToWFCColor(colorInt.intValue());
            java.lang.Integer horizontalAlignment = (java.lang.Integer)workspace.getProperty("Drawing Table Horizontal Alignment");
            if (horizontalAlignment == null) {
                horizontalAlignment = new java.lang.Integer(2);
            }
            java.lang.Integer verticalAlignment = (java.lang.Integer)workspace.getProperty("Drawing Table Vertical Alignment");
            if (verticalAlignment == null) {
                verticalAlignment = new java.lang.Integer(32);
            }
            props.@add(border);
            props.@add(font);
            props.@add(color);
            props.@add(horizontalAlignment);
            props.@add(verticalAlignment);
            return props;
        }
        /// <summary>
        /// Centres the title horizontally on the view's edge extents and places it below the lower
        /// edge by half the text height. For example, lower v = 10 with textHeight = 4 gives v = 8,
        /// and u is the centre's u.
        /// </summary>
        private com.renvonix.geometry.PointUV getTitleAnchorPoint(IDrawingView view, double textHeight) {
            com.renvonix.geometry.ExtentUV extents = view.getEdgeExtents();
            com.renvonix.geometry.PointUV center = extents.getCenter();
            return new com.renvonix.geometry.PointUV(center.u, extents.lower.v - textHeight / 2d);
        }
        /// <summary>
        /// Title text scales with the workspace default text size. For example, a default size of 5
        /// gives 5 × VIEW_TITLE_TEXT_SIZE_FACTOR.
        /// </summary>
        private double getTitleTextHeight() {
            return getWorkspaceLocal().getDefaultTextSize() * VIEW_TITLE_TEXT_SIZE_FACTOR;
        }
        /// <summary>
        /// Opens filePath as OLE structured storage, copies its LIGHT_CONFIGURATION_DATA stream
        /// into memory and scans the configuration records in it. Returns false when the storage or
        /// stream cannot be read, or when a record matches the view's configuration. Returns true
        /// when the records run out without a match, or when the stream is absent. On a match while
        /// the view has a configuration name, the view's active configuration ID is set to the
        /// record's ID.
        /// </summary>
        private bool getViewDesignMissingConfigMessages(string filePath, DrawingView view, string stepVersion) {
            com.renvonix.utils.IStorage lightRootStg = null;
            System.Runtime.InteropServices.ComTypes.IStream lightStream = null;
            java.lang.Integer requestedConfigID = null;
            // The view's configuration ID is boxed so that it can be compared with each record's
            // boxed ID through Equals.
            java.lang.Integer originalConfigID = new java.lang.Integer(view.getActiveConfigurationID());
            string originalConfigName = view.getViewConfigurationName();
            // A null or empty configuration name counts as no name, and then records match by ID
            // only.
            bool hasConfigName = originalConfigName != null && com.ms.vjsharp.lang.StringImpl.length(originalConfigName) > 0;
            try {
                // If the file cannot be opened as storage, the method returns false before reading
                // anything and leaves the view unchanged.
                com.renvonix.utils.Ole32API.StgOpenStorage(filePath, null, (com.renvonix.utils.STGM)65600, System.IntPtr.Zero, 0u, ref lightRootStg);
            } catch (System.Exception e) {
                return false;
            }
            try {
                lightRootStg.OpenStream("LIGHT_CONFIGURATION_DATA", System.IntPtr.Zero, System.Convert.ToUInt32((com.renvonix.utils.STGM)16), 0u, ref lightStream);
                if (lightStream != null) {
                    com.ms.wfc.io.MemoryStream ms = new com.ms.wfc.io.MemoryStream();
                    com.renvonix.utils.FileHelper.copyIStreamToMemoryStream(lightStream, ms);
                    // The memory copy is rewound to its start before parsing, because the copy
                    // leaves the position at the end.
                    ms.setPosition(0L);
                    // The COM stream is released right after copying. All parsing below reads only
                    // from the memory stream.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(lightStream);
                    lightStream = null;
                    bool done = false;
                    // With a null stepVersion, neither layout flag is set, and every record is
                    // parsed in the basic layout.
                    com.renvonix.utils.ProductVersion version = stepVersion == null ? null : new com.renvonix.utils.ProductVersion(stepVersion);
                    bool isExtract1 = false;
                    // Major versions above 10 put one leading int, a requested configuration ID,
                    // before the first record. For example, version 11 reads it and version 10
                    // does not.
                    if (version != null && version.getMajorVersion() > 10) {
                        isExtract1 = true;
                    }
                    bool isExtract2 = false;
                    // Files with a major version after 12, or 12 with a build number above 4, add a
                    // counted list of four-int entries to each record. For example, a count of 2
                    // means 8 more ints to skip.
                    if (version != null && (version.getMajorVersion() > 12 || (version.getMajorVersion() == 12 && version.getBuildNumber() > 4))) {
                        isExtract2 = true;
                    }
                    // The loop has no normal exit condition. It ends with a return on a match, or
                    // when a read throws at the end of the data or on a truncated record; that
                    // exception sets done.
                    while (!done) {
                        try {
                            if (isExtract1) {
                                // The flag is cleared at once, so the leading int is read only
                                // before the first record.
                                isExtract1 = false;
                                requestedConfigID = new java.lang.Integer(ms.readInt());
                            }
                            string name = ms.readUTF();
                            java.lang.Integer configID = new java.lang.Integer(ms.readInt());
                            if (hasConfigName) {
                                // With a name, a record matches on either an equal name or an
                                // equal ID, and the view takes the record's ID. For example, a
                                // view with ID 5 named "A" that meets the record ("A", 7) is
                                // switched to 7 and the method returns false.
                                if (com.ms.vjsharp.lang.StringImpl.equals(originalConfigName, name) || originalConfigID.Equals(configID)) {
                                    view.setActiveConfigurationID(configID.intValue());
                                    return false;
                                }
                            } else {
                                // Without a name, only an equal ID matches, and the view is left
                                // unchanged.
                                if (originalConfigID.Equals(configID)) {
                                    return false;
                                }
                            }
                            // The remaining fields of the record are read and discarded only to
                            // move to the next record.
                            ms.readBoolean();
                            ms.readInt();
                            ms.readInt();
                            ms.readInt();
                            if (isExtract2) {
                                // The count read here controls how many four-int entries follow.
                                // All four ints of each entry are discarded.
                                int count = ms.readInt();
                                for (int c = 0; c < count; c++) {
                                    int index = ms.readInt();
                                    ms.readInt();
                                    ms.readInt();
                                    ms.readInt();
                                }
                            }
                        } catch (System.Exception e) {
                            done = true;
                        }
                    }
                }
            } catch (System.Exception e) {
                return false;
            }
            return true;
        }
        /// <summary>
        /// The notation is the final character of the view title. For example, "VIEW A" gives "A".
        /// </summary>
        private string getViewNotationFromTitle(DrawingView view) {
            return com.ms.vjsharp.lang.StringImpl.substring(view.getViewTitle(), com.ms.vjsharp.lang.StringImpl.length(view.getViewTitle()) - 1);
        }
        /// <summary>
        /// The table is added to the sheet it already reports through getSheet(), so that sheet
        /// must be set before this call. Only then are the position set and the add note posted.
        /// </summary>
        private void implementAddDrawingTable(DrawingTable drgTable, com.renvonix.geometry.PointUV position) {
            ((DrawingSheet)(object)drgTable.getSheet()).addTable(drgTable);
            drgTable.setPosition(position);
            getObservationContext().newAddNote(drgTable, drgTable.getSheet());
        }
        /// <summary>
        /// Regenerates the view's projection data with the caller's options before anything else,
        /// because the registration and the design-version stamping below use the view's block
        /// definition and design version. With addToSheet false, the view is not added as a sheet
        /// inhabitant here. The add note is posted last, after all state changes.
        /// </summary>
        private void implementAddView(DrawingSheet sheet, DrawingView view, bool addToSheet, bool createCenterMarks, bool createCenterLines, bool createBendCenters, bool createHoleCallouts, bool createExternalThreadCallouts, bool createCosmeticThreads, bool createExplodedViewAuxData, bool projectDesignDimensions, bool showHiddenLines, bool showTangentEdges, bool projectView, com.renvonix.utils.IBusyBodyContextObject busyBodyContextObject) {
            DrawingSession localThis = this;
            view.updateDesignProjectionData(true, false, true, createCenterMarks, createCenterLines, createBendCenters, createHoleCallouts, createExternalThreadCallouts, createCosmeticThreads, createExplodedViewAuxData, projectDesignDimensions, showHiddenLines, showTangentEdges, projectView, busyBodyContextObject);
            if (addToSheet) {
                sheet.addInhabitant(view);
            }
            // The drafting session is registered for the view's own local sheet, not for the sheet
            // parameter.
            localThis.addDraftingSession(view.getSheetLocal(), view, view.getBlockDefinitionLocal(), false);
            // Only the first view on a sheet with no design version stamps the sheet. The view's
            // design version and active configuration ID become the sheet's, and the tagged fields
            // are refreshed. Later views leave these values unchanged.
            if (sheet.getDesignVersion() == null) {
                sheet.setDesignVersion(view.getDesignVersion());
                sheet.setDesignVersionConfigID(new java.lang.Integer(view.getActiveConfigurationID()));
                updateDesignTaggedFields(sheet, null, null);
            }
            getObservationContext().newAddNote(view, sheet);
        }
        /// <summary>
        /// Registers a drafting session for the sheet with a null view and posts an add note with
        /// the drawing as container. The sheet itself is not inserted into the drawing here.
        /// </summary>
        private void implementAddSheet(DrawingSheet sheet) {
            DrawingSession localThis = this;
            Drawing drawing = workspace.getOwnedDrawingLocal();
            localThis.addDraftingSession(sheet, null, sheet.getBlockDefinitionLocal(), false);
            getObservationContext().newAddNote(sheet, drawing);
        }
        /// <summary>
        /// Does nothing, and posts no note, when loadBodiesForView returns false. Otherwise it
        /// creates center marks, center lines and bend centers as the workspace detailing options
        /// allow. It then makes visible every center line, center mark and bend center decorator in
        /// the view's block definition, including any that existed before this call.
        /// </summary>
        private void implementInsertCenters(DrawingView view) {
            DrawingSession localThis = this;
            bool updateViewMeshFile = localThis.loadBodiesForView(view, false);
            if (!updateViewMeshFile) {
                return;
            }
            view.createCenterMarksandLines(false, getWorkspace().getDetailingOptions().autoCreateCenterMarks, getWorkspace().getDetailingOptions().autoCreateCenterLines);
            view.createBendCenters(getWorkspace().getDetailingOptions().autoCreateBendCenters);
            com.fenvovio.jgl.Sequence primitives = view.getBlockDefinitionLocal().getDecoratorPrimitivesLocal();
            // The for statement has no increment part; nextElement() in the body is what advances
            // the iterator.
            for (com.fenvovio.jgl.ForwardIterator it = primitives.start(); !it.atEnd(); ) {
                com.renvonix.engineering.server.DecoratorPrimitive primitive = (com.renvonix.engineering.server.DecoratorPrimitive)it.nextElement();
                if (primitive.isCenterLine() || primitive.isCenterMark() || primitive.isBendCenter()) {
                    localThis.implementSetDecoratorVisibility(primitive, view, true, false);
                }
            }
            // DONOTREBUILDTHISVIEW is passed with the modify note because the change is limited to
            // decorator creation and visibility.
            getObservationContext().newModifyNote(view, view.getSheetLocal(), IDrawingSession.DONOTREBUILDTHISVIEW);
        }
        /// <summary>
        /// Same flow as implementInsertCenters, but for cosmetic threads. Internal and external
        /// threads are both created unconditionally, and then every thread decorator in the block
        /// definition is made visible.
        /// </summary>
        private void implementInsertCosmeticThreads(DrawingView view) {
            DrawingSession localThis = this;
            bool updateViewMeshFile = localThis.loadBodiesForView(view, false);
            if (!updateViewMeshFile) {
                return;
            }
            view.createInternalThreads();
            view.createExternalThreads();
            com.fenvovio.jgl.Sequence primitives = view.getBlockDefinitionLocal().getDecoratorPrimitivesLocal();
            for (com.fenvovio.jgl.ForwardIterator it = primitives.start(); !it.atEnd(); ) {
                com.renvonix.engineering.server.DecoratorPrimitive primitive = (com.renvonix.engineering.server.DecoratorPrimitive)it.nextElement();
                if (primitive.isInternalThread() || primitive.isExternalThread()) {
                    localThis.implementSetDecoratorVisibility(primitive, view, true, false);
                }
            }
            getObservationContext().newModifyNote(view, view.getSheetLocal(), IDrawingSession.DONOTREBUILDTHISVIEW);
        }
        /// <summary>
        /// Sets the annotation owner to the view and then lets the view create hole annotations
        /// into the given sequence. The sequence is checked only after the creation call, so a
        /// modify note is posted only when it holds holders at that point.
        /// </summary>
        private void implementInsertHoleAnnotationsForView(DrawingView view, com.fenvovio.jgl.Sequence newAnnotationHolders) {
            bool updateViewMeshFile = loadBodiesForView(view, false);
            if (!updateViewMeshFile) {
                return;
            }
            setAnnotationOwner(view);
            view.createHoleAnnotations(newAnnotationHolders);
            if (!newAnnotationHolders.isEmpty()) {
                getObservationContext().newModifyNote(view, view.getSheetLocal(), IDrawingSession.DONOTREBUILDTHISVIEW);
            }
        }
        /// <summary>
        /// Removes each holder from the view and posts one remove note per holder. popFront drains
        /// the caller's sequence, which is empty when this returns. Every element must be an
        /// AnnotationHolder.
        /// </summary>
        private void implementRemoveHoleAnnotationsForView(DrawingView view, com.fenvovio.jgl.Sequence newAnnotationHolders) {
            while (!newAnnotationHolders.isEmpty()) {
                com.renvonix.engineering.server.AnnotationHolder annotationHolder = (com.renvonix.engineering.server.AnnotationHolder)newAnnotationHolders.popFront();
                view.removeAnnotation(annotationHolder);
                getObservationContext().newRemoveNote(annotationHolder, view);
            }
        }
        /// <summary>
        /// Same pattern as implementInsertHoleAnnotationsForView, applied to external thread
        /// callouts.
        /// </summary>
        private void implementInsertExternalThreadCalloutsForView(DrawingView view, com.fenvovio.jgl.Sequence newExternalThreadCallouts) {
            bool updateViewMeshFile = loadBodiesForView(view, false);
            if (!updateViewMeshFile) {
                return;
            }
            setAnnotationOwner(view);
            view.createExternalThreadCallouts(newExternalThreadCallouts);
            if (!newExternalThreadCallouts.isEmpty()) {
                getObservationContext().newModifyNote(view, view.getSheetLocal(), IDrawingSession.DONOTREBUILDTHISVIEW);
            }
        }
        /// <summary>
        /// Drains the sequence in the same way as implementRemoveHoleAnnotationsForView, one remove
        /// note per holder.
        /// </summary>
        private void implementRemoveExternalThreadCalloutsForView(DrawingView view, com.fenvovio.jgl.Sequence newExternalThreadCallouts) {
            while (!newExternalThreadCallouts.isEmpty()) {
                com.renvonix.engineering.server.AnnotationHolder annotationHolder = (com.renvonix.engineering.server.AnnotationHolder)newExternalThreadCallouts.popFront();
                view.removeAnnotation(annotationHolder);
                getObservationContext().newRemoveNote(annotationHolder, view);
            }
        }
        /// <summary>
        /// Links a new column of cells into the table grid. columnCells run top to bottom, and
        /// columnLabelCell is the existing cell beside the first new cell; it steps down one row
        /// per new cell. insertLocation 2 places the column left of the existing cells and 3 places
        /// it right; other values skip horizontal linking. Merged-border bits are 1 left, 2 right,
        /// 4 top and 8 bottom, as implementMergeTableCells sets them.
        /// </summary>
        private void implementInsertColumn(DrawingTable drgTable, TableCell columnLabelCell, com.fenvovio.jgl.Sequence columnCells, int insertLocation) {
            for (int i = 0; i < columnCells.size(); i++) {
                TableCell cell = (TableCell)columnCells.at(i);
                if (insertLocation == 2) {
                    TableCell otherCell = (TableCell)(object)columnLabelCell.getLeftCell();
                    cell.setLeftCell(otherCell);
                    if (otherCell != null) {
                        otherCell.setRightCell(cell);
                        int mergedBorders = otherCell.getMergedBorders();
                        // A new cell joins an existing horizontal merge. For example, if B and C
                        // are merged (B has bit 2, C has bit 1) and a column goes left of C, the
                        // new cell gets bit 1 here and bit 2 below.
                        if ((mergedBorders & 2) != 0) {
                            cell.setMergedBorders(1);
                        }
                    }
                    cell.setRightCell(columnLabelCell);
                    if (columnLabelCell != null) {
                        columnLabelCell.setLeftCell(cell);
                        int mergedBorders = columnLabelCell.getMergedBorders();
                        if ((mergedBorders & 1) != 0) {
                            cell.setMergedBorders(2);
                        }
                    }
                } else if (insertLocation == 3) {
                    TableCell otherCell = (TableCell)(object)columnLabelCell.getRightCell();
                    cell.setRightCell(otherCell);
                    if (otherCell != null) {
                        otherCell.setLeftCell(cell);
                        int mergedBorders = otherCell.getMergedBorders();
                        if ((mergedBorders & 1) != 0) {
                            cell.setMergedBorders(2);
                        }
                    }
                    cell.setLeftCell(columnLabelCell);
                    if (columnLabelCell != null) {
                        columnLabelCell.setRightCell(cell);
                        int mergedBorders = columnLabelCell.getMergedBorders();
                        if ((mergedBorders & 2) != 0) {
                            cell.setMergedBorders(1);
                        }
                    }
                }
                // The new cells are linked vertically to each other in sequence order, on both
                // sides of each link.
                if (i - 1 >= 0) {
                    TableCell topCell = (TableCell)columnCells.at(i - 1);
                    cell.setTopCell(topCell);
                    if (topCell != null) {
                        topCell.setBottomCell(cell);
                    }
                }
                if (i + 1 < columnCells.size()) {
                    TableCell bottomCell = (TableCell)columnCells.at(i + 1);
                    cell.setBottomCell(bottomCell);
                    if (bottomCell != null) {
                        bottomCell.setTopCell(cell);
                    }
                }
                // Each new cell points to the table's head cell.
                cell.setHeadCell((TableCell)(object)drgTable.getHeadCell());
                // Moves to the existing cell in the next row, matching the next new cell.
                columnLabelCell = (TableCell)(object)columnLabelCell.getBottomCell();
            }
            // Labels are regenerated and the extents reset, so the table's size includes the new
            // column before the modify note is posted.
            drgTable.generateLabels(false, true);
            drgTable.resetExtents();
            getObservationContext().newModifyNote(drgTable, drgTable.getSheet());
        }
        /// <summary>
        /// Mirrors implementInsertColumn for a row. rowCells run left to right, and rowLabelCell
        /// steps right once per cell. insertLocation 0 places the row above the existing cells and
        /// 1 below. The same merged-border bits are used, here 4 for top and 8 for bottom.
        /// </summary>
        private void implementInsertRow(DrawingTable drgTable, TableCell rowLabelCell, com.fenvovio.jgl.Sequence rowCells, int insertLocation) {
            for (int i = 0; i < rowCells.size(); i++) {
                TableCell cell = (TableCell)rowCells.at(i);
                if (insertLocation == 0) {
                    TableCell otherCell = (TableCell)(object)rowLabelCell.getTopCell();
                    cell.setTopCell(otherCell);
                    if (otherCell != null) {
                        otherCell.setBottomCell(cell);
                        int mergedBorders = otherCell.getMergedBorders();
                        // The new cell joins an existing vertical merge. For example, if it goes
                        // above cell D, and the cell above D had bit 8 set, the new cell gets bit
                        // 4.
                        if ((mergedBorders & 8) != 0) {
                            cell.setMergedBorders(4);
                        }
                    }
                    cell.setBottomCell(rowLabelCell);
                    if (rowLabelCell != null) {
                        rowLabelCell.setTopCell(cell);
                        int mergedBorders = rowLabelCell.getMergedBorders();
                        if ((mergedBorders & 4) != 0) {
                            cell.setMergedBorders(8);
                        }
                    }
                } else if (insertLocation == 1) {
                    TableCell otherCell = (TableCell)(object)rowLabelCell.getBottomCell();
                    cell.setBottomCell(otherCell);
                    if (otherCell != null) {
                        otherCell.setTopCell(cell);
                        int mergedBorders = otherCell.getMergedBorders();
                        if ((mergedBorders & 4) != 0) {
                            cell.setMergedBorders(8);
                        }
                    }
                    cell.setTopCell(rowLabelCell);
                    if (rowLabelCell != null) {
                        rowLabelCell.setBottomCell(cell);
                        int mergedBorders = rowLabelCell.getMergedBorders();
                        if ((mergedBorders & 8) != 0) {
                            cell.setMergedBorders(4);
                        }
                    }
                }
                // The new cells are linked horizontally to each other in sequence order.
                if (i - 1 >= 0) {
                    TableCell leftCell = (TableCell)rowCells.at(i - 1);
                    cell.setLeftCell(leftCell);
                    if (leftCell != null) {
                        leftCell.setRightCell(cell);
                    }
                }
                if (i + 1 < rowCells.size()) {
                    TableCell rightCell = (TableCell)rowCells.at(i + 1);
                    cell.setRightCell(rightCell);
                    if (rightCell != null) {
                        rightCell.setLeftCell(cell);
                    }
                }
                cell.setHeadCell((TableCell)(object)drgTable.getHeadCell());
                rowLabelCell = (TableCell)(object)rowLabelCell.getRightCell();
            }
            // The arguments to generateLabels are the reverse of those used for a column insert.
            drgTable.generateLabels(true, false);
            drgTable.resetExtents();
            getObservationContext().newModifyNote(drgTable, drgTable.getSheet());
        }
        /// <summary>
        /// For each cell, sets the bit for every side whose neighbour is also in the set. Content
        /// is cleared only for cells with a merged left or top neighbour, so in a rectangular block
        /// only the top-left cell keeps its content. For example, in a 2×2 block the top-left cell
        /// gets bits 2 and 8 and keeps its content, and the other three cells are cleared.
        /// </summary>
        private void implementMergeTableCells(com.fenvovio.jgl.HashSet cellsToMerge, DrawingTable drgTable) {
            com.fenvovio.jgl.ForwardIterator cellIter = cellsToMerge.start();
            while (!cellIter.atEnd()) {
                TableCell cell = (TableCell)cellIter.nextElement();
                bool clearContent = false;
                ITableCell leftCell = cell.getLeftCell();
                ITableCell rightCell = cell.getRightCell();
                ITableCell topCell = cell.getTopCell();
                ITableCell bottomCell = cell.getBottomCell();
                // Set membership is tested with get(...) != null, so a neighbour counts only if it
                // is one of the selected cells.
                if (leftCell != null && cellsToMerge.@get(leftCell) != null) {
                    cell.setMergedBorders(1);
                    clearContent = true;
                }
                if (rightCell != null && cellsToMerge.@get(rightCell) != null) {
                    cell.setMergedBorders(2);
                }
                if (topCell != null && cellsToMerge.@get(topCell) != null) {
                    cell.setMergedBorders(4);
                    clearContent = true;
                }
                if (bottomCell != null && cellsToMerge.@get(bottomCell) != null) {
                    cell.setMergedBorders(8);
                }
                if (clearContent) {
                    cell.clearContent();
                }
            }
            // A single modify note covers the whole merge, and the extents are not reset here.
            getObservationContext().newModifyNote(drgTable, drgTable.getSheet());
        }
        /// <summary>
        /// Applies default annotation options, and unit options for hole and GDT annotations. It
        /// then wraps the annotation in a new holder and attaches it to annotationOwner, or to
        /// activeSheet when that field is null. The leader, when present, is re-anchored from one
        /// of two sources before the add note is posted. annotationOwner is cleared only when
        /// resetAnnotationOwner is true.
        /// </summary>
        private com.renvonix.engineering.IAnnotationHolder implementNewAnnotation(com.renvonix.engineering.Annotation annotation, com.fenvovio.jgl.Sequence annotationOwnerAndPointHolder, com.renvonix.geometry.IPointProducerXYZ oldRootPointProducer, bool resetAnnotationOwner) {
            annotation.setDefaultAnnotationOptions(getAnnotationOptions());
            if (annotation is com.renvonix.engineering.HoleAnnotation) {
                ((com.renvonix.engineering.HoleAnnotation)(object)annotation).setUnitOptions(getUnitOptions());
            }
            if (annotation is com.renvonix.engineering.GDTAnnotation) {
                ((com.renvonix.engineering.GDTAnnotation)(object)annotation).setUnitOptions(getUnitOptions());
            }
            com.renvonix.engineering.server.AnnotationHolder annotationHolder = new com.renvonix.engineering.server.AnnotationHolder(annotation);
            DraftingComponent owner = annotationOwner == null ? activeSheet : annotationOwner;
            owner.addAbstractAnnotationHolder(annotationHolder);
            // Only the first leader is re-anchored. An annotation without a leader gets null here.
            com.renvonix.engineering.Leader leader = !annotation.hasLeader() ? null : (com.renvonix.engineering.Leader)annotation.getLeaders().front();
            if (annotationOwnerAndPointHolder != null) {
                // Index 1 of the sequence holds the point holder. Index 0 is not read in this
                // method.
                com.renvonix.geometry.IPointHolderXYZ pointHolder = (com.renvonix.geometry.IPointHolderXYZ)annotationOwnerAndPointHolder.at(1);
                if (pointHolder != null) {
                    if (leader != null) {
                        leader.setToPoint(pointHolder);
                    }
                    // Cached header properties are restored whenever a point holder is given, even
                    // when there is no leader to re-anchor.
                    annotation.restoreCachedHeaderProperties();
                }
            } else if (oldRootPointProducer != null && oldRootPointProducer is AtProjectedEdgeParameterPointHolderXYZ) {
                AtProjectedEdgeParameterPointHolderXYZ oldPointHolder = (AtProjectedEdgeParameterPointHolderXYZ)(object)oldRootPointProducer;
                com.renvonix.design.ops.OperationTargetProxy edgeProxy = oldPointHolder.getProjectedEdgeProxy();
                double edgeParameter = oldPointHolder.getEdgeParameter();
                // A fresh holder on the same projected edge and parameter is built, so the new
                // annotation does not share the old point holder.
                AtProjectedEdgeParameterPointHolderXYZ newPointHolder = new AtProjectedEdgeParameterPointHolderXYZ(edgeProxy, edgeParameter);
                if (leader != null) {
                    // The new holder is seeded with the leader's current end point before
                    // replacing it, so the leader's end keeps its position.
                    newPointHolder.setPoint(leader.getToPoint().getPoint());
                    leader.setToPoint(newPointHolder);
                }
            }
            getObservationContext().newAddNote(annotationHolder, owner);
            if (resetAnnotationOwner) {
                annotationOwner = null;
            }
            return annotationHolder;
        }
        /// <summary>
        /// Attaches the new redline holder to redlineOwner, or to activeSheet when that field is
        /// null. Unlike annotations, redlineOwner is always cleared afterwards, so each owner
        /// applies to one redline only.
        /// </summary>
        private com.renvonix.engineering.IRedlineHolder implementNewRedline(com.renvonix.engineering.Redline redline) {
            com.renvonix.engineering.server.RedlineHolder redlineHolder = new com.renvonix.engineering.server.RedlineHolder(redline);
            DraftingComponent owner = redlineOwner == null ? activeSheet : redlineOwner;
            owner.addAbstractAnnotationHolder(redlineHolder);
            getObservationContext().newAddNote(redlineHolder, owner);
            redlineOwner = null;
            return redlineHolder;
        }
        /// <summary>
        /// Moves the table by the vector from its current position. For example, (10, 5) offset by
        /// (2, -1) gives (12, 4). The note carries TRANSFORM.
        /// </summary>
        private void implementOffsetDrawingTable(DrawingTable drawingTable, com.renvonix.geometry.VectorUV offsetVector) {
            drawingTable.setPosition(drawingTable.getPosition().offset(offsetVector));
            getObservationContext().newModifyNote(drawingTable, drawingTable.getSheet(), IDrawingSession.TRANSFORM);
        }
        /// <summary>
        /// Offsets the inhabitant and always posts a select note with TRANSFORM. When
        /// updateMeshData is true, a modify note with RESTOREALIGNMENT and null object and
        /// container is posted first.
        /// </summary>
        private void implementOffsetSheetInhabitant(SheetInhabitant inhabitant, com.renvonix.geometry.PointUV offset, bool updateMeshData) {
            inhabitant.applyOffset(offset);
            if (updateMeshData) {
                getObservationContext().newModifyNote(null, null, IDrawingSession.RESTOREALIGNMENT);
            }
            getObservationContext().newSelectNote(inhabitant, IDrawingSession.TRANSFORM);
        }
        /// <summary>
        /// Creates an image view for the image at the given location, adds it as an inhabitant of
        /// the sheet and posts an add note. The new view is returned to the caller.
        /// </summary>
        private ImageView implementNewImageView(DrawingSheet sheet, com.renvonix.utils.SerializableImage image, com.renvonix.geometry.PointUV location) {
            ImageView imageView = new ImageView(sheet, location, 1d, 1d, null, image);
            sheet.addInhabitant(imageView);
            getObservationContext().newAddNote(imageView, sheet);
            return imageView;
        }
        /// <summary>
        /// The Restorer from removeInhabitant is passed back so that the caller can put the image
        /// view back.
        /// </summary>
        private com.renvonix.utils.Restorer implementRemoveImageView(DrawingSheet sheet, ImageView imageView) {
            com.renvonix.utils.Restorer restorer = sheet.removeInhabitant(imageView);
            getObservationContext().newRemoveNote(imageView, sheet);
            return restorer;
        }
        /// <summary>
        /// Plain removal, not removal for editing.
        /// </summary>
        private com.renvonix.utils.Restorer implementRemoveAnnotation(com.renvonix.engineering.IAnnotationHolder annotationHolder) {
            return implementRemoveAnnotation(annotationHolder, false);
        }
        /// <summary>
        /// The owner is found by narrowing the holder's owner through orb. With a null owner,
        /// nothing is removed and null is returned, but the remove note is still posted. When the
        /// removal is for editing, the note carries EDITVIEWANNOTATION.
        /// </summary>
        private com.renvonix.utils.Restorer implementRemoveAnnotation(com.renvonix.engineering.IAnnotationHolder annotationHolder, bool removeForEditing) {
            DraftingComponent owner = (DraftingComponent)(object)orb.narrow(annotationHolder.getOwner());
            com.renvonix.utils.Restorer restorer = owner == null ? null : owner.removeAnnotation(annotationHolder);
            getObservationContext().newRemoveNote(annotationHolder, owner, !removeForEditing ? null : IDrawingSession.EDITVIEWANNOTATION);
            return restorer;
        }
        /// <summary>
        /// The table is removed from the sheet it reports, and the same getSheet() value is named
        /// as the container in the remove note.
        /// </summary>
        private void implementRemoveDrawingTable(DrawingTable drgTable) {
            ((DrawingSheet)(object)drgTable.getSheet()).removeTable(drgTable);
            getObservationContext().newRemoveNote(drgTable, drgTable.getSheet());
        }
        /// <summary>
        /// Runs primitiveRestorer first, when one is given. It then removes from the reference view
        /// every annotation holder whose annotation equals this detail view's definition
        /// annotation, collecting their restorers. The collected restorers and the primitives are
        /// passed to implementRemoveView, whose Restorer is returned.
        /// </summary>
        private com.renvonix.utils.Restorer implementRemoveDetailView(DetailView view, com.fenvovio.jgl.Sequence primitives, com.renvonix.utils.Restorer primitiveRestorer) {
            com.fenvovio.jgl.Array annotationRestorers = new com.fenvovio.jgl.Array();
            com.renvonix.engineering.Annotation viewDefinitionAnnotation = view.getViewDefinitionAnnotation();
            if (primitiveRestorer != null) {
                primitiveRestorer.restore();
            }
            com.fenvovio.jgl.ForwardIterator holderIter = view.getReferenceView().getAnnotationHolders().start();
            while (!holderIter.atEnd()) {
                com.renvonix.engineering.server.AnnotationHolder annotationHolder = (com.renvonix.engineering.server.AnnotationHolder)holderIter.nextElement();
                com.renvonix.engineering.Annotation annotation = annotationHolder.getAnnotation();
                if (annotation.Equals(viewDefinitionAnnotation)) {
                    annotationRestorers.@add(implementRemoveAnnotation(annotationHolder));
                }
            }
            return implementRemoveView(view, annotationRestorers, primitives);
        }
        /// <summary>
        /// The owner is found by searching the sheets with getRedlineOwner. If no owner is found,
        /// nothing is removed and null is returned, but the remove note is still posted.
        /// </summary>
        private com.renvonix.utils.Restorer implementRemoveRedline(com.renvonix.engineering.IRedlineHolder redlineHolder) {
            DraftingComponent owner = getRedlineOwner(redlineHolder);
            com.renvonix.utils.Restorer restorer = owner == null ? null : owner.removeRedline(redlineHolder);
            getObservationContext().newRemoveNote(redlineHolder, owner);
            return restorer;
        }
        /// <summary>
        /// The last remaining sheet is never removed; the method returns null and posts no note.
        /// Otherwise it removes the sheet and makes the sheet before it active, or the sheet at
        /// index 0 when the removed sheet was first. For example, removing S1 from [S0, S1, S2]
        /// activates S0.
        /// </summary>
        private com.renvonix.utils.Restorer implementRemoveSheet(DrawingSheet sheet) {
            Drawing drawing = workspace.getOwnedDrawingLocal();
            com.renvonix.utils.Restorer restorer = null;
            com.fenvovio.jgl.Sequence sheets = drawing.getSheets();
            int sheetIndex = sheets.indexOf(sheet);
            if (sheets.size() > 1) {
                restorer = drawing.removeSheet(sheet);
                getObservationContext().newRemoveNote(sheet, drawing);
                // The replacement active sheet is set with the non-replicated setter.
                setActiveSheetNonReplicated((DrawingSheet)sheets.at(sheetIndex != 0 ? sheetIndex - 1 : 0));
            }
            return restorer;
        }
    }
}
