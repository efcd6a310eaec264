/*
 * Shows a small dialog page for editing broken-view settings: a style, an angle and a width, all
 * held by the BrokenViewMediator from the owner's context. The constructor lays out the controls,
 * fills the style list, then gets the mediator and copies its values into the controls. Each
 * control's change handler writes its value straight back into the mediator. It reports a change
 * through noteChanges only when insideChange is false, so values the code itself sets are not
 * counted as user edits. The nested helper refreshes the page on updates, or cancels the dialog
 * once the mediator is no longer active.
 */
using System;
namespace com.renvonix.drawing.app{
    
    
    using System.ComponentModel;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using com.ms.wfc.ui;
    using com.renvonix.drawing.client;
    using com.renvonix.engineering.ui;
    using com.renvonix.executive.locale;
    using com.renvonix.ui;
    using com.renvonix.utils;
    
    
    public class BrokenViewPage : StandardPage{
        
        /// <summary>
        /// Set to true while code, not the user, is setting control values; the change handlers
        /// check it so that population does not mark the mediator as changed.
        /// </summary>
        private bool insideChange = false;

        /// <summary>
        /// Comes from the owner's context; the page reads its values to fill the controls and
        /// writes every edit back into it.
        /// </summary>
        private BrokenViewMediator mediator;

        private DrawingBrowser owner;
        
        /// <summary>
        /// Created in initMediator; show and onCreateHandle use it, so it must exist before the
        /// page is shown.
        /// </summary>
        private PageHelper helper;
        
        [JavaFlags(0)]
        public com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();

        private FlatGroupBox brokenViewGroup = new FlatGroupBox();

        private FlatLabel styleLabel = new FlatLabel();

        private FlatLabel widthLabel = new FlatLabel();

        private FlatLabel angleLabel = new FlatLabel();

        private FlatComboBox styleCombo = new FlatComboBox();

        private DistanceEdit widthEdit = new DistanceEdit();

        private AngleEdit angleEdit = new AngleEdit();
        
        /// <summary>
        /// The order matters: the edits get their context first, initForm creates controls and
        /// hooks handlers, and initMediator comes last because populateDialog writes into controls
        /// that must already be set up.
        /// </summary>
        public BrokenViewPage(DrawingBrowser owner){
            this.setLocalizationMode(2);
            this.owner = owner;
            widthEdit.setContext(owner.getContext());
            angleEdit.setContext(owner.getContext());
            this.initForm();
            this.initUIScheme();
            this.initMediator();
            this.setHelpID("BROKEN_VIEW");
            this.setLayout(0);
        }
        
        /// <summary>
        /// Builds a fresh page for the owner and hands it, with its helper, to PageHelper to
        /// display inside a dialog.
        /// </summary>
        public static void show(DrawingBrowser owner){
            BrokenViewPage brokenViewPage = new BrokenViewPage(owner);
            PageHelper.showPageInDialog(owner, brokenViewPage, brokenViewPage.helper);
        }
        
        public override void dispose(){
            base.dispose();
            components.dispose();
        }
        
        [JavaFlags(4)]
        public override void onCreateHandle(com.ms.wfc.core.Event @event){
            // The base call runs first so the handle exists before the helper checks whether the
            // OK button can be enabled.
            base.onCreateHandle(@event);
            helper.checkDialogOk();
        }
        
        private void initMediator(){
            this.mediator = owner.getContext().getBrokenViewMediator();
            this.helper = new BrokenViewPage.MyPageHelper(this, this, mediator);
            this.populateDialog();
        }
        
        private void initUIScheme(){
            this.insideChange = true;
            this.setBackColor(StyleSheet.getSingleton().getDialogBackgroundColor());
            this.styleCombo.beginUpdate();
            // Items are added in the iterator's order, and the selected position is passed to
            // setBrokenViewStyle as the style value, so the list order must match the mediator's
            // style numbering.
            com.fenvovio.jgl.ForwardIterator styles = BrokenViewMediator.BROKEN_VIEW_STYLE.start();
            while (styles.hasMoreElements())
            {
                this.styleCombo.addItem(styles.nextElement());
            }
            this.styleCombo.endUpdate();
            // Cleared only after endUpdate, so any selection events raised while filling the list
            // do not call noteChanges.
            this.insideChange = false;
            // Links each edit to its label before the form is shown.
            this.styleCombo.setCaptionLabel(this.styleLabel);
            this.widthEdit.setCaptionLabel(this.widthLabel);
            this.angleEdit.setCaptionLabel(this.angleLabel);
        }
        
        private void onAngleEditChanged(object source, com.ms.wfc.core.Event e){
            this.mediator.setBrokenViewAngle(this.angleEdit.getAngle());
            if (!this.insideChange){
                this.mediator.noteChanges();
            }
        }
        
        private void onStyleComboSelectionChanged(object source, com.ms.wfc.core.Event e){
            this.mediator.setBrokenViewStyle(this.styleCombo.getSelectedIndex());
            if (!this.insideChange){
                this.mediator.noteChanges();
            }
        }
        
        private void onWidthEditChanged(object source, com.ms.wfc.core.Event e){
            // When the edit holds no Double, for example text that is not yet a valid number or
            // equation, the mediator's current width is stored again, so the width stays the same;
            // noteChanges still runs when the user made the edit.
            this.mediator.setBrokenViewWidth(!(this.widthEdit.getValue() is java.lang.Double) ? this.mediator.getBrokenViewWidth() : this.widthEdit.getDoubleValue());
            if (!this.insideChange){
                this.mediator.noteChanges();
            }
        }
        
        /// <summary>
        /// Setting the control values makes the change handlers fire and write the same values back
        /// into the mediator; insideChange keeps those writes from counting as user changes.
        /// </summary>
        private void populateDialog(){
            this.insideChange = true;
            this.widthEdit.setValue(this.mediator.getBrokenViewWidth());
            this.angleEdit.setValue(this.mediator.getBrokenViewAngle());
            this.styleCombo.setSelectedIndex(this.mediator.getBrokenViewStyle());
            this.insideChange = false;
        }
        
        /// <summary>
        /// Sets up positions, sizes, tab order, localized text and event hookups; the numbers are
        /// pixel positions within the page or the group.
        /// </summary>
        private void initForm(){
            this.setSize(new Point(260, 120));
            this.setText(LString.getLocalizedString("DLG_BROKEN_VIEW"));
            this.setHelpID("BROKEN_VIEW");
            this.brokenViewGroup.setControlID("brokenViewGroup");
            this.brokenViewGroup.setLocation(new Point(8, 8));
            this.brokenViewGroup.setSize(new Point(240, 76));
            this.brokenViewGroup.setTabStop(false);
            this.brokenViewGroup.setTabIndex(0);
            this.brokenViewGroup.setText(LString.getLocalizedString("DLG_BROKEN_VIEW_GROUP"));
            this.styleLabel.setControlID("styleLabel");
            this.styleLabel.setLocation(new Point(8, 18));
            this.styleLabel.setSize(new Point(72, 16));
            this.styleLabel.setTabIndex(0);
            this.styleLabel.setTabStop(false);
            this.styleLabel.setText(LString.getLocalizedString("DLG_BROKEN_VIEW_STYLE"));
            this.styleLabel.setTextAlign(17);
            this.styleCombo.setControlID("styleCombo");
            this.styleCombo.setLocation(new Point(100, 16));
            this.styleCombo.setSize(new Point(120, 22));
            this.styleCombo.setTabIndex(1);
            this.styleCombo.setTabStop(true);
            // Handlers are bound by method name, so renaming onStyleComboSelectionChanged or the
            // other handlers would break these bindings.
            this.styleCombo.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onStyleComboSelectionChanged"));
            this.angleLabel.setControlID("angleLabel");
            this.angleLabel.setLocation(new Point(8, 48));
            this.angleLabel.setSize(new Point(72, 16));
            this.angleLabel.setTabIndex(2);
            this.angleLabel.setTabStop(false);
            this.angleLabel.setText(LString.getLocalizedString("DLG_BROKEN_VIEW_ANGLE"));
            this.angleLabel.setTextAlign(17);
            this.angleEdit.setControlID("angleEdit");
            this.angleEdit.setLocation(new Point(100, 46));
            this.angleEdit.setSize(new Point(120, 22));
            this.angleEdit.setTabIndex(3);
            this.angleEdit.setTabStop(true);
            this.angleEdit.setSpinnerWidth(16);
            this.angleEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onAngleEditChanged"));
            this.widthLabel.setControlID("widthLabel");
            this.widthLabel.setLocation(new Point(16, 94));
            this.widthLabel.setSize(new Point(72, 16));
            this.widthEdit.setControlID("widthEdit");
            this.widthEdit.setTabIndex(1);
            this.widthLabel.setTabStop(false);
            this.widthLabel.setText(LString.getLocalizedString("DLG_BROKEN_VIEW_WIDTH"));
            this.widthLabel.setTextAlign(17);
            this.widthEdit.setLocation(new Point(108, 92));
            this.widthEdit.setSize(new Point(120, 20));
            this.widthEdit.setTabIndex(2);
            this.widthEdit.setTabStop(true);
            this.widthEdit.setSpinnerWidth(16);
            // Lets the width field take an equation as input; onWidthEditChanged only uses the
            // value when it resolves to a Double.
            this.widthEdit.setAcceptEquations(true);
            this.widthEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onWidthEditChanged"));
            // The width label and edit sit directly on the page below the group, while style and
            // angle sit inside the group, so their locations are relative to different parents.
            this.setNewControls(new Control[] {
                        this.brokenViewGroup,
                        this.widthLabel,
                        this.widthEdit});
            this.brokenViewGroup.setNewControls(new Control[] {
                        this.styleLabel,
                        this.styleCombo,
                        this.angleLabel,
                        this.angleEdit});
        }
        [InnerAttribute, JavaFlags(32)]
        public class MyPageHelper : PageHelper
        {
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private BrokenViewPage page;

            /// <summary>
            /// Keeps the owning page so that update callbacks can reach its mediator, helper and
            /// populateDialog; the two other arguments go to the base PageHelper.
            /// </summary>
            public MyPageHelper(BrokenViewPage brokenViewPage, UserControl dummy0, Mediator dummy1) : base(dummy0, dummy1)
            {
                this.page = brokenViewPage;
                if (brokenViewPage == null)
                {
                    ObjectImpl.getClass(brokenViewPage);
                }
            }
            
            /// <summary>
            /// Called when the page must refresh: an inactive mediator means the dialog is
            /// cancelled; otherwise the controls are filled again from the mediator and the OK
            /// state is checked again.
            /// </summary>
            public override void updatePageHelper(object argument){
                if (!this.page.mediator.isActive()){
                    this.processCancel(this.getDialog());
                }
                else{
                    this.page.populateDialog();
                    page.helper.checkDialogOk();
                }
            }
        }
    }
}
