/*
 * Dialog page for setting the redline pen width through a RedlineMediator. The constructor wires
 * in the mediator and builds the controls, and the page then serves as observer of the
 * StandardDialog that showPageModel opens. Width changes go to the mediator both while the value
 * is being edited and again on OK, each time raised to at least 1. processCancel does nothing, so
 * widths already applied during editing stay in effect.
 */
using System;

using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;
using com.renvonix.ui;

using com.renvonix.engineering.client;
using com.renvonix.engineering.app;
using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;

namespace com.renvonix.engineering.app
{
	public class RedlineWidthPage : StandardPage, IDialogObserver
	{
		private RedlineMediator mediator;
		private StandardBrowser owner;
		private StandardDialog dialog;

        #region codegen - changes here might get lost

        private com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();

		// NOTE: The following procedure is required by the WFC Component Designer
		// It can be modified using the WFC Component Designer.  
		// Do not modify it using the code editor.
		//
		//{{FORM_DECL
        private com.renvonix.engineering.ui.IntegerEdit redlineWidth = new com.renvonix.engineering.ui.IntegerEdit();
        private com.renvonix.ui.FlatLabel redlineWidthLabel = new com.renvonix.ui.FlatLabel();
		//}}

        #endregion

        public RedlineWidthPage(StandardBrowser owner, RedlineMediator mediator)
		{
			setLocalizationMode(2);
			
			// owner and mediator must be set before initForm, because initForm reads the current
			// pen width from mediator.getRedline().
			this.owner = owner;
			this.mediator = mediator;
			// The edit control receives its engineering context before initForm configures it and
			// fills in its value.
			redlineWidth.setContext(mediator.getEngineeringContext());
			initForm();
			
			setHelpID("REDLINE_WIDTH");
            setLayout(0);
		}

        #region IDialogObserver Members

		public virtual bool canEnableOk(StandardDialog dialog)
		{	
			return true;
		}
		
		public virtual void processCancel(StandardDialog dialog) 
		{
		}
		
		public virtual bool processOk(StandardDialog dialog)
		{
            int value = redlineWidth.getIntValue();
            // Values below 1 are raised to 1, so an entry of 0 or -3 sets a pen width of 1.
            mediator.setPenWidth(value >= 1 ? value : 1);
			return true;
		}

        #endregion

        #region IPageModel Members

		public virtual int showPageModel()
		{			
			// Each call creates a new StandardDialog with this page passed in and replaces the
			// stored reference; the result of showDialog is returned unchanged.
			dialog = new StandardDialog(owner,
										this,
										67);
			return dialog.showDialog();
		}

        #endregion

        #region event handlers

		private void onRedlineWidthValueChanged(System.Object source, Event e)
        {
            // Applies every edit immediately, using the same lower bound of 1 as processOk.
            int value = redlineWidth.getIntValue();
            mediator.setPenWidth(value >= 1 ? value : 1);
		}

		#endregion

        #region GUI stuff

		// NOTE: The following procedure is required by the WFC Component Designer
		// It can be modified using the WFC Component Designer.
		// Do not modify it using the code editor.
		//
		//{{FORM_INIT
		private void initForm() 
		{
			// 
			// RedlineWidthPage
			// 
			this.setSize(new Point(284, 60));
			this.setText(LString.getLocalizedString("DLG_RedlineWidthPage_1"));
			// 
			// redlineWidth
			// 
            redlineWidth.setControlID("redlineWidth");
			redlineWidth.setLocation(new Point(8, 28));
			redlineWidth.setSize(272, 21);
			redlineWidth.setTabIndex(1);
			redlineWidth.setShowSpinner(false);
			// The initial value is set before the change handler is attached on the next line, so
			// loading it does not write back to the mediator.
			redlineWidth.setValue(mediator.getRedline().getPenWidth());
            redlineWidth.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onRedlineWidthValueChanged"));
			// 
			// redlineWidthLabel
			// 
            redlineWidthLabel.setControlID("redlineWidthLabel");
            redlineWidthLabel.setLocation(new Point(8, 8));
            redlineWidthLabel.setSize(new Point(100, 16));
            redlineWidthLabel.setTabIndex(0);
            redlineWidthLabel.setTabStop(false);
            redlineWidthLabel.setText(LString.getLocalizedString("DLG_RedlineWidthPage_1"));
            redlineWidthLabel.setTextAlign(ContentAlignment.MIDDLE_LEFT);
		
            setNewControls(new Control[] { redlineWidthLabel, redlineWidth });
		}
		//}}

#endregion
		
	}
}
