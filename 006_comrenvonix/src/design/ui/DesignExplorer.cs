/*
 * Presents a design's structure as a tree, picks the icon for each node, maps tree nodes to the
 * objects that get selected, and lets the user reorder feature states or move the timeline bar by
 * dragging. A drag begins in implementTreeItemDrag, which records the dragged node and its
 * starting parent and index in instance fields. implementTreeDragOver then moves that node live
 * through insertDragNode, so the tree shows where it would land, and implementTreeDragLeave puts
 * it back. implementTreeDragDrop turns the node under the pointer into an IDesignState anchor and
 * either moves the dragged state with moveState or, for a timeline-bar drag, edits the anchor
 * state. locateThisDesign walks an inclusion's owner chain to expand the tree down to a nested
 * design, and setNodeVisible builds on it.
 */
using System;

using com.fenvovio.jgl;

using com.ms.wfc.ui;
using com.ms.vjsharp.lang;

using com.renvonix.executive.locale;

using com.renvonix.utils;
using com.renvonix.ui;
using com.renvonix.client;
using com.renvonix.executive;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;

using com.renvonix.design.client;
using com.renvonix.design.server;
using com.renvonix.design;

namespace com.renvonix.design.ui
{
/// <summary>
/// Each explorer instance holds its own drag fields, while the icon list and the composite buffer
/// are static and shared by every instance.
/// </summary>
public class DesignExplorer:ContextExplorer
{
	/// <summary>
	/// Each icon index is read once, when the type is initialised, from a localized integer
	/// resource. Each one is a position in the shared images list.
	/// </summary>
	private static readonly int ERROR_OVERLAY_INDEX = LInteger.getLocalizedInteger("FEATURE_ICON_ERROR_OVERLAY");
	private static readonly int SUPPRESS_OVERLAY_INDEX;
	private static readonly int SUPPRESSED_MATE_INDEX = LInteger.getLocalizedInteger("SUPPRESSED_MATE_ICON");
	public static readonly int PART_INDEX = LInteger.getLocalizedInteger("FEATURE_ICON_PART");
	public static readonly int ASSEMBLY_INDEX = LInteger.getLocalizedInteger("FEATURE_ICON_ASSEMBLY");
	public static readonly int SHEETMETAL_PART_INDEX = LInteger.getLocalizedInteger("FEATURE_ICON_SHEET_METAL");
	public static readonly int SUPPRESSED_PART_INDEX = LInteger.getLocalizedInteger("SUPPRESSED_PART_ICON");
	public static readonly int SUPPRESSED_SHEETMETAL_PART_INDEX = LInteger.getLocalizedInteger("SUPPRESSED_SHEETMETAL_PART_ICON");
	public static readonly int SUPPRESSED_ASSEMBLY_INDEX = LInteger.getLocalizedInteger("SUPPRESSED_ASSEMBLY_ICON");
	public static readonly int MISSING_CONFIG_PART_INDEX = LInteger.getLocalizedInteger("FEATURE_ICON_PART_MISSING_CONFIG");
	public static readonly int MISSING_CONFIG_SHEETMETAL_PART_INDEX = LInteger.getLocalizedInteger("SHEETMETAL_PART_MISSING_CONFIG_ICON");
	public static readonly int MISSING_CONFIG_ASSEMBLY_INDEX = LInteger.getLocalizedInteger("FEATURE_ICON_ASSEMBLY_MISSING_CONFIG");
	public static readonly int HIDDEN_PART_INDEX = LInteger.getLocalizedInteger("HIDDEN_PART_ICON");
	public static readonly int HIDDEN_SHEETMETAL_PART_INDEX = LInteger.getLocalizedInteger("HIDDEN_SHEETMETAL_PART_ICON");
	public static readonly int HIDDEN_ASSEMBLY_INDEX = LInteger.getLocalizedInteger("HIDDEN_ASSEMBLY_ICON");
	private static readonly int ROLLED_BACK_ICON_INDEX = LInteger.getLocalizedInteger("FEATURE_PART_ROLLED_BACK_ICON");
	private static readonly int ANCHOR_MEMBER_ICON_INDEX = LInteger.getLocalizedInteger("ANCHOR_MEMBER_ICON");
	/// <summary>
	/// Loaded by the static constructor. getImage reads every bitmap, including overlays, from this
	/// one list.
	/// </summary>
	private static ImageList images;
	private static ImageList stateImages;
	/// <summary>
	/// getImage returns this bitmap itself whenever it composes an overlay. A later composed icon
	/// therefore redraws the same object that an earlier call returned.
	/// </summary>
	private static Bitmap buffer;
	private DragEvent dragEvent;
	/// <summary>
	/// Set only when a drag starts in implementTreeItemDrag. The drag-over, leave and drop handlers
	/// test it for null to tell whether the drag began in this tree.
	/// </summary>
	private AdaptedTreeNode dragNode;
	/// <summary>
	/// The index and parent the dragged node had when the drag began. insertDragNode uses them to
	/// put the node back when the pointer leaves or moves off a valid target.
	/// </summary>
	private int dragNodeStartIndex;
	private TreeNode dragNodeStartParent;
	private bool isDragExpanded;
	
	static DesignExplorer()
	{
		// The nodes' icon indexes (the FEATURE_ICON_ IDs) point into the feature viewer's icons; an
		// icon with an overlay is drawn into the 16 pixel buffer.
		images = LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS");
		buffer = new Bitmap(16, 16);
	}
	
	public DesignExplorer()
	{
		// Turns on dragging so that the tree calls the implementTree* drag handlers below.
		enableDrag();
		getControl().setText(LString.getLocalizedString("DLG_DesignExplorer_746"));
    }

	/// <summary>
	/// Does nothing when locateThisDesign finds no node. Otherwise it selects the node and scrolls
	/// it into view.
	/// </summary>
	public virtual void  locateAndShowThisDesign(InclusionInstance argument)
	{
		AdaptedTreeNode target = locateThisDesign(argument);
		if (target != null)
		{
			getTree().setSelectedNode(target);
			target.ensureVisible();
		}
	}
	
	/// <summary>
	/// Returns the tree node for a nested inclusion, expanding each level on the way, or null when
	/// no adapter or node matches or when an exception occurs. The search starts at the adapted
	/// root and goes down one tree level per pushed ancestor.
	/// </summary>
	public virtual AdaptedTreeNode locateThisDesign(InclusionInstance argument)
	{
		AdaptedTreeNode returnNode = getTree().getAdaptedRoot();
		try
		{
			Stack stack = new Stack();
			ITreeAdapter adapter = null;
			
			// find the adapter associated with this instance
			adapter = (ITreeAdapter) getBrowser().getAdapterSelector().findAdapter(argument);
			// Without an adapter there is nothing to match, so it gives up before touching the
			// tree.
			if (adapter == null)
			{
				return null;
			}

			// Push the agent under focus and parents - the stack will empty at the top level design

			stack.push(argument);
			// An inclusion's owner's owner is the inclusion that contains it, so this climbs one
			// level per pass and stops at an inclusion in the top design. Example: root includes B
			// (inclusion b), and B includes C (inclusion c). The stack becomes c, then b, so b is
			// popped first and matched under the root, then c is matched under b's node.
			while (argument.getOwner().getOwner() != null)
			{
				argument = argument.getOwner().getOwner();
				stack.push(argument);
			}
			
			// Stops early with null as soon as a level has no matching child.
			while (( !stack.isEmpty()) && (returnNode != null))
			{
				// We cannot get the descendant nodes u less they have been expanded
				// We use the method updateDescendants to make sure there are nodes to descend through
				if ( !returnNode.getAdapter().isExpanded())
				{
					// Children exist only after the adapter has built them. updateDescendants
					// creates them, and marking the adapter expanded keeps them from being rebuilt
					// on a later search.
					returnNode.updateDescendants(false);
					returnNode.getAdapter().setExpanded(true);
				}
				
				returnNode.expand();
				InclusionInstance incInstance = (InclusionInstance) stack.pop();
				adapter = (ITreeAdapter) getBrowser().getAdapterSelector().findAdapter(incInstance);
				// The inclusion's pattern flag is handed to findNodeForAdapter, boxed as a
				// java.lang.Boolean, at every level.
				bool isPatternInclusion = false;
				if (incInstance.getInclusion().isPatternInclusion())
					isPatternInclusion = true;
				returnNode = (AdaptedTreeNode) getTree().findNodeForAdapter(returnNode.getNodes(), adapter, new java.lang.Boolean(isPatternInclusion));
			}
			return returnNode;
		}
		catch (Exception e)
		{
			// The failure is wrapped and reported through ApplicationContext, and the method then
			// falls through to return null.
			java.lang.Throwable ex = ThrowableWrapper.wrapThrowable(e);
			ApplicationContext.report(ex);
		}
		return null;
	}
	
	/// <summary> Updates the Context viewer.</summary>
	/// <param name="argument">updating object
	/// </param>
	public override void  updateContextViewer(Object argument)
	{
		// Arguments that are not design events always cause a refresh. A design event causes one
		// only if it carries some note other than a type-3 note on an IDesignMember. Example: two
		// type-3 notes, both on design members, mean no refresh; one type-3 note on any other
		// object means a refresh.
		bool isThisRefresh = true;
		if (argument is IDesignEvent)
		{
			isThisRefresh = false;
			Sequence allNotes = ((IDesignEvent) argument).getObservations().getAllNotes();
			ForwardIterator iter = allNotes.start();
			// The loop ends at the first note that demands a refresh. An event with no notes
			// leaves the flag false, so the base viewer is not updated.
			while ( !iter.atEnd() && !isThisRefresh)
			{
				ObservationNote note = (ObservationNote) iter.nextElement();
				switch (note.type)
				{
					
					case 3: 
						Object noteObject = note.getObject();
						if ( !(noteObject is IDesignMember))
						{
							isThisRefresh = true;
						}
						break;
					
					
					default: 
						isThisRefresh = true;
						break;
					
				}
			}
		}
		if (isThisRefresh)
		{
			base.updateContextViewer(argument);
		}
	}
	
	/// <summary>
	/// Adds the context's current plane, when there is one, to the selection. Nothing already in
	/// the selection is removed.
	/// </summary>
	public override void  adjustSelection(Sequence currentSelection)
	{
		Object designPlanes = getContext().getCurrentPlane();
		if (designPlanes != null)
		{
			currentSelection.add(designPlanes);
		}
	}
	
	/// <summary>
	/// Returns true for every candidate.
	/// </summary>
	public override bool canRollover(Object candidate)
	{
		return true;
    }

	/// <summary>Returns appropriate icon for the given explorer node.</summary>
	/// <param name="node">explorer node being displayed
	/// </param>
	public override Image getImage(AdaptedTreeNode node)
	{
		// The base icon comes from the node's own image index. The branches below may replace it
		// or draw an overlay on top of it.
		int index = node.getImageIndex();
		Bitmap image = images.getBitmap(index);
		Object source = node.getAdapter().getSource();

		if (source is IDesignState)
		{
			// A state with errors gets the error overlay drawn over its base icon in the shared
			// buffer, and the buffer is returned.
			if (((IDesignState) source).hasErrors())
			{
				buffer.setTransparent(true);
				Graphics combinedImage = buffer.getGraphics();
				combinedImage.drawImage(image, 0, 0);
				combinedImage.drawImage(images.getImage(ERROR_OVERLAY_INDEX), 0, 0);
				combinedImage.dispose();
				return buffer;
			}
		}
		else if (source is InclusionInstance)
		{
			// An inclusion with no included design keeps its plain icon and skips every overlay,
			// including the fixed anchor.
			DesignInstance di = ((InclusionInstance) source).getIncludedDesign();
			if (di == null)
				return image;
			bool suppressed = di.isSuppressed();
			bool missingConfig = di.isMissingConfiguration();

			IDesignInclusion inc = ((InclusionInstance) source).getInclusion();
			IDesign innerDesign = null;
			// The rolled-back check needs the included design, which is fetched only when the
			// inclusion is not suppressed and the design is available.
			if (!suppressed && inc.isDesignAvailable())
				innerDesign = inc.getIncludedDesign();
			if (innerDesign != null)
			{
				Sequence innerStates = innerDesign.getStates();
				// The inclusion is shown as rolled back when the last entry in the included
				// design's state sequence is not current. An empty sequence leaves the icon
				// unchanged.
				if (( !innerStates.isEmpty()) && ( !((IDesignState) (innerStates.back())).isCurrent()))
				{
					image = images.getBitmap(ROLLED_BACK_ICON_INDEX);
				}
			}
			// Precedence: missing configuration, then suppressed, then hidden, each overriding the
			// rolled-back icon. Parts split into sheet-metal and plain variants; anything that is
			// not a part gets the assembly variant.
			if (missingConfig)
			{
				if (di.isPart())
				{
					if (((PartInstance) di).isSheetMetal())
						image = images.getBitmap(MISSING_CONFIG_SHEETMETAL_PART_INDEX);
					else
						image = images.getBitmap(MISSING_CONFIG_PART_INDEX);
				}
				else
				{
					image = images.getBitmap(MISSING_CONFIG_ASSEMBLY_INDEX);
				}
			}
			else if (suppressed)
			{
				if (di.isPart())
				{
					if (((PartInstance) di).isSheetMetal())
						image = images.getBitmap(SUPPRESSED_SHEETMETAL_PART_INDEX);
					else
						image = images.getBitmap(SUPPRESSED_PART_INDEX);
				}
				else
				{
					image = images.getBitmap(SUPPRESSED_ASSEMBLY_INDEX);
				}
			}
			else if ( !di.isVisible())
			{
				if (di.isPart())
				{
					if (((PartInstance) di).isSheetMetal())
						image = images.getBitmap(HIDDEN_SHEETMETAL_PART_INDEX);
					else
						image = images.getBitmap(HIDDEN_PART_INDEX);
				}
				else
				{
					image = images.getBitmap(HIDDEN_ASSEMBLY_INDEX);
				}
			}

			// A fixed inclusion gets the anchor overlay on top of whichever icon was chosen above.
			// For example, a suppressed, fixed sheet-metal part shows the suppressed sheet-metal
			// icon with the anchor.
			if (inc.isFixed())
			{
				buffer.setTransparent(true);
				Graphics combinedImage = buffer.getGraphics();
				// Clears whatever the shared buffer held from the previous composite before
				// drawing.
				combinedImage.clearRect(0, 0, buffer.getSize().x, buffer.getSize().y);
				combinedImage.drawImage(image, 0, 0);
				combinedImage.drawImage(images.getImage(ANCHOR_MEMBER_ICON_INDEX), 0, 0);
				combinedImage.dispose();
				return buffer;
			}
		}
		else if (source is IMating)
		{
			IMating mating = (IMating) source;
			// Only non-pattern mates switch to the suppressed-mate icon. Pattern mates keep their
			// node icon.
			if ( !(mating is IPatternMating) && mating.isSuppressed())
				image = images.getBitmap(SUPPRESSED_MATE_INDEX);
		}
		return image;
	}
	
	public override Object getRootObject()
	{
		return getContext().getRootDesign();
	}
	
	/// <summary>
	/// Maps a tree item to the object that selection acts on. An inclusion yields its included
	/// design, and a state that defines a sketch or an XYZ sketch yields that sketch. Everything
	/// else, including other states, is returned unchanged.
	/// </summary>
	public override Object getSelectedObject(Object candidate)
	{
		if (candidate is InclusionInstance)
			candidate = ((InclusionInstance) candidate).getIncludedDesign();
		else if (candidate is IDesignState)
		{
			IDesignState state = (IDesignState) candidate;
			IDesignOperation op = state.getOperation();
			if (op is IDefineSketchOperation)
			{
				return state.getDefinedSketch();
			}
			else if (op is IDefineSketchXYZOperation)
			{
				return ((IDefineSketchXYZOperation) op).getDefinedSketchXYZ();
			}
		}
		return candidate;
	}
	
	/// <summary>
	/// Each branch resolves the drop point to an anchor state and returns. The data is either a
	/// DesignPartState, which is reordered with moveState, or a TimeLineBar, which edits the anchor
	/// state instead of moving anything.
	/// </summary>
	public override void  implementTreeDragDrop(DragEvent @event, ITreeAdapter targetAdapter)
	{
            /*
            *The outcome of a drag drop depends on where the state being dragged came from and where is it being dropped
            *Comparisons are made and the appropriate action is taken.
            *The major difference is in the timeline from drop of other features to drop within the timeline.
            */
		dragEvent = @event;
		// Invalid data returns before beginUpdate. Every return after this point calls endUpdate
		// to pair with it.
		if ( !isValidDragData(@event))
			return ;
		// Holds tree redraws until the drop has been applied.
		getTree().beginUpdate();
		
		// The event carries screen coordinates, but node hit tests need tree-client coordinates.
		Point pointInTreeClient = getTree().pointToClient(new Point(@event.x, @event.y));
		AdaptedTreeNode targetNode = getValidNode(pointInTreeClient);
		// No valid node under the pointer. If a state dragged within this tree is over its
		// original parent, it is moved with a null anchor, the same call the top-of-tree branch
		// makes. Any other such drop does nothing.
		if (targetNode == null)
		{
			if ((this.dragNode != null) && ( !@event.data.getDataPresent(java.lang.Class.FromType(typeof(TimeLineBar)))) && (this.dragNodeStartParent == getTree().getNodeAt(pointInTreeClient)))
			{
				DesignPartState stateForReorder = (DesignPartState) @event.data.getData(java.lang.Class.FromType(typeof(DesignPartState)));
				bool prevCurrentState = stateForReorder is IDesignState?stateForReorder.isCurrent():stateForReorder.isCurrent();
				getContext().getCurrentSession().moveState(stateForReorder, null);
				// A state that was current before the move is made the edited object again
				// afterwards.
				if (prevCurrentState && stateForReorder is IDesignState)
				{
					getContext().editObject(stateForReorder, false);
				}
				getTree().endUpdate();
				return ;
			}
			else
			{
				getTree().endUpdate();
				return ;
			}
		}
		// node which is being dragged can't be a target. That means there is no movement.
		if (targetNode.getAdapter().getSource() == (DesignPartState)@event.data.getData(java.lang.Class.FromType(typeof(DesignPartState))))
		{
			// Dropping a state on its own node: below the first row, the previous node becomes the
			// target; at index 0, the state is moved with a null anchor.
			if (targetNode.getIndex() > 0)
			{
				// The node being dragged is current and moving it to the top of the tree means dropping on the root node
				// we skip backwards so that we'll be able to drop on theroot node
				targetNode = (AdaptedTreeNode) targetNode.getPrevNode();
			}
			else
			{
				// dragging is over, the node is being dropped on itself
				Object prevNode = targetNode.getAdapter().getSource();
				// When the node's source is an IDesignState, its current flag and the object
				// handed to editObject come from that source; otherwise both come from the dragged
				// state.
				bool prevCurrentState = prevNode is IDesignState?((IDesignState)prevNode).isCurrent():((DesignPartState)@event.data.getData(java.lang.Class.FromType(typeof(DesignPartState)))).isCurrent();
				getContext().getCurrentSession().moveState((DesignPartState)@event.data.getData(java.lang.Class.FromType(typeof(DesignPartState))), null);
				if (prevCurrentState)
				{
					getContext().editObject(prevNode is IDesignState?(IDesignState)prevNode: (DesignPartState)@event.data.getData(java.lang.Class.FromType(typeof(DesignPartState))), false);
				}
				getTree().endUpdate();
				return ;
			}
		}
		// A pointer within the top 8 pixels of a non-bar node means a drop above it. Above any
		// later node, this is treated as a drop on the previous node. Example: node bounds start
		// at y 40, and y 45 counts as above while y 48 does not.
		if (pointInTreeClient.y < targetNode.getBounds().y + 8 && !(targetNode.getAdapter() is TimeLineBar))
		{
			// pushes it to the top of the tree
			if (targetNode.getIndex() == 0)
			{
				// Above the first node, a timeline-bar drag edits the first node's state, reading
				// a reference geometry's state through its adapter, while a state drag is moved
				// with a null anchor.
				if (@event.data.getDataPresent(java.lang.Class.FromType(typeof(TimeLineBar))))
				{
					Object source = targetNode.getAdapter().getSource();
					if (source is ReferenceGeometryInstance)
					{
						ReferenceGeometryTreeAdapter refGeomAdapter = (ReferenceGeometryTreeAdapter) targetNode.getAdapter();
						if (refGeomAdapter != null)
							source = refGeomAdapter.getState();
					}
					if (source is IDesignState)
						getContext().editObject((IDesignState) source, false);
				}
				else
				{
					getContext().getCurrentSession().moveState((DesignPartState)@event.data.getData(java.lang.Class.FromType(typeof(DesignPartState))), null);
				}
				getTree().endUpdate();
				return ;
			}
			else
			{
				targetNode = (AdaptedTreeNode) targetNode.getPrevNode();
			}
		}
		
		// Dropping on the timeline bar anchors the drop to the node just before the bar.
		if (targetNode.getAdapter() is TimeLineBar)
		{
			AdaptedTreeNode prevNode = (AdaptedTreeNode) targetNode.getPrevNode();
			if (prevNode != null)
			{
				Object newState = prevNode.getAdapter().getSource();
				// Reference geometry and surface nodes are not states themselves. Their state
				// comes from the adapter or is looked up by the surface's state ID in the current
				// design.
				if (newState is ReferenceGeometryInstance)
				{
					ReferenceGeometryTreeAdapter refGeomAdapter = (ReferenceGeometryTreeAdapter) prevNode.getAdapter();
					if (refGeomAdapter != null)
						newState = refGeomAdapter.getState();
				}
                                //we are not allowed to change the order of surfaces
				if (newState is SurfaceInstance)
					newState = getContext().getCurrentDesign().getDesign().getStateForID(((SurfaceInstance)newState).getStateID());
				if (newState is IDesignState)
				{
					IDesignState prevState = (IDesignState) newState;
					// A bar drag edits the previous state. A state drag moves the dragged state
					// with the previous state as anchor, is skipped when the two are the same
					// object, and re-edits the anchor if it was current.
					if (@event.data.getDataPresent(java.lang.Class.FromType(typeof(TimeLineBar))))
					{
						getContext().editObject(prevState, false);
					}
					else
					{
						DesignPartState draggedState = (DesignPartState)@event.data.getData(java.lang.Class.FromType(typeof(DesignPartState)));
						bool prevCurrentState = prevState != null && prevState.isCurrent();
						if (draggedState != prevState)
						{
							getContext().getCurrentSession().moveState(draggedState, prevState);
							if (prevCurrentState)
								getContext().editObject(prevState, false);
						}
					}
					getTree().endUpdate();
					return ;
				}
			}
		}
		// From here the node's own source is resolved. A reference geometry node borrows its
		// anchor from the node before it: that node's adapter state, its surface's state, or, when
		// it is the timeline bar, the node before the bar.
		Object newState_1 = targetNode.getAdapter().getSource();
		if (newState_1 is ReferenceGeometryInstance)
		{
			AdaptedTreeNode prevNode = (AdaptedTreeNode) targetNode.getPrevNode();
			if (prevNode != null)
			{
				if (prevNode.getAdapter() is ReferenceGeometryTreeAdapter)
				{
					ReferenceGeometryTreeAdapter refGeomAdapter = (ReferenceGeometryTreeAdapter) prevNode.getAdapter();
					if (refGeomAdapter != null)
						newState_1 = refGeomAdapter.getState();
				}
				else if (prevNode.getAdapter().getSource() is SurfaceInstance)
				{
					SurfaceInstance surf = (SurfaceInstance) prevNode.getAdapter().getSource();
					newState_1 = getContext().getCurrentDesign().getDesign().getStateForID(surf.getStateID());
				}
				else if (prevNode.getAdapter() is TimeLineBar)
				{
					if (prevNode.getPrevNode() != null && (((AdaptedTreeNode) prevNode.getPrevNode()).getAdapter() != null && (((AdaptedTreeNode) prevNode.getPrevNode()).getAdapter().getSource() is IDesignState || ((AdaptedTreeNode) prevNode.getPrevNode()).getAdapter().getSource() is SurfaceInstance)))
					{
						if (((AdaptedTreeNode) prevNode.getPrevNode()).getAdapter().getSource() is SurfaceInstance)
						{
							SurfaceInstance surf = (SurfaceInstance) ((AdaptedTreeNode) prevNode.getPrevNode()).getAdapter().getSource();
							newState_1 = getContext().getCurrentDesign().getDesign().getStateForID(surf.getStateID());
						}
						else
							newState_1 = (IDesignState) ((AdaptedTreeNode) prevNode.getPrevNode()).getAdapter().getSource();
					}
					else if (((AdaptedTreeNode) prevNode.getPrevNode()).getAdapter() is ReferenceGeometryTreeAdapter)
					{
						ReferenceGeometryTreeAdapter refGeomAdapter = (ReferenceGeometryTreeAdapter) ((AdaptedTreeNode) prevNode.getPrevNode()).getAdapter();
						if (refGeomAdapter != null)
							newState_1 = refGeomAdapter.getState();
					}
					else
						newState_1 = (IDesignState) ((AdaptedTreeNode) prevNode.getPrevNode()).getAdapter().getSource();
				}
				else
				{
					// When the previous node is none of the handled kinds, the target's own
					// adapter supplies the state, and the move is applied right here.
					newState_1 = getBrowser().getAdapterSelector().findAdapter(newState_1);
					if (newState_1 != null)
					{
						ReferenceGeometryTreeAdapter refGeomAdapter = (ReferenceGeometryTreeAdapter) newState_1;
						if (refGeomAdapter != null)
							newState_1 = refGeomAdapter.getState();
						bool prevCurrentState = ((DesignPartState)@event.data.getData(java.lang.Class.FromType(typeof(DesignPartState)))).isCurrent();
						if ((DesignPartState)@event.data.getData(java.lang.Class.FromType(typeof(DesignPartState))) != newState_1)
						{
							getContext().getCurrentSession().moveState((DesignPartState)@event.data.getData(java.lang.Class.FromType(typeof(DesignPartState))), (IDesignState) newState_1);
						}
						if (prevCurrentState)
							getContext().editObject(newState_1, false);
						getTree().endUpdate();
						return ;
					}
				}
			}
			else
			{
				// With no previous node, the target's own adapter state becomes the anchor, and
				// the code continues to the generic state handling below.
				newState_1 = getBrowser().getAdapterSelector().findAdapter(newState_1);
				if (newState_1 != null)
				{
					ReferenceGeometryTreeAdapter refGeomAdapter = (ReferenceGeometryTreeAdapter) newState_1;
					if (refGeomAdapter != null)
						newState_1 = refGeomAdapter.getState();
				}
			}
		}            
		// A surface target normally resolves to its own state by ID. The branch below handles
		// surfaces just above the timeline bar and surfaces that the dragged state itself owns.
		if (newState_1 is SurfaceInstance)
		{
			if (targetNode.getPrevNode() != null)
			{
				Object newState = ((AdaptedTreeNode) targetNode.getPrevNode()).getAdapter().getSource();
				AdaptedTreeNode nextNode = (AdaptedTreeNode) targetNode.getNextNode();
				DesignPartState draggedState = (DesignPartState)@event.data.getData(java.lang.Class.FromType(typeof(DesignPartState)));
				Object surfaceState = getContext().getCurrentDesign().getDesign().getStateForID(((SurfaceInstance) newState_1).getStateID());
				// && binds tighter than ||, so this branch is taken when the next node is the
				// timeline bar, or whenever the dragged state is this surface's state, regardless
				// of the next node.
				if (nextNode != null && nextNode.getAdapter() is TimeLineBar || draggedState == surfaceState)
				{
					// After a preceding surface, the anchor is that surface's state when the
					// dragged state owns the target surface. Otherwise it is the target surface's
					// state, falling back to the dragged state and then to the preceding surface's
					// state when the earlier ones are null.
					if (newState is SurfaceInstance)
					{
						if (draggedState == surfaceState)
							newState_1 = getContext().getCurrentDesign().getDesign().getStateForID(((SurfaceInstance)newState).getStateID());
						else if (surfaceState != null)
							newState_1 = surfaceState;
						else if (draggedState != null)
							newState_1 = draggedState;
						else
							newState_1 = getContext().getCurrentDesign().getDesign().getStateForID(((SurfaceInstance)newState).getStateID());
					}
					else if (newState is IDesignState)
						newState_1 = newState;
					else if (newState is ReferenceGeometryInstance)
					{
						if (targetNode.getAdapter() is ReferenceGeometryTreeAdapter)
						{
							ReferenceGeometryTreeAdapter refGeomAdapter = (ReferenceGeometryTreeAdapter) targetNode.getAdapter();
							if (refGeomAdapter != null)
								newState_1 = refGeomAdapter.getState();
						}
					}
					else
					{
						// Only this branch applies the move itself. It takes the anchor from the
						// node before the target, or from the target surface's state, and re-edits
						// the anchor if the dragged state was current.
						if (targetNode.getAdapter() is TimeLineBar)
						{
							if (targetNode.getPrevNode() != null && (((AdaptedTreeNode) targetNode.getPrevNode()).getAdapter() != null && (((AdaptedTreeNode) targetNode.getPrevNode()).getAdapter().getSource() is IDesignState || ((AdaptedTreeNode) targetNode.getPrevNode()).getAdapter().getSource() is SurfaceInstance)))
							{
								if (((AdaptedTreeNode) targetNode.getPrevNode()).getAdapter().getSource() is SurfaceInstance)
								{
									SurfaceInstance surf = (SurfaceInstance) ((AdaptedTreeNode) targetNode.getPrevNode()).getAdapter().getSource();
									newState_1 = getContext().getCurrentDesign().getDesign().getStateForID(surf.getStateID());
								}
								else
									newState_1 = (IDesignState) ((AdaptedTreeNode) targetNode.getPrevNode()).getAdapter().getSource();
							}
							else if (((AdaptedTreeNode) targetNode.getPrevNode()).getAdapter() is ReferenceGeometryTreeAdapter)
							{
								ReferenceGeometryTreeAdapter refGeomAdapter = (ReferenceGeometryTreeAdapter) ((AdaptedTreeNode) targetNode.getPrevNode()).getAdapter();
								if (refGeomAdapter != null)
									newState_1 = refGeomAdapter.getState();
							}
							else
								newState_1 = (IDesignState) ((AdaptedTreeNode) targetNode.getPrevNode()).getAdapter().getSource();
						}
						else
						{
							newState_1 = getContext().getCurrentDesign().getDesign().getStateForID(((SurfaceInstance) newState_1).getStateID());
						}
						bool prevCurrentState = draggedState.isCurrent();
						if (draggedState != newState_1)
						{
							getContext().getCurrentSession().moveState(draggedState, (IDesignState) newState_1);
							if (prevCurrentState)
								getContext().editObject(newState_1, false);
						}
						getTree().endUpdate();
						return ;
					}
				}
				else
				{
					// The surface is replaced by its owning state, and the code continues to the
					// generic state handling below.
					newState_1 = getContext().getCurrentDesign().getDesign().getStateForID(((SurfaceInstance) newState_1).getStateID());
				}
			}
			else
			{
				newState_1 = getContext().getCurrentDesign().getDesign().getStateForID(((SurfaceInstance) newState_1).getStateID());
			}
		}
		// The anchor is now a state. A bar drag edits it; a state drag moves the dragged state to
		// it.
		if (newState_1 is IDesignState)
		{
			if (@event.data.getDataPresent(java.lang.Class.FromType(typeof(TimeLineBar))))
			{
				getContext().editObject(newState_1, false);
			}
			else
			{
				DesignPartState draggedState = (DesignPartState)@event.data.getData(java.lang.Class.FromType(typeof(DesignPartState)));
				IDesignState newState = (IDesignState) newState_1;
				if (newState != draggedState)
				{
					// Here the current flag is taken from the anchor, and when it is set the
					// dragged state, not the anchor, is re-edited.
					bool prevCurrentState = newState.isCurrent();
					getContext().getCurrentSession().moveState(draggedState, newState);
					if (prevCurrentState)
						getContext().editObject(draggedState, false);
				}
			}
			getTree().endUpdate();
			return ;
		}
		
		// Targets that did not resolve to a state end the drop without any change.
		getTree().endUpdate();
	}
	
	/*
    *This called when a drag operation is started and the the current drag location has changed
    */
	
	public override void  implementTreeDragOver(DragEvent @event, ITreeAdapter targetAdapter)
	{
		// Serialises drag-over handling so that the dragged node is not moved by two calls at
		// once.
		lock(this)
		{
			dragEvent = @event;
			if (!isValidDragData(@event))
			{
				@event.effect = DragDropEffect.NONE;
				return ;
			}
			
			Point pointInTreeClient = getTree().pointToClient(new Point(@event.x, @event.y));
			AdaptedTreeNode targetNode = getValidNode(pointInTreeClient);
			// The preview moves only a node dragged from this tree, and only when the pointer is
			// over a valid target other than that node.
			if (targetNode != null && this.dragNode != null)
			{
				if (targetNode != this.dragNode)
				{
					int targetIndex = targetNode.getIndex();
					// A pointer more than 7 pixels below the node's top, or any timeline-bar drag,
					// previews the node after the target. Example: a target at index 3 with the
					// pointer 10 pixels down gives index 4; at 5 pixels down it gives 3.
					if (pointInTreeClient.y > targetNode.getBounds().y + 7 || @event.data.getDataPresent(java.lang.Class.FromType(typeof(TimeLineBar))))
						++targetIndex;
					Object dragSource = this.dragNode.getAdapter().getSource();
					//if bottom of tree view and first state is being dragged and target node is the time line bar and dropping on it
                    //means dropping below the time line bar then we do not do anything
					if (dragSource is IDesignState && this.dragNode.getIndex() == 0 && targetNode.getAdapter() is TimeLineBar && targetNode.getIndex() == 1)
					{
						@event.effect = DragDropEffect.NONE;
						return ;
					}
					// Inserts under the target's parent, so the preview stays at the target's tree
					// level.
					insertDragNode(targetNode.getParent(), targetIndex);
				}
				@event.effect = DragDropEffect.MOVE;
			}
			else if (this.dragNode != null && (!@event.data.getDataPresent(java.lang.Class.FromType(typeof(TimeLineBar)))) && (this.dragNodeStartParent == getTree().getNodeAt(pointInTreeClient)))
			{
				// Over the starting parent but not over a valid node, the preview moves the node
				// to the end of that parent.
				insertDragNode(this.dragNodeStartParent, - 1);
				@event.effect = DragDropEffect.MOVE;
			}
			else //the node has been dropped other places. We restore the tree back to it's original structure.
			{
				// Elsewhere the node returns to its starting position and the drop is refused.
				if (targetNode != this.dragNode)
					insertDragNode(this.dragNodeStartParent, this.dragNodeStartIndex);
				@event.effect = DragDropEffect.NONE;
			}
		}
	}

	/// <summary>
	/// Moves the dragged node under parent at index (-1 puts it last), so the tree shows where a
	/// drop would put it; a node with no parent goes among the tree's own nodes.
	/// </summary>
	private void insertDragNode(TreeNode parent, int index)
	{
		TreeNode node = this.dragNode;
		// A node taken out before its own old index moves the later indices up by one.
		if (node.getParent() == parent && index > node.getIndex())
			--index;
		// Removed before counting, so the count excludes the dragged node.
		node.remove();
		// Out-of-range indices, including -1, become an append. Example: 4 remaining children and
		// index 7 gives index 4.
		int count = parent == null ? getTree().getNodes().Length : parent.getNodes().Length;
		if (index < 0 || index > count)
			index = count;
		if (parent == null)
			getTree().insertNode(index, node);
		else
			parent.insertNode(index, node);
	}

	/// <summary>
	/// A drag that leaves the tree puts the dragged node back where it started.
	/// </summary>
	public override void  implementTreeDragLeave()
	{
		// Only a node dragged from this tree is moved back; the recorded start fields stay as they
		// are.
		if (this.dragNode != null)
			insertDragNode(this.dragNodeStartParent, this.dragNodeStartIndex);
	}

	/*
	*This is called when a drag operation is started
	*/

	public override bool implementTreeItemDrag(MouseEvent @event, ITreeAdapter targetAdapter)
	{
		// Returns false without starting a drag when the browser cannot edit, or when the hit node
		// cannot be dragged.
		if(!getBrowser().canEdit()) return false;
		AdaptedTreeNode hitNode = getValidNode(new Point(@event.x, @event.y));
		if (hitNode != null)
		{
			Object source = hitNode.getAdapter().getSource();
			// Reference geometry is dragged as the state its adapter reports.
			if (source is ReferenceGeometryInstance)
			{
				ReferenceGeometryTreeAdapter refGeomAdapter = (ReferenceGeometryTreeAdapter) getBrowser().getAdapterSelector().findAdapter(source);
				if (refGeomAdapter != null)
					source = refGeomAdapter.getState();
			}
			if (source is SurfaceInstance)
			{
				TreeNode surfacesTreeNode = hitNode.getParent();
                //you cannot reorder surface nodes
				if (StringImpl.equals(hitNode.getParent().getText(), LString.getLocalizedString("STR_SURFACES")))
					return false;
				source = getContext().getCurrentDesign().getDesign().getStateForID(((SurfaceInstance)source).getStateID());
			}
			// Only the timeline bar or design states may be dragged, never in a boolean design
			// context, and only when concurrent feature editing is allowed.
			if (targetAdapter is TimeLineBar || source is IDesignState)
			{
				if (getContext().getIsDesignBooleanContext() == true)
					return false;
				if (getContext().isAllowingConcurrentFeatureEdit())
				{
					// For the bar, the drag data is the adapter itself, so isValidDragData later
					// sees TimeLineBar data.
					if (targetAdapter is TimeLineBar)
						source = targetAdapter;
					// The start position is recorded before doDragDrop, so the drag-over and leave
					// handlers can restore it.
					this.dragNodeStartIndex = hitNode.getIndex();
					this.dragNodeStartParent = hitNode.getParent();
					this.isDragExpanded = hitNode.isExpanded();
					this.dragNode = hitNode;
					getTree().doDragDrop(source, DragDropEffect.MOVE);
					return true;
				}
			}
		}
		return false;
	}
	
	public override bool overridePaint(AdaptedTreeNode node, Graphics graphics, bool lastPeer)
	{
		ITreeAdapter ad = node.getAdapter();
		// Timeline-bar nodes paint themselves, and the method returns true to report that it drew
		// the node. All other nodes return false.
		if (ad is TimeLineBar)
		{
			Rectangle rect = node.getBounds();
			TimeLineBar bar = (TimeLineBar) ad;
			PaintEvent pe = new PaintEvent(graphics, rect);
			Rectangle rect2 = rect;
			// The last-peer flag passed to the bar is true only when the node is the last peer and
			// FlatTreeView.XPORLATER is false.
			bool isLast = lastPeer && !FlatTreeView.XPORLATER;
			bar.paint(pe, rect2, isLast);
			return true;
		}
		else
		{
			return false;
		}
	}
	
	public override void  selectNode(AdaptedTreeNode node, bool clearFirst)
	{
		Object source = node.getAdapter().getSource();
		// A category selects all its sub-sources, but only when it has some and allows selection.
		if (source is Category)
		{
			Category cat = (Category) source;
			if (cat.hasSubSources() && cat.canSelect())
				getEngineeringContext().selectAll(cat.getSubSources(), clearFirst);
		}
		else if (source is InclusionInstance)
		{
			// Inclusion nodes select the included design rather than the inclusion.
			DesignInstance designAgent = ((InclusionInstance) source).getIncludedDesign();
			getEngineeringContext().select(designAgent, clearFirst);
		}
		else if (source is DesignInstance)
		{
			getEngineeringContext().select((DesignInstance) source, clearFirst);
		}
		else
		{
			base.selectNode(node, clearFirst);
		}
	}
	
	public override void  setNodeVisible(Object focusObject, bool useParentNode)
	{
		// Configuration instances are located under their owning design's node. All other objects
		// go to the base implementation.
		ITreeAdapter adapter = (ITreeAdapter) getBrowser().getAdapterSelector().findAdapter(focusObject);
		DesignInstance owningDesign = null;
		if (focusObject is DesignConfigurationInstance)
			owningDesign = ((DesignConfigurationInstance) focusObject).getDesignInstance();
		AdaptedTreeNode ownerNode = null;
		// A design with an owning inclusion is found through locateThisDesign. Otherwise the first
		// top-level node is used, or none when the tree is empty.
		if (owningDesign != null && owningDesign.getOwner() != null)
		{
			InclusionInstance incDesign = owningDesign.getOwner();
			ownerNode = locateThisDesign(incDesign);
		}
		else
		{
			TreeNode[] nodesInTree = getTree().getNodes();
			if (nodesInTree.Length > 0)
				ownerNode = (AdaptedTreeNode) nodesInTree[0];
		}
		if (focusObject is DesignConfigurationInstance)
		{
			if (ownerNode != null)
			{
				// The configuration is searched for only among the owner node's direct children,
				// with the Boolean argument set to true.
				TreeNode node = getTree().findNodeForAdapter(ownerNode.getNodes(), adapter, new java.lang.Boolean(true));
				if (node != null)
				{
					// With useParentNode set, the parent of the configuration's node is scrolled
					// into view instead.
					if (useParentNode)
						node = node.getParent();
					if (node != null)
						node.ensureVisible();
				}
			}
		}
		else
		{
			base.setNodeVisible(focusObject, useParentNode);
		}
	}
	
	/// <summary> Determines whether the candidate's corresponding item should be displayed as selected.</summary>
	/// <param name="selectedItems">some items
	/// </param>
	/// <param name="candidateAdapter">candidate tree adapter
	/// </param>
	/// <returns> true if candidateAdapter is selected, false otherwise
	/// </returns>
	public override bool shouldDrawSelected(Sequence selectedItems, ITreeAdapter candidateAdapter)
	{
		// Applies the same mapping as getSelectedObject, so a selected sketch highlights the
		// feature that defines it, and a selected design highlights its inclusion node.
		Object candidate = candidateAdapter.getSource();
		if (candidate is IDesignState)
		{
			IDesignState state = (IDesignState) candidate;
			IDesignOperation op = state.getOperation();
			if (op is IDefineSketchOperation)
				candidate = state.getDefinedSketch();
			else if (op is IDefineSketchXYZOperation)
				candidate = state.getDefinedSketchXYZ();
		}
		if (candidate is InclusionInstance)
			candidate = ((InclusionInstance) candidate).getIncludedDesign();
		
		// Membership is tested against the mapped object, not the adapter's raw source.
		bool returnValue = selectedItems.contains(candidate);

		return returnValue;
	}
	
    public virtual DesignContext getContext()
    {
        // The cast throws InvalidCastException if the engineering context is not a DesignContext.
        return (DesignContext)getEngineeringContext();
    }
	
	/// <summary> Provide the node which was acted upon.</summary>
	/// <param name="treeviewPoint">The Point at which the event occurred. This Point
	/// is expressed in the treeview's coordinate system.
	/// </param>
	/// <returns> The (AdaptedTreeNode) which was acted upon.
	/// </returns>
	private AdaptedTreeNode getValidNode(Point treeviewPoint)
	{
		// Climbs from the node under the point until it reaches a drop target: a surface, a
		// top-level design state, associated reference geometry under the features node, or the
		// timeline bar. Example: a point over a child state climbs to its parent feature state.
		AdaptedTreeNode node = (AdaptedTreeNode) getTree().getNodeAt(treeviewPoint);
		bool found = false;
		bool isCategory = false;
		
		while (node != null && !found)
		{
			// Records whether the node being examined is a category, before the walk moves on to
			// the parent.
			isCategory = node != null && node.getAdapter().getSource() is Category;
			Object source = node.getAdapter().getSource();
			if (source is SurfaceInstance)
				found = true;
			if (source is IDesignState && !((IDesignState) source).isChildState())
				found = true;
			if (source is ReferenceGeometryInstance)
			{
				ReferenceGeometryInstance refGeom = (ReferenceGeometryInstance) source;
				// Reference geometry counts only when it is associated geometry and its parent
				// node's text equals the localized features label.
				if (refGeom.getDesignReferenceGeometry() is IDesignAssociatedGeometry && StringImpl.equals(node.getParent().getText(), LString.getLocalizedString("RENVONIX_FEATURES")))
					found = true;
			}
			if (node.getAdapter() is TimeLineBar)
				found = true;
			if ( !found)
			{
				node = (AdaptedTreeNode) node.getParent();
			}
			if (node != null)
			{
				// Climbing from a category up into a surface node ends the search with no target.
				if ((node.getAdapter().getSource() is SurfaceInstance) && !found)
				{
					if (isCategory)
					{
						found = false;
						break;
					}
				}
			}
		}
		
		return found?node:null;
	}

	/// <summary> Evaluates if the data being dragged is valid to be dragged onto the Explorer
	/// </summary>
	/// <returns> true if valid data, false otherwise</returns>
	private bool isValidDragData(DragEvent @event)
	{
		// True when the drag carries either TimeLineBar or DesignPartState data.
		return (@event.data.getDataPresent(java.lang.Class.FromType(typeof(TimeLineBar))))?true:(@event.data.getDataPresent(java.lang.Class.FromType(typeof(DesignPartState))));
	}

	public override void  onBeforeTreeLabelEdit(NodeLabelEditEvent @event)
	{
		if (@event.node is AdaptedTreeNode)
		{
			IAdapter iadapter = ((AdaptedTreeNode) @event.node).getAdapter();
			Object adapterSource = iadapter.getSource();
			// A configuration may be renamed only when configurations are permitted and its design
			// instance is current. The base handler still runs after a cancel.
			if (adapterSource is DesignConfigurationInstance)
			{
				if ( !ClientContext.getSingleton().mayUseDesignConfigurations())
				{
					@event.cancelEdit = true;
				}
				else
				{
					DesignConfigurationInstance dcai = (DesignConfigurationInstance) adapterSource;
					if ( !dcai.getDesignInstance().isCurrent())
						@event.cancelEdit = true;
				}
			}
		}

		base.onBeforeTreeLabelEdit(@event);
	}
	
	public override void  onBeforeTreeSelect(TreeViewCancelEvent @event)
	{
		int log = ApplicationContext.getSingleton().getLogLevel();
		// Only at a log level above zero does selecting the state category dump the current
		// design. The handler has no other effect and does not call the base.
		if (log > 0)
		{
			if (@event.node is AdaptedTreeNode)
			{
				IAdapter iadapter = ((AdaptedTreeNode) @event.node).getAdapter();
				Object adapterSource = iadapter.getSource();
				if (adapterSource is DesignAdapterSponsorFactory.StateCategory)
				{
					DesignBrowser designBrowser = (DesignBrowser) getBrowser();
					IDesign design = designBrowser.getContext().getCurrentDesign().getDesign();
					design.dump(false);
				}
			}
		}
	}
}
}
