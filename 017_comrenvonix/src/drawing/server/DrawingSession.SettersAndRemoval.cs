/*
 * Methods of the drawing session that change drawing state, set up its workspace and react to new
 * workspace properties. Most setters narrow a remote interface to its local type with orb.narrow
 * and read any prior value the undo needs. They then wrap the change in a nested change object and
 * pass it to recordSessionChange, often between startRecordingAndObserving and
 * stopRecordingAndObserving. The initialize methods build or load the workspace field that later
 * calls read through getWorkspaceLocal. setReplicationCopy feeds one of those paths.
 * Dimension-style edits go through a paired apply and unapply. setWorkspaceProperties snapshots
 * the old options, applies the new ones, compares the two and starts only the rebuilds whose
 * inputs differ.
 */
using System;

using com.ms.vjsharp;
using com.ms.vjsharp.lang;
using java.lang;

using com.renvonix.admin;
using com.renvonix.design;
using com.renvonix.design.ops;
using com.renvonix.engineering;
using com.renvonix.engineering.server;
using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.repository;
using com.renvonix.server;
using com.renvonix.utils;

using com.fenvovio.jgl;

namespace com.renvonix.drawing.server
{
    // remoted by IDrawingSession, IDrawingSessionReplicatedInternal
    public partial class DrawingSession : com.renvonix.engineering.server.EngineeringSession, IDrawingSession, IDrawingSessionReplicatedInternal, IEngineeringSessionServerOnly, IModifyDimensionSession, IModifyDimensionSessionInternal
    {
        /// <summary>
        /// Merges the candidate layers, which are the keys of clashingAndNewEntityLayers, into
        /// entityLayers and returns that same sequence after changing it; the map's values are not
        /// read. entityLayersNames must be index-aligned with entityLayers, because a name's
        /// indexOf is used as a position in entityLayers. Example: with names [A, B], a candidate
        /// named B adds nothing, and when keepConflictingLayers is true the layer at index 1 takes
        /// the candidate's properties.
        /// </summary>
        public virtual Sequence prepareNewEntityLayers(Sequence entityLayers, Sequence entityLayersNames, Sequence entityLayersIDs, OrderedMap clashingAndNewEntityLayers, bool keepConflictingLayers) {

            //this method does the analysis and preparation of the new entity layers so that the name and id conflict will not be there anymore.

            //for each new layer, examine if there is a name clash
            for (java.util.Enumeration l = clashingAndNewEntityLayers.keys(); l.hasMoreElements(); ) {
                EntityLayer newLayerCandidate = (EntityLayer)l.nextElement();
                string newLayerCandidateName = newLayerCandidate.getName();
                // A name clash means the candidate is never added, whatever keepConflictingLayers
                // says; the flag only decides whether the existing layer is updated.
                if (entityLayersNames.contains(newLayerCandidateName)) {
                    //name clash.  In this case, just copy over the new properties for the elements that are already there.
                    if (keepConflictingLayers) {
                        EntityLayer existingLayer = (EntityLayer)entityLayers.at(entityLayersNames.indexOf(newLayerCandidateName));
                        existingLayer.copyProperties(newLayerCandidate);
                    }
                    continue;
                }

                //if layer exists with same id, then get a new id
                if (entityLayersIDs.contains(new java.lang.Integer(newLayerCandidate.getId())))
                {
                    // An ID clash does not reject the candidate: resetLayerID gets the clashing id
                    // and the target list, and the candidate is still appended below. Example: a
                    // candidate with id 3 when entityLayersIDs holds 3 goes through
                    // resetLayerID(3, entityLayers) first.
                    this.resetLayerID(newLayerCandidate.getId(), entityLayers);
                }

                // entityLayersNames and entityLayersIDs are not extended here, so later candidates
                // in this loop are checked only against the layers that existed on entry.
                entityLayers.add(newLayerCandidate);
            }

            return entityLayers;
        }

        /// <summary>
        /// Returns true when at least one sheet reported isEmpty and was passed to removeSheet.
        /// removeSheet itself records nothing while the drawing holds only one sheet.
        /// </summary>
        public virtual bool purgeEmptySheets()
        {
            Drawing drg = this.workspace.getOwnedDrawingLocal();
            ForwardIterator sheets = drg.getSheets().start();
            bool sheetsRemoved = false;
            while (!sheets.atEnd())
            {
                DrawingSheet sheet = (DrawingSheet)sheets.nextElement();
                if (sheet.isEmpty())
                {
                    sheetsRemoved = true;
                    this.removeSheet(sheet);
                }
            }
            return sheetsRemoved;
        }

        /// <summary>
        /// Finds the section view that an annotation defines and records its reversal. Nothing
        /// happens unless the annotation is a SectionAnnotation and its owner is a SheetInhabitant.
        /// The search covers all recursive dependent views of the owner.
        /// </summary>
        public virtual void reverseSectionView(IAnnotationHolder sectionAnnotationHolder)
        {
            Annotation annotation = sectionAnnotationHolder.getAnnotation();
            IDraftingComponent owner = sectionAnnotationHolder.getOwner();
            if (annotation is SectionAnnotation && owner is SheetInhabitant)
            {
                for (ForwardIterator views = ((SheetInhabitant)owner).getAllRecursiveDependentViews().start(); views.hasMoreElements(); )
                {
                    DrawingView view = (DrawingView)views.nextElement();
                    object viewDefinitionAnnotation = view.getViewDefinitionAnnotation();
                    // A view matches only if it is a SectionView whose view-definition annotation
                    // equals this annotation; the loop stops at the first match, so at most one
                    // view is reversed.
                    if (viewDefinitionAnnotation != null && view is SectionView && viewDefinitionAnnotation.Equals(annotation))
                    {
                        this.recordReverseSectionView((SectionView)view);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Overload for a caller that already holds the view; the interface is cast straight to
        /// SectionView, with no orb.narrow as in the other setters.
        /// </summary>
        public virtual void reverseSectionView(ISectionView sectionView)
        {
            recordReverseSectionView((SectionView)sectionView);
        }

        public virtual void reorderSheets(Sequence sheetsAfterReordering, Sequence sheetsBeforeReordering)
        {
            this.startRecordingAndObserving();
            // The active sheet is looked up before the change is recorded, so the change object
            // holds the sheet that was active under the old order.
            IDrawingSheet initiallyActiveSheet = this.getWorkspace().getOwnedDrawing().getSheetByIndex(this.getActiveSheetIndex());
            this.recordSessionChange(new DrawingSession.ReorderSheetsChange(this, sheetsAfterReordering, initiallyActiveSheet, sheetsBeforeReordering));
            this.stopRecordingAndObserving();
        }

        public virtual void setSheetInhabitantVisible(ISheetInhabitant inhabitant, bool visible)
        {
            this.startRecordingAndObserving();
            // The change receives both the narrowed local inhabitant and the interface the caller
            // passed in.
            SheetInhabitant newInhabitant = (SheetInhabitant)orb.narrow(inhabitant);
            this.recordSessionChange(new DrawingSession.SetSheetInhabitantVisibleChange(this, newInhabitant, visible, inhabitant));
            this.stopRecordingAndObserving();
        }

        public virtual void setBOMViewVisibility(IBOMView bomView, bool visibility)
        {
            // The change is built on the container of every BOM view from getBOMViews, narrowed as
            // a whole.
            Sequence bomViews = this.getBOMViews();
            Container bomViewContainer = orb.narrowContainer(bomViews);
            this.startRecordingAndObserving();
            this.recordSessionChange(new DrawingSession.SetBOMViewVisibilityChange(this, bomViewContainer, visibility));
            this.stopRecordingAndObserving();
        }

        // should only be used for unused bom annotations, other hierarchies are handled by the DrawingView etc.
        public virtual void setMembersVisibility(Sequence members, IDrawingView view, bool visibility)
        {
            const bool b = true;
            // An empty member list or a null view records no change.
            if (members.isEmpty() || view == null)
            {

            }
            else
            {
                DrawingView newView = (DrawingView)orb.narrow(view);
                // XOR with true inverts the flag, so the previous visibility given to the change
                // is taken to be the opposite of the requested one. These member setters record
                // their change without a startRecordingAndObserving bracket.
                bool prevVisibility = visibility ^ b;
                this.recordSessionChange(new DrawingSession.SetMembersVisibilityChange(this, newView, members, visibility, prevVisibility));
            }
        }

        public virtual void setMembersCanSection(Sequence members, IDrawingView view, bool canSection)
        {
            const bool b = true;
            if (members.isEmpty() || view == null)
            {
            }
            else
            {
                DrawingView newView = (DrawingView)orb.narrow(view);
                // Same inversion as in setMembersVisibility: the original value is taken to be the
                // opposite of canSection.
                bool originalValue = canSection ^ b;
                this.recordSessionChange(new DrawingSession.SetMembersCanSectionChange(this, newView, members, canSection, originalValue));
            }
        }

        /// <summary>
        /// This and the next three display toggles narrow the view and record a change holding only
        /// the new flag; none reads the old value here.
        /// </summary>
        public virtual void showHiddenLines(IDrawingView view, bool showHiddenLines)
        {
            DrawingView newView = (DrawingView)orb.narrow(view);
            this.recordSessionChange(new DrawingSession.ShowHiddenLinesChange(this, newView, showHiddenLines));
        }

        public virtual void showTangentEdges(IDrawingView view, bool showTangentEdges)
        {
            DrawingView newView = (DrawingView)orb.narrow(view);
            this.recordSessionChange(new DrawingSession.ShowTangentEdgesChange(this, newView, showTangentEdges));
        }

        public virtual void showExplodedViewAuxData(IDrawingView view, bool showExplodedViewAuxData)
        {
            DrawingView newView = (DrawingView)orb.narrow(view);
            this.recordSessionChange(new DrawingSession.ShowExplodedViewAuxDataChange(this, newView, showExplodedViewAuxData));
        }

        public virtual void showWithPerspective(IDrawingView view, bool viewPerspectiveState)
        {
            DrawingView newView = (DrawingView)orb.narrow(view);
            this.recordSessionChange(new DrawingSession.ShowWithPerspectiveChange(this, newView, viewPerspectiveState));
        }

        /// <summary>
        /// Sets the id directly on the owned drawing; no session change is recorded.
        /// </summary>
        public override void setCurrentEntityLayerId(int currentId)
        {
            workspace.getOwnedDrawingLocal().setCurrentEntityLayerId(currentId);
        }

        /// <summary>
        /// Same direct assignment as setCurrentEntityLayerId, for the layer used by dimensions.
        /// </summary>
        public override void setCurrentDimensionEntityLayerId(int currentDimensionId)
        {
            workspace.getOwnedDrawingLocal().setCurrentDimensionEntityLayerId(currentDimensionId);
        }

        /// <summary>
        /// Resizes every target cell and records one change per cell, with that cell's height and
        /// width before the change so it can be undone. parameter 0 walks bottom neighbours and 1
        /// walks right neighbours. Collecting into a HashSet first means a cell reached twice gets
        /// only one change. Example: a head cell with three cells below it and parameter 0 yields
        /// three changes.
        /// </summary>
        public virtual void setRowColumnSize(HashSet tableCells, IDrawingTable drgTable, double value, int parameter)
        {
            this.startRecordingAndObserving();

            HashSet tableCellsToBeSet = new HashSet(false);

            for (ForwardIterator itr = tableCells.start(); !itr.atEnd(); )
            {
                ITableCell tableCell = (ITableCell)itr.nextElement();
                // We can come here, with a headCell, when the user selects a row or column head
                if (tableCell.isHeadCell())
                {
                    // For a head cell, the head itself is not resized; only the cells reached by
                    // walking from it are added. A head cell with a parameter other than 0 or 1
                    // adds nothing.
                    if (parameter == 0)
                    {
                        tableCell = tableCell.getBottomCell();
                        while (tableCell != null)
                        {
                            tableCellsToBeSet.add(tableCell);
                            tableCell = tableCell.getBottomCell();
                        }
                    }
                    else if (parameter == 1)
                    {
                        tableCell = tableCell.getRightCell();
                        while (tableCell != null)
                        {
                            tableCellsToBeSet.add(tableCell);
                            tableCell = tableCell.getRightCell();
                        }
                    }
                }
                else
                {
                    // A cell that is not a head cell is resized on its own, whatever the
                    // parameter.
                    tableCellsToBeSet.add(tableCell);
                }
            }

            for (ForwardIterator itr = tableCellsToBeSet.start(); !itr.atEnd(); )
            {
                TableCell tableCell = (TableCell)itr.nextElement();
                double startHeight = tableCell.getHeight();
                double startWidth = tableCell.getWidth();
                this.recordSessionChange(new DrawingSession.SetRowColumnSizeChange(this, drgTable, tableCell, value, parameter, startHeight, startWidth));
            }
            this.stopRecordingAndObserving();
            return;
        }

        public virtual void setSheetDesignForTags(IDrawingSheet sheet, RepositoryVersionReference designVersion, Integer designVersionConfigID)
        {
            // Plain cast rather than orb.narrow, so the argument must already be the local
            // DrawingSheet.
            DrawingSheet newSheet = (DrawingSheet)sheet;
            this.recordSessionChange(new DrawingSession.SetSheetDesignForTagsChange(this, newSheet, designVersion, designVersionConfigID));
        }

        public virtual void setSheetScale(IDrawingSheet sheet, double scaleDenominator, double scaleNumerator)
        {
            Drawing drg = this.workspace.getOwnedDrawingLocal();
            DrawingSheet newSheet = (DrawingSheet)orb.narrow(sheet);
            double newScaleDenominator = scaleDenominator;
            double newScaleNumerator = scaleNumerator;
            // The owned drawing goes into the change along with the sheet and the new scale
            // values.
            this.recordSessionChange(new DrawingSession.SetSheetScaleChange(this, newSheet, newScaleDenominator, newScaleNumerator, drg));
        }

        public virtual void setSheetInhabitantScale(ISheetInhabitant view, double scaleDenominator, double scaleNumerator)
        {
            SheetInhabitant newView = (SheetInhabitant)orb.narrow(view);
            double newScaleDenominator = scaleDenominator;
            double newScaleNumerator = scaleNumerator;
            // The old scale is read before recording so the change can restore it.
            double oldScaleDenominator = newView.getScaleDenominator();
            double oldScaleNumerator = newView.getScaleNumerator();
            this.recordSessionChange(new DrawingSession.SetSheetInhabitantScaleChange(this, newView, newScaleDenominator, newScaleNumerator, oldScaleDenominator, oldScaleNumerator));
        }

        public virtual void setTableCellContent(ITableCell tableCell, IDrawingTable drgTable, string contentText)
        {
            this.startRecordingAndObserving();
            TableCellContent content = (TableCellContent)tableCell.getContent();
            // The current text is captured before recording so the change can restore it.
            string prevContentText = content.getText();
            this.recordSessionChange(new DrawingSession.SetTableCellContentChange(this, drgTable, content, contentText, prevContentText));
            this.stopRecordingAndObserving();
        }

        /// <summary>
        /// When the design-loading lock is held, the flag is cleared and designLoadNotifier is
        /// signalled.
        /// </summary>
        public virtual void unlockDesignLoader()
        {
            if (designLoadingLock)
            {
                designLoadingLock = false;
                designLoadNotifier.signalEvent();
            }
            else
            {
                //it's possible that the design load is not required in some cases,
                //but the client still expects a loadingComplete() note from the server.
                getObservationContext().loadingCompleteNote(this, IDrawingSession.DESIGNLOAD);
            }

        }

        /// <summary>
        /// Each BOM view goes through removeView, so each removal gets its own change transaction.
        /// </summary>
        public virtual void removeBOMViews()
        {
            for (java.util.Enumeration bomViews = this.getBOMViews().elements(); bomViews.hasMoreElements(); )
            {
                this.removeView((ISheetInhabitant)bomViews.nextElement());
            }
        }

        public virtual void removeDrawingTable(IDrawingTable drgTable)
        {
            this.startRecordingAndObserving();
            this.recordSessionChange(new DrawingSession.RemoveDrawingTableChange(this, drgTable));
            this.stopRecordingAndObserving();
        }

        /// <summary>
        /// Only row-label and column-label cells act: a row label removes its row and a column
        /// label its column. Any other selected cell is ignored. All removals share one recording
        /// bracket.
        /// </summary>
        public virtual void removeRowsColumns(IDrawingTable drgTable, Sequence selectedCells)
        {
            DrawingSession drgSession = this;
            this.startRecordingAndObserving();
            for (ForwardIterator itr = selectedCells.start(); !itr.atEnd(); )
            {
                ITableCell tableCell = (ITableCell)itr.nextElement();
                if (tableCell.isRowLabelCell())
                {
                    drgSession.removeRow(drgTable, tableCell);
                }
                else if (tableCell.isColumnLabelCell())
                {
                    drgSession.removeColumn(drgTable, tableCell);
                }
            }
            this.stopRecordingAndObserving();
        }


        public virtual void removeSheet(IDrawingSheet sheet)
        {
            // The sheet-count check below means the last remaining sheet is never removed.
            Drawing drg = this.workspace.getOwnedDrawingLocal();
            DrawingSheet newSheet = (DrawingSheet)orb.narrow(sheet);
            if ((drg.getSheets()).size() > 1)
            {
                this.recordSessionChange(new DrawingSession.RemoveSheetItem(this, newSheet, drg));
            }
        }

        public virtual void removeView(ISheetInhabitant view)
        {
            SheetInhabitant newView = (SheetInhabitant)orb.narrow(view);
            // Bracketed with openChangeTransaction and closeChangeTransaction, unlike the start
            // and stop recording pairs used elsewhere in this class.
            this.openChangeTransaction();
            this.recordSessionChange(new DrawingSession.RemoveViewItem(this, newView));
            this.closeChangeTransaction();
        }

        public virtual void initializeEmptyDrawing(Profile userProfile, string defaultName, RepositoryVersionReference template, double scaleNumerator, double scaleDenominator, ExtentUV drawingSheetSize)
        {
            // A new temporary version named defaultName backs the new workspace; the template,
            // scale and sheet size go to newDrawingWorkspace.
            this.setDrawingWorkspace(DrawingWorkspace.newDrawingWorkspace(userProfile, this.newTemporaryVersion(defaultName), defaultName, template, scaleNumerator, scaleDenominator, this.getUserContext(), drawingSheetSize));
        }

        public virtual void initializeImportedWorkspace(Profile userProfile, RemoteFile remoteFile, ImportFileOperationOptions importFileOptions, Out @out)
        {
            try
            {
                DrawingWorkspace imported = DrawingWorkspace.newImportedWorkspace(this, userProfile, remoteFile, importFileOptions, @out, this.getUserContext());
                // A file that was not imported leaves the session without a workspace, also when the
                // DWG converter had begun an empty drawing in it.
                if (imported == null)
                    this.workspace = null;
                else
                    this.setDrawingWorkspace(imported);
            }
            catch (System.Exception re)
            {
                java.lang.Throwable re2;
                // Any exception is wrapped as a java Throwable and handed to handleException; it
                // is not rethrown here.
                this.handleException(re2 = ThrowableWrapper.wrapThrowable(re));
            }
        }

        /// <summary>
        /// Picks the workspace source in a fixed order. First initializeWorkspace, then
        /// copyWorkspace as set by setReplicationCopy, then data recorded under "workspace" for
        /// this version, and last a fresh fetch from the repository. Each path except the cached
        /// one records what it used under the same key.
        /// </summary>
        public virtual void initializeRepositoryWorkspace(RepositoryVersionReference version)
        {
            try
            {
                if (this.initializeWorkspace != null)
                {
                    this.setDrawingWorkspace((DrawingWorkspace)SerializedWorkspaceFactory.getWorkspace(this, version, initializeWorkspace));
                    this.recordData("workspace", version, initializeWorkspace);
                }
                else if (this.copyWorkspace != null)
                {
                    this.setDrawingWorkspace((DrawingWorkspace)SerializedWorkspaceFactory.getWorkspace(this, version, copyWorkspace));

                    this.recordData("workspace", version, copyWorkspace);
                }
                else
                {
                    SerializedWorkspace unserializedWorkspace = (SerializedWorkspace)this.getRecordedData("workspace", version);
                    // No recorded data means a fetch from the repository that owns the version,
                    // with the user context the session broker holds for that repository.
                    if (unserializedWorkspace == null)
                    {
                        RepositoryIdentifier identifier = version.getRepositoryIdentifier();
                        UserContext userContext = this.getSessionBroker().getRepositoryUserContext(identifier);
                        IRepository repository = RepositoryProviderManager.getSingleton().getRepository(userContext, identifier);
                        ISerializedWorkspace workspaceIntf = repository.getItemVersionWorkspace(userContext, version, version.getVersionNumber(), false);

                        // The fetched workspace is moved local before being narrowed and cast to
                        // the concrete SerializedWorkspace.
                        Orb.getSingleton().moveObjectLocal(workspaceIntf);

                        unserializedWorkspace = (SerializedWorkspace)Orb.getSingleton().narrow(workspaceIntf);

                        // Storing the result lets a later call for the same version use the
                        // recorded copy instead of fetching again.
                        this.recordData("workspace", version, unserializedWorkspace);
                    }

                    this.setDrawingWorkspace((DrawingWorkspace)SerializedWorkspaceFactory.getWorkspace(this, version, unserializedWorkspace));
                }
            }
            catch (System.Exception re)
            {
                java.lang.Throwable re2;
                // Same handling as the import path: failures are wrapped and passed to
                // handleException.
                this.handleException(re2 = ThrowableWrapper.wrapThrowable(re));
            }
        }

        /// <summary>
        /// Raises the segment count of curved projected edges to 36 and asks for their views to be
        /// rebuilt. Selected items that are not IProjectedSegment, and segments whose figure is not
        /// circular, elliptical or B-spline, are skipped. Example: a circle projected with 12
        /// segments is set to 36, while one already at 36 is skipped.
        /// </summary>
        public virtual void newRefineProjectedEdge(java.util.Enumeration selectedElements)
        {
            this.startRecordingAndObserving();
            while (selectedElements.hasMoreElements())
            {
                object element = selectedElements.nextElement();
                if (element is IProjectedSegment)
                {
                    IProjectedSegment projectedSegment = (IProjectedSegment)element;
                    int count = projectedSegment.getProjectedFigure().getSegmentCount();
                    // The count of 36 is the refined state, so a curve that already has it is left
                    // alone.
                    bool projectedCurve = (projectedSegment.getFigure() is CircularFigureUV || projectedSegment.getFigure() is EllipticalFigureUV || projectedSegment.getFigure() is BSplineCurveUV) && count != 36;
                    if (projectedCurve)
                    {
                        DrawingView origView = (DrawingView)projectedSegment.getDrawingView();
                        OperationTargetProxy proxy = newProjectedTopologyProxy(projectedSegment, projectedSegment.getMemberGuid());
                        // The proxy finds the segment as it stands on the original view; it is
                        // that segment, not the selected one, that gets the new count.
                        Sequence projectionTargets = proxy.findProjectionTarget(origView);
                        // No targets, or a first target that is not a projected segment, skips
                        // this element with no rebuild note.
                        if (projectionTargets == null || projectionTargets.isEmpty() || !(projectionTargets.at(0) is IProjectedSegment))
                        {
                            continue;
                        }

                        IProjectedSegment projectedSegmentOnView = (IProjectedSegment)projectionTargets.front();
                        if (projectedSegmentOnView != null)
                        {
                            projectedSegmentOnView.getProjectedFigure().setSegmentCount(36);
                        }

                        // crutch to enable rebuild of current drawing view
                        getObservationContext().newModifyNote(origView, origView.getSheetLocal(), IDrawingSession.REBUILDTHISVIEW);
                    }
                }
            }
            this.stopRecordingAndObserving();
        }

        public virtual void newRefreshDrawingCanvas()
        {
            // Null component and sheet make this a note for the whole canvas rather than for a
            // single item.
            getObservationContext().newModifyNote(null, null, IDrawingSession.REFRESH_DRAWING_CANVAS);
        }

        public virtual void noteDraftingChange(IDraftingComponent component)
        {
            // Observers get no select note while notification is suppressed.
            if (!this.getSuppressObserverNotification())
            {
                getObservationContext().newSelectNote(component);
            }
        }

        public virtual DrawingWorkspace getWorkspaceLocal()
        {
            // Returns the field itself; it is null after an import that produced no workspace.
            return this.workspace;
        }

        /// <summary>
        /// A drafting component is narrowed and stored, and null clears the owner. Any other type
        /// leaves the current owner unchanged.
        /// </summary>
        public virtual void setAnnotationOwner(object owner)
        {
            if (owner is IDraftingComponent)
            {
                annotationOwner = (DraftingComponent)Orb.getSingleton().narrow((IDraftingComponent)owner);
            }
            else if (owner == null)
            {
                annotationOwner = null;
            }
        }

        public virtual void setReplicationCopy(SerializedWorkspace copyWorkspace)
        {
            // Read by initializeRepositoryWorkspace, which uses it when initializeWorkspace is
            // null.
            this.copyWorkspace = copyWorkspace;
        }

        public virtual void modifyDimensionStyles(OrderedMap existingDimStyles, OrderedMap addedDimStyles, HashSet modifiedDimStyleIds, HashSet deletedDimStyleIds)
        {
            // The styles in use before the edit are captured first, so the change can hand them to
            // unapplyModifyDimensionStyles.
            OrderedMap oldExistingDimStyles = this.getWorkspaceLocal().getDimStyles();
            this.startRecordingAndObserving();
            this.recordSessionChange(new DrawingSession.ModifyDimensionStylesChange(this, existingDimStyles, addedDimStyles, modifiedDimStyleIds, deletedDimStyleIds, oldExistingDimStyles));
            this.stopRecordingAndObserving();
        }

        /// <summary>
        /// Applies a style edit in the order add, remove, modify, then updates dimensions and hole
        /// annotations for the modified ids. Notes use one placeholder style to stand for the whole
        /// workspace. Each note is sent only when its collection is non-null and non-empty.
        /// </summary>
        private void applyModifyDimensionStyles(OrderedMap existingDimStyles, OrderedMap addedDimStyles, HashSet modifiedDimStyleIds, HashSet deletedDimStyleIds)
        {
            DrawingWorkspace drgSpace = this.getWorkspaceLocal();

            drgSpace.addDimensionStyles(addedDimStyles);
            drgSpace.removeDimensionStyles(deletedDimStyleIds);
            drgSpace.modifyDimensionStyles(existingDimStyles, modifiedDimStyleIds);

            DimensionStyle placeHolderWholeWorkspace = new DimensionStyle(null, "dummyStyle");
            if (addedDimStyles != null && addedDimStyles.size() > 0)
            {
                getObservationContext().newAddNote(placeHolderWholeWorkspace, null, IEngineeringSession.ADD_DIMENSION_STYLE);
            }
            if (deletedDimStyleIds != null && deletedDimStyleIds.size() > 0)
            {
                getObservationContext().newRemoveNote(placeHolderWholeWorkspace, null, IEngineeringSession.REMOVE_DIMENSION_STYLE);
            }
            if (modifiedDimStyleIds != null && modifiedDimStyleIds.size() > 0)
            {
                getObservationContext().newModifyNote(placeHolderWholeWorkspace, null, IEngineeringSession.MODIFY_DIMENSION_STYLE);
            }

            this.updateDimensionsAndHoleAnnotations(modifiedDimStyleIds);
        }

        /// <summary>
        /// Inverse of applyModifyDimensionStyles. It removes the added styles and restores the
        /// deleted ids from the old set. Modified ids get their old values back. It sends the same
        /// note kinds as the apply under the same non-empty tests.
        /// </summary>
        private void unapplyModifyDimensionStyles(OrderedMap oldExistingDimStyles, OrderedMap addedDimStyles, HashSet modifiedDimStyleIds, HashSet deletedDimStyleIds)
        {
            DrawingWorkspace drgSpace = this.getWorkspaceLocal();

            drgSpace.removeDimensionStyles(addedDimStyles);
            drgSpace.restoreDimensionStyles(oldExistingDimStyles, deletedDimStyleIds);
            drgSpace.modifyDimensionStyles(oldExistingDimStyles, modifiedDimStyleIds);

            DimensionStyle placeHolderWholeWorkspace = new DimensionStyle(null, "dummyStyle");
            if (addedDimStyles != null && addedDimStyles.size() > 0)
            {
                getObservationContext().newAddNote(placeHolderWholeWorkspace, null, IEngineeringSession.ADD_DIMENSION_STYLE);
            }
            if (deletedDimStyleIds != null && deletedDimStyleIds.size() > 0)
            {
                getObservationContext().newRemoveNote(placeHolderWholeWorkspace, null, IEngineeringSession.REMOVE_DIMENSION_STYLE);
            }
            if (modifiedDimStyleIds != null && modifiedDimStyleIds.size() > 0)
            {
                getObservationContext().newModifyNote(placeHolderWholeWorkspace, null, IEngineeringSession.MODIFY_DIMENSION_STYLE);
            }

            this.updateDimensionsAndHoleAnnotations(modifiedDimStyleIds);
        }

        /// <summary>
        /// Snapshots the current unit, dimension, annotation, detailing and thread settings. It
        /// then applies the new properties through the base call without the format update. After
        /// re-reading the settings it compares old against new, so only the rebuilds whose inputs
        /// differ run, with updateAllFormats at most once.
        /// </summary>
        public override void setWorkspaceProperties(Profile properties)
        {
            const bool b = true;
            DrawingSession drgSess = this;
            DrawingWorkspace drgSpace = this.getWorkspaceLocal();
            UnitOptions unitOptions = drgSpace.getUnitOptions();
            DimensionStyle dimStyle = drgSpace.getDefaultDimStyle();
            int units = drgSpace.getDefaultUnits();
            bool showDimensionUnits = dimStyle.showDimensionUnits;
            MeasurementFormat distanceFormat = unitOptions.getCurrentDistanceFactory().newFormat();
            MeasurementFormat angleFormat = unitOptions.getCurrentAngleFactory().newFormat();
            double textSize = drgSpace.getDefaultTextSize();
            // The option objects are copied with MemberwiseClone, a shallow copy, so the snapshot
            // keeps the old top-level values after the base call changes the workspace's own
            // objects.
            AnnotationOptions annotationOptions = (AnnotationOptions)drgSpace.getAnnotationOptions().MemberwiseClone();
            DetailingOptions detailOptions = (DetailingOptions)drgSpace.getDetailingOptions().MemberwiseClone();
            CenterLineBundle markLineBundle = detailOptions.centerLineBundle;
            bool autoCreateBendCenters = detailOptions.autoCreateBendCenters;
            bool autoCreateCenterLines = detailOptions.autoCreateCenterLines;
            ThreadRepresentationOptions threadOptions = (ThreadRepresentationOptions)drgSpace.getThreadRepresentationOptions().MemberwiseClone();
            string diameterSymbol = dimStyle.diameterSymbol;
            string radiusSymbol = dimStyle.radiusSymbol;
            string thruSymbol = dimStyle.thruSymbol;
            string minSymbol = dimStyle.minSymbol;
            string maxSymbol = dimStyle.maxSymbol;
            bool showDualDimensions = dimStyle.showDualDimensions;
            int dualDimUnits = dimStyle.getInternalLengthUnits(true);
            MeasurementFormat dualDistanceFormat = (MeasurementFormat)drgSpace.getProperty("Dual Distance Format");
            int dualDimPosition = dimStyle.dualDimPosition;
            bool showDualLeadingZero = dimStyle.showDualLeadingZero;
            bool showDualDimTrailingZeros = dimStyle.showDualDimTrailingZeros;
            bool optimizeSegmentation = drgSpace.getOptimizeSegmentation();
            bool showReferenceNodes = drgSpace.getShowReferenceNodes();
            // Formats are not rebuilt here; whether updateAllFormats runs is decided below from
            // the comparisons.
            base.setWorkspacePropertiesWithoutUpdateAllFormats(properties);
            // The workspace is read again so that every new value below comes from what it holds
            // after the base call.
            drgSpace = this.getWorkspaceLocal();
            UnitOptions newUnitOptions = drgSpace.getUnitOptions();
            DimensionStyle newDimStyle = drgSpace.getDefaultDimStyle();
            AnnotationOptions annOptions = drgSpace.getAnnotationOptions();
            DetailingOptions detailing = drgSpace.getDetailingOptions();
            ThreadRepresentationOptions threadOpts = drgSpace.getThreadRepresentationOptions();
            bool newOptimizeSegmentation = drgSpace.getOptimizeSegmentation();
            bool newShowReferenceNodes = drgSpace.getShowReferenceNodes();
            // A symbol counts as changed only if its old value is non-null and differs by ordinal
            // comparison from the new one; a null old symbol never sets this flag.
            bool dimStyleSymbolChange = (diameterSymbol != null && string.CompareOrdinal(diameterSymbol, newDimStyle.diameterSymbol) != 0) || (radiusSymbol != null && string.CompareOrdinal(radiusSymbol, newDimStyle.radiusSymbol) != 0) || (thruSymbol != null && string.CompareOrdinal(thruSymbol, newDimStyle.thruSymbol) != 0) || (minSymbol != null && string.CompareOrdinal(minSymbol, newDimStyle.minSymbol) != 0) || (maxSymbol != null && string.CompareOrdinal(maxSymbol, newDimStyle.maxSymbol) != 0);
            bool unitsChanged = units != drgSpace.getDefaultUnits();
            bool showDimensionUnitsChange = showDimensionUnits != newDimStyle.showDimensionUnits;
            // A null old distance or angle format counts as a change, which forces the format
            // rebuild.
            bool formatChanged = distanceFormat == null || !distanceFormat.Equals(drgSpace.getProperty("Distance Format")) || angleFormat == null || !angleFormat.Equals(drgSpace.getProperty("Angle Format"));
            bool unitsWtFormatsChanged = unitsChanged || formatChanged;
            // XOR with true turns each equality test into a changed flag; the same pattern is used
            // for the callout, spacing, arrow and thread flags.
            bool fontSettingsChanged = annOptions.equalFontSettings(annotationOptions) ^ b;
            bool calloutSettingsChanged = annOptions.equalCalloutSettings(annotationOptions) ^ b;
            bool spacingControlChanged = newDimStyle.equalSpacingControl(dimStyle) ^ b;
            bool linesPlacementChanged = dimStyle.dimLinePlacement != newDimStyle.dimLinePlacement || dimStyle.annotationPlacement != newDimStyle.annotationPlacement;
            bool datumSettingsChanged = annotationOptions.datumArrowStyle != annOptions.datumArrowStyle || annotationOptions.datumArrowWidth != annOptions.datumArrowWidth;
            bool arrowParamsStyleChanged = annOptions.annotationArrowHead.Equals(annotationOptions.annotationArrowHead) ^ b;
            bool arrowHeadChanged = !newDimStyle.firstArrowHead.Equals(dimStyle.firstArrowHead) || !newDimStyle.secondArrowHead.Equals(dimStyle.secondArrowHead);
            bool segmentationOptimized = optimizeSegmentation != newOptimizeSegmentation;
            bool showReferenceNodesChanged = showReferenceNodes != newShowReferenceNodes;
            if (datumSettingsChanged)
            {
                // The datum style passed is the one from the snapshot taken before the base call.
                drgSess.updateDatumAnnotations(annotationOptions.datumArrowStyle);
            }
            // The dual distance format is compared by reference, not with Equals, so an equal but
            // different instance counts as a change. This flag feeds the format rebuild below.
            bool dimPropertiesChanged = showDualDimensions != newDimStyle.showDualDimensions || dualDimUnits != newDimStyle.getInternalLengthUnits(true) || dualDistanceFormat != (MeasurementFormat)drgSpace.getProperty("Dual Distance Format") || showDualLeadingZero != newDimStyle.showDualLeadingZero || dualDimPosition != newDimStyle.dualDimPosition || showDualDimTrailingZeros != newDimStyle.showDualDimTrailingZeros;
            // Any one of these flags triggers a single rebuild of all formats.
            if (unitsWtFormatsChanged || fontSettingsChanged || spacingControlChanged || linesPlacementChanged || arrowParamsStyleChanged || arrowHeadChanged || dimStyleSymbolChange || showDimensionUnitsChange || dimPropertiesChanged)
            {
                drgSpace.updateAllFormats();
            }
            if (calloutSettingsChanged)
            {
                drgSess.updateBOMCallouts();
            }
            // The arrow flag is passed on so the annotation update knows whether arrow parameters
            // are part of the change.
            if (fontSettingsChanged || arrowParamsStyleChanged)
            {
                drgSess.updateAnnotations(arrowParamsStyleChanged);
            }
            // Compared against the workspace defaults after the base call; a change in the
            // center-line bundle or the auto-create setting updates center marks and lines.
            if (!markLineBundle.equals(drgSpace.getDefaultCenterLineBundle()) || autoCreateCenterLines != drgSpace.getDefaultAutoCreateCenterLines())
            {
                drgSess.updateCenterMarksAndLines();
            }
            if (autoCreateBendCenters != drgSpace.getDefaultAutoCreateBendCenters())
            {
                drgSess.updateBendCenters();
            }
            if (!detailOptions.equalDetailView(detailing))
            {
                drgSess.updateDetailViews();
            }
            if (!detailOptions.equalSectionView(detailing))
            {
                drgSess.updateSectionViews();
            }
            // Each flag is the negation of the equality method on its own line, and the five go to
            // updateCosmeticThreads in this order, so the argument position, not the variable
            // name, ties a flag to its thread option.
            bool threadChanged = threadOptions.equalExternalAxialThread(threadOpts) ^ b;
            bool threadRadialChanged = threadOptions.equalExternalAxialEndThread(threadOpts) ^ b;
            bool externalCylindricChanged = threadOptions.equalExternalRadialThread(threadOpts) ^ b;
            bool internalCylindricChanged = threadOptions.equalInternalAxialThread(threadOpts) ^ b;
            bool internalThdCylindricChanged = threadOptions.equalInternalRadialThread(threadOpts) ^ b;
            bool anyCosmeticThreadsOptionChanged = threadChanged || threadRadialChanged || externalCylindricChanged || internalCylindricChanged || internalThdCylindricChanged;
            if (anyCosmeticThreadsOptionChanged)
            {
                drgSess.updateCosmeticThreads(threadChanged, threadRadialChanged, externalCylindricChanged, internalCylindricChanged, internalThdCylindricChanged);
            }
            // A changed segmentation setting recomputes segment counts on projected edges.
            if (segmentationOptimized)
            {
                drgSess.updateSegmentCountForProjectedEdges();
            }
            // A change to reference-node display needs only a canvas refresh, sent as a note for
            // the whole canvas.
            if (showReferenceNodesChanged)
            {
                this.newRefreshDrawingCanvas();
            }
        }
    }
}
