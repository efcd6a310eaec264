/*
 * Dialog page that runs auto-dimensioning on either all figures or only the selected ones, and
 * shows the session's constraint balance. show builds the page; its constructor lays out the
 * controls, loads the localised text and then attaches an AutoDimensionHelper to the context's
 * auto-dimension mediator. The helper refreshes the form on each mediator update and cancels the
 * dialog once the mediator is inactive. Radio clicks write the choice into the mediator, and OK
 * runs autoDimension under a wait cursor.
 */
namespace com.renvonix.engineering.app {
    using com.renvonix.ui;
    using com.ms.wfc.core;
    using com.ms.wfc.ui;
    using com.renvonix.engineering.client;
    using com.renvonix.utils;
    using com.renvonix.engineering.ui;
    using com.renvonix.executive.locale;
    
    public class BlockAutoDimensionPage : StandardPage {
        
        private PageHelper helper;
        
        private IEngineeringWorkspaceEditor owner;
        
        private BlockListener listener;
        
        private BlockAutoDimensionMediator mediator;
        
        /// <summary>
        /// True while updateForm sets the radios, so click handlers fired by those programmatic
        /// changes do not write back into the mediator.
        /// </summary>
        private bool insideChange;
        
        private FlatGroupBox selectionGroup;
        
        private FlatRadioButton applyToAllRadio;
        
        private FlatRadioButton applyToSelectionRadio;
        
        private FlatLabel dofLabel;
        
        private FlatEdit dofEdit;
        
        /// <summary>
        /// Order matters: the listener must be set and initForm must have built the controls before
        /// initMediator. The helper update it triggers calls updateForm, which reads the listener's
        /// session and writes to the radios and the edit box.
        /// </summary>
        private BlockAutoDimensionPage(IEngineeringWorkspaceEditor owner, BlockListener listener) : 
                base() {
            this.insideChange = false;
            this.selectionGroup = new FlatGroupBox();
            this.applyToAllRadio = new FlatRadioButton();
            this.applyToSelectionRadio = new FlatRadioButton();
            this.dofLabel = new FlatLabel();
            this.dofEdit = new FlatEdit();
            this.setLocalizationMode(2);
            this.listener = listener;
            this.owner = owner;
            this.initForm();
            this.initResources();
            this.setHelpID("AUTO_DIMENSION");
            this.initMediator();
            this.setLayout(0);
        }
        
        public static void show(IEngineeringWorkspaceEditor owner, BlockListener listener, BlockDefinitionContext context) {
            BlockAutoDimensionPage dlg = new BlockAutoDimensionPage(owner, listener);
            PageHelper.showPageInDialog((StandardBrowser)owner, dlg, dlg.helper, 12);
        }
        
        /// <summary>
        /// Once the window handle exists, the helper runs checkDialogOk again.
        /// </summary>
        public override void onCreateHandle(Event e) {
            base.onCreateHandle(e);
            this.helper.checkDialogOk();
        }
        
        /// <summary>
        /// Drops the owner, listener and mediator references, so the page holds none of them after
        /// disposal.
        /// </summary>
        public override void onDispose(Event e) {
            base.onDispose(e);
            this.owner = null;
            this.listener = null;
            this.mediator = null;
        }
        
        private void initMediator() {
            this.mediator = this.listener.getContext().getBlockAutoDimensionMediator();
            this.helper = new AutoDimensionHelper(this, this, this.mediator);
            // Passes the current selection through the helper once, so the form shows the mediator
            // state straight away.
            this.helper.updatePageHelper(this.listener.getContext().getCurrentSelectedElements());
        }
        
        private void initResources() {
            this.setText(LString.getLocalizedString("AUTO_DIMENSION"));
            this.selectionGroup.setText(LString.getLocalizedString("RENVONIX_APPLY_TO"));
            this.applyToAllRadio.setText(LString.getLocalizedString("RENVONIX_ALL_FIGURES"));
            this.applyToSelectionRadio.setText(LString.getLocalizedString("RENVONIX_SELECTED_FIGURES"));
            this.dofLabel.setText(LString.getLocalizedString("RENVONIX_REMAINING_DOF_"));
            this.dofEdit.setReadOnly(true);
            this.dofEdit.setText("");
        }
        
        private void onClickSelectionRadio(object sender, Event e) {
            if (!this.insideChange) {
                this.mediator.setApplyToSelection(this.applyToSelectionRadio.getChecked());
            }
        }
        
        /// <summary>
        /// XOR with true negates the check state: a checked All radio stores false, meaning the
        /// operation applies to every figure.
        /// </summary>
        private void onClickAllRadio(object sender, Event e) {
            bool flag = true;
            if (!this.insideChange) {
                this.mediator.setApplyToSelection(this.applyToAllRadio.getChecked() ^ flag);
            }
        }
        
        private void updateForm() {
            bool flag = true;
            this.insideChange = true;
            // Example: when getApplyToSelection is true, All ends up unchecked and Selection
            // checked, and the reverse when it is false.
            this.applyToAllRadio.setChecked(this.mediator.getApplyToSelection() ^ flag);
            this.applyToSelectionRadio.setChecked(this.mediator.getApplyToSelection());
            this.insideChange = false;
            // The read-only edit box shows the session's constraint balance as a number string and
            // is refreshed on every update.
            this.dofEdit.setText(System.Convert.ToString(this.listener.getSession().getConstraintBalance()));
        }
        
        private void initForm() {
            this.setSize(new Point(190, 95));
            this.selectionGroup.setControlID("selectionGroup");
            this.selectionGroup.setLocation(new Point(4, 2));
            this.selectionGroup.setSize(new Point(182, 64));
            this.selectionGroup.setTabIndex(0);
            this.selectionGroup.setTabStop(false);
            this.applyToAllRadio.setControlID("applyToAllRadio");
            this.applyToAllRadio.setLocation(new Point(8, 18));
            this.applyToAllRadio.setSize(new Point(166, 18));
            this.applyToAllRadio.setTabIndex(1);
            this.applyToAllRadio.addOnClick(new EventHandler(this, "onClickAllRadio"));
            this.applyToSelectionRadio.setControlID("applyToSelectionRadio");
            this.applyToSelectionRadio.setLocation(new Point(8, 36));
            this.applyToSelectionRadio.setSize(new Point(166, 18));
            this.applyToSelectionRadio.setTabIndex(2);
            this.applyToSelectionRadio.addOnClick(new EventHandler(this, "onClickSelectionRadio"));
            this.dofLabel.setControlID("dofLabel");
            this.dofLabel.setLocation(new Point(4, 70));
            this.dofLabel.setSize(new Point(140, 23));
            this.dofLabel.setTabIndex(3);
            this.dofLabel.setTabStop(false);
            this.dofLabel.setTextAlign(17);
            this.dofEdit.setControlID("dofEdit");
            this.dofEdit.setLocation(new Point(148, 70));
            this.dofEdit.setSize(new Point(35, 21));
            this.dofEdit.setTabIndex(4);
            this.dofEdit.setTabStop(false);
            this.dofEdit.setTextAlign(2);
            this.setNewControls(new Control[] {
                        this.selectionGroup,
                        this.dofLabel,
                        this.dofEdit});
            this.selectionGroup.setNewControls(new Control[] {
                        this.applyToAllRadio,
                        this.applyToSelectionRadio});
        }
        #region Nested Types
        
        /// <summary>
        /// Links the page to the mediator. On each mediator update it either cancels the dialog,
        /// once the mediator is no longer active, or refreshes the form and runs checkDialogOk.
        /// </summary>
        public class AutoDimensionHelper : PageHelper {

            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private BlockAutoDimensionPage page;

            public override void updatePageHelper(object argument) {
                if (!this.page.mediator.isActive()) {
                    this.processCancel(this.getDialog());
                }
                else {
                    this.page.updateForm();
                    this.checkDialogOk();
                }
            }

            /// <summary>
            /// Saves the dialog cursor, shows the wait cursor during autoDimension and restores the
            /// saved cursor in finally, so it comes back even when autoDimension throws. A thrown
            /// exception goes to the application's problem reporter instead of propagating, and
            /// true is returned in every case.
            /// </summary>
            public override bool processOk(StandardDialog dialog) {
                com.ms.wfc.ui.Cursor cursor = this.page.helper.getDialog().getCursor();
                try {
                    this.page.helper.getDialog().setCursor(com.ms.wfc.ui.Cursor.WAIT);
                    this.page.mediator.autoDimension();
                }
                catch (System.Exception e) {
                    ApplicationContext.getSingleton().getProblemReporter().report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
                }
                finally {
                    this.page.helper.getDialog().setCursor(cursor);
                }
                return true;
            }

            public AutoDimensionHelper(BlockAutoDimensionPage page, UserControl control, Mediator mediator) : 
                    base(control, mediator) {
                this.page = page;
            }
        }
        #endregion
    }
}
