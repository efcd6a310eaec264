/*
 * Builds the menu commands behind the design editor's view controls. Each static factory method
 * wraps the editor or scene owner it is given in a MenuCommand, and the nested command classes
 * supply execute, availability, active-state and alerter behaviour for the menu. Commands that act
 * on the view do not store a viewer; they call getViewer when they run, which asks the owner for
 * its active scene viewer, so one command object follows whichever viewer is active at that
 * moment. The roll, orientation and zoom commands wrap their camera changes between
 * startChangingView and stopChangingView. ViewerCommand and ModalCommand are shared bases: the
 * first keeps the owner and takes its alerter from the active viewer, and the second also reports
 * itself as stateful.
 */
using com.renvonix.client;
using com.renvonix.design.app;
using com.renvonix.design.client;
using com.renvonix.design.sketchXYZ;
using com.renvonix.engineering;
using com.renvonix.engineering.app;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.renvonix.geometry;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using com.fenvovio.jgl;
using TreeNode = com.ms.wfc.ui.TreeNode;
using SketchBlockPrimitive = com.renvonix.design.client.sketchXYZ.SketchBlockPrimitive;

namespace com.renvonix.design.ui
{
	public partial class ViewCommandFactory
	{
		/// <summary>
		/// Static, so one value is shared by every ViewCommandFactory instance; it is read back
		/// through getCurrentoggleWireframe.
		/// </summary>
		private static bool currentToggleWireframe;

		/// <summary>
		/// A DesignEditor can be assigned to IDesignSceneOwner, so the same editor object can fill
		/// both constructor parameters of the mode commands built here and in the factories below.
		/// </summary>
		public static MenuCommand newAutoAssemblyMode(DesignEditor editorIn)
		{
			IDesignSceneOwner owner = editorIn;
			return new AutoAssemblyCommand(editorIn, editorIn);
		}

		public static MenuCommand newQuickConstraintMode(DesignEditor editorIn)
		{
			IDesignSceneOwner owner = editorIn;
			return new QuickConstraintsCommand(editorIn, editorIn);
		}

		public static MenuCommand newCollapseChildren(DesignEditor editorIn, bool expandFlag)
		{
			return new CollapseChildrenCommand(editorIn, expandFlag);
		}

		/// <summary>
		/// Expands or collapses the children of the node selected in the feature tree, depending on
		/// expandFlag fixed at construction.
		/// </summary>
		private class CollapseChildrenCommand : MenuCommand
		{
			private readonly DesignEditor editorIn;
			private readonly bool expandFlag;

			public CollapseChildrenCommand(DesignEditor editorIn, bool expandFlag)
			{
				this.editorIn = editorIn;
				this.expandFlag = expandFlag;
			}

			public override void execute()
			{
				DesignExplorer designExplorer = editorIn.getFeatureViewer();
				TreeNode parent = designExplorer.getTree().getSelectedNode();
				// Nothing happens unless the selected node has children and is an AdaptedTreeNode,
				// so a leaf or a plain tree node is left as it is.
				if ((parent.getNodeCount() > 0) && (parent is AdaptedTreeNode))
				{
					// if the selected node is a category, propagate the expansion flag to all its descendants
					IAdapter adapter = ((AdaptedTreeNode)parent).getAdapter();
					// Only a TreeAdapter whose source is a Category gets the flag pushed to every
					// descendant adapter, not just its direct children. For any other source, only
					// the direct child nodes are changed by the loop below.
					if ((adapter is TreeAdapter) && (adapter.getSource() is Category))
					{
						TreeAdapter selectedAdapter = (TreeAdapter)adapter;
						Container descendants = selectedAdapter.getDescendants();
						ForwardIterator iter = descendants.start();
						while (!iter.atEnd())
						{
							TreeAdapter treeAdapter = (TreeAdapter)iter.nextElement();
							treeAdapter.setExpanded(expandFlag);
						}
					}

					((AdaptedTreeNode)parent).updateExpansion();
					// Only the direct child tree nodes are touched here. Each one is expanded or
					// collapsed only when its current state differs from expandFlag, so nodes
					// already in the wanted state get no call.
					TreeNode[] nodes = parent.getNodes();
					for (int i = 0; i < nodes.Length; i++)
					{
						if (expandFlag)
						{
							if (!nodes[i].isExpanded())
								nodes[i].expand();
						}
						else if (nodes[i].isExpanded())
							nodes[i].collapse();
					}
				}
			}

			/// <summary>
			/// The menu entry is offered only for a selected AdaptedTreeNode that has children and
			/// whose adapter source is a Category. Any other selection disables it.
			/// </summary>
			public override bool isAvailable()
			{
				DesignExplorer designExplorer = editorIn.getFeatureViewer();
				TreeNode parent = designExplorer.getTree().getSelectedNode();
				if ((parent.getNodeCount() > 0) && (parent is AdaptedTreeNode))
				{
					//becomes available when selected item is category
					IAdapter adapter = ((AdaptedTreeNode)parent).getAdapter();
					return (adapter.getSource() is Category);
				}
				return false;
			}

			/// <summary>
			/// Uses the alerter of the editor's active scene viewer.
			/// </summary>
			public override Alerter getAlerter()
			{
				return getViewer(editorIn).getAlerter();
			}
		}

		public static MenuCommand newRollCamera(IDesignSceneOwner editorIn, bool clockWise)
		{
			return new RollCameraCommand(editorIn, clockWise);
		}

		/// <summary>
		/// Rolls the camera a quarter turn, in the direction given by clockWise.
		/// </summary>
		private class RollCameraCommand : MenuCommand
		{
			private readonly IDesignSceneOwner editorIn;
			private readonly bool clockWise;

			public RollCameraCommand(IDesignSceneOwner editorIn, bool clockWise)
			{
				this.editorIn = editorIn;
				this.clockWise = clockWise;
			}

			public override void execute()
			{
				// The viewer is fetched once, so the start call, the roll and the stop call all go
				// to the same viewer even if the active viewer changes in between.
				DesignSceneViewer lastViewer = getViewer(editorIn);

				lastViewer.startChangingView();
				// The angle is fixed at 90 degrees, so four runs in the same direction bring the
				// camera back to where it started.
				lastViewer.rollCameraByAngle(90.0, clockWise);
				lastViewer.stopChangingView();
			}
		}

		public static MenuCommand newOrientView(IDesignSceneOwner editorIn, string orientation)
		{
			return new OrientViewCommand(editorIn, orientation);
		}

		/// <summary>
		/// Applies a named orientation taken from the context's custom orientation mediator.
		/// </summary>
		private class OrientViewCommand : MenuCommand
		{
			private readonly IDesignSceneOwner editorIn;
			private readonly string orientation;

			public OrientViewCommand(IDesignSceneOwner editorIn, string orientation)
			{
				this.editorIn = editorIn;
				this.orientation = orientation;
			}

			public override void execute()
			{
				// The mediator returns a Pair whose first element may hold the rotation and whose
				// second element may hold a 2D extent. A null Pair means the name is unknown, and
				// the view is left untouched.
				Pair viewDescription = editorIn.getContext().getCustomOrientationMediator().getOrientation(orientation);
				TransformXYZ transform = null;
				ExtentUV bounds = null;

				if (viewDescription != null)
				{
					getViewer(editorIn).startChangingView();

					// When first is not a TransformXYZ, transform stays null and is still passed
					// to the viewer calls below.
					if (viewDescription.first is TransformXYZ)
						transform = (TransformXYZ)viewDescription.first;
					// With an ExtentUV present, the view zooms to that extent; without one, it
					// zooms to fit the whole scene under the new rotation.
					if (viewDescription.second is ExtentUV)
					{
						bounds = (ExtentUV)viewDescription.second;
						getViewer(editorIn).setViewRotationAndZoomToExtent(transform, bounds);
					}
					else
					{
						getViewer(editorIn).setViewRotationAndZoomToFit(transform);
					}
					getViewer(editorIn).stopChangingView();
				}
			}
		}

		public static MenuCommand newSetDefaultListener(DesignEditor editorIn)
		{
			IDesignSceneOwner owner = editorIn;
			return new DefaultListenerCommand(editorIn, editorIn);
		}

		/// <summary>
		/// The integer is the splitter orientation that SplitCommand passes to split and compares
		/// in isActive. By the factory names, 0 unsplits, 1 splits horizontally, 2 vertically and 3
		/// four ways.
		/// </summary>
		public static MenuCommand newSplitViewerFourWays(DesignEditor editorIn)
		{
			return new SplitCommand(editorIn, 3);
		}

		public static MenuCommand newSplitViewerHorizontally(DesignEditor editorIn)
		{
			return new SplitCommand(editorIn, 1);
		}

		public static MenuCommand newSplitViewerVertically(DesignEditor editorIn)
		{
			return new SplitCommand(editorIn, 2);
		}

		public static MenuCommand newEditGridOptions(DesignEditor editorIn)
		{
			return new EditGridOptionsCommand(editorIn);
		}

		/// <summary>
		/// Opens the options page with its first flag set to true; the profile options command
		/// below passes false to the same page.
		/// </summary>
		private class EditGridOptionsCommand : MenuCommand
		{
			private readonly DesignEditor editorIn;

			public EditGridOptionsCommand(DesignEditor editorIn)
			{
				this.editorIn = editorIn;
			}

			public override void execute()
			{
				DesignOptionsPage.show(editorIn, true);
			}

			/// <summary>
			/// Offered only while the editor is sketching. EditProfileOptionsCommand has no such
			/// override and keeps the MenuCommand default.
			/// </summary>
			public override bool isAvailable()
			{
				return editorIn.isSketching();
			}
		}

		public static MenuCommand newEditProfileOptions(DesignEditor editorIn)
		{
			return new EditProfileOptionsCommand(editorIn);
		}

		private class EditProfileOptionsCommand : MenuCommand
		{
			private readonly DesignEditor editorIn;

			public EditProfileOptionsCommand(DesignEditor editorIn)
			{
				this.editorIn = editorIn;
			}

			public override void execute()
			{
				DesignOptionsPage.show(editorIn, false);
			}
		}

		public static MenuCommand newToggleDesignExplorer(DesignEditor editorIn)
		{
			editorIn.getFeatureViewer();
			IDesignSceneOwner owner = editorIn;
			return new FeatureTreeCommand(editorIn, editorIn);
		}

		public static MenuCommand newRename(DesignEditor editorIn)
		{
			return new RenameCommand(editorIn);
		}

		private class RenameCommand : MenuCommand
		{
			private readonly DesignEditor editorIn;

			public RenameCommand(DesignEditor editorIn)
			{
				this.editorIn = editorIn;
			}

			/// <summary>
			/// The selected item's node in the feature tree goes into label editing; the tree sends
			/// the new name on when the edit ends.
			/// </summary>
			public override void execute()
			{
				com.ms.wfc.ui.TreeNode node = editorIn.getFeatureViewer().getTree().getSelectedNode();
				if (node != null)
				{
					node.beginEdit();
				}
			}

			/// <summary>
			/// Rename is refused in a DesignContext whose mediator is in push-pull, and when
			/// nothing is selected. Otherwise every selected element is checked in turn, and the
			/// first one that breaks its type's rule makes the result false at once. Elements of
			/// other types pass without a check.
			/// </summary>
			public override bool isAvailable()
			{
				bool available;
				if (editorIn.getContext() is DesignContext && editorIn.getContext().isMediatorPushpull())
				{
					available = false;
				}
				else
				{
					Sequence nameableElements = editorIn.getContext().getCurrentSelectedElements();
					if (nameableElements.size() > 0)
					{
						ForwardIterator iter = nameableElements.start();
						while (!iter.atEnd())
						{
							object selectedProtocol = iter.nextElement();
							// Reference geometry is cast to MatingInstance to reach its owning
							// design instance. It can be renamed only when that instance is the
							// current one.
							if (selectedProtocol is ReferenceGeometryInstance)
							{
								DesignInstance owner = ((MatingInstance)selectedProtocol).getOwner();
								if (!owner.isCurrent())
								{
									available = false;
									return available;
								}
							}
							else if (selectedProtocol is SurfaceInstance)
							{
								DesignInstance owner = ((MatingInstance)selectedProtocol).getOwner();
								if (!owner.isCurrent())
								{
									available = false;
									return available;
								}
							}
							else if (selectedProtocol is IDesignSketch)
							{
								// A 2D sketch cannot be renamed in a design boolean context.
								// Outside one, it must belong to the same workspace as the current
								// design's design.
								if (editorIn.getContext().getIsDesignBooleanContext())
								{
									available = false;
									return available;
								}
								IDesignWorkspace sketchOwner = ((IDesignComponent)selectedProtocol).getOwner();
								IDesignWorkspace currentOwner = editorIn.getContext().getCurrentDesign().getDesign().getOwner();
								if (sketchOwner != currentOwner)
								{
									available = false;
									return available;
								}
							}
							else if (selectedProtocol is IDesignSketchXYZ)
							{
								if (editorIn.getContext().getIsDesignBooleanContext())
								{
									available = false;
									return available;
								}
							}
							else if (selectedProtocol is IDesignState)
							{
								if (editorIn.getContext().getIsDesignBooleanContext())
								{
									available = false;
									return available;
								}
							}
							else if (selectedProtocol is DesignConfigurationInstance)
							{
								// Configuration instances depend on a client-wide switch from the
								// ClientContext singleton rather than on the selection itself.
								if (!ClientContext.getSingleton().mayUseDesignConfigurations())
								{
									available = false;
									return available;
								}
							}
						}
					}
					else
					{
						available = false;
						return available;
					}
					available = true;
					return available;
				}
				// Reached only from the push-pull branch, where available was set to false.
				return available;
			}

			/// <summary>
			/// For a configuration instance as the first selected element, the command is required
			/// only when that configuration's design instance is current. Every other first element
			/// gives true.
			/// </summary>
			public override bool isRequired()
			{
				object topObject = editorIn.getContext().getCurrentFirstSelectedElement();
				if (topObject is DesignConfigurationInstance)
				{
					return ((DesignConfigurationInstance)topObject).getDesignInstance().isCurrent();
				}
				return true;
			}
		}

		public static MenuCommand newCustomToolbars(DesignEditor editorIn)
		{
			return new CustomToolbarsCommand(editorIn);
		}

		private class CustomToolbarsCommand : MenuCommand
		{
			private readonly DesignEditor editorIn;

			public CustomToolbarsCommand(DesignEditor editorIn)
			{
				this.editorIn = editorIn;
			}

			public override void execute()
			{
				string prefix = editorIn.getToolbarProfilePrefix();
				// The page is shown modally and disposed as soon as ShowDialog returns.
				CustomToolbarsPage page = new CustomToolbarsPage(editorIn);
				page.ShowDialog();
				page.Dispose();
			}
		}

		public static MenuCommand newSelectToolbars(DesignEditor editorIn)
		{
			return new SelectToolbarsCommand(editorIn);
		}

		private class SelectToolbarsCommand : MenuCommand
		{
			private readonly DesignEditor editorIn;

			public SelectToolbarsCommand(DesignEditor editorIn)
			{
				this.editorIn = editorIn;
			}

			public override void execute()
			{
				string prefix = editorIn.getToolbarProfilePrefix();
				// The last character of the toolbar profile prefix is dropped before it goes to
				// the mediator. For example, a prefix of "View_" becomes "View". An empty prefix
				// would make Substring throw ArgumentOutOfRangeException, so the prefix must have
				// at least one character.
				SelectToolbarsPage page = new SelectToolbarsPage(editorIn, new CustomToolbarsMediator(prefix.Substring(0, prefix.Length - 1)));
				page.showPage();
			}
		}

		public static MenuCommand newUnSplitViewer(DesignEditor editorIn)
		{
			return new SplitCommand(editorIn, 0);
		}

		public static MenuCommand newPanMode(DesignEditor editorIn)
		{
			IDesignSceneOwner owner = editorIn;
			return new PanCommand(editorIn, editorIn);
		}

		public static MenuCommand newRotateMode(DesignEditor editorIn)
		{
			IDesignSceneOwner owner = editorIn;
			return new RotateCommand(editorIn, editorIn);
		}

		public static MenuCommand newSaveJPGSnapshot(IDesignSceneOwner editorIn)
		{
			return new CaptureScreenCommand(editorIn, editorIn);
		}

		public static MenuCommand newSetOrthographic(IDesignSceneOwner editorIn)
		{
			IDesignSceneOwner owner = editorIn;
			return new OrthographicCommand(editorIn, editorIn);
		}

		public static MenuCommand newSetPerspective(IDesignSceneOwner editorIn)
		{
			IDesignSceneOwner owner = editorIn;
			return new PerspectiveCommand(editorIn, editorIn);
		}

		public static MenuCommand newToggleAllReferences(IDesignSceneOwner editorIn)
		{
			IDesignSceneOwner owner = editorIn;
			return new ShowReferenceGeometryCommand(editorIn, editorIn);
		}

		public static MenuCommand newTogglePlanes(IDesignSceneOwner editorIn)
		{
			IDesignSceneOwner owner = editorIn;
			return new ShowPlanesCommand(editorIn, editorIn);
		}

		public static MenuCommand newToggleSurfaces(IDesignSceneOwner editorIn)
		{
			IDesignSceneOwner owner = editorIn;
			return new ShowSurfacesCommand(editorIn, editorIn);
		}

		public static MenuCommand newToggleAxes(IDesignSceneOwner editorIn)
		{
			IDesignSceneOwner owner = editorIn;
			return new ShowAxesCommand(editorIn, editorIn);
		}

		public static MenuCommand newTogglePoints(IDesignSceneOwner editorIn)
		{
			IDesignSceneOwner owner = editorIn;
			return new ShowPointsCommand(editorIn, editorIn);
		}

		public static MenuCommand newToggleMatingsAll(IDesignSceneOwner editorIn)
		{
			IDesignSceneOwner owner = editorIn;
			return new ShowAllMatingsCommand(editorIn, editorIn);
		}

		public static MenuCommand newToggleMatingsByConstituent(IDesignSceneOwner editorIn)
		{
			IDesignSceneOwner owner = editorIn;
			return new ShowMatingsByConstituentCommand(editorIn, editorIn);
		}

		public static MenuCommand newToggleSuppressedAssmConstraints(IDesignSceneOwner editorIn)
		{
			IDesignSceneOwner owner = editorIn;
			return new ShowSuppressedConstraintsCommand(editorIn, editorIn);
		}

		public static MenuCommand newToggleSuppressedAssmComponents(IDesignSceneOwner editorIn)
		{
			IDesignSceneOwner owner = editorIn;
			return new ShowSuppressedComponentsCommand(editorIn, editorIn);
		}

		public static MenuCommand newToggleSuppressedFeatures(IDesignSceneOwner editorIn)
		{
			IDesignSceneOwner owner = editorIn;
			return new ShowSuppressedFeaturesCommand(editorIn, editorIn);
		}

		public static MenuCommand newSetViewMode(IDesignSceneOwner editorIn, int viewMode)
		{
			IDesignSceneOwner owner = editorIn;
			return new ViewModeCommand(editorIn, editorIn, viewMode);
		}

		public static MenuCommand newSetViewModeForParts(IDesignSceneOwner editorIn, int viewMode)
		{
			IDesignSceneOwner owner = editorIn;
			return new SelectedPartsViewModeCommand(editorIn, editorIn, viewMode);
		}

		public static MenuCommand newSetFlatShading(IDesignSceneOwner editorIn)
		{
			return new FlatShadingCommand(editorIn, editorIn);
		}

		public static MenuCommand newSetSilhouetteEdges(IDesignSceneOwner editorIn)
		{
			return new SilhouetteEdgesCommand(editorIn, editorIn);
		}

		public static MenuCommand newSetGoraudShading(IDesignSceneOwner editorIn)
		{
			return new GouraudShadingCommand(editorIn, editorIn);
		}

		public static MenuCommand newToggle3DAnnotations(IDesignSceneOwner editorIn)
		{
			IDesignSceneOwner owner = editorIn;
			return new Show3DAnnotationsCommand(editorIn, editorIn);
		}

		public static MenuCommand newToggleConstraints(IDesignSceneOwner editorIn)
		{
			IDesignSceneOwner owner = editorIn;
			return new ShowConstraintsCommand(editorIn, editorIn);
		}

		public static MenuCommand newToggleCoordinatSystem(IDesignSceneOwner editorIn)
		{
			IDesignSceneOwner owner = editorIn;
			return new ShowCoordinateSystemCommand(editorIn, editorIn);
		}

		public static MenuCommand newToggleDOFCallouts(DesignEditor editorIn)
		{
			return new ToggleDOFCalloutsCommand(editorIn);
		}

		/// <summary>
		/// Shows or hides degree-of-freedom callouts in the block definition context and keeps the
		/// selection and active plugin consistent with the new state.
		/// </summary>
		private class ToggleDOFCalloutsCommand : MenuCommand
		{
			private readonly DesignEditor editorIn;

			public ToggleDOFCalloutsCommand(DesignEditor editorIn)
			{
				this.editorIn = editorIn;
			}

			public override void execute()
			{
				BlockDefinitionContext context = editorIn.getBlockDefinitionContext();
				IBlockDefinitionSession session = context.getSession();

				// When callouts are about to be hidden, every annotation holder whose annotation
				// is a DOFPropertyAnnotation is first removed from the current selection, so no
				// hidden callout stays selected.
				if (context.showDOFCallouts())
				{
					Selection selection = context.getCurrentSelection();
					Sequence annotations = session.getDefinition().getAnnotations();
					ForwardIterator iter = annotations.start();
					while (!iter.atEnd())
					{
						IAbstractAnnotationHolder next = (IAbstractAnnotationHolder)iter.nextElement();
						if (next.getAbstractAnnotation() is DOFPropertyAnnotation)
						{
							selection.remove(next);
						}
					}
				}

				// The flag is flipped only after the selection cleanup above, which ran against
				// the old, visible state.
				context.setShowDOFCallouts(!context.showDOFCallouts());

				// When callouts have just been turned on and the block listener's active plugin is
				// in pick-start mode, the listener is switched back to its default plugin.
				if (context.showDOFCallouts())
				{
					GeometryListener listener = getViewer(editorIn).getCurrentListener();
					if (listener is BlockListener)
					{
						BlockListener blockListener = (BlockListener)listener;
						if (blockListener.getActivePlugin().isInPickStartMode())
						{
							blockListener.setDefaultPlugin();
						}
					}
				}

				// Both the context and the editor's edit alerter are notified. The edit alerter is
				// also the one this command returns from getAlerter.
				context.noteChanges();
				editorIn.getEditAlerter().noteChanges();
			}

			public override bool isAvailable()
			{
				return editorIn.isSketching();
			}

			/// <summary>
			/// Checked only while sketching and while the context reports callouts as shown.
			/// </summary>
			public override bool isActive()
			{
				return editorIn.isSketching() && editorIn.getBlockDefinitionContext().showDOFCallouts() ? true : false;
			}

			public override bool isStateful()
			{
				return true;
			}

			public override Alerter getAlerter()
			{
				return editorIn.getEditAlerter();
			}
		}

		public static MenuCommand newToggleDOFColor(DesignEditor editorIn)
		{
			return new ToggleDOFColorCommand(editorIn);
		}

		private class ToggleDOFColorCommand : MenuCommand
		{
			private readonly DesignEditor editorIn;

			public ToggleDOFColorCommand(DesignEditor editorIn)
			{
				this.editorIn = editorIn;
			}

			/// <summary>
			/// Flips DOF colouring in the block definition context and notifies the same two
			/// listeners as the callout toggle.
			/// </summary>
			public override void execute()
			{
				BlockDefinitionContext context = editorIn.getBlockDefinitionContext();
				context.setShowDOFColor(!context.showDOFColor());

				context.noteChanges();
				editorIn.getEditAlerter().noteChanges();
			}

			public override bool isAvailable()
			{
				return editorIn.isSketching();
			}

			public override bool isActive()
			{
				return editorIn.isSketching() && editorIn.getBlockDefinitionContext().showDOFColor() ? true : false;
			}

			public override bool isStateful()
			{
				return true;
			}

			public override Alerter getAlerter()
			{
				return editorIn.getEditAlerter();
			}
		}

		public static MenuCommand newToggleMarkups(IDesignSceneOwner editorIn)
		{
			IDesignSceneOwner owner = editorIn;
			return new ShowMarkupsCommand(editorIn, editorIn);
		}

		public static MenuCommand newToggleOrientationGlyph(IDesignSceneOwner editorIn)
		{
			return new ShowOrientationGlyphCommand(editorIn, editorIn);
		}

		public static MenuCommand newToggleSketches(IDesignSceneOwner editorIn)
		{
			IDesignSceneOwner owner = editorIn;
			return new ShowSketchesCommand(editorIn, editorIn);
		}

		public static MenuCommand newToggleSketchDimensions(IDesignSceneOwner editorIn)
		{
			IDesignSceneOwner owner = editorIn;
			return new ToggleSketchDimensionsCommand(editorIn, owner);
		}

		/// <summary>
		/// The factory passes the same object as both editorIn and owner, so the base editor field
		/// and owner refer to one scene owner.
		/// </summary>
		private class ToggleSketchDimensionsCommand : ViewerCommand
		{
			private readonly IDesignSceneOwner owner;

			public ToggleSketchDimensionsCommand(IDesignSceneOwner editorIn, IDesignSceneOwner owner) : base(editorIn)
			{
				this.owner = owner;
			}

			public override void execute()
			{
				getViewer(owner).toggleSketchDimensions();
			}

			/// <summary>
			/// The entry belongs to the menu set only while the active viewer's context is a
			/// SketchContext.
			/// </summary>
			public override bool inSet()
			{
				return getViewer(owner).getContext() is SketchContext;
			}

			public override bool isStateful()
			{
				return true;
			}

			/// <summary>
			/// The checked state follows whether the viewer's imported dimensions are visible.
			/// </summary>
			public override bool isActive()
			{
				return getViewer(owner).getImportedDimensionsAreVisible();
			}

			/// <summary>
			/// Enabled only in a SketchContext whose viewer reports sketch dimensions to toggle.
			/// </summary>
			public override bool isAvailable()
			{
				return (getViewer(owner).getContext() is SketchContext) && getViewer(owner).hasSketchDimensions();
			}
		}

		public static MenuCommand newToggleWireframeShaded(IDesignSceneOwner editorIn)
		{
			return new ToggleWireframeCommand(editorIn, editorIn);
		}

		public static MenuCommand newZoomMode(IDesignSceneOwner editorIn)
		{
			IDesignSceneOwner owner = editorIn;
			return new ZoomCommand(editorIn, editorIn);
		}

		public static MenuCommand newZoomToFit(IDesignSceneOwner editorIn)
		{
			IDesignSceneOwner owner = editorIn;
			return new ZoomToFitCommand(owner);
		}

		private class ZoomToFitCommand : MenuCommand
		{
			private readonly IDesignSceneOwner owner;

			public ZoomToFitCommand(IDesignSceneOwner owner)
			{
				this.owner = owner;
			}

			public override void execute()
			{
				getViewer(owner).startChangingView();
				getViewer(owner).zoomToFit();
				getViewer(owner).stopChangingView();
			}
		}

		public static MenuCommand newZoomToSelection(DesignEditor editorIn)
		{
			return new ZoomToSelectionCommand(editorIn);
		}

		private class ZoomToSelectionCommand : MenuCommand
		{
			private readonly DesignEditor editorIn;

			public ZoomToSelectionCommand(DesignEditor editorIn)
			{
				this.editorIn = editorIn;
			}

			/// <summary>
			/// Builds one bounding box from every selected element that has a known extent and
			/// zooms to it. Elements of unlisted types add nothing, and if none contributes, the
			/// view is left unchanged.
			/// </summary>
			public override void execute()
			{
				int count = editorIn.getContext().countCurrentSelectedElements();

				if (count > 0)
				{
					Sequence selection = editorIn.getContext().getCurrentSelectedElements();
					ExtentXYZ extent = null;

					ForwardIterator iter = selection.start();
					while (!iter.atEnd())
					{
						object next = iter.nextElement();
						ExtentXYZ elementExtent = null;
						// Faces, edges, surfaces and parts give local extents, which are carried
						// through the owning part's transform into scene space before joining the
						// union.
						if (next is FaceInstance)
						{
							FaceInstance face = (FaceInstance)next;
							elementExtent = face.getPart().getTransform().transform(face.getFace().getExtents());
						}
						else if (next is com.renvonix.design.client.EdgeInstance)
						{
							com.renvonix.design.client.EdgeInstance edge = (com.renvonix.design.client.EdgeInstance)next;
							elementExtent = edge.getPart().getTransform().transform(edge.getEdge().getExtents());
						}
						else if (next is SurfaceInstance)
						{
							SurfaceInstance surface = (SurfaceInstance)next;
							elementExtent = surface.getPart().getTransform().transform(surface.getSolidBody().getExtents());
						}
						else if (next is PartInstance)
						{
							PartInstance part = (PartInstance)next;
							elementExtent = part.getTransform().transform(part.getDesign().getExtentsAll(null));
						}
						else if (next is IDesignState)
						{
							// A state ID of 0 is skipped. Otherwise, every face of the current
							// design with that state ID adds its extent, but only when the current
							// design is a PartInstance. These face extents are not passed through
							// a part transform.
							int stateID = ((IDesignState)next).getStateID();
							if (stateID != 0)
							{
								DesignInstance instance = getViewer(editorIn).getContext().getCurrentDesign();
								if (instance is PartInstance)
								{
									ForwardIterator itr = ((PartInstance)instance).getFaces().start();
									while (!itr.atEnd())
									{
										FaceInstance face = (FaceInstance)itr.nextElement();
										if (face.getStateID() == stateID)
										{
											if (elementExtent == null)
											{
												elementExtent = face.getFace().getExtents();
											}
											else
											{
												elementExtent = elementExtent.add(face.getFace().getExtents());
											}
										}
									}
								}
							}
						}
						else if (next is IBlockPrimitive)
						{
							IBlockPrimitive primitive = (IBlockPrimitive)next;
							// The block definition context is cast to SketchContext. A null
							// context skips the element, and a context of another type would make
							// the cast throw InvalidCastException.
							SketchContext context = (SketchContext)(object)editorIn.getBlockDefinitionContext();
							if (context != null)
							{
								PlaneXYZ plane = context.getDisplayPlane();
								ExtentUV bounds = primitive.getFigure().getExtents();
								// Only the two corners of the 2D extent are mapped onto the
								// display plane. For example, UV corners (0,0) and (2,1) become
								// the box between the two mapped 3D points.
								elementExtent = new ExtentXYZ(plane.mapUVtoXYZ(bounds.lower), plane.mapUVtoXYZ(bounds.upper));
							}
						}
						else if (next is com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ)
						{
							com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ primitive = (com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ)next;
							com.renvonix.design.client.sketchXYZ.SketchXYZContext context = editorIn.getSketchXYZContext();
							// The 3D sketch context is only checked for null; the extent comes
							// from the figure itself and is copied into a new ExtentXYZ.
							if (context != null)
							{
								ExtentXYZ bounds = primitive.getFigure().getExtents();
								elementExtent = new ExtentXYZ(bounds.lower, bounds.upper);
							}
						}
						else if (next is SketchBlockPrimitive)
						{
							SketchBlockPrimitive primitive = (SketchBlockPrimitive)next;
							PlaneXYZ plane = primitive.sketch.getPlane();
							ExtentUV bounds = primitive.sketch.getFigure().getExtents();
							// Uses the plane of the primitive's own sketch, not the context's
							// display plane as in the block primitive case above.
							elementExtent = new ExtentXYZ(plane.mapUVtoXYZ(bounds.lower), plane.mapUVtoXYZ(bounds.upper));
						}

						// The first contributing extent starts the union and later ones are merged
						// with add. For example, boxes spanning x 0..1 and x 3..4 give a box
						// spanning x 0..4, assuming add returns the enclosing box.
						if (elementExtent != null)
						{
							if (extent == null)
								extent = elementExtent;
							else
								extent = extent.add(elementExtent);
						}
					}

					if (extent != null)
					{
						getViewer(editorIn).startChangingView();
						getViewer(editorIn).zoomToExtents(extent);
						getViewer(editorIn).stopChangingView();
					}
				}
			}
		}

		public static MenuCommand newZoomToRectangle(IDesignSceneOwner editorIn)
		{
			IDesignSceneOwner owner = editorIn;
			return new ZoomRectangleCommand(editorIn, editorIn);
		}

		public static MenuCommand newPreviousView(IDesignSceneOwner editorIn)
		{
			IDesignSceneOwner owner = editorIn;
			return new PreviousViewCommand(owner);
		}

		/// <summary>
		/// Steps back through the viewer's view history; the entry is enabled only while the viewer
		/// reports a previous view.
		/// </summary>
		private class PreviousViewCommand : MenuCommand
		{
			private readonly IDesignSceneOwner owner;

			public PreviousViewCommand(IDesignSceneOwner owner)
			{
				this.owner = owner;
			}

			public override void execute()
			{
				getViewer(owner).previousView();
			}

			/// <summary>
			/// Uses the viewer's change alerter, not the general viewer alerter that ViewerCommand
			/// returns.
			/// </summary>
			public override Alerter getAlerter()
			{
				return getViewer(owner).getChangeAlerter();
			}

			public override bool isAvailable()
			{
				return getViewer(owner).canPreviousView();
			}
		}

		public static MenuCommand newNextView(IDesignSceneOwner editorIn)
		{
			IDesignSceneOwner owner = editorIn;
			return new NextViewCommand(owner);
		}

		/// <summary>
		/// Mirrors PreviousViewCommand, stepping forward through the view history when canNextView
		/// allows it.
		/// </summary>
		private class NextViewCommand : MenuCommand
		{
			private readonly IDesignSceneOwner owner;

			public NextViewCommand(IDesignSceneOwner owner)
			{
				this.owner = owner;
			}

			public override void execute()
			{
				getViewer(owner).nextView();
			}

			public override Alerter getAlerter()
			{
				return getViewer(owner).getChangeAlerter();
			}

			public override bool isAvailable()
			{
				return getViewer(owner).canNextView();
			}
		}

		public static MenuCommand newRotatePart(DesignEditor editorIn)
		{
			IDesignSceneOwner owner = editorIn;
			return new PartInstanceRotationCommand(editorIn, editorIn);
		}

		public static MenuCommand newMeasurement(DesignEditor editorIn)
		{
			return new MeasurementCommand(editorIn, editorIn);
		}

		/// <summary>
		/// Asks the owner for its active scene viewer on every call rather than caching it, so a
		/// command built once acts on whichever viewer is active when it runs.
		/// </summary>
		public static DesignSceneViewer getViewer(IDesignSceneOwner editorIn)
		{
			return editorIn.getActiveSceneViewer();
		}

		public virtual bool getCurrentoggleWireframe()
		{
			return currentToggleWireframe;
		}

		/// <summary>
		/// Returns true only in a design boolean context, and only when the first selected element
		/// is a DesignInstance or a TopologyInstance.
		/// </summary>
		private static bool isNonDesignBooleanInclusionSelected(IDesignSceneOwner editorIn)
		{
			if (editorIn.getContext().getIsDesignBooleanContext())
			{
				object firstObject = editorIn.getContext().getCurrentFirstSelectedElement();
				DesignInstance associatedDesignInstance = null;
				if (firstObject is DesignInstance)
				{
					associatedDesignInstance = (DesignInstance)firstObject;
				}
				else if (firstObject is TopologyInstance)
				{
					// A topology element such as a face is judged by the part it belongs to.
					associatedDesignInstance = ((TopologyInstance)firstObject).getPart();
				}
				if (associatedDesignInstance != null)
				{
					InclusionInstance inclusion = associatedDesignInstance.getOwner();
					if (inclusion != null)
					{
						InclusionInstance root = inclusion.getRoot();
						if (root != null)
						{
							// With an owning inclusion, the answer is true when the owner of that
							// inclusion's root is not the context's current design.
							if (root.getOwner() != editorIn.getContext().getCurrentDesign())
							{
								return true;
							}
						}
					}
					else if (!associatedDesignInstance.isDedicatedAssembly())
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Splits the active viewer in the layout given by orientation. The entry shows as checked
		/// when that layout is the viewer's current splitter orientation, and it is always in the
		/// set and always enabled.
		/// </summary>
		private class SplitCommand : ViewerCommand
		{
			private int orientation;

			public SplitCommand(DesignEditor editor, int orientation) : base(editor)
			{
				this.orientation = orientation;
			}

			public override void execute()
			{
				getViewer(editor).split(orientation);
			}

			public override bool isActive()
			{
				return (getViewer(editor).getSplitterOrientation() == orientation);
			}

			public override bool inSet()
			{
				return true;
			}

			public override bool isAvailable()
			{
				return true;
			}
		}

		/// <summary>
		/// Base for view modes that keep an on or off state in the menu, marked through isStateful
		/// returning true.
		/// </summary>
		public abstract class ModalCommand : ViewerCommand
		{
			public ModalCommand(IDesignSceneOwner editor) : base(editor)
			{
			}

			public override bool isStateful()
			{
				return true;
			}
		}

		/// <summary>
		/// Base for commands tied to a scene owner. The owner is kept in the public editor field,
		/// and the alerter comes from the owner's active scene viewer each time it is asked for.
		/// </summary>
		public abstract class ViewerCommand : MenuCommand
		{
			public IDesignSceneOwner editor;

			public ViewerCommand(IDesignSceneOwner editor)
			{
				this.editor = editor;
			}

			public override Alerter getAlerter()
			{
				return getViewer(editor).getAlerter();
			}
		}
	}
}
