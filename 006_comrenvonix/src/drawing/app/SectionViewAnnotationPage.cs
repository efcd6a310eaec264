/*
 * Shows a small dialog page for naming a section-view annotation, bound to the same
 * SectionViewAnnotationMediator the drawing context hands out. Construction lays out a group box
 * holding a label and a text field, links the field to its caption, then attaches the mediator
 * through a SectionViewPageHelper and fills the field from the mediator's name. Typing in the
 * field writes the text straight to the mediator. When the mediator changes, the helper either
 * cancels the dialog if the mediator is no longer active or refills the field and rechecks whether
 * OK can be pressed.
 */
namespace com.renvonix.drawing.app
{
    using com.fenvovio.jgl.predicates;

    using com.ms.win32;
    using System.ComponentModel;

    using System.Drawing;

    using java.lang;

    using java.util;

    using com.ms.wfc.app;

    using com.ms.com;

    using com.ms.vjsharp.cor;

    using com.ms.vjsharp.lang;



    using com.renvonix.utils;


    using com.fenvovio.jgl;

    using com.renvonix.geometry;


    using com.renvonix.executive.locale;




    using com.renvonix.executive;





    using com.renvonix.messaging;





    using com.renvonix.drawing;



    using com.renvonix.engineering;


    using com.renvonix.engineering.client;

    using com.renvonix.drawing.client;



    using com.renvonix.engineering.app;

    
    public class SectionViewAnnotationPage : com.renvonix.ui.StandardPage {
        
        /// <summary>
        /// Set true around code that changes controls programmatically.
        /// </summary>
        private bool insideChange;
        
        private com.renvonix.drawing.client.SectionViewAnnotationMediator mediator;
        
        private DrawingBrowser owner;
        
        private com.renvonix.ui.PageHelper helper;
        
        /// <summary>
        /// Holds owned components so that dispose can release them together with the page.
        /// </summary>
        [JavaFlags(0)]
        public com.ms.wfc.core.Container components;
        
        private com.renvonix.ui.FlatGroupBox sectionViewAnnotationGroup;
        
        private com.renvonix.ui.FlatLabel nameLabel;
        
        private com.renvonix.ui.FlatEdit nameEdit;
        
        public SectionViewAnnotationPage(DrawingBrowser owner) {
            SectionViewAnnotationPage page = this;
            this.insideChange = false;
            this.components = new com.ms.wfc.core.Container();
            this.sectionViewAnnotationGroup = new com.renvonix.ui.FlatGroupBox();
            this.nameLabel = new com.renvonix.ui.FlatLabel();
            this.nameEdit = new com.renvonix.ui.FlatEdit();
            this.setLocalizationMode(2);
            this.owner = owner;
            // Order matters: initForm creates the controls that populateDialog writes, and
            // initMediator builds the helper that show passes to the dialog.
            page.initForm();
            page.initUIScheme();
            page.initMediator();
            this.setLayout(0);
        }
        
        public static void show(DrawingBrowser owner) {
            SectionViewAnnotationPage c = new SectionViewAnnotationPage(owner);
            // Uses the helper built during construction to show the page in a dialog over the
            // owner.
            com.renvonix.ui.PageHelper.showPageInDialog(owner, c, c.helper, 67);
        }
        
        public override void dispose() {
            base.dispose();
            this.components.dispose();
        }
        
        [JavaFlags(4)]
        public override void childGotFocus(com.ms.wfc.ui.Control child) {
            base.childGotFocus(child);
        }
        
        [JavaFlags(4)]
        public override void onCreateHandle(com.ms.wfc.core.Event e) {
            base.onCreateHandle(e);
            // The OK state is checked once the native window exists.
            this.helper.checkDialogOk();
        }
        
        private void initMediator() {
            SectionViewAnnotationPage page = this;
            this.mediator = owner.getContext().getSectionViewAnnotationMediator();
            // The page serves both as the helper's control and as its owner.
            this.helper = new com.renvonix.drawing.app.SectionViewAnnotationPage.SectionViewPageHelper(this, this, this.mediator);
            page.populateDialog();
            (this.mediator).noteChanges();
        }
        
        private void initUIScheme() {
            this.insideChange = true;
            this.setBackColor(com.renvonix.ui.StyleSheet.getSingleton().getDialogBackgroundColor());
            // Links the field to its label as its caption.
            this.nameEdit.setCaptionLabel(this.nameLabel);
            this.insideChange = false;
        }
        
        private void onNameEditChanged(object source, com.ms.wfc.core.Event e) {
            // Each text change is pushed to the mediator at once; the page keeps no copy of the
            // name.
            this.mediator.setName(this.nameEdit.getText());
        }
        
        private void populateDialog() {
            this.insideChange = true;
            this.nameEdit.setText(this.mediator.getName());
            this.insideChange = false;
        }
        
        private void initForm() {
            // Fixed pixel layout: a 260×120 page holding a 240×100 group at (8, 8), with the label
            // and field side by side at y = 30.
            this.setSize(new com.ms.wfc.ui.Point(260, 120));
            this.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_SECTION_VIEW_ANNOTATION"));
            this.sectionViewAnnotationGroup.setControlID("sectionViewAnnotationGroup");
            this.sectionViewAnnotationGroup.setLocation(new com.ms.wfc.ui.Point(8, 8));
            this.sectionViewAnnotationGroup.setSize(new com.ms.wfc.ui.Point(240, 100));
            this.sectionViewAnnotationGroup.setTabStop(false);
            this.sectionViewAnnotationGroup.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_SECTION_VIEW_ANNOTATION_GROUP"));
            this.nameLabel.setControlID("nameLabel");
            this.nameLabel.setLocation(new com.ms.wfc.ui.Point(8, 30));
            this.nameLabel.setSize(new com.ms.wfc.ui.Point(72, 16));
            this.nameLabel.setTabStop(false);
            this.nameLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_SECTION_VIEW_ANNOTATION_NAME"));
            this.nameLabel.setTextAlign(17);
            this.nameEdit.setControlID("nameEdit");
            this.nameEdit.setLocation(new com.ms.wfc.ui.Point(100, 30));
            this.nameEdit.setSize(new com.ms.wfc.ui.Point(120, 16));
            this.nameEdit.setTabIndex(1);
            this.nameEdit.setTabStop(true);
            // Hooks text changes by handler method name, so renaming onNameEditChanged would break
            // this binding.
            this.nameEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onNameEditChanged"));
            com.ms.wfc.ui.Control[] _arr1 = new com.ms.wfc.ui.Control[1];
            _arr1[0] = this.sectionViewAnnotationGroup;
            this.setNewControls(_arr1);
            com.ms.wfc.ui.Control[] _arr2 = new com.ms.wfc.ui.Control[2];
            _arr2[0] = this.nameLabel;
            _arr2[1] = this.nameEdit;
            this.sectionViewAnnotationGroup.setNewControls(_arr2);
        }
        
        [JavaFlags(32)]
        [InnerAttribute()]
        public class SectionViewPageHelper : com.renvonix.ui.PageHelper {
            
            [JavaFlags(32770)]
            [EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private com.renvonix.drawing.app.SectionViewAnnotationPage page;
            
            public override void updatePageHelper(object argument) {
                if ((!(page.mediator.isActive()))) {
                    // A mediator that is no longer active closes the dialog as a cancel instead of
                    // refreshing it.
                    this.processCancel(this.getDialog());
                    return ;
                }
                page.populateDialog();
                // Refreshes the OK state after the name is reloaded from the mediator.
                page.helper.checkDialogOk();
            }
            
            public SectionViewPageHelper(SectionViewAnnotationPage b, com.ms.wfc.ui.UserControl dummy0, com.renvonix.utils.Mediator dummy1) : 
                    base(dummy0, dummy1) {
                page = b;
                if ((b == null)) {
                    ObjectImpl.getClass(b);
                }
            }
        }
    }
}
