namespace com.renvonix.ui
{
	using System;
	using com.renvonix.executive.locale;
	using com.renvonix.utils;
	using com.ms.wfc.app;
	using com.ms.wfc.core;
	using com.ms.wfc.data;
	using com.ms.wfc.ui;
	using com.ms.win32;
	
	
	/// <summary>
	/// PreviewModePage is a dialog page that allows users to configure
	/// the "Insert Mode" of the SmartModeller.
	/// </summary>
	
	public class PreviewModePage : com.renvonix.ui.StandardPage, com.renvonix.ui.IDialogObserver
	{
		/// <summary>
		/// Builds the page, wraps it in a StandardDialog and shows it at once, so constructing a
		/// PreviewModePage is enough to display it.
		/// </summary>
		public PreviewModePage(IPreviewModeContext modeContext, StandardBrowser owner)
		{
			this.helpLabel = new com.renvonix.ui.FlatLabel();
			this.showPreviewCheckBox = new com.renvonix.ui.FlatCheckBox();
			this.failedString = LString.getLocalizedString("RENVONIX_FAILED_TO_INSERT");
			this.insertString = LString.getLocalizedString("RENVONIX_EACH_MOUSE_CLICK");
			this.showString = LString.getLocalizedString("RENVONIX_SHOW_PREVIEW");
			this.onCreateHandler = new com.ms.wfc.core.EventHandler(this, "onCreate");
			this.onDestroyHandler = new com.ms.wfc.core.EventHandler(this, "onDestroy");
			this.setLocalizationMode(1);
			this.owner = owner;
			this.modeContext = modeContext;
			// The mediator must exist before the form, because the dialog's destroy handler
			// commits through it and the checkbox handler writes to it.
			this.initMediator();
			this.initForm();
			this.dialog = new StandardDialog(owner, this, 72);
			// The dialog is sized from the help label's height at this point, plus 32 for the
			// dialog's own chrome. customizePage later resizes the page itself once its handle
			// exists.
			this.dialog.setClientSize(new com.ms.wfc.ui.Point(328, this.helpLabel.getSize().y + 32));
			this.dialog.addOnCreateHandle(this.onCreateHandler);
			this.dialog.addOnDestroyHandle(this.onDestroyHandler);
			// The cancel button is relabelled as the finish button, and processCancel ends insert
			// mode through modeContext.finish().
			this.dialog.setCancelButtonText(LString.getLocalizedString("RENVONIX_FINISH"));
			this.dialog.show();
		}
		
		/// <summary>
		/// IDialogObserver interface
		///  -- not an observer but a dialog delegate
		/// </summary>
		public virtual bool canEnableOk(StandardDialog dialog)
		{
			// OK is always allowed, because this page has no input that could be invalid.
			return true;
		}
		
		public virtual void  processCancel(StandardDialog dialog)
		{
			// Closing the dialog by its cancel (finish) button ends the insert mode.
			this.modeContext.finish();
		}
		
		public virtual bool processOk(StandardDialog dialog)
		{
			// Settings are applied as the checkbox changes and committed on destroy, so OK has
			// nothing left to do.
			return true;
		}
		/// <summary>
		/// StandardPage method
		/// </summary>
		public override void dispose()
		{
			// The page is owned by its dialog, so disposing the page disposes the whole dialog.
			this.dialog.dispose();
		}
		
		/// <param name="helpText">
		/// </param>
		public virtual void setHelpText(System.String helpText)
		{
			this.helpLabel.setText(helpText);
		}

		public virtual void onCreate(Object sender, com.ms.wfc.core.Event e)
		{
			// The handler is attached before the checkbox is set from the context. If setChecked
			// raises the changed event, the value is pushed back to the context and the mediator.
			this.showPreviewCheckBox.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onShowPreview"));
			this.showPreviewCheckBox.setChecked(this.modeContext.getShowPreview());
		}
		
		public override void onCreateHandle(com.ms.wfc.core.Event e)
		{
			base.onCreateHandle(e);
			// Layout needs the page's handle, so text measuring only happens after
			// base.onCreateHandle.
			this.customizePage();
		}
		
		public virtual void onDestroy(System.Object sender, com.ms.wfc.core.Event e)
		{
			// Option changes are committed to the engine only when the dialog is destroyed. The
			// mediator holds them until then.
			this.mediator.commit();
		}
		/// <summary>
		/// Prepares this dialog page for display within the StandardDialog.
		/// </summary>
		private void  customizePage()
		{
			// Widest text allowed. The checkbox text gets CHECK_ALLOWANCE (40) less to leave room
			// for the check box itself.
			int maxWidth = 310;
			com.ms.wfc.ui.Point insertSize = com.renvonix.ui.GraphicsHelper.getTextSize(this, this.insertString, maxWidth);
			com.ms.wfc.ui.Point failedSize = com.renvonix.ui.GraphicsHelper.getTextSize(this, this.failedString, maxWidth);

			// The checkbox caption is measured in the bold font, then the font is restored so
			// later text is measured in the normal font.
			this.setFont(com.renvonix.ui.StandardPage.BOLD_FONT);
			com.ms.wfc.ui.Point showSize = com.renvonix.ui.GraphicsHelper.getTextSize(this, this.showString, maxWidth - com.renvonix.ui.PreviewModePage.CHECK_ALLOWANCE);
			this.setFont(com.renvonix.ui.StandardPage.NORMAL_FONT);
			
			// resize the label and the page - maxWidth is whichever is the widest text.
			int maxHeight = System.Math.Max(insertSize.x, failedSize.x);
			// Both help strings share one slot, so the label is made tall enough for either, and
			// swapping insert for failed text needs no relayout.
			int maxItemHeight = System.Math.Max(insertSize.y, failedSize.y);
			// Width is the widest of the help texts and the checkbox caption plus its allowance.
			int maxMaxWidth = System.Math.Max(maxHeight, showSize.x + com.renvonix.ui.PreviewModePage.CHECK_ALLOWANCE);
			
			// Layout the page:
			// top is 1 border width from editor, 
			//	then maximum help text size + border width + spacing for checkbox
			//		+ maximum check / text size + 1 border width
			int totalHeight = com.renvonix.ui.PreviewModePage.BORDER + maxItemHeight + 
				com.renvonix.ui.PreviewModePage.SPACING + showSize.y + com.renvonix.ui.PreviewModePage.BORDER;

			// Example: a 26 px help text and a 13 px caption give 5 + 26 + 4 + 13 + 5 = 53 px of
			// height. The width is fixed at 320.
			this.setClientSize(new com.ms.wfc.ui.Point(com.renvonix.ui.PreviewModePage.CLIENT_WIDTH, totalHeight));
			// top is 1 border, left is 1 border, top is 1 border, maxMaxWidth is the maximum width
			this.helpLabel.setLocation(new com.ms.wfc.ui.Point(com.renvonix.ui.PreviewModePage.BORDER, com.renvonix.ui.PreviewModePage.BORDER));

			this.helpLabel.setSize(new com.ms.wfc.ui.Point(maxMaxWidth, maxItemHeight));
			// top is 1 border, left is 1 border, top is content of other stuff + check allowance wider than the text, show height
			// the spacing between help text and show text
			this.showPreviewCheckBox.setLocation(new com.ms.wfc.ui.Point(com.renvonix.ui.PreviewModePage.BORDER, com.renvonix.ui.PreviewModePage.BORDER + maxItemHeight + com.renvonix.ui.PreviewModePage.SPACING));
			this.showPreviewCheckBox.setSize(new com.ms.wfc.ui.Point(showSize.x + com.renvonix.ui.PreviewModePage.CHECK_ALLOWANCE, showSize.y));
		}
		/// <summary>
		/// Initialize text, sizes, and general settings for the page/form.
		/// </summary>
		private void  initForm()
		{
			this.setText(LString.getLocalizedString("RENVONIX_INSERTING"));
			
			this.setBorderStyle(com.ms.wfc.ui.FormBorderStyle.FIXED_DIALOG);
			this.setControlBox(false);
			this.setMaximizeBox(false);
			this.setMinimizeBox(false);
			this.setShowInTaskbar(false);
			
			this.helpLabel.setTabStop(false);
			this.helpLabel.setText(this.insertString);
			
			this.showPreviewCheckBox.setTabIndex(0);
			this.showPreviewCheckBox.setText(this.showString);
			this.setNewControls(new com.ms.wfc.ui.Control[] { this.showPreviewCheckBox, this.helpLabel });
		}
		/// <summary>
		/// Inititializes the mediator used to commit the option settings to the engine.
		/// </summary>
		private void  initMediator()
		{
			this.mediator = new com.renvonix.engineering.client.PreviewOptionsMediator();
			// The engine's stored preference seeds the context. If the context refuses it, the
			// failure text is shown.
			bool setOk = this.modeContext.setShowPreview(this.mediator.getShowPreview());
			if (!(setOk))
			{
				this.showError();
			}
		}

		private void  onShowPreview(System.Object source, com.ms.wfc.core.Event e)
		{
			bool previewStatus = this.showPreviewCheckBox.getChecked();
			bool setOk = this.modeContext.setShowPreview(previewStatus);
			// The mediator records the choice even when the context rejects it, so the choice is
			// still committed on destroy.
			this.mediator.setShowPreview(previewStatus);
			if (!(setOk))
			{
				this.showError();
			}
		}
		
		private void  showError()
		{
			this.setHelpText(this.failedString);
		}
		
		private const int CLIENT_WIDTH = 320;
		private const int BORDER = 5;
		private const int CHECK_ALLOWANCE = 40;
		private const int SPACING = 4;
		private readonly com.renvonix.ui.FlatLabel helpLabel;
		private readonly com.renvonix.ui.FlatCheckBox showPreviewCheckBox;
		private readonly System.String failedString;
		private readonly System.String insertString;
		private readonly System.String showString;
		private com.renvonix.ui.IPreviewModeContext modeContext;
		private com.renvonix.engineering.client.PreviewOptionsMediator mediator;
		private com.renvonix.ui.StandardDialog dialog;
		private com.renvonix.ui.StandardBrowser owner;

		private com.ms.wfc.core.EventHandler onCreateHandler;
		private com.ms.wfc.core.EventHandler onDestroyHandler;
	}
}
