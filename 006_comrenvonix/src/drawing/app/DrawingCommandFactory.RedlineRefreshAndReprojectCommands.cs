/*
 * Defines the drawing browser's menu commands for redline color and width, projected-edge
 * refinement, canvas refresh, table editing, renaming, sheet reordering, view projection and
 * reprojection, design properties, scaling and table row and column sizing. The commands hold the
 * DrawingBrowser they were built with and reach the selection, session and drawing through its
 * context. Their isAvailable or isRequired methods inspect the current selection or drawing, and
 * execute opens any dialog and then passes the change to the session. RemoveRowsColumnsCommand and
 * ProjectSheetDraftViewsCommand fill lists during those checks, and execute later consumes those
 * lists. RemoveRowsColumnsCommand and SetColumnWidthCommand fix their DrawingTableListener when
 * they are constructed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using com.renvonix;
using com.renvonix.app;
using com.renvonix.design;
using com.renvonix.drawing.client;
using com.renvonix.repository;
using com.renvonix.utils;
using com.renvonix.ui;
using com.renvonix.geometry;

using com.fenvovio.jgl;

using com.renvonix.engineering;
using com.renvonix.engineering.app;
using com.renvonix.engineering.client;
using com.renvonix.executive.locale;

namespace com.renvonix.drawing.app
{
	public partial class DrawingCommandFactory
	{
        /// <summary>
        /// Represents the command to select the redline color from a color picker dialog
        /// </summary>
        public partial class RedlineColorCommand : com.renvonix.ui.MenuCommand
        {
            /// <summary>
            /// Opens a solid-color picker preset to the mediator's current redline color. The
            /// picked color and the dialog's custom colors are stored only when the dialog returns
            /// OK, so cancelling leaves both the redline color and the saved custom colors
            /// unchanged.
            /// </summary>
            public override void execute()
            {
                RedlineMediator redlineMediator = browser.getContext().getRedlineMediator();

                //creates a color dialog
                com.ms.wfc.ui.ColorDialog cDialog = new com.ms.wfc.ui.ColorDialog();
                cDialog.setAllowFullOpen(true);
                cDialog.setSolidColorOnly(true);
                cDialog.setColor(this.getColor(redlineMediator.getColor()));

                //sets the custom colors from registry
                ColorDialogHelper.setCustomColors(cDialog);
                int dialogResult = cDialog.showDialog();

                if (dialogResult == com.ms.wfc.ui.DialogResult.OK)
                {
                    com.ms.wfc.ui.Color aColor = cDialog.getColor();
                    // getColorRef converts the dialog's color back into the form the mediator is
                    // given, and the custom colors are saved only on this OK path.
                    redlineMediator.setColor(this.getColorRef(aColor));
                    ColorDialogHelper.saveCustomColors(cDialog);
                }
            }

            public RedlineColorCommand(DrawingBrowser u_browser)
            {
                browser = u_browser;
            }
        }

        /// <summary>
        /// Represents the command to display the line width page
        /// </summary>
        public class RedlineWidthCommand : com.renvonix.ui.MenuCommand
        {
            public readonly DrawingBrowser browser;

            public RedlineWidthCommand (DrawingBrowser u_browser)
		    {
                this.browser = u_browser;
		    }

            /// <summary>
            /// Opens the line-width page and gives it both the browser and the current redline
            /// mediator; execute does nothing further after the page returns.
            /// </summary>
            public override void execute()
            {
                RedlineMediator redlineMediator = browser.getContext().getRedlineMediator();

                RedlineWidthPage width = new RedlineWidthPage(browser, redlineMediator);
                width.showPageModel();
            }
        }

        /// <summary>
        /// Represents the command to refine the selected projected edges
        /// </summary>
        public class RefineProjectedEdgeCommand : com.renvonix.ui.MenuCommand
        {
            public readonly DrawingBrowser browser;
            public RefineProjectedEdgeCommand(DrawingBrowser u_browser)
            {
                browser = u_browser;
            }

            /// <summary>
            /// Hands an enumeration of every selected element to the session, not only the
            /// projected segments that made isAvailable true, so the session receives the whole
            /// selection unfiltered.
            /// </summary>
            public override void execute()
            {
                EngineeringContext context = browser.getContext();
                java.util.Enumeration enumeration = context.getCurrentSelectedElements().elements();
                browser.getContext().getSession().newRefineProjectedEdge(enumeration);
            }

            /// <summary>
            /// Returns true as soon as one selected element qualifies. That element must be a
            /// projected segment whose figure is circular, elliptical or a B-spline curve, and
            /// whose projected figure has a segment count other than 36. An empty selection, or one
            /// with only other figures, returns false.
            /// </summary>
            public override bool isAvailable()
            {
                EngineeringContext context = browser.getContext();
                java.util.Enumeration enumeration = context.getCurrentSelectedElements().elements();
                Object selObj;
                while (enumeration.hasMoreElements())
                {
                    selObj = enumeration.nextElement();
                    if (selObj is IProjectedSegment)
                    {
                        IProjectedSegment projSegment = (IProjectedSegment)selObj;
                        int iSegment = projSegment.getProjectedFigure().getSegmentCount();
                        object dxObject = projSegment.getFigure();
                        // For example, a selected circular edge projected with 24 segments enables
                        // the command, while the same edge at 36 segments does not.
                        if ((dxObject is CircularFigureUV || dxObject is EllipticalFigureUV || dxObject is BSplineCurveUV)
                             && iSegment != 36)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Represents the command to refresh the drawing canvas
        /// </summary>
        public class RefreshDrawingCanvasCommand : com.renvonix.ui.MenuCommand
        {
            public readonly DrawingBrowser browser;
            public RefreshDrawingCanvasCommand(DrawingBrowser u_browser)
            {
                browser = u_browser;
            }

            /// <summary>
            /// Requests a canvas refresh from the session without checking the selection or the
            /// drawing first.
            /// </summary>
            public override void execute()
            {
                IDrawingSessionReplicated session = browser.getContext().getSession();
                session.newRefreshDrawingCanvas();
            }
        }

        /// <summary>
        /// Represents the command to remove the drawing table
        /// </summary>
		public class RemoveDrawingTableCommand : com.renvonix.ui.MenuCommand
		{
            public readonly DrawingBrowser browser;

			public RemoveDrawingTableCommand(DrawingBrowser u_browser)
			{
                browser = u_browser;
            }

            /// <summary>
            /// Remove the drawing table 
            /// </summary>
            public override void execute()
            {
                // Works on the table held by the active sheet viewer's current listener, which
                // must be a DrawingTableListener or the cast throws; the listener's adapter
                // supplies the table to remove.
                com.renvonix.drawing.ui.SheetViewer viewer = browser.getActiveSheetViewer();
                DrawingTableListener listener = (DrawingTableListener) viewer.getCurrentListener();
                DrawingTableAdapter adapter = listener.getDrawingTableAdapter();

                IDrawingTable drawingTable = adapter.getDrawingTable();
                
                IDrawingSessionReplicated session = browser.getContext().getSession();
                session.removeDrawingTable(drawingTable);
                // The listener is reset with activateDefault only after the session has been asked
                // to remove the table it was editing.
                listener.activateDefault();
            }
		}

        /// <summary>
        /// Represents the command to remove rows or columns
        /// </summary>
        public class RemoveRowsColumnsCommand : com.renvonix.ui.MenuCommand
        {
            public readonly DrawingBrowser browser;
            /// <summary>
            /// Label cells gathered from the listener's selection by setSelectedCells, or the
            /// rolled-over cell when nothing suitable is selected.
            /// </summary>
            private Sequence selectedCells;
            private Sequence cellsToDelete;
            private DrawingTableListener listener;

            public RemoveRowsColumnsCommand(DrawingBrowser u_browser)
            {
                browser = u_browser;
                selectedCells = new com.fenvovio.jgl.Array();
                // Both lists are created once and refilled on each availability check; execute
                // uses what the last check left in them.
                cellsToDelete = new com.fenvovio.jgl.Array();
                // The listener is taken from the active sheet viewer once, here, and kept for the
                // command's lifetime, so later calls act on it even if the viewer's current
                // listener changes.
                listener = (DrawingTableListener)browser.getActiveSheetViewer().getCurrentListener();
            }

            /// <summary>
            /// Remove the selected rows or columns
            /// </summary>
            public override void execute()
            {

                // Removes the label cells left by the last isAvailable call, then clears the
                // listener's selection.
                IDrawingSessionReplicated session = browser.getContext().getSession();
                session.removeRowsColumns(listener.getDrawingTableAdapter().getDrawingTable(),cellsToDelete);
                listener.clearSelection();
            }

            /// <summary>
            /// Recomputes the deletable label cells on every call; the command is available only
            /// when at least one row or column label can be removed.
            /// </summary>
            public override bool isAvailable()
            {
                setCellsToDelete();
                return !cellsToDelete.isEmpty();
            }

            /// <summary>
            /// Walks the column-label cells rightwards from the table's head cell through
            /// getRightCell until none remains. It returns false at the first label that is not in
            /// selectedCells; a table with no column labels gives true.
            /// </summary>
            private bool areAllColumnsSelected()
            {

                IDrawingTable drawingTable = listener.getDrawingTableAdapter().getDrawingTable();
                for (ITableCell columnHead = drawingTable.getHeadCell().getRightCell(); columnHead != null; columnHead = columnHead.getRightCell())
                {
                    if (!this.selectedCells.contains(columnHead))
                        return false;
                }
                return true;
            }
            /// <summary>
            /// The same walk as areAllColumnsSelected, but downwards from the head cell through the
            /// row-label cells with getBottomCell.
            /// </summary>
            private bool areAllRowsSelected()
            {
                IDrawingTable drawingTable = listener.getDrawingTableAdapter().getDrawingTable();
                for (ITableCell rowHead = drawingTable.getHeadCell().getBottomCell(); rowHead != null; rowHead = rowHead.getBottomCell())
                {
                    if (!this.selectedCells.contains(rowHead))
                        return false;
                }
                return true;
            }

            /// <summary>
            /// Both lists are cleared first so results from an earlier check never carry over. A
            /// row label is marked only when not every row label is selected, and a column label
            /// likewise, so all rows or all columns are never removed. For example, with rows A, B,
            /// C and columns X, Y, selecting A, B, C and X makes allRowsSelected true and
            /// allColumnsSelected false, so only X is marked.
            /// </summary>
            private void setCellsToDelete()
            {
                selectedCells.clear();
                cellsToDelete.clear();
                this.setSelectedCells();
                bool allRowsSelected = this.areAllRowsSelected();
                bool allColumnsSelected = this.areAllColumnsSelected();
                ForwardIterator i = selectedCells.start();
                while (!i.atEnd())
                {
                    ITableCell cell = (ITableCell)i.nextElement();
                    if ((!allRowsSelected && cell.isRowLabelCell()) || (!allColumnsSelected && cell.isColumnLabelCell()))
                        cellsToDelete.add(cell);
                }
            }
            /// <summary>
            /// Keeps only the label cells among the listener's selected cell adapters. When none
            /// are found, the cell under the pointer is added without the label check, so
            /// setCellsToDelete still ignores it unless it is a row or column label.
            /// </summary>
            private void setSelectedCells()
            {
                HashSet tCellAdapters = listener.getSelectedCellAdapters();
                ForwardIterator i = tCellAdapters.start();
                while (!i.atEnd())
                {
                    TableCellAdapter tableCellAdapter = (TableCellAdapter)i.nextElement();
                    ITableCell tableCell = tableCellAdapter.getTableCell();
                    if (tableCell.isLabelCell())
                        selectedCells.add(tableCell);
                }
                if (selectedCells.isEmpty())
                    selectedCells.add(listener.getRolledoverCellAdapter().getTableCell());
            }
        }

        public class RenameCommand : com.renvonix.ui.MenuCommand
        {
            public readonly DrawingBrowser browser;

            public RenameCommand(DrawingBrowser u_browser)
            {
                browser = u_browser;
            }

            /// <summary>
            /// The selected item's node in the drawing explorer goes into label editing; the
            /// explorer sends the new name to the session when the edit ends.
            /// </summary>
            public override void execute()
            {
                // Only the tree's selected node is edited; with no node selected the command does
                // nothing.
                com.ms.wfc.ui.TreeNode node = browser.getComponentViewer().getTree().getSelectedNode();
                if (node != null)
                {
                    node.beginEdit();
                }
            }

            /// <summary>
            /// Requires an editable browser and a first selected element that is an
            /// IRemoteNameProducer; the node edited by execute is read separately from the explorer
            /// tree.
            /// </summary>
            public override bool isAvailable()
            {
                Object selObj = browser.getContext().getCurrentFirstSelectedElement();
                return browser.canEdit() && selObj is IRemoteNameProducer;
            }
        }

        /// <summary>
        /// Represents the command to reorder sheets.
        /// </summary>
        public class ReorderSheetsCommand : com.renvonix.ui.MenuCommand
        {
            public readonly DrawingBrowser browser;
            public ReorderSheetsCommand (DrawingBrowser u_browser)
			{
                browser = u_browser;
			}

            public override void execute()
            {
                // A selection that is not a sheet leaves sheet null, and the page is still opened
                // with it.
                Object selObj = browser.getContext().getCurrentFirstSelectedElement();
                IDrawingSheet sheet =  null;
                if (selObj is IDrawingSheet)
                    sheet = (IDrawingSheet)selObj;
                ReorderSheetsPage reorderSheetsPage = new ReorderSheetsPage(browser, sheet);
                // Only on OK does the session receive both the new order and the order from before
                // the dialog, as reported by the page.
                if (reorderSheetsPage.showPageModal(browser) == com.ms.wfc.ui.DialogResult.OK)
                {
                    IDrawingSessionReplicated session = browser.getContext().getSession();
                    session.reorderSheets(reorderSheetsPage.getSheetsAfterReordering(), reorderSheetsPage.getSheetsBeforeReordering());
                }

            }

            public override Alerter getAlerter()
            {
                return browser.getContext().getChangeAlerter();
            }

            /// <summary>
            /// Reordering needs at least two sheets, so a drawing with a single sheet disables the
            /// command.
            /// </summary>
            public override bool isAvailable()
            {
                IDrawing drawing = browser.getContext().getSession().getWorkspace().getOwnedDrawing();
                return (drawing.getSheets().size() > 1);
            }
        }

        /// <summary>
        /// Represents the command to reproject the design dimensions of the selected part view.
        /// This command does NOT invoke the ArbitrarySolidView component
        /// </summary>
        public class ReprojectDesignDimensionsCommand : com.renvonix.ui.MenuCommand
        {
            public readonly DrawingBrowser browser;
            public ReprojectDesignDimensionsCommand(DrawingBrowser u_browser)
			{
                browser = u_browser;
			}

            public override void execute()
            {
                // The dimensions page is shown first. The selected view is read only after OK and
                // is passed to the session together with the page's addOnlyNew answer.
                ReprojectDimensionsPage updateDimensions = new ReprojectDimensionsPage();
                if (updateDimensions.showModal() == com.ms.wfc.ui.DialogResult.OK)
                {
                    //This cast is safe because of the isRequired check
                    IDrawingView view = (IDrawingView)browser.getContext().getCurrentFirstSelectedElement();
                    IDrawingSessionReplicated session = browser.getContext().getSession();
                    session.reProjectDesignDimensions(view, updateDimensions.addOnlyNew());
                }
            }

            /// <summary>
            /// Returns true only for a first-selected drawing view that is not shown as a flat
            /// pattern and whose design is not an assembly; any other selection, including none,
            /// returns false.
            /// </summary>
            public override bool isRequired()
            {
                if (browser.getContext().getCurrentFirstSelectedElement() is IDrawingView)
                {
                    IDrawingView view = (IDrawingView)browser.getContext().getCurrentFirstSelectedElement();
                    return (!view.showAsFlatPattern()	&& !(view.getDesign() is IDesignAssembly));
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Represents the command to project an individual view
        /// </summary>
        public class ProjectDraftViewCommand : com.renvonix.ui.MenuCommand
        {
            public readonly DrawingBrowser browser;

            public ProjectDraftViewCommand(DrawingBrowser u_browser)
			{
                this.browser = u_browser;
			}

            /// <summary>
            /// Reprojects just the first selected view by wrapping it in a one-element sequence,
            /// then marks the session dirty.
            /// </summary>
            public override void execute()
            {
                IDrawingSession session = browser.getContext().getSession();
                IDrawingView view = (IDrawingView)browser.getContext().getCurrentFirstSelectedElement();
                Sequence seq = new com.fenvovio.jgl.Array(1,view);
                session.reprojectViews(seq, false, true, 1);
                session.makeDirty();
            }

            /// <summary>
            /// Always returns true, so the only selection check for this command is in isRequired.
            /// </summary>
            public override bool isAvailable()
            {
                return true;
            }

            /// <summary>
            /// Returns true only when the first selected element is a drawing view that has not
            /// been projected yet; a projected view or any other selection gives false.
            /// </summary>
            public override System.Boolean isRequired()
            {
                bool amRequired = true; 
                if (browser.getContext().getCurrentFirstSelectedElement() is IDrawingView)
                {
                    IDrawingView view = (IDrawingView)browser.getContext().getCurrentFirstSelectedElement();
                    amRequired = view.getIsProjected() ? false : true;
                }
                else
                    amRequired = false;
                return amRequired;
            }
        }

        /// <summary>
        /// Represents the command to project all the views on the sheet that have not, as yet, been projected
        /// </summary>
        public class ProjectSheetDraftViewsCommand : com.renvonix.ui.MenuCommand
        {
            public Sequence draftViewsToProject;
            public readonly DrawingBrowser browser;
            public ProjectSheetDraftViewsCommand(DrawingBrowser u_browser)
            {
                // This list is created once and refilled by each isRequired call; execute
                // reprojects the views gathered by the last call.
                draftViewsToProject = new com.fenvovio.jgl.Array();
                browser = u_browser;
            }

            public override void execute()
            {
                IDrawingSession session = browser.getContext().getSession();
                session.reprojectViews(draftViewsToProject, false, true, 1);
                session.makeDirty();
            }

            public override bool isAvailable()
            {
                return true;
            }

            /// <summary>
            /// Rebuilds the list from the active sheet only, taking every drawing view that is not
            /// yet projected and ignoring all other inhabitants. It returns true when at least one
            /// such view was found.
            /// </summary>
            public override System.Boolean isRequired()
            {
                bool amRequired = true; 
                draftViewsToProject.clear();
                DrawingContext context = browser.getContext();
                IDrawingSheet sheet = context.getActiveDrawingSheet();
                Sequence inhabitants = sheet.getInhabitants();
                ForwardIterator i = inhabitants.start();
                while (!i.atEnd())
                {
                    ISheetInhabitant inhabitant = (ISheetInhabitant)i.nextElement();
                    if (inhabitant is IDrawingView)
                    {
                        IDrawingView view = (IDrawingView)inhabitant;
                        // The contains check prevents duplicate entries.
                        if (!view.getIsProjected() && !draftViewsToProject.contains(view))
                        {
                            draftViewsToProject.add(view);
                        }
                    }

                }
                return draftViewsToProject.isEmpty() ? false : true;
            }
		}

        /// <summary>
        /// This command projects all the views that are candidates (out of date)
        /// </summary>
        public class ReprojectOutdatedViewsCommand : com.renvonix.ui.MenuCommand
        {
            public StandardBrowser stdBrowser;
            public IBusyBodyContextObject busyBodyContextObj;
            public com.ms.wfc.ui.Cursor originalCursor;
            public readonly DrawingBrowser browser;
            /// <summary>
            /// The standard browser, its busy-indicator context and its cursor are captured once
            /// here. The two progress helpers restore the cursor as it was at construction, not as
            /// it was when execute started.
            /// </summary>
            public ReprojectOutdatedViewsCommand(DrawingBrowser u_browser)
            {
                browser = u_browser;
                stdBrowser = browser.getStandardBrowser();
                busyBodyContextObj = stdBrowser.getBusyBodyContextObject();
                originalCursor = stdBrowser.getCursor();
            }

            /// <summary>
            /// Stops early when the current version is a temporary reference or when configurations
            /// are missing. Otherwise the session marks reprojection candidates, and the user
            /// either chooses a view mode or confirms a message box. Reprojection runs only after
            /// acceptance, and only when createDesignVersionMap does not return true.
            /// </summary>
            public override void execute()
            {
                IDrawingSession session = browser.getContext().getSession();
                try
                {
                    if (isTemporaryRootReference())
                        return;
                    bool candidatesSetForReprojection = setCandidatesForReprojection();
                    // Missing configurations end the command after a canvas refresh;
                    // hasMissingConfigurations has already queued the messages and changed the
                    // drawing's projection mode.
                    if ( hasMissingConfigurations() )
                    {
                        browser.getContext().getSession().newRefreshDrawingCanvas();
                        return;
                    }
                    // Default view mode, which is kept when the confirmation box path is taken
                    // instead of the mode dialog.
                    int viewMode = 2;
                    bool showViewReprojectPage = false;
                    //if DrawingSession.setCandidatesForReprojection() gives candidates for reprojection then only show project mode dialog
                    if (candidatesSetForReprojection)
                    {
                        IDrawingSheet sheet;
                        Sequence sheetInhabitants;
                        ISheetInhabitant sheetInhabitant;
                        // Scans the inhabitants of every sheet for a drawing view flagged as a
                        // reprojection candidate; flagged inhabitants that are not drawing views
                        // do not set showViewReprojectPage.
                        Sequence sheets = browser.getContext().getDrawing().getSheets();
                        ForwardIterator sheetIterator = sheets.start();
                        while (!sheetIterator.atEnd())
                        {
                            sheet = (IDrawingSheet)sheetIterator.nextElement();
                            sheetInhabitants = sheet.getInhabitants();
                            ForwardIterator inhabitantsIterator = sheetInhabitants.start();
                            {
                                while (!inhabitantsIterator.atEnd())
                                {
                                    sheetInhabitant = (ISheetInhabitant)inhabitantsIterator.nextElement();
                                    if ((sheetInhabitant is IDrawingView) && sheetInhabitant.getCandidateForReprojection())
                                    {
                                        showViewReprojectPage = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // The mode dialog is shown when no candidates were set, or when at least one
                    // drawing view is a candidate. When candidates were set but none is a drawing
                    // view, the else branch shows a confirmation box instead.
                    if (showViewReprojectPage || !candidatesSetForReprojection)
                    {		
                        ProjectViewModePage projViewMode = new ProjectViewModePage(browser, candidatesSetForReprojection);
                        if (projViewMode.showPageModal(browser) == com.ms.wfc.ui.DialogResult.OK)
                        {
                            viewMode = projViewMode.getProjectViewMode();
                        }
                        else
                        {
                            // Cancelling the mode dialog ends the command without reprojecting;
                            // the extra message appears only when the browser reports unprojected
                            // FHL views.
                            if(browser.areAnyUnProjectedFHLViews())
                            {
                                FlatMessageBox.show(LString.getLocalizedString("FHL_OBSOLETE_INFORMATION"), LString.getLocalizedString("FHL_OBSOLETE_INFORMATION_TITLE"), 0);
                            }
                            return;
                        }

                    }
                    else
                    {
                        int result = FlatMessageBox.show(LString.getLocalizedString("REPROJECT_OUTDATED_BOM_VIEW"), LString.getLocalizedString("REPROJECT_OUTDATED_BOM_VIEW_TITLE"), 4);
                        // Any result other than 6 from the confirmation box ends the command
                        // without reprojecting.
                        if (result != 6)
                            return;
                    }

                    // createDesignVersionMap is called only when candidates were set, because of
                    // the short-circuit. A true result shows the missing-designs message and skips
                    // reprojection.
                    if (candidatesSetForReprojection && ((ClientShell) browser.getCommandShell()).createDesignVersionMap(session, false))
                    {
                        FlatMessageBox.show(LString.getLocalizedString("REPLACE_MISSING_DESIGNS_REPROJECT_VIEWS"), LString.getLocalizedString("MSG_MISSING_DESIGNS"), 0);
                    }
                    else
                    {
                        // The sequence argument is null, and the third argument is true only when
                        // no candidates were set. viewMode comes from the dialog or stays 2.
                        session.reprojectViews(null, false, !candidatesSetForReprojection, viewMode);
                        session.makeDirty();
                    }
                }
                catch (System.Exception x)
                {
                    // Any exception is written to the console and logged, so a failure ends the
                    // command without reaching the caller.
                    System.Console.Out.WriteLine("DrawingCommandFactory.newReprojectOutdatedViews () failed" + x.Message);
                    com.renvonix.utils.ApplicationContext.logException(x);
                }
             }

            public override Alerter getAlerter()
            {
                return browser.getContext().getChangeAlerter();
            }


            /// <summary>
            /// Returns true when any sheet holds a drawing view or a BOM view. The break ends only
            /// the current sheet's scan, and amAvailable stays true through the later sheets.
            /// </summary>
            public override System.Boolean isAvailable()
            {
                bool amAvailable = false;
                Sequence sheets = browser.getContext().getDrawing().getSheets();
                ForwardIterator sheetIterator = sheets.start();
                while (!sheetIterator.atEnd())
                {
                    IDrawingSheet sheet = (IDrawingSheet)sheetIterator.nextElement();
                    Sequence sheetInhabitants = sheet.getInhabitants();
                    ForwardIterator inhabitantsIterator = sheetInhabitants.start();
                    while (!inhabitantsIterator.atEnd())
                    {
                        ISheetInhabitant sheetInhabitant = (ISheetInhabitant)inhabitantsIterator.nextElement();
                        if (sheetInhabitant is IDrawingView || sheetInhabitant is IBOMView)
                        {
                            amAvailable = true;
                            break;
                        }
                    }
                }

                return amAvailable;
            }
       
            /// <summary>
            /// A temporary current version blocks reprojection and asks the user to save first;
            /// true tells execute to stop.
            /// </summary>
            private bool isTemporaryRootReference()
            {
                IDrawingSession session = browser.getContext().getSession();
                RepositoryVersionReference current = session.getEngineeringWorkspace().getCurrentVersion();
                if (current.isTemporaryReference())
                {
                    FlatMessageBox.show(LString.getLocalizedString("MSG_TO_SAVE_BEFORE_REPROJECT"), LString.getLocalizedString("REPROJECT_OUTDATED_VIEWS_TITLE"), 0);
                    return true;
                }
                return false;
            }
           
            /// <summary>
            /// Wraps the session's candidate marking in a wait cursor and a busy indicator, then
            /// restores the cursor captured at construction. The session's return value says
            /// whether candidates were set.
            /// </summary>
            private bool setCandidatesForReprojection()
            {
                stdBrowser.setCursor(com.ms.wfc.ui.Cursor.WAIT);
                BusyBodyManager.start(busyBodyContextObj, 1);
                BusyBodyManager.setProgressText(busyBodyContextObj, LString.getLocalizedString("CHECKING_OUTDATED_VIEWS"));
                bool candidatesSetForReprojection = browser.getContext().getSession().setCandidatesForReprojection();
                BusyBodyManager.consume(busyBodyContextObj);
                BusyBodyManager.stop(busyBodyContextObj);
                stdBrowser.setCursor(originalCursor);
                return candidatesSetForReprojection;
            }

            /// <summary>
            /// Has the session add missing-configuration messages to a fresh list, under the same
            /// wait cursor and busy indicator. If any messages come back, it builds a list of pairs
            /// with null keys: seven correction lines with blank separators, a heading ending in a
            /// colon, then each message. That list goes with the browser to the shell's
            /// displayMessagesInvoker through browser.invoke.
            /// </summary>
            private bool hasMissingConfigurations()
            {
                Sequence notFoundConfigurations = new com.fenvovio.jgl.Array();
                Sequence missingConfigurations = new com.fenvovio.jgl.Array();
                IDrawingSession session = browser.getContext().getSession();
                //checking the missing configurations can take a while so show busy body until done
                stdBrowser.setCursor(com.ms.wfc.ui.Cursor.WAIT);
                BusyBodyManager.start(busyBodyContextObj, 1);
                BusyBodyManager.setProgressText(busyBodyContextObj, LString.getLocalizedString("CHECKING_MISSING_CONFIGS"));
                session.getConstituentsMissingConfigMessages(notFoundConfigurations);
                BusyBodyManager.consume(busyBodyContextObj);
                BusyBodyManager.stop(busyBodyContextObj);
                stdBrowser.setCursor(originalCursor);
                if (!notFoundConfigurations.isEmpty())
                {
                    //bring the message
                    missingConfigurations.add(new Pair(null, LString.getLocalizedString("DLG_MISSING_CONFIG_CORRECTION_MSG_1")));
                    missingConfigurations.add(new Pair(null, LString.getLocalizedString("DLG_MISSING_CONFIG_CORRECTION_MSG_2")));
                    missingConfigurations.add(new Pair(null, LString.getLocalizedString("DLG_MISSING_CONFIG_CORRECTION_MSG_3")));
                    missingConfigurations.add(new Pair(null, ""));
                    missingConfigurations.add(new Pair(null, LString.getLocalizedString("DLG_MISSING_CONFIG_CORRECTION_MSG_4")));
                    missingConfigurations.add(new Pair(null, LString.getLocalizedString("DLG_MISSING_CONFIG_CORRECTION_MSG_5")));
                    missingConfigurations.add(new Pair(null, LString.getLocalizedString("DLG_MISSING_CONFIG_CORRECTION_MSG_6")));
                    missingConfigurations.add(new Pair(null, LString.getLocalizedString("DLG_MISSING_CONFIG_CORRECTION_MSG_7")));
                    missingConfigurations.add(new Pair(null, ""));
                    missingConfigurations.add(new Pair(null, LString.getLocalizedString("DLG_MISSING_CONFIGS_MSG") + ":"));
                    java.util.Enumeration missConfigurationsEnum = notFoundConfigurations.elements();
                    while (missConfigurationsEnum.hasMoreElements())
                    {
                        // Each entry is cast to string; a non-string entry would throw and be
                        // caught by execute's handler.
                        string configMissingMessage = (string)missConfigurationsEnum.nextElement();
                        missingConfigurations.add(new Pair(null, configMissingMessage));
                    }
                    browser.invoke(((ClientShell)browser.getCommandShell()).displayMessagesInvoker, new object[] { browser, missingConfigurations });
                    IDrawing drawing = session.getWorkspace().getOwnedDrawing();
                    // The drawing's view projection mode is set to 3 before returning true, and
                    // execute then refreshes the canvas instead of reprojecting.
                    drawing.setViewProjectionMode(3); 
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Represents the command to manage the design properties of ANY selectable DE feature
        /// </summary>
        public class ManageDesignPropertiesCommand : com.renvonix.ui.MenuCommand
        {
            public readonly DrawingBrowser browser;

            public ManageDesignPropertiesCommand(DrawingBrowser u_browser)
			{
                browser = u_browser;
			}

            /// <summary>
            /// Returns the active sheet viewer to its default listener before opening the design
            /// properties page for the browser.
            /// </summary>
            public override void execute() 
            {
                browser.getActiveSheetViewer().activateDefaultListener();
                ManageDesignPropertiesFieldsPage.show(browser);
            }
            public override Alerter getAlerter()
            {
                return browser.getContext().getChangeAlerter();
            }
            /// <summary>
            /// Returns true once any sheet holds at least one drawing view; a drawing with no views
            /// on any sheet gives false.
            /// </summary>
            public override bool isAvailable()
            {
                bool returnValue = false;
                Sequence sheets = browser.getContext().getDrawing().getSheets();
                ForwardIterator iterSheet = sheets.start();
                while (!iterSheet.atEnd())
                {
                    IDrawingSheet sheet = (IDrawingSheet)iterSheet.nextElement();
                    if (sheet.getDrawingViews().size() > 0)
                    {
                        returnValue = true;
                        break;
                    }
                }
                return returnValue;

            }
        }

        /// <summary>
        /// This command represents setting the scale for the selected element
        /// </summary>
        public class ScaleCommand : com.renvonix.ui.MenuCommand
        {
            public readonly DrawingBrowser browser;

            public ScaleCommand(DrawingBrowser u_browser)
			{
                browser = u_browser;
			}

            /// <summary>
            /// Aligned views are left unchanged even if execute is reached. For other sheet
            /// inhabitants, the scale page opens with the current numerator and denominator.
            /// </summary>
            public override void execute()
            {
                Object selectionObj = browser.getContext().getCurrentFirstSelectedElement();
                if (selectionObj is ISheetInhabitant) 
                {
                    ISheetInhabitant inhabitant = (ISheetInhabitant)selectionObj ;

                    if ( selectionObj is IAlignedView && ((IAlignedView)selectionObj).isAligned() ) 
                        return;

                    ScalePage scalePage = new ScalePage(inhabitant.getScaleNumerator(), inhabitant.getScaleDenominator());
                    if (scalePage.showPageModal(browser) == com.ms.wfc.ui.DialogResult.OK)
                    {
                        // The session is called only when the numerator or the denominator
                        // changed; for example, a 1:2 inhabitant left at 1:2 after OK causes no
                        // call. The session receives the denominator before the numerator.
                        if (inhabitant.getScaleDenominator() != scalePage.getScaleDenominator() || inhabitant.getScaleNumerator() != scalePage.getScaleNumerator())
                        {
                            IDrawingSessionReplicated session = browser.getContext().getSession();
                            session.setSheetInhabitantScale(inhabitant, scalePage.getScaleDenominator(), scalePage.getScaleNumerator());
                        }
                    }
                }
             }
            public override Alerter getAlerter()
            {
                return browser.getContext().getChangeAlerter();
            }

            /// <summary>
            /// Enabled for a first-selected sheet inhabitant other than a BOM view, unless it is an
            /// aligned view that is currently aligned.
            /// </summary>
            public override bool isAvailable()
            {
                Object selectionObj = browser.getContext().getCurrentFirstSelectedElement();
                if (selectionObj is ISheetInhabitant && !(selectionObj is IBOMView)) 
                {
                    return selectionObj is IAlignedView ?  ! ((IAlignedView)selectionObj).isAligned() : true;
                }
                return false;
			}

            /// <summary>
            /// Unlike isAvailable, this check ignores alignment, so an aligned view still passes
            /// it.
            /// </summary>
            public override bool isRequired()
            {
                Object selectionObj = browser.getContext().getCurrentFirstSelectedElement();
                return (selectionObj is ISheetInhabitant && !(selectionObj is IBOMView));
			}
        }

        public class SetColumnWidthCommand : com.renvonix.ui.MenuCommand
        {
            #region Local members

            private DrawingTableListener listener;
            public readonly DrawingBrowser browser;
            #endregion

            #region Constructors
            public SetColumnWidthCommand(DrawingBrowser u_browser)
			{
                browser = u_browser;
                // Captures the active viewer's current listener once; the cast throws if that
                // listener is not a DrawingTableListener.
                listener = (DrawingTableListener)browser.getActiveSheetViewer().getCurrentListener();
			}
            #endregion

            #region Overriden methods

            public override void execute()
            {
                // Passes 1 to setRowColumnSize, where SetRowHeightCommand passes 0.
                listener.setRowColumnSize(1);
            }
            public override System.Boolean isRequired()
            {
                // Requires the cell under the pointer to be the head cell or a column label.
                ITableCell cell = listener.getRolledoverCellAdapter().getTableCell();
                return (cell.isHeadCell() || cell.isColumnLabelCell());
            }
            #endregion
		}

        public partial class SetRowHeightCommand : com.renvonix.ui.MenuCommand
        {
            #region Local members

            private DrawingTableListener listener;
            public readonly DrawingBrowser browser;
            #endregion

            #region Overriden methods

            public override void execute()
            {
                listener.setRowColumnSize(0);
            }
            public override System.Boolean isRequired()
            {
                ITableCell cell = listener.getRolledoverCellAdapter().getTableCell();
                // Requires the head cell or a row label under the pointer, so the head cell
                // qualifies for both row and column sizing.
                return (cell.isHeadCell() || cell.isRowLabelCell());
            }
            #endregion
        }
	}
}
