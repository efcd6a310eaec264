/*
 * Ties one dialog to DialogLocalization. It lays out the dialog and its nested controls from
 * stored LDialog layouts, tints them while editing is on, and writes their live bounds back into a
 * dialog resource. The constructor registers it as an observer and hooks dispose and the first
 * idle. update reacts to notes by repainting edit state or reapplying the layout. Every tree walk
 * goes through forEachControl with one of the nested function objects, and each of these reaches
 * back into this instance through its outer reference. The state they share is layoutID,
 * localizationMode and controlColorMap.
 */
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.utils;

using System;

namespace com.renvonix.ui {
	public sealed class LocalizableDialogAggregate : com.renvonix.utils.IExtendedObserver {
		/// <summary>
		/// Means no layout has been applied yet. onIdle replaces it with DEFAULT_LAYOUT, and
		/// setLayout uses it to spot the first layout set while editing is on.
		/// </summary>
		private const System.Int32 NULL_LAYOUT = -1;
		private const System.Int32 DEFAULT_LAYOUT = 0;
		/// <summary>
		/// Each color ORs 255 &lt;&lt; 24 into its literal, so the top byte is always all ones.
		/// </summary>
		private static readonly com.ms.wfc.ui.Color CUSTOM_DIALOG_COLOR = new com.ms.wfc.ui.Color((unchecked((System.Int32)(0x9F00E0E0)) | (255 << 24)));
		private static readonly com.ms.wfc.ui.Color UNEDITED_COLOR =  new com.ms.wfc.ui.Color((unchecked((System.Int32)(0x8796FFEA)) | (255 << 24)));
		private static readonly com.ms.wfc.ui.Color EDITED_COLOR =  new com.ms.wfc.ui.Color((unchecked((System.Int32)(0xB9FF75E4)) | (255 << 24)));
		private static readonly com.ms.wfc.ui.Color EDITING_PARENT_COLOR = new com.ms.wfc.ui.Color((unchecked((System.Int32)(0xFFE3EEC2)) | (255 << 24)));
		private const System.Int32 GRID_SPACING = 10;
		private static com.ms.wfc.ui.Brush normalBrush = null;
		private static com.ms.wfc.ui.Brush nonEditableBrush = null;
		private static com.ms.wfc.ui.Brush noChangeBrush = null;
		private static com.ms.wfc.ui.Brush changedBrush = null;
		private static com.ms.wfc.ui.Brush inEditNoChangeBrush = null;
		private static com.ms.wfc.ui.Brush inEditChangedBrush = null;
		/// <summary>
		/// Shared by every instance and created lazily on the first message processed while editing
		/// in mode 2.
		/// </summary>
		private static LocalizableDialogEditor editor = null;
		private readonly ILocalizableDialog localizableDialog;
		/// <summary>
		/// Kept in fields so the same delegate instances can be passed to removeOnIdle and
		/// removeOnDispose later.
		/// </summary>
		private readonly com.ms.wfc.core.EventHandler onIdleEventHandler;
		private readonly com.ms.wfc.core.EventHandler onDisposeEventHandler;
		/// <summary>
		/// Maps each visited control to its back color. It is null until the first updateEditState
		/// call and is filled only once, so controls added afterwards have no entry.
		/// </summary>
		private com.fenvovio.jgl.HashMap controlColorMap;
		private System.Int32 layoutID;
		private System.Int32 localizationMode;

		public LocalizableDialogAggregate(ILocalizableDialog localizableDialog) {
			// Both handlers are bound by method name to the private onIdle and onDispose, so
			// renaming either method breaks its hook.
			this.onIdleEventHandler = new com.ms.wfc.core.EventHandler(this, "onIdle");
			this.onDisposeEventHandler = new com.ms.wfc.core.EventHandler(this, "onDispose");
			this.layoutID = NULL_LAYOUT;
			// Keeps the dialog only if it is also a WFC Control. Otherwise the field is null, and
			// setLayout and updateEditState do nothing.
			this.localizableDialog = (localizableDialog is com.ms.wfc.ui.Control) ? localizableDialog : null;
			if (this.localizableDialog != null) {
				setLocalizationMode(1);
				// The observer, dispose and idle hooks are added only when editing is possible.
				// Without them no notes arrive and onIdle never applies the default layout.
				if (DialogLocalization.isEditingPossible()) {
					DialogLocalization.addLocalizationObserver(this);
					((com.ms.wfc.ui.Control)localizableDialog).addOnDispose(onDisposeEventHandler);
					com.ms.wfc.app.Application.addOnIdle(onIdleEventHandler);
				}
			}
		}

		#region methods
		#region com.renvonix.ui.LocalizableDialogAggregate methods
		public System.Int32 getLayout() {
			return layoutID;
		}

		public System.Int32 getLocalizationMode() {
			return localizationMode;
		}

		/// <summary>
		/// Builds an edited resource and passes it to noteDialogEdited. RegisterControlFunction
		/// reconciles entries and gathers controls by ID, then the dialog size and each control's
		/// location and size are stored under the current layoutID.
		/// </summary>
		public void noteEdited() {
			LocalizableDialogAggregate this_0 = this;
			com.fenvovio.jgl.HashMap controlMap = new com.fenvovio.jgl.HashMap();
			LDialog currentDialogResource = DialogLocalization.getCurrentDialogResource(this.localizableDialog);
			// Changes are made on the MemberwiseClone result, not directly on the resource
			// returned by getCurrentDialogResource.
			LDialog tempDialogResource = (LDialog)currentDialogResource.MemberwiseClone();
			this_0.forEachControl(this_0.getDialogAsControl(), new RegisterControlFunction(this, tempDialogResource, controlMap));
			// The dialog layout is recorded with location (0, 0) and the dialog's current size.
			tempDialogResource.setLayout(layoutID, new com.ms.wfc.ui.Point(0, 0), this_0.getDialogAsControl().getSize());
			for (java.util.Enumeration e = controlMap.elements(); e.hasMoreElements(); ) {
				ILocalizableControl localizableControl = (ILocalizableControl)e.nextElement();
				System.String controlID = localizableControl.getControlID();
				// RegisterControlFunction added an entry for every mapped ID that was missing or
				// had a different type.
				LControl lControl = tempDialogResource.getControl(controlID);
				com.ms.wfc.ui.Control control = (com.ms.wfc.ui.Control)localizableControl;
				com.ms.wfc.ui.Point location = control.getLocation();
				com.ms.wfc.ui.Point size = control.getSize();
				lControl.setLayout(layoutID, location, size);
			}
			DialogLocalization.noteDialogEdited(tempDialogResource);
		}

		/// <summary>
		/// Always stores the new ID. Only mode 2 also resizes the dialog to the stored layout size
		/// and repositions the controls through layoutControl; modes 0 and 1 just record the ID.
		/// </summary>
		public void setLayout(System.Int32 newLayoutID) {
			LocalizableDialogAggregate this_0 = this;
			if (this.localizableDialog != null) {
				// True only when no layout had been applied and editing is already on, for example
				// the first call from onIdle while editing. The edit state is then refreshed with
				// isStateChange true, so the resource is synced to the live controls.
				System.Boolean wasSetAsDefaultLayout = (layoutID == NULL_LAYOUT && DialogLocalization.isEditing()) ? true : false;
				this.layoutID = newLayoutID;
				switch (localizationMode) {
					case 1: case 0: {
						break;
					}
					
					case 2: {
						LDialog dialogResource = DialogLocalization.getCurrentDialogResource(this.localizableDialog);
						LLayout layout = dialogResource.getLayout(newLayoutID);
						if (layout != null)
							this_0.getDialogAsControl().setSize(layout.getSize());
						// LayoutControlFunction reads layoutID from this instance, so the
						// assignment above must come before this walk.
						this_0.forEachControl(this_0.getDialogAsControl(), new LayoutControlFunction(this, dialogResource));
						break;
					}
					
				}
				if (wasSetAsDefaultLayout)
					this_0.updateEditState(true);
			}
		}

		public void setLocalizationMode(System.Int32 localizationMode) {
			this.localizationMode = localizationMode;
		}

		/// <summary>
		/// Ignores everything until the dialog's window handle exists, and accepts only
		/// DialogLocalization notes. Type 0 refreshes with a state change and type 1 repaints only.
		/// Types 2 and 3 reapply the current layout and repaint when the note's argument is null or
		/// equals this dialog's resource ID.
		/// </summary>
		public void update(com.renvonix.utils.ExtendedObservable observable, System.Object argument) {
			LocalizableDialogAggregate this_0 = this;
			if (this_0.getDialogAsControl().getHandleCreated() && observable is DialogLocalization && argument is DialogLocalization.Note) {
				DialogLocalization.Note note = (DialogLocalization.Note)argument;
				switch (note.type) {
					case 0: {
						this_0.updateEditState(true);
						break;
					}
					
					case 1: {
						this_0.updateEditState(false);
						break;
					}
					
					case 2:
					case 3: {
						System.String locale = DialogLocalization.getDialogResourceID(this.localizableDialog);
						if (note.argument == null || note.argument.Equals(locale))
						{
							this.setLayout(layoutID);
							this_0.updateEditState(false);
						}
						
						break;
					}
					
				}
			}
		}

		/// <summary>
		/// Accepts every notification; all filtering is done in update.
		/// </summary>
		public System.Boolean wantUpdate(com.renvonix.utils.ExtendedObservable observable, System.Object argument) {
			return true;
		}

		/// <summary>
		/// Runs the state-change path on request, so the resource is resynced if editing is on and
		/// the controls are then repainted.
		/// </summary>
		public void checkEditState() {
			LocalizableDialogAggregate this_0 = this;
			this_0.updateEditState(true);
		}

		/// <summary>
		/// Returns false, leaving the message to normal handling, unless editing is on and the mode
		/// is 2. In that case the shared editor's result is returned.
		/// </summary>
		public System.Boolean processMessage(com.ms.wfc.app.Message message) {
			System.Boolean aggregateResult;
			if (!DialogLocalization.isEditing() || localizationMode != 2)
				aggregateResult = false;
			else {
				if (editor == null)
					editor = new LocalizableDialogEditor();
				aggregateResult = editor.processMessage(localizableDialog, message);
			}
			return aggregateResult;
		}

		#region Context functionality
		private com.ms.wfc.ui.Brush createGridBrush(com.ms.wfc.ui.Brush backBrush) {
			LocalizableDialogAggregate this_0 = this;
			com.ms.wfc.ui.Graphics graphics = this_0.getDialogAsControl().createGraphics();
			com.ms.wfc.ui.Bitmap bm = new com.ms.wfc.ui.Bitmap(GRID_SPACING, GRID_SPACING, graphics);
			graphics.dispose();
			graphics = bm.getGraphics();
			com.ms.wfc.ui.Brush brwhat = graphics.getBrush();
			graphics.setBrush(backBrush);
			graphics.fill(0, 0, GRID_SPACING, GRID_SPACING);
			graphics.setPixel(GRID_SPACING - 1, GRID_SPACING - 1, com.ms.wfc.ui.Color.BLACK);
			graphics.setBrush(brwhat);
			graphics.dispose();
			return new com.ms.wfc.ui.Brush(bm);
		}

		/// <summary>
		/// Visits depth first, applying the function to a control before its children.
		/// </summary>
		private void forEachControl(com.ms.wfc.ui.Control control, com.fenvovio.jgl.UnaryFunction function) {
			LocalizableDialogAggregate this_0 = this;
			function.execute(control);
			// Children of a compound control are never visited. Any child that is itself a
			// localizable dialog is skipped together with its whole subtree.
			if (!(control is ILocalizableCompoundControl))
				for (System.Collections.IEnumerator container = control.getControls().GetEnumerator(); container.MoveNext(); ) {
					com.ms.wfc.ui.Control child = (com.ms.wfc.ui.Control)container.Current;
					if (!(child is ILocalizableDialog))
						this_0.forEachControl(child, function);
				}
		}

		private com.ms.wfc.ui.Control getDialogAsControl() {
			return (com.ms.wfc.ui.Control)localizableDialog;
		}

		/// <summary>
		/// Applies a stored layout to one control. A localizable control is moved and resized only
		/// if it has an ID, the resource has an entry for that ID, the entry's type equals the
		/// control's runtime class name, and a layout exists for layoutID. Otherwise it keeps its
		/// bounds. A localizable dialog only has its size set, and only if that size is not null.
		/// </summary>
		private void layoutControl(LDialog dialogResource, System.Int32 layoutID, com.ms.wfc.ui.Control control) {
			if (control is ILocalizableControl) {
				ILocalizableControl localizableControl = (ILocalizableControl)control;
				System.String controlID = localizableControl.getControlID();
				if (controlID != null) {
					System.String className = com.ms.vjsharp.lang.ObjectImpl.getClass(control).getName();
					LControl lControl = dialogResource.getControl(controlID);
					if (lControl != null && lControl.type.Equals(className)) {
						LLayout layout = lControl.getLayout(layoutID);
						if (layout != null) {
							com.ms.wfc.ui.Point location = layout.getLocation();
							com.ms.wfc.ui.Point size = layout.getSize();
							control.setLocation(location);
							control.setSize(size);
						}
					}
				}
			} else if (control is ILocalizableDialog) {
				LLayout layout = dialogResource.getLayout(layoutID);
				if (layout != null) {
					com.ms.wfc.ui.Point size = layout.getSize();
					if (size != null)
						control.setSize(size);
				}
			}
		}

		/// <summary>
		/// Removes the dispose hook and the observer registration made in the constructor. The idle
		/// hook is removed by onIdle itself.
		/// </summary>
		private void onDispose(System.Object sender, com.ms.wfc.core.Event @event) {
			((com.ms.wfc.ui.Control)this.localizableDialog).removeOnDispose(this.onDisposeEventHandler);
			DialogLocalization.deleteLocalizationObserver(this);
		}

		/// <summary>
		/// Runs once because it unhooks itself first. Then, if no layout was set, it applies the
		/// default; for example layoutID -1 becomes 0.
		/// </summary>
		private void onIdle(System.Object sender, com.ms.wfc.core.Event @event) {
			com.ms.wfc.app.Application.removeOnIdle(onIdleEventHandler);
			if (layoutID == NULL_LAYOUT) {
				setLayout(DEFAULT_LAYOUT);
			}
		}

		/// <summary>
		/// Makes the resource match the live controls. IDs missing from the tree are removed. The
		/// dialog's location and size are stored if its layout is absent. Each live control gets an
		/// entry, typed by its runtime class name, plus a layout from its current bounds when none
		/// exists. Existing layouts are kept as they are.
		/// </summary>
		private void updateDialogResourceWithActual(LDialog dialogResource, System.Int32 layoutID) {
			LocalizableDialogAggregate this_0 = this;
			com.fenvovio.jgl.HashMap controlMap = new com.fenvovio.jgl.HashMap();
			this_0.forEachControl(this_0.getDialogAsControl(), new CollectControlFunction(this, controlMap));
			for (System.Collections.IEnumerator arrElIDs = dialogResource.getControlIDs().GetEnumerator(); arrElIDs.MoveNext(); ) {
				System.Object arrElID = arrElIDs.Current;
				System.String controlID = (System.String)arrElID;
				// A resource entry survives only if some live control currently carries its ID.
				ILocalizableControl localizableControl = (ILocalizableControl)controlMap.get(controlID);
				if (localizableControl == null)
					dialogResource.removeControl(controlID);
			}
			LLayout layout = dialogResource.getLayout(layoutID);
			if (layout == null) {
				// This uses the dialog's actual location, whereas noteEdited stores (0, 0).
				com.ms.wfc.ui.Point location = this_0.getDialogAsControl().getLocation();
				com.ms.wfc.ui.Point size = this_0.getDialogAsControl().getSize();
				dialogResource.setLayout(layoutID, location, size);
			}
			for (java.util.Enumeration e = controlMap.elements(); e.hasMoreElements() == true; ) {
				ILocalizableControl localizableControl = (ILocalizableControl)e.nextElement();
				System.String controlID = localizableControl.getControlID();
				// Unlike RegisterControlFunction, this reuses an existing entry even when its type
				// differs from the control's class.
				LControl lControl = dialogResource.getControl(controlID);
				if (lControl == null)
					lControl = dialogResource.addControl(controlID, com.ms.vjsharp.lang.ObjectImpl.getClass(localizableControl).getName());
				layout = lControl.getLayout(layoutID);
				if (layout == null) {
					com.ms.wfc.ui.Control control = (com.ms.wfc.ui.Control)localizableControl;
					com.ms.wfc.ui.Point location = control.getLocation();
					com.ms.wfc.ui.Point size = control.getSize();
					lControl.setLayout(layoutID, location, size);
				}
			}
		}

		/// <summary>
		/// Acts only in modes 1 and 2. With isStateChange true and editing on, the localized
		/// resource for this dialog is synced to the live controls and set as the original before
		/// anything is repainted.
		/// </summary>
		private void updateEditState(System.Boolean isStateChange) {
			LocalizableDialogAggregate this_0 = this;
			if (localizableDialog != null)
				switch (localizationMode) {
					case 1: case 2: {
						System.Boolean editing = DialogLocalization.isEditing();
						if (isStateChange) {
							if (editing) {
								LDialog localeDialogResource = LDialog.getLocalizedDialog(DialogLocalization.getDialogResourceID(localizableDialog));
								this_0.updateDialogResourceWithActual(localeDialogResource, layoutID);
								DialogLocalization.setOriginalDialogResource(localeDialogResource);
							}
						}
						// Colors must be captured before the tint walk below. In the other order,
						// the tinted colors would be recorded as the ones to restore.
						if (controlColorMap == null) {
							controlColorMap = new com.fenvovio.jgl.HashMap();
							this_0.forEachControl(this_0.getDialogAsControl(), new SaveColorFunction(this));
						}
						this_0.forEachControl(this_0.getDialogAsControl(), new UpdateEditStateFunction(this, editing));
						break;
					}
					
				}
		}

		/// <summary>
		/// Only localizable controls and dialogs are touched. When editing is off, the saved color
		/// is restored. When it is on, mode 1 uses one color, and mode 2 picks the parent-editing
		/// color, then the edited color, then the unedited color, in that priority.
		/// </summary>
		private void updateEditState(com.ms.wfc.ui.Control control, System.Boolean isEditing) {
			try {
				if (control is ILocalizableDialog || control is ILocalizableControl) {
					if (!isEditing) {
						com.ms.wfc.ui.Color color = (com.ms.wfc.ui.Color)controlColorMap.get(control);
						control.setBackColor(color);
					} else
						switch (localizationMode) {
							case 1: {
								control.setBackColor(CUSTOM_DIALOG_COLOR);
								break;
							}
							
							case 2: {
								if (DialogLocalization.isEditingParentDialog(localizableDialog))
									control.setBackColor(EDITING_PARENT_COLOR);
								else if (DialogLocalization.hasDialogBeenEdited(localizableDialog))
									control.setBackColor(EDITED_COLOR);
								else
									control.setBackColor(UNEDITED_COLOR);
								break;
							}
							
						}
				}
			}
			catch (System.Exception e) {
				// The exception is printed and swallowed, so a failure on one control does not
				// stop the rest of the walk.
				java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				t.printStackTrace();
			}
		}
		#endregion Context functionality
		#endregion com.renvonix.ui.LocalizableDialogAggregate methods

		#region java.lang.Object methods
		public System.Object MemberwiseClone() {
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override System.String ToString() {
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
		#endregion java.lang.Object methods
		#endregion methods

		#region Innerclasses
		/// <summary>
		/// Used by noteEdited. For each localizable control with an ID, it drops a resource entry
		/// whose type differs from the control's runtime class name, maps the control by ID, and
		/// adds an entry when none is left. The return value is unused.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute] public sealed class RegisterControlFunction : com.fenvovio.jgl.UnaryFunction {
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private LocalizableDialogAggregate outer;
			public readonly com.fenvovio.jgl.HashMap controlMap;
			public readonly com.renvonix.executive.locale.LDialog localDialog;

			#region methods
			#region com.fenvovio.jgl.UnaryFunction methods
			public System.Object execute(System.Object @object) {
				com.ms.wfc.ui.Control control = (com.ms.wfc.ui.Control)@object;
				if (control is ILocalizableControl) {
					ILocalizableControl localizableControl = (ILocalizableControl)control;
					System.String controlID = localizableControl.getControlID();
					if (controlID != null) {
						LControl lControl = this.localDialog.getControl(controlID);
						if (lControl != null) {
							System.String name = com.ms.vjsharp.lang.ObjectImpl.getClass(localizableControl).getName();
							// Removing the entry here lets the check below add a fresh entry under
							// the control's actual class name.
							if (!lControl.type.Equals(name))
								this.localDialog.removeControl(controlID);
						}
						this.controlMap.put(controlID, localizableControl);
						if (this.localDialog.getControl(controlID) == null)
							this.localDialog.addControl(controlID, com.ms.vjsharp.lang.ObjectImpl.getClass(localizableControl).getName());
					}
				}
				return null;
			}
			#endregion com.fenvovio.jgl.UnaryFunction methods
			#endregion methods

			#region java.lang.Object methods
			public System.Object MemberwiseClone() {
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			public override System.String ToString() {
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
			#endregion java.lang.Object methods

			#region .ctors
			public RegisterControlFunction(LocalizableDialogAggregate outer, LDialog localDialog, com.fenvovio.jgl.HashMap controlMap) :
				base() {
				this.outer = outer;
				if (outer == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(outer);
				this.localDialog = localDialog;
				this.controlMap = controlMap;
			}
			#endregion java.lang.Object constructors
		}

		/// <summary>
		/// Reads outer.layoutID on each call instead of capturing it, so the walk uses whatever
		/// value setLayout has just assigned.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute] public sealed class LayoutControlFunction : com.fenvovio.jgl.UnaryFunction {
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private LocalizableDialogAggregate outer;
			public readonly LDialog dialogResource;

			#region methods
			#region com.fenvovio.jgl.UnaryFunction methods
			public System.Object execute(System.Object @object) {
				com.ms.wfc.ui.Control control = (com.ms.wfc.ui.Control)@object;
				outer.layoutControl(this.dialogResource, outer.layoutID, control);
				return null;
			}
			#endregion com.fenvovio.jgl.UnaryFunction methods
			
			#region java.lang.Object methods
			public System.Object MemberwiseClone() {
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			public override System.String ToString() {
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
			#endregion java.lang.Object methods
			#endregion methods
			
			#region .ctors
			public LayoutControlFunction(LocalizableDialogAggregate outer, LDialog dialogResource) :
				base() {
				this.outer = outer;
				if (outer == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(outer);
				this.dialogResource = dialogResource;
			}
			#endregion java.lang.Object constructors
		}

		/// <summary>
		/// Maps IDs to live localizable controls for updateDialogResourceWithActual. Controls with
		/// a null ID are left out.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute] public sealed class CollectControlFunction : com.fenvovio.jgl.UnaryFunction {
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private LocalizableDialogAggregate outer;
			public readonly com.fenvovio.jgl.HashMap controlMap;

			#region methods
			#region com.fenvovio.jgl.UnaryFunction methods
			public System.Object execute(System.Object @object) {
				com.ms.wfc.ui.Control control = (com.ms.wfc.ui.Control)@object;
				if (control is ILocalizableControl) {
					ILocalizableControl localizableControl = (ILocalizableControl)control;
					System.String controlID = localizableControl.getControlID();
					if (controlID != null)
						this.controlMap.put(controlID, localizableControl);
				}
				return null;
			}
			#endregion com.fenvovio.jgl.UnaryFunction methods
			
			#region java.lang.Object methods
			public System.Object MemberwiseClone() {
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			public override System.String ToString() {
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
			#endregion java.lang.Object methods
			#endregion methods
			
			#region .ctors
			public CollectControlFunction(LocalizableDialogAggregate outer, com.fenvovio.jgl.HashMap controlMap) :
				base() {
				this.outer = outer;
				if (outer == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(outer);
				this.controlMap = controlMap;
			}
			#endregion java.lang.Object constructors
		}

		/// <summary>
		/// Records the back color of every visited control, localizable or not, keyed by the
		/// control itself, into the outer instance's map.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute] public sealed class SaveColorFunction : com.fenvovio.jgl.UnaryFunction {
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private LocalizableDialogAggregate outer;

			#region methods
			#region com.fenvovio.jgl.UnaryFunction methods
			public System.Object execute(System.Object @object) {
				com.ms.wfc.ui.Control control = (com.ms.wfc.ui.Control)@object;
				outer.controlColorMap.put(control, control.getBackColor());
				return null;
			}
			#endregion com.fenvovio.jgl.UnaryFunction methods
			
			#region java.lang.Object methods
			public System.Object MemberwiseClone() {
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			public override System.String ToString() {
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
			#endregion java.lang.Object methods
			#endregion methods
			
			#region .ctors
			public SaveColorFunction(LocalizableDialogAggregate outer) :
				base() {
				this.outer = outer;
				if (outer == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(outer);
			}
			#endregion java.lang.Object constructors
		}

		/// <summary>
		/// Holds the editing flag read once in updateEditState, so the whole walk uses one value
		/// even if the editing state changes meanwhile.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute] public sealed class UpdateEditStateFunction : com.fenvovio.jgl.UnaryFunction {
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private LocalizableDialogAggregate outer;
			public readonly System.Boolean isEditing;

			#region methods
			#region com.fenvovio.jgl.UnaryFunction methods
			public System.Object execute(System.Object @object) {
				com.ms.wfc.ui.Control control = (com.ms.wfc.ui.Control)@object;
				outer.updateEditState(control, this.isEditing);
				return null;
			}
			#endregion com.fenvovio.jgl.UnaryFunction methods
			
			#region java.lang.Object methods
			public System.Object MemberwiseClone() {
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			public override System.String ToString() {
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
			#endregion java.lang.Object methods
			#endregion methods
			
			#region .ctors
			public UpdateEditStateFunction(LocalizableDialogAggregate outer, System.Boolean isEditing) :
				base() {
				this.outer = outer;
				if (outer == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(outer);
				this.isEditing = isEditing;
			}
			#endregion java.lang.Object constructors
		}
		#endregion Innerclasses
	}
}
