/*
 * A dialog page that asks how the drawing's views should be reprojected, offering three radio
 * buttons: fast, precise and retained. The mode starts as retained, matching the button checked in
 * init, and each click stores the matching session constant. A caller opens the page with
 * showPageModal and then reads getProjectViewMode. The page is its own dialog observer: OK is
 * always enabled, processOk accepts at once, and processCancel does nothing. The fast option is
 * enabled only when the advanced render state is 1 and the drawing has no unprojected legacy
 * views.
 */
using System;
using System.ComponentModel;
using com.ms.win32;
using com.ms.wfc.app;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.ms.wfc.ui;
using com.ms.wfc.data;
using com.ms.wfc.core;
using com.ms.wfc.util;
using java.lang;
using java.util;
using com.fenvovio.jgl;
using com.renvonix.ui;
using com.renvonix.utils;
using com.renvonix.executive.locale;
using com.renvonix.constraint;
using com.renvonix.drawing.client;

namespace com.renvonix.drawing.app
{
    [JavaInterfaces("1;com/renvonix/ui/IDialogObserver;")]
    public class ProjectViewModePage : StandardPage, IDialogObserver
    {
        /// <summary>
        /// Holds one of the three PROJECT_VIEWS_AS constants from the drawing session.
        /// </summary>
        private int projectViewMode;
        private StandardDialog dialog;

        private DrawingBrowser owner;

        private com.ms.wfc.core.Container components;
        private FlatLabel obsoleteViewInfoLabel;
        private FlatGroupBox projectViewsModeGroupBox;
        private RadioButton projectViewsAsFastButton;
        private RadioButton projectViewsAsPreciseButton;
        private RadioButton projectViewsAsRetainedButton;

        public ProjectViewModePage(DrawingBrowser owner, bool obsoleteViews)
        {
            components = new com.ms.wfc.core.Container();
            obsoleteViewInfoLabel = new FlatLabel();
            projectViewsModeGroupBox = new FlatGroupBox();
            projectViewsAsFastButton = new RadioButton();
            projectViewsAsPreciseButton = new RadioButton();
            projectViewsAsRetainedButton = new RadioButton();

            this.setLocalizationMode(2);
            // The default matches the retained button, which init checks, so the value is correct
            // even if the user clicks nothing.
            projectViewMode = com.renvonix.drawing.IDrawingSession.PROJECT_VIEWS_AS_RETAINED;

            // set our owner and initialize controls
            this.owner = owner;
            // The controls are built before the label text is chosen below.
            this.init();

            // set the help context
            setHelpID("PROJECT_VIEW_MODE");

            // set the text
            if (obsoleteViews)
            {
                // The label reports obsolete views or that all views are up to date, depending on
                // the constructor flag.
                obsoleteViewInfoLabel.setText(
                    LString.getLocalizedString("OBSOLETE_VIEW_INFORMATION"));
            }
            else
            {
                obsoleteViewInfoLabel.setText(
                    LString.getLocalizedString("MSG_ALL_VIEWS_UPTODATE"));
            }

            setLayout(0);
        }

        #region Operations

		/// <summary>
		/// OK is enabled whatever the selection, since one button is always checked.
		/// </summary>
		public virtual bool canEnableOk(StandardDialog dialog)
		{
			return true;
		}

		/// <summary>
		/// Cancelling leaves projectViewMode at its current value; the caller reads the dialog
		/// result to tell the cases apart.
		/// </summary>
		public virtual void processCancel(StandardDialog dialog)
		{
		}

		public virtual bool processOk(StandardDialog dialog)
		{
			return true;
		}

		/// <summary>
		/// Meaningful after showPageModal returns; before any click it is the retained constant.
		/// </summary>
		public virtual int getProjectViewMode()
		{
			return projectViewMode;
		}
		
		/// <summary>
		/// Keeps the dialog in a field and returns the result code of showDialog.
		/// </summary>
		public virtual int showPageModal(StandardBrowser owner)
		{
			dialog = new StandardDialog(owner, this);
			return dialog.showDialog(owner, null);
		}
    
	    #endregion

        [JavaFlags(4)]
        public override void onCreateControl()
        {
            base.onCreateControl();

            // Evaluated when the control is created, so later changes to render state or legacy
            // views do not update it while the page is open.
            projectViewsAsFastButton.setEnabled(
                ApplicationContext.getAdvancedRenderState() ==
                    1 &&
                !owner.getContext().getDrawing().areAnyUnprojectedLegacyViews()
                );
        }

        /// <summary>
        /// One handler serves all three buttons and tells them apart by the source reference; a
        /// source that matches none leaves the mode unchanged.
        /// </summary>
        private void onProjectViewModeButton_Click(object source, Event e)
        {
            if (source == projectViewsAsFastButton)
            {
                projectViewMode = com.renvonix.drawing.IDrawingSession.PROJECT_VIEWS_AS_FAST;
            }
            else if (source == projectViewsAsPreciseButton)
            {
                projectViewMode = com.renvonix.drawing.IDrawingSession.PROJECT_VIEWS_AS_PRECISE;
            }
            else if (source == projectViewsAsRetainedButton)
            {
                projectViewMode = com.renvonix.drawing.IDrawingSession.PROJECT_VIEWS_AS_RETAINED;
            }
        }

        public override void dispose()
        {
            // The owner reference is cleared before base disposal.
            owner = null;
            base.dispose();
            components.dispose();
        }

		private void init()
		{
			// Pixel layout: the label spans the top 40 units, and the group box starts at 65 with
			// its buttons 25 units apart.
			this.setSize(new Point(240, 175));
			this.setText(LString.getLocalizedString("REPROJECT_QUESTION"));
						
			this.obsoleteViewInfoLabel.setControlID("obsoleteViewInformation");
			this.obsoleteViewInfoLabel.setLocation(new Point(10, 10));
			this.obsoleteViewInfoLabel.setSize(new Point(240, 40));
			this.obsoleteViewInfoLabel.setTabStop(false);
			this.obsoleteViewInfoLabel.setTextAlign(ContentAlignment.MIDDLE_LEFT);
			
			this.projectViewsModeGroupBox.setLocation(new Point(10, 65));
			this.projectViewsModeGroupBox.setSize(new Point(200, 100));
			this.projectViewsModeGroupBox.setTabStop(false);
			this.projectViewsModeGroupBox.setText(LString.getLocalizedString("PROJECT_VIEW_MODE"));
			
			// The control index and tab index 0, 1 and 2 give the fast, precise, retained order.
			this.projectViewsAsFastButton.setControlIndex(0);
			this.projectViewsAsFastButton.setLocation(new Point(20, 20));
			this.projectViewsAsFastButton.setSize(new Point(150, 25));
			this.projectViewsAsFastButton.setTabIndex(0);
			this.projectViewsAsFastButton.setText(LString.getLocalizedString("PROJECT_VIEWS_AS_FAST"));
			this.projectViewsAsFastButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onProjectViewModeButton_Click"));
			
			this.projectViewsAsPreciseButton.setControlIndex(1);
			this.projectViewsAsPreciseButton.setLocation(new Point(20, 45));
			this.projectViewsAsPreciseButton.setSize(new Point(150, 25));
			this.projectViewsAsPreciseButton.setTabIndex(1);
			this.projectViewsAsPreciseButton.setText(LString.getLocalizedString("PROJECT_VIEWS_AS_PRECISE"));
			this.projectViewsAsPreciseButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onProjectViewModeButton_Click"));
			
			this.projectViewsAsRetainedButton.setControlIndex(2);
			this.projectViewsAsRetainedButton.setLocation(new Point(20, 70));
			this.projectViewsAsRetainedButton.setSize(new Point(150, 25));
			this.projectViewsAsRetainedButton.setTabIndex(2);
			this.projectViewsAsRetainedButton.setText(LString.getLocalizedString("PROJECT_VIEWS_AS_RETAINED"));
			// Checked to match the retained default set in the constructor.
			this.projectViewsAsRetainedButton.setChecked(true);
			this.projectViewsAsRetainedButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onProjectViewModeButton_Click"));
			
			// The buttons are placed inside the group box, so they form one radio group.
			this.projectViewsModeGroupBox.setNewControls(new Control[]
				{
					this.projectViewsAsFastButton,
					this.projectViewsAsPreciseButton,
					this.projectViewsAsRetainedButton
				});
			
			// Only the label and the group box sit directly on the page.
			this.setNewControls(new Control[]
				{
				    this.obsoleteViewInfoLabel,
					this.projectViewsModeGroupBox									
				});
		}
	}
}
