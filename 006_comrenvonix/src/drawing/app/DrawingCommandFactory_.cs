/*
 * Builds the drawing editor's menu commands and carries out hide, show and section-toggle actions
 * on the current selection. Most public members are one-line factories: each call makes a new
 * command object bound to the given DrawingBrowser. The selection helpers work as one pipeline.
 * getViewMembersMap groups the selected objects by drawing view and uses populateObjectArrayMap to
 * build each view's member list. setViewMembersMapVisibility or the section loop in
 * implementUncutSelection then applies that map to the session, inside one
 * startRecordingAndObserving / stopRecordingAndObserving bracket. The remaining static helpers
 * turn tagged-field definitions, entity layers or a projected object into lists or a
 * ProjectedTopologyInfo that command code consumes.
 */
using System;

namespace com.renvonix.drawing.app
{
	public partial class DrawingCommandFactory
	{
		/// <summary>
		/// Every factory below follows the same shape: a fresh command instance is made on each
		/// call and bound to the browser passed in, so two calls never share command state. Most
		/// return the MenuCommand base type; a few return their concrete nested type so callers can
		/// reach its extra members.
		/// </summary>
		public static com.renvonix.ui.MenuCommand newActivateSheet(com.renvonix.drawing.app.DrawingBrowser drawingBrowserIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new ActivateSheetCommand(drawingBrowserIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newBreakAlignment(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new BreakAlignmentCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newBOMEditTable(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new BOMEditTableCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newBOMInsertCallout(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new BOMInsertCalloutCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newBOMInsertView(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new BOMInsertViewCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newBOMRelate(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new BOMRelateCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newBOMSplit(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new BOMSplitCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newBOMUnrelate(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new BOMUnrelateCommand(editorIn);
			return (command);
		}
		/// <summary>
		/// Returns the concrete ModifyHatchCommand type rather than MenuCommand, so callers can use
		/// members of that nested class without a cast.
		/// </summary>
		public static com.renvonix.drawing.app.DrawingCommandFactory.ModifyHatchCommand newChangeCrossHatch(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.drawing.app.DrawingCommandFactory.ModifyHatchCommand command;
			command = new com.renvonix.drawing.app.DrawingCommandFactory.ModifyHatchCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newClearCellContents(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new ClearCellContentsCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newCreateDependentViews(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new CreateDependentViewsCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newCustomToolbars(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new CustomToolbarsCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newSelectToolbars(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new SelectToolbarsCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newDelete(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new DeleteCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newEditDesign(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new EditDesignCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newEditDimension(com.renvonix.drawing.app.DrawingBrowser browser)
		{
			com.renvonix.ui.MenuCommand command;
			command = new EditDimensionCommand(browser);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newEditDrawingTable(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new EditDrawingTableCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newEditEquation(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new EditEquationCommand(editorIn);
			return (command);
		}
		/// <summary>
		/// Builds a ModifySheetCommand through its (browser, bool) constructor with true.
		/// newModifySheet further down uses the (browser, owner) constructor instead, so the two
		/// factories produce differently configured commands of the same class.
		/// </summary>
		public static com.renvonix.drawing.app.DrawingCommandFactory.ModifySheetCommand newEditSheetProperties(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.drawing.app.DrawingCommandFactory.ModifySheetCommand command;
			command = new com.renvonix.drawing.app.DrawingCommandFactory.ModifySheetCommand(editorIn, true);
			return (command);
		}
		/// <summary>
		/// Treats targetMap as a multimap from key to a Sequence of distinct values. On the first
		/// value for a key it creates a new jgl Array holding just that value and stores it. Later
		/// values are appended only when the contains check does not find them already. Example:
		/// adding (viewA, m1), (viewA, m1), (viewA, m2) leaves viewA mapped to [m1, m2]. Each add
		/// scans the existing list, so cost grows with the list's length. Any existing value stored
		/// under the key must be a Sequence or the cast fails.
		/// </summary>
		public static void populateObjectArrayMap(com.fenvovio.jgl.HashMap targetMap,System.Object key,System.Object value)
		{
			com.fenvovio.jgl.Sequence targetArray;
			targetArray = (com.fenvovio.jgl.Sequence)targetMap.get(key);
			if (targetArray == null)
			{
				targetArray = new com.fenvovio.jgl.Array();
				targetArray.add(value);
				targetMap.add(key, targetArray);
			}
			else
			{
				if (!targetArray.contains(value))
				{
					targetArray.add(value);
				}
			}
		}
		/// <summary>
		/// Turns a selection into a map from drawing view (or sheet inhabitant) to the design
		/// members picked in it, ready for setViewMembersMapVisibility or the section loop in
		/// implementUncutSelection. An empty selection yields an empty map, which callers test to
		/// skip the session work entirely.
		/// </summary>
		public static com.fenvovio.jgl.HashMap getViewMembersMap(com.fenvovio.jgl.Sequence targetItems)
		{
			com.fenvovio.jgl.HashMap returnMap;
			returnMap = new com.fenvovio.jgl.HashMap();
			{
				com.fenvovio.jgl.ForwardIterator iteraTargetItems;
				iteraTargetItems = targetItems.start();
				while (iteraTargetItems.hasMoreElements())
				{
					System.Object projectedObject;
					projectedObject = iteraTargetItems.nextElement();
					{
						// The branches are tested in order and only the first match applies, so an
						// object that matches one of the projected or instance types is never
						// handled by the final ISheetInhabitant branch. Objects matching none of
						// the branches are silently dropped.
						if (projectedObject is com.renvonix.drawing.IProjectedSegment)
						{
							com.renvonix.drawing.IProjectedSegment ps;
							ps = (com.renvonix.drawing.IProjectedSegment)projectedObject;
							com.renvonix.design.IDesignMember dm;
							{
								com.renvonix.design.IDesignAssembly assembly;
								// The cast requires the view's design to be an IDesignAssembly;
								// the member is then looked up by the segment's GUID.
								assembly = (com.renvonix.design.IDesignAssembly)ps.getDrawingView().getDesign();
								dm = assembly.getMemberByGuid(ps.getMemberGuid(), true);
							}
							// A null lookup drops the segment, so a view whose selected segments
							// all fail lookup gets no entry at all.
							if (dm != null)
							{
								populateObjectArrayMap(returnMap, ps.getDrawingView(), dm);
							}
						}
						else if (projectedObject is com.renvonix.drawing.IProjectedFHLSilhouetteEdge)
						{
							// For this edge type the member is read directly from the object
							// instead of being looked up by GUID.
							com.renvonix.drawing.IProjectedFHLSilhouetteEdge pfhl;
							pfhl = (com.renvonix.drawing.IProjectedFHLSilhouetteEdge)projectedObject;
							com.renvonix.design.IDesignMember dm;
							dm = pfhl.getMember();
							if (dm != null)
							{
								populateObjectArrayMap(returnMap, pfhl.getDrawingView(), dm);
							}
						}
						else if (projectedObject is com.renvonix.drawing.client.ViewEdgeInstance)
						{
							com.renvonix.drawing.client.ViewEdgeInstance vei;
							vei = (com.renvonix.drawing.client.ViewEdgeInstance)projectedObject;
							com.renvonix.design.IDesignMember dm;
							// Here the view key comes from the part, not from the edge itself, so
							// edges of one part always group under that part's view.
							dm = vei.getPart().getMember();
							if (dm != null)
							{
								populateObjectArrayMap(returnMap, vei.getPart().getView(), dm);
							}
						}
						else if (projectedObject is com.renvonix.drawing.client.ViewDesignInstance)
						{
							// A selected design instance stands for all of its sub-parts.
							// collectAllSubParts fills partArray, and each collected element must
							// be a ViewPartInstance for the cast below. Every part with a member
							// adds that member under the part's own view.
							com.fenvovio.jgl.Array partArray;
							partArray = new com.fenvovio.jgl.Array();
							((com.renvonix.drawing.client.ViewDesignInstance)projectedObject).collectAllSubParts(partArray);
							{
								com.fenvovio.jgl.ForwardIterator iterapartArray;
								iterapartArray = partArray.start();
								while (iterapartArray.hasMoreElements())
								{
									com.renvonix.drawing.client.ViewPartInstance vpi;
									vpi = (com.renvonix.drawing.client.ViewPartInstance)iterapartArray.nextElement();
									{
										com.renvonix.design.IDesignMember dm;
										dm = vpi.getMember();
										if (dm != null)
										{
											populateObjectArrayMap(returnMap, vpi.getView(), dm);
										}
									}
								}
							}
						}
						else if (projectedObject is com.renvonix.drawing.ISheetInhabitant)
						{
							// A plain sheet inhabitant maps to an empty Array.
							// setViewMembersMapVisibility reads that empty list as "act on the
							// inhabitant itself" rather than on members inside it.
							returnMap.add(projectedObject, new com.fenvovio.jgl.Array());
						}
					}
				}
			}
			return (returnMap);
		}
		/// <summary>
		/// Applies one visibility flag to every entry of a map built by getViewMembersMap. Each key
		/// must implement ISheetInhabitant or the cast fails. Callers wrap this in the session's
		/// recording bracket, so every change in one call is recorded together.
		/// </summary>
		public static void setViewMembersMapVisibility(com.fenvovio.jgl.HashMap viewMembersMap,com.renvonix.drawing.IDrawingSession session,bool visibility)
		{
			{
				com.fenvovio.jgl.ForwardIterator iteraviewMembersMap;
				iteraviewMembersMap = viewMembersMap.start();
				while (iteraviewMembersMap.hasMoreElements())
				{
					com.fenvovio.jgl.Pair curEntry;
					curEntry = (com.fenvovio.jgl.Pair)iteraviewMembersMap.nextElement();
					{
						bool isSetMemberVisibility;
						com.renvonix.drawing.ISheetInhabitant inhabitant;
						inhabitant = (com.renvonix.drawing.ISheetInhabitant)curEntry.first;
						// Member-level visibility is only possible when the key is a drawing view;
						// any other inhabitant is always switched as a whole.
						isSetMemberVisibility = inhabitant is com.renvonix.drawing.IDrawingView;
						if (inhabitant != null)
						{
							com.fenvovio.jgl.Sequence memberList;
							memberList = (com.fenvovio.jgl.Sequence)curEntry.second;
							// A drawing view with a non-empty list hides or shows just those
							// members. A drawing view with an empty list, such as one selected
							// directly, falls through to the branches below and is switched as a
							// whole. Example: selecting one segment in view A hides only that
							// member, but selecting view A itself hides the view.
							if (isSetMemberVisibility && memberList != null && !memberList.isEmpty())
							{
								session.setMembersVisibility(memberList, (com.renvonix.drawing.IDrawingView)inhabitant, visibility);
							}
							else if (inhabitant is com.renvonix.drawing.IBOMView)
							{
								// BOM views have their own session call and are checked before the
								// generic inhabitant case, which they would otherwise fall into.
								session.setBOMViewVisibility(((com.renvonix.drawing.IBOMView)inhabitant), visibility);
							}
							else
							{
								session.setSheetInhabitantVisible(inhabitant, visibility);
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Changes whether the selected members take part in sectioning of section views, using the
		/// same view-to-members grouping as hiding. The selection is read before clearSelection
		/// runs, so the work uses what the user had picked, and afterwards nothing stays selected.
		/// </summary>
		public static void implementUncutSelection(com.renvonix.drawing.app.DrawingBrowser editorIn,bool newVisibility)
		{
			com.renvonix.drawing.client.DrawingContext drawingContext;
			drawingContext = editorIn.getContext();
			com.fenvovio.jgl.Sequence selectedItems;
			selectedItems = drawingContext.getCurrentSelectedElements();
			drawingContext.clearSelection();
			com.fenvovio.jgl.HashMap viewMembersMap;
			viewMembersMap = getViewMembersMap(selectedItems);
			// With an empty map no recording bracket is opened, so nothing is recorded for a
			// selection that names no members.
			if (!viewMembersMap.isEmpty())
			{
				com.renvonix.drawing.IDrawingSession session;
				session = drawingContext.getSession();
				// Every setMembersCanSection call between start and stop is captured as one
				// recorded change.
				session.startRecordingAndObserving();
				{
					com.fenvovio.jgl.ForwardIterator iteraviewMembersMap;
					iteraviewMembersMap = viewMembersMap.start();
					while (iteraviewMembersMap.hasMoreElements())
					{
						com.fenvovio.jgl.Pair curEntry;
						curEntry = (com.fenvovio.jgl.Pair)iteraviewMembersMap.nextElement();
						System.Object key;
						{
							key = curEntry.first;
							// Only section-view keys are acted on. Entries for other drawing
							// views, and the empty-list entries for plain inhabitants, are skipped
							// here.
							if (key is com.renvonix.drawing.ISectionView)
							{
								com.renvonix.drawing.ISectionView view;
								view = (com.renvonix.drawing.ISectionView)key;
								com.fenvovio.jgl.Sequence memberItems;
								memberItems = (com.fenvovio.jgl.Sequence)curEntry.second;
								// An empty member list would mean the whole view; this command
								// does not act on whole views, so such entries are skipped.
								if (memberItems != null && !memberItems.isEmpty())
								{
									session.setMembersCanSection(memberItems, view, newVisibility);
								}
							}
						}
					}
				}
				session.stopRecordingAndObserving();
			}
		}
		/// <summary>
		/// Hides or shows the current selection. It reads the selection, clears it, groups it with
		/// getViewMembersMap and applies newVisibility through setViewMembersMapVisibility. The
		/// calls run in this order so the grouping is built from what was selected before clearing.
		/// </summary>
		public static void implementHideSelection(com.renvonix.drawing.app.DrawingBrowser editorIn,bool newVisibility)
		{
			com.renvonix.drawing.client.DrawingContext drawingContext;
			drawingContext = editorIn.getContext();
			com.fenvovio.jgl.Sequence selectedItems;
			selectedItems = drawingContext.getCurrentSelectedElements();
			drawingContext.clearSelection();
			com.fenvovio.jgl.HashMap viewMembersMap;
			viewMembersMap = getViewMembersMap(selectedItems);
			// With an empty map the session is untouched and no recording bracket is opened.
			if (!viewMembersMap.isEmpty())
			{
				com.renvonix.drawing.IDrawingSession session;
				session = drawingContext.getSession();
				session.startRecordingAndObserving();
				// All visibility changes fall inside one recording bracket, so the whole hide or
				// show is recorded as a single change.
				setViewMembersMapVisibility(viewMembersMap, session, newVisibility);
				session.stopRecordingAndObserving();
			}
		}
		/// <summary>
		/// Unlike the other factories this one has no "new" prefix, but like them it returns a
		/// fresh HideSelectionCommand on each call.
		/// </summary>
		public static com.renvonix.ui.MenuCommand hideSelection(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new HideSelectionCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newInsertColumnLeft(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new InsertColumnLeftCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newInsertColumnRight(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new InsertColumnRightCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newInsertCenterForEntity(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new InsertCenterForEntityCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newRemoveCenterForEntity(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new RemoveCenterForEntityCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newInsertCentersForView(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new InsertCentersForViewCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newInsertCosmeticThreadForEntity(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new InsertCosmeticThreadForEntityCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newRemoveCosmeticThreadForEntity(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new RemoveCosmeticThreadForEntityCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newInsertCosmeticThreadsForView(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new InsertCosmeticThreadsForViewCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newInsertHoleAnnotationForEntity(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new InsertHoleAnnotationForEntityCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newRemoveHoleAnnotationForEntity(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new RemoveHoleAnnotationForEntityCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newInsertHoleAnnotationsForView(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new InsertHoleAnnotationsForViewCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newInsertExternalThreadCalloutForBoss(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new InsertExternalThreadCalloutForBossCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newRemoveExternalThreadCalloutForBoss(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new RemoveExternalThreadCalloutForBossCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newInsertExternalThreadCalloutsForView(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new InsertExternalThreadCalloutsForViewCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newInsertGeneralTable(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new InsertGeneralTableCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newInsertImageCommand(com.renvonix.drawing.app.DrawingBrowser editor)
		{
			com.renvonix.ui.MenuCommand command;
			command = new InsertImageCommand(editor);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newInsertRedlineEllipse(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new InsertRedlineEllipseCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newInsertRedlineFreehand(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new InsertRedlineFreehandCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newInsertRedlineNote(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new InsertRedlineNoteCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newInsertRedlineRectangle(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new InsertRedlineRectangleCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newInsertRowAbove(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new InsertRowAboveCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newInsertRowBelow(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new InsertRowBelowCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newEditLayers(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new EditLayersCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newEditDimensionStyles(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new EditDimensionStylesCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newMergeTableCells(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new MergeTableCellsCommand(editorIn);
			return (command);
		}
		public static com.renvonix.drawing.app.DrawingCommandFactory.ModifySheetCommand newModifySheet(com.renvonix.drawing.app.DrawingBrowser editorIn, com.renvonix.ui.StandardBrowser owner)
		{
			com.renvonix.drawing.app.DrawingCommandFactory.ModifySheetCommand command;
			command = new DrawingCommandFactory.ModifySheetCommand(editorIn, owner);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newMoveToSheet(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new MoveToSheetCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newNewSheet(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new NewSheetCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newOpenDrawing(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new OpenDrawingCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newPrintDrawing(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new PrintDrawingCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newPrintPreview(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new PrintPreviewCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newRedlineColor(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new RedlineColorCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newRedlineWidth(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new RedlineWidthCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newRefineProjectedEdge(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new RefineProjectedEdgeCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newRefreshDrawingCanvas(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new RefreshDrawingCanvasCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newRemoveDrawingTable(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new RemoveDrawingTableCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newRemoveRowsColumns(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new RemoveRowsColumnsCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newRename(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new RenameCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newReorderSheets(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new ReorderSheetsCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newReprojectDesignDimensions(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new ReprojectDesignDimensionsCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newProjectDraftView(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new ProjectDraftViewCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newProjectSheetDraftViews(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new ProjectSheetDraftViewsCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newReprojectOutdatedViews(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new ReprojectOutdatedViewsCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newManageDesignProperties(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new ManageDesignPropertiesCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newScale(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new ScaleCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newSetColumnWidth(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new SetColumnWidthCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newSetRowHeight(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new SetRowHeightCommand(editorIn);
			return (command);
		}
		/// <summary>
		/// The int filter is passed unchanged to the command; this factory places no limit on its
		/// range. The topology and toggle filter factories below do the same.
		/// </summary>
		public static com.renvonix.ui.MenuCommand newSetSelectionFilter(com.renvonix.drawing.app.DrawingBrowser editorIn,int filter)
		{
			com.renvonix.ui.MenuCommand command;
			command = new SetSelectionFilterCommand(editorIn, filter);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newSetTopologySelectionFilter(com.renvonix.drawing.app.DrawingBrowser editorIn,int filter)
		{
			com.renvonix.ui.MenuCommand command;
			command = new SetTopologySelectionFilterCommand(editorIn, filter);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newShowExplodedViewAuxData(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new ShowExplodedViewAuxDataCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newShowHiddenLines(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new ShowHiddenLinesCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newShowTangentEdges(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new ShowTangentEdgesCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newShowProperties(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			// The browser is passed twice, once as the command's editor and once as its last
			// argument, with the TaggedFieldDefinitionPlugin type wrapped as a java.lang.Class for
			// the command's use.
			command = new ShowPropertiesCommand(editorIn, java.lang.Class.FromType(typeof(com.renvonix.engineering.app.TaggedFieldDefinitionPlugin)), editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newShowViewDesignInExplorer(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new ShowViewDesignInExplorerCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newSnapToGrid(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new SnapToGridCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newToggleGrid(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new ToggleGridCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newToggleSelectionFilter(com.renvonix.drawing.app.DrawingBrowser editorIn,int filter)
		{
			com.renvonix.ui.MenuCommand command;
			command = new ToggleSelectionFilterCommand(editorIn, filter);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newToggleViewDesignSection(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new ToggleViewDesignSectionCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newToggleViewDesignProjection(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new ToggleViewDesignProjectionCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newUnmergeTableCells(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new UnmergeTableCellsCommand(editorIn);
			return (command);
		}
		public static com.renvonix.ui.MenuCommand newUsePerspective(com.renvonix.drawing.app.DrawingBrowser editorIn)
		{
			com.renvonix.ui.MenuCommand command;
			command = new UsePerspectiveCommand(editorIn);
			return (command);
		}
		/// <summary>
		/// Makes one TaggedFieldInstance for each preset definition, copying its tag and default
		/// value. Definitions that are not presets are skipped, so the result can be shorter than
		/// the input, and an empty input gives an empty list. Each element must be an
		/// ITaggedFieldDefinition or the cast fails.
		/// </summary>
		static com.fenvovio.jgl.Sequence getLabels(com.fenvovio.jgl.Sequence taggedFieldDefinitions)
		{
			com.fenvovio.jgl.Array returnList;
			returnList = new com.fenvovio.jgl.Array();
			{
				com.fenvovio.jgl.ForwardIterator iteratagged;
				iteratagged = taggedFieldDefinitions.start();
				// This loop uses the atEnd/get/advance iterator style. advance must run on every
				// pass, including for skipped definitions, or the loop would never end.
				while (!iteratagged.atEnd())
				{
					com.renvonix.engineering.ITaggedFieldDefinition taggedFieldDef;
					taggedFieldDef = (com.renvonix.engineering.ITaggedFieldDefinition)iteratagged.get();
					{
						if (taggedFieldDef.isPreset())
						{
							com.renvonix.engineering.TaggedFieldInstance tagInstance;
							tagInstance = new com.renvonix.engineering.TaggedFieldInstance();
							tagInstance.setTag(taggedFieldDef.getTag());
							tagInstance.setValue(taggedFieldDef.getDefaultValue());
							returnList.add(tagInstance);
						}
					}
					iteratagged.advance();
				}
			}
			return (returnList);
		}
		/// <summary>
		/// Returns the layer names in the same order as the input, so position i matches position i
		/// of getEntityLayersIDs for the same sequence. Every element must be an EntityLayer or the
		/// cast fails.
		/// </summary>
		static com.fenvovio.jgl.Sequence getEntityLayersNames(com.fenvovio.jgl.Sequence entityLayers)
		{
			com.fenvovio.jgl.Sequence returnList;
			returnList = new com.fenvovio.jgl.Array();
			{
				java.util.Enumeration iterator;
				iterator = entityLayers.elements();
				while (iterator.hasMoreElements())
				{
					com.renvonix.engineering.EntityLayer layer;
					layer = (com.renvonix.engineering.EntityLayer)iterator.nextElement();
					returnList.add(layer.getName());
				}
			}
			return (returnList);
		}
		/// <summary>
		/// Builds a list parallel to getEntityLayersNames. Each int id is boxed into a
		/// java.lang.Integer because the jgl Array holds objects.
		/// </summary>
		static com.fenvovio.jgl.Sequence getEntityLayersIDs(com.fenvovio.jgl.Sequence entityLayers)
		{
			com.fenvovio.jgl.Sequence returnList;
			returnList = new com.fenvovio.jgl.Array();
			{
				java.util.Enumeration iterator;
				iterator = entityLayers.elements();
				while (iterator.hasMoreElements())
				{
					com.renvonix.engineering.EntityLayer layer;
					layer = (com.renvonix.engineering.EntityLayer)iterator.nextElement();
					returnList.add(new java.lang.Integer(layer.getId()));
				}
			}
			return (returnList);
		}
		/// <summary>
		/// Convenience overload that never loads bodies; it passes false for loadBodiesForView.
		/// </summary>
		static com.renvonix.drawing.app.DrawingCommandFactory.ProjectedTopologyInfo newProjectedTopologyInfoInstance(com.renvonix.drawing.app.DrawingBrowser editorIn,System.Object sourceObject)
		{
			com.renvonix.drawing.app.DrawingCommandFactory.ProjectedTopologyInfo returnBean;
			returnBean = newProjectedTopologyInfoInstance(editorIn, sourceObject, false);
			return (returnBean);
		}
		/// <summary>
		/// Gathers what is known about a selected projected object into a ProjectedTopologyInfo
		/// made of edge, face, member GUID, drawing view and source object. Three source kinds are
		/// recognized; anything else returns null, so callers must check for null before use.
		/// </summary>
		static com.renvonix.drawing.app.DrawingCommandFactory.ProjectedTopologyInfo newProjectedTopologyInfoInstance(com.renvonix.drawing.app.DrawingBrowser editorIn,System.Object sourceObject,bool loadBodiesForView)
		{
			com.renvonix.drawing.app.DrawingCommandFactory.ProjectedTopologyInfo returnBean;
			if (sourceObject is com.renvonix.drawing.IProjectedSegment)
			{
				com.renvonix.drawing.IProjectedSegment ps;
				ps = (com.renvonix.drawing.IProjectedSegment)sourceObject;
				com.renvonix.drawing.IProjectedEdge projectedEdge;
				projectedEdge = ps.getProjectedEdge();
				com.renvonix.ui.StandardBrowser browser;
				browser = editorIn.getStandardBrowser();
				com.renvonix.utils.IBusyBodyContextObject bbco;
				bbco = browser.getBusyBodyContextObject();
				// Optionally loads the bodies for this view and member before building the info. A
				// wait cursor and a one-step busy indicator stay up during the load.
				if (loadBodiesForView)
				{
					com.ms.wfc.ui.Cursor oldCursor;
					oldCursor = browser.getCursor();
                    browser.setCursor(com.ms.wfc.ui.Cursor.WAIT);
					// The busy indicator is started with 1 unit, consumed once after the load and
					// then stopped, so the progress covers exactly the single load call.
					com.renvonix.utils.BusyBodyManager.start(bbco, 1);
					com.renvonix.utils.BusyBodyManager.setProgressText(bbco, com.renvonix.executive.locale.LString.getLocalizedString("LOADING_BODIES"));
					bool loadedBodies;
					loadedBodies = editorIn.getContext().getSession().loadBodiesForView(projectedEdge.getDrawingView(), projectedEdge.getMemberGuid(), true, false);
					com.renvonix.utils.BusyBodyManager.consume(bbco);
					com.renvonix.utils.BusyBodyManager.stop(bbco);
                    // The cursor saved before the load is restored here, after the busy indicator
                    // stops.
                    browser.setCursor(oldCursor);
				}
				// For a segment, edge, face, GUID and view all come from its projected edge, while
				// the segment itself is kept as the source object.
				returnBean = new com.renvonix.drawing.app.DrawingCommandFactory.ProjectedTopologyInfo(projectedEdge.getEdge(), projectedEdge.getFace(), projectedEdge.getMemberGuid(), projectedEdge.getDrawingView(), ps);
			}
			else if (sourceObject is com.renvonix.drawing.IProjectedFHLSilhouetteEdge)
			{
				com.renvonix.drawing.IProjectedFHLSilhouetteEdge pfhl;
				pfhl = (com.renvonix.drawing.IProjectedFHLSilhouetteEdge)sourceObject;
				// A silhouette edge has no model edge, so that slot is null and the silhouette
				// face is supplied instead.
				returnBean = new com.renvonix.drawing.app.DrawingCommandFactory.ProjectedTopologyInfo(null, pfhl.getSilhouetteFace(), pfhl.getMemberGuid(), pfhl.getDrawingView(), pfhl);
			}
			else if (sourceObject is com.renvonix.drawing.client.ViewEdgeInstance)
			{
				com.renvonix.drawing.client.ViewEdgeInstance vei;
				vei = (com.renvonix.drawing.client.ViewEdgeInstance)sourceObject;
				com.renvonix.drawing.IDrawingView homeView;
				// The view comes from the instance's owner rather than its part, which differs
				// from getViewMembersMap's grouping by part view.
				homeView = vei.getOwner().getView();
				com.renvonix.design.IDesignMember curMember;
				curMember = vei.getPart().getMember();
				// Face is null for this kind. The GUID is null when the part has no member, and
				// the model edge itself, not the instance, is stored as the source object.
				returnBean = new com.renvonix.drawing.app.DrawingCommandFactory.ProjectedTopologyInfo(vei.getEdge(), null, (curMember != null) ? curMember.getGuid() : null, homeView, vei.getEdge());
			}
			else
			{
				returnBean = null;
			}
			return (returnBean);
		}
		/// <summary>
		/// Carries no state of its own; the members above are static.
		/// </summary>
		public DrawingCommandFactory()
		{
		}
		public partial class ModifyHatchCommand : com.renvonix.ui.MenuCommand
		{
			/// <summary>
			/// Browser the hatch command was created for; set once by the constructor.
			/// </summary>
			private com.renvonix.drawing.app.DrawingBrowser browser;
			/// <summary>
			/// Not set by the constructor, so it starts as false.
			/// </summary>
			private bool hasModified;
			public ModifyHatchCommand(com.renvonix.drawing.app.DrawingBrowser browser)
			{
				this.browser = browser;
			}
		}
	}
}
