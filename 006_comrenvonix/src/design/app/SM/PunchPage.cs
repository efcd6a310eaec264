/*
 * Edits a cut operation through a small form: a one-row list that shows the chosen sketch and a
 * name field, both backed by the punch mediator taken from the editor's context. The constructor
 * lays out the controls, links each label to its control, and creates the helper. showPage then
 * loads localized text, gives a default indexed name when the mediator has none, shows the page in
 * a dialog and asks the helper to refresh. That refresh either cancels the dialog or copies the
 * mediator's sketch and name into the controls, while typed names go straight back to the
 * mediator.
 */
using System;
using com.renvonix.design.client;
using com.renvonix.design.client.SM;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.utils;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using Control = com.ms.wfc.ui.Control;
using EventHandler = com.ms.wfc.core.EventHandler;

namespace com.renvonix.design.app.SM
{
    /// <remarks>
    /// PunchPage
    /// </remarks>
    /// ----------------------------------------------------------------------
    public class PunchPage : StandardPage
    {
        /// <summary>
        /// The nested helper reads this to decide between cancelling and refreshing.
        /// </summary>
        private PunchMediator mediator;
        private PageHelper helper;

        private DesignEditor owner;
        private FlatLabel sketchLabel = new FlatLabel();
        private FlatLabel nameLabel = new FlatLabel();
        private IconListBox sketchList = new IconListBox();
        private FlatEdit nameEdit = new FlatEdit();

        /// <summary>
        /// initMediator must run before showPage or any refresh, because the mediator and the
        /// helper are set only there.
        /// </summary>
        public PunchPage(DesignEditor owner) : base()
        {
            setLocalizationMode(2);
            this.owner = owner;
            initForm();
            initUIScheme();
            initMediator();
            setLayout(0);
        }


        public override void showPage()
        {
            initResources();
            // Resources load first, so the title, labels and default name are in place before the
            // dialog appears. The refresh after it fills the controls from the mediator.
            PageHelper.showPageInDialog(owner, this, helper);
            helper.updatePageHelper(null);
        }

        private void initMediator()
        {
            mediator = owner.getContext().getPunchMediator();

            helper = new PageHelperProxy(this, this, mediator);
        }

        private void initResources()
        {
            setText(LString.getLocalizedString("Cut"));
            setHelpID("Cut");
            sketchList.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));

            sketchLabel.setText(LString.getLocalizedString("DLG_PunchPage_1"));
            nameLabel.setText(LString.getLocalizedString("DLG_PunchPage_2"));

            string name = mediator.getName();
            // A null or empty name is replaced by the localized default passed through
            // getIndexedName.
            if ((name == null) || (name.Length == 0))
            {
                mediator.setName (mediator.getIndexedName(LString.getLocalizedString("DLG_PunchPage_Default_Name")));
            }
        }

        private void initUIScheme()
        {
            sketchList.setCaptionLabel(sketchLabel);
            nameEdit.setCaptionLabel(nameLabel);
        }

        private void onNameEdit_TextChanged (object sender, Event e)
        {
            // Each text change is written to the mediator at once, with no separate commit step.
            mediator.setName(nameEdit.getText());
        }

        private void populate()
        {
            setSelectedSketch(mediator.getSketch());
            nameEdit.setText(mediator.getName());
        }

        private void setSelectedSketch(IDesignSketch sketch)
        {
            // The list holds at most one row. It is cleared, and a row is added only for a
            // non-null sketch, so a null sketch leaves it empty before the OK check runs.
            sketchList.removeAll();
            if (sketch != null)
            {
                IAdapter adapter = owner.getAdapterSelector().forceAdapter(sketch);
                sketchList.addItem(adapter);
            }
            helper.checkDialogOk();
        }

        private void initForm()
        {
            setSize(new Point(230, 58));
            this.sketchLabel.setControlID("sketchLabel");
            this.sketchLabel.setLocation(new Point(8, 8));
            this.sketchLabel.setSize(new Point(64, 20));
            this.sketchLabel.setTabIndex(0);
            this.sketchLabel.setTabStop(false);
            this.nameLabel.setControlID("nameLabel");
            this.nameLabel.setLocation(new Point(8, 36));
            this.nameLabel.setSize(new Point(64, 20));
            this.nameLabel.setTabIndex(2);
            this.nameLabel.setTabStop(false);
            this.sketchList.setControlID("sketchList");
            this.sketchList.setLocation(new Point(72, 4));
            this.sketchList.setSize(new Point(152, 20));
            this.sketchList.setTabIndex(1);
            this.nameEdit.setControlID("nameEdit");
            this.nameEdit.setLocation(new Point(72, 32));
            this.nameEdit.setSize(new Point(152, 20));
            this.nameEdit.setTabIndex(3);
            // The handler is bound by its method name as a string, so renaming
            // onNameEdit_TextChanged breaks this link.
            this.nameEdit.addOnTextChanged(new EventHandler(this, "onNameEdit_TextChanged"));
            this.setNewControls(new Control[] {
				this.nameEdit,
				this.sketchList,
				this.nameLabel,
				this.sketchLabel});
        }

        /// <summary>
        /// It is nested so it can reach the page's private mediator and populate.
        /// </summary>
        public class PageHelperProxy : PageHelper
        {
            private PunchPage outerPunchPage;

            public override void updatePageHelper(object argument)
            {
                // An inactive mediator closes the dialog through processCancel. Otherwise the
                // controls are refilled from the mediator and the OK state is checked again.
                if (!outerPunchPage.mediator.isActive())
                {
                    processCancel(getDialog());
                }
                else
                {
                    outerPunchPage.populate();
                    checkDialogOk();
                }
            }

            public PageHelperProxy(PunchPage page, UserControl control, Mediator mediator) :
                    base(control, mediator)
            {
                this.outerPunchPage = page;
            }
        }
    }
}
