/*
 * Builds an options page whose five checkboxes mirror the collaboration alert and caching settings
 * held by a CollaborationOptionsMediator. Data flows both ways: each checkbox click writes its new
 * state into the mediator, and the nested OptionsPageHelper reads the mediator's getters back into
 * the checkboxes once the control is created. The page stores no setting values of its own, so
 * hasChanged, cancelChanges and commitChanges all delegate to the mediator, and canCommit always
 * accepts. The constructor must create the controls before initForm configures them and before
 * initMediator builds the helper used by the creation hooks.
 */
using System;
using com.renvonix.admin;
using com.renvonix.app;
using com.renvonix.collaboration.client;
using com.renvonix.executive.locale;
using com.renvonix.net.collaboration;
using com.renvonix.ui;
using com.renvonix.utils;
namespace com.renvonix.collaboration.ui {
// !* CollaborationOptionsPage extends StandardPage and implements IOptionsPage. This 
// !* class defines a user interface for setting the collaboration options. Included are 
// !* checkboxes for alerting the user when a collaboration message is received and 
// !* whether the messages are to include a beep, checkboxes for alerts on baton
// !* passes and requests, and a checkbox for always caching session data.
public class CollaborationOptionsPage : StandardPage,  IOptionsPage {
    /// <summary>
    /// Holds the pending option values. It is assigned once, in initMediator during construction,
    /// and is used by every click handler and by the IOptionsPage methods.
    /// </summary>
    private CollaborationOptionsMediator mediator;
    /// <summary>
    /// Built with the same mediator. It pushes mediator values into the checkboxes and is used by
    /// onCreateControl and onCreateHandle, so it must exist before those hooks run.
    /// </summary>
    private PageHelper helper;
    private com.ms.wfc.core.Container components;
    
    public FlatGroupBox groupBox2;
    public FlatCheckBox beepCheckBox;
    public FlatCheckBox popupDialogCheckBox;
    public FlatGroupBox groupBox4;
    public FlatCheckBox batonPassCheckBox;
    public FlatCheckBox batonRequestCheckBox;
    public FlatGroupBox cacheGroupBox;
    public FlatCheckBox cacheCheckBox;
    
    /// <summary>
    /// !* CollaborationOptionsPage constructor.<P>
    /// </summary>
    /// 
    /// <param name="mediator">Mediator to communicate with</param>
    public CollaborationOptionsPage(CollaborationOptionsMediator mediator) {
        // Every control is allocated before initForm runs, because initForm sets their properties
        // and nests them; calling it earlier would dereference null fields.
        this.components=new com.ms.wfc.core.Container();
        this.groupBox2=new FlatGroupBox();
        this.beepCheckBox=new FlatCheckBox();
        this.popupDialogCheckBox=new FlatCheckBox();
        this.groupBox4=new FlatGroupBox();
        this.batonPassCheckBox=new FlatCheckBox();
        this.batonRequestCheckBox=new FlatCheckBox();
        this.cacheGroupBox=new FlatGroupBox();
        this.cacheCheckBox=new FlatCheckBox();
        this.setLocalizationMode(2);
        this.initForm();
        this.initUIScheme();
        this.setHelpID("Team_Design");
        // Runs after initForm so the helper wraps a page whose checkboxes already exist, and
        // inside the constructor so the helper is ready before the control or its handle is
        // created.
        initMediator(mediator);
        // Handlers are bound by method name as strings, so renaming one of the private
        // on...Changed methods below without updating these strings breaks its binding.
        this.popupDialogCheckBox.addOnClick(new com.ms.wfc.core.EventHandler(this, "onPopupDialogAlertChanged"));
        this.beepCheckBox.addOnClick(new com.ms.wfc.core.EventHandler(this, "onBeepAlertChanged"));
        this.batonPassCheckBox.addOnClick(new com.ms.wfc.core.EventHandler(this, "onAlertOnBatonPassChanged"));
        this.batonRequestCheckBox.addOnClick(new com.ms.wfc.core.EventHandler(this, "onAlertOnBatonRequestChanged"));
        this.cacheCheckBox.addOnClick(new com.ms.wfc.core.EventHandler(this, "onCacheDataChanged"));
        this.setLayout(0);
    }

    /// <summary>
    /// !* Method required by the IOptionsPage interface. Returns true if changes have happened
    /// !* in the mediator.
    // ! @see com.renvonix.ui.IOptionsPage#hasChanged()
    /// </summary>
    public virtual bool hasChanged() {
        // Change tracking lives entirely in the mediator; the page just reports what the mediator
        // holds.
        return mediator.hasChanged();
    }
    /// <summary>
    /// !* Method required by the IOptionsPage interface that cancels changes in the mediator.
    // ! @see com.renvonix.ui.IOptionsPage#cancelChanges()
    /// </summary>
    public virtual void cancelChanges() {
        // Only the mediator's pending values are discarded here; the checkboxes are not reset by
        // this method.
        mediator.cancel();
    }
    /// <summary>
    /// !* Method required by the IOptionsPage interface that commits changes in the mediator.
    // ! @see com.renvonix.ui.IOptionsPage#commitChanges()
    /// </summary>
    public virtual void commitChanges() {
        mediator.commit();
    }
    /// <summary>
    /// !* Method required by the IOptionsPage interface that returns true to indicate the page
    /// !* will always accept a commit.
    // ! @see com.renvonix.ui.IOptionsPage#canCommit()
    /// </summary>
    // !* @return so that commit always returns true
    public virtual bool canCommit() {
        // No validation is done, so any combination of the five flags may be committed.
        return true;
    }

    public override void onCreateControl() {
        base.onCreateControl();
        // After the base control is created, the helper copies the current mediator values into
        // the checkboxes. Null is passed because this helper's override ignores its argument.
        this.helper.updatePageHelper(null);
    }

    public override void onCreateHandle(com.ms.wfc.core.Event @event) {
        base.onCreateHandle(@event);
        // Runs after the base handler so that the window handle exists when the helper is called.
        this.helper.checkDialogOk();
    }

    private void initMediator(CollaborationOptionsMediator mediator) {
        this.mediator = mediator;
        // The page is passed twice: as the concrete page whose update methods the helper calls,
        // and as the UserControl the base helper needs. The mediator is likewise passed as the
        // base Mediator and as the typed options mediator whose getters the helper reads.
        this.helper = new CollaborationOptionsPage.OptionsPageHelper(this, this, mediator, mediator);
    }

    private void initUIScheme() {
    }

    /// <summary>
    /// Each of the five click handlers reads its checkbox's state after the click and stores it
    /// through the matching mediator setter.
    /// </summary>
    private void onAlertOnBatonPassChanged(System.Object sender, com.ms.wfc.core.Event @event) {
        this.mediator.setAlertOnBatonPass(this.batonPassCheckBox.getChecked());
    }

    private void onAlertOnBatonRequestChanged(System.Object sender, com.ms.wfc.core.Event @event) {
        this.mediator.setAlertOnBatonRequest(this.batonRequestCheckBox.getChecked());
    }

    private void onBeepAlertChanged(System.Object sender, com.ms.wfc.core.Event @event) {
        this.mediator.setBeepAlert(this.beepCheckBox.getChecked());
    }

    private void onCacheDataChanged(System.Object sender, com.ms.wfc.core.Event @event) {
        this.mediator.setCacheData(this.cacheCheckBox.getChecked());
    }

    private void onPopupDialogAlertChanged(System.Object sender, com.ms.wfc.core.Event @event) {
        this.mediator.setPopupDialogAlert(this.popupDialogCheckBox.getChecked());
    }

    /// <summary>
    /// The update methods are the reverse path, carrying mediator values into the checkboxes. They
    /// are private, so the nested OptionsPageHelper is their only caller outside the page.
    /// </summary>
    private void updateAlertOnBatonPass(bool value) {
        this.batonPassCheckBox.setChecked(value);
    }

    private void updateAlertOnBatonRequest(bool value) {
        this.batonRequestCheckBox.setChecked(value);
    }

    private void updateBeepAlert(bool value) {
        this.beepCheckBox.setChecked(value);
    }

    private void updatePopupDialogAlert(bool value) {
        this.popupDialogCheckBox.setChecked(value);
    }

    private void updateCacheData(bool value) {
        this.cacheCheckBox.setChecked(value);
    }

    /// <summary>
    /// Stacks three group boxes vertically at y 8, 76 and 144 inside a 342 by 260 page. Checkbox
    /// positions are relative to their group box; for example, the popup alert sits at (8,16) and
    /// the beep alert at (8,34) inside the first box.
    /// </summary>
    private void initForm() {
        this.setSize(new com.ms.wfc.ui.Point(342, 260));
        this.setText(LString.getLocalizedString("Team_Design"));
        this.groupBox2.setControlID("groupBox2");
        this.groupBox2.setLocation(new com.ms.wfc.ui.Point(8, 8));
        this.groupBox2.setSize(new com.ms.wfc.ui.Point(320, 60));
        this.groupBox2.setTabIndex(0);
        this.groupBox2.setTabStop(false);
        this.groupBox2.setText(LString.getLocalizedString("DLG_CollaborationOptionsPage_288"));
        this.beepCheckBox.setControlID("beepCheckBox");
        this.beepCheckBox.setLocation(new com.ms.wfc.ui.Point(8, 34));
        this.beepCheckBox.setSize(new com.ms.wfc.ui.Point(76, 18));
        this.beepCheckBox.setTabIndex(1);
        this.beepCheckBox.setText(LString.getLocalizedString("DLG_CollaborationOptionsPage_289"));
        // Every checkbox starts unchecked and two-state here. The real values arrive later, when
        // the helper runs from onCreateControl.
        this.beepCheckBox.setChecked(false);
        this.beepCheckBox.setThreeState(false);
        this.beepCheckBox.setCheckState(0);
        this.popupDialogCheckBox.setControlID("popupDialogCheckBox");
        this.popupDialogCheckBox.setLocation(new com.ms.wfc.ui.Point(8, 16));
        this.popupDialogCheckBox.setSize(new com.ms.wfc.ui.Point(98, 18));
        this.popupDialogCheckBox.setTabIndex(0);
        this.popupDialogCheckBox.setText(LString.getLocalizedString("DLG_CollaborationOptionsPage_290"));
        this.popupDialogCheckBox.setChecked(false);
        this.popupDialogCheckBox.setThreeState(false);
        this.popupDialogCheckBox.setCheckState(0);
        this.groupBox4.setControlID("groupBox4");
        this.groupBox4.setLocation(new com.ms.wfc.ui.Point(8, 76));
        this.groupBox4.setSize(new com.ms.wfc.ui.Point(320, 60));
        this.groupBox4.setTabIndex(1);
        this.groupBox4.setTabStop(false);
        this.groupBox4.setText(LString.getLocalizedString("DLG_CollaborationOptionsPage_291"));
        this.batonPassCheckBox.setControlID("batonPassCheckBox");
        this.batonPassCheckBox.setLocation(new com.ms.wfc.ui.Point(8, 16));
        this.batonPassCheckBox.setSize(new com.ms.wfc.ui.Point(236, 18));
        this.batonPassCheckBox.setTabIndex(0);
        this.batonPassCheckBox.setText(LString.getLocalizedString("DLG_CollaborationOptionsPage_292"));
        this.batonPassCheckBox.setChecked(false);
        this.batonPassCheckBox.setThreeState(false);
        this.batonPassCheckBox.setCheckState(0);
        this.batonRequestCheckBox.setControlID("batonRequestCheckBox");
        this.batonRequestCheckBox.setLocation(new com.ms.wfc.ui.Point(8, 34));
        this.batonRequestCheckBox.setSize(new com.ms.wfc.ui.Point(236, 18));
        this.batonRequestCheckBox.setTabIndex(1);
        this.batonRequestCheckBox.setText(LString.getLocalizedString("DLG_CollaborationOptionsPage_293"));
        this.batonRequestCheckBox.setChecked(false);
        this.batonRequestCheckBox.setThreeState(false);
        this.batonRequestCheckBox.setCheckState(0);
        this.cacheGroupBox.setControlID("cacheGroupBox");
        this.cacheGroupBox.setLocation(new com.ms.wfc.ui.Point(8, 144));
        this.cacheGroupBox.setSize(new com.ms.wfc.ui.Point(320, 42));
        this.cacheGroupBox.setTabIndex(2);
        this.cacheGroupBox.setTabStop(false);
        this.cacheGroupBox.setText(LString.getLocalizedString("RENVONIX_SCHEDULED_SESSIONS"));
        this.cacheCheckBox.setControlID("cacheCheckBox");
        this.cacheCheckBox.setLocation(new com.ms.wfc.ui.Point(8, 16));
        this.cacheCheckBox.setSize(new com.ms.wfc.ui.Point(272, 18));
        this.cacheCheckBox.setTabIndex(0);
        this.cacheCheckBox.setText(LString.getLocalizedString("RENVONIX_ALWAYS_CACHE_DATA"));
        this.cacheCheckBox.setChecked(false);
        this.cacheCheckBox.setThreeState(false);
        this.cacheCheckBox.setCheckState(0);
        // Controls are parented only after all their properties are set: the group boxes go onto
        // the page and each checkbox into its own group box.
        this.setNewControls(new com.ms.wfc.ui.Control[]{this.cacheGroupBox, this.groupBox4, this.groupBox2});
        this.groupBox2.setNewControls(new com.ms.wfc.ui.Control[]{this.popupDialogCheckBox, this.beepCheckBox});
        this.groupBox4.setNewControls(new com.ms.wfc.ui.Control[]{this.batonRequestCheckBox, this.batonPassCheckBox});
        this.cacheGroupBox.setNewControls(new com.ms.wfc.ui.Control[]{this.cacheCheckBox});
    }
    
    /// <summary>
    /// Copies the mediator's five option values into the page's checkboxes. It keeps its own typed
    /// reference to the mediator because the base class receives it only as a general Mediator.
    /// </summary>
    public class OptionsPageHelper : com.renvonix.ui.PageHelper {
        private CollaborationOptionsPage page;
        public readonly CollaborationOptionsMediator optionsMediator;
    
        /// <summary>
        /// The argument is ignored. Every call re-reads all five getters and overwrites whatever
        /// the checkboxes currently show.
        /// </summary>
        public override void updatePageHelper(System.Object obj) {
            this.page.updatePopupDialogAlert(this.optionsMediator.getPopupDialogAlert());
            this.page.updateBeepAlert(this.optionsMediator.getBeepAlert());
            this.page.updateAlertOnBatonPass(this.optionsMediator.getAlertOnBatonPass());
            this.page.updateAlertOnBatonRequest(this.optionsMediator.getAlertOnBatonRequest());
            this.page.updateCacheData(this.optionsMediator.getCacheData());
        }
    
        public OptionsPageHelper(CollaborationOptionsPage page, com.ms.wfc.ui.UserControl userControl, com.renvonix.utils.Mediator baseMediator, CollaborationOptionsMediator optionsMediator) 
                : base(userControl, baseMediator) {
            this.page = page;
            this.optionsMediator = optionsMediator;
        }
    }

}
}
