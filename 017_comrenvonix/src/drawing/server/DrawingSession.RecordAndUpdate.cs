/*
 * Records and applies drawing-session changes for BOM views, BOM callouts, drawing tables, block
 * primitives, design-tag fields, entity layers and views that depend on annotations. The record
 * methods build change objects and hand them to recordSessionChange. The update methods edit views
 * and annotations directly and report each edit through the observation context as an add, remove
 * or modify note. BOM view splitting is written twice: recordApplyBOMViewSplits records it, and
 * updateAllBOMViews applies it between startRecordingAndObserving and stopRecordingAndObserving.
 * Both versions match the existing views to row splits from getBOMViewSplitRows, keyed by (first
 * row, last row) pairs. Several updaters walk every sheet of the owned drawing and call one method
 * on each DrawingView inhabitant.
 */
using System;

using com.renvonix.BOM;
using com.renvonix.drawing;
using com.renvonix.engineering;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.repository;
using com.renvonix.repository.server;
using com.renvonix.utils;
using com.ms.win32;

using ComponentID = System.Int32;
using ConfigurationID = System.Int32;
using WorkspaceID = System.Int32;
using com.renvonix.drawing.server;

namespace com.renvonix.drawing.server
{
    public partial class DrawingSession : com.renvonix.engineering.server.EngineeringSession, com.renvonix.drawing.IDrawingSession, com.renvonix.drawing.server.IDrawingSessionReplicatedInternal, com.renvonix.engineering.server.IEngineeringSessionServerOnly, com.renvonix.engineering.IModifyDimensionSession, com.renvonix.engineering.server.IModifyDimensionSessionInternal
    {
        /// <summary>
        /// Records the changes that add or remove BOM views so that the BOM table rows
        /// are split across them, and records the new row bounds of every BOM view.
        /// </summary>
        private void recordApplyBOMViewSplits(double maxViewHeight, bool appendNewRows, com.renvonix.BOM.IBOMTableSession bomTableSession)
        {
        	DrawingSession dsession = this;

            // The current BOM views drive the whole method, so a drawing with no BOM views gets no
            // recorded changes at all.
            com.fenvovio.jgl.Sequence drgViews = getBOMViews();
            int bomIndx = drgViews.size();
            if (bomIndx > 0)
            {
                // New views are placed on the active sheet, or on the first sheet of the owned
                // drawing when no sheet is active.
                DrawingSheet drgSheet = null != activeSheet ? activeSheet : ((DrawingSheet)(workspace.getOwnedDrawingLocal().getSheets().front()));
                //Create the HashMap and associate the original splits (one per view) to the view
                com.fenvovio.jgl.HashMap splitRows = new com.fenvovio.jgl.HashMap(true /* tree */);
                {
                    com.fenvovio.jgl.ForwardIterator drgViewIt = drgViews.start();
                    while (!drgViewIt.atEnd())
                    {
                        BOMView drgView = (BOMView)drgViewIt.nextElement();
                        // Each existing view is keyed by its current (first row, last row) pair,
                        // so later steps can check whether a computed split is already shown by
                        // some view.
                        splitRows.add(new com.fenvovio.jgl.Pair(new java.lang.Integer(drgView.getFirstRow()), new java.lang.Integer(drgView.getLastRow())), drgView);                       
                    }
                }
                //Compute the new splits according to the appendNewRows and maxViewHeight arguments.
                com.fenvovio.jgl.Sequence computedSplitRows = getBOMViewSplitRows(bomTableSession, appendNewRows, -1);
                //Create/delete the necessary BOM drgViews
                int computedRowSplitCount = computedSplitRows.size();
                // Three cases follow. With fewer views than splits, views are added; with more
                // views than splits, views are removed; with equal counts, only bounds change. For
                // example, 2 views and 4 splits add 2 views, while 5 views and 3 splits remove 2.
                if (bomIndx < computedRowSplitCount)
                {
                    //Create new views to get us up to the required number
                    double viewWidth = ((BOMView)drgViews.front()).getExtents().getWidth();
                    // Every new view takes the width and visibility of the first existing BOM
                    // view, which keeps the split pieces looking alike.
                    bool drgViewsAreVisible = ((BOMView)drgViews.front()).getVisible();
                    PointUV origin = PointUV.ORIGIN_UV;
                    //Find the furthest right BOM View
                    {
                        com.fenvovio.jgl.ForwardIterator drgViewIt = drgSheet.getBOMViews().start();
                        while (!drgViewIt.atEnd())
                        {
                            BOMView drgView = (BOMView)drgViewIt.nextElement();
                            PointUV drgViewOrigin = drgView.getProjectedWorldOrigin();
                            // Starting from PointUV.ORIGIN_UV, this keeps whichever origin has the
                            // largest u. Only the horizontal position decides, and v comes from
                            // that same view.
                            origin = !(origin.u < drgViewOrigin.u) ? origin : drgViewOrigin;
                        }
                    }
                    //Create and place new BOMView(s) for each of the splits.
                    for (int rowSplitIndx = 0; rowSplitIndx < computedRowSplitCount - bomIndx; rowSplitIndx++)
                    {
                        // Each new view sits 1.05 view widths to the right of the previous one.
                        // With a rightmost origin at u = 10 and a width of 4, the first new view
                        // goes to u = 14.2 and the second to u = 18.4.
                        origin = new PointUV(origin.u + 1.05 * viewWidth, origin.v);                      
                        // The view is created through newBOMView and narrowed through the Orb
                        // singleton. Its name comes from getNewIndexedName applied to a localized
                        // base string and the target sheet.
                        BOMView drgView =
                        	(BOMView)Orb.getSingleton().narrow(
                            	newBOMView(drgSheet,
                                        origin,
                                        dsession.getNewIndexedName(LString.getLocalizedString("DLG_BOMViewPlugin_771"), drgSheet),
                                        1, 1, 0, 0));
                        drgView.setVisible(drgViewsAreVisible);
                        drgViews.add(drgView);
                        // New views get the key (0,0), and the matching step below ignores zero
                        // pairs, so a new view is never treated as already showing a computed
                        // split and always receives one of the leftover splits.
                        splitRows.add(new com.fenvovio.jgl.Pair(new java.lang.Integer(0), new java.lang.Integer(0)), drgView);
                    }                                        				
                }
                else if (bomIndx > computedRowSplitCount)
                {
                    //Remove extra views to get us down to the required number
                    com.fenvovio.jgl.DList drgViewList = new com.fenvovio.jgl.DList();
                    {
                        com.fenvovio.jgl.ForwardIterator drgViewIt = drgViews.start();
                        while (!drgViewIt.atEnd())
                            drgViewList.add(drgViewIt.nextElement());
                    }

                    //Move views whose splits are not in the computedSplitRows to the back of the list.
                    {
                        com.fenvovio.jgl.ForwardIterator drgViewIt = drgViews.start();                                            
                        while (!drgViewIt.atEnd())
                        {
                            BOMView drgView = (BOMView)drgViewIt.nextElement();
                            com.fenvovio.jgl.Pair split = new com.fenvovio.jgl.Pair(new java.lang.Integer(drgView.getFirstRow()), new java.lang.Integer(drgView.getLastRow()));
                            // A view whose current rows are not among the computed splits is
                            // appended a second time. Its extra entry now sits at the back of the
                            // list, so popBack offers it for removal before views that still show
                            // a wanted range.
                            if (!computedSplitRows.contains(split))
                            {
                                drgViewList.add(drgView);
                            }
                        }
                    }

                    //Now remove enough views from the list.
                    for (int bomToRemoveIndx = 0; bomToRemoveIndx < bomIndx - computedRowSplitCount; )
                    {
                        // Views come off the end of the list. An entry whose view was already
                        // removed through its duplicate fails the contains check and is skipped.
                        BOMView removeView = (BOMView)drgViewList.popBack();
                        if (drgViews.contains(removeView))
                        {
                            //Remove the item from the drgViews that are kept updated.
                            drgViews.remove(removeView);
                            //Delete the item from the splitRows hash.
                            splitRows.remove(new com.fenvovio.jgl.Pair(new java.lang.Integer(removeView.getFirstRow()), new java.lang.Integer(removeView.getLastRow())));
                            //Delete the view.
                            this.removeView(removeView);                            
                            // The counter advances only when a view was actually removed, so
                            // skipped duplicates do not count toward the number that must go.
                            bomToRemoveIndx++;
                        }
                    }
                }
                // After adding or removing views, there must be exactly one BOM view per computed
                // split. The pairing below relies on this.
                ErrorHandling.assert(drgViews.size() == computedRowSplitCount, "\nError found in split BOM updates");

                //Now update all the views' ranges appropriately.
                com.fenvovio.jgl.Sequence drgViewsCopy = (com.fenvovio.jgl.Sequence)drgViews.MemberwiseClone();
                com.fenvovio.jgl.Sequence computedSplitRowsCopy = (com.fenvovio.jgl.Sequence)computedSplitRows.MemberwiseClone();
                {
                    com.fenvovio.jgl.ForwardIterator computedRowSplitIt = computedSplitRows.start();
                    Object matchedView = null;
                    while (!computedRowSplitIt.atEnd())
                    {
                        com.fenvovio.jgl.Pair split = (com.fenvovio.jgl.Pair)computedRowSplitIt.nextElement();
                        matchedView = splitRows.get(split);
                        if (null != matchedView)
                        {
                            // Zero pairs are excluded here, so views keyed (0,0), such as the ones
                            // just created, stay unmatched and receive a computed split.
                            if ( ((java.lang.Integer)split.first).intValue() != 0 ||  ((java.lang.Integer)split.second).intValue() != 0)
                            {
                                drgViewsCopy.remove(matchedView);
                                computedSplitRowsCopy.remove(split);
                            }
                        }
                    }
                }

                // This index walks through the splits that are still unmatched. Each view needing
                // new bounds takes the next one, in the order getBOMViews returns the views.
                int bomSetViewCount = 0;
                com.fenvovio.jgl.ForwardIterator bomViewIt = getBOMViews().start();
                while (!bomViewIt.atEnd())
                {
                    int rowBeg = 0;
                    int rowEnd = 0;

                    BOMView view = (BOMView)bomViewIt.nextElement();
                    // A matched view keeps its current first and last rows. An unmatched view
                    // takes the next leftover split. Each match removes one view and one split
                    // together, which keeps the two leftover lists paired.
                    if ( drgViewsCopy.contains(view))
                    {
                        com.fenvovio.jgl.Pair split = (com.fenvovio.jgl.Pair)computedSplitRowsCopy.at(bomSetViewCount);
                        rowBeg = ((java.lang.Integer)(split.first)).intValue();
                        rowEnd = ((java.lang.Integer)(split.second)).intValue();
                        bomSetViewCount++;
                    }
                    else
                    {
                        rowBeg = view.getFirstRow();
                        rowEnd = view.getLastRow();
                    }
                    // A bounds change is recorded for every BOM view, including views whose rows
                    // stay the same.
                    dsession.recordSetBOMViewBounds(view, rowBeg, rowEnd);            
                }
            }
        }

        private void recordReverseSectionView(SectionView view)
        {
            DrawingSheet holdingSheet = view.getSheetLocal();
            // The change is built with the sheet that holds the view at recording time.
            recordSessionChange(
                new ReverseSectionViewChange(this, view, holdingSheet));
        }

        private void recordSetBOMTable(RepositoryVersionReference version)
        {
            // The new BOM table version is passed as a reference; the change object records the
            // switch.
            recordSessionChange(
                new SetBOMTableVersionChange(this, version));
        }

        /// <summary>
        /// Records a change of the first and last BOM table rows shown by the given BOMView.
        /// </summary>
        private void recordSetBOMViewBounds(BOMView view, int firstRow, int lastRow)
        {
            // The current rows are read before recording, so the change carries both the new and
            // the old bounds.
            int oldFirstRow = view.getFirstRow();
            int oldLastRow = view.getLastRow();
            recordSessionChange(
                new SetBOMRowBoundsChange(this, view, firstRow, lastRow, oldFirstRow, oldLastRow));
        }

        private void recordSetBOMViewMaxHeight(double maxViewHeight)
        {
            object viewHeightObj = workspace.getProperty("BOM View Max Height");
            // The previous height is read from the workspace property; when that value is missing
            // or not a java.lang.Double, the old height is recorded as 0.
            double oldMaxViewHeight = (false == viewHeightObj is java.lang.Double ? 0 : ((java.lang.Double)viewHeightObj).doubleValue());
            recordSessionChange(
                new BomMaxHeightChange(this, maxViewHeight, oldMaxViewHeight));
        }

        private void recordStartUpdateDraftingExtents(IDraftingComponent draftingComponent)
        {
            // Only drawing views record anything. Other drafting components pass through with no
            // change, and this start call pairs with recordEndUpdateDraftingExtents.
            if (draftingComponent is IDrawingView)
            {
                DrawingView dView = (DrawingView)orb.narrow(draftingComponent);
                recordSessionChange(
                    new RefreshViewOnUnapplyChange(this, dView));
            }
        }

        private void recordEndUpdateDraftingExtents(IDraftingComponent draftingComponent)
        {
            if (draftingComponent is IDrawingView)
            {
                DrawingView dView = (DrawingView)orb.narrow(draftingComponent);
                // This is the closing half of the pair. RefreshViewOnUnapplyChange is recorded at
                // the start and RefreshViewOnApplyChange here, so the two changes bracket whatever
                // is recorded in between.
                recordSessionChange(
                    new RefreshViewOnApplyChange(this, dView));
            }
        }
        private void recordUpdateAllCallouts(com.renvonix.BOM.IBOMTableSession bomTableSession)
        {
        	DrawingSession dsession = this;
            
            // Every BOM callout holder is unwrapped to its CalloutAnnotation. One item-number
            // change is then recorded per callout.
            java.util.Enumeration enum_2 = dsession.getAllBOMCallouts().elements();
            while (enum_2.hasMoreElements())
                dsession.recordUpdateCallout(
                    (CalloutAnnotation)((IAnnotationHolder) enum_2.nextElement()).getAnnotation(),
                    bomTableSession);
        }


        private void recordUpdateCallout(CalloutAnnotation callout, com.renvonix.BOM.IBOMTableSession bomTableSession)
        {
            // The BOM table is fetched from the session's BOM table workspace on each call, so
            // every recorded change refers to the table owned at that moment.
            IBOMTable bomTable = bomTableSession.getBOMTableWorkspace().getOwnedBOMTable();
            recordSessionChange(
            	new CalloutItemNumberChange(this, callout, bomTable));
        }

        /// <summary>
        /// Records the removal of the table column that starts at the given label cell.
        /// </summary>
        private void removeColumn(IDrawingTable drgTable, ITableCell columnLabelCell)
        {
            // The cell to the left of the label cell is stored as the previous selection for the
            // change.
            ITableCell oldSelectedCell = columnLabelCell.getLeftCell();
            com.fenvovio.jgl.Sequence column = new com.fenvovio.jgl.Array();
            // The column is collected by following bottom neighbours from the label cell until one
            // is null. The label cell is always the first entry.
            for (ITableCell scan = columnLabelCell; null != scan; scan = scan.getBottomCell())
                column.add(scan);
            recordSessionChange(
            	new RemoveColumnChange(this, drgTable, columnLabelCell, oldSelectedCell, column));               
                     
        }

        
        /// <summary>
        /// Removes the given primitives from the block definition that displays them.
        /// </summary>
        private Restorer removePrimitives(com.fenvovio.jgl.Sequence primitives)
        {           
            // Only the first primitive decides which block definition is searched, so all
            // primitives given are expected to belong to the same block definition. The sheet's
            // own block definition is checked first.
            if (true == activeSheet.getBlockDefinitionLocal().getDisplayPrimitives().contains(primitives.front()))
            {
                // Both flags are passed as true, and the removal itself runs in the drafting
                // session of that block definition.
                IDraftingSession drgSession = getDraftingSessionForBlockDefinition(activeSheet.getBlockDefinition());
                drgSession.removePrimitives(primitives, 
                true, //computeUndoInformation
                true //clientIsUndoingOrRedoing
                );
            }
            else
            {
                // Otherwise, the block definition of each sheet inhabitant is tried in turn.
                com.fenvovio.jgl.ForwardIterator members = activeSheet.getInhabitants().start();
                while (!members.atEnd())
                {
                    com.renvonix.engineering.server.BlockDefinition blockDefn = ((SheetInhabitant)members.nextElement()).getBlockDefinitionLocal();
                    if (blockDefn.getDisplayPrimitives().contains(primitives.front()))
                    {
                        IDraftingSession drgSession = getDraftingSessionForBlockDefinition(blockDefn);
                        drgSession.removePrimitives(primitives, 
                        true, //computeUndoInformation
                        true  //clientIsUndoingOrRedoing
                        );
                        // The search stops at the first inhabitant whose block definition displays
                        // the primitive. When none does, nothing is removed.
                        break;
                    }
                }
            }
            // No Restorer is built here in any branch, and callers receive null.
            return null;
        }

        private Restorer removePrimitive(com.renvonix.engineering.server.BlockPrimitive primitive)
        {
        	 DrawingSession dsession = this;
       
             // The single primitive is wrapped in a one-element Array so it can go through
             // removePrimitives.
             Restorer retVal = dsession.removePrimitives(new com.fenvovio.jgl.Array(1, primitive));
             	return retVal;
        }

        /// <summary>
        /// Records the removal of the table row that starts at the given label cell.
        /// </summary>
        private void removeRow(IDrawingTable drgTable, ITableCell rowLabelCell)
        {
            // The cell above the label cell is stored as the previous selection for the change.
            ITableCell oldSelectedCell = rowLabelCell.getTopCell();
            com.fenvovio.jgl.Sequence row = new com.fenvovio.jgl.Array();
            // The row is collected by following right neighbours from the label cell until one is
            // null.
            for (ITableCell scan = rowLabelCell; null != scan; scan = scan.getRightCell())
                row.add(scan);
            recordSessionChange(
            	new RemoveRowChange(this, drgTable, rowLabelCell, oldSelectedCell, row));
        }

  
        /// <summary>
        /// Sets the design tag fields of all block instances on the sheet to an empty string
        /// and clears the sheet's design version and design version configuration ID.
        /// </summary>
        /// <param name="sheet"></param>
        private void resetDesignTagFields(DrawingSheet sheet)
        {
            // The map pairs each block instance, as key, with the drafting component that holds
            // it, as value. Both are needed to apply the change through the block definition
            // session.
            com.fenvovio.jgl.HashMap instances = sheet.getAllBlockInstances();
            com.fenvovio.jgl.HashMapIterator blockInstances = instances.begin();

            while (!blockInstances.atEnd())
            {
                com.renvonix.engineering.server.BlockInstance instance = (com.renvonix.engineering.server.BlockInstance)blockInstances.key();
                IDraftingComponent component = (IDraftingComponent)blockInstances.value();
                bool changed = false;

                com.renvonix.engineering.server.BlockDefinitionSession blockDefSession =
                	(com.renvonix.engineering.server.BlockDefinitionSession)getDraftingSessionForComponent(component);

                //Reset now
                com.fenvovio.jgl.Sequence taggedFieldInstances = instance.getTaggedFieldInstances();
                com.fenvovio.jgl.ForwardIterator itTaggedFieldInstances = taggedFieldInstances.start();
                while (!itTaggedFieldInstances.atEnd())
                {
                    TaggedFieldInstance taggedFieldInstance = (TaggedFieldInstance)itTaggedFieldInstances.nextElement();
                    com.renvonix.engineering.server.TaggedFieldDefinition field = (com.renvonix.engineering.server.TaggedFieldDefinition)taggedFieldInstance.getTaggedFieldDefinition();

                    // Fields that are not design tags keep their values.
                    if (field.isDesignTag() == false)
                    	continue;
                    
                    taggedFieldInstance.setValue("");
                    changed = true;
                }

                // The block definition session is called only for instances where at least one
                // design-tag field was cleared.
                if (changed == true)
                    blockDefSession.modifyBlockInstanceTaggedFields(instance,
                            taggedFieldInstances, component);

                // The iterator is advanced only at the end of the loop, because key and value are
                // read from its current position above.
                blockInstances.advance();
            } // while more block instances

            // These sheet fields are cleared after all instances have been processed, whether or
            // not any field changed.
            sheet.setDesignVersion(null);
            sheet.setDesignVersionConfigID(null);
        }

        /// <summary>
        /// Assigns a new unique ID to each entity layer whose ID equals the conflicting ID.
        /// </summary>
        private void resetLayerID(int conflictingLayerId, com.fenvovio.jgl.Sequence entityLayers)
        {
            for (java.util.Enumeration e = entityLayers.elements(); e.hasMoreElements(); /* empty */)
            {
                EntityLayer entityLayer = (EntityLayer)e.nextElement();
                // Each matching layer gets its own getUniqueEntityLayerID call, so several layers
                // with the conflicting ID are each given a separate value.
                if (entityLayer.getId() == conflictingLayerId)
                    entityLayer.setId(getEntityLayerManager().getUniqueEntityLayerID());
            }
        }

        /// <summary>
        /// Returns true if the sheet needs to have Design Version/Config ID fields
        /// re-set or just a design version ref (Upgrade) if a drawing view from another
        /// design or configuration is dropped onto the sheet.
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="drawingView"></param>
        /// <returns></returns>
        private bool shouldResetDesignTagFields(DrawingSheet sheet, DrawingView drawingView)
        {       
            // A sheet without a design version never needs a reset.
            if (null == sheet.getDesignVersion())
            {
                return false;
            }
            else if (
            	!sheet.getDesignVersion().isEquivalentRepoIdentifiers(drawingView.getDesignVersion())
                || !sheet.getDesignVersionConfigID().Equals(new java.lang.Integer(drawingView.getActiveConfigurationID())))
            {
                return false;
            }
            else
            {
                // The loop has no increment clause; nextElement advances the iterator.
                for(com.fenvovio.jgl.ForwardIterator dViewsEnum = sheet.getDrawingViews().start(); !dViewsEnum.atEnd();)
                {
                    DrawingView drgView = (DrawingView) dViewsEnum.nextElement();
                    if (drawingView.getDesignVersion().isEquivalentRepoIdentifiers(drgView.getDesignVersion())
                        && drawingView.getActiveConfigurationID() == (drgView.getActiveConfigurationID()))
                    {
                        // Any view on the sheet with an equivalent design version and the same
                        // active configuration ID as the dropped view makes the answer false.
                        return false;
                    }
                }
                // True is returned only when the sheet's design and configuration match the
                // dropped view and no view on the sheet matches it. Example: a sheet tied to
                // configuration 2, with no view from that design and configuration, returns true
                // when such a view is dropped.
                return true;
            }
        }


		/// <summary>
		/// Adds or removes BOM views so that the BOM table rows are split across them,
		/// and updates the row bounds of the BOM views.
		/// </summary>
		private void updateAllBOMViews(com.renvonix.BOM.IBOMTableSession bomTableSession, bool appendNewRows)
		{
          DrawingSession dsession = this;
           
			// Without a BOM table session nothing is changed, and recording and observing are
			// never started.
			if (null != bomTableSession)
			{
				com.fenvovio.jgl.Sequence drgViews = getBOMViews();
				int bomIndx = drgViews.size();
				if (bomIndx > 0)
				{
                    // Recording and observing start only once at least one BOM view exists, and
                    // they stop just before leaving this block. Every add, remove and modify note
                    // below falls inside that span.
                    startRecordingAndObserving();
                    DrawingSheet drgSheet = null != activeSheet ? activeSheet : ((DrawingSheet)(workspace.getOwnedDrawingLocal().getSheets().front()));
					//Create the HashMap and associate the original splits (one per view) to the view
                    com.fenvovio.jgl.HashMap splitRows = new com.fenvovio.jgl.HashMap(true /* tree */);
					{
                        com.fenvovio.jgl.ForwardIterator drgViewIt = drgViews.start();
                        while (!drgViewIt.atEnd())
						{
							BOMView drgView = (BOMView) drgViewIt.nextElement();
							splitRows.add(new com.fenvovio.jgl.Pair(new java.lang.Integer(drgView.getFirstRow()), new java.lang.Integer(drgView.getLastRow())), drgView);
						}
					}
					//Compute the new splits according to the appendNewRows and maxViewHeight arguments.
                    com.fenvovio.jgl.Sequence computedSplitRows = getBOMViewSplitRows(bomTableSession, appendNewRows, -1);
					//Create/delete the necessary BOM drgViews
					int computedRowSplitCount = computedSplitRows.size();
					if (bomIndx < computedRowSplitCount)
					{
						//Create new views to get us up to the required number
						double viewWidth = ((BOMView) drgViews.front()).getExtents().getWidth();
						bool drgViewsAreVisible = ((BOMView) drgViews.front()).getVisible();
						PointUV origin = PointUV.ORIGIN_UV;
						//Find the furthest right BOM View
						{
                            com.fenvovio.jgl.ForwardIterator drgViewIt = drgSheet.getBOMViews().start();
                            while (!drgViewIt.atEnd())
							{
								BOMView drgView = (BOMView) drgViewIt.nextElement();
								PointUV drgViewOrigin = drgView.getProjectedWorldOrigin();
								origin = !(origin.u < drgViewOrigin.u) ? origin : drgViewOrigin;
							}
						}
						//Create and place new BOMView(s) for each of the splits.
                        com.renvonix.repository.RepositoryVersionReference currBOMRepoVerRef = bomTableSession.getCurrentVersion();
						for (int rowSplitIndx = 0; rowSplitIndx < computedRowSplitCount - bomIndx; rowSplitIndx++)
						{
							origin = new PointUV(origin.u + 1.05 * viewWidth, origin.v);
							// Here the view is constructed directly rather than through
							// newBOMView. Naming, visibility, border figure and sheet membership
							// are then set up step by step.
							BOMView drgView = new BOMView(drgSheet, origin, 1, 1, currBOMRepoVerRef, 0, 0);
                            drgView.setName(
								dsession.getNewIndexedName(LString.getLocalizedString("DLG_BOMViewPlugin_771"), drgSheet));

							drgView.setVisible(drgViewsAreVisible);
							// The border figure is generated after visibility is set and before
							// the view is added to the sheet.
							drgView.generateBorderFigure();

							// The view goes onto the sheet first, and then an add note is made for
							// it.
							drgSheet.addInhabitant(drgView);
							drgViews.add(drgView);
							splitRows.add(new com.fenvovio.jgl.Pair(new java.lang.Integer(0), new java.lang.Integer(0)), drgView);
                            // Each created view gets its own add note against the sheet.
                            getObservationContext().newAddNote(drgView, drgSheet);
						}
					}
					else if (bomIndx > computedRowSplitCount)
					{
						//Remove extra views to get us down to the required number
                        com.fenvovio.jgl.DList drgViewList = new com.fenvovio.jgl.DList();
						{
                            com.fenvovio.jgl.ForwardIterator drgViewIt = drgViews.start();
                            while (!drgViewIt.atEnd())
								drgViewList.add(drgViewIt.nextElement());
						}
						//Move views whose splits are not in the computedSplitRows to the back of the list.
						{                           
                            com.fenvovio.jgl.ForwardIterator drgViewIt = drgViews.start();
                            while (!drgViewIt.atEnd())
							{
								BOMView drgView = (BOMView) drgViewIt.nextElement();
								com.fenvovio.jgl.Pair split = new com.fenvovio.jgl.Pair(new java.lang.Integer(drgView.getFirstRow()), new java.lang.Integer(drgView.getLastRow()));
								if (!computedSplitRows.contains(split))
								{
									drgViewList.add(drgView);
								}
							}
						}					
						//Now remove enough views from the list.
						for (int bomToRemoveIndx = 0; bomToRemoveIndx < bomIndx - computedRowSplitCount; )
						{
							BOMView removeView = (BOMView) drgViewList.popBack();
							if (drgViews.contains(removeView))
							{
								//Remove the item from the drgViews that are kept updated.
								drgViews.remove(removeView);
								//Delete the item from the splitRows hash.
								splitRows.remove(new com.fenvovio.jgl.Pair(new java.lang.Integer(removeView.getFirstRow()), new java.lang.Integer(removeView.getLastRow())));
								//Delete the view.
								removeView.getSheetLocal().removeInhabitant(removeView);
								getObservationContext().newRemoveNote(removeView, removeView.getSheet());
								bomToRemoveIndx++;
							}
						}					
					}
					ErrorHandling.assert(drgViews.size() == computedRowSplitCount, "\nError found in split BOM updates");

					//Now update all the views' ranges appropriately.
                    com.fenvovio.jgl.Sequence drgViewsCopy = (com.fenvovio.jgl.Sequence)drgViews.MemberwiseClone();
                    com.fenvovio.jgl.Sequence computedSplitRowsCopy = (com.fenvovio.jgl.Sequence)computedSplitRows.MemberwiseClone();
					{
                        com.fenvovio.jgl.ForwardIterator computedRowSplitIt = computedSplitRows.start();
						Object matchedView = null;
                        while (!computedRowSplitIt.atEnd())
						{
							com.fenvovio.jgl.Pair split = (com.fenvovio.jgl.Pair) computedRowSplitIt.nextElement();
							matchedView = splitRows.get(split);
							if (null != matchedView)
							{
								if (((java.lang.Integer) split.first).intValue() != 0 || ((java.lang.Integer) split.second).intValue() != 0)
								{
									drgViewsCopy.remove(matchedView);
									computedSplitRowsCopy.remove(split);
								}
							}
						}
					}

					int bomSetViewCount = 0;
                    com.fenvovio.jgl.ForwardIterator bomViewIt = getBOMViews().start();
					while (!bomViewIt.atEnd())
					{
						BOMView view = (BOMView) bomViewIt.nextElement();
                        if (drgViewsCopy.contains(view))
						{
                            // As in recordApplyBOMViewSplits, unmatched views take the leftover
                            // splits in order. Here the bounds are set directly and a modify note
                            // follows.
                            com.fenvovio.jgl.Pair split = (com.fenvovio.jgl.Pair)computedSplitRowsCopy.at(bomSetViewCount);
							int rowBeg = ((java.lang.Integer) (split.first)).intValue();
							int rowEnd = ((java.lang.Integer) (split.second)).intValue();
							// Only views that need new bounds are changed and get a modify note.
							view.setRowBounds(rowBeg, rowEnd);
                            getObservationContext().newModifyNote(view, view.getSheet());
							bomSetViewCount++;
						}
						// updateSource is called for every BOM view, including views that kept
						// their bounds.
						view.updateSource();
					}
					// This closes the span opened by startRecordingAndObserving.
					stopRecordingAndObserving();
				}
			}	
		}

        private void updateAllBOMCallouts(com.renvonix.BOM.IBOMTableSession bomTableSession)
        {
        	DrawingSession dsession = this;
          
            // Observation brackets the loop, so each callout's modify note is collected in one
            // span.
            getObservationContext().startObserving();

            com.fenvovio.jgl.Sequence callouts = dsession.getAllBOMCallouts();
            com.fenvovio.jgl.ForwardIterator calloutsIt = callouts.start();
            while (!calloutsIt.atEnd())
            {
                IAnnotationHolder holder = (IAnnotationHolder)calloutsIt.nextElement();
                dsession.updateBOMCallout((CalloutAnnotation)holder.getAnnotation(), bomTableSession);
                // The note is made against the holder and its owner after the callout's item
                // numbers are set.
                getObservationContext().newModifyNote(holder, holder.getOwner());
            }

            // This closes the observation span opened before the loop.
            getObservationContext().stopObserving();
        }


        /// <summary>
        /// Updates the cosmetic threads of all drawing views on all sheets.
        /// </summary>
        private void updateCosmeticThreads(bool updateExternalAxialThreads,
                     bool updateExternalAxialEndThreads,
                     bool updateExternalRadialThreads,
                     bool updateInternalAxialThreads,
                     bool updateInternalRadialThreads)
        {
            com.fenvovio.jgl.Sequence drgSheets = workspace.getOwnedDrawing().getSheets();
            com.fenvovio.jgl.ForwardIterator drgSheetsIt = drgSheets.start();
            while (!drgSheetsIt.atEnd())
            {
                // Every sheet of the drawing is walked, and not just the active one.
                DrawingSheet drgSheet = (DrawingSheet) drgSheetsIt.nextElement();
                com.fenvovio.jgl.ForwardIterator members = drgSheet.getInhabitants().start();
                while (!members.atEnd())
                {
                    SheetInhabitant view = (SheetInhabitant) members.nextElement();
                    // Only DrawingView inhabitants are updated. The five flags are passed through
                    // to each one unchanged.
                    if (view is DrawingView)
                    {
                        ((DrawingView) view).updateCosmeticThreads(updateExternalAxialThreads, updateExternalAxialEndThreads, updateExternalRadialThreads,
                                                                 updateInternalAxialThreads, updateInternalRadialThreads);
                    }
                }
            }
        }


        /// <summary>
		/// Sets the item number and the item number override of the given callout from the
		/// BOM records it refers to, using "?" when the BOM table has no item number for a record.
		/// </summary>
		private void updateBOMCallout(CalloutAnnotation callout, com.renvonix.BOM.IBOMTableSession bomTableSession)
		{
			IBOMTable bomTable = bomTableSession.getBOMTableWorkspace().getOwnedBOMTable();
            // Get the ID's just once
            com.renvonix.BOM.BOMRecordID bomID = callout.getBOMRecordID();
            com.renvonix.BOM.BOMRecordID overrideID = callout.getBOMRecordIDOverride();

            // Each ID is handled on its own: a null ID leaves the matching field as it was.
            if (bomID != null)
            {
                string item = bomTable.getItemNumberForBOMRecordID(bomID);

                callout.setItemNumber(null == item ? "?" : item);
            }

            // The override is looked up in the same BOM table as the main record ID.
            if (overrideID != null)
            {
                string item = bomTable.getItemNumberForBOMRecordID(overrideID);

                callout.setItemNumberOverride(null == item ? "?" : item);
            }
		}

        /// <summary>
        /// Update the dependent views.
        /// </summary>
        /// <param name="holder"></param>
        /// <param name="applyOffset"></param>
        private void updateDependentViews(com.renvonix.engineering.server.AnnotationHolder holder, bool applyOffset)
        {
        	DrawingSession dsession = this;
            
            DraftingComponent dc = holder.getLocalOwner();

            // Annotations whose owner is not a sheet inhabitant have no dependent views to update.
            if (dc is SheetInhabitant == false)
            	return;

            Annotation anno = holder.getAnnotation();

            // Get views that are dependent on us.
            com.fenvovio.jgl.Sequence dependentViews = ((SheetInhabitant) dc).getAllRecursiveDependentViews();

            // Update them.
            com.fenvovio.jgl.ForwardIterator en = dependentViews.start();
            while (en.hasMoreElements())
            {
                DrawingView dependentView = (DrawingView) en.nextElement();

                object viewAnnotation = dependentView.getViewDefinitionAnnotation();

                // Only a dependent view whose view-definition annotation equals this holder's
                // annotation is updated; every other view is skipped.
                if (viewAnnotation == null || (false == viewAnnotation.Equals(anno)))
                    continue;

                // The tight extents are captured before the update, so the view can be shifted
                // back later to keep its centre.
                ExtentUV originalExtents = dependentView.getTightExtents();

                // Section views are regenerated, stale topology references are dropped from their
                // drafting session, and then their block-definition extents are refreshed. Detail
                // views refresh hatch and leaders before their extents are reset. Other views only
                // reset extents.
                if (dependentView is SectionView == true)
                {
                    ((SectionView) dependentView).updateView(true, dependentView.getIsProjected());
                    dsession.getDraftingSessionForComponent(dependentView).removeOutdatedTopologyReferences(true);
                    dependentView.updateBlockDefinitionExtents();
                }
                else if (dependentView is DetailView)
                {
                    ((DetailView) dependentView).refreshHatch(); //for profile cut extents
                    ((DetailView) dependentView).updateAnnotationLeaders();
                    dependentView.setupExtents();
                }
                else
                {
                    dependentView.setupExtents();
                }

                ExtentUV newExtents = dependentView.getTightExtents();

                // The offset is the old centre minus the new centre, and it is applied only when
                // both extents are non-empty. Example: an old centre at (5,5) and a new centre at
                // (6,4) shift the view by (-1,1).
                if (applyOffset && !(originalExtents.isEmpty() || newExtents.isEmpty()))
                    dependentView.applyOffset(
                        originalExtents.getCenter().subtract(
                        newExtents.getCenter()).asVector().asPoint(), false);

                // Fix any projected views based on it.
                com.fenvovio.jgl.ForwardIterator en2 = dependentView.getAllRecursiveDependentViews().start();
                while (en2.hasMoreElements())
                {
                    Object obj = en2.nextElement();

                    if (obj is DrawingView == false)
                        continue;

                    DrawingView projectedViewOfView = (DrawingView) obj;

                    // The detail-view flag is passed according to each view's type. Detail views
                    // then also reset outdated primitives and drop stale topology references.
                    projectedViewOfView.updateDesignProjectionData(false, projectedViewOfView is DetailView, true, projectedViewOfView.getIsProjected());

                    if (projectedViewOfView is DetailView)
                    {
                        projectedViewOfView.resetOutdatedPrimitives();
                        dsession.getDraftingSessionForComponent(projectedViewOfView).removeOutdatedTopologyReferences(true);
                    }

                    getObservationContext().newModifyNote(projectedViewOfView, projectedViewOfView.getSheet());
                } // while more children

                // The view itself is noted as modified after its dependents.
                this.getObservationContext().newModifyNote(dependentView, dependentView.getSheetLocal());

                // The loop ends after the first matching dependent view, so at most one view per
                // call is updated along with its dependents.
                break;
            } // while more dependent views
        }

        private void updateDependentDetailViews(DrawingView view)
        {
            com.fenvovio.jgl.Sequence dependentViews = view.getAllRecursiveDependentViews();

            com.fenvovio.jgl.ForwardIterator en = dependentViews.start();

            while (en.hasMoreElements())
            {
                Object inhab = en.nextElement();

                // Only detail views among the recursive dependents are updated; all other
                // dependents are skipped.
                if (inhab is DetailView == false)
                    continue;

                DetailView dependentView = (DetailView)inhab;

                // Decorators, hole annotations, thread callouts and leaders are refreshed in this
                // order. No observation notes are made here.
                dependentView.updateDecoratorPrimitives(false);
                dependentView.updateHoleAnnotations(null, true, true);
                dependentView.updateExternalThreadCallouts(true);
                dependentView.updateAnnotationLeaders();
                            
            } // while more children            
        }

        private void updateBendCenters()
        {
            com.fenvovio.jgl.Sequence drgSheets = workspace.getOwnedDrawing().getSheets();
            com.fenvovio.jgl.ForwardIterator drgSheetsIt = drgSheets.start();
            while (!drgSheetsIt.atEnd())
            {
                DrawingSheet drgSheet = (DrawingSheet)drgSheetsIt.nextElement();
                com.fenvovio.jgl.ForwardIterator members = drgSheet.getInhabitants().start();
                while (!members.atEnd())
                {
                    // Every sheet is walked, and each DrawingView inhabitant refreshes its own
                    // bend centres.
                    SheetInhabitant view = (SheetInhabitant)members.nextElement();
                    if (view is DrawingView)
                    {
                        ((DrawingView)view).updateBendCenters();
                    }
                }
            }
        }


        /// <summary>
        /// Updates the BOM views if the given maximum BOM view row is not the last row of the BOM table.
        /// </summary>
        /// <param name="maxBOMViewRow"></param>
        private void updateBOMViewsIfNeeded(int maxBOMViewRow)
        {
        	DrawingSession dsession = this;
           
            Drawing drawing = workspace.getOwnedDrawingLocal();
            // Without BOM views there is nothing to resize. The BOM table is looked up only when
            // views exist.
            if (!getBOMViews().isEmpty())
            {
                IBOMTable bomTable = getBOMTableForVersion(drawing.getBomTableVersion(), false);//see if we can get it without a beginChanges
                if (bomTable != null)
                {
                    // The last record index is the record count minus one. With 12 records the
                    // views are updated unless maxBOMViewRow is 11; any other value calls
                    // updateAllBOMViews with appendNewRows false.
                    com.fenvovio.jgl.Sequence bomRecords = bomTable.getRecords(true);

                    // Is the current set of BOMViews able to include the max Row mentioned in the recalc request?
                    if (maxBOMViewRow != bomRecords.size() - 1)
                    {
                        dsession.updateAllBOMViews(getBOMTableSession(false),
                                            false);
                    }
                }
            }
        }

        private void updateCenterMarksAndLines()
        {
            com.fenvovio.jgl.Sequence drgSheets = workspace.getOwnedDrawing().getSheets();
            com.fenvovio.jgl.ForwardIterator drgSheetsIt = drgSheets.start();
            while (!drgSheetsIt.atEnd())
            {
                DrawingSheet drgSheet = (DrawingSheet)drgSheetsIt.nextElement();
                com.fenvovio.jgl.ForwardIterator members = drgSheet.getInhabitants().start();
                while (!members.atEnd())
                {
                    SheetInhabitant view = (SheetInhabitant)members.nextElement();
                    // As with bend centres, each DrawingView on every sheet updates its own centre
                    // marks and lines.
                    if (view is DrawingView)
                    {
                        ((DrawingView)view).updateCenterMarksAndLines();
                    }
                }
            }
        }

        /// <summary>
        /// updates all datum annotations
        /// </summary>
        /// <remarks>
        /// Goes through every sheet of the Drawing and the inhabitants of each sheet and
        /// updates the properties of all their datum annotations.
        /// </remarks>
        /// <param name="oldDefaultDatumStyle"></param> 
        private void updateDatumAnnotations(int oldDefaultDatumStyle)
        {
            DrawingSession dsession = this;
            Drawing pDrawing = workspace.getOwnedDrawingLocal();

            com.fenvovio.jgl.Sequence drgSheets = pDrawing.getSheets();
            com.fenvovio.jgl.ForwardIterator drgSheetsIt = drgSheets.start();
            while (!drgSheetsIt.atEnd())
            {
                DrawingSheet drgSheet = (DrawingSheet) drgSheetsIt.nextElement();

                // Annotations held by the sheet itself are handled first.
                com.fenvovio.jgl.ForwardIterator sheetIt = drgSheet.getAnnotationHolders().start();
                while (!sheetIt.atEnd())
                {
                    Annotation annotation = ((com.renvonix.engineering.server.AnnotationHolder) sheetIt.nextElement()).getAnnotation();
                    if (annotation is DatumAnnotation)
                        dsession.UpdateDatumAnnotationProperties((DatumAnnotation) annotation);
                }
                // Next come the annotations held by each inhabitant of the sheet.
                com.fenvovio.jgl.ForwardIterator viewIt = drgSheet.getInhabitants().start();
                while (!viewIt.atEnd())
                {
                    SheetInhabitant inhabitant = (SheetInhabitant) viewIt.nextElement();

                    com.fenvovio.jgl.ForwardIterator viewsIt = inhabitant.getAnnotationHolders().start();
                    while (!viewsIt.atEnd())
                    {
                        Annotation annotation = ((com.renvonix.engineering.server.AnnotationHolder) (viewsIt.nextElement())).getAnnotation();
                        // Only datum annotations are updated; other annotation types are ignored.
                        if (annotation is DatumAnnotation)
                            dsession.UpdateDatumAnnotationProperties((DatumAnnotation) annotation);
                    }
                }
            }
        }
    }
}
