/*
 * Builds the menu commands for the drawing browser's View menu. These cover next and previous
 * view, zoom to fit, zoom to selection, viewer splitting, the drawing properties and options
 * pages, and several toggle and mode commands. Each command keeps only the DrawingBrowser and
 * looks up the active SheetViewer through getViewer every time it executes or is queried. This
 * means a command follows whichever viewer is active at that moment, not the one that was active
 * when the command was built. The static new* methods are the intended way to create commands, and
 * SplitCommand can only be built through them.
 */
using com.renvonix.ui;
using com.renvonix.utils;
using com.renvonix.ui.directX;
using com.renvonix.drawing.app;
using com.renvonix.geometry;
using com.renvonix.drawing.client;
using com.renvonix.engineering;
using com.renvonix.engineering.client;
using com.fenvovio.jgl;

namespace com.renvonix.drawing.ui
{


	/// <summary>
	/// View menu command factory methods.
	/// </summary>
	public partial class ViewCommandFactory
	{
		public class DrawingPropertiesCommand : MenuCommand
		{
			public readonly DrawingBrowser browser; 
			
			public override void  execute()
			{
				// After the properties page call returns, the selection in the browser's own
				// context is cleared.
				DrawingPropertiesPage.show(browser);
                browser.getContext().clearSelection();
			}
			
			public DrawingPropertiesCommand(DrawingBrowser b)
			{
				browser = b;
			}
		}
		/// <summary>
		/// Opens the same DrawingOptionsPage as EditProfileOptionsCommand; the only difference is
		/// that this command passes true as the flag.
		/// </summary>
		public class EditGridOptionsCommand : MenuCommand
		{
			public readonly DrawingBrowser browser; 
			
			public override void  execute()
			{
				DrawingOptionsPage.show(browser, true);
			}
			
			/// <summary>
			/// The command is offered only while the browser is sketching.
			/// </summary>
			public override bool isAvailable()
			{
				return browser.isSketching();
			}
			
			public EditGridOptionsCommand(DrawingBrowser b)
			{
				browser = b;
			}
		}
		/// <summary>
		/// Passes false to DrawingOptionsPage and does not override isAvailable, so MenuCommand's
		/// default availability applies.
		/// </summary>
		public class EditProfileOptionsCommand : MenuCommand
		{
			public readonly DrawingBrowser browser; 
			
			public override void  execute()
			{
				DrawingOptionsPage.show(browser, false);
			}
			
			public EditProfileOptionsCommand(DrawingBrowser b)
			{
				browser = b;
			}
		}
		public class NextViewCommand : MenuCommand
		{
			public readonly DrawingBrowser browser;
			
			public override void  execute()
			{
				getViewer(browser).nextView();
			}
			
			/// <summary>
			/// Returns the viewer's change alerter rather than its plain alerter, as
			/// PreviousViewCommand also does, so menu state is refreshed when the view history
			/// changes.
			/// </summary>
			public override Alerter getAlerter()
			{
				return getViewer(browser).getChangeAlerter();
			}
			
			/// <summary>
			/// Delegates to the viewer, so the item is disabled at the end of the view history.
			/// </summary>
			public override bool isAvailable()
			{
				return getViewer(browser).canNextView();
			}
			
			public NextViewCommand(DrawingBrowser b)
			{
				browser = b;
			}
		}
		public class PreviousViewCommand : MenuCommand
		{
			public readonly DrawingBrowser browser; 
			
			public override void  execute()
			{
				getViewer(browser).previousView();
			}
			
			public override Alerter getAlerter()
			{
				return getViewer(browser).getChangeAlerter();
			}
			
			public override bool isAvailable()
			{
				return getViewer(browser).canPreviousView();
			}
			
			public PreviousViewCommand(DrawingBrowser b)
			{
				browser = b;
			}
		}
		public class ZoomToFitCommand : MenuCommand
		{
			public readonly DrawingBrowser browser; 
			
			public override void  execute()
			{
				// A missing active viewer is skipped silently. Any exception raised while zooming
				// is wrapped and sent to the application's problem reporter instead of reaching
				// the menu.
				try
				{
					SheetViewer viewer = browser.getActiveSheetViewer();
					if (viewer != null)
						viewer.zoomToFit();
				}
				catch (System.Exception err)
				{
					ApplicationContext.getSingleton().getProblemReporter().report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(err));
				}
			}
			
			/// <summary>
			/// The command is available when no geometry listener is installed; otherwise the
			/// current listener decides.
			/// </summary>
			public override bool isAvailable()
			{
				GeometryListener gl = browser.getActiveSheetViewer().getCurrentListener();
				return gl == null || gl.canZoomToFit();
			}
			
			public ZoomToFitCommand(DrawingBrowser b)
			{
				browser = b;
			}
		}
		/// <summary>
		/// One class serves all four split variants and holds only an orientation code. The factory
		/// passes 1 for horizontal, 2 for vertical, 3 for four ways and 0 for unsplit.
		/// </summary>
		private sealed class SplitCommand:ViewerCommand
		{
			private int orientation;
			
			public override void  execute()
			{
				getViewer(browser).split(orientation);
			}
			
			/// <summary>
			/// The item shows as active when the viewer's current splitter orientation equals this
			/// command's code. For example, the vertical command (2) is active while
			/// getSplitterOrientation returns 2.
			/// </summary>
			public override bool isActive()
			{
				return getViewer(browser).getSplitterOrientation() == orientation;
			}
			
			/// <summary>
			/// Every split command reports true here.
			/// </summary>
			public override bool inSet()
			{
				return true;
			}
			
			internal SplitCommand(DrawingBrowser editor, int orientation):base(editor)
			{
				this.orientation = orientation;
			}
		}
		/// <summary>
		/// Abstract base that marks a viewer command as stateful; it adds nothing else.
		/// </summary>
		abstract public class ModalCommand:ViewerCommand
		{
			
			public override bool isStateful()
			{
				return true;
			}
			
			internal ModalCommand(DrawingBrowser browser):base(browser)
			{
			}
		}
		abstract public class ViewerCommand:MenuCommand
		{
			
			/// <summary>
			/// Uses the active viewer's general alerter, so each subclass refreshes on viewer
			/// alerts.
			/// </summary>
			public override Alerter getAlerter()
			{
				return getViewer(browser).getAlerter();
			}
			
			/// <summary>
			/// Shared with subclasses such as SplitCommand, which pass it to getViewer.
			/// </summary>
			protected DrawingBrowser browser;
			
			internal ViewerCommand(DrawingBrowser browser)
			{
				this.browser = browser;
			}
		}
		public class ZoomToSelectionCommand : MenuCommand
		{
			public readonly DrawingBrowser browser;
			
			/// <summary>
			/// Builds one sheet-space extent that covers every selected element and zooms the
			/// active viewer to it.
			/// </summary>
			public override void  execute()
			{
				Sequence selected = browser.getContext().getCurrentSelectedElements();
				ExtentUV selecterExtent = null;
				SheetViewer viewer = getViewer(browser);

				// Only the first matching branch runs, so an element that is an ISheetInhabitant
				// always uses its own extents even if it also implements one of the later
				// interfaces. Elements that match no branch add nothing.
				for (ForwardIterator iter = selected.start(); !iter.atEnd(); )
				{
					object element = iter.nextElement();
					ExtentUV extent = null;
					if (element is ISheetInhabitant)
					{
						ISheetInhabitant elem = (ISheetInhabitant) element;
						extent = elem.getExtents();
					}
					else if (element is IBlockPrimitive)
					{
						// The figure extent is in the owning component's view space. It is mapped
						// to sheet space only when the owner found by the scene builder is a sheet
						// inhabitant; otherwise it is used as is.
						IBlockPrimitive prim = (IBlockPrimitive) element;
						extent = prim.getFigure().getExtents();
						IDraftingComponent owner = viewer.getDrawingSceneBuilder().getDraftingComponent(prim);
						if (owner is ISheetInhabitant)
						{
							TransformUV t = ((ISheetInhabitant) owner).viewToSheet();
							extent = new ExtentUV(t.transform(extent.lower), t.transform(extent.upper));
						}
					}
					else if (element is IProjectedSegment)
					{
						// A projected segment always carries its own drawing view, so its extent
						// is always converted with that view's viewToSheet.
						IProjectedSegment prim = (IProjectedSegment) element;
						IDrawingView view = prim.getDrawingView();
						extent = prim.getFigure().getExtents();
						// Only the lower and upper corners are transformed to form the new extent.
						TransformUV t = view.viewToSheet();
						extent = new ExtentUV(t.transform(extent.lower), t.transform(extent.upper));
					}
					else if (element is IBlockInstance)
					{
						// Handled like a block primitive, except that the instance's own extents
						// are used instead of a figure's.
						IBlockInstance instance = (IBlockInstance) element;
						extent = instance.getExtents();
						IDraftingComponent owner = viewer.getDrawingSceneBuilder().getDraftingComponent(instance);
						if (owner is ISheetInhabitant)
						{
							TransformUV t = ((ISheetInhabitant) owner).viewToSheet();
							extent = new ExtentUV(t.transform(extent.lower), t.transform(extent.upper));
						}
					}
					else if (element is IBlockDimension || element is IViewDimension)
					{
						// Both dimension kinds are reduced to a block dimension plus an owner. A
						// block dimension's owner comes from the scene builder, while a view
						// dimension supplies its owner and underlying block dimension directly.
						IBlockDimension blockDim = null;
						IDraftingComponent owner = null;
						if (element is IBlockDimension)
						{
							blockDim = (IBlockDimension) element;
							owner = viewer.getDrawingSceneBuilder().getDraftingComponent(blockDim);
						}
						else
						{
							IViewDimension viewDim = (IViewDimension) element;
							blockDim = viewDim.getBlockDimension();
							owner = viewDim.getOwner();
						}
						// The dimension's extent is taken from the block dimension in both cases
						// and then transformed only if the owner is a sheet inhabitant.
						extent = blockDim.getDimension().getExtents();
						if (owner is ISheetInhabitant)
						{
							TransformUV t = ((ISheetInhabitant) owner).viewToSheet();
							extent = new ExtentUV(t.transform(extent.lower), t.transform(extent.upper));
						}
					}
					else if (element is IAnnotationHolder)
					{
						// The annotation extent is used without any transform.
						extent = ((IAnnotationHolder) element).getAnnotation().getExtents();
					}

					// The first non-null extent becomes the accumulator, and each later one is
					// merged into it with union.
					if (extent != null)
						selecterExtent = selecterExtent != null ? selecterExtent.union(extent) : extent;
				}

				// If nothing with extents was selected, or the combined extent is empty, the view
				// is left unchanged.
				if (selecterExtent != null && !selecterExtent.isEmpty())
				{
					// The zoom and the invalidate are bracketed by start and stop calls on the
					// viewer, in this order.
					viewer.startChangingView();
					viewer.getCanvas().zoom(selecterExtent);
					viewer.invalidate();
					viewer.stopChangingView();
				}
			}
			
			public ZoomToSelectionCommand(DrawingBrowser b)
			{
				browser = b;
			}
		}

		/// <summary>
		/// Factory methods; each returns a new command bound to the given browser.
		/// </summary>
		public static MenuCommand newNextView(DrawingBrowser browser)
		{
			return new NextViewCommand(browser);
		}
		
		public static MenuCommand newPreviousView(DrawingBrowser browser)
		{
			return new PreviousViewCommand(browser);
		}
		
		public static MenuCommand newZoomToFit(DrawingBrowser browser)
		{
			return new ZoomToFitCommand(browser);
		}
		
		public static MenuCommand newZoomToSelection(DrawingBrowser browser)
		{
			return new ZoomToSelectionCommand(browser);
		}
		
		public static MenuCommand newEditGridOptions(DrawingBrowser browser)
		{
			return new EditGridOptionsCommand(browser);
		}
		
		public static MenuCommand newDrawingProperties(DrawingBrowser browser)
		{
			return new DrawingPropertiesCommand(browser);
		}
		
		public static MenuCommand newEditProfileOptions(DrawingBrowser browser)
		{
			return new EditProfileOptionsCommand(browser);
		}

		/// <summary>
		/// These four differ only in the orientation code stored in SplitCommand.
		/// </summary>
		public static MenuCommand newSplitViewerHorizontally(DrawingBrowser editor)
		{
			return new SplitCommand(editor, 1);
		}
		
		public static MenuCommand newSplitViewerVertically(DrawingBrowser editor)
		{
			return new SplitCommand(editor, 2);
		}
		
		public static MenuCommand newSplitViewerFourWays(DrawingBrowser editor)
		{
			return new SplitCommand(editor, 3);
		}
		
		public static MenuCommand newUnSplitViewer(DrawingBrowser editor)
		{
			return new SplitCommand(editor, 0);
		}
		
		/// <summary>
		/// The toggle commands receive the editor as both of their constructor arguments.
		/// </summary>
		public static MenuCommand newToggleAnnotations(DrawingBrowser editor)
		{
			return new ShowAnnotationsCommand(editor, editor);
		}
		
		public static MenuCommand newToggleConstraints(DrawingBrowser editor)
		{
			return new ShowConstraintsCommand(editor, editor);
		}
		
		public static MenuCommand newToggleDrawingExplorer(DrawingBrowser editor)
		{
			return new ShowLeftDockingBarCommand(editor, editor);
		}
		
		public static MenuCommand newToggleMarkups(DrawingBrowser editor)
		{
			return new ShowMarkupsCommand(editor, editor);
		}
		
		public static MenuCommand newZoomMode(DrawingBrowser browser)
		{
			return new ZoomCommand(browser);
		}
		
		public static MenuCommand newSetSelectMode(DrawingBrowser browser)
		{
			return new ViewListenerCommand(browser);
		}
		
		public static MenuCommand newZoomToRectangle(DrawingBrowser browser)
		{
			return new ZoomRectangleCommand(browser);
		}
		
		public static MenuCommand newPanMode(DrawingBrowser browser)
		{
			return new PanCommand(browser);
		}
		
		/// <summary>
		/// Reads the context through the active viewer, whereas DrawingPropertiesCommand uses the
		/// browser's context directly.
		/// </summary>
		public static DrawingContext getContext(DrawingBrowser browser)
		{
			return getViewer(browser).getContext();
		}
		
		/// <summary>
		/// Every command in this file resolves its viewer through this method.
		/// </summary>
		public static SheetViewer getViewer(DrawingBrowser browser)
		{
			return browser.getActiveSheetViewer();
		}
	}
}
