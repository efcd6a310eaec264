/*
 * Builds the sketch-mode overlay panel: a grid options page beside an Analyze button, plus a page
 * helper that maps the overlay's OK, Apply, Cancel and Cancel-stay buttons onto changes of the
 * viewer's listener. Button states come from the shared SketchOverlayMediator: Apply, Cancel-stay
 * and Analyze are enabled only while it reports sketching, and the helper closes the overlay once
 * the mediator is no longer active. Apply and Cancel-stay unwind the current listeners down to a
 * SketchListener, while OK and Cancel switch straight to the default listener.
 */
namespace com.renvonix.design.app
{
    using System;
    using com.renvonix.design.client;
    using com.renvonix.engineering.app;
    using com.renvonix.executive.locale;
    using com.renvonix.ui;
    using com.ms.wfc.app;
    using com.ms.wfc.core;
    using com.ms.wfc.ui;

    public class SketchOverlayPage : StandardPage
    {
        private SketchOverlayMediator mediator;

        private DesignEditor owner;

        private SketchOverlayPageHelper helper;

        private int pageWidth;

        private int pageHeight;

        private RenvonixToolTip analyzeToolTip;

        private GridOptionsPage gridOptionsPage;

        private ImageButton analyzeButton;

        /// <summary>
        /// initMediator must run before initForm, because the GridOptionsPage is built from the
        /// mediator.
        /// </summary>
        public SketchOverlayPage(DesignEditor owner)
        {
            SketchOverlayPage page = this;
            pageWidth = 0;
            pageHeight = 0;
            analyzeToolTip = new RenvonixToolTip();
            analyzeButton = new ImageButton();
            base.setLocalizationMode(2);
            this.owner = owner;
            page.initMediator();
            page.initForm();
            setHelpID("overlay_sketch");
            setLayout(0);
            return ;
        }

        public override void showPage()
        {
            SketchOverlayPage page = this;
            page.initResources();
            page.populate();
            // The helper is passed so the overlay's buttons reach it; Apply and Cancel-stay are
            // checked once here instead of waiting for the first mediator update.
            PageHelper.showPageAsOverlay(owner, this, helper, 516);
            helper.checkDialogApply();
            helper.checkCancelStay();
            return ;
        }

        private void initMediator()
        {
            mediator = owner.getContext().getSketchOverlayMediator();
            helper = new SketchOverlayPageHelper(this, this, mediator);
            return ;
        }

        private void populate()
        {
            return ;
        }

        private void initResources()
        {
            return ;
        }

        /// <summary>
        /// A click is ignored unless the mediator reports sketching.
        /// </summary>
        public virtual void onClickForAnalyze(Object sender, Event e)
        {
            if (mediator.getIsSketching() != false)
            {
                EngineeringCommandFactory.newSketchAnalyzeBlock(owner).execute();
            }
            return ;
        }

        /// <summary>
        /// Called from the helper on each mediator update, so the button follows the sketching
        /// flag.
        /// </summary>
        public virtual void checkAnalyzeButton()
        {
            analyzeButton.setEnabled(mediator.getIsSketching());
            return ;
        }

        private void initForm()
        {
            gridOptionsPage = new GridOptionsPage(mediator, owner.getContext(), 1);
            // The button sits at grid width + 2 and is 22 wide, leaving 8 px at the right; for
            // example a 200 px grid page gives a 232 px page with the button from 202 to 224. The
            // 30 px height fits the 22 px button at y = 4.
            pageWidth = gridOptionsPage.getWidth() + 32;
            pageHeight = 30;
            this.setSize(new Point(pageWidth, pageHeight));
            this.setText(LString.getLocalizedString("Tab"));
            this.setIcon(LImageList.getLocalizedImageList("OVERLAY_ICONS").getIcon(LInteger.getLocalizedInteger("SKETCH_MODE_ICON_24")));
            // Starts enabled; the first mediator update, through checkAnalyzeButton, brings it in
            // line with the sketching flag.
            analyzeButton.setEnabled(true);
            analyzeButton.setSize(new Point(22, 22));
            analyzeButton.setLocation(new Point(gridOptionsPage.getWidth() + 2, 4));
            analyzeButton.setTabIndex(1);
            // The handler is given by the method's name string, so renaming onClickForAnalyze
            // breaks the click wiring.
            analyzeButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onClickForAnalyze"));
            analyzeButton.setImageList(LImageList.getLocalizedImageList("DESIGN_ICONS"));
            analyzeButton.setImageIndex(LInteger.getLocalizedInteger("SKETCH_ANALYZE_ICON"));
            analyzeToolTip.setToolTip(analyzeButton, LString.getLocalizedString("TOOLTIP_SKETCH_OVERLAY_ANALYZE"));
            SketchOverlayPage page = this;
            Control[] controls = new Control[2];
            controls[0] = gridOptionsPage;
            controls[1] = analyzeButton;
            page.setNewControls(controls);
            return ;
        }

        private class SketchOverlayPageHelper : PageHelper
        {
            private SketchOverlayPage outerPage;

            public SketchOverlayPageHelper(SketchOverlayPage outerPage, UserControl page, com.renvonix.utils.Mediator mediator) : base(page, mediator)
            {
                this.outerPage = outerPage;
                return ;
            }

            /// <summary>
            /// Runs on each mediator notification: while the mediator is active it refreshes every
            /// button state, otherwise it closes the overlay.
            /// </summary>
            public override void updatePageHelper(Object argument)
            {
                if (outerPage.mediator.isActive() != false)
                {
                    checkDialogOk();
                    checkDialogApply();
                    overlay.checkCancelStay();
                    outerPage.checkAnalyzeButton();
                }
                else
                {
                    overlay.closeOverlay(true);
                }
                return ;
            }

            public override bool canEnableOk(StandardOverlay overlay)
            {
                return true;
            }

            public override bool canEnableApply(StandardOverlay overlay)
            {
                return outerPage.mediator.getIsSketching();
            }

            public override bool canEnableCancelStay(StandardOverlay overlay)
            {
                return outerPage.mediator.getIsSketching();
            }

            /// <summary>
            /// Each loop pass calls activateLast on the current listener and reads the viewer's
            /// current listener again, until a SketchListener is current; that listener then gets
            /// activateLast as well.
            /// </summary>
            public override bool processApply(StandardOverlay overlay)
            {
                // The overlay cursor is saved and restored in finally, so listener changes cannot
                // leave it altered even if one of them throws.
                Cursor savedCursor = overlay.getCursor();
                try
                {
                    com.renvonix.ui.directX.GeometryListener listener = outerPage.owner.getViewer().getCurrentListener();
                    while (listener != null && listener is SketchListener == false)
                    {
                        listener.activateLast();
                        listener = outerPage.owner.getViewer().getCurrentListener();
                    }
                    ((SketchListener)listener).activateLast();
                }
                finally
                {
                    overlay.setCursor(savedCursor);
                }
                return true;
            }

            /// <summary>
            /// Does the same walk as Apply, but only while sketching; otherwise it only restores
            /// the cursor.
            /// </summary>
            public override void processCancelStay(StandardOverlay overlay)
            {
                Cursor savedCursor = overlay.getCursor();
                try
                {
                    if (outerPage.mediator.getIsSketching() != false)
                    {
                        com.renvonix.ui.directX.GeometryListener listener = outerPage.owner.getViewer().getCurrentListener();
                        while (listener != null && listener is SketchListener == false)
                        {
                            listener.activateLast();
                            listener = outerPage.owner.getViewer().getCurrentListener();
                        }
                        ((SketchListener)listener).activateLast();
                    }
                }
                finally
                {
                    overlay.setCursor(savedCursor);
                }
                return ;
            }

            /// <summary>
            /// OK and Cancel skip the walk and activate the viewer's default listener directly.
            /// </summary>
            public override bool processOk(StandardOverlay overlay)
            {
                Cursor savedCursor = overlay.getCursor();
                try
                {
                    outerPage.owner.getViewer().activateDefaultListener();
                }
                finally
                {
                    overlay.setCursor(savedCursor);
                }
                return true;
            }

            public override void processCancel(StandardOverlay overlay)
            {
                Cursor savedCursor = overlay.getCursor();
                try
                {
                    outerPage.owner.getViewer().activateDefaultListener();
                }
                finally
                {
                    overlay.setCursor(savedCursor);
                }
                return ;
            }
        }
    }

}
