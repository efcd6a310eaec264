/*
 * A small dialog page that prompts the user during partial view annotation. The constructor lays
 * out a single prompt label, applies the dialog background colour, and then connects to the
 * browser context's PartialViewAnnotationMediator through an anonymous PageHelper. When the
 * mediator notifies the helper, it cancels the dialog if the mediator is no longer active;
 * otherwise it refreshes the page and rechecks the OK state. initMediator runs last in the
 * constructor, so the helper exists before show passes it to the dialog and before onCreateHandle
 * uses it.
 */
using System.ComponentModel;
using com.ms.win32;
using com.ms.wfc.app;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.wfc.ui;
using com.ms.wfc.data;
using com.ms.wfc.core;
using com.ms.wfc.util;
using java.lang;
using java.util;
using com.fenvovio.jgl;
using com.renvonix.ui;
using com.renvonix.executive.locale;
using com.renvonix.drawing.client;
using com.renvonix.drawing.app;
using com.renvonix.utils;

namespace com.renvonix.drawing.app
{
    public class PartialViewAnnotationPage : StandardPage
    {
        /// <summary>
        /// Set while the page changes its own appearance (around the background colour change) and
        /// cleared in populateDialog.
        /// </summary>
        private bool insideChange;

        private PartialViewAnnotationMediator mediator;
        private DrawingBrowser owner;

        private PageHelper helper;

        [JavaFlags(0)] public com.ms.wfc.core.Container components;

        private FlatLabel promptLabel;
		                
        public PartialViewAnnotationPage(DrawingBrowser owner)
        {
            insideChange = false;
            this.components = new com.ms.wfc.core.Container();
			this.promptLabel = new FlatLabel();
			
			this.setLocalizationMode(2);			
			
            this.owner = owner;
            this.initForm();
            this.initUIScheme();
            this.initMediator();
            setHelpID("PARTIAL_VIEW_ANNOTATION");
            setLayout(0);
		}
		
		public static void show(DrawingBrowser owner)
		{
			PartialViewAnnotationPage page = new PartialViewAnnotationPage(owner);
			// page.helper was created in the constructor, so it is ready here.
			PageHelper.showPageInDialog(owner, page, page.helper);
		}

        public override void dispose()
        {
			base.dispose();
			this.components.dispose();
        }

		[JavaFlags(4)]
		public override void onCreateHandle(Event @event)
		{
			base.onCreateHandle(@event);
			// The OK state is checked once the window handle exists.
			this.helper.checkDialogOk();
		}

        private void initMediator()
        {
            mediator = owner.getContext().getPartialViewAnnotationMediator();
            // The page is passed both as the outer reference and as the control the helper
            // manages.
            helper = new AnonymousPageHelper(this, this, mediator);
			populateDialog();
			// Called only after the helper is attached to the mediator and the page is populated.
			mediator.noteChanges();
		}
		
		private void initUIScheme()
		{
			this.insideChange = true;
			this.setBackColor(StyleSheet.getSingleton().getDialogBackgroundColor());
			this.insideChange = false;
		}

        private void populateDialog()
        {
			// Only clears the guard flag; the page has no controls filled from mediator data.
			this.insideChange = false;
        }

        private void initForm()
        {
			this.setSize(new Point(266, 48));
			this.setText(LString.getLocalizedString("PARTIAL_VIEW_ANNOTATION"));			
			
			this.promptLabel.setControlID("promptLabel");
			this.promptLabel.setLocation(new Point(8, 8));
			this.promptLabel.setSize(new Point(250, 32));
			this.promptLabel.setTabStop(false);
			// The prompt text is the page's only content.
			this.promptLabel.setText(LString.getLocalizedString("DLG_PARTIAL_VIEW_PROMPT"));
			this.promptLabel.setTextAlign(ContentAlignment.MIDDLE_LEFT);

			this.setNewControls(new Control[]
				{
					this.promptLabel
				});
        }

        [InnerAttribute]
        [JavaFlags(32)]
        public class AnonymousPageHelper : PageHelper
        {
            private PartialViewAnnotationPage outer;

            public override void updatePageHelper(object argument)
            {
                // An inactive mediator means the annotation is over, so the dialog is cancelled.
                if (!outer.mediator.isActive())
                {
                    processCancel(getDialog());
                }
                else
                {
                    outer.populateDialog();
                    // Rechecks OK after each refresh from the mediator.
                    outer.helper.checkDialogOk();
                }
            }

            public AnonymousPageHelper(PartialViewAnnotationPage outer, UserControl dumm0, Mediator dumm1) : base(dumm0, dumm1)
            {
                this.outer = outer;
                if ((outer) == null)
                {
                    ObjectImpl.getClass(outer);
                }
            }
        }
    }
}
