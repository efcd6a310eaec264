/*
 * Shows the engineering context's root object as an owner-drawn tree and links tree gestures to
 * the context's selection, rollover, popup, edit and rename operations. initializeControl wires
 * the tree events and two context observers, then fills the tree through updateTree. The observers
 * store the current selection or watch rollover changes, and they invalidate the tree so that
 * onTreePaint redraws every visible node through paintNodes into an offscreen bitmap. Mouse
 * handlers record a drag start point that onMouseMove later turns into a drag. Subclasses supply
 * the root object, node images, drag behaviour and painting overrides through the abstract hooks.
 */
using com.renvonix.engineering.client;
using com.renvonix.ui;
using com.renvonix.utils;

using com.ms.vjsharp.lang;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;

using com.fenvovio.jgl;

using java.lang;
using java.util;

namespace com.renvonix.engineering.ui {
  /// <summary>
  /// Concrete subclasses must implement all of the abstract hooks below. These hooks are called
  /// from the tree's event handlers and from painting.
  /// </summary>
  public abstract class ContextExplorer: ContextViewer {

    /// <summary>
    /// These are bit masks tested with a bitwise AND against Control.getModifierKeys() or compared
    /// with MouseEvent.button. Because of the AND, Shift-click still matches ShiftKey when Ctrl is
    /// held as well.
    /// </summary>
    private const int ShiftKey = 65536;
    private const int ControlKey = 131072;
    private const int LeftMouseButton = 1048576;
    private const int RightMouseButton = 2097152;
    /// <summary>
    /// onTreeDragOver compares the event's effect with this value after the subclass hook has run,
    /// to decide whether the node under the pointer stays highlighted.
    /// </summary>
    private const int NoDragDropEffect = 0;
    private const int NodeTextFormat = 2048;
    /// <summary>
    /// These indexes are passed to the style sheet both here and in refreshStyleSheetSettings, so
    /// the initial values and the refreshed values come from the same entries.
    /// </summary>
    private const int HighlightBrushIndex = 5;
    private const int BackgroundBrushIndex = 1;
    private const int ShadowPenIndex = 14;
    private const int GreyPenIndex = 15;

    // styleSheet (as refreshStyleSheetSettings takes them again after a setting change)
    private static StyleSheet styleSheet = StyleSheet.getSingleton();
    /// <summary>
    /// These fields are static, so every explorer instance paints with the same colours. A settings
    /// refresh handled by any one instance changes them for all instances.
    /// </summary>
    private static Color highlightColor = styleSheet.getHighlightColor();
    private static Color highlightTextColor = styleSheet.getHighlightTextColor();
    private static Color textColor = styleSheet.getStandardTextColor();
    private static Brush highlightBrush = styleSheet.getStandardBrush(HighlightBrushIndex);
    private static Brush previewBrush = styleSheet.getStandardBrush(StyleSheet.PREVIEW_HIGHLIGHT_BRUSH);
    private static Brush backgroundBrush = styleSheet.getStandardBrush(BackgroundBrushIndex);
    private static Pen shadowPen = styleSheet.getStandardPen(ShadowPenIndex);
    private static Pen greyPen = styleSheet.getStandardPen(GreyPenIndex);
    // styleSheet --end
    
    private TreeNode focusedNode;
    /// <summary>
    /// This is an image list of 16x16 slots that is set on the tree to reserve room for an icon to
    /// the left of each label. paintNodes draws the real image from getImage into that 16-pixel
    /// gap.
    /// </summary>
    private ImageList paddingImageList;
    private Color backgroundColor;
    /// <summary>
    /// Bound to executeEdit and run through invokeAsync, so a double-click performs the edit after
    /// the current tree event has finished.
    /// </summary>
    private ExecuteEditInvoker executeEditInvoker;
    /// <summary>
    /// Holds the latest selected elements, stored by SelectionChangeObserver. paintNodes reads it
    /// to decide which nodes get the highlight brush.
    /// </summary>
    private Sequence selectedItems;
    
    private AdaptedTreeView treeView;
    private TreeNode dragOverNode;
		
    private Rectangle lastRolloverRectangle;
		
    // Track whether or not to enable drag and drop
    private bool dragEnabled;
		
    // Start position and origin node of drag operation
    private Point dragStartPosition;
    /// <summary>
    /// Records the node and point of the left-button press. onTreeItemDrag uses them so that the
    /// drag starts from where the button went down, not from where the pointer first moved.
    /// </summary>
    private TreeNode dragStartNode;
    private bool draggingTreeItem;

    /// <summary>
    /// Receives the live selectedItems sequence at the start of each paint. When painting ends, the
    /// field is set back to the object that onTreePaint took before this call.
    /// </summary>
    public abstract void adjustSelection(Sequence currentSelection);
    /// <summary>
    /// Decides whether hovering over a node's source object updates the context rollover in
    /// onMouseMove.
    /// </summary>
    public abstract bool canRollover(System.Object candidate);
    public abstract Image getImage(AdaptedTreeNode node);
    public abstract System.Object getRootObject();
    /// <summary>
    /// Maps a hovered node's source object to the object that onMouseMove passes to the context as
    /// the rollover.
    /// </summary>
    public abstract System.Object getSelectedObject(System.Object candidate);
    /// <summary>
    /// Called on drop with the adapter of the node under the pointer. Nothing is called when the
    /// pointer is not over an AdaptedTreeNode.
    /// </summary>
    public abstract void implementTreeDragDrop(
        DragEvent @event, 
        ITreeAdapter targetAdapter);
    public abstract void implementTreeDragLeave();
    /// <summary>
    /// May set the event's effect. Setting NoDragDropEffect makes onTreeDragOver stop treating the
    /// node as the drag target.
    /// </summary>
    public abstract void implementTreeDragOver(
        DragEvent @event, 
        ITreeAdapter targetAdapter);
    /// <summary>
    /// Receives a mouse event whose coordinates have been reset to the press point, together with
    /// the adapter of the node where the press began.
    /// </summary>
    public abstract bool implementTreeItemDrag(
        MouseEvent @event, 
        ITreeAdapter targetAdapter);
    /// <summary>
    /// Returning true skips the default drawing of this node, but expanded children are still
    /// painted. The third argument is true when another sibling follows this node in the same
    /// array.
    /// </summary>
    public abstract bool overridePaint(
        AdaptedTreeNode node, 
        Graphics graphics,
        bool lastPeer);

    /// <summary>
    /// Creates the tree view that both this class and the base viewer use. It also subscribes to
    /// system setting changes so that the style sheet colours are reloaded.
    /// </summary>
    public ContextExplorer(): this(new AdaptedTreeView(true)) {
      Application.addOnSettingChange(new EventHandler(this, "refreshStyleSheetSettings"));
    }

    public virtual void refreshStyleSheetSettings(object source, Event @event) {
      styleSheet = StyleSheet.getSingleton();
      highlightColor = styleSheet.getHighlightColor();
      highlightTextColor = styleSheet.getHighlightTextColor();
      textColor = styleSheet.getStandardTextColor();
      highlightBrush = styleSheet.getStandardBrush(HighlightBrushIndex);
      backgroundBrush = styleSheet.getStandardBrush(BackgroundBrushIndex);
      shadowPen = styleSheet.getStandardPen(ShadowPenIndex);
      greyPen = styleSheet.getStandardPen(GreyPenIndex);
    }

    /// <summary>
    /// selectedItems starts as an empty sequence so that painting can copy it and test membership
    /// before the first selection notification arrives.
    /// </summary>
    private ContextExplorer(AdaptedTreeView treeView): base(treeView) {
      paddingImageList = new ImageList(new Point(16, 16));
      
      // Taken once from the control, so later changes to the control's back colour are not
      // reflected in this field.
      backgroundColor = getControl().getBackColor();
      
      executeEditInvoker = new ExecuteEditInvoker(this, "executeEdit");
      
      selectedItems = new com.fenvovio.jgl.Array();
      
      draggingTreeItem = false;

      this.treeView = treeView;
    }

    public virtual AdaptedTreeView getTree() {
      return treeView;
    }
    
    /// <summary>
    /// Clears the held selection, drops the references to tree nodes and the view, and unsubscribes
    /// from setting changes. It does this before base.terminate runs.
    /// </summary>
    public override void terminate() {
      selectedItems.clear();
      
      treeView = null;
      focusedNode = null;
      dragOverNode = null;
      paddingImageList = null;
      
      Application.removeOnSettingChange(new EventHandler(this, "refreshStyleSheetSettings"));
      
      base.terminate();
    }

    /// <summary>
    /// Without an engineering session there is nothing to show, so the tree is left unchanged.
    /// </summary>
    public override void updateContextViewer(System.Object argument) {
      if (getEngineeringContext().getEngineeringSession() != null) {
        updateTree();
      }
    }

    /// <summary>
    /// Sealed so that every subclass gets the same wiring. The handlers and observers are
    /// registered before the first updateTree, and drag events are attached only if dragEnabled is
    /// already true at this point.
    /// </summary>
    public sealed override void initializeControl() {
      EngineeringContext context = getEngineeringContext();
      
      treeView.setHideSelection(false);
      treeView.setLabelEdit(true);
      treeView.setImageList(paddingImageList);
      treeView.setPopupRouter(context.getPopupRouter());
      
      treeView.addOnAfterSelect(
        new TreeViewEventHandler(this, "onAfterTreeSelect"));
      treeView.addOnBeforeSelect(
        new TreeViewCancelEventHandler(this, "onBeforeTreeSelect"));
      treeView.addOnMouseDown(
        new MouseEventHandler(this, "onMouseDown"));
      treeView.addOnDoubleClick(
        new EventHandler(this, "onDoubleClick"));
      treeView.addOnPaint(
        new PaintEventHandler(this, "onTreePaint"));
      treeView.addOnBeforeLabelEdit(
        new NodeLabelEditEventHandler(this, "onBeforeTreeLabelEdit"));
      treeView.addOnAfterLabelEdit(
        new NodeLabelEditEventHandler(this, "onTreeLabelEdit"));
      treeView.addOnMouseMove(
        new MouseEventHandler(this, "onMouseMove"));
      
      if (dragEnabled) {
        treeView.setAllowDrop(true);
        
        treeView.addOnDragDrop(new DragEventHandler(
          this, "onTreeDragDrop"));
        treeView.addOnDragOver(new DragEventHandler(
          this, "onTreeDragOver"));
        treeView.addOnDragLeave(new EventHandler(
          this, "onTreeDragLeave"));
      }

      // Rollover changes only invalidate the tree. Selection changes also replace selectedItems
      // before the tree is invalidated.
      context.addRolloverObserver(new RolloverObserver(this));
      context.addCurrentSelectionObserver(new SelectionChangeObserver(this));
      
      updateTree();
    }

    public virtual void enableDrag() {
      dragEnabled = true;
    }

    public virtual void disableDrag() {
      dragEnabled = false;
    }

    /// <summary>
    /// Passes the node's source object to the context, which owns the selection. When clearFirst is
    /// true, the previous selection is replaced instead of extended.
    /// </summary>
    public virtual void selectNode(AdaptedTreeNode node, bool clearFirst) {
      getEngineeringContext().select(node.getAdapter().getSource(), clearFirst);
    }

    /// <summary>
    /// The default returns false. When a subclass returns true, a right-click also selects the
    /// node's object in the context after the popup menu.
    /// </summary>
    public virtual bool preSelectNode(AdaptedTreeNode node) {
      return false;
    }

    /// <summary>
    /// Subclasses can override this to highlight nodes whose source is not itself in the selection.
    /// It is also called with the rollover sequence to decide whether the label is drawn in bold.
    /// </summary>
    public virtual bool shouldDrawSelected(Sequence selectedItems, ITreeAdapter candidateAdapter) {
      return selectedItems.contains(candidateAdapter.getSource());
    }

    /// <summary>
    /// Only mating objects in preview state use the preview brush. Any other source returns false.
    /// </summary>
    public virtual bool isPreviewing(ITreeAdapter candidateAdapter) {
      System.Object source = candidateAdapter.getSource();
      return source is com.renvonix.design.IMating && ((com.renvonix.design.IMating)source).isPreviewMating();
    }

    /// <summary>
    /// When the selected tree node is adapted and the browser allows editing, the node's source is
    /// edited, and holding Ctrl is passed to editObject as a flag. Otherwise the context's first
    /// selected element, if there is one, is viewed.
    /// </summary>
    private void executeEdit() {
      EngineeringContext context = getEngineeringContext();
      
      TreeNode node = treeView.getSelectedNode();
      
      if (node is AdaptedTreeNode && getBrowser().canEdit()) {
        ITreeAdapter adapter = ((AdaptedTreeNode)node).getAdapter();
        
        context.editObject(adapter.getSource(), ((Control.getModifierKeys() & ControlKey) == ControlKey));
      } else {
        System.Object selectedObject = context.getCurrentFirstSelectedElement();
        
        if (selectedObject != null) {
          context.viewObject(selectedObject, true);
        }
      }
    }

    /// <summary>
    /// Skipped while the tree is updating, so that filling the tree does not push selections back
    /// into the context. Without Ctrl the selection is replaced, and with Ctrl the node is added to
    /// it.
    /// </summary>
    private void onAfterTreeSelect(System.Object sender, TreeViewEvent @event) {
      try {
        if (getTree().isUpdating() == false && @event.node is AdaptedTreeNode) {
          selectNode((AdaptedTreeNode)@event.node, ((Control.getModifierKeys() & ControlKey) != ControlKey));
        }
      }
      catch (System.Exception t) {
        // The exception is wrapped as a Java throwable and offered to the context first. It is
        // reported through the problem reporter only if the context did not handle it. The other
        // handlers use the same pattern.
        Throwable javaException = ThrowableWrapper.wrapThrowable(t);

        if (getEngineeringContext().preprocessException(javaException) == false) {
          ApplicationContext.getSingleton().getProblemReporter().report(javaException);
        }
      }
    }

    public virtual void onBeforeTreeLabelEdit(NodeLabelEditEvent @event) {
      // for subclasses to extend
    }

    /// <summary>
    /// Runs the subclass hook first, so the hook can cancel the edit before any checks here. A node
    /// can be renamed only if the browser allows editing and its source, or the source of that
    /// source when the source is an adapter, produces a remote name. Mates can be renamed only when
    /// their owner is current.
    /// </summary>
    private void onBeforeTreeLabelEdit(System.Object sender, NodeLabelEditEvent @event) {
      try {
        onBeforeTreeLabelEdit(@event);
        
        if (@event.node is AdaptedTreeNode) {
          if (@event.cancelEdit == false) {
            IAdapter adapter = ((AdaptedTreeNode)@event.node).getAdapter();
            
            System.Object candidate = adapter.getSource();
            
            if (candidate is com.renvonix.design.client.MatingInstance) {
              com.renvonix.design.client.MatingInstance mate = (com.renvonix.design.client.MatingInstance)candidate;

              if (mate.getOwner().isCurrent()) {
                // For example, if the source is an adapter that wraps a renameable object, the
                // check is made against the wrapped object. Only one level is unwrapped.
                if (candidate is IRemoteNameProducer == false && candidate is IAdapter) {
                  candidate = ((IAdapter)candidate).getSource();
                }
                
                @event.cancelEdit = getBrowser().canEdit() == false || (candidate is IRemoteNameProducer) == false;
              } else {
                @event.cancelEdit = true; // cannot rename non-current mates
              }
            } else {
              if (candidate is IRemoteNameProducer == false && candidate is IAdapter) {
                candidate = ((IAdapter)candidate).getSource();
              }

              @event.cancelEdit = getBrowser().canEdit() == false || (candidate is IRemoteNameProducer) == false;
            }
          }
          
          // Once editing goes ahead, the context selection is cleared.
          if (@event.cancelEdit == false) {
            // clear selection, because the selection is going to change shape on us.
            getEngineeringContext().clearSelection();
          }
        }
      }
      catch (System.Exception t) {
        Throwable javaException = ThrowableWrapper.wrapThrowable(t);

        if (getEngineeringContext().preprocessException(javaException) == false) {
          ApplicationContext.getSingleton().getProblemReporter().report(javaException);
        }
      }
    }

        public virtual void onBeforeTreeSelect(TreeViewCancelEvent @event) {
            // for subclasses to extend
        }

        /// <summary>
        /// With Shift held, the range from the current node to the clicked node is selected in the
        /// context, but only for siblings whose adapter allows multi-selection. The tree's own
        /// selection change is cancelled whenever Shift is held, even when no range is selected.
        /// </summary>
        private void onBeforeTreeSelect(System.Object sender, TreeViewCancelEvent @event) {
            onBeforeTreeSelect(@event);

            TreeNode currentSelection = treeView.getSelectedNode();
            
            if (currentSelection is AdaptedTreeNode && @event.node is AdaptedTreeNode) {
                AdaptedTreeNode firstNode = (AdaptedTreeNode)currentSelection;
                AdaptedTreeNode lastNode = (AdaptedTreeNode)@event.node;
                
                if ((Control.getModifierKeys() & ShiftKey) == ShiftKey) {
                    // we need to select multiple nodes
                    if (firstNode != null && lastNode != null && firstNode.getAdapter().isMultiSelectable() && firstNode.getParent() == lastNode.getParent()) {
                        // The range is ordered by sibling index. For example, if the current node
                        // is at index 5 and the clicked node is at index 2, start becomes the node
                        // at index 2 and end becomes the node at index 5.
                        AdaptedTreeNode start = firstNode.getIndex() <= lastNode.getIndex() ? firstNode : lastNode;
                        AdaptedTreeNode end = start != lastNode ? lastNode : firstNode;
                        
                        Sequence candidateObjects = new com.fenvovio.jgl.Array();
                        
                        // getNextNode walks the siblings, so the loop collects the sources from
                        // start to end inclusive. It also stops if the siblings run out.
                        while (start != null && start != end.getNextNode()) {
                            candidateObjects.add(start.getAdapter().getSource());
                            
                            start = (AdaptedTreeNode)start.getNextNode();
                        }
                        
                        getEngineeringContext().selectAll(candidateObjects, true);
                    }
                    
                    @event.cancel = true;
                }
            }
        }

    /// <summary>
    /// Queued with invokeAsync rather than run inline, so that the edit runs after the double-click
    /// event has been handled.
    /// </summary>
    private void onDoubleClick(System.Object sender, Event @event) {
      treeView.invokeAsync(executeEditInvoker);
    }

    /// <summary>
    /// Hit-tests the press point first, so every branch below acts on the node under the pointer,
    /// which may be null when the press is on empty space.
    /// </summary>
    private void onMouseDown(System.Object sender, MouseEvent @event) {
      try {
        EngineeringContext context = getEngineeringContext();
        
        TreeNode rollover = treeView.getNodeAt(@event.x, @event.y);
        
        bool preselectObject = false;
        
        if (rollover is AdaptedTreeNode) {
          preselectObject = preSelectNode((AdaptedTreeNode)rollover);
        }
        
        if (@event.button == LeftMouseButton) {
          dragStartNode = rollover;
          dragStartPosition = new Point(@event.x, @event.y);

          // Clicking the node that is already selected raises no select event, so the selection is
          // sent to the context by hand. This lets clicking it again restore the context
          // selection.
          if (rollover == treeView.getSelectedNode()) {
            onAfterTreeSelect(treeView, new TreeViewEvent(rollover));
          }
        }
        
        // A right-click moves the tree selection to the clicked node, sets the context rollover
        // even if canRollover would refuse it, and opens the popup menu at the click point when
        // the context allows one for that object.
        if (@event.button == RightMouseButton) {
          if (treeView.getSelectedNode() == null || treeView.getSelectedNode().Equals(rollover) == false) {
            treeView.setSelectedNode(rollover);
          }

          if (rollover is AdaptedTreeNode) {
            System.Object rolloverObject = ((AdaptedTreeNode)rollover).getAdapter().getSource();
            
            // slightly different behavior for right-click, we always rollover.
            context.rollover(rolloverObject);
            
            if (context.canShowPopupMenu(rolloverObject)) {
              context.popupObject(rolloverObject, new com.renvonix.ui.PopupMenu.Context((Control)sender, new Point(@event.x, @event.y)));
            }
            
            if (preselectObject) {
              context.select(rolloverObject);
            }
          }
        }
      }
      catch (System.Exception t) {
        Throwable javaException = ThrowableWrapper.wrapThrowable(t);

        if (getEngineeringContext().preprocessException(javaException) == false) {
          ApplicationContext.getSingleton().getProblemReporter().report(javaException);
        }
      }
    }

    /// <summary>
    /// Any hovered adapted node can update the context rollover. While the left button is held, any
    /// movement away from the recorded press point starts a drag. Releasing the button clears the
    /// drag start.
    /// </summary>
    private void onMouseMove(System.Object sender, MouseEvent @event) {
      try {
        Point point = new Point(@event.x, @event.y);
        TreeNode node = treeView.getNodeAt(point);
        
        if (node is AdaptedTreeNode) {
          AdaptedTreeNode node2 = (AdaptedTreeNode)node;
          System.Object rolloverObject = node2.getAdapter().getSource();
          
          if (canRollover(rolloverObject)) {
            getEngineeringContext().rollover(getSelectedObject(rolloverObject));
          }
        }
        
        // See if we need to drag an item
        if (@event.button == LeftMouseButton) {
          // Fills in the start point when no press was seen, for example when the button went down
          // outside the tree. The drag then begins on the next move.
          if (dragStartPosition == null) {
            dragStartNode = node;
            dragStartPosition = point;
          } else if (dragStartPosition != null) {
            if (dragStartPosition.x != @event.x || dragStartPosition.y != @event.y) {
              onTreeItemDrag(treeView, @event);
            }
          }
        } else {
          dragStartPosition = null;
          dragStartNode = null;
        }
      }
      catch (System.Exception t) {
        Throwable javaException = ThrowableWrapper.wrapThrowable(t);

        if (getEngineeringContext().preprocessException(javaException) == false) {
          ApplicationContext.getSingleton().getProblemReporter().report(javaException);
        }
      }
    }

    private void noteDragState(bool isDragging) {
      draggingTreeItem = isDragging;
    }

    /// <summary>
    /// Returns true only while onTreeItemDrag is calling the subclass drag hook.
    /// </summary>
    public virtual bool isDraggingItem() {
      return this.draggingTreeItem;
    }

    /// <summary>
    /// Drag events carry screen coordinates, so they are converted to client coordinates before the
    /// hit test. The highlight target is cleared after the drop whether or not a node was hit.
    /// </summary>
    private void onTreeDragDrop(System.Object sender, DragEvent @event) {
      try {
        TreeNode node = treeView.getNodeAt(treeView.pointToClient(new Point(@event.x, @event.y)));
        
        if (node is AdaptedTreeNode) {
          implementTreeDragDrop(@event, ((AdaptedTreeNode)node).getAdapter());
        }
        
        dragOverNode = null;
      }
      catch (System.Exception t) {
        Throwable javaException = ThrowableWrapper.wrapThrowable(t);

        if (getEngineeringContext().preprocessException(javaException) == false) {
          ApplicationContext.getSingleton().getProblemReporter().report(javaException);
        }
      }
    }
		
    private void onTreeDragLeave(System.Object sender, Event @event) {
      implementTreeDragLeave();
    }
		
    /// <summary>
    /// The node under the pointer is recorded first. It is then cleared if the subclass hook left
    /// the effect at NoDragDropEffect, meaning the node cannot accept the drop.
    /// </summary>
    private void onTreeDragOver(System.Object sender, DragEvent @event) {
      try {
        TreeNode node = treeView.getNodeAt(treeView.pointToClient(new Point(@event.x, @event.y)));
        
        dragOverNode = node;
        
        if (node is AdaptedTreeNode) {
          implementTreeDragOver(@event, ((AdaptedTreeNode)node).getAdapter());
        }
        
        // If item is not droppable, stop highlighting it
        if (@event.effect == NoDragDropEffect) {
          dragOverNode = null;
        } else if (dragOverNode != node) {
          dragOverNode = node;
        }
      }
      catch (System.Exception t) {
        Throwable javaException = ThrowableWrapper.wrapThrowable(t);

        if (getEngineeringContext().preprocessException(javaException) == false) {
          ApplicationContext.getSingleton().getProblemReporter().report(javaException);
        }
      }
    }
		
    /// <summary>
    /// Replaces the event's coordinates with the press point. For example, with a press at (10, 40)
    /// and a move to (14, 43), the hook sees (10, 40). The finally block resets the dragging flag
    /// even when the hook throws.
    /// </summary>
    private void onTreeItemDrag(System.Object sender, MouseEvent @event) {
      try {
        noteDragState(true);
        
        if (dragStartPosition != null) {
          @event = new MouseEvent(@event.extendedInfo, @event.button, @event.clicks, dragStartPosition.x, dragStartPosition.y, @event.delta); 
        }
				
        if (dragStartNode is AdaptedTreeNode) {
          implementTreeItemDrag(@event, ((AdaptedTreeNode)dragStartNode).getAdapter());
        }
      }
      catch (System.Exception t) {
        Throwable javaException = ThrowableWrapper.wrapThrowable(t);

        if (getEngineeringContext().preprocessException(javaException) == false) {
          ApplicationContext.getSingleton().getProblemReporter().report(javaException);
        }
      }
      finally {
        if (draggingTreeItem) {
          noteDragState(false);
        }
      }
    }

    /// <summary>
    /// A null or empty label, or a browser that does not allow editing, cancels the edit so that
    /// the old text stays.
    /// </summary>
    private void onTreeLabelEdit(System.Object sender, NodeLabelEditEvent @event) {
      try {
        bool editSuccessful = getBrowser().canEdit() && @event.label != null && @event.label.Length > 0;
        
        if (editSuccessful && @event.node is AdaptedTreeNode) {
          IAdapter adapter = ((AdaptedTreeNode)@event.node).getAdapter();
          System.Object candidate = adapter.getSource();
          
          // the node should contain a renameable object.
          if (candidate is IRemoteNameProducer == false && candidate is IAdapter) {
            candidate = ((IAdapter)candidate).getSource();
          }
          
          // This is an assignment rather than a comparison: the success flag becomes whether the
          // unwrapped candidate can be renamed. The candidate is selected either way.
          if (editSuccessful = candidate is IRemoteNameProducer) {
                        getEngineeringContext().getEngineeringSession().setName((IRemoteNameProducer)candidate, @event.label);
          }
          
          getEngineeringContext().select(candidate);
        }
        
        if (editSuccessful == false) {
          @event.cancelEdit = true;
        }
      }
      catch (System.Exception t) {
        Throwable javaException = ThrowableWrapper.wrapThrowable(t);

        if (getEngineeringContext().preprocessException(javaException) == false) {
          ApplicationContext.getSingleton().getProblemReporter().report(javaException);
        }
      }
    }

    /// <summary>
    /// Nodes are drawn into a bitmap the size of the client area, and the bitmap is then copied in
    /// one step onto the real graphics. The rollover object, if any, is placed in a one-element
    /// sequence so it can be tested with the same membership check as the selection.
    /// </summary>
    private void onTreePaint(System.Object sender, PaintEvent @event) {
      try {
        // A copy of the sequence object, taken before adjustSelection runs. The field is set back
        // to this copy when painting finishes.
        Sequence cachedSelectedItems = (Sequence)selectedItems.MemberwiseClone();
        adjustSelection(selectedItems);
        
        System.Object rolloverTarget = getEngineeringContext().getRollover();
        Sequence rolloverCollection = new com.fenvovio.jgl.Array();
        
        if (rolloverTarget != null) {
          rolloverCollection.add(rolloverTarget);
        }

        focusedNode = treeView.getSelectedNode();

        Rectangle viewableRect = treeView.getClientRect();

        Bitmap tempBitmap = new Bitmap(viewableRect.width, viewableRect.height, @event.graphics);
        Graphics graphics = tempBitmap.getGraphics();
        graphics.setOpaque(false);

        // The bitmap graphics' original pen, brush and font are saved so they can be restored
        // after paintNodes changes them for each node.
        Pen pen = graphics.getPen();
        Brush brush = graphics.getBrush();
        Font font = graphics.getFont();

        paintNodes(treeView.getNodes(), new PaintEvent(graphics, @event.clipRect),  rolloverCollection);

        graphics.setFont(font);
        graphics.setPen(pen);
        graphics.setBrush(brush);

        @event.graphics.drawImage(tempBitmap, 0, 0);

        graphics.dispose();
        tempBitmap.dispose();
        
        selectedItems = cachedSelectedItems;
      }
      catch (System.Exception t) {
        Throwable javaException = ThrowableWrapper.wrapThrowable(t);
      }
    }

    /// <summary>
    /// Walks the sibling array recursively and paints only nodes whose top or bottom edge falls
    /// within the client rectangle's vertical span. The children of expanded nodes are visited even
    /// when the parent itself is off-screen.
    /// </summary>
    public virtual void paintNodes(TreeNode[] baseNodes, PaintEvent @event, Sequence rolloverCollection) {
      Graphics graphics = @event.graphics;
      Rectangle viewableRect = treeView.getClientRect();

      for (int i = 0; i < baseNodes.Length; i++) {
        if (baseNodes[i] is AdaptedTreeNode) {
          AdaptedTreeNode node = (AdaptedTreeNode)baseNodes[i];
          int children = node.getNodeCount();
          bool expanded = node.isExpanded();
          Rectangle nodeRect = node.getBounds();
          
          // Only the y coordinates matter, because x is fixed to the rectangle's own left edge.
          // For example, with a client height of 200, a node at y 195 with height 16 still paints
          // because its top is inside.
          if (viewableRect.contains(viewableRect.x, nodeRect.y) || viewableRect.contains(viewableRect.x, (nodeRect.y + nodeRect.height))) {
            if (overridePaint(node, graphics, i < (baseNodes.Length - 1)) == false) {
              ITreeAdapter adapter = node.getAdapter();
              int middle = nodeRect.height / 2;
              bool isSelectedItem = shouldDrawSelected(selectedItems, adapter);
              bool isPreviewingAnimation = isPreviewing(adapter);
              com.ms.wfc.ui.Font unboldedItem = adapter.getFont();
              
              graphics.setFont(shouldDrawSelected(rolloverCollection, adapter) && isSelectedItem == false ? StandardPage.BOLD_FONT : unboldedItem);
              
              // The bounds are narrowed to the label's text width plus 4 pixels, so the highlight
              // and focus rectangle fit the text rather than the row.
              nodeRect.width = graphics.getTextSize(adapter.getText()).x + 4;
              
              Brush highlightedRolloverBrush = null;
              
              // Preview takes priority over selection, and any other node is filled with the
              // background brush.
              if (isPreviewingAnimation) {
                highlightedRolloverBrush = previewBrush;
              } else if (isSelectedItem) {
                highlightedRolloverBrush = highlightBrush;
              } else {
                highlightedRolloverBrush = backgroundBrush;
              }
              
              graphics.setBrush(highlightedRolloverBrush);
              
              graphics.fill(nodeRect);
              
              if (node == focusedNode) {
                graphics.drawFocusRect(nodeRect);
              }
                            
              Image image = getImage(node);

              graphics.drawImage(image, nodeRect.x - 16, nodeRect.y);
              graphics.setTextColor(isSelectedItem == false ? adapter.getTextColor() : highlightTextColor);

              graphics.drawString(adapter.getText(), nodeRect.x + 2, nodeRect.y, NodeTextFormat);
              
              // Connector lines are drawn only when FlatTreeView.XPORLATER is false. For example,
              // with a node at x 40 and a height of 16, middle is 8, and the stub runs from x 13
              // to x 23 at y + 8, with the vertical guide at x 13.
              if (FlatTreeView.XPORLATER == false) {
                graphics.setBrush(backgroundBrush);
                graphics.setPen(greyPen);

                graphics.drawLine(nodeRect.x - 27, nodeRect.y + middle, nodeRect.x - 17, nodeRect.y + middle);

                if (node.getParent() != null) {
                  graphics.drawLine(nodeRect.x - 27, nodeRect.y, nodeRect.x - 27, nodeRect.y + middle);
                }

                if (expanded) {
                  if (i < (baseNodes.Length - 1)) {
                    TreeNode nextNode = baseNodes[i + 1];
                    graphics.drawLine(nodeRect.x - 27, nodeRect.y + nodeRect.height, nodeRect.x - 27, nextNode.getBounds().y);
                  }

                  if (i != 0 && baseNodes[i - 1].isVisible() == false) {
                    graphics.drawLine(nodeRect.x - 27, 0, nodeRect.x - 27, nodeRect.y);
                  }
                }

                if (i + 1 < baseNodes.Length) {
                  graphics.drawLine(nodeRect.x - 27, nodeRect.y + middle, nodeRect.x - 27, nodeRect.y + nodeRect.height);
                }
              }

              // Draws the expand box. With the same node at x 40, the 9x9 square starts at (9, y +
              // 4), so its centre column is x 13, in line with the guide. The minus bar runs from
              // x 11 to x 16, and a collapsed node also gets a vertical bar that turns it into a
              // plus.
              if (children > 0) {
                Brush previousBrush = graphics.getBrush();
                graphics.setBrush(backgroundBrush);
                graphics.setPen(greyPen);
                graphics.drawRect(nodeRect.x - 31, nodeRect.y + middle - 4, 9, 9);

                graphics.setPen(shadowPen);
                graphics.drawLine(nodeRect.x - 29, nodeRect.y + middle, nodeRect.x - 24, nodeRect.y + middle);

                if (node.isExpanded() == false) {
                  graphics.drawLine(nodeRect.x - 27, nodeRect.y + middle - 2, nodeRect.x - 27, nodeRect.y + middle + 3);
                }

                graphics.setBrush(previousBrush);
              }
            }
          }
          
          graphics.setPen(shadowPen);

          // Recursion uses the same event and rollover sequence, so nested nodes are drawn on the
          // same bitmap graphics.
          if (children > 0) {
            if (expanded) {
              paintNodes(node.getNodes(), @event, rolloverCollection);
            }
          }
        }
      }
    }

    /// <summary>
    /// The default does nothing. updateTree calls it with a pending focus object and the context's
    /// flag for whether to use that object's parent.
    /// </summary>
    public virtual void setNodeVisible(System.Object focusObject, bool useParentOfFocusObject) {}
		
    /// <summary>
    /// The argument is not used. The whole tree is repainted so that bold rollover labels are
    /// redrawn.
    /// </summary>
    private void updateRollover(System.Object argument) {
      treeView.invalidate();
    }

    /// <summary>
    /// Runs only after the tree's window handle exists. While holding the context lock, it
    /// refreshes the existing root when that root's source equals getRootObject. Otherwise it looks
    /// up an adapter for the new root and replaces the root, and it leaves the tree as it is when
    /// no adapter is found.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    private void updateTree() {
      if (treeView.getHandleCreated()) {
        EngineeringContext context = getEngineeringContext();
        
        lock (context) {
          System.Object rootObject = getRootObject();
          AdaptedTreeNode currentRoot = treeView.getAdaptedRoot();

          if (currentRoot != null && currentRoot.getAdapter().getSource().Equals(rootObject)) {
            treeView.updateAdaptedRoot();
            
            bool performOnFocusSelection = false;
            System.Object nodeFocusObject = context.getFocusedTreeNodeObject();
            
            // A pending focus object is cleared from the context before it is applied, so it is
            // used by one refresh only.
            if (nodeFocusObject != null) {
              performOnFocusSelection = context.getUseParentOfFocusedTreeNodeObject();
              context.clearFocusedTreeNodeObject();
              setNodeVisible(nodeFocusObject, performOnFocusSelection);
            }
          } else {
            ITreeAdapter rootAdapter = (ITreeAdapter)getBrowser().getAdapterSelector().findAdapter(rootObject);

            if (rootAdapter != null) {
              treeView.setAdaptedRoot(rootAdapter, true);
            }
          }
        }
      }
    }

    /// <summary>
    /// Wraps the no-argument executeEdit method by name so that it can be passed to invokeAsync.
    /// The "()V" signature and the Target delegate both describe a method with no parameters and no
    /// result.
    /// </summary>
    private sealed class ExecuteEditInvoker: com.ms.lang.Delegate {
      private delegate void Target();

      public ExecuteEditInvoker(System.Object target, string method): base(target, method, "()V") {
      }

      public void invoke() {
        ((Target)__sysDelegate).Invoke();
      }

      /// <summary>
      /// Binds Target to the named instance method of the target object, so the method name must
      /// match a no-argument method.
      /// </summary>
      public override System.Delegate createDelegateHelper(System.Object target, string method) {
        if (method == null) {
          throw new NullPointerException();
        }

        return System.Delegate.CreateDelegate(typeof(Target), target, method);
      }

      /// <summary>
      /// Always invokes Target with an array of nulls as long as args. Target itself declares no
      /// parameters.
      /// </summary>
      public override System.Object dynamicInvokeHelper(System.Object[] args) {
        return ((Target)__sysDelegate).DynamicInvoke(new System.Object[args.Length]);
      }
    }

    /// <summary>
    /// Any rollover notification repaints the tree. The current rollover is read again at paint
    /// time.
    /// </summary>
    private sealed class RolloverObserver: SelectionObserver {
      private ContextExplorer explorer;

      public RolloverObserver(ContextExplorer explorer) {
        this.explorer = explorer;
      }

      public override void updateSelectionObserver(Selection selection, System.Object argument) {
        explorer.updateRollover(explorer.getEngineeringContext().getRollover());
      }
    }

    /// <summary>
    /// Stores the selection's elements as the sequence that painting highlights, then schedules a
    /// repaint. The field is written directly on the outer explorer.
    /// </summary>
    private sealed class SelectionChangeObserver: SelectionObserver {
      private ContextExplorer explorer;

      public SelectionChangeObserver(ContextExplorer explorer) {
        this.explorer = explorer;
      }

      public override void updateSelectionObserver(Selection selection, System.Object argument) {
        explorer.selectedItems = selection.getSelectedElements();
        explorer.treeView.invalidate();
      }
    }
	}
}
