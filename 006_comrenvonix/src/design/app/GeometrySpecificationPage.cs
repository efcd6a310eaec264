/*
 * Dialog page that shows the entities chosen through a GeometrySpecificationMediator in an icon
 * list, beside an options group box titled with the geometry method name. The mediator and the
 * page helper stay null until initMediator runs, so it must be called before showPage,
 * childGotFocus, onCreateHandle or populateDialog. The nested GeometryPageHelper reacts to updates
 * by cancelling the dialog when the mediator is inactive, or else repopulating the page and
 * checking the OK state again. Focus moves and list edits are passed back to the mediator as
 * interest-area changes and selection changes.
 */
namespace com.renvonix.design.app {
    using com.renvonix.design.client;
    using com.renvonix.executive.locale;
    using com.renvonix.ui;
    using System;
    using System.Runtime.CompilerServices;
    
    
    public abstract class GeometrySpecificationPage : com.renvonix.ui.StandardPage {
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public com.ms.wfc.core.Container components;
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public com.renvonix.ui.FlatGroupBox entityGroup;
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public com.renvonix.ui.IconListBox entityList;
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public com.renvonix.ui.FlatGroupBox optionsHolder;
        
        private DesignEditor owner;
        
        private com.renvonix.ui.PageHelper helper;
        
        private com.renvonix.design.client.GeometrySpecificationMediator mediator;
        
        /// <summary>
        /// The controls are created before initForm lays them out, and the image list is attached
        /// once the list exists; the mediator and helper are still unset here.
        /// </summary>
        public GeometrySpecificationPage(DesignEditor owner) {
            this.components = new com.ms.wfc.core.Container();
            this.entityGroup = new com.renvonix.ui.FlatGroupBox();
            this.entityList = new com.renvonix.ui.IconListBox();
            this.optionsHolder = new com.renvonix.ui.FlatGroupBox();
            this.owner = owner;
            this.initForm();
            this.entityList.setImageList(com.renvonix.executive.locale.LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
        }
        
        public override void dispose() {
            base.dispose();
            // The components container is disposed after the base page.
            this.components.dispose();
        }
        
        public override void showPage() {
            // Uses the helper made in initMediator.
            com.renvonix.ui.PageHelper.showPageInDialog(owner, this, helper);
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void childGotFocus(com.ms.wfc.ui.Control child) {
            // Focus changes are ignored while the mediator is inactive.
            if (this.mediator.isActive()) {
                // A MeasurementEdit or FlatCheckBox selects parameter editing; any other child,
                // the entity list included, selects the entity list, which
                // GeometrySpecificationListener.updatePreview answers by changing the selection
                // filter.
                if (((child is com.renvonix.engineering.ui.MeasurementEdit) 
                            || (child is com.renvonix.ui.FlatCheckBox))) {
                    this.mediator.setCurrentInterestArea(com.renvonix.design.client.GeometrySpecificationMediator.PARAMETER_EDITING);
                }
                else {
                    this.mediator.setCurrentInterestArea(com.renvonix.design.client.GeometrySpecificationMediator.ENTITY_LIST);
                }
            }
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual com.renvonix.ui.PageHelper getHelper() {
            com.renvonix.ui.PageHelper return_SketchOperationsHelper_stub;
            return_SketchOperationsHelper_stub = this.helper;
            return return_SketchOperationsHelper_stub;
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual DesignEditor getDesignEditor() {
            DesignEditor return_DesignEditor2_stub;
            return_DesignEditor2_stub = this.owner;
            return return_DesignEditor2_stub;
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual com.renvonix.design.client.GeometrySpecificationMediator getMediator() {
            com.renvonix.design.client.GeometrySpecificationMediator return_GeometrySpecificationMediator_stub;
            return_GeometrySpecificationMediator_stub = this.mediator;
            return return_GeometrySpecificationMediator_stub;
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void initMediator(com.renvonix.design.client.GeometrySpecificationMediator mediator) {
            this.mediator = mediator;
            // The same mediator goes in twice, once as the base Mediator and once as the typed
            // mediator; each call replaces the helper.
            this.helper = new GeometryPageHelper(this, this, mediator, mediator);
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void onCreateHandle(com.ms.wfc.core.Event @event) {
            base.onCreateHandle(@event);
            // The OK state is first checked once the window handle exists.
            this.helper.checkDialogOk();
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void populateDialog() {
            // The list is rebuilt from the mediator's selection, then the options box takes its
            // title from the method-name factory.
            this.setItemsList(this.mediator.getSelectedItems());
            this.optionsHolder.setText(com.renvonix.design.app.GeometryMethodNamesFactory.getSingleton().getMethodName(this.mediator.getGeometryInfoHolder()));
        }
        
        private void onClearAllItems(object sender, com.ms.wfc.core.Event @event) {
            // Only the mediator is cleared here; the list control is not touched by this handler.
            this.mediator.clearSelectedItems();
        }
        
        private void onRemoveItems(object sender, com.ms.wfc.core.Event @event) {
            // Removal works by keeping what is left: the sources of the items not highlighted are
            // passed to selectAll. With A, B and C listed and B highlighted, the sources of A and
            // C are passed.
            this.mediator.selectAll(com.renvonix.utils.AdapterSelector.getAllSources(this.entityList.getUnselectedItems()));
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void setItemsList(com.fenvovio.jgl.Sequence entitySequence) {
            // The list is always emptied first, so a null or empty sequence leaves it empty.
            this.entityList.removeAll();
            if (((entitySequence != null) 
                        && !(entitySequence.isEmpty()))) {
                com.fenvovio.jgl.ForwardIterator current = entitySequence.start();
                while (!(current.atEnd())) {
                    // nextElement moves the iterator on; each element is turned into a list item
                    // through the owner's AdapterSelector.
                    this.entityList.addItem(this.owner.getAdapterSelector().getAdapter(current.nextElement()));
                }
            }
        }
        
        private void initForm() {
            this.setAutoScaleBaseSize(new com.ms.wfc.ui.Point(5, 13));
            this.setClientSize(new com.ms.wfc.ui.Point(392, 116));
            this.entityGroup.setControlID("entityGroup");
            this.entityGroup.setLocation(new com.ms.wfc.ui.Point(8, 8));
            this.entityGroup.setSize(new com.ms.wfc.ui.Point(164, 100));
            this.entityGroup.setTabIndex(0);
            this.entityGroup.setTabStop(false);
            this.entityGroup.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_GeometrySpecificationPage_1446"));
            this.entityList.setControlID("entityList");
            this.entityList.setFont(new com.ms.wfc.ui.Font("Microsoft Sans Serif", 8F));
            this.entityList.setForeColor(com.ms.wfc.ui.Color.BLACK);
            this.entityList.setLocation(new com.ms.wfc.ui.Point(8, 24));
            this.entityList.setSize(new com.ms.wfc.ui.Point(148, 62));
            this.entityList.setTabIndex(0);
            this.entityList.setTabStop(false);
            this.entityList.setText("");
            this.entityList.setUseTabStops(true);
            // The handlers are bound by method-name string, so renaming onRemoveItems or
            // onClearAllItems would silently break these bindings.
            this.entityList.addOnRemoveItems(new com.ms.wfc.core.EventHandler(this, "onRemoveItems"));
            this.entityList.addOnClearAllItems(new com.ms.wfc.core.EventHandler(this, "onClearAllItems"));
            this.optionsHolder.setControlID("optionsHolder");
            this.optionsHolder.setLocation(new com.ms.wfc.ui.Point(192, 8));
            this.optionsHolder.setSize(new com.ms.wfc.ui.Point(184, 100));
            this.optionsHolder.setTabIndex(1);
            this.optionsHolder.setTabStop(false);
            // The title stays empty until populateDialog sets it.
            this.optionsHolder.setText("");
            // Only entityList is placed inside entityGroup; optionsHolder holds no controls here.
            this.entityGroup.setNewControls(new com.ms.wfc.ui.Control[] {
                        this.entityList});
        }
        
        /// <summary>
        /// Page helper that keeps the page in step with the mediator.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.InnerAttribute()]
        public class GeometryPageHelper : com.renvonix.ui.PageHelper {
            
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            private GeometrySpecificationPage page;
            
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly com.renvonix.design.client.GeometrySpecificationMediator mediator;
            
            public override void updatePageHelper(object argument) {
                // An inactive mediator cancels the dialog; otherwise the page is refilled and the
                // OK state checked again.
                if (!(this.mediator.isActive())) {
                    this.processCancel(this.getDialog());
                }
                else {
                    this.page.populateDialog();
                    // Goes through the page's current helper field, which is the one made by the
                    // latest initMediator call.
                    this.page.helper.checkDialogOk();
                }
            }
            
            /// <summary>
            /// The same mediator may be given as both baseMediator and mediator, as initMediator
            /// does.
            /// </summary>
            public GeometryPageHelper(GeometrySpecificationPage page, com.ms.wfc.ui.UserControl control, com.renvonix.utils.Mediator baseMediator, com.renvonix.design.client.GeometrySpecificationMediator mediator) : 
                    base(control, baseMediator) {
                this.page = page;
                this.mediator = mediator;
            }
        }
    }
}
