/*
 * Tracks localization edits made to dialogs while edit mode is on, keeping a separate undo/redo
 * history of LDialog versions for each dialog ID. Every public static method forwards to one
 * lazily created instance, and that instance's synchronized worker methods own all the state: a
 * map of edit histories, a map of original or committed resources, the edit-mode flags and the
 * dialog currently being edited. noteDialogEdited records edits, undoEdit and redoEdit step
 * through them, and getChanges collects them, folds them into the originals and drops the
 * histories. Turning edit mode on or off with setEditing discards both maps. The workers report
 * state changes by passing a Note to noteChanges.
 */
using System;
using System.ComponentModel;
using com.renvonix.executive.locale;
using com.renvonix.utils;
using com.fenvovio.jgl;
using System.Runtime.CompilerServices;

namespace com.renvonix.ui
{
   [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IAutoSingleton;")]
   public sealed class DialogLocalization : ExtendedObservable, IAutoSingleton
   {
      [EditorBrowsable(EditorBrowsableState.Never), com.ms.vjsharp.cor.JavaFlags(32778)]
      private static java.lang.Class classLock = java.lang.Class.FromType(typeof(DialogLocalization));
      /// <summary>
      /// Note type codes used by the workers: 0 when edit mode toggles, 1 after an edit, an
      /// editing-dialog change or a collection of changes, 2 after undo and 3 after redo.
      /// </summary>
      public const int NOTE_EDIT_MODE_CHANGE = 0;
      public const int NOTE_UPDATE_EDIT_STATE = 1;
      public const int NOTE_UNDO = 2;
      public const int NOTE_REDO = 3;
      /// <summary>
      /// Created on first use by getSingleton and set back to null by selfDestruct.
      /// </summary>
      private static DialogLocalization singleton = null;
      /// <summary>
      /// Maps a dialog ID to its baseline LDialog. setOriginalDialogResource and getChanges fill
      /// it, lookups use it when a dialog has no current edit, and it is reset to null whenever
      /// edit mode toggles.
      /// </summary>
      private HashMap originalDialogResourceMap = null;
      /// <summary>
      /// Maps a dialog ID to its EditFrame. Null means no edits are pending, and every query treats
      /// that as nothing to undo, nothing to redo and no changes.
      /// </summary>
      private HashMap dialogEditFrameMap = null;
      private bool editingPossible = false;
      private bool editing = false;
      /// <summary>
      /// The dialog last reported as open for editing through noteEditingDialog, or null.
      /// </summary>
      private ILocalizableDialog editingDialog = null;
      private DialogLocalization() : base(32)
      {
      }
      public static void addLocalizationObserver(IExtendedObserver observer)
      {
         getSingleton().addObserver(observer);
      }
      public static bool canRedoEdit(ILocalizableDialog dialog)
      {
         return getSingleton().canRedoEditWorker(dialog);
      }
      public static bool canUndoEdit(ILocalizableDialog dialog)
      {
         return getSingleton().canUndoEditWorker(dialog);
      }
      public static void deleteLocalizationObserver(IExtendedObserver observer)
      {
         getSingleton().deleteObserver(observer);
      }
      public static LDialog[] getChanges()
      {
         return getSingleton().getChangesWorker();
      }
      public static LDialog getCurrentDialogResource(ILocalizableDialog dialog)
      {
         return getSingleton().getCurrentDialogResourceWorker(dialog);
      }
      /// <summary>
      /// The ID is the dialog's class name, so all instances of one dialog class share one edit
      /// history and one original resource.
      /// </summary>
      public static string getDialogResourceID(ILocalizableDialog dialog)
      {
         return com.ms.vjsharp.lang.ObjectImpl.getClass(dialog).getName();
      }
      public static bool haveChanges()
      {
         return getSingleton().haveChangesWorker();
      }
      public static bool hasDialogBeenEdited(ILocalizableDialog dialog)
      {
         return getSingleton().hasDialogBeenEditedWorker(dialog);
      }
      public static bool isEditing()
      {
         return getSingleton().isEditingWorker();
      }
      public static bool isEditingDialog(ILocalizableDialog dialog)
      {
         return getSingleton().isEditingDialogWorker(dialog);
      }
      public static bool isEditingParentDialog(ILocalizableDialog dialog)
      {
         return getSingleton().isEditingParentDialogWorker(dialog);
      }
      public static bool isEditingPossible()
      {
         return getSingleton().isEditingPossibleWorker();
      }
      public static void noteDialogEdited(LDialog dialogResource)
      {
         getSingleton().noteDialogEditedWorker(dialogResource);
      }
      public static void noteEditingDialog(ILocalizableDialog dialog, bool isEditing)
      {
         getSingleton().noteEditingDialogWorker(dialog, isEditing);
      }
      public static void redoEdit(ILocalizableDialog dialog, bool all)
      {
         getSingleton().redoEditWorker(dialog, all);
      }
      public static void setEditing(bool isEditing)
      {
         getSingleton().setEditingWorker(isEditing);
      }
      public static void setEditingPossible(bool isEditingPossible)
      {
         getSingleton().setEditingPossibleWorker(isEditingPossible);
      }
      public static void setOriginalDialogResource(LDialog dialogResource)
      {
         getSingleton().setOriginalDialogResourceWorker(dialogResource);
      }
      public static void undoEdit(ILocalizableDialog dialog, bool all)
      {
         getSingleton().undoEditWorker(dialog, all);
      }
      /// <summary>
      /// Holds the class-object lock as well as the method's own synchronization, so two threads
      /// cannot both see null and create separate instances.
      /// </summary>
      [MethodImpl(MethodImplOptions.Synchronized)]
      private static DialogLocalization getSingleton()
      {
         object b = classLock;
         lock(b)
         {
            if(singleton == null)
            {
               singleton = new DialogLocalization();
            }
            return singleton;
         }
      }
      /// <summary>
      /// Drops the shared instance, so the next static call builds a fresh one with no history, no
      /// originals and both flags false.
      /// </summary>
      public void selfDestruct()
      {
         object b = com.ms.vjsharp.lang.ObjectImpl.getClass(this);
         lock(b)
         {
            singleton = null;
         }
      }
      /// <summary>
      /// A null dialog asks whether any history has something to redo. Otherwise only that dialog's
      /// history is checked, and a dialog with no history gives false.
      /// </summary>
      [MethodImpl(MethodImplOptions.Synchronized)]
      private bool canRedoEditWorker(ILocalizableDialog dialog)
      {
         if (dialogEditFrameMap == null)
         {
            return false;
         }
         if (dialog == null)
         {
            java.util.Enumeration frames = dialogEditFrameMap.elements();
            while (frames.hasMoreElements())
            {
               EditFrame frame = (EditFrame)frames.nextElement();
               if (frame.canRedo())
               {
                  return true;
               }
            }
            return false;
         }
         EditFrame dialogFrame = (EditFrame)(dialogEditFrameMap.@get(getDialogResourceID(dialog)));
         return dialogFrame != null && dialogFrame.canRedo();
      }
      /// <summary>
      /// Undo is possible when the cursor rests on a version, since getCurrent returns null only at
      /// cursor -1. With a null dialog, any history counts.
      /// </summary>
      [MethodImpl(MethodImplOptions.Synchronized)]
      private bool canUndoEditWorker(ILocalizableDialog dialog)
      {
         if (dialogEditFrameMap == null)
         {
            return false;
         }
         if (dialog == null)
         {
            java.util.Enumeration frames = dialogEditFrameMap.elements();
            while (frames.hasMoreElements())
            {
               EditFrame frame = (EditFrame)frames.nextElement();
               if (frame.getCurrent() != null)
               {
                  return true;
               }
            }
            return false;
         }
         EditFrame dialogFrame = (EditFrame)(dialogEditFrameMap.@get(getDialogResourceID(dialog)));
         return dialogFrame != null && dialogFrame.getCurrent() != null;
      }
      /// <summary>
      /// Takes the current version of each history, adds it to the result and records it in the
      /// originals map so later lookups still see it. It then drops all histories, which ends undo
      /// and redo for them. A fully undone history contributes nothing. The result follows the
      /// map's enumeration order.
      /// </summary>
      [MethodImpl(MethodImplOptions.Synchronized)]
      private LDialog[] getChangesWorker()
      {
         if (dialogEditFrameMap == null)
         {
            return new LDialog[0];
         }
         if (originalDialogResourceMap == null)
         {
            originalDialogResourceMap = new HashMap();
         }
         com.fenvovio.jgl.Array changes = new com.fenvovio.jgl.Array();
         java.util.Enumeration frames = dialogEditFrameMap.elements();
         while (frames.hasMoreElements())
         {
            EditFrame frame = (EditFrame)frames.nextElement();
            LDialog current = frame.getCurrent();
            if (current != null)
            {
               changes.add(current);
               originalDialogResourceMap.put(current.dialogID, current);
            }
         }
         // Because the histories are cleared after copying, a second call made right away returns
         // an empty array.
         dialogEditFrameMap = null;
         noteChanges(new Note(1, null));
         LDialog[] result = new LDialog[changes.size()];
         changes.copyTo(result);
         return result;
      }
      /// <summary>
      /// Looks up the current version in the edit history first, then the stored original, then
      /// LDialog.getLocalizedDialog for the ID. A fully undone history falls through to the
      /// original, so undo-all shows the baseline again.
      /// </summary>
      [MethodImpl(MethodImplOptions.Synchronized)]
      private LDialog getCurrentDialogResourceWorker(ILocalizableDialog dialog)
      {
         string b = getDialogResourceID(dialog);
         LDialog c = null;
         EditFrame e;
         if (dialogEditFrameMap != null)
         {
            e = (EditFrame)(dialogEditFrameMap.@get(b));
            if (e != null)
            {
               c = e.getCurrent();
            }
         }
         if (c == null && originalDialogResourceMap != null)
         {
            c = (LDialog)(originalDialogResourceMap.@get(b));
         }
         if (c == null)
         {
            c = LDialog.getLocalizedDialog(b);
         }
         return c;
      }
      /// <summary>
      /// True only while some history has a current version. A history undone back to -1 still
      /// holds entries but counts as unchanged.
      /// </summary>
      [MethodImpl(MethodImplOptions.Synchronized)]
      private bool haveChangesWorker()
      {
         if (dialogEditFrameMap == null)
         {
            return false;
         }
         java.util.Enumeration frames = dialogEditFrameMap.elements();
         while (frames.hasMoreElements())
         {
            EditFrame frame = (EditFrame)frames.nextElement();
            if (frame.getCurrent() != null)
            {
               return true;
            }
         }
         return false;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      private bool hasDialogBeenEditedWorker(ILocalizableDialog dialog)
      {
         if (dialogEditFrameMap == null)
         {
            return false;
         }
         string dialogID = getDialogResourceID(dialog);
         EditFrame frame = (EditFrame)(dialogEditFrameMap.@get(dialogID));
         return frame != null && frame.getCurrent() != null;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      private bool isEditingWorker()
      {
         return editing;
      }
      /// <summary>
      /// Compares by reference, so when no dialog is being edited, passing null returns true.
      /// </summary>
      [MethodImpl(MethodImplOptions.Synchronized)]
      private bool isEditingDialogWorker(ILocalizableDialog dialog)
      {
         return editingDialog == dialog;
      }
      /// <summary>
      /// Walks the control's parent chain to the top, so an ancestor at any depth matches, but the
      /// dialog itself does not. The argument must be a com.ms.wfc.ui.Control or the cast throws.
      /// </summary>
      [MethodImpl(MethodImplOptions.Synchronized)]
      private bool isEditingParentDialogWorker(ILocalizableDialog dialog)
      {
         if (editingDialog != null)
         {
            com.ms.wfc.ui.Control control = (com.ms.wfc.ui.Control)dialog;
            for (com.ms.wfc.ui.Control parent = control.getParent(); parent != null; parent = parent.getParent())
            {
               if (parent == editingDialog)
               {
                  return true;
               }
            }
         }
         return false;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      private bool isEditingPossibleWorker()
      {
         return editingPossible;
      }
      private object makeIdentityKey(object @object)
      {
         return new java.lang.Integer(java.lang.System.identityHashCode(@object));
      }
      /// <summary>
      /// Pushes the resource onto the history for its dialogID, creating the map and the history on
      /// first use. The push discards any redo steps past the current version.
      /// </summary>
      [MethodImpl(MethodImplOptions.Synchronized)]
      private void noteDialogEditedWorker(LDialog dialogResource)
      {
         if (dialogEditFrameMap == null)
         {
            dialogEditFrameMap = new HashMap();
         }
         EditFrame c = (EditFrame)(dialogEditFrameMap.@get(dialogResource.dialogID));
         if (c == null)
         {
            c = new EditFrame();
            dialogEditFrameMap.put(dialogResource.dialogID, c);
         }
         c.push(dialogResource);
         noteChanges(new Note(1, null));
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      private void noteEditingDialogWorker(ILocalizableDialog dialog, bool isEditing)
      {
         // When isEditing is false, editingDialog is reset to null whatever dialog is passed.
         editingDialog = !isEditing ? null : dialog;
         noteChanges(new Note(1, null));
      }
      /// <summary>
      /// A null dialog redoes every history to its newest version regardless of all. Otherwise all
      /// chooses between one step and the end of that dialog's history. When no histories exist
      /// nothing happens, and no note is sent. The note carries the dialog ID, or null.
      /// </summary>
      [MethodImpl(MethodImplOptions.Synchronized)]
      private void redoEditWorker(ILocalizableDialog dialog, bool all)
      {
         if (dialogEditFrameMap != null)
         {
            string dialogID = dialog != null ? getDialogResourceID(dialog) : null;
            if (dialogID == null)
            {
               java.util.Enumeration frames = dialogEditFrameMap.elements();
               while (frames.hasMoreElements())
               {
                  EditFrame frame = (EditFrame)frames.nextElement();
                  frame.redo(true);
               }
            }
            else
            {
               EditFrame dialogFrame = (EditFrame)(dialogEditFrameMap.@get(dialogID));
               if (dialogFrame != null)
               {
                  dialogFrame.redo(all);
               }
            }
            noteChanges(new Note(3, dialogID));
         }
      }
      /// <summary>
      /// Acts only on a real change of mode. Both maps are discarded, losing histories and stored
      /// originals, then the flag flips and type 0 is noted. Setting the same value again keeps
      /// everything.
      /// </summary>
      [MethodImpl(MethodImplOptions.Synchronized)]
      private void setEditingWorker(bool isEditing)
      {
         if (editing != isEditing)
         {
            dialogEditFrameMap = originalDialogResourceMap = null;
            editing = isEditing;
            noteChanges(new Note(0, null));
         }
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      public void setEditingPossibleWorker(bool isEditingPossible)
      {
         editingPossible = isEditingPossible;
      }
      /// <summary>
      /// A later call for the same dialogID replaces the stored resource.
      /// </summary>
      [MethodImpl(MethodImplOptions.Synchronized)]
      public void setOriginalDialogResourceWorker(LDialog dialogResource)
      {
         if (originalDialogResourceMap == null)
         {
            originalDialogResourceMap = new HashMap();
         }
         originalDialogResourceMap.put(dialogResource.dialogID, dialogResource);
      }
      /// <summary>
      /// Mirrors redoEditWorker: a null dialog undoes every history back to cursor -1, otherwise
      /// one step or all of that dialog's history is undone.
      /// </summary>
      [MethodImpl(MethodImplOptions.Synchronized)]
      private void undoEditWorker(ILocalizableDialog dialog, bool all)
      {
         if (dialogEditFrameMap != null)
         {
            string dialogID = dialog != null ? getDialogResourceID(dialog) : null;
            if (dialogID == null)
            {
               java.util.Enumeration frames = dialogEditFrameMap.elements();
               while (frames.hasMoreElements())
               {
                  EditFrame frame = (EditFrame)frames.nextElement();
                  frame.undo(true);
               }
            }
            else
            {
               EditFrame dialogFrame = (EditFrame)(dialogEditFrameMap.@get(dialogID));
               if (dialogFrame != null)
               {
                  dialogFrame.undo(all);
               }
            }
            noteChanges(new Note(2, dialogID));
         }
      }
      [com.ms.vjsharp.cor.JavaFlags(4227077), com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      public override object MemberwiseClone()
      {
         com.ms.vjsharp.lang.ObjectImpl.clone(this);
         return base.MemberwiseClone();
      }
      [com.ms.vjsharp.cor.JavaFlags(4227073)]
      public override string ToString()
      {
         return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
      }
      /// <summary>
      /// Change notification payload. type is one of the NOTE_ codes, and argument is the affected
      /// dialog ID for undo and redo, otherwise null.
      /// </summary>
      [com.ms.vjsharp.cor.JavaFlags(41)]
      public class Note
      {
         public readonly int type;
         public readonly object argument;
         [com.ms.vjsharp.cor.JavaFlags(0)]
         public Note(int type, object argument)
         {
            this.type = type;
            this.argument = argument;
         }
         [com.ms.vjsharp.cor.JavaFlags(4227077), com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
         public virtual object MemberwiseClone()
         {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
         }
         [com.ms.vjsharp.cor.JavaFlags(4227073)]
         public override string ToString()
         {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
         }
      }
      /// <summary>
      /// Linear version history for one dialog with a cursor. current is the index of the active
      /// version, or -1 when none is active, and entries after it are redo steps.
      /// </summary>
      [com.ms.vjsharp.cor.JavaFlags(41)]
      public class EditFrame
      {
         private readonly com.fenvovio.jgl.Array frame;
         private int current;
         [com.ms.vjsharp.cor.JavaFlags(0)]
         public virtual bool canRedo()
         {
            return frame.size() > (current + 1);
         }
         [com.ms.vjsharp.cor.JavaFlags(0)]
         public virtual LDialog getCurrent()
         {
            return current != -1 ? (LDialog)(frame.at(current)) : null;
         }
         /// <summary>
         /// Advances the cursor, cuts the array down to that index and appends the change. For
         /// example, versions [A,B,C] with current 1 (B): pushing D makes current 2, trims to [A,B]
         /// and adds D, giving [A,B,D], so C is gone.
         /// </summary>
         [com.ms.vjsharp.cor.JavaFlags(0)]
         public virtual void push(LDialog change)
         {
            frame.setSize(current += 1);
            frame.add(change);
         }
         /// <summary>
         /// redo(true) jumps to the last entry, which on an empty history is -1. A single step
         /// never moves past the end.
         /// </summary>
         [com.ms.vjsharp.cor.JavaFlags(0)]
         public virtual void redo(bool all)
         {
            if (all)
            {
               current = frame.size() - 1;
            }
            else if ((current + 1) < frame.size())
            {
               current++;
            }
         }
         /// <summary>
         /// Undo never goes below -1, which stands for the state before the first recorded version.
         /// </summary>
         [com.ms.vjsharp.cor.JavaFlags(0)]
         public virtual void undo(bool all)
         {
            if (all)
            {
               current = -1;
            }
            else if (current > -1)
            {
               current--;
            }
         }
         public EditFrame()
         {
            frame = new com.fenvovio.jgl.Array();
            current = -1;
         }
         [com.ms.vjsharp.cor.JavaFlags(4227077), com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
         public virtual object MemberwiseClone()
         {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
         }
         [com.ms.vjsharp.cor.JavaFlags(4227073)]
         public override string ToString()
         {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
         }
      }
   }
}
