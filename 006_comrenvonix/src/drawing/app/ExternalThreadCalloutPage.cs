/*
 * Shows a modal OK/Cancel page for an external thread callout annotation, with a read-only
 * rich-text view of the callout string and a leader box, both backed by the mediator that the
 * owner's context supplies. The static show builds the page and its dialog, then commits or
 * cancels the mediator according to the dialog result. A nested helper reacts to mediator updates:
 * it repopulates the leader box, or it cancels the dialog once the mediator is no longer active.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.renvonix.ui;
using com.renvonix.utils;
using com.renvonix.client;
using com.renvonix.drawing.client;
using com.renvonix.engineering.client;
using com.renvonix.engineering.app;
using com.renvonix.executive.locale;

namespace com.renvonix.drawing.app
{
	public class ExternalThreadCalloutPage : StandardPage
	{
		private ExternalThreadCalloutMediator mediator;
		private DrawingBrowser owner;
		private PageHelper helper;
		private StandardDialog dialog;
		
		public com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
		private FlatLabel calloutLabel = new FlatLabel();
		private FlatRichEdit calloutRichEdit = new FlatRichEdit();
		private LeaderBox leaderBox = new LeaderBox();	
		
		public ExternalThreadCalloutPage(DrawingBrowser owner)
		{
			this.setLocalizationMode(2);
			this.owner = owner;	
			initForm();
			initMediator();		
			setHelpID("EXTERNAL_THREAD_CALLOUT");
			this.setLayout(0);		
		}
		
		public static void show(DrawingBrowser owner)
		{
			// Any result other than OK, including closing the window, cancels the mediator; the
			// dialog is disposed on both paths.
			ExternalThreadCalloutPage page = new ExternalThreadCalloutPage(owner);    		
			StandardDialog dialog = new StandardDialog(owner, page, StandardDialog.OKCANCEL);    		
			page.dialog = dialog;
			if(dialog.showDialog() == com.ms.wfc.ui.DialogResult.OK)
				page.doApplyAction();
			else
				page.doCancelAction();
			
			dialog.dispose();
		}
		
		public override void dispose() {
			base.dispose();
			components.dispose();
		}
		
		public override void childGotFocus(com.ms.wfc.ui.Control child) {
			base.childGotFocus(child);
		}
		
		public override void onCreateHandle(com.ms.wfc.core.Event e) {
			// Runs after the constructor, once the window handle exists. The leader box is
			// populated again here, then the callout text is loaded and the OK state is rechecked.
			base.onCreateHandle(e);
			leaderBox.populateBox(mediator);
			initResources();
			helper.checkDialogOk();
		}
		
		private void doApplyAction() {
			// The helper is removed from the mediator's observers before commit, so changes made
			// during commit do not call back into this page.
			mediator.deleteObserver(helper);
			mediator.commit();
		}
		
		private void doCancelAction() {
			mediator.deleteObserver(helper);
			mediator.cancel();
		}
		
		private void initMediator() {
			mediator = owner.getContext().getExternalThreadCalloutMediator();
			// Rounds the annotation's font size up to whole points, so 9.5 becomes 10, before the
			// leader box and helper are attached.
			mediator.setTextSize(Math.Ceiling(mediator.getAnnotation().getFont().getSizeInPoints()));
			leaderBox.setMediator(mediator);
			helper = new PageHelperImpl(this, this, mediator);
			populateDialog();
			mediator.noteChanges();
		}
		
		private void initResources() {
			// The cast throws InvalidCastException if the mediator's annotation is not an
			// ExternalThreadCallout.
			String calloutString = ((ExternalThreadCallout)mediator.getAnnotation()).getThreadCalloutString();
			calloutRichEdit.setRTF(calloutString);
			calloutRichEdit.setReadOnly(true);
			if (owner.allowTextColor())
				calloutRichEdit.setBackColor(com.ms.wfc.ui.Color.LIGHTGRAY);
		}
		
		private void populateDialog() {
			leaderBox.populateBox(mediator);
		}
		
		private void initForm() {
			this.setText(LString.getLocalizedString("EXTERNAL_THREAD_CALLOUT"));
			this.setClientSize(new com.ms.wfc.ui.Point(182, 212));		
			
			calloutLabel.setControlID("calloutLabel");
			calloutLabel.setLocation(new com.ms.wfc.ui.Point(8, 8));
			calloutLabel.setSize(new com.ms.wfc.ui.Point(100, 16));
			calloutLabel.setTabIndex(0);
			calloutLabel.setTabStop(false);
			calloutLabel.setText(LString.getLocalizedString("CALLOUT_NOTE_LABEL"));			
			
			calloutRichEdit.setControlID("calloutRichEdit");
			calloutRichEdit.setLocation(new com.ms.wfc.ui.Point(8, 28));
			calloutRichEdit.setSize(new com.ms.wfc.ui.Point(169, 52));
			calloutRichEdit.setTabIndex(1);
			calloutRichEdit.setTabStop(false);
			
			leaderBox.setLocation(new com.ms.wfc.ui.Point(8, 85));
			leaderBox.setSize(new com.ms.wfc.ui.Point(164, 122));
			leaderBox.setTabIndex(2);
			leaderBox.setTabStop(true);
			leaderBox.setText(LString.getLocalizedString("DLG_AnnotationFinishPage_864"));
			
			this.setNewControls(new com.ms.wfc.ui.Control[] {calloutLabel, calloutRichEdit, leaderBox});
		}
			
		public class PageHelperImpl : PageHelper
		{
			private ExternalThreadCalloutPage page;
			
			public PageHelperImpl(ExternalThreadCalloutPage page, com.ms.wfc.ui.UserControl dummy0, Mediator dummy1)
				: base(dummy0, dummy1)
			{
				this.page = page;
			}
			
			/// <summary>
			/// If the mediator is inactive, the dialog is cancelled instead of refreshed. Otherwise
			/// it uses the page's helper field, which refers to this instance once initMediator has
			/// run.
			/// </summary>
			public override void updatePageHelper(Object argument) {
				if (!page.mediator.isActive()) {
					processCancel(getDialog());
					return;
				}
				page.populateDialog();
				page.helper.checkDialogOk();
			}
		}
	}
}
