/*
 * Menu commands of the drawing browser: each command keeps the DrawingBrowser it was built with
 * and, when queried or run, reads the current selection, the active sheet viewer or that viewer's
 * current listener. Most commands leave the actual change to the drawing session from the
 * browser's context, or hand an interactive plugin to the browser or to a redline listener. The
 * redline commands are stateful, and isActive reports whether the viewer's listener is a
 * RedlineListener holding that command's plugin type. Some commands capture state ahead of
 * execute: MergeTableCellsCommand does so in its constructor and MoveToSheetCommand in
 * isAvailable, so the order in which these are called matters. New sheets and opened drawings are
 * finished by nested handler objects that the dialogs call back.
 */
namespace com.renvonix.drawing.app
{
	using System;
	using System.ComponentModel;

	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;

	public partial class DrawingCommandFactory
	{
		public partial class RemoveExternalThreadCalloutForBossCommand : com.renvonix.ui.MenuCommand
		{
			/// <summary>
			/// The search runs at most once per instance from here, on the first call. Later calls
			/// reuse the callout found then, even if the selection has changed since. The result is
			/// true only when a callout was found and it is currently visible.
			/// </summary>
			public override bool isRequired()
			{
				{
					RemoveExternalThreadCalloutForBossCommand e = this;
					if (!topologyCheckedForCallout)
					{
						e.findExternalThreadCalloutForEdge();
					}
					return externalThreadCallout != null && externalThreadCallout.isVisible();
				}
			}
			/// <summary>
			/// Builds projected topology info from the first selected element and asks that view
			/// for callouts on the edge, face and source member. Only the front of the returned
			/// sequence is used. If no info can be built or nothing is found, the callout field
			/// keeps its previous value.
			/// </summary>
			private void findExternalThreadCalloutForEdge()
			{
				{
					System.Object sourceTarget = browser.getContext().getCurrentFirstSelectedElement();
					DrawingCommandFactory.ProjectedTopologyInfo pti = DrawingCommandFactory.newProjectedTopologyInfoInstance(browser, sourceTarget);
					if (pti != null)
					{
						IDrawingView drawingView = pti.drawingView;
						com.fenvovio.jgl.Sequence eti = drawingView.findExternalThreadCalloutsForEdge(pti.edgeTarget, pti.faceTarget, pti.sourceMemberGuid);
						if (eti != null && !eti.isEmpty())
						{
							// The holder's annotation is cast to ExternalThreadCallout, so a
							// holder carrying another annotation type throws InvalidCastException
							// here.
							com.renvonix.engineering.IAnnotationHolder holder = (com.renvonix.engineering.IAnnotationHolder)eti.front();
							this.externalThreadCallout = (ExternalThreadCallout)holder.getAnnotation();
						}
					}
					// This is set whether or not a callout was found, so an empty search is not
					// retried by isRequired.
					this.topologyCheckedForCallout = true;
				}

			}

			/// <summary>
			/// The callout starts null and the flag starts cleared, so the first isRequired call
			/// performs the search.
			/// </summary>
			public RemoveExternalThreadCalloutForBossCommand(DrawingBrowser b)
			{
				this.browser = b;
				externalThreadCallout = null;
				topologyCheckedForCallout = false;
			}
		}

		[JavaFlags(0x20)]
		[InnerAttribute()]
		public class InsertExternalThreadCalloutsForViewCommand : com.renvonix.ui.MenuCommand
		{
			/// <summary>
			/// This is set once by the constructor, and every method reaches the context, the
			/// session and the active sheet viewer through it.
			/// </summary>
			[JavaFlags(0x10)]
			public readonly DrawingBrowser browser;
			/// <summary>
			/// Acts only when the first selected element is a drawing view; any other selection
			/// does nothing. The wait cursor is shown while the session inserts the callouts, and
			/// the saved cursor is put back afterwards.
			/// </summary>
			public override void execute()
			{
				{
					System.Object first = browser.getContext().getCurrentFirstSelectedElement();
					if (first is IDrawingView)
					{
						com.ms.wfc.ui.Cursor saveCursor = browser.getCursor();
						browser.setCursor(com.ms.wfc.ui.Cursor.WAIT);
						IDrawingView idv = (IDrawingView)first;
                        browser.getContext().getSession().insertExternalThreadCalloutsForView(idv);
						browser.setCursor(saveCursor);
					}
				}
			}
			public override com.renvonix.utils.Alerter getAlerter()
			{
				{
					return browser.getActiveSheetViewer().getAlerter();
				}
			}
			/// <summary>
			/// This uses the same test as execute, so the command is available exactly when execute
			/// would act.
			/// </summary>
			public override bool isAvailable()
			{
				{
					return browser.getContext().getCurrentFirstSelectedElement() is IDrawingView;
				}
			}

			public InsertExternalThreadCalloutsForViewCommand(DrawingBrowser b)
			{
				this.browser = b;
			}
		}

		[InnerAttribute()]
		[JavaFlags(0x20)]
		public class InsertGeneralTableCommand : com.renvonix.ui.MenuCommand
		{
			[JavaFlags(0x10)]
			public readonly DrawingBrowser browser;

			/// <summary>
			/// Shows the rows-and-columns page modally, and only when it returns 1 builds a
			/// GeneralTablePlugin. The plugin gets the row count, column count, row height and
			/// column width, and is handed to the browser, so the table is placed interactively
			/// afterwards. Any exception along the way is printed to standard output and reported,
			/// not thrown.
			/// </summary>
			public override void execute()
			{
				try
				{
                    // The selection is cleared before the page opens, so it stays cleared even if
                    // the user cancels.
                    browser.getContext().clearSelection();
					GeneralTablePage selectRowsAndColumnsPage = new GeneralTablePage(browser);
					if (selectRowsAndColumnsPage.showPageModal(browser) == 1)
					{
						GeneralTablePlugin instantiator = new GeneralTablePlugin(selectRowsAndColumnsPage.getNoOfRows(), selectRowsAndColumnsPage.getNoOfColumns(), selectRowsAndColumnsPage.getRowHeight(), selectRowsAndColumnsPage.getColumnWidth(), browser.getBusyBodyContextObject());
						browser.setSketchPlugin(instantiator, true);
					}
				}
				catch (System.Exception exception)
				{
					// The exception is wrapped as a Java Throwable so that it can be passed to
					// ApplicationContext.report.
					java.lang.Throwable e = ThrowableWrapper.wrapThrowable(exception);
					java.lang.System.@out.println("Exception in DrawingCommandFactoty.newInsertGeneralTable() - " + e.Message);
					com.renvonix.utils.ApplicationContext.report(e);
				}
			}

			public InsertGeneralTableCommand(DrawingBrowser b)
			{
				this.browser = b;
			}
		}

		[JavaFlags(0x20)]
		[InnerAttribute()]
		public class InsertImageCommand : com.renvonix.ui.MenuCommand
		{
			[JavaFlags(0x10)]
			public readonly DrawingBrowser browser;
			/// <summary>
			/// Loads the file chosen in the open dialog into a SerializableImage and hands an
			/// ImageViewPlugin for it to the browser. If the dialog is cancelled, nothing happens.
			/// </summary>
			public override void execute()
			{
				{
					com.ms.wfc.ui.OpenFileDialog openFileDialog = new com.ms.wfc.ui.OpenFileDialog();
					openFileDialog.setTitle(com.renvonix.executive.locale.LString.getLocalizedString("MSG_INSERT_IMAGE_CAPTION"));
					openFileDialog.setFilter(com.renvonix.executive.locale.LString.getLocalizedString("MSG_INSERT_IMAGE_FILTER"));
					openFileDialog.setDefaultExt("*.bmp");
					if (com.ms.win32.User32.IDOK == openFileDialog.showDialog())
					{
						string fileName = openFileDialog.getFileName();
						string ext = com.ms.wfc.io.File.getExtension(fileName);
						com.renvonix.utils.SerializableImage serImg = null;
						try
						{
							// Any exception while loading shows an error box naming the file and
							// returns, so no plugin is installed for an unreadable image.
							serImg = new com.renvonix.utils.SerializableImage(fileName);
						}
						catch (System.Exception)
						{
							com.renvonix.ui.FlatMessageBox.show(browser, com.renvonix.executive.locale.LString.getLocalizedString("ERR_INVALID_IMAGE", fileName), com.renvonix.executive.locale.LString.getLocalizedString("ERR_INVALID_IMAGE_CAPTION"), com.renvonix.ui.FlatMessageBox.ICONERROR);
							return;
						}
						ImageViewPlugin instantiator = new ImageViewPlugin(serImg, browser.getBusyBodyContextObject());
						browser.setSketchPlugin(instantiator, true);
					}
				}
			}

			public InsertImageCommand(DrawingBrowser b)
			{
				this.browser = b;
			}
		}

		[JavaFlags(0x20)]
		[InnerAttribute()]
		public class InsertRedlineEllipseCommand : com.renvonix.ui.MenuCommand
		{
			[JavaFlags(0x10)]
			public readonly DrawingBrowser browser;
			/// <summary>
			/// Reuses the viewer's current listener when it is already a RedlineListener. Otherwise
			/// it constructs one for the active viewer with the context's redline mediator. A fresh
			/// ellipse plugin is then set on that listener, replacing whatever plugin it held.
			/// </summary>
			public override void execute()
			{
				{
					com.renvonix.ui.directX.GeometryListener glstnr = browser.getActiveSheetViewer().getCurrentListener();
					if (!(glstnr is com.renvonix.engineering.app.RedlineListener))
					{
						glstnr = new com.renvonix.engineering.app.RedlineListener(browser.getActiveSheetViewer(), browser.getContext().getRedlineMediator());
					}
					((com.renvonix.engineering.app.RedlineListener)glstnr).setPlugin(new com.renvonix.engineering.app.RedlineEllipsePlugin());
				}
			}
			public override com.renvonix.utils.Alerter getAlerter()
			{
				{
					return browser.getActiveSheetViewer().getAlerter();
				}
			}

			public InsertRedlineEllipseCommand(DrawingBrowser b)
			{
				this.browser = b;
			}

			public override bool isStateful()
			{
				{
					return true;
				}
			}
			/// <summary>
			/// True only when the viewer's current listener is a RedlineListener whose plugin is a
			/// RedlineEllipsePlugin. The same listener holding another redline plugin makes this
			/// false and makes the matching sibling command true instead.
			/// </summary>
			public override bool isActive()
			{
				{
					com.renvonix.ui.directX.GeometryListener glstnr = browser.getActiveSheetViewer().getCurrentListener();
					return glstnr is com.renvonix.engineering.app.RedlineListener && ((com.renvonix.engineering.app.RedlineListener)glstnr).getPlugin() is com.renvonix.engineering.app.RedlineEllipsePlugin;
				}
			}

		}

		[JavaFlags(0x20)]
		[InnerAttribute()]
		public class InsertRedlineFreehandCommand : com.renvonix.ui.MenuCommand
		{
			[JavaFlags(0x10)]
			public readonly DrawingBrowser browser;
			/// <summary>
			/// Works the same way as the ellipse command, but sets a fresh RedlineFreehandPlugin on
			/// the existing or newly built RedlineListener.
			/// </summary>
			public override void execute()
			{
				{
					com.renvonix.ui.directX.GeometryListener glstnr = browser.getActiveSheetViewer().getCurrentListener();
					if (!(glstnr is com.renvonix.engineering.app.RedlineListener))
					{
						glstnr = new com.renvonix.engineering.app.RedlineListener(browser.getActiveSheetViewer(), browser.getContext().getRedlineMediator());
					}
					((com.renvonix.engineering.app.RedlineListener)glstnr).setPlugin(new com.renvonix.engineering.app.RedlineFreehandPlugin());
				}
			}
			public override com.renvonix.utils.Alerter getAlerter()
			{
				{
					return browser.getActiveSheetViewer().getAlerter();
				}
			}

			public InsertRedlineFreehandCommand(DrawingBrowser b)
			{
				this.browser = b;
			}

			public override bool isStateful()
			{
				{
					return true;
				}
			}
			/// <summary>
			/// This is active only while the current listener is a RedlineListener holding a
			/// freehand plugin.
			/// </summary>
			public override bool isActive()
			{
				{
					com.renvonix.ui.directX.GeometryListener gl = browser.getActiveSheetViewer().getCurrentListener();
					return gl is com.renvonix.engineering.app.RedlineListener && ((com.renvonix.engineering.app.RedlineListener)gl).getPlugin() is com.renvonix.engineering.app.RedlineFreehandPlugin;
				}
			}

		}

		[JavaFlags(0x20)]
		[InnerAttribute()]
		public class InsertRedlineNoteCommand : com.renvonix.ui.MenuCommand
		{
			[JavaFlags(0x10)]
			public readonly DrawingBrowser browser;
			/// <summary>
			/// Sets a RedlineNotePlugin on the existing or newly built RedlineListener. It also
			/// opens the redline note page, which the other redline commands do not do.
			/// </summary>
			public override void execute()
			{
				{
					com.renvonix.ui.directX.GeometryListener glstnr = browser.getActiveSheetViewer().getCurrentListener();
					if (!(glstnr is com.renvonix.engineering.app.RedlineListener))
					{
						glstnr = new com.renvonix.engineering.app.RedlineListener(browser.getActiveSheetViewer(), browser.getContext().getRedlineMediator());
					}
					((com.renvonix.engineering.app.RedlineListener)glstnr).setPlugin(new com.renvonix.engineering.app.RedlineNotePlugin());
					// The page is shown after the plugin is set, so the listener already holds the
					// note plugin while the page is open.
					com.renvonix.engineering.app.RedlineNotePage.showPage(browser);
				}
			}
			public override com.renvonix.utils.Alerter getAlerter()
			{
				{
					return browser.getActiveSheetViewer().getAlerter();
				}
			}

			public InsertRedlineNoteCommand(DrawingBrowser b)
			{
				this.browser = b;
			}

			public override bool isStateful()
			{
				{
					return true;
				}
			}
			/// <summary>
			/// This is active only while the current listener is a RedlineListener holding a note
			/// plugin.
			/// </summary>
			public override bool isActive()
			{
				{
					com.renvonix.ui.directX.GeometryListener gl = browser.getActiveSheetViewer().getCurrentListener();
					return gl is com.renvonix.engineering.app.RedlineListener && ((com.renvonix.engineering.app.RedlineListener)gl).getPlugin() is com.renvonix.engineering.app.RedlineNotePlugin;
				}
			}
		}

		[JavaFlags(0x20)]
		[InnerAttribute()]
		public class InsertRedlineRectangleCommand : com.renvonix.ui.MenuCommand
		{
			[JavaFlags(0x10)]
			public readonly DrawingBrowser browser;
			/// <summary>
			/// Sets a fresh RedlineRectanglePlugin on the existing or newly built RedlineListener.
			/// </summary>
			public override void execute()
			{
				{
					com.renvonix.ui.directX.GeometryListener glstnr = browser.getActiveSheetViewer().getCurrentListener();
					if (!(glstnr is com.renvonix.engineering.app.RedlineListener))
					{
						glstnr = new com.renvonix.engineering.app.RedlineListener(browser.getActiveSheetViewer(), browser.getContext().getRedlineMediator());
					}
					((com.renvonix.engineering.app.RedlineListener)glstnr).setPlugin(new com.renvonix.engineering.app.RedlineRectanglePlugin());
				}
			}
			public override com.renvonix.utils.Alerter getAlerter()
			{
				{
					return browser.getActiveSheetViewer().getAlerter();
				}
			}

			public InsertRedlineRectangleCommand(DrawingBrowser b)
			{
				this.browser = b;
			}

			public override bool isStateful()
			{
				{
					return true;
				}
			}
			/// <summary>
			/// This is active only while the current listener is a RedlineListener holding a
			/// rectangle plugin.
			/// </summary>
			public override bool isActive()
			{
				{
					com.renvonix.ui.directX.GeometryListener gl = browser.getActiveSheetViewer().getCurrentListener();
					return gl is com.renvonix.engineering.app.RedlineListener && ((com.renvonix.engineering.app.RedlineListener)gl).getPlugin() is com.renvonix.engineering.app.RedlineRectanglePlugin;
				}
			}

		}

		[JavaFlags(0x20)]
		[InnerAttribute()]
		public class InsertRowAboveCommand : com.renvonix.ui.MenuCommand
		{
			[JavaFlags(0x10)]
			public readonly DrawingBrowser browser;

			/// <summary>
			/// The current listener is cast to DrawingTableListener, so this throws
			/// InvalidCastException unless a table listener is active. The session inserts a row
			/// into the listener's table relative to the rolled-over cell, then the listener's
			/// selection is cleared. The only difference from InsertRowBelowCommand is the third
			/// argument: 0 here, 1 there.
			/// </summary>
			public override void execute()
			{
				{
					DrawingTableListener dtl = (DrawingTableListener)browser.getActiveSheetViewer().getCurrentListener();
                    browser.getContext().getSession().insertRow(dtl.getDrawingTableAdapter().getDrawingTable(), dtl.getRolledoverCellAdapter().getTableCell(), 0);
					dtl.clearSelection();
				}
			}
			/// <summary>
			/// Available only when the cell under the pointer is a row label cell. It needs the
			/// same table listener cast as execute.
			/// </summary>
			public override bool isAvailable()
			{
				{
					DrawingTableListener dtl = (DrawingTableListener)browser.getActiveSheetViewer().getCurrentListener();
					return dtl.getRolledoverCellAdapter().getTableCell().isRowLabelCell();
				}
			}

			public InsertRowAboveCommand(DrawingBrowser b)
			{
				this.browser = b;
			}
		}

		[JavaFlags(0x20)]
		[InnerAttribute()]
		public class InsertRowBelowCommand : com.renvonix.ui.MenuCommand
		{
			[JavaFlags(0x10)]
			public readonly DrawingBrowser browser;

			/// <summary>
			/// This is identical to InsertRowAboveCommand except that it passes 1 as the position
			/// argument to insertRow.
			/// </summary>
			public override void execute()
			{
				{
					DrawingTableListener dtl = (DrawingTableListener)browser.getActiveSheetViewer().getCurrentListener();
                    browser.getContext().getSession().insertRow(dtl.getDrawingTableAdapter().getDrawingTable(), dtl.getRolledoverCellAdapter().getTableCell(), 1);
					dtl.clearSelection();
				}
			}
			public override bool isAvailable()
			{
				{
					DrawingTableListener dtl = (DrawingTableListener)browser.getActiveSheetViewer().getCurrentListener();
					return dtl.getRolledoverCellAdapter().getTableCell().isRowLabelCell();
				}
			}

			public InsertRowBelowCommand(DrawingBrowser b)
			{
				this.browser = b;
			}
		}

		[JavaFlags(0x20)]
		[InnerAttribute()]
		public class EditLayersCommand : com.renvonix.ui.MenuCommand
		{
			[JavaFlags(0x10)]
			public readonly DrawingBrowser browser;
			/// <summary>
			/// The layer page edits the context's entity layer mediator inside a sizable
			/// tool-window dialog. An OK result commits those edits, and any other result cancels
			/// them, so the mediator holds the pending changes until the dialog closes.
			/// </summary>
			public override void execute()
			{
				{
					com.renvonix.engineering.client.EntityLayerOptionsMediator med = browser.getContext().getEntityLayerOptionsMediator();
					com.renvonix.engineering.app.EntityLayerOptionsPage elop = new com.renvonix.engineering.app.EntityLayerOptionsPage(med);
					com.renvonix.ui.StandardDialog dialog = new com.renvonix.ui.StandardDialog(browser, elop);
					dialog.setBorderStyle(com.ms.wfc.ui.FormBorderStyle.SIZABLE_TOOLWINDOW);
					if (dialog.showDialog() == com.ms.wfc.ui.DialogResult.OK)
					{
						med.commit();
					}
					else
					{
						med.cancel();
					}
				}
			}

			public EditLayersCommand(DrawingBrowser b)
			{
				this.browser = b;
			}
		}

		[JavaFlags(0x20)]
		[InnerAttribute()]
		public class EditDimensionStylesCommand : com.renvonix.ui.MenuCommand
		{
			[JavaFlags(0x10)]
			public readonly DrawingBrowser browser;
			/// <summary>
			/// The drawing context's commit visitor is installed on the engineering context's
			/// dimension styles mediator before the page is shown. This means the mediator carries
			/// that visitor while the page is open.
			/// </summary>
			public override void execute()
			{
				{
					com.renvonix.engineering.IMediatorCommitVisitor mcv = null;
					mcv = browser.getContext().getDimensionStylesMediatorCommitVisitor();
					com.renvonix.engineering.client.DimensionStylesMediator dimStyleMediator = browser.getEngineeringContext().getDimensionStylesMediator();
					dimStyleMediator.setMediatorCommitVisitor(mcv);
					com.renvonix.engineering.ui.DimensionStylesPage dimStyles = new com.renvonix.engineering.ui.DimensionStylesPage(browser);
					dimStyles.showPage();
				}
			}
			/// <summary>
			/// Always true, so the command is offered regardless of selection.
			/// </summary>
			public override bool isAvailable()
			{
				{
					return true;
				}
			}

			public EditDimensionStylesCommand(DrawingBrowser b)
			{
				this.browser = b;
			}
		}

		[InnerAttribute()]
		[JavaFlags(0x20)]
		public class MergeTableCellsCommand : com.renvonix.ui.MenuCommand
		{
			/// <summary>
			/// Captured from the active viewer in the constructor, and cast there. Construction
			/// therefore throws InvalidCastException unless a table listener is current.
			/// </summary>
			private DrawingTableListener listener;
			/// <summary>
			/// Taken from the listener once, in the constructor. showAlert, execute and the merge
			/// all use this same reference.
			/// </summary>
			private com.fenvovio.jgl.HashSet selectedCells;
			[JavaFlags(0x10)]
			public readonly DrawingBrowser browser;
			public override void execute()
			{
				{
					// When showAlert returns false, no box is shown and this initial value decides
					// the check below. The merge then runs only if this value equals
					// DialogResult.YES.
					int alertResult = 6;
					if (showAlert())
					{
						alertResult = com.renvonix.ui.FlatMessageBox.show(com.renvonix.executive.locale.LString.getLocalizedString("MERGE_CELLS_MESSAGE"), com.renvonix.executive.locale.LString.getLocalizedString("MERGE_CELLS_CAPTION"), com.renvonix.ui.FlatMessageBox.YESNO);
					}

					// Only a YES merges the captured cells into the listener's table and clears
					// the listener's selection. Any other answer leaves the table unchanged.
					if (alertResult == com.ms.wfc.ui.DialogResult.YES)
					{
                        browser.getContext().getSession().mergeTableCells(this.selectedCells, this.listener.getDrawingTableAdapter().getDrawingTable());
						this.listener.clearSelection();
					}
				}
			}
			/// <summary>
			/// Availability comes entirely from the listener's own check that adjacent cells are
			/// selected.
			/// </summary>
			public override bool isAvailable()
			{
				{
					return this.listener.areAdjacentCellsSelected();
				}
			}
			/// <summary>
			/// True when some selected cell that has content also has its left or top neighbour in
			/// the selection. Example: selecting A and B, where A is B's left neighbour, prompts if
			/// B has content. If only A has content, no prompt appears, because A's left and top
			/// cells are not selected.
			/// </summary>
			public virtual bool showAlert()
			{
				{
					com.fenvovio.jgl.ForwardIterator iterator = this.selectedCells.start();
					while (!iterator.atEnd())
					{
						ITableCell tableCell = (ITableCell)iterator.nextElement();
						ITableCell leftCell = tableCell.getLeftCell();
						ITableCell topCell = tableCell.getTopCell();
						// A non-null get result is used as the membership test for the set. A null
						// neighbour, such as a cell on the table's edge, is skipped.
						if (((leftCell != null && null != this.selectedCells.get(leftCell)) || (topCell != null && null != this.selectedCells.get(topCell))) && tableCell.hasContent())
						{
							return true;
						}
					}
					return false;
				}
			}

			public MergeTableCellsCommand(DrawingBrowser b)
			{
				this.browser = b;
				this.listener = (DrawingTableListener)browser.getActiveSheetViewer().getCurrentListener();
				this.selectedCells = this.listener.getSelectedCells();
			}
		}

		[JavaFlags(0x20)]
		[InnerAttribute()]
		public class MoveToSheetCommand : com.renvonix.ui.MenuCommand
		{
			/// <summary>
			/// Set by isAvailable, not by the constructor. execute reads this field, so isAvailable
			/// must have returned true before execute runs.
			/// </summary>
			private IDrawing drawing;
			/// <summary>
			/// Like drawing, this is set by isAvailable from the selection at that moment and is
			/// used later by execute.
			/// </summary>
			private ISheetInhabitant sheetInhabitant;
			[JavaFlags(0x10)]
			public readonly DrawingBrowser browser;
			public override void execute()
			{
				{
					// Collects every sheet of the drawing except the current one, comparing names
					// without regard to case. Example: with the current sheet "Sheet1" and others
					// "SHEET1" and "Sheet2", only "Sheet2" is offered.
					com.fenvovio.jgl.Sequence notOurs = new com.fenvovio.jgl.Array();
					string curSheetName = this.sheetInhabitant.getSheet().getName();
					com.fenvovio.jgl.ForwardIterator sheetIter = this.drawing.getSheets().start();
					while (!sheetIter.atEnd())
					{
						IDrawingSheet sheet = (IDrawingSheet)sheetIter.nextElement();
						if (!com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(curSheetName, sheet.getName()))
						{
							notOurs.add(sheet);
						}
					}

					SelectDrawingSheetPage page = new SelectDrawingSheetPage(notOurs);
					// Only an OK result moves the inhabitant, and it moves to the sheet picked on
					// the page.
					if (page.showModal() == com.ms.wfc.ui.DialogResult.OK)
					{
                        browser.getContext().getSession().moveSheetInhabitantTo(page.getSelectedSheet(), this.sheetInhabitant);
					}
				}
			}
			/// <summary>
			/// Needs the first selected element of the active viewer's engineering context to be an
			/// ISheetInhabitant whose drawing has more than one sheet. For example, a one-sheet
			/// drawing gives false. Besides answering, it stores the inhabitant and drawing that
			/// execute uses.
			/// </summary>
			public override bool isAvailable()
			{
				{
					System.Object first = browser.getActiveSheetViewer().getEngineeringContext().getCurrentFirstSelectedElement();
					bool canMove;
					if (first is ISheetInhabitant)
					{
						this.sheetInhabitant = (ISheetInhabitant)first;
						this.drawing = this.sheetInhabitant.getSheet().getOwner();
						canMove = this.drawing.getSheets().size() > 1;
					}
					else
					{
						canMove = false;
					}
					return canMove;
				}
			}
			public override com.renvonix.utils.Alerter getAlerter()
			{
				{
					return browser.getActiveSheetViewer().getAlerter();
				}
			}

			public MoveToSheetCommand(DrawingBrowser b)
			{
				this.browser = b;
			}
		}

		[JavaFlags(0x20)]
		[InnerAttribute()]
		public class NewSheetCommand : com.renvonix.ui.MenuCommand
		{
			[JavaFlags(0x10)]
			public readonly DrawingBrowser browser;
			/// <summary>
			/// Picks a sheet name with createUniqueIndexedName, from the localized base name and
			/// the workspace drawing's existing sheets. The name is stored in the template mediator
			/// before the page opens. The page's result goes to a NewSheetResultHandler that shares
			/// that same mediator, and that handler creates the sheet.
			/// </summary>
			public override void execute()
			{
				{
					com.fenvovio.jgl.Sequence existingSheetNames = browser.getContext().getSession().getWorkspace().getOwnedDrawing().getSheets();
					string sheetName = com.renvonix.utils.ObjectDomainNames.createUniqueIndexedName(existingSheetNames, com.renvonix.executive.locale.LString.getLocalizedString("DLG_DrawingCommandFactory_808"));
					com.renvonix.drawing.client.DrawingTemplateMediator templateMediator = browser.getContext().getDrawingTemplateMediator();
					templateMediator.setSheetName(sheetName);
					SheetPage nameAndTemplatePage = new SheetPage(browser, false, false);
					// Creating an empty drawing is disabled on this page, since it is only used to
					// add a sheet.
					nameAndTemplatePage.disableCreatingEmptyDrawing(true);
					nameAndTemplatePage.showPageModal(browser, new NewSheetResultHandler(this, templateMediator));
				}
			}

			public NewSheetCommand(DrawingBrowser b)
			{
				this.browser = b;
			}

			[InnerAttribute()]
			[JavaFlags(0x20)]
			public class NewSheetResultHandler : com.renvonix.ui.DialogResultHandler
			{
				[JavaFlags(0x8002)]
				[EditorBrowsable(EditorBrowsableState.Never)]
				private DrawingCommandFactory.NewSheetCommand outer;
				[JavaFlags(0x10)]
				public readonly com.renvonix.drawing.client.DrawingTemplateMediator templateMediator;
				/// <summary>
				/// Resets the viewer to its default listener, then resolves the template, its
				/// entity layers, any style and layer clashes, and its tagged field values. Only
				/// after that does it open a changing session on the drawing session, prepare the
				/// layers and create the sheet. A cancel in either clash dialog returns before the
				/// session is touched, so nothing changes.
				/// </summary>
				public override void onOk()
				{
					{
						outer.browser.getActiveSheetViewer().activateDefaultListener();
						// This is null when a blank sheet is chosen. In that case the block below
						// is skipped: the layer sequences stay empty, both copy flags stay true,
						// and taggedFieldValues stays null.
						com.renvonix.engineering.IBlockDefinition template = !templateMediator.useBlankSheet() ? templateMediator.getTemplateBlockDefinition() : null;
						com.fenvovio.jgl.Sequence taggedFieldValues = null;
						bool copyVisualStyles = true;
						bool copyEntityLayers = true;
						com.fenvovio.jgl.OrderedMap newToOldNames = new com.fenvovio.jgl.OrderedMap();
						com.fenvovio.jgl.Sequence newEntityLayers = new com.fenvovio.jgl.Array();
						com.fenvovio.jgl.Sequence newEntityLayerNames = new com.fenvovio.jgl.Array();
						com.fenvovio.jgl.Sequence newEntityLayerIds = new com.fenvovio.jgl.Array();
						if (template != null)
						{
							newEntityLayers = templateMediator.getEntityLayers();
							newEntityLayerNames = DrawingCommandFactory.getEntityLayersNames(newEntityLayers);
							newEntityLayerIds = DrawingCommandFactory.getEntityLayersIDs(newEntityLayers);
							com.fenvovio.jgl.OrderedMap clashingTemplateDimStyles = templateMediator.getClashingTemplateDimStyles();
							if (clashingTemplateDimStyles.size() > 0)
							{
								ClashingTemplateDimStylesDialog clashingDimStylesDialog = new ClashingTemplateDimStylesDialog(outer.browser, clashingTemplateDimStyles);
								com.renvonix.ui.StandardDialog dialog = new com.renvonix.ui.StandardDialog(outer.browser, clashingDimStylesDialog, 0);
								clashingDimStylesDialog.dialog = dialog;
								dialog.showDialog();
								// A requestedAction of 2 abandons sheet creation. A value of 0
								// still creates the sheet but clears copyVisualStyles. Any other
								// value keeps copying visual styles.
								int res = clashingDimStylesDialog.requestedAction;
								if (res == 2)
								{
									return ;
								}
								else if (res == 0)
								{
									copyVisualStyles = false;
								}
							}
							// Maps the template's layer names against the existing ones. The same
							// map later drives prepareNewEntityLayers.
							newToOldNames = templateMediator.getClashingAndNewEntityLayers(newEntityLayerNames);
							com.fenvovio.jgl.Sequence clashingEntityLayers = templateMediator.getClashingEntityLayers(newToOldNames);
							if (clashingEntityLayers.size() > 0)
							{
								ClashingEntityLayersDialog clashingEntityLayersDialog = new ClashingEntityLayersDialog(outer.browser, clashingEntityLayers);
								com.renvonix.ui.StandardDialog dialog = new com.renvonix.ui.StandardDialog(outer.browser, clashingEntityLayersDialog, 0);
								clashingEntityLayersDialog.dialog = dialog;
								dialog.showDialog();
								// Here, 2 also abandons sheet creation, but 1, not 0, is the value
								// that clears copyEntityLayers. Any other value keeps copying
								// layers.
								int res = clashingEntityLayersDialog.requestedAction;
								if (res == 2)
								{
									return ;
								}
								else if (res == 1)
								{
									copyEntityLayers = false;
								}
							}
							// Runs only when the template defines tagged fields. If none of them
							// are fillable, the page is skipped by the short-circuit and its
							// instances are taken directly. Otherwise an OK result takes the
							// filled instances, and any other result falls back to the
							// definitions' labels from getLabels.
							com.fenvovio.jgl.Sequence def = template.getTaggedFieldDefinitions();
							if (!def.isEmpty())
							{
								com.renvonix.engineering.app.FillinSmartNotePage tagEditor = new com.renvonix.engineering.app.FillinSmartNotePage(def);
								if (!tagEditor.hasFillableTaggedFieldDefinitions() || tagEditor.showPageModal(outer.browser) == com.ms.wfc.ui.DialogResult.OK)
								{
									taggedFieldValues = tagEditor.getTaggedFieldInstances();
								}
								else
								{
									taggedFieldValues = DrawingCommandFactory.getLabels(def);
								}
							}
						}
						com.renvonix.repository.RepositoryVersionReference repVerRef = null;
						// Uses the thumbnail's own reference when it is a file reference, and
						// otherwise the reference of its current version. The result is cast to
						// RepositoryVersionReference, which throws InvalidCastException if it is
						// not one. This stays null for a blank sheet.
						com.renvonix.repository.ItemThumbnail template1 = !templateMediator.useBlankSheet() ? templateMediator.getTemplateThumbnail() : null;
						com.renvonix.repository.RepositoryReference repoRef;
						if (template1 != null)
						{
							repoRef = template1.getRepositoryReference();
							if (!repoRef.isFileReference())
							{
								repoRef = template1.getCurrentVersion().getRepositoryReference();
							}
							repVerRef = (com.renvonix.repository.RepositoryVersionReference)repoRef;
						}
						IDrawingSession session = outer.browser.getContext().getSession();
                        // Layer preparation and sheet creation run between this start and the
                        // stopChangingSession call below.
                        session.startChangingSession();
						com.fenvovio.jgl.Sequence newEntityLayerIdentifiers = new com.fenvovio.jgl.Array();
						// Layers are prepared only when the template supplied some. Otherwise the
						// empty identifier array is passed on to newEmptySheet.
						if (newEntityLayers != null && newEntityLayers.size() > 0)
						{
							newEntityLayerIdentifiers = session.prepareNewEntityLayers(newEntityLayers, newEntityLayerNames, newEntityLayerIds, newToOldNames, copyEntityLayers);
						}

                        session.newEmptySheet(templateMediator.getSheetName(), repVerRef, templateMediator.getBlankSheetIndex(), templateMediator.useBlankSheet(), newEntityLayerIdentifiers, templateMediator.getNumerator(), templateMediator.getDenominator(), taggedFieldValues, com.renvonix.client.ClientContext.getSingleton().getUserContext(), templateMediator.getPageSize(), copyVisualStyles, copyEntityLayers);
                        session.stopChangingSession();

					}
				}

				public NewSheetResultHandler(DrawingCommandFactory.NewSheetCommand b, com.renvonix.drawing.client.DrawingTemplateMediator c)
				{
					this.outer = b;
					if (b == null)
					{
						ObjectImpl.getClass(b);
					}
					this.templateMediator = c;
				}
			}

		}

		[JavaFlags(0x20)]
		[InnerAttribute()]
		public class OpenDrawingCommand : com.renvonix.ui.MenuCommand
		{
			[JavaFlags(0x10)]
			public readonly DrawingBrowser browser;
			/// <summary>
			/// The open dialog is given an OpenDrawingPredicate, and the predicate decides what
			/// happens with the version the user picks. The dialog title uses a localized string.
			/// </summary>
			public override void execute()
			{
				{
					com.renvonix.ui.OpenDialogHelper helper = new com.renvonix.ui.OpenDialogHelper(browser, new OpenDrawingPredicate(this));
					helper.setTitle(com.renvonix.executive.locale.LString.getLocalizedString("DLG_FeatureCommandFactory_532"));
					helper.showDialog();
				}
			}

			public OpenDrawingCommand(DrawingBrowser b)
			{
				this.browser = b;
			}

			[InnerAttribute()]
			[JavaFlags(0x20)]
			[JavaInterfaces("1;com/renvonix/repository/IVersionThumbnailPredicate;")]
			public class OpenDrawingPredicate : com.renvonix.repository.IVersionThumbnailPredicate
			{
				[JavaFlags(0x8002)]
				[EditorBrowsable(EditorBrowsableState.Never)]
				private DrawingCommandFactory.OpenDrawingCommand outer;
				/// <summary>
				/// Starts a changing session on the engineering session, not the drawing session.
				/// endExecution stops it.
				/// </summary>
				public virtual void beginExecution()
				{
					{
                        outer.browser.getContext().getEngineeringSession().startChangingSession();
					}
				}

				public virtual void endExecution()
				{
					{
                        outer.browser.getContext().getEngineeringSession().stopChangingSession();
					}
				}

				/// <summary>Opens the chosen version in its editor.</summary>
				public virtual bool execute(com.renvonix.repository.RepositoryVersionReference rvr)
				{
					// Launches the editor for the version number and item reference, with null as
					// the first argument and false as the last. The method always returns true.
					com.renvonix.repository.app.RepositoryCommandFactory.launchEditorForItem(null, rvr.getVersionNumber(), rvr.getRepositoryItemReference(), outer.browser.getBusyBodyContextObject(), outer.browser, false);
					return true;
				}

				public OpenDrawingPredicate(DrawingCommandFactory.OpenDrawingCommand b)
				{
					this.outer = b;
					if (b == null)
					{
						ObjectImpl.getClass(b);
					}
				}

				[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
				[JavaFlags(0x408005)]
				public virtual System.Object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}

				[JavaFlags(0x408001)]
				public override System.String ToString()
				{
					return ObjectImpl.jloToString(this);
				}

			}

		}

		[InnerAttribute()]
		[JavaFlags(0x20)]
		public class PrintDrawingCommand : com.renvonix.ui.MenuCommand
		{
			[JavaFlags(0x10)]
			public readonly DrawingBrowser browser;

			/// <summary>
			/// Prints the sheets checked in the drawing print dialog, or the active sheet when none
			/// is checked, a page each on the printer the dialog returns.
			/// </summary>
			public override void execute()
			{
				com.renvonix.drawing.client.DrawingContext context = browser.getContext();
				com.renvonix.drawing.ui.DrawingPrintDialog dialog = new com.renvonix.drawing.ui.DrawingPrintDialog();
				// Any result other than 1 returns before a document is started.
				if (dialog.showDialog(browser, context) != 1)
				{
					return;
				}
				com.ms.win32.DOCINFO docInfo = new com.ms.win32.DOCINFO();
				// This localized string becomes the print document's name.
				docInfo.lpszDocName = com.renvonix.executive.locale.LString.getLocalizedString("DLG_DrawingCommandFactory_809");
				printSheets(browser, dialog.getPrinterDC(), docInfo, dialog.getPrintedSheets(), dialog.getPrintScreen(), dialog.getScaleToFit(), dialog.getPrintBlackAndWhite());
			}

			/// <summary>
			/// Prints the given sheets (the active one when none is given) onto the device context as one
			/// document, a page each. Each sheet is made active so that the sheet viewer's canvas draws it;
			/// the active sheet is restored after. The context is deleted; false when the document could
			/// not be started.
			/// </summary>
			public static bool printSheets(DrawingBrowser browser, int hDC, com.ms.win32.DOCINFO docInfo, int[] printed, bool printScreen, bool scaleToFit, bool blackAndWhite)
			{
				com.renvonix.drawing.client.DrawingContext context = browser.getContext();
				// StartDoc must return a positive value. When it does not, nothing is printed or
				// activated, and false is returned after the context is deleted.
				bool started = com.ms.wfc.win32.Windows.StartDoc(hDC, docInfo) > 0;
				if (started)
				{
					com.fenvovio.jgl.Sequence sheets = context.getDrawing().getSheets();
					// The active sheet's index is recorded before the loop switches sheets, so
					// that it can be restored afterwards.
					int activeIndex = sheets.indexOf(context.getActiveDrawingSheet());
					if (printed == null || printed.Length == 0)
					{
						// With no selection, the print list becomes just the active sheet.
						// Example: printed {2, 0} with sheet 1 active prints sheet 2, then sheet
						// 0, and then reactivates sheet 1.
						printed = new int[] { activeIndex };
					}
					com.ms.wfc.ui.Graphics graphics = new com.ms.wfc.ui.Graphics(hDC);
					for (int i = 0; i < printed.Length; i++)
					{
						// Switching the active sheet makes the active viewer's canvas show this
						// sheet. The canvas is fetched again after the switch for that reason.
						context.getSession().setActiveSheetByIndex(printed[i]);
						IDrawingSheet sheet = context.getActiveDrawingSheet();
						com.renvonix.ui.directX.GeometryCanvas canvas = browser.getActiveSheetViewer().getCanvas();
						com.ms.wfc.win32.Windows.StartPage(hDC);
						// Screen printing passes only the extents and the colour flag. Otherwise
						// print also receives scaleToFit, a null argument and whether the sheet
						// has FHL views.
						if (printScreen)
						{
							canvas.printScreen(graphics, sheet.getExtents(false), blackAndWhite);
						}
						else
						{
							canvas.print(graphics, sheet.getExtents(false), scaleToFit, blackAndWhite, null, sheet.hasFHLViews());
						}
						com.ms.wfc.win32.Windows.EndPage(hDC);
					}
					// The graphics wrapper is disposed before EndDoc closes the document.
					graphics.dispose();
					com.ms.wfc.win32.Windows.EndDoc(hDC);
					context.getSession().setActiveSheetByIndex(activeIndex);
				}
				com.ms.wfc.win32.Windows.DeleteDC(hDC);
				return started;
			}

			public PrintDrawingCommand(DrawingBrowser b)
			{
				this.browser = b;
			}

		}

		[JavaFlags(0x20)]
		[InnerAttribute()]
		public class PrintPreviewCommand : com.renvonix.ui.MenuCommand
		{
			[JavaFlags(0x10)]
			public readonly DrawingBrowser browser;
			/// <summary>
			/// Previews only the active sheet, using its extents from getExtents(false) and whether
			/// it has FHL views.
			/// </summary>
			public override void execute()
			{
				{
					IDrawingSheet sheet = browser.getContext().getActiveDrawingSheet();
					com.renvonix.geometry.ExtentUV extentUV = sheet.getExtents(false);
					com.renvonix.ui.directX.GeometryCanvas cnvs = browser.getActiveSheetViewer().getCanvas();
					cnvs.printPreview(extentUV, sheet.hasFHLViews());
				}
			}

			public PrintPreviewCommand(DrawingBrowser b)
			{
				this.browser = b;
			}
		}

		[InnerAttribute()]
		[JavaFlags(0x20)]
		public partial class RedlineColorCommand : com.renvonix.ui.MenuCommand
		{
			[JavaFlags(0x10)]
			public readonly DrawingBrowser browser;

			/// <summary>The colour of a colour reference (0x00BBGGRR), as the redline mediator keeps it.</summary>
			private com.ms.wfc.ui.Color getColor(int colorRef)
			{
				// The int is wrapped as it is, with no byte reordering done here.
				return new com.ms.wfc.ui.Color(colorRef);
			}

			/// <summary>The colour reference (0x00BBGGRR) of a colour.</summary>
			private int getColorRef(com.ms.wfc.ui.Color color)
			{
				// The value of getRGB is returned without conversion, making this the counterpart
				// of getColor.
				return color.getRGB();
			}
		}
	}

}
