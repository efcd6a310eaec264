/*
 * Lets a user rearrange the controls of a localizable dialog while the program runs. A right-click
 * menu on the dialog starts or ends an edit session and sends undo and redo requests to
 * DialogLocalization. While a session (an EditContext) is active, forwarded mouse messages select
 * controls and draw handle strips around them. They also drag or resize those controls, or resize
 * the dialog by its right and bottom edges, and a dot grid is painted behind the dialog and its
 * visible localizable controls. The editor keeps at most one session in its editContext field;
 * terminate clears that field, and the update notification from DialogLocalization can end the
 * session from outside.
 */
using System;

using java.lang;
using java.util;

using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

using com.renvonix.utils;
using com.renvonix.executive.locale;

using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;
using com.fenvovio.jgl;
using com.ms.win32;

namespace com.renvonix.ui
{
  /// <summary>
  /// Observer of DialogLocalization that owns the menu handlers and the one active EditContext;
  /// dialogs pass it their window messages through processMessage.
  /// </summary>
  public sealed class LocalizableDialogEditor : IExtendedObserver {
    // ctors

    public LocalizableDialogEditor()
    {
      // Each handler names its target method as a string, so renaming any of the onXxx methods
      // below requires changing the matching string here. Every menu built by showMenu reuses
      // these handlers.
      beginEditingHandler = new com.ms.wfc.core.EventHandler(this, "onBeginEditing");
      endEditingHandler = new com.ms.wfc.core.EventHandler(this, "onEndEditing");
      undoLastLocalChangeHandler = new com.ms.wfc.core.EventHandler(this, "onUndoLastLocalChange");
      redoLastLocalChangeHandler = new com.ms.wfc.core.EventHandler(this, "onRedoLastLocalChange");
      undoAllLocalChangesHandler = new com.ms.wfc.core.EventHandler(this, "onUndoAllLocalChanges");
      redoAllLocalChangesHandler = new com.ms.wfc.core.EventHandler(this, "onRedoAllLocalChanges");
      undoAllChangesHandler = new com.ms.wfc.core.EventHandler(this, "onUndoAllChanges");
      redoAllChangesHandler = new com.ms.wfc.core.EventHandler(this, "onRedoAllChanges");
      setLocationHandler = new com.ms.wfc.core.EventHandler(this, "onSetLocation");
      resourceEditorHandler = new com.ms.wfc.core.EventHandler(this, "onResourceEditor");
      // Holds the controls given mouse capture through startCapturing, so stopCapturing can check
      // that captures are released in reverse order.
      captureStack = new com.fenvovio.jgl.Stack();
      // After this registration, update runs on every DialogLocalization notification, which lets
      // editing be switched off elsewhere and still end the session here.
      DialogLocalization.addLocalizationObserver(this);
    } //LocalizableDialogEditor

    // public instance methods
    
    public void update(
      ExtendedObservable observable, 
      object argument)
    {
      // Only a report that editing has stopped ends the session; other notifications leave it
      // running. Clearing the field here also drops the reference when terminate returns early
      // because the location dialog is open.
      if (!DialogLocalization.isEditing() && editContext != null) {
        editContext.terminate();
        editContext = null;
      } //if
    } //update

    /// <summary>
    /// Accepts every notification, whatever its argument, so the decision is made in update.
    /// </summary>
    public bool wantUpdate(
      ExtendedObservable observable, 
      object argument)
    {
      return true;
    } //wantUpdate

    /// <summary>
    /// Returns true when the message was handled here. The context-menu message is always handled.
    /// Left-button and mouse-move messages are handled only while a session exists, and everything
    /// else returns false so the dialog processes it normally.
    /// </summary>
    public bool processMessage(
      ILocalizableDialog dialog, 
      Message message)
    {
      LocalizableDialogEditor proc = this;

      switch (message.msg) {
        case WM_CONTEXTMENU:
          // Cursor.getPosition gives screen coordinates. Storing them now lets the Set location
          // item act on the control that was under the cursor at the right-click, not where the
          // menu item is later clicked.
          lastClientPoint = Cursor.getPosition();
          proc.showMenu(dialog);
          return true;
        
        case WM_LBUTTONUP:
        case WM_MOUSEMOVE:
        case WM_LBUTTONDOWN:
        // A double-click is handed to EditContext.processMessage, which has no case for it, so
        // during a session it is swallowed without effect.
        case WM_LBUTTONDBLCLK:
          if (editContext != null) {
            editContext.processMessage(message);
            return true;
          } //if
          break;

        default:
          break;
      } //switch

      return false;
    } //processMessage

    // private instance methods
    
    private bool isCapturing(
      Control control)
    {
      // c stays null on an empty stack, so any non-null control is then reported as not capturing;
      // otherwise only the top entry counts.
      Control c = null;
      if (!captureStack.isEmpty()) {
        c = (Control) captureStack.top();
      } //if
      return (c == control) ? true : false;
    } //isCapturing

    private bool isSelected(
      Control control)
    {
      // Without a session nothing is selected. ControlAtPointFinder and
      // SelectedControl.isParentSelected depend on this answer.
      return (editContext != null && editContext.isSelected(control)) ? true : false;
    } //isSelected

    private void onBeginEditing(object sender, Event @event)
    {
      // The sender is the clicked EditMenuItem, which carries the dialog its menu was built for;
      // one handler serves menus of every dialog.
      EditMenuItem item = (EditMenuItem) sender;
      // Constructing the context does all session setup: capture, timer, editing flag and grid
      // painters. showMenu offers this item only while editContext is null.
      editContext = new EditContext(this, item.dialog);
    } //onBeginEditing

    private void onEndEditing(object sender, Event @event)
    {
      if (editContext != null) {
        editContext.terminate();
        editContext = null;
      } //if
    } //onEndEditing

    private void onRedoAllChanges(object sender, Event @event)
    {
      // Passing null instead of the menu's dialog is the only difference from
      // onRedoAllLocalChanges. The matching menu item is enabled by canRedoEdit(null).
      DialogLocalization.redoEdit(null, true);
    } //onRedoAllChanges

    private void onRedoAllLocalChanges(object sender, Event @event)
    {
      EditMenuItem item = (EditMenuItem) sender;
      // true asks for all changes of this dialog, while onRedoLastLocalChange passes false for
      // just one step.
      DialogLocalization.redoEdit(item.dialog, true);
    } //onRedoAllLocalChanges

    private void onRedoLastLocalChange(object sender, Event @event)
    {
      EditMenuItem item = (EditMenuItem) sender;
      DialogLocalization.redoEdit(item.dialog, false);
    } //onRedoLastLocalChange

    /// <summary>
    /// Bound to resourceEditorHandler, which showMenu never adds to a menu.
    /// </summary>
    private void onResourceEditor(object sender, Event @event)
    {
    } //onResourceEditor

    private void onSetLocation(object sender, Event @event)
    {
      // Without a session there is nothing to place, so the click is ignored.
      if (editContext != null) {
        editContext.setLocation(lastClientPoint);
      } //if
    } //onSetLocation

    private void onUndoAllChanges(object sender, Event @event)
    {
      // Mirrors onRedoAllChanges: null dialog with true, matched by canUndoEdit(null) when the
      // menu is built.
      DialogLocalization.undoEdit(null, true);
    } //onUndoAllChanges

    private void onUndoAllLocalChanges(object sender, Event @event)
    {
      EditMenuItem item = (EditMenuItem) sender;
      DialogLocalization.undoEdit(item.dialog, true);
    } //onUndoAllLocalChanges

    private void onUndoLastLocalChange(object sender, Event @event)
    {
      EditMenuItem item = (EditMenuItem) sender;
      DialogLocalization.undoEdit(item.dialog, false);
    } //onUndoLastLocalChange

    /// <summary>
    /// Builds a new menu on every right-click. The groups, split by separators, are: begin or end
    /// editing; undo and redo of the last change for this dialog; undo and redo of all changes for
    /// this dialog; the same two with a null dialog; then Set location. Enabled states are read
    /// once, when the menu is built.
    /// </summary>
    private void showMenu(
      ILocalizableDialog dialog)
    {
      Control control = (Control) dialog;
      ContextMenu menu = new ContextMenu();

      // editContext is one field for the whole editor. While any session runs, a menu on any
      // dialog shows End editing, and choosing it ends that session even if it belongs to another
      // dialog.
      if (editContext == null) {
        MenuItem item = new EditMenuItem(
          this, 
          dialog, 
          LString.getLocalizedString("RENVONIX_BEGIN_EDITING"), 
          beginEditingHandler);
        menu.add(item);
      }
      else {
        MenuItem item = new EditMenuItem(
          this, 
          dialog, 
          LString.getLocalizedString("RENVONIX_END_EDITING"), 
          endEditingHandler);
        menu.add(item);
      } //if
        
      // A MenuItem whose text is "-" is shown by the menu as a separator line.
      menu.add(new MenuItem("-"));

      MenuItem item1 = new EditMenuItem(
        this, 
        dialog, 
        LString.getLocalizedString("RENVONIX_UNDO_LAST_CHANGE"), 
        undoLastLocalChangeHandler);
      // The last-change and all-changes undo items for this dialog use the same
      // canUndoEdit(dialog) test, so they are enabled or disabled together; the redo pair works
      // the same way.
      item1.setEnabled(DialogLocalization.canUndoEdit(dialog));
      menu.add(item1);

      MenuItem item2 = new EditMenuItem(
        this, 
        dialog, 
        LString.getLocalizedString("RENVONIX_REDO_LAST_CHANGE"), 
        redoLastLocalChangeHandler);
      item2.setEnabled(DialogLocalization.canRedoEdit(dialog));
      menu.add(item2);

      menu.add(new MenuItem("-"));

      MenuItem item3 = new EditMenuItem(
        this, 
        dialog, 
        LString.getLocalizedString("RENVONIX_UNDO_ALL_CHANGES"), 
        undoAllLocalChangesHandler);
      item3.setEnabled(DialogLocalization.canUndoEdit(dialog));
      menu.add(item3);

      MenuItem item4 = new EditMenuItem(
        this, 
        dialog, 
        LString.getLocalizedString("RENVONIX_REDO_ALL_CHANGES"), 
        redoAllLocalChangesHandler);
      item4.setEnabled(DialogLocalization.canRedoEdit(dialog));
      menu.add(item4);

      menu.add(new MenuItem("-"));

      MenuItem item5 = new EditMenuItem(
        this, 
        dialog, 
        LString.getLocalizedString("RENVONIX_UNDO_ALL_CHANGES_1"), 
        undoAllChangesHandler);
      // The null-dialog pair is enabled from DialogLocalization's answer for null, independent of
      // this dialog's own history.
      item5.setEnabled(DialogLocalization.canUndoEdit(null));
      menu.add(item5);

      MenuItem item6 = new EditMenuItem(
        this, 
        dialog, 
        LString.getLocalizedString("RENVONIX_REDO_ALL_CHANGES_1"), 
        redoAllChangesHandler);
      item6.setEnabled(DialogLocalization.canRedoEdit(null));
      menu.add(item6);

      menu.add(new MenuItem("-"));

      MenuItem item7 = new EditMenuItem(
        this, 
        dialog, 
        LString.getLocalizedString("SET_LOCATION"), 
        setLocationHandler);
      // onSetLocation needs a live context, so the item is usable only during a session.
      item7.setEnabled(editContext != null);
      menu.add(item7);

      if (editContext != null) {
        // EditContext.addToMenu has an empty body, so this adds no items.
        editContext.addToMenu(menu);
      } //if

      // menu.show expects coordinates relative to the control, so the screen cursor position is
      // converted first.
      menu.show(control, control.pointToClient(Cursor.getPosition()));
    } //showMenu

    private void startCapturing(
      Control control)
    {
      // The push happens before capture is taken; stopCapturing pops and asserts that the popped
      // entry is the control being released, so calls must nest last-in, first-out.
      captureStack.push(control);
      control.setCapture(true);
    } //startCapturing

    private void stopCapturing(
      Control control)
    {
      Control c = (Control) captureStack.pop();
      ErrorHandling.assert(c == control, "LocalizableDialogEditor.stopCapturing: corrupt capture stack");
      control.setCapture(false);
    } //stopCapturing

    // inner classes

    private class EditContext {
      // ctors

      public EditContext(
        LocalizableDialogEditor parent,
        ILocalizableDialog dialog)
      {
        // Setup order: the destroy handler is attached so closing the dialog ends the session.
        // Capture goes through the parent so it is recorded on captureStack. The 20 ms timer keeps
        // re-taking capture in onTimer. The dialog is then marked as being edited, and grid
        // painters are installed.
        this.parent = parent;
        selectedList = new com.fenvovio.jgl.DList();
        timer = new com.ms.wfc.app.Timer();
        paintHandler = new com.ms.wfc.ui.PaintEventHandler(this, "onPaint");
        dialogCloseEventHandler = new com.ms.wfc.core.EventHandler(this, "onDialogClosed");
        // -1 means no handle under the cursor and no dialog edge being resized.
        trackHandle = -1;
        resizing = -1;
        locationDialogShowing = false;
        this.dialog = dialog;
        getDialogAsControl().addOnDestroyHandle(dialogCloseEventHandler);
        parent.startCapturing(getDialogAsControl());
        timer.setInterval(20);
        timer.addOnTimer(new com.ms.wfc.core.EventHandler(this, "onTimer"));
        timer.setEnabled(true);
        // Paired with the false call in terminate.
        DialogLocalization.noteEditingDialog(dialog, true);
        forEachControl(
          getDialogAsControl(), 
          new BackgroundPainterSetter(this, dialog));
      } //EditContext


      // public instance methods
      
      public virtual void addToMenu(
        ContextMenu menu)
      {
      } //addToMenu

      /// <summary>
      /// Compares by reference over the whole selection list, so the cost grows with the number of
      /// selected controls.
      /// </summary>
      public virtual bool isSelected(
        Control control)
      {
        var selectedEnum = selectedList.elements();
        while (selectedEnum.hasMoreElements()) {
          SelectedControl selected = (SelectedControl) selectedEnum.nextElement();
          if (selected.localizableControl == control) {
            return true;
          } //if
        } //while

        return false;
      } //isSelected

      /// <summary>
      /// Handles mouse messages during a session. Shift is down when the high bit of GetKeyState is
      /// set. p is the cursor in screen coordinates, which every hit test below expects.
      /// </summary>
      public virtual void processMessage(
        Message message)
      {
        EditContext proc = this;

        bool isShift = ((User32.GetKeyState(VK_SHIFT) & 0x8000) != 0) ? true : false;
        var p = Cursor.getPosition();

        switch (message.msg) {
          case WM_LBUTTONDOWN:
        
            Rectangle dlgRect = getDialogScreenRect();
            // A press on a dialog resize edge changes nothing here; the edge mode was already set
            // in resizing by the last hover move. A press outside the dialog's screen rectangle
            // ends the session.
            if (checkResizingDialog() == -1) {
              if (!dlgRect.contains(p)) {
                terminate();
              }
              else {
                ILocalizableControl localizable = pointToControl(p);
                bool isSelected = false;
                // The loop walks a copy of the list while selectedList is cleared and refilled
                // from it.
                var oldSelectedList = (DList) selectedList.MemberwiseClone();
                selectedList.clear();
                var selectedEnum = oldSelectedList.elements();
                while (selectedEnum.hasMoreElements()) {
                  SelectedControl sf = (SelectedControl) selectedEnum.nextElement();
                  // Example with selection {A, B}: a click on B keeps B and terminates A, removing
                  // its handle strips. Shift-click on B keeps both. A click on unselected C
                  // without shift drops A and B and adds C. A click on empty dialog area without
                  // shift clears the selection.
                  if (sf.localizableControl == localizable) {
                    selectedList.add(sf);
                    isSelected = true;
                  }
                  else if (isShift) {
                    selectedList.add(sf);
                  }
                  else {
                    sf.terminate();
                  } //if
                } //while
                if (localizable != null && !isSelected) {
                  selectedList.add(new SelectedControl(parent, localizable));
                } //if
                // The drag starts only after the cursor leaves this point, and continueTrack
                // measures every delta from it.
                trackBase = p;
              } //if
            } //if
            break;

          case WM_LBUTTONUP:
            // Button release either finishes a control drag or, if the press was on a dialog edge,
            // records the resize and repaints. resizing stays set until the next hover move
            // recomputes it.
            if (isTracking) {
              isTracking = false;
              proc.endTrack();
            }
            else if (resizing != -1) {
              dialog.noteEdited();
              proc.getDialogAsControl().invalidate();
            } //if
            break;

          case WM_MOUSEMOVE:
            // With the button held, a drag begins once there is a selection, the last hover found
            // a handle, and the cursor has moved. The handle seen before the press therefore
            // decides between moving and resizing.
            if ((message.wParam & MK_LBUTTON) != 0) {
              if (!isTracking && 
                  !selectedList.isEmpty() && 
                  trackHandle != -1 && 
                  !p.Equals(trackBase)) {
                isTracking = true;
                proc.beginTrack();
              } //if
              if (isTracking) {
                proc.continueTrack();
              }
              else if (resizing != -1) {
                // The new size is the cursor minus the dialog's screen origin. For example, origin
                // (100, 50) and cursor (420, 300) give (320, 250) diagonally; horizontal keeps the
                // height and vertical keeps the width.
                var root = proc.getDialogAsControl().pointToScreen(new Point(0, 0));
                var size = proc.getDialogAsControl().getSize();
                switch (resizing) {
                  case RESIZING_HORIZONTAL:
                    size = new Point(p.x - root.x, proc.getDialogAsControl().getHeight());
                    break;
                  case RESIZING_VERTICAL:
                    size = new Point(proc.getDialogAsControl().getWidth(), p.y - root.y);
                    break;
                  case RESIZING_DIAGONAL:
                    size = new Point(p.x - root.x, p.y - root.y);
                    break;
                }
                proc.getDialogAsControl().setSize(size);
              } //if
            }
            else {
              // Hover with the button up only picks the cursor shape and trackHandle for the next
              // press. A selected control's handle gives its resize cursor, and any other
              // localizable control gives a move cursor.
              ILocalizableControl localizable = proc.pointToControl(p);
              Cursor cursor = Cursor.ARROW;
              trackHandle = -1;
              if (localizable != null) {
                var selectedEnum = selectedList.elements();
                while (selectedEnum.hasMoreElements()) {
                  SelectedControl sf = (SelectedControl) selectedEnum.nextElement();
                  if (sf.localizableControl == localizable) {
                    trackHandle = sf.getHandleForPoint(p);
                    if (trackHandle != -1) {
                      switch (trackHandle) {
                        case HANDLE_TOP_LEFT:
                        case HANDLE_BOTTOM_RIGHT:
                          cursor = Cursor.SIZENWSE;
                          break;
                        case HANDLE_TOP:
                        case HANDLE_BOTTOM:
                          cursor = Cursor.SIZENS;
                          break;
                        case HANDLE_TOP_RIGHT:
                        case HANDLE_BOTTOM_LEFT:
                          cursor = Cursor.SIZENESW;
                          break;
                        case HANDLE_LEFT:
                        case HANDLE_RIGHT:
                          cursor = Cursor.SIZEWE;
                          break;
                        case HANDLE_FRAME:
                        case HANDLE_CONTROL:
                          cursor = Cursor.SIZEALL;
                          break;
                      } //switch
                    } //if
                    // Stops at the first selection entry for this control, whether or not it
                    // reported a handle.
                    break;
                  } //if
                } //while
                // Reached for an unselected control, or for a selected one that reported no
                // handle. Both become HANDLE_CONTROL, so pressing and dragging moves the control,
                // selecting it first if needed.
                if (trackHandle == -1) {
                  trackHandle = HANDLE_CONTROL;
                  cursor = Cursor.SIZEALL;
                } //if
              } //if
              // Over empty space, a frame strip or a control body, a dialog edge takes priority.
              // An edge hit clears trackHandle so the next press resizes the dialog instead of
              // moving a control.
              if (localizable == null || trackHandle == HANDLE_FRAME || trackHandle == HANDLE_CONTROL) {
                resizing = proc.checkResizingDialog();
                if (resizing == RESIZING_HORIZONTAL) {
                  cursor = Cursor.SIZEWE;
                  trackHandle = -1;
                  localizable = null;
                }
                else if (resizing == RESIZING_VERTICAL) {
                  cursor = Cursor.SIZENS;
                  trackHandle = -1;
                  localizable = null;
                }
                else if (resizing == RESIZING_DIAGONAL) {
                  cursor = Cursor.SIZENWSE;
                  trackHandle = -1;
                  localizable = null;
                } //if
              } //if
              proc.getDialogAsControl().setCursor(cursor);
            } //if
            break;
          
          default:
            break;
        } //switch
      } //processMessage

      /// <summary>
      /// Opens SetLocationDialog for the control under point, or for the dialog itself when none is
      /// found. For the dialog only the size can be changed. Capture is released while the modal
      /// dialog is shown and taken back afterwards, whether the result is OK or not.
      /// </summary>
      public virtual void setLocation(
        Point point)
      {
        EditContext proc = this;

        ILocalizableControl localizable = proc.pointToControl(point);
        Control control = null;
        bool isDialog = false;
        if (localizable != null) {
          control = (Control) localizable;
        }
        else {
          control = (Control) dialog;
          isDialog = true;
        } //if
        if (control != null) {
          SetLocationDialog set = new SetLocationDialog(control);
          proc.getDialogAsControl().setCapture(false);
          // While this flag is set, onTimer does not re-take capture and terminate does nothing,
          // so the session survives the modal dialog.
          locationDialogShowing = true;
          if (isDialog) {
            set.enableLocation(false);
          } //if
          if (set.showDialog() == DialogResult.OK) {
            var loc = set.getControlLocation();
            var size = set.getControlSize();
            // A null location or size from the dialog leaves that property as it was.
            if (loc != null) {
              control.setLocation(loc);
            } //if
            if (size != null) {
              control.setSize(size);
            } //if
            control.update();
            if (dialog != null) {
              dialog.noteEdited();
            } //if
          } //if
          locationDialogShowing = false;
          proc.getDialogAsControl().setCapture(true);
        } //if
      } //setLocation

      /// <summary>
      /// Ends the session. It does nothing once terminated or while the location dialog is open. It
      /// is reached from onEndEditing, update, the destroy event and a press outside the dialog.
      /// </summary>
      public virtual void terminate()
      {
        EditContext proc = this;

        if (!isTerminated && !proc.isLocationDialogShowing()) {
          // Unhooking the destroy handler first stops a later destroy of the dialog from calling
          // back into this ended context. Disposing the timer stops it from re-taking capture.
          proc.getDialogAsControl().removeOnDestroyHandle(dialogCloseEventHandler);
          isTerminated = true;
          timer.dispose();
          // Each SelectedControl removes its handle strips from the dialog as it is terminated.
          while (!selectedList.isEmpty()) {
            SelectedControl selected = (SelectedControl) selectedList.popFront();
            selected.terminate();
          } //while
          proc.getDialogAsControl().setCapture(false);
          parent.editContext = null;
          DialogLocalization.noteEditingDialog(dialog, false);
          proc.forEachControl(
            proc.getDialogAsControl(), 
            new BackgroundPainterClearer(this));
          proc.getDialogAsControl().setCursor(Cursor.ARROW);
        } //if
      } //terminate

      // private instance methods
      
      private void beginTrack()
      {
        // Each selected control hides its strips and saves its bounds before the first move, so
        // later deltas are applied to those saved values.
        var elements = selectedList.elements();
        while (elements.hasMoreElements()) {
          SelectedControl selected = (SelectedControl) elements.nextElement();
          selected.beginTrack();
        } //while
      } //beginTrack

      /// <summary>
      /// The dialog can be resized only when its topmost ancestor, or its first StandardOverlay
      /// ancestor, is an ILocalizableDialogHost. The cursor is compared with the right and bottom
      /// edges in the dialog's own coordinates. Example for a 300x200 dialog: (295, 150) gives dx
      /// 5, horizontal; (305, 196) gives dx 5 and dy 4, diagonal. Because of abs, a position up to
      /// 7 px outside an edge also counts.
      /// </summary>
      private int checkResizingDialog()
      {
        EditContext proc = this;

        int rv = -1;
        Control control = proc.getDialogAsControl();
        while (control.getParent() != null) {
          control = control.getParent();
          if (control is StandardOverlay) {
            break;
          } //if
        } //while
        if (control is ILocalizableDialogHost) {
          Point p = proc.getDialogAsControl().pointToClient(Cursor.getPosition());
          var dx = java.lang.Math.abs(p.x - proc.getDialogAsControl().getWidth());
          var dy = java.lang.Math.abs(p.y - proc.getDialogAsControl().getHeight());
          if (dx < FRAME_WIDTH && dy < FRAME_WIDTH) {
            rv = RESIZING_DIAGONAL;
          }
          else if (dx < FRAME_WIDTH) {
            rv = RESIZING_HORIZONTAL;
          }
          else if (dy < FRAME_WIDTH) {
            rv = RESIZING_VERTICAL;
          } //if
        } //if

        return rv;
      } //checkResizingDialog

      private void continueTrack()
      {
        // A top or bottom handle drag checks every selected control; if any lacks ATTR_RESIZABLE,
        // horzFixed becomes false and vertical movement is suppressed. Left, right, frame and
        // control handles skip the check.
        bool horzFixed = true;
        switch (trackHandle) {
          case HANDLE_TOP_LEFT:
          case HANDLE_TOP:
          case HANDLE_TOP_RIGHT:
          case HANDLE_BOTTOM_LEFT:
          case HANDLE_BOTTOM:
          case HANDLE_BOTTOM_RIGHT: {
            var elements = selectedList.elements();
            while (elements.hasMoreElements()) {
              SelectedControl selected = (SelectedControl) elements.nextElement();
              if ((selected.localizableControl.getAttributes() & ATTR_RESIZABLE) == 0) {
                horzFixed = false;
                break;
              } //if
            } //while
            break;
          } //switch
        } //switch
        var p = Cursor.getPosition();
        if (!horzFixed) {
          // Pinning the real pointer to trackBase.y keeps later move events free of vertical
          // motion as well as this one. Example: base (200, 100), cursor (215, 130) gives delta
          // (15, 30), or (15, 0) when pinned.
          p.y = trackBase.y;
          Cursor.setPosition(p);
        } //if
        Point delta = new Point(p.x - trackBase.x, p.y - trackBase.y);
        var enum1 = selectedList.elements();
        while (enum1.hasMoreElements()) {
          SelectedControl selected = (SelectedControl) enum1.nextElement();
          // Every selected control receives the same handle and delta, so a multiple selection
          // moves or resizes together.
          selected.continueTrack(trackHandle, delta);
        } //while
      } //continueTrack

      private void endTrack()
      {
        bool change = false;
        var elements = selectedList.elements();
        // The loop visits every entry without stopping early, because each endTrack must restore
        // its strips and color.
        while (elements.hasMoreElements()) {
          SelectedControl selected = (SelectedControl) elements.nextElement();
          if (selected.endTrack()) {
            change = true;
          } //if
        } //while
        if (dialog != null) {
          dialog.noteEdited();
        } //if
      } //endTrack

      /// <summary>
      /// Depth-first walk that calls function on a control before its children. A false result
      /// skips that control's children. Compound controls are not entered, and nested
      /// ILocalizableDialog children are skipped, though the starting control is always passed.
      /// </summary>
      private void forEachControl(
        Control control, 
        ForEachControlFunction function)
      {
        EditContext proc = this;

        if (function.execute(control)) {
          if (!(control is ILocalizableCompoundControl)) {
            foreach (Control nextControl in control.getControls()) {
              if (!(nextControl is ILocalizableDialog)) {
                proc.forEachControl(nextControl, function);
              } //if
            } //foreach
          } //if
        } //if
      } //forEachControl

      private Control getDialogAsControl()
      {
        return (Control)dialog;
      } //getDialogAsControl

      private Rectangle getDialogScreenRect()
      {
        EditContext proc = this;

        // getLocation is relative to the parent, so it is converted through the parent; a dialog
        // with no parent uses its location unchanged.
        var origin = proc.getDialogAsControl().getLocation();
        var size = proc.getDialogAsControl().getSize();
        var parent = proc.getDialogAsControl().getParent();
        if (parent != null) {
          origin = parent.pointToScreen(origin);
        } //if
        var rect = new Rectangle(origin.x, 
          origin.y, 
          size.x, 
          size.y);
        return rect;
      } //getDialogScreenRect

      /// <summary>
      /// Screen rectangle used for hit testing. A selected control's rectangle is grown by
      /// FRAME_WIDTH in each direction, so a point on its handle strips still counts as a hit on
      /// that control.
      /// </summary>
      private Rectangle getScreenBounds(
        Control control)
      {
        var pt = control.pointToScreen(new Point(0, 0));
        var size = control.getSize();
        Rectangle rv = new Rectangle(
          pt.x,
          pt.y,
          size.x,
          size.y);

        // compare to selected frames...
        var selectedEnum = selectedList.elements();
        while (selectedEnum.hasMoreElements()) {
          SelectedControl sf = (SelectedControl) selectedEnum.nextElement();
          if (sf.localizableControl == control) {
            rv.inflate(
              FRAME_WIDTH,
              FRAME_WIDTH);
            break;
          } //if
        } //while

        return rv;
      } //getScreenBounds

      private bool isLocationDialogShowing()
      {
        return locationDialogShowing;
      } //isLocationDialogShowing

      private bool isControlSelected(
        Point point)
      {
        EditContext proc = this;

        // True whenever any localizable control lies under the point, selected or not.
        ILocalizableControl localizable = proc.pointToControl(point);
        return (localizable != null) ? true : false;
      } //isControlSelected

      private void onDialogClosed(object sender, Event @event)
      {
        terminate();
      } //onDialogClosed

      /// <summary>
      /// Draws one black pixel every GRID_SPACING pixels, counted from the dialog's screen origin,
      /// so dots line up across the dialog and its separately painted children. Example: origin x
      /// 100 and inflated clip start at screen x 137 give (137-100)%10 = 7 and offset 3, so the
      /// first dot falls at screen 140. A remainder of 0 gives offset 10; that column lies in the
      /// area added by inflate.
      /// </summary>
      private void onPaint(object sender, PaintEvent @event)
      {
        EditContext proc = this;

        var control = (Control) sender;
        var org = proc.getDialogAsControl().pointToScreen(new Point(0, 0));
        var clientRect = new Rectangle(@event.clipRect);
        clientRect.inflate(GRID_SPACING, GRID_SPACING);
        var sp = control.pointToScreen(new Point(clientRect.x, clientRect.y));
        var sOffset = new Point(
          GRID_SPACING - ((sp.x - org.x) % GRID_SPACING),
          GRID_SPACING - ((sp.y - org.y) % GRID_SPACING));
        var tl = new Point(clientRect.x + sOffset.x, clientRect.y + sOffset.y);
        var br = new Point(clientRect.x + clientRect.width, clientRect.y + clientRect.height);
        for (int xIndex = tl.x; xIndex < br.x; xIndex += GRID_SPACING) {
          for (int yIndex = tl.y; yIndex < br.y; yIndex += GRID_SPACING) {
            @event.graphics.setPixel(xIndex, yIndex, Color.BLACK);
          } //for
        } //for
      } //onPaint

      private void onTimer(object sender, Event @event)
      {
        EditContext proc = this;

        // Re-takes capture on every tick, except after terminate or while SetLocationDialog is
        // open, so mouse messages keep reaching the dialog.
        if (!isTerminated) {
          if (!locationDialogShowing) {
            proc.getDialogAsControl().setCapture(true);
          } //if
        } //if
      } //onTimer

      private ILocalizableControl pointToControl(
        Point point)
      {
        EditContext proc = this;

        // The one-element array is filled in place by ControlAtPointFinder as the walk proceeds;
        // it stays null if no localizable control contains the point.
        var rvs = new Control[1];
        proc.forEachControl(
          proc.getDialogAsControl(), 
          new ControlAtPointFinder(this, point, rvs));
        return (ILocalizableControl) rvs[0];
      } //pointToControl

      // inner classes

      public class BackgroundPainterSetter : LocalizableDialogEditor.ForEachControlFunction
      {
        /// <summary>
        /// Context whose paint handler is installed and whose dialog is repainted.
        /// </summary>
        private LocalizableDialogEditor.EditContext context;

        public readonly ILocalizableDialog dialog;

        /// <summary>
        /// Installs the grid painter on the dialog and on each visible localizable control, then
        /// invalidates so the grid shows at once. Returning true lets the walk continue into every
        /// child.
        /// </summary>
        public virtual bool execute(Control control)
        {
          EditContext proc = this.context;

          if (control is ILocalizableDialog) {
            dialog.setBackgroundPainter(proc.paintHandler);
            proc.getDialogAsControl().invalidate();
          }
          else if (control is ILocalizableControl) {
            ILocalizableControl localizableControl = (ILocalizableControl) control;
            if ((localizableControl.getAttributes() & ATTR_VISIBLE) != 0) {
              localizableControl.setBackgroundPainter(proc.paintHandler);
              control.invalidate();
            } //if
          } //if
          
          return true;
        } //execute

        public BackgroundPainterSetter(
          LocalizableDialogEditor.EditContext context,
          ILocalizableDialog dialog) : 
            base()
        {
          this.context = context;
          this.dialog = dialog;
        } //LocalizableDialogEditor.EditContext.BackgroundPainterSetter
      } //LocalizableDialogEditor.EditContext.BackgroundPainterSetter

      public class BackgroundPainterClearer : LocalizableDialogEditor.ForEachControlFunction
      {
        private LocalizableDialogEditor.EditContext context;

        /// <summary>
        /// Undo of BackgroundPainterSetter.execute: the same controls get a null painter and are
        /// repainted, leaving non-localizable controls untouched.
        /// </summary>
        public virtual bool execute(Control control)
        {
          EditContext proc = this.context;

          if (control is ILocalizableDialog) {
            proc.dialog.setBackgroundPainter(null);
            proc.getDialogAsControl().invalidate();
          }
          else if (control is ILocalizableControl) {
            ILocalizableControl localizableControl = (ILocalizableControl) control;
            if ((localizableControl.getAttributes() & ATTR_VISIBLE) != 0) {
              localizableControl.setBackgroundPainter(null);
              control.invalidate();
            } //if
          } //if
          
          return true;
        } //execute

        public BackgroundPainterClearer(
          LocalizableDialogEditor.EditContext context) : 
            base()
        {
          this.context = context;
        } //LocalizableDialogEditor.EditContext.BackgroundPainterClearer
      } //LocalizableDialogEditor.EditContext.BackgroundPainterClearer

      public class ControlAtPointFinder : LocalizableDialogEditor.ForEachControlFunction
      {
        private LocalizableDialogEditor.EditContext context;

        public readonly Control[] result;

        public readonly Point point;

        /// <summary>
        /// Invisible controls return false, so their children are skipped. Non-localizable controls
        /// are passed through to reach their children. Children of a compound localizable parent
        /// are skipped so the parent is the hit. Since parents are visited before children, an
        /// inner control normally replaces the outer one in result.
        /// </summary>
        public virtual bool execute(Control control)
        {
          EditContext proc = this.context;

          if (!control.getVisible()) {
            return false;
          } //if
          if (!(control is ILocalizableControl)) {
            return true;
          } //if
          var parentControl = control.getParent();
          if (parentControl is ILocalizableControl) {
            var localizableControl = (ILocalizableControl) parentControl;
            if ((localizableControl.getAttributes() & ATTR_COMPOUND) != 0) {
              return true;
            } //if
          } //if
          var rect = proc.getScreenBounds(control);
          if (rect.contains(point)) {
            if (result[0] != null) {
              var oldControl = result[0];
              var oldRect = proc.getScreenBounds(oldControl);
              // An earlier hit that lies entirely inside the new rectangle is the more specific
              // control, so it is kept.
              if (rect.contains(oldRect)) {
                return true;
              } //if
              // A selected earlier hit beats an overlapping unselected one, unless the earlier hit
              // fully encloses it. Example: a selected group box and an unselected button inside
              // it give the button, because the box contains it.
              if (!proc.isSelected(control) && proc.isSelected(oldControl) && !oldRect.contains(rect)) {
                return true;
              } //if
            } //if
            result[0] = control;
          } //if
          
          return true;
        } //execute

        public ControlAtPointFinder(
          LocalizableDialogEditor.EditContext context,
          Point point,
          Control[] result) : 
            base()
        {
          this.context = context;
          this.point = point;
          this.result = result;
        } //LocalizableDialogEditor.EditContext.ControlAtPointFinder
      } //LocalizableDialogEditor.EditContext.ControlAtPointFinder

      // public instance fields
      
      public readonly ILocalizableDialog dialog;
      
      // private instance fields
      
      private com.fenvovio.jgl.DList selectedList;
      
      /// <summary>
      /// Re-takes capture every 20 ms until terminate disposes it.
      /// </summary>
      private com.ms.wfc.app.Timer timer;
      
      /// <summary>
      /// One paint handler shared by the dialog and every control painted with the grid.
      /// </summary>
      private com.ms.wfc.ui.PaintEventHandler paintHandler;
      
      /// <summary>
      /// Kept so terminate can remove the same handler it added.
      /// </summary>
      private com.ms.wfc.core.EventHandler dialogCloseEventHandler;
      
      /// <summary>
      /// Handle chosen by the last hover move; -1 means none, which blocks a drag from starting.
      /// </summary>
      private int trackHandle = -1;
      
      /// <summary>
      /// Screen point of the last left-button press; the origin for drag deltas.
      /// </summary>
      private com.ms.wfc.ui.Point trackBase;
      
      /// <summary>
      /// True between the first qualifying mouse move and the button release.
      /// </summary>
      private bool isTracking;
      
      /// <summary>
      /// Set once by terminate so later calls, and timer ticks, do nothing.
      /// </summary>
      private bool isTerminated;
      
      /// <summary>
      /// RESIZING_ value from the last hover move, or -1.
      /// </summary>
      private int resizing = -1;
      
      /// <summary>
      /// True while SetLocationDialog is open.
      /// </summary>
      private bool locationDialogShowing = false;
      
      /// <summary>
      /// Editor whose editContext field terminate clears.
      /// </summary>
      private LocalizableDialogEditor parent;
    } //LocalizableDialogEditor.EditContext

    /// <summary>
    /// One selected control: four HandleFrame strips indexed by the FRAME_ constants, plus the
    /// bounds and color saved during a drag. canResizeVertical, taken from ATTR_RESIZABLE, decides
    /// whether the top and bottom strips carry handles.
    /// </summary>
    private class SelectedControl : com.ms.wfc.ui.Panel {
      // ctors

      public SelectedControl(
        LocalizableDialogEditor parent,
        ILocalizableControl localizableControl) : 
          base()
      {
        this.editor = parent;
        handleFrame = new HandleFrame[4];
        this.localizableControl = localizableControl;
        Control control = (Control) localizableControl;
        bool canResizeVertical = ((localizableControl.getAttributes() & ATTR_RESIZABLE) != 0) ? true : false;
        for (int i = 0; i < handleFrame.Length; ++i) {
          handleFrame[i] = new HandleFrame(parent, control, i, canResizeVertical);
        } //for
      } //SelectedControl


      // public instance methods
      
      public virtual void beginTrack()
      {
        // Strips are hidden during the drag and the control turns red. The saved location and size
        // are the base from which continueTrack measures every delta.
        int i;
        for (i = 0; i < handleFrame.Length; ++i) {
          handleFrame[i].setActive(false);
        } //for
        var control = (Control) localizableControl;
        originalColor = control.getBackColor();
        control.setBackColor(Color.RED);
        originalLocation = control.getLocation();
        originalSize = control.getSize();
      } //beginTrack

      public virtual void continueTrack(
        int trackHandle, 
        Point delta)
      {
        SelectedControl proc = this;

        // A control whose ancestor is selected is skipped, because it already travels with that
        // ancestor.
        var control = (Control) localizableControl;
        if (proc.isParentSelected(control)) {
          return;
        } //if
        // Example for HANDLE_TOP_LEFT with location (50, 40), size (100, 30) and delta (10, -5):
        // origin (60, 35) and size (90, 35), so the bottom-right corner stays at (150, 70). The
        // default branch, used for HANDLE_FRAME and HANDLE_CONTROL, moves the control without
        // resizing it.
        var tlOrigin = originalLocation;
        var size = originalSize;
        switch (trackHandle) {
          case HANDLE_TOP_LEFT:
            tlOrigin = new Point(originalLocation.x + delta.x, originalLocation.y + delta.y);
            size = new Point(originalSize.x + (originalLocation.x - tlOrigin.x), originalSize.y + (originalLocation.y - tlOrigin.y));
            break;
        
          case HANDLE_TOP:
            tlOrigin = new Point(originalLocation.x, originalLocation.y + delta.y);
            size = new Point(originalSize.x, originalSize.y + (originalLocation.y - tlOrigin.y));
            break;

          case HANDLE_TOP_RIGHT:
            tlOrigin = new Point(originalLocation.x, originalLocation.y + delta.y);
            size = new Point(originalSize.x + delta.x, originalSize.y + (originalLocation.y - tlOrigin.y));
            break;
        
          case HANDLE_LEFT:
            tlOrigin = new Point(originalLocation.x + delta.x, originalLocation.y);
            size = new Point(originalSize.x + (originalLocation.x - tlOrigin.x), originalSize.y);
            break;
        
          case HANDLE_RIGHT:
            tlOrigin = originalLocation;
            size = new Point(originalSize.x + delta.x, originalSize.y);
            break;
        
          case HANDLE_BOTTOM_LEFT:
            tlOrigin = new Point(originalLocation.x + delta.x, originalLocation.y);
            size = new Point(originalSize.x + (originalLocation.x - tlOrigin.x), originalSize.y + delta.y);
            break;
        
          case HANDLE_BOTTOM:
            tlOrigin = originalLocation;
            size = new Point(originalSize.x, originalSize.y + delta.y);
            break;

          case HANDLE_BOTTOM_RIGHT:
            tlOrigin = originalLocation;
            size = new Point(originalSize.x + delta.x, originalSize.y + delta.y);
            break;

          default:
            tlOrigin = new Point(originalLocation.x + delta.x, originalLocation.y + delta.y);
            break;
        
        } //switch

        control.setLocation(tlOrigin);
        control.setSize(size);
        control.invalidate();
      } //continueTrack

      /// <summary>
      /// setActive(true) places the strips around the control's new bounds. The result is true when
      /// location or size differs from the values saved in beginTrack.
      /// </summary>
      public virtual bool endTrack()
      {
        int i;
        for (i = 0; i < handleFrame.Length; ++i) {
          handleFrame[i].setActive(true);
        } //for
        var control = (Control) localizableControl;
        control.setBackColor(originalColor);
        control.invalidate();
        bool rv = control.getLocation().Equals(originalLocation) && control.getSize().Equals(originalSize) ?
          false : true;
        return rv;
      } //endTrack

      public virtual int getHandleForPoint(
        Point point)
      {
        int i, rv;
        var control = (Control) localizableControl;
        // Handle strips are checked first, so a handle hit wins over the control's own body.
        for (i = 0; i < handleFrame.Length; ++i) {
          rv = handleFrame[i].getHandleForPoint(point);
          if (rv != -1) {
            return rv;
          } //if
        } //for
        var ptControl = control.pointToClient(point);
        rv = control.getBounds().contains(ptControl) ? HANDLE_CONTROL : -1;
        return rv;
      } //getHandleForPoint

      public virtual void terminate()
      {
        for (int i = 0; i < handleFrame.Length; ++i) {
          handleFrame[i].terminate();
        } //for
      } //terminate

      // private instance methods
      
      private bool isParentSelected(
        Control control)
      {
        SelectedControl proc = this;

        var parent = control.getParent();
        // Walks up the parent chain recursively; the result is true if any ancestor is selected in
        // the current session, and false at the top.
        if (parent == null || (!editor.isSelected(parent) && !proc.isParentSelected(parent))) {
          return false;
        } //if

        return true;
      } //isParentSelected

      // public instance fields
      
      public readonly ILocalizableControl localizableControl;
      
      // private instance fields
      
      private HandleFrame[] handleFrame;
      
      /// <summary>
      /// Location saved by beginTrack, relative to the control's parent.
      /// </summary>
      private com.ms.wfc.ui.Point originalLocation;
      
      /// <summary>
      /// Size saved by beginTrack; continueTrack adds deltas to it.
      /// </summary>
      private com.ms.wfc.ui.Point originalSize;
      
      /// <summary>
      /// Background color restored by endTrack after the red drag highlight.
      /// </summary>
      private com.ms.wfc.ui.Color originalColor;
      
      private LocalizableDialogEditor editor;
    } //LocalizableDialogEditor.SelectedControl

    /// <summary>
    /// Menu item that remembers the dialog its menu was built for, so the shared click handlers
    /// know which dialog to act on.
    /// </summary>
    private class EditMenuItem : com.ms.wfc.ui.MenuItem {
      // ctors

      public EditMenuItem(
        LocalizableDialogEditor parent,
        ILocalizableDialog dialog,
        string text,
        com.ms.wfc.core.EventHandler clickHandler) : 
          base(text, clickHandler)
      {
        this.editor = parent;
        this.dialog = dialog;
      } //LocalizableDialogEditor.EditMenuItem

      // public instance fields
      
      public readonly ILocalizableDialog dialog;
      
      // private instance fields
      
      private LocalizableDialogEditor editor;
    } //LocalizableDialogEditor.EditMenuItem

    /// <summary>
    /// A strip drawn along one side of a selected control and added to that control's parent, so
    /// both share coordinates. Move and resize events of the control keep the strip in place. The
    /// control must already have a parent when the strip is built.
    /// </summary>
    private class HandleFrame : com.ms.wfc.ui.Control {
      // ctors

      public HandleFrame(
        LocalizableDialogEditor parent,
        Control control, 
        int position, 
        bool canResizeVertical)
      {
        this.editor = parent;
        controlChangedHandler = new com.ms.wfc.core.EventHandler(this, "onControlChanged");
        this.control = control;
        this.position = position;
        switch (position) {
          case FRAME_TOP:
            if (canResizeVertical) {
              handles = new int[] {
                HANDLE_TOP_LEFT, 
                HANDLE_TOP, 
                HANDLE_TOP_RIGHT
              };
            } //if
            else {
              // Without vertical resizing, the top and bottom strips show no handles but still
              // report HANDLE_FRAME.
              handles = new int[]{
              };
            } //if
            break;

          case FRAME_BOTTOM:
            if (canResizeVertical) {
              handles = new int[] {
                HANDLE_BOTTOM_LEFT, 
                HANDLE_BOTTOM, 
                HANDLE_BOTTOM_RIGHT
              };
            } //if
            else {
              handles = new int[]{
              };
            } //if
            break;

          case FRAME_LEFT:
            handles = new int[]{
              HANDLE_LEFT
            };
            break;
          
          case FRAME_RIGHT:
            handles = new int[]{
              HANDLE_RIGHT
            };
            break;
        } //switch
        setBackColor(Color.CONTROLLIGHT);
        control.addOnMove(controlChangedHandler);
        control.addOnResize(controlChangedHandler);
        control.getParent().add(this);
        // Places and shows the strip, then brings it in front of its siblings.
        setActive(true);
      } //LocalizableDialogEditor.HandleFrame


      // public instance methods
      
      public virtual int getHandleForPoint(
        Point point)
      {
        HandleFrame proc = this;

        // Takes a screen point and converts it to this strip's own coordinates. Only the handles
        // of this strip's side are tested. Any other point inside the strip is HANDLE_FRAME, and
        // points outside it give -1.
        point = pointToClient(point);
        int i, handle;
        for (i = 0; i < handles.Length; ++i) {
          handle = handles[i];
          Rectangle rect = getHandleRect(handle);
          if (rect.contains(point)) {
            return handle;
          } //if
        } //for
        if (getClientRect().contains(point)) {
          return HANDLE_FRAME;
        } //if
        return -1;
      } //getHandleForPoint

      public virtual void setActive(
        bool isActive)
      {
        HandleFrame proc = this;

        if (!isActive) {
          setVisible(false);
        }
        else {
          // Position and size are recomputed before the strip is shown, because the control may
          // have moved while the strip was hidden.
          proc.onControlChanged(null, null);
          setVisible(isActive);
          bringToFront();
        } //if
      } //setActive

      public virtual void terminate()
      {
        // Removes the strip from the control's parent, unhooks the move and resize handlers, then
        // disposes the strip.
        control.getParent().remove(this);
        control.removeOnMove(controlChangedHandler);
        control.removeOnResize(controlChangedHandler);
        dispose();
      } //terminate

      public override void onPaint(PaintEvent @event)
      {
        HandleFrame proc = this;

        // The original pen and brush are restored in finally, and the ones made here are disposed,
        // so the Graphics is left as it was even if drawing throws.
        base.onPaint(@event);
        var pen = @event.graphics.getPen();
        var brush = @event.graphics.getBrush();
        var handlePen = new Pen(Color.WHITE);
        var handleBrush = new Brush(Color.ACTIVECAPTION);
        try {
          @event.graphics.setPen(handlePen);
          @event.graphics.setBrush(handleBrush);
          for (int i = 0; i < handles.Length; ++i) {
            @event.graphics.drawRect(proc.getHandleRect(handles[i]));
          } //for
        }
        finally {
          @event.graphics.setPen(pen);
          @event.graphics.setBrush(brush);
          handlePen.dispose();
          handleBrush.dispose();
        } //try
      } //onPaint

      // private instance methods
      
      private Rectangle getHandleRect(
        int index)
      {
        // Rectangles in the strip's own coordinates. Each strip holds handles for only one side,
        // so the top and bottom variants of a handle share a rectangle. Example: a strip 116 wide
        // gives a middle handle at x 116/2 - 4 = 54 and a right handle at x 108. HANDLE_FRAME and
        // HANDLE_CONTROL get null.
        var size = getSize();
        int halfWidth = size.x;
        int halfHeight = size.y;
        int side = SIDE / 2;

        switch (index) {
          case HANDLE_TOP_LEFT:
          case HANDLE_BOTTOM_LEFT:
            return new Rectangle(
              0, 
              0, 
              SIDE, 
              SIDE);
        
          case HANDLE_TOP:
          case HANDLE_BOTTOM:
            return new Rectangle(
              halfWidth / 2 - side, 
              0, 
              SIDE, 
              SIDE);

          case HANDLE_TOP_RIGHT:
          case HANDLE_BOTTOM_RIGHT:
            return new Rectangle(
              halfWidth - SIDE, 
              0, 
              SIDE, 
              SIDE);
        
          case HANDLE_LEFT:
          case HANDLE_RIGHT:
            return new Rectangle(
              0, 
              halfHeight / 2 - side, 
              SIDE, 
              SIDE);

          default:
            break;
        } //switch
        return null;
      } //getHandleRect

      private void onControlChanged(object sender, Event @event)
      {
        Point controlLocation = control.getLocation();
        Point controlSize = control.getSize();
        // The control's bounds, grown by FRAME_WIDTH on each side in the parent's coordinates. The
        // top and bottom strips span the full width. The left and right strips fill the height
        // between them, minus 2*SIDE, so corners are not covered twice.
        Rectangle rect = new Rectangle(
          controlLocation.x - FRAME_WIDTH,
          controlLocation.y - FRAME_WIDTH,
          controlSize.x + (2 * FRAME_WIDTH),
          controlSize.y + (2 * FRAME_WIDTH));
        // Example: a control at (50, 40), size (100, 30) gives rect (42, 32, 116, 46). The strips
        // are: top at (42, 32), 116x8; bottom at (42, 70), 116x8; left at (42, 40), 8x30; right at
        // (150, 40), 8x30.
        switch (position) {
          case FRAME_TOP:
            controlLocation = new Point(rect.x, rect.y);
            controlSize = new Point(rect.width, SIDE);
            break;

          case FRAME_BOTTOM:
            controlLocation = new Point(rect.x, rect.y + rect.height - SIDE);
            controlSize = new Point(rect.width, SIDE);
            break;
          
          case FRAME_LEFT:
            controlLocation = new Point(rect.x, rect.y + SIDE);
            controlSize = new Point(SIDE, rect.height - (2 * SIDE));
            break;
          
          case FRAME_RIGHT:
            controlLocation = new Point(
              rect.x + rect.width - SIDE, 
              rect.y + SIDE);
            controlSize = new Point(SIDE, rect.height - (2 * SIDE));
            break;
        
        } //switch
        setLocation(controlLocation);
        setSize(controlSize);
        invalidate();
      } //onControlChanged

      // private instance fields
      
      private com.ms.wfc.core.EventHandler controlChangedHandler;
      
      /// <summary>
      /// Control this strip follows.
      /// </summary>
      private com.ms.wfc.ui.Control control;
      
      /// <summary>
      /// FRAME_ value deciding which side onControlChanged places the strip on.
      /// </summary>
      private int position;
      
      /// <summary>
      /// Handles drawn and hit-tested on this strip; empty for top and bottom strips of a control
      /// without vertical resizing.
      /// </summary>
      private int[] handles;
      
      private LocalizableDialogEditor editor;
    } //LocalizableDialogEditor.HandleFrame

    /// <summary>
    /// Callback for forEachControl; returning false skips the children of the control just visited.
    /// </summary>
    private interface ForEachControlFunction {
      // interface methods
      
      bool execute(Control control);
    } //LocalizableDialogEditor.ForEachControlFunction

    // constants
    
    private const int FRAME_WIDTH = 8;
    
    /// <summary>
    /// Distance in pixels between grid dots in EditContext.onPaint.
    /// </summary>
    private const int GRID_SPACING = 10;
    
    /// <summary>
    /// Edge length of a handle square and thickness of a handle strip.
    /// </summary>
    private const int SIDE = 8;
    
    /// <summary>
    /// Strip positions, also used as indexes into SelectedControl's four-element handleFrame array.
    /// </summary>
    private const int FRAME_TOP = 0;
    
    private const int FRAME_BOTTOM = 1;
    
    private const int FRAME_LEFT = 2;
    
    private const int FRAME_RIGHT = 3;
    
    /// <summary>
    /// Handle codes returned by the hit tests; HANDLE_FRAME and HANDLE_CONTROL come after the eight
    /// edge and corner handles.
    /// </summary>
    private const int HANDLE_TOP_LEFT = 0;
    
    private const int HANDLE_TOP = 1;
    
    private const int HANDLE_TOP_RIGHT = 2;
    
    private const int HANDLE_LEFT = 3;
    
    private const int HANDLE_RIGHT = 4;
    
    private const int HANDLE_BOTTOM_LEFT = 5;
    
    private const int HANDLE_BOTTOM = 6;
    
    private const int HANDLE_BOTTOM_RIGHT = 7;
    
    private const int HANDLE_COUNT = 8;
    
    private const int HANDLE_FRAME = 8;
    
    private const int HANDLE_CONTROL = 9;
    
    /// <summary>
    /// Values stored in EditContext.resizing, with -1 meaning not over a dialog edge.
    /// </summary>
    private const int RESIZING_HORIZONTAL = 0;
    
    private const int RESIZING_VERTICAL = 1;
    
    private const int RESIZING_DIAGONAL = 2;
    
    /// <summary>
    /// Bit flags tested against ILocalizableControl.getAttributes().
    /// </summary>
    private const int ATTR_VISIBLE = 1;
    
    private const int ATTR_RESIZABLE = 2;
    
    private const int ATTR_COMPOUND = 4;
    
    /// <summary>
    /// Win32 message identifiers compared with Message.msg.
    /// </summary>
    private const int WM_CONTEXTMENU = 0x007B;
    
    private const int WM_MOUSEMOVE = 0x0200;
    
    private const int WM_LBUTTONDOWN = 0x0201;
    
    private const int WM_LBUTTONUP = 0x0202;
    
    private const int WM_LBUTTONDBLCLK = 0x0203;
    
    /// <summary>
    /// Virtual-key code passed to GetKeyState to read Shift.
    /// </summary>
    private const int VK_SHIFT = 0x10;
    
    /// <summary>
    /// Bit set in a mouse message's wParam while the left button is held.
    /// </summary>
    private const int MK_LBUTTON = 0x0001;
    
    // private instance fields
    
    private com.ms.wfc.core.EventHandler beginEditingHandler;
    
    private com.ms.wfc.core.EventHandler endEditingHandler;
    
    private com.ms.wfc.core.EventHandler undoLastLocalChangeHandler;
    
    private com.ms.wfc.core.EventHandler redoLastLocalChangeHandler;
    
    private com.ms.wfc.core.EventHandler undoAllLocalChangesHandler;
    
    private com.ms.wfc.core.EventHandler redoAllLocalChangesHandler;
    
    private com.ms.wfc.core.EventHandler undoAllChangesHandler;
    
    private com.ms.wfc.core.EventHandler redoAllChangesHandler;
    
    private com.ms.wfc.core.EventHandler setLocationHandler;
    
    private com.ms.wfc.core.EventHandler resourceEditorHandler;
    
    /// <summary>
    /// Filled by startCapturing and popped by stopCapturing.
    /// </summary>
    private com.fenvovio.jgl.Stack captureStack;
    
    /// <summary>
    /// The single active session, or null; set by onBeginEditing and cleared by onEndEditing,
    /// update and EditContext.terminate.
    /// </summary>
    private LocalizableDialogEditor.EditContext editContext;
    
    /// <summary>
    /// Screen cursor position saved when the context menu opened, for onSetLocation.
    /// </summary>
    private com.ms.wfc.ui.Point lastClientPoint;
  } //LocalizableDialogEditor
} //com.renvonix.ui
