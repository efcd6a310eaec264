/*
 * Menu commands for a drawing browser that set or toggle display and selection options. Each
 * command keeps the browser it was built with. Each time it is asked, it reads the current state
 * again: the first selected element from the browser context, the active sheet viewer's selection
 * filter, or the shared grid options. execute mostly applies the inverse of the current value
 * through the session, the viewer or a grid mediator. isActive reports the current value, and
 * isAvailable or isRequired gate the item. Only the row-height and unmerge-cells commands take
 * table listener state at construction, so they reflect the listener of that moment.
 */
using System;

namespace com.renvonix.drawing.app
{
	
	using ClientContext = com.renvonix.client.ClientContext;
	using ViewDesignInstance = com.renvonix.drawing.client.ViewDesignInstance;
	using GridOptionsMediator = com.renvonix.engineering.client.GridOptionsMediator;
	using Alerter = com.renvonix.utils.Alerter;
	using MenuCommand = com.renvonix.ui.MenuCommand;

	public partial class DrawingCommandFactory
	{
		
		public partial class SetRowHeightCommand : MenuCommand
		{
			/// <summary>
			/// Stores the browser and the active sheet viewer's current listener. The cast requires
			/// that listener to be a DrawingTableListener, so this command can only be built while
			/// a table listener is current.
			/// </summary>
			public SetRowHeightCommand(DrawingBrowser browser) : base()
			{
				this.browser = browser;
				listener = (DrawingTableListener) browser.getActiveSheetViewer().getCurrentListener();
			}
		}

		/// <summary>
		/// Sets the active sheet viewer's selection filter to one fixed value. isActive compares
		/// the whole filter for equality, so commands built with different values cannot report
		/// active at the same time. ToggleSelectionFilterCommand instead tests single bits.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaFlags(0x20)]
		public class SetSelectionFilterCommand : MenuCommand
		{
			[com.ms.vjsharp.cor.JavaFlags(0x10)]
			public readonly DrawingBrowser browser;
			
			/// <summary>
			/// Value written as is by execute and compared for exact equality by isActive.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(0x10)]
			public readonly int filter;
			
			public override void  execute()
			{
				com.renvonix.engineering.ui.SceneViewer sceneViewer = browser.getActiveSheetViewer();
				// With no active sheet viewer the command does nothing.
				if (sceneViewer != null)
				{
					sceneViewer.setSelectionFilter(filter);
				}
			}
			
			public override bool isActive()
			{
				return (browser.getActiveSheetViewer() != null) && (browser.getActiveSheetViewer().getSelectionFilter() == filter);
			}
			
			public override bool isStateful()
			{
				return true;
			}
			
			public override bool inSet()
			{
				return true;
			}
			
			public override Alerter getAlerter()
			{
				return browser.getActiveSheetViewer().getAlerter();
			}
			
			public SetSelectionFilterCommand(DrawingBrowser browser, int filter) : base()
			{
				this.browser = browser;
				this.filter = filter;
			}
		}

		/// <summary>
		/// Writes a topology filter through setTopologySelectionFilter. isActive reads the general
		/// selection filter back, keeps only the bits in the fixed mask 25222 and compares what is
		/// left with filter. Bits outside the mask are dropped by the AND, so they never affect
		/// whether the command reports active.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaFlags(0x20)]
		public class SetTopologySelectionFilterCommand : MenuCommand
		{
			[com.ms.vjsharp.cor.JavaFlags(0x10)]
			public readonly DrawingBrowser browser;
			
			[com.ms.vjsharp.cor.JavaFlags(0x10)]
			public readonly int filter;
			
			public override void  execute()
			{
				com.renvonix.drawing.ui.SheetViewer view = browser.getActiveSheetViewer();
				// The viewer returned here is used directly, so the command expects an active
				// sheet viewer to exist when executed.
				view.setTopologySelectionFilter(filter);
			}
			
			public override bool isActive()
			{
				return (browser.getActiveSheetViewer() != null) && ((browser.getActiveSheetViewer().getSelectionFilter() & 25222) == filter);
			}
			
			public override bool isStateful()
			{
				return true;
			}
			
			public override bool inSet()
			{
				return true;
			}
			
			public override Alerter getAlerter()
			{
				return browser.getActiveSheetViewer().getAlerter();
			}
			
			public SetTopologySelectionFilterCommand(DrawingBrowser browser, int filter) : base()
			{
				this.browser = browser;
				this.filter = filter;
			}
		}

		/// <summary>
		/// Flips the display of exploded view auxiliary data for the first selected drawing view.
		/// It is required when that view has an assembly exploded view, and it is withheld when the
		/// view has clippers.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaFlags(0x20)]
		public class ShowExplodedViewAuxDataCommand : MenuCommand
		{
			[com.ms.vjsharp.cor.JavaFlags(0x10)]
			public readonly DrawingBrowser browser;
			
			public override void  execute()
			{
				// Only a drawing view as the first selected element is acted on. Any other
				// selection makes execute a no-op.
				System.Object firstSelectedElement = browser.getContext().getCurrentFirstSelectedElement();
				if (firstSelectedElement is IDrawingView)
				{
					// The current cursor is saved and the wait cursor is shown around the session
					// call. Afterwards the saved cursor is put back, not a fixed default.
					com.ms.wfc.ui.Cursor savedCursor = browser.getCursor();
					browser.setCursor(com.ms.wfc.ui.Cursor.WAIT);
					IDrawingView view = (IDrawingView) firstSelectedElement;
					// Passes the inverse of the view's current flag, so each run flips it. For
					// example, a view showing the data is sent false.
					browser.getContext().getSession().showExplodedViewAuxData(view, !view.showExplodedViewAuxData());
					browser.setCursor(savedCursor);
				}
			}
			
			public override bool isActive()
			{
				System.Object firstSelectedElement = browser.getContext().getCurrentFirstSelectedElement();
				System.Boolean tempBoolean;
				if (firstSelectedElement is IDrawingView)
				{
					tempBoolean = ((IDrawingView) firstSelectedElement).showExplodedViewAuxData();
				}
				else
				{
					tempBoolean = false;
				}
				return tempBoolean;
			}
			
			/// <summary>
			/// Returns the negation of "selected view has a non-empty clipper set". It is true when
			/// the selection is not a drawing view, when the clipper set is null or when it is
			/// empty. It is false only for a drawing view with at least one clipper.
			/// </summary>
			public override bool isAvailable()
			{
				System.Object firstSelectedElement = browser.getContext().getCurrentFirstSelectedElement();
				System.Boolean tempBoolean;
				if (firstSelectedElement is IDrawingView)
				{
					tempBoolean = !(((IDrawingView) firstSelectedElement).getClipperSet() == null || ((IDrawingView) firstSelectedElement).getClipperSet().isEmpty());
				}
				else
				{
					tempBoolean = false;
				}
				return !tempBoolean;
			}
			
			/// <summary>
			/// True only when the first selected element is a drawing view whose assembly exploded
			/// view is not null.
			/// </summary>
			public override bool isRequired()
			{
				System.Object firstSelectedElement = browser.getContext().getCurrentFirstSelectedElement();
				System.Boolean tempBoolean;
				if (firstSelectedElement is IDrawingView)
				{
					tempBoolean = ((IDrawingView) firstSelectedElement).getAssemblyExplodedView() != null;
				}
				else
				{
					tempBoolean = false;
				}
				return tempBoolean;
			}
			
			public ShowExplodedViewAuxDataCommand(DrawingBrowser browser) : base()
			{
				this.browser = browser;
			}
		}

		/// <summary>
		/// Flips hidden-line display for the selected drawing view through the session. It uses the
		/// same wait cursor and inversion as the exploded view command and is available whenever
		/// the first selected element is a drawing view.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaFlags(0x20)]
		public class ShowHiddenLinesCommand : MenuCommand
		{
			[com.ms.vjsharp.cor.JavaFlags(0x10)]
			public readonly DrawingBrowser browser;
			
			public override void  execute()
			{
				System.Object firstSelectedElement = browser.getContext().getCurrentFirstSelectedElement();
				if (firstSelectedElement is IDrawingView)
				{
					com.ms.wfc.ui.Cursor savedCursor = browser.getCursor();
					browser.setCursor(com.ms.wfc.ui.Cursor.WAIT);
					IDrawingView view = (IDrawingView) firstSelectedElement;
					browser.getContext().getSession().showHiddenLines(view, !view.showHiddenLines());
					browser.setCursor(savedCursor);
				}
			}
			
			public override bool isActive()
			{
				System.Object firstSelectedElement = browser.getContext().getCurrentFirstSelectedElement();
				System.Boolean tempBoolean;
				if (firstSelectedElement is IDrawingView)
				{
					tempBoolean = ((IDrawingView) firstSelectedElement).showHiddenLines();
				}
				else
				{
					tempBoolean = false;
				}
				return tempBoolean;
			}
			
			public override bool isAvailable()
			{
				return browser.getContext().getCurrentFirstSelectedElement() is IDrawingView;
			}
			
			public ShowHiddenLinesCommand(DrawingBrowser browser) : base()
			{
				this.browser = browser;
			}
		}

		/// <summary>
		/// Flips tangent-edge display for the selected drawing view through the session. It follows
		/// the same pattern as ShowHiddenLinesCommand, with availability tied to a drawing view
		/// being first selected.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaFlags(0x20)]
		public class ShowTangentEdgesCommand : MenuCommand
		{
			[com.ms.vjsharp.cor.JavaFlags(0x10)]
			public readonly DrawingBrowser browser;
			
			public override void  execute()
			{
				System.Object firstSelectedElement = browser.getContext().getCurrentFirstSelectedElement();
				if (firstSelectedElement is IDrawingView)
				{
					com.ms.wfc.ui.Cursor savedCursor = browser.getCursor();
					browser.setCursor(com.ms.wfc.ui.Cursor.WAIT);
					IDrawingView view = (IDrawingView) firstSelectedElement;
					browser.getContext().getSession().showTangentEdges(view, !view.showTangentEdges());
					browser.setCursor(savedCursor);
				}
			}
			
			public override bool isActive()
			{
				System.Object firstSelectedElement = browser.getContext().getCurrentFirstSelectedElement();
				System.Boolean tempBoolean;
				if (firstSelectedElement is IDrawingView)
				{
					tempBoolean = ((IDrawingView) firstSelectedElement).showTangentEdges();
				}
				else
				{
					tempBoolean = false;
				}
				return tempBoolean;
			}
			
			public override bool isAvailable()
			{
				return browser.getContext().getCurrentFirstSelectedElement() is IDrawingView;
			}
			
			public ShowTangentEdgesCommand(DrawingBrowser browser) : base()
			{
				this.browser = browser;
			}
		}

		/// <summary>
		/// Plugin command whose availability depends on the rollover object from the context of the
		/// browser viewer's current listener, not on the selection.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaFlags(0x20)]
		public class ShowPropertiesCommand : com.renvonix.engineering.app.SketchPluginCommand
		{
			[com.ms.vjsharp.cor.JavaFlags(0x10)]
			public readonly DrawingBrowser browser;
			
			public override bool isAvailable()
			{
				// Branches on the listener type. A block listener accepts a block dimension,
				// tagged field definition or block instance. A drawing view listener accepts only
				// a view dimension. Any other listener or rollover gives false.
				com.renvonix.ui.directX.GeometryListener listener = browser.getViewer().getListenerContext().getCurrentListener();
				if (listener is com.renvonix.engineering.app.BlockListener)
				{
					System.Object rollover = ((com.renvonix.engineering.app.BlockListener) listener).getContext().getRollover();
					if (rollover is com.renvonix.engineering.IBlockDimension || rollover is com.renvonix.engineering.ITaggedFieldDefinition || rollover is com.renvonix.engineering.IBlockInstance)
					{
						return true;
					}
				}
				else if (listener is DrawingViewListener)
				{
					System.Object selected = ((DrawingViewListener) listener).getContext().getRollover();
					if (selected is IViewDimension)
					{
						return true;
					}
				}
				return false;
			}
			
			/// <summary>
			/// The engineering browser and plugin class go to the SketchPluginCommand base. The
			/// drawing browser is kept for the availability check.
			/// </summary>
			public ShowPropertiesCommand(com.renvonix.engineering.app.EngineeringBrowser engineeringBrowser, java.lang.Class pluginClass, DrawingBrowser browser) : base(engineeringBrowser, pluginClass)
			{
				this.browser = browser;
			}
		}

		/// <summary>
		/// Toggles a per-view flag kept on the browser, then asks the session to show that view's
		/// design in the explorer. isActive reports the browser's flag for the selected view.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaFlags(0x20)]
		public class ShowViewDesignInExplorerCommand : MenuCommand
		{
			[com.ms.vjsharp.cor.JavaFlags(0x10)]
			public readonly DrawingBrowser browser;
			
			public override void  execute()
			{
				System.Object firstSelectedElement = browser.getContext().getCurrentFirstSelectedElement();
				if (firstSelectedElement is IDrawingView)
				{
					IDrawingView view = (IDrawingView) firstSelectedElement;
					// The browser flag is flipped before the session call, so the call is made
					// after the stored value has changed.
					browser.setShowViewDesignInExplorer(view, !browser.getShowViewDesignInExplorer(view));
					browser.getContext().getSession().showViewDesignInExplorer(view);
				}
			}
			
			public override bool isActive()
			{
				System.Object firstSelectedElement = browser.getContext().getCurrentFirstSelectedElement();
				System.Boolean tempBoolean;
				if (firstSelectedElement is IDrawingView)
				{
					tempBoolean = browser.getShowViewDesignInExplorer((IDrawingView) firstSelectedElement);
				}
				else
				{
					tempBoolean = false;
				}
				return tempBoolean;
			}
			
			public override bool isAvailable()
			{
				return browser.getContext().getCurrentFirstSelectedElement() is IDrawingView;
			}
			
			public ShowViewDesignInExplorerCommand(DrawingBrowser browser) : base()
			{
				this.browser = browser;
			}
		}

		/// <summary>
		/// Flips the snap-to-grid option. It is offered only while the browser is sketching.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaFlags(0x20)]
		public class SnapToGridCommand : MenuCommand
		{
			[com.ms.vjsharp.cor.JavaFlags(0x10)]
			public readonly DrawingBrowser browser;
			
			public override void  execute()
			{
				// A fresh mediator is built for each call. Its snap value is read, inverted, set
				// and then committed.
				GridOptionsMediator mediator = new GridOptionsMediator(true);
				System.Boolean current = mediator.snapToGrid();
				mediator.setSnapToGrid(!current);
				mediator.commit();
			}
			
			public override bool isAvailable()
			{
				// Availability depends on sketching, while isActive reports the grid option
				// regardless of that.
				return browser.isSketching();
			}
			
			public override bool isActive()
			{
				GridOptionsMediator mediator = new GridOptionsMediator(true);
				return mediator.snapToGrid();
			}
			
			public override bool isStateful()
			{
				return true;
			}
			
			/// <summary>
			/// The alerter comes from the user profile of the client context singleton, not from a
			/// viewer.
			/// </summary>
			public override Alerter getAlerter()
			{
				return ClientContext.getSingleton().getUserProfile();
			}
			
			public SnapToGridCommand(DrawingBrowser browser) : base()
			{
				this.browser = browser;
			}
		}

		/// <summary>
		/// Shows or hides the grid through a fresh mediator and commits the change. It is available
		/// only while sketching.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaFlags(0x20)]
		public class ToggleGridCommand : MenuCommand
		{
			[com.ms.vjsharp.cor.JavaFlags(0x10)]
			public readonly DrawingBrowser browser;
			
			public override void  execute()
			{
				GridOptionsMediator mediator = new GridOptionsMediator(true);
				// current holds the new visibility, not the old. For example, a shown grid gives
				// current false, so the grid is hidden and snap is turned off. Turning the grid on
				// leaves snap as it was.
				System.Boolean current = !mediator.isVisible();
				mediator.setVisible(current);
				if (!current)
					mediator.setSnapToGrid(false);
				// One commit covers both the visibility change and any snap change.
				mediator.commit();
			}
			
			public override bool isAvailable()
			{
				return browser.isSketching();
			}
			
			public override bool isActive()
			{
				GridOptionsMediator mediator = new GridOptionsMediator(true);
				return mediator.isVisible();
			}
			
			public override bool isStateful()
			{
				return true;
			}
			
			public override Alerter getAlerter()
			{
				return ClientContext.getSingleton().getUserProfile();
			}
			
			public ToggleGridCommand(DrawingBrowser browser) : base()
			{
				this.browser = browser;
			}
		}

		/// <summary>
		/// Adds or removes the bits of filter in the viewer's selection filter. Unlike
		/// SetSelectionFilterCommand, several of these commands can report active together.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaFlags(0x20)]
		public class ToggleSelectionFilterCommand : MenuCommand
		{
			[com.ms.vjsharp.cor.JavaFlags(0x10)]
			public readonly DrawingBrowser browser;
			
			[com.ms.vjsharp.cor.JavaFlags(0x10)]
			public readonly int filter;
			
			public override void  execute()
			{
				com.renvonix.drawing.ui.SheetViewer view = browser.getActiveSheetViewer();
				int currentFilter = view.getSelectionFilter();
				// Every bit of filter must be set to count as present. If only some are, the else
				// branch ORs in the rest. For example, current 0b0110 with filter 0b0100 is
				// present and becomes 0b0010. With filter 0b1100 it is only partly present and
				// becomes 0b1110.
				if ((currentFilter & filter) == filter)
				{
					//remove selection filter
					int not = filter ^ - 1;
                    view.setSelectionFilter((currentFilter & not));
				}
				else
				{
					//add selection filter
					((com.renvonix.engineering.ui.SceneViewer) view).setSelectionFilter(currentFilter | filter);
				}
			}
			
			public override bool isActive()
			{
				// Applies the same all-bits test as execute and returns false when there is no
				// active sheet viewer.
				return (browser.getActiveSheetViewer() != null) && ((browser.getActiveSheetViewer().getSelectionFilter() & filter) == filter);
			}
			
			public override bool isStateful()
			{
				return true;
			}
			
			public override Alerter getAlerter()
			{
				return browser.getActiveSheetViewer().getAlerter();
			}
			
			public ToggleSelectionFilterCommand(DrawingBrowser browser, int filter) : base()
			{
				this.browser = browser;
				this.filter = filter;
			}
		}

		/// <summary>
		/// Toggles whether the selected item is cut by a section view. execute, isActive and
		/// isRequired handle three kinds in the same order: a view design instance, a projected
		/// object, and a view edge. For the edge, the part's member is looked up by GUID in its
		/// view.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaFlags(0x20)]
		public class ToggleViewDesignSectionCommand : MenuCommand
		{
			[com.ms.vjsharp.cor.JavaFlags(0x10)]
			public readonly DrawingBrowser browser;
			
			public override void  execute()
			{
				// canCut stays false for any other selection, so implementUncutSelection is then
				// called with true.
				System.Boolean canCut = false;
				System.Object firstSelectedElement = browser.getContext().getCurrentFirstSelectedElement();
				if (firstSelectedElement is ViewDesignInstance)
				{
					ViewDesignInstance instance = (ViewDesignInstance) firstSelectedElement;
					IDrawingView view = instance.getView();
					canCut = instance.canSectionCut();
				}
				else if (firstSelectedElement is IProjectedObject)
				{
					canCut = ((IProjectedObject) firstSelectedElement).canSectionCut();
				}
				else if (firstSelectedElement is com.renvonix.drawing.client.ViewEdgeInstance)
				{
					com.renvonix.drawing.client.ViewEdgeInstance edgeInstance = (com.renvonix.drawing.client.ViewEdgeInstance) firstSelectedElement;
					com.renvonix.drawing.client.ViewPartInstance partInstance = edgeInstance.getPart();
					canCut = partInstance.getView().getMemberCanSectionCut(partInstance.getMember().getGuid());
				}
				// The inverse is passed. An item that can currently be cut is asked to become
				// uncut, and one that cannot is asked to become cut again.
				DrawingCommandFactory.implementUncutSelection(browser, !canCut);
			}
			
			public override bool isActive()
			{
				// Reports active only when the command is required. It is then true when the
				// selected item cannot be section cut.
				if (isRequired())
				{
					System.Object firstSelectedElement = browser.getContext().getCurrentFirstSelectedElement();
					if (firstSelectedElement is ViewDesignInstance)
					{
						return !((ViewDesignInstance) firstSelectedElement).canSectionCut();
					}
					if (firstSelectedElement is IProjectedObject)
					{
						return !((IProjectedObject) firstSelectedElement).canSectionCut();
					}
					if (firstSelectedElement is com.renvonix.drawing.client.ViewEdgeInstance)
					{
						com.renvonix.drawing.client.ViewEdgeInstance edgeInstance = (com.renvonix.drawing.client.ViewEdgeInstance) firstSelectedElement;
						com.renvonix.drawing.client.ViewPartInstance partInstance = edgeInstance.getPart();
						return !partInstance.getView().getMemberCanSectionCut(partInstance.getMember().getGuid());
					}
				}
				return false;
			}
			
			public override bool isRequired()
			{
				// True only when the item's drawing view is a section view whose design is an
				// assembly. For a view edge, that view is taken from the edge's part.
				System.Object firstSelectedElement = browser.getContext().getCurrentFirstSelectedElement();
				if (firstSelectedElement is ViewDesignInstance)
				{
					ViewDesignInstance instance = (ViewDesignInstance) firstSelectedElement;
					if (instance.getView() is ISectionView && instance.getView().getDesign() is com.renvonix.design.IDesignAssembly)
						return true;
				}
				else if (firstSelectedElement is IProjectedObject)
				{
					IProjectedObject instance = (IProjectedObject) firstSelectedElement;
					if (instance.getDrawingView() is ISectionView && instance.getDrawingView().getDesign() is com.renvonix.design.IDesignAssembly)
						return true;
				}
				else if (firstSelectedElement is com.renvonix.drawing.client.ViewEdgeInstance)
				{
					com.renvonix.drawing.client.ViewEdgeInstance edgeInstance = (com.renvonix.drawing.client.ViewEdgeInstance) firstSelectedElement;
					com.renvonix.drawing.client.ViewPartInstance partInstance = edgeInstance.getPart();
					if (partInstance.getView() is ISectionView && partInstance.getView().getDesign() is com.renvonix.design.IDesignAssembly)
						return true;
				}
				return false;
			}
			
			public ToggleViewDesignSectionCommand(DrawingBrowser browser) : base()
			{
				this.browser = browser;
			}
		}

		/// <summary>
		/// Hides or shows the selected view design instance through implementHideSelection.
		/// isActive is true when the instance is not visible, and the command is available only for
		/// a view design instance.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaFlags(0x20)]
		public class ToggleViewDesignProjectionCommand : MenuCommand
		{
			[com.ms.vjsharp.cor.JavaFlags(0x10)]
			public readonly DrawingBrowser browser;
			
			public override void  execute()
			{
				System.Boolean hidden = false;
				System.Object firstSelectedElement = browser.getContext().getCurrentFirstSelectedElement();
				if (firstSelectedElement is ViewDesignInstance)
				{
					ViewDesignInstance instance = (ViewDesignInstance) firstSelectedElement;
					IDrawingView view = instance.getView();
					// Despite its name, hidden takes isVisible. The call below therefore receives
					// true for a visible instance and false for a hidden one, which flips its
					// state. Any other selection leaves hidden false and passes true.
					hidden = instance.isVisible();
				}
				DrawingCommandFactory.implementHideSelection(browser, !hidden);
			}
			
			public override bool isActive()
			{
				System.Object firstSelectedElement = browser.getContext().getCurrentFirstSelectedElement();
				System.Boolean tempBoolean;
				if (firstSelectedElement is ViewDesignInstance)
				{
					tempBoolean = !((ViewDesignInstance) firstSelectedElement).isVisible();
				}
				else
				{
					tempBoolean = false;
				}
				return tempBoolean;
			}
			
			public override bool isAvailable()
			{
				System.Object firstSelectedElement = browser.getContext().getCurrentFirstSelectedElement();
				return firstSelectedElement is ViewDesignInstance;
			}
			
			public ToggleViewDesignProjectionCommand(DrawingBrowser browser) : base()
			{
				this.browser = browser;
			}
		}

		/// <summary>
		/// Unmerges the table cells selected when the command was built. It is available only when
		/// every one of those cells has merged borders.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaFlags(0x20)]
		public class UnmergeTableCellsCommand : MenuCommand
		{
			private DrawingTableListener listener;
			
			private com.fenvovio.jgl.HashSet selectedCells;
			
			[com.ms.vjsharp.cor.JavaFlags(0x10)]
			public readonly DrawingBrowser browser;
			
			public override void  execute()
			{
				// Uses the captured cell set and the table from the captured listener's adapter,
				// then clears the listener's selection.
				browser.getContext().getSession().unmergeTableCells(selectedCells, listener.getDrawingTableAdapter().getDrawingTable());
				listener.clearSelection();
			}
			
			public override bool isAvailable()
			{
				// Walks the captured set and returns false at the first cell with zero merged
				// borders. Otherwise it returns true, which includes an empty set because the loop
				// never runs.
				com.fenvovio.jgl.ForwardIterator iterator = selectedCells.start();
				while (!iterator.atEnd())
				{
					ITableCell cell = (ITableCell) iterator.nextElement();
					if (cell.getMergedBorders() == 0)
						return false;
				}
				return true;
			}
			
			public UnmergeTableCellsCommand(DrawingBrowser browser) : base()
			{
				this.browser = browser;
				// The cast requires the active sheet viewer's current listener to be a
				// DrawingTableListener. The reference to its selected cell set is taken once here
				// and reused by later calls.
				listener = (DrawingTableListener) browser.getActiveSheetViewer().getCurrentListener();
				selectedCells = listener.getSelectedCells();
			}
		}

		/// <summary>
		/// Flips perspective display for a selected principal view through the session. The type
		/// test is for IPrincipalView while execute casts to IDrawingView, so the selected object
		/// must implement both.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaFlags(0x20)]
		public class UsePerspectiveCommand : MenuCommand
		{
			[com.ms.vjsharp.cor.JavaFlags(0x10)]
			public readonly DrawingBrowser browser;
			
			public override void  execute()
			{
				System.Object firstSelectedElement = browser.getContext().getCurrentFirstSelectedElement();
				if (firstSelectedElement is IPrincipalView)
				{
					IDrawingView view = (IDrawingView) firstSelectedElement;
					browser.getContext().getSession().showWithPerspective(view, !view.showWithPerspective());
				}
			}
			
			public override bool isActive()
			{
				System.Object firstSelectedElement = browser.getContext().getCurrentFirstSelectedElement();
				System.Boolean tempBoolean;
				if (firstSelectedElement is IPrincipalView)
				{
					tempBoolean = ((IPrincipalView)firstSelectedElement).showWithPerspective();
				}
				else
				{
					tempBoolean = false;
				}
				return tempBoolean;
			}
			
			public override bool isAvailable()
			{
				return browser.getContext().getCurrentFirstSelectedElement() is IPrincipalView;
			}
			
			public UsePerspectiveCommand(DrawingBrowser browser) : base()
			{
				this.browser = browser;
			}
		}
	}
}
