/*
 * Wraps a StandardPage in a dialog form with a configurable row of OK/Cancel/Apply/Help buttons,
 * and hands enable checks and button actions to an IDialogObserver: the page itself when it
 * implements one, otherwise a default observer that allows everything. The constructor builds the
 * controls in initForm, reads the button bit flags in setButtons, then sizes and places the
 * buttons to fit their text in customizePage. onCreateHandle fits the dialog around the page and,
 * unless the border style is 4 or 6, keeps following later page resizes. Clicks and the Enter/Esc
 * keys go to the observer and set the dialog result; showDialog maps that result onto a
 * DialogResultHandler and then disposes the dialog.
 */
using System;

namespace com.renvonix.ui {
	public class StandardDialog : PlacedDialog {
		/// <summary>
		/// Button flags are single bits that callers OR together; the combined constants below are
		/// their sums, e.g. OKCANCELHIDEHELP 67 = OK 1 + CANCEL 2 + HIDEHELP 64.
		/// </summary>
		public const int NONE = 0;
		public const int OK = 1;
		public const int CANCEL = 2;
		public const int APPLY = 4;
		public const int CLOSE = 8;
		public const int YES = 16;
		public const int NO = 32;
		/// <summary>
		/// HIDEHELP hides the help button, so help shows only when this bit is clear.
		/// </summary>
		public const int HIDEHELP = 64;
		public const int OKCANCEL = 3;
		public const int OKCANCELHIDEHELP = 67;
		public const int OKHIDEHELP = 65;
		public const int CANCELHIDEHELP = 66;
		/// <summary>
		/// Includes HIDEHELP (1+2+4+64); setButtons and customizePage give exactly this value its
		/// own fixed layout.
		/// </summary>
		public const int OKCANCELAPPLY = 71;
		public const int APPLYCLOSE = 12;
		public const int APPLYCLOSEHIDEHELP = 76;
		public const int APPLYHIDEHELP = 68;
		public const int CLOSEHIDEHELP = 72;
		public const int YESNO = 48;
		public const int YESNOHIDEHELP = 112;
		public const int YESHIDEHELP = 80;
		public const int NOHIDEHELP = 96;
		/// <summary>
		/// Sent to a focused MeasurementEdit before OK is processed, so a value still being typed
		/// is committed first.
		/// </summary>
		public const int WM_COMMIT_VALUE = 31607;
		static readonly com.ms.wfc.ui.Font font;
		static float DPI_NORMAL_FONT = 96f;
		/// <summary>
		/// OK | APPLY | YES: any of these bits makes the okButton visible, and the masked value
		/// picks its caption.
		/// </summary>
		const int OK_MASK = 21;
		/// <summary>
		/// CANCEL | CLOSE | NO: any of these bits makes the cancelButton visible, and the masked
		/// value picks its caption.
		/// </summary>
		const int CANCEL_MASK = 42;
		com.ms.wfc.ui.Icon titleIcon;
		IDialogObserver observer;
		StandardPage page;
		com.ms.wfc.core.EventHandler onResizeEventHandler;
		/// <summary>
		/// Flag set after setButtons has added HIDEHELP where needed; customizePage reads it for
		/// layout and onClickForOk reads the APPLY bit.
		/// </summary>
		int buttons;
		static com.ms.wfc.ui.Color DIALOG_BACKGROUND = StyleSheet.getSingleton().getDialogBackgroundColor();
		bool handleReturn;
		/// <summary>
		/// Set only by showDialog(owner, handler); onActivate then shows the owner instead of
		/// bringing both windows forward.
		/// </summary>
		bool modalDialog;
		/// <summary>
		/// Re-entrancy guard for onActivate, because bringToFront can raise another activate while
		/// the first is still running.
		/// </summary>
		bool insideActivate;
		/// <summary>
		/// When true, Cancel notifies the observer with dialog result 0 and leaves the dialog open.
		/// </summary>
		bool keepOpenOnCancel;
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.ms.wfc.core.Container components;
		FlatButton okButton;
		FlatButton cancelButton;
		FlatButton applyButton;
		ImageButton helpButton;
		FlatLabel okDisableLabel;
		com.ms.wfc.ui.Panel pageSocket;
		bool topMostDialog;

		public StandardDialog(com.ms.wfc.ui.Form owner, StandardPage page) : this(owner, page, 3) {
		}

		/// <summary>
		/// Uses the page as observer when it implements IDialogObserver; otherwise
		/// DefaultDialogObserver enables and accepts everything.
		/// </summary>
		public StandardDialog(com.ms.wfc.ui.Form owner, StandardPage page, int buttons) : this(owner, page, (!(page is IDialogObserver)) ? new StandardDialog.DefaultDialogObserver() : (IDialogObserver)page, buttons) {
		}

		public StandardDialog(com.ms.wfc.ui.Form owner, StandardPage page, IDialogObserver observer) : this(owner, page, observer, 3) {
		}

		public StandardDialog(com.ms.wfc.ui.Form owner, StandardPage page, IExtendedDialogObserver observerIn, int buttons) : this(owner, page, (IDialogObserver)observerIn, buttons) {
		}

		/// <summary>
		/// The order matters: placement settings come from the page before initForm,
		/// page.applyFormSettings runs after initForm so the page can override its defaults,
		/// setButtons must set this.buttons before customizePage lays out with it, and the owner
		/// must be set before registerDialog looks it up.
		/// </summary>
		public StandardDialog(com.ms.wfc.ui.Form owner, StandardPage page, IDialogObserver observer, int buttons) {
			titleIcon = null;
			// Placeholder only; setButtons below stores the real flags.
			this.buttons = 3;
			handleReturn = true;
			modalDialog = false;
			insideActivate = false;
			keepOpenOnCancel = false;
			components = new com.ms.wfc.core.Container();
			okButton = new FlatButton();
			cancelButton = new FlatButton();
			applyButton = new FlatButton();
			helpButton = new ImageButton();
			okDisableLabel = new FlatLabel();
			pageSocket = new com.ms.wfc.ui.Panel();
			topMostDialog = false;
			this.observer = observer;
			this.page = page;
			setIgnorePlacement(page.getIgnorePlacement());
			setCustomLocation(page.getCustomLocation());
			initForm();
			page.applyFormSettings(this);
			setButtons(buttons);
			customizePage(false);
			if (owner != null) {
				setOwner(owner);
			}
			com.ms.wfc.ui.Point point = com.ms.wfc.app.SystemInformation.get3DBorderSize();
			page.setVisible(true);
			// Offsets the page by the 3D border size inside pageSocket; onPageResize adds the same
			// border twice to each dimension.
			page.setLocation(point.x, point.y);
			pageSocket.add(page);
			pageSocket.setVisible(true);
			// OK starts disabled in initForm, so the observer has to be asked once the page is in
			// place.
			checkOk();
			checkApply();
			setBackColor(DIALOG_BACKGROUND);
			setText(page.getText());
			registerDialog();
		}

		public virtual void checkOk() {
			bool isEnabled = observer.canEnableOk(this);
			okButton.setEnabled(isEnabled);
		}

		public virtual void checkApply() {
			if (observer is IExtendedDialogObserver) {
				bool isEnabled = ((IExtendedDialogObserver)observer).canEnableApply(this);
				applyButton.setEnabled(isEnabled);
			}
		}

		public virtual void checkCancel() {
			// Cancel stays enabled unless an IExtendedDialogObserver refuses it; a null or plain
			// observer counts as allowing it.
			bool isEnabled = observer == null || !(observer is IExtendedDialogObserver) || ((IExtendedDialogObserver)observer).canEnableCancel(this);
			cancelButton.setEnabled(isEnabled);
		}

		public override void dispose() {
			unregisterDialog();
			if (getHandleCreated() && titleIcon != null) {
				// Sends with 0 the same message createHandle sent with the icon handle, before the
				// icon is disposed.
				com.ms.win32.User32.SendMessage(getHandle(), 128, 0, 0);
				titleIcon.dispose();
				titleIcon = null;
			}
			base.dispose();
			components.dispose();
			helpButton.setImageList(null);
			// Moves focus back to the owner, since this dialog no longer takes it.
			if (getOwner() != null) {
				getOwner().focus();
			}
		}

		public virtual void enableHelp(bool isEnabled) {
			helpButton.setEnabled(isEnabled);
		}

		public override bool goOffline(bool allowCancel) {
			return page.goOffline(allowCancel);
		}

		public override void goOnline() {
			page.goOnline();
		}

		public virtual bool isHelpEnabled() {
			return com.renvonix.utils.ApplicationContext.isHelpAvailable();
		}

		public virtual void resetAcceptButton() {
			setAcceptButton(okButton);
		}

		public virtual void setCancelButtonText(System.String text) {
			StandardDialog self = this;
			cancelButton.setText(text);
			self.customizePage(true);
		}

		public virtual void setOKButtonText(System.String text) {
			StandardDialog self = this;
			okButton.setText(text);
			self.customizePage(true);
		}

		public virtual void setOKButtonVisibility(bool value) {
			okButton.setVisible(value);
			okButton.setTabStop(value);
		}

		public virtual void adjustOKDisableLabelLocation() {
			StandardDialog self = this;
			self.customizePage(true);
		}

		public virtual void setOKDisableLabelText(System.String text) {
			StandardDialog self = this;
			okDisableLabel.setText(text);
			self.customizePage(true);
		}

		public virtual void setOKDisableLabelVisibility(bool visibility) {
			okDisableLabel.setVisible(visibility);
		}

		/// <summary>
		/// Calls the base only when the current text is non-null and differs from the new title.
		/// </summary>
		public override void setText(System.String title) {
			System.String t = getText();
			if (t != null && (!com.ms.vjsharp.lang.StringImpl.equals(t, title))) {
				base.setText(title);
			}
		}

		/// <summary>
		/// Marks the dialog modal so onActivate shows the owner, runs it, calls the handler method
		/// that matches the result (1 OK, 2 Cancel, 3 Abort, 4 Retry, 5 Ignore, 6 Yes, 7 No) and
		/// disposes the dialog, so it can't be shown again afterwards.
		/// </summary>
		public virtual int showDialog(com.ms.wfc.ui.Form owner, DialogResultHandler handler) {
			modalDialog = true;
			int retVal = showDialog(owner);
			if (handler != null) {
				switch (retVal) {
				case 1:
					handler.onOk();
					break;
				case 6:
					handler.onYes();
					break;
				case 7:
					handler.onNo();
					break;
				case 2:
					handler.onCancel();
					break;
				case 4:
					handler.onRetry();
					break;
				case 3:
					handler.onAbort();
					break;
				case 5:
					handler.onIgnore();
					break;
				}
			}
			dispose();
			return retVal;
		}

		[com.ms.vjsharp.cor.JavaFlags(17)]
		public void showThreadedModelessDialog() {
			com.ms.wfc.ui.Form frm = getOwner();
			// Lets the EngineeringBrowser owner arrange its open dialogs before this one is shown
			// without blocking.
			if (frm != null && frm is com.renvonix.engineering.app.EngineeringBrowser) {
				((com.renvonix.engineering.app.EngineeringBrowser)frm).rearrageDialogs(this);
			}
			show();
		}

		public virtual void registerDialog() {
			com.ms.wfc.ui.Form frm = getOwner();
			// Only an EngineeringBrowser owner keeps a list of open dialogs; any other owner, or
			// none, skips registration.
			if (frm != null && frm is com.renvonix.engineering.app.EngineeringBrowser) {
				((com.renvonix.engineering.app.EngineeringBrowser)frm).registerOpenDialog(this);
			}
		}

		public virtual void unregisterDialog() {
			com.ms.wfc.ui.Form frm = getOwner();
			if (frm != null && frm is com.renvonix.engineering.app.EngineeringBrowser) {
				((com.renvonix.engineering.app.EngineeringBrowser)frm).unRegisterOpenDialog(this);
			}
		}

		public virtual void onClosing(System.Object @object, com.ms.wfc.core.CancelEvent @event) {
			// dispose also calls unregisterDialog, so this can run twice for one dialog.
			unregisterDialog();
		}

		public virtual void setHandleReturn(bool handleReturn) {
			this.handleReturn = handleReturn;
		}

		public virtual bool getHandleReturn() {
			return handleReturn;
		}

		public virtual void rehook() {
		}

		public virtual void unhook() {
		}

		public virtual void setTopMostDialog(bool topmost) {
			topMostDialog = topmost;
		}

		public virtual bool isTopMostDialog() {
			return topMostDialog;
		}

		public virtual void doNotCloseOnCancel(bool value) {
			keepOpenOnCancel = value;
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void createHandle() {
			base.createHandle();
			if (titleIcon == null) {
				// Created once and kept across handle re-creation; dispose releases it.
				titleIcon = new com.ms.wfc.ui.Icon((com.ms.wfc.ui.Icon)com.renvonix.executive.locale.LImage.getLocalizedImage("RENVONIX_ICON_SMALL"), com.ms.wfc.app.SystemInformation.getSmallIconSize().x, com.ms.wfc.app.SystemInformation.getSmallIconSize().y);
			}
			com.ms.win32.User32.SendMessage(getHandle(), 128, 0, titleIcon.getHandle());
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void defWndProc(com.ms.wfc.app.Message msg) {
			// For any message whose wParam is 1, the first control in pageSocket (the page) takes
			// focus before default handling.
			if (msg.wParam == 1) {
				if (pageSocket.getControlCount() > 0) {
					pageSocket.getControl(0).focus();
				}
			}
			base.defWndProc(msg);
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override com.ms.wfc.ui.CreateParams getCreateParams() {
			com.ms.wfc.ui.CreateParams cp = base.getCreateParams();
			cp.classStyle = cp.classStyle | 2112;
			return cp;
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override com.ms.wfc.ui.Point getMinTrackSize() {
			com.ms.wfc.ui.Point result_in_getMinTrackSize;
			// The page's minimum size wins when it gives one; otherwise the base form's limit
			// applies.
			if (page.getMinTrackSize() != null) {
				result_in_getMinTrackSize = page.getMinTrackSize();
			} else {
				result_in_getMinTrackSize = base.getMinTrackSize();
			}
			return result_in_getMinTrackSize;
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void onActivate(System.Object source, com.ms.wfc.core.Event e) {
			com.ms.wfc.ui.Form owner = getOwner();
			if (owner != null) {
				// Modal: the owner is only shown. Modeless: when some other form is active, owner
				// and dialog are brought forward with owner first, so the dialog ends up on top.
				if (modalDialog) {
					owner.show();
				} else {
					if (com.ms.wfc.app.Application.getActiveForm() != this) {
						// A second activate raised while the guard is set is logged and dropped,
						// which stops the two bringToFront calls from recursing.
						if (insideActivate) {
							com.renvonix.utils.ApplicationContext.log("Attempt to reactivate the same form twice");
							return;
						}
						insideActivate = true;
						owner.bringToFront();
						bringToFront();
						insideActivate = false;
					}
				}
			}
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void onCreateHandle(com.ms.wfc.core.Event @event) {
			StandardDialog self = this;
			// Sizes the dialog around the page before choosing how later page resizes are
			// followed.
			onPageResize(this, null);
			// With border style 4 or 6 the page is anchored to follow the dialog; otherwise the
			// dialog resizes itself whenever the page does.
			if (getBorderStyle() == 4 || getBorderStyle() == 6) {
				page.setAnchor(15);
			} else {
				onResizeEventHandler = new com.ms.wfc.core.EventHandler(this, "onPageResize");
				page.addOnResize(onResizeEventHandler);
			}
			if (getAutoScale()) {
				// The Graphics is used only to read device values in setScalingFactor and is
				// disposed right away.
				com.ms.wfc.ui.Graphics graphics = createGraphics();
				self.setScalingFactor(graphics);
				graphics.dispose();
			}
			base.onCreateHandle(@event);
			bringToFront();
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void onDestroyHandle(com.ms.wfc.core.Event @event) {
			// Detaches the resize handler that onCreateHandle added, so a destroyed handle no
			// longer receives page resizes.
			page.removeOnResize(onResizeEventHandler);
			base.onDestroyHandle(@event);
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void onKeyPress(com.ms.wfc.ui.KeyPressEvent @event) {
			if (!@event.handled) {
				switch (@event.keyChar) {
				// With handleReturn false, Enter is left unhandled and goes to the base form.
				case '\r':
					if (getHandleReturn()) {
						getAcceptButton().performClick();
						@event.handled = true;
					}
					break;
				case '\u001B':
					// After setButtons with OK but no cancel, there is no cancel button, yet Esc
					// is still marked handled.
					if (getCancelButton() != null) {
						getCancelButton().performClick();
					}
					@event.handled = true;
					break;
				default:
					break;
				}
			}
			if (!@event.handled) {
				base.onKeyPress(@event);
			}
		}

		/// <summary>
		/// Builds &lt;helpDir&gt;\dialogs\&lt;helpID&gt;.htm plus #&lt;suffix&gt; when the page
		/// gives one, e.g. dir H, id abc, suffix s gives H\dialogs\abc.htm#s; with no help
		/// directory it returns null.
		/// </summary>
		System.String getHelpURL() {
			System.String helpURLIn = com.renvonix.utils.ApplicationContext.getHelpDirectoryPath();
			if (helpURLIn != null) {
				helpURLIn = new java.lang.StringBuffer().append(helpURLIn).append("\\dialogs\\").append(page.getHelpID()).append(".htm").ToString();
				System.String suffix = page.getHelpIDSuffix();
				if (suffix != null) {
					helpURLIn = new java.lang.StringBuffer().append(helpURLIn).append("#").append(suffix).ToString();
				}
			}
			return helpURLIn;
		}

		void loadHelpUrl(bool startUpIfNotRunning) {
			StandardDialog self = this;
			System.String @string = self.getHelpURL();
			com.ms.wfc.app.RegistryKey key = null;
			try {
				// A registry failure is logged and the rest of the method goes on with a null key,
				// skipping the mapping message.
				key = com.renvonix.utils.ApplicationContext.getRenvonixRegistryKeyFromLocalMachine(true);
			} catch (System.Exception e) {
				java.lang.Throwable throwable;
				throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				com.renvonix.utils.ApplicationContext.logException(throwable);
			}
			com.ms.wfc.app.RegistryKey hkey = key != null ? key.getSubKey("Help") : null;
			if (hkey != null) {
				System.Object value = hkey.getValue("HELP_LOCATION_IDENTIFIER");
				if (value != null) {
					// Parsed with java.lang.Boolean, so only the text "true" in any letter case
					// turns the mapping message on.
					bool printHelpLocationInfo = new java.lang.Boolean(value.ToString()).booleanValue();
					if (printHelpLocationInfo) {
						System.String helpIdIn = page.getHelpID();
						System.String suffix = page.getHelpIDSuffix();
						if (suffix != null) {
							helpIdIn = new java.lang.StringBuffer().append(helpIdIn).append("#").append(suffix).ToString();
						}
						if (startUpIfNotRunning) {
							FlatMessageBox.show(new java.lang.StringBuffer().append("Help ID and Help File Mappings \n\n\n Dialog Title : ").append(page.getText()).append(" \n\n Help ID used: ").append(page.getHelpID()).append(" \n\n Help File name : ").append(helpIdIn).append(".htm ").ToString(), "Help File");
						}
					}
				}
				// Both keys are closed here whether or not the value was present.
				hkey.close();
			}
			if (key != null) {
				key.close();
			}
			// The help browser opens only when a URL was built, the CommandCenter exists and the
			// help button is visible.
			if (@string != null && com.renvonix.app.CommandCenter.getSingleton() != null && helpButton.getVisible()) {
				com.renvonix.app.CommandCenter.getSingleton().activateHelpBrowser(null, @string, startUpIfNotRunning);
			}
		}

		void onClickForOk(System.Object source, com.ms.wfc.core.Event @event) {
			com.ms.wfc.ui.Control control = page.getActiveControl();
			// Walks down nested forms through their active controls until a MeasurementEdit or a
			// non-form control is reached.
			for (; control is com.ms.wfc.ui.Form && !(control is com.renvonix.engineering.ui.MeasurementEdit); control = ((com.ms.wfc.ui.Form)control).getActiveControl()) {
			}
			if (control is com.renvonix.engineering.ui.MeasurementEdit) {
				control.sendMessage(WM_COMMIT_VALUE, 0, 0);
			}
			// The observer is asked again here, not just when the button was enabled, since the
			// commit above can change the page's state.
			if (observer.canEnableOk(this)) {
				bool retVal = observer.processOk(this);
				if (retVal) {
					setDialogResult(1);
					// Only a modeless dialog is closed here, and not when the APPLY bit is set,
					// e.g. APPLYCLOSE 12 keeps the dialog open.
					if (!getModal() && (buttons & 4) != 4) {
						close();
					}
				}
			}
		}

		void onClickForApply(System.Object source, com.ms.wfc.core.Event @event) {
			if (observer is IExtendedDialogObserver) {
				((IExtendedDialogObserver)observer).processApply(this);
			}
		}

		void onClickForCancel(System.Object source, com.ms.wfc.core.Event @event) {
			if (keepOpenOnCancel) {
				setDialogResult(0);
				observer.processCancel(this);
			} else {
				// Uses the cancel button's dialog result, 2 from initForm, which showDialog maps
				// to handler.onCancel.
				setDialogResult(cancelButton.getDialogResult());
				observer.processCancel(this);
				close();
			}
		}

		void onClickForHelp(System.Object source, com.ms.wfc.core.Event e) {
			StandardDialog self = this;
			self.loadHelpUrl(true);
		}

		void onPageResize(System.Object sender, com.ms.wfc.core.Event @event) {
			helpButton.setEnabled(isHelpEnabled());
			com.ms.wfc.ui.Point borderSize = com.ms.wfc.app.SystemInformation.get3DBorderSize();
			// Keeps the dialog's margin around the socket: page 400 wide, dialog 319, socket 300,
			// border 2 gives 400 + 19 + 4 = 423.
			int width = page.getWidth() + (getWidth() - pageSocket.getWidth()) + borderSize.x * 2;
			// Same as the width, less the page's own height adjustment.
			int height = page.getHeight() + (getHeight() - pageSocket.getHeight()) + borderSize.y * 2 - page.getHeightAdjustment();
			setSize(width, height);
			pageSocket.setSize(page.getWidth() + borderSize.x * 2, page.getHeight() + borderSize.y * 2);
		}

		void setButtons(int buttons) {
			// Help is hidden when the application has none and also for NONE (0), so NONE becomes
			// 64 and shows no buttons at all.
			if (!com.renvonix.utils.ApplicationContext.isHelpAvailable() || buttons == 0) {
				buttons |= 64;
			}
			this.buttons = buttons;
			bool showOk = (buttons & 21) != 0;
			bool showCancel = (buttons & 42) != 0;
			bool showHelp = (buttons & 64) != 64;
			// OK alone drops the cancel button so Esc closes nothing; Cancel alone becomes the
			// accept button so Enter triggers it.
			if (showOk && !showCancel) {
				setCancelButton((com.ms.wfc.ui.IButtonControl)null);
			} else {
				if (!showOk) {
					if (showCancel) {
						setAcceptButton(cancelButton);
					}
				}
			}
			okButton.setVisible(showOk);
			okButton.setTabStop(showOk);
			cancelButton.setVisible(showCancel);
			cancelButton.setTabStop(showCancel);
			helpButton.setVisible(showHelp);
			helpButton.setTabStop(showHelp);
			// The masked value picks the caption, e.g. YESNO 48 gives 16, the YES text; several
			// bits such as OKCANCELAPPLY 71 give 5 and fall to the default caption.
			switch ((buttons & 21)) {
			case 4:
				okButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_StandardDialog_1444"));
				// When it acts as Apply, OK carries dialog result 0, matching the apply button,
				// and onClickForOk doesn't close for the APPLY bit.
				okButton.setDialogResult(0);
				break;
			case 16:
				okButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("YES"));
				break;
			case 1:
			default:
				okButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_Common_0"));
				break;
			}
			switch ((buttons & 42)) {
			case 8:
				cancelButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_StandardDialog_1445"));
				break;
			case 32:
				cancelButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("NO"));
				break;
			case 2:
			default:
				cancelButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_Common_1"));
				break;
			}
			// Exact match only: OKCANCELAPPLY gets fixed positions and a visible, initially
			// disabled apply button, and help is hidden even though the flag already hides it.
			if (buttons == 71) {
				okDisableLabel.setLocation(8, 312);
				okButton.setLocation(new com.ms.wfc.ui.Point(68, 312));
				cancelButton.setLocation(new com.ms.wfc.ui.Point(148, 312));
				applyButton.setLocation(new com.ms.wfc.ui.Point(228, 312));
				applyButton.setVisible(true);
				applyButton.setEnabled(false);
				applyButton.setDialogResult(0);
				helpButton.setVisible(false);
				helpButton.setTabStop(false);
			}
			if (showHelp) {
				helpButton.setImageList(com.renvonix.executive.locale.LImageList.getLocalizedImageList("HELP_ICONS"));
				helpButton.setImageIndex(com.renvonix.executive.locale.LInteger.getLocalizedInteger("HELP_BUTTON_ICON"));
			}
		}

		/// <summary>
		/// Widens OK, Cancel and the disable label to their measured text plus 10, at least 75 (155
		/// for the label) wide and 23 high, then places them. With customButtonText false they
		/// start from fixed slots (OK 120, Cancel 200, help 280 when help shows; OK 148, Cancel 228
		/// when not); with it true they start from their current positions.
		/// </summary>
		void customizePage(bool customButtonText) {
			com.ms.wfc.ui.Point okButtonSize = GraphicsHelper.getTextSize(this, okButton.getText());
			com.ms.wfc.ui.Point cancelButtonSize = GraphicsHelper.getTextSize(this, cancelButton.getText());
			com.ms.wfc.ui.Point okTextSize = GraphicsHelper.getTextSize(this, okDisableLabel.getText());
			okButton.setSize(java.lang.Math.max(okButtonSize.x + 10, 75), java.lang.Math.max(okButtonSize.y, 23));
			cancelButton.setSize(java.lang.Math.max(cancelButtonSize.x + 10, 75), java.lang.Math.max(cancelButtonSize.y, 23));
			okDisableLabel.setSize(java.lang.Math.max(okTextSize.x + 10, 155), java.lang.Math.max(okTextSize.y, 23));
			com.ms.wfc.ui.Point threeButtonsLocOK = new com.ms.wfc.ui.Point(120, 312);
			com.ms.wfc.ui.Point twoButtonsLocOK = new com.ms.wfc.ui.Point(200, 312);
			com.ms.wfc.ui.Point threeButtonsLocHelp = new com.ms.wfc.ui.Point(280, 312);
			com.ms.wfc.ui.Point twoButtonsLocCancel = new com.ms.wfc.ui.Point(148, 312);
			com.ms.wfc.ui.Point twoButtonsLocHelp = new com.ms.wfc.ui.Point(228, 312);
			bool showOk = (buttons & 21) != 0;
			bool showCancel = (buttons & 42) != 0;
			bool showHelp = (buttons & 64) != 64;
			if (showOk) {
				if (showCancel) {
					com.ms.wfc.ui.Point okLoc = (!customButtonText) ? ((!showHelp) ? twoButtonsLocCancel : threeButtonsLocOK) : okButton.getLocation();
					// Shifts OK left by however much the two buttons exceed 150 in total, e.g. OK
					// 100 and Cancel 75 move OK from 120 to 95.
					okButton.setLocation(okLoc.x + (150 - okButton.getWidth() - cancelButton.getWidth()), okLoc.y);
					// Only widens the dialog, never narrows it, so the buttons plus help and a 30
					// margin fit.
					setWidth(java.lang.Math.max(getWidth(), okButton.getWidth() + cancelButton.getWidth() + helpButton.getWidth() + 30));
				} else {
					com.ms.wfc.ui.Point okLoc = (!customButtonText) ? ((!showHelp) ? twoButtonsLocHelp : twoButtonsLocOK) : okButton.getLocation();
					okButton.setLocation(okLoc.x + (75 - okButton.getWidth()), okLoc.y);
					setWidth(java.lang.Math.max(getWidth(),okButton.getWidth() + helpButton.getWidth() + 30));
				}
			}
			com.ms.wfc.ui.Point cancelLoc = (!customButtonText) ? ((!showHelp) ? twoButtonsLocHelp : twoButtonsLocOK) : cancelButton.getLocation();
			// Right-aligns Cancel within its 75-wide slot, so a 95-wide Cancel at slot 200 starts
			// at 180.
			cancelButton.setLocation(cancelLoc.x + (75 - cancelButton.getWidth()), cancelLoc.y);
			// Puts the disable label just left of OK, lowered by a quarter of OK's height.
			okDisableLabel.setLocation(okButton.getLocation().x - okDisableLabel.getWidth(), okButton.getLocation().y + okButton.getHeight() / 4);
			helpButton.setLocation(threeButtonsLocHelp);
			// Repeats the layout from setButtons for OKCANCELAPPLY, since the placement above
			// would otherwise overwrite it.
			if (buttons == 71) {
				okDisableLabel.setLocation(new com.ms.wfc.ui.Point(8, 312));
				okButton.setLocation(new com.ms.wfc.ui.Point(68, 312));
				cancelButton.setLocation(new com.ms.wfc.ui.Point(148, 312));
				applyButton.setLocation(new com.ms.wfc.ui.Point(228, 312));
				applyButton.setVisible(true);
				applyButton.setEnabled(false);
				applyButton.setDialogResult(0);
				helpButton.setVisible(false);
				helpButton.setTabStop(false);
			}
		}

		void setScalingFactor(com.ms.wfc.ui.Graphics graphics) {
			// Scales the font by DPI_NORMAL_FONT over the device value, e.g. a device value of 120
			// gives 0.8, so an average width of 7 becomes 5.6 and rounds via +0.5 to 6.
			float xIn = DPI_NORMAL_FONT / com.ms.win32.Gdi32.GetDeviceCaps(graphics.getHandle(), 88);
			float yIn = DPI_NORMAL_FONT / com.ms.win32.Gdi32.GetDeviceCaps(graphics.getHandle(), 90);
			int width = com.ms.vjsharp.util.Utilities.doubleToInt(xIn * getFont().getFontMetrics().averageWidth + 0.5);
			int height = com.ms.vjsharp.util.Utilities.doubleToInt(yIn * getFont().getFontMetrics().height + 0.5);
			setAutoScaleBaseSize(new com.ms.wfc.ui.Point(width, height));
		}

		void initForm() {
			setText("StandardDialog");
			setAcceptButton((com.ms.wfc.ui.IButtonControl)okButton);
			setBorderStyle(3);
			setCancelButton((com.ms.wfc.ui.IButtonControl)cancelButton);
			setAutoScale(true);
			setClientSize(new com.ms.wfc.ui.Point(313, 342));
			setMaximizeBox(false);
			setMinimizeBox(false);
			setShowInTaskbar(false);
			// Key preview lets onKeyPress see Enter and Esc before the focused control in the page
			// does.
			setKeyPreview(true);
			addOnActivate(new com.ms.wfc.core.EventHandler(this, "onActivate"));
			addOnClosing(new com.ms.wfc.core.CancelEventHandler(this, "onClosing"));
			okButton.setAnchor(10);
			// Stays disabled until checkOk asks the observer.
			okButton.setEnabled(false);
			okButton.setSize(new com.ms.wfc.ui.Point(75, 23));
			okButton.setTabIndex(1);
			okButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onClickForOk"));
			cancelButton.setAnchor(10);
			cancelButton.setSize(new com.ms.wfc.ui.Point(75, 23));
			cancelButton.setTabIndex(2);
			cancelButton.setDialogResult(2);
			cancelButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onClickForCancel"));
			applyButton.setAnchor(10);
			applyButton.setEnabled(false);
			applyButton.setLocation(new com.ms.wfc.ui.Point(68, 312));
			applyButton.setSize(new com.ms.wfc.ui.Point(75, 23));
			applyButton.setTabIndex(3);
			applyButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_StandardDialog_1444"));
			applyButton.setVisible(false);
			applyButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onClickForApply"));
			helpButton.setAnchor(10);
			helpButton.setEnabled(false);
			helpButton.setSize(new com.ms.wfc.ui.Point(23, 23));
			helpButton.setTabIndex(3);
			helpButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onClickForHelp"));
			okDisableLabel.setControlID("okDisableLabel");
			okDisableLabel.setText("");
			okDisableLabel.setSize(new com.ms.wfc.ui.Point(200, 23));
			okDisableLabel.setTabStop(false);
			okDisableLabel.setVisible(false);
			pageSocket.setFont(com.ms.wfc.ui.Font.DEFAULT_GUI);
			pageSocket.setLocation(new com.ms.wfc.ui.Point(6, 6));
			pageSocket.setSize(new com.ms.wfc.ui.Point(300, 300));
			pageSocket.setTabIndex(0);
			pageSocket.setText("");
			pageSocket.setAnchor(15);
			setNewControls(new com.ms.wfc.ui.Control[] {
				pageSocket, 
				cancelButton, 
				okButton, 
				applyButton, 
				helpButton, 
				okDisableLabel
			});
		}


		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/ui/IDialogObserver;")]
		public class DefaultDialogObserver : IDialogObserver {
			public virtual bool canEnableOk(StandardDialog dialog) {
				return true;
			}

			public virtual bool processOk(StandardDialog dialog) {
				return true;
			}

			public virtual void processCancel(StandardDialog dialog) {
			}

			public virtual bool canEnableApply(StandardDialog dialog) {
				return true;
			}

			public virtual bool processApply(StandardDialog dialog) {
				return true;
			}

			public DefaultDialogObserver() {
			}

			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			new public virtual System.Object MemberwiseClone() {
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString() {
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
	}
}
