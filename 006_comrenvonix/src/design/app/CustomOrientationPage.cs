/*
 * Provides a resizable page for managing saved custom view orientations: it lists orientation
 * names from a shared mediator, lets the user add the current camera as a new named view, remove
 * one, or apply one to the active scene viewer, and steps through view history with previous and
 * next buttons. The constructor gets the mediator and subscribes an observer to the active
 * viewer's change alerter, so every scene change re-runs checkButtons; dispose must unsubscribe
 * that same observer. initForm places controls at fixed default positions, and once the window
 * handle exists customizePage widens the buttons to fit their localized labels and shifts
 * everything left by the same amount. Browser mode adds Add and Remove buttons and stacks the
 * others below them.
 */
namespace com.renvonix.design.app {
    using System;
    using System.ComponentModel;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using com.fenvovio.jgl;
    using java.lang;
    using java.util;
    using com.ms.wfc.ui;
    using com.ms.wfc.core;
    using com.renvonix.ui;
    using com.renvonix.executive.locale;
    using com.renvonix.geometry;
    using com.renvonix.ui.directX;
    using com.renvonix.utils;
    using com.renvonix.design.ui;
    using com.renvonix.design.client;
    
    
    public class CustomOrientationPage : StandardPage {
        
        /// <summary>
        /// Chooses between the browser layout, which has Add and Remove buttons, and the reduced
        /// layout; it is read by initForm, customizePage, dispose and the constructor.
        /// </summary>
        private bool isBrowser;
        
        /// <summary>
        /// Set only in browser mode, where the scene owner is also cast to StandardBrowser; it is
        /// the parent for the add dialog and is refocused on dispose.
        /// </summary>
        private StandardBrowser owner;
        
        private PageHelper helper;
        
        private IDesignSceneOwner sceneOwner;
        
        /// <summary>
        /// Source of the orientation list and the store that add, remove and set operate on; it
        /// must be fetched before updateOrientations or checkButtons run.
        /// </summary>
        private CustomOrientationMediator mediator;
        
        /// <summary>
        /// Created once and kept so that dispose can remove exactly the instance the constructor
        /// registered.
        /// </summary>
        private Observer changeObserver;
        
        [JavaFlags(0)]
        public com.ms.wfc.core.Container components;
        
        private FlatButton removeButton;
        
        private FlatListBox viewsList;
        
        private FlatButton addButton;
        
        private FlatButton setButton;
        
        private FlatButton previousButton;
        
        private FlatButton nextButton;
        
        /// <summary>
        /// Starts at 190 by 240 and is replaced by customizePage with a width that grows with the
        /// label-driven button widening.
        /// </summary>
        private Point minTrackSize;
        
        private static readonly Color DIALOG_BACKGROUND = StyleSheet.getSingleton().getDialogBackgroundColor();
        
        /// <summary>
        /// Maps an orientation id to a display name; ListData.ToString falls back to the raw id
        /// when no entry exists.
        /// </summary>
        private static readonly com.fenvovio.jgl.HashMap defaultMapping = new com.fenvovio.jgl.HashMap();
        
        public CustomOrientationPage(IDesignSceneOwner owner, bool isBrowser) {
            this.isBrowser = true;
            this.changeObserver = new CustomOrientationPage.ViewChangeObserver(this);
            this.components = new com.ms.wfc.core.Container();
            this.removeButton = new FlatButton();
            this.viewsList = new FlatListBox();
            this.addButton = new FlatButton();
            this.setButton = new FlatButton();
            this.previousButton = new FlatButton();
            this.nextButton = new FlatButton();
            this.minTrackSize = new Point(190, 240);
            // The controls already exist as field initializers, so initForm below only configures
            // and arranges them.
            this.setLocalizationMode(1);
            this.isBrowser = isBrowser;
            this.sceneOwner = owner;
            // In both branches the observer is registered on the owner's active scene viewer; the
            // browser branch also keeps the StandardBrowser reference for dialogs and focus.
            if (isBrowser) {
                this.owner = ((StandardBrowser)(owner));
                owner.getActiveSceneViewer().getChangeAlerter().addObserver(this.changeObserver);
            }
            else {
                this.sceneOwner.getActiveSceneViewer().getChangeAlerter().addObserver(this.changeObserver);
            }
            // The mediator must be in place before updateOrientations, which reads all
            // orientations and calls checkButtons, which queries the mediator.
            this.mediator = this.sceneOwner.getContext().getCustomOrientationMediator();
            this.initForm();
            this.setBackColor(DIALOG_BACKGROUND);
            this.updateOrientations();
            this.initResources();
            this.helper = new CustomOrientationPage.CustomOrientationPageHelper(this, this, null);
        }
        
        /// <summary>
        /// Rebuilds the list from scratch: each NameValuePair from the mediator becomes a ListData
        /// holding its name as the id. Clearing the list also drops the selection, so checkButtons
        /// runs before endUpdate to disable Set and Remove until something is selected again. An
        /// empty mediator leaves an empty list with all list-dependent buttons disabled.
        /// </summary>
        public virtual void updateOrientations() {
            this.viewsList.beginUpdate();
            this.viewsList.removeAll();
            ForwardIterator j = this.mediator.getAllOrientations().start();
            for (; !j.atEnd(); ) {
                string itemName = ((NameValuePair)(j.nextElement())).getName();
                this.viewsList.addItem(new CustomOrientationPage.ListData(this, itemName));
            }
            this.checkButtons();
            this.viewsList.endUpdate();
        }
        
        /// <summary>
        /// Unregisters the change observer from the active viewer's alerter, mirroring the
        /// constructor's registration, so scene changes no longer reach a disposed page; in browser
        /// mode focus returns to the browser.
        /// </summary>
        public override void dispose() {
            base.dispose();
            if (this.isBrowser) {
                ((IDesignSceneOwner)(this.owner)).getActiveSceneViewer().getChangeAlerter().deleteObserver(this.changeObserver);
                this.owner.focus();
            }
            else {
                this.sceneOwner.getActiveSceneViewer().getChangeAlerter().deleteObserver(this.changeObserver);
            }
        }
        
        public override void showPage() {
            // Hosts the page in a dialog owned by the browser, using the helper built at the end
            // of the constructor for OK and Cancel handling.
            PageHelper.showPageInDialog(this.owner, this, this.helper, 72);
        }
        
        [JavaFlags(32)]
        [InnerAttribute()]
        [JavaInterfaces("1;java/util/Observer;")]
        public class ViewChangeObserver : Observer {
            
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private CustomOrientationPage page;
            
            public virtual void update(Observable sender, object arg) {
this.page.checkButtons();
            }
            
            public ViewChangeObserver(CustomOrientationPage b) : 
                    base() {
                this.page = b;
                if ((b == null)) {
                    ObjectImpl.getClass(b);
                }
            }
            
            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone() {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [JavaFlags(4227073)]
            public override string ToString() {
                return ObjectImpl.jloToString(this);
            }
        }
        
        /// <summary>
        /// Derives every button's enabled state from the current list and viewer. Set needs a
        /// non-empty list with a selection. Remove additionally needs the selected orientation to
        /// be neither a default nor a parent orientation according to the mediator, so built-in
        /// views cannot be deleted. Previous and Next depend only on the viewer's history, not on
        /// the list.
        /// </summary>
        private void checkButtons() {
            bool enabled = ((this.viewsList.getItemCount() > 0) 
                        != false);
            CustomOrientationPage.ListData listData = ((CustomOrientationPage.ListData)(this.viewsList.getSelectedItem()));
            this.setButton.setEnabled(((enabled && (listData != null)) 
                            != false));
            this.removeButton.setEnabled(((enabled && ((listData != null) 
                            && (!this.mediator.isDefaultOrientation(listData.getItemID()) 
                            && !this.mediator.isParentOrientation(listData.getItemID())))) 
                            != false));
            this.previousButton.setEnabled(this.sceneOwner.getActiveSceneViewer().canPreviousView());
            this.nextButton.setEnabled(this.sceneOwner.getActiveSceneViewer().canNextView());
        }
        
        /// <summary>
        /// Measures the five localized button labels and sizes all buttons to the widest, with a
        /// floor of 75 by 23. For example, if the widest label is 95 pixels and addButton is still
        /// 75 wide, neededWidth is 95 and widthDelta is 21, so every button moves 21 pixels left
        /// and the list narrows by 21. The form is sized to the list width plus button width plus
        /// 30, and five button heights plus 40.
        /// </summary>
        private void customizePage() {
            Point p1TextSize = GraphicsHelper.getTextSize(this, LString.getLocalizedString("DLG_PublishingDialog_115"));
            Point p2TextSize = GraphicsHelper.getTextSize(this, LString.getLocalizedString("DLG_CustomOrientationDialog_401"));
            Point p3TextSize = GraphicsHelper.getTextSize(this, LString.getLocalizedString("DLG_CustomOrientationDialog_402"));
            Point p4TextSize = GraphicsHelper.getTextSize(this, LString.getLocalizedString("PREVIOUS"));
            Point p5TextSize = GraphicsHelper.getTextSize(this, LString.getLocalizedString("NEXT"));
            int neededWidth = java.lang.Math.max(java.lang.Math.max(java.lang.Math.max(java.lang.Math.max(java.lang.Math.max(p1TextSize.x, p2TextSize.x), p3TextSize.x), p4TextSize.x), p5TextSize.x), 75);
            int neededHeight = java.lang.Math.max(p1TextSize.y, 23);
            this.setSize(((this.viewsList.getWidth() + neededWidth) 
                            + 30), (((5 * neededHeight) + 40)));
            // The extra 1 means that even when no label exceeds the 75-pixel minimum, the buttons
            // shift left by one pixel.
            int widthDelta = (neededWidth - this.addButton.getWidth() 
                        + 1);
            this.addButton.setSize(neededWidth, neededHeight);
            this.removeButton.setSize(neededWidth, neededHeight);
            this.setButton.setSize(neededWidth, neededHeight);
            this.previousButton.setSize(neededWidth, neededHeight);
            this.nextButton.setSize(neededWidth, neededHeight);
            // The list height is taken from the default button positions set in initForm, before
            // the buttons are restacked below; in browser mode that is 148 - 8 + neededHeight.
            this.viewsList.setSize((this.viewsList.getSize().x - widthDelta), (this.nextButton.getLocation().y 
                            - this.addButton.getLocation().y + neededHeight));
            // Browser mode chains Remove under Add and Set under Remove with a 3-pixel gap; the
            // reduced layout pins Set at y 11 because there are no Add or Remove buttons above it.
            if (this.isBrowser) {
                this.removeButton.setLocation((this.removeButton.getLocation().x - widthDelta), (this.addButton.getLocation().y 
                                + (this.addButton.getSize().y + 3)));
                this.setButton.setLocation((this.setButton.getLocation().x - widthDelta), (this.removeButton.getLocation().y 
                                + (this.removeButton.getSize().y + 3)));
            }
            else {
                this.setButton.setLocation((this.setButton.getLocation().x - widthDelta), 11);
            }
            this.addButton.setLocation((this.addButton.getLocation().x - widthDelta), this.addButton.getLocation().y);
            // Previous and Next always stack below Set with the same 3-pixel gap, whichever layout
            // placed Set.
            this.previousButton.setLocation((this.previousButton.getLocation().x - widthDelta), (this.setButton.getLocation().y 
                            + (this.setButton.getSize().y + 3)));
            this.nextButton.setLocation((this.nextButton.getLocation().x - widthDelta), (this.previousButton.getLocation().y 
                            + (this.previousButton.getSize().y + 3)));
            // The minimum tracking width grows by the same widthDelta so the widened buttons
            // cannot be squeezed over the list.
            this.minTrackSize = new Point((190 + widthDelta), 260);
        }
        
        public override Point getMinTrackSize() {
return this.minTrackSize;
        }
        
        [JavaFlags(4)]
        public override void onCreateHandle(Event @event) {
            base.onCreateHandle(@event);
            this.customizePage();
        }
        
        [InnerAttribute()]
        [JavaFlags(34)]
        private class ListData {
            
            private string itemId;
            
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private CustomOrientationPage page;
            
            [JavaFlags(0)]
            public ListData(CustomOrientationPage b, string itemId) {
                this.page = b;
                if ((b == null)) {
                    ObjectImpl.getClass(b);
                }
                this.itemId = itemId;
            }
            
            /// <summary>
            /// For example, an id with a defaultMapping entry shows the mapped name, while an id
            /// without one shows itself unchanged.
            /// </summary>
            public override string ToString() {
                object value = CustomOrientationPage.defaultMapping.get(this.itemId);
                string name = ((string)(value));
                string retVal = ((name == null) 
                            ? this.itemId : name);
return retVal;
            }

            [JavaFlags(0)]
            public virtual string getItemID() {
                string retVal = this.itemId;
return retVal;
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone() {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
        }
        
        private void initResources() {
        }
        
        /// <summary>
        /// Compares the candidate against each list item's displayed text, which is the mapped name
        /// when one exists, not necessarily the stored id. The loop has an empty body: the update
        /// step tests item i and then advances i, and the condition stops as soon as a match is
        /// found. For items "Top" and "Front" with candidate "Front", item 0 fails, item 1 matches,
        /// and the loop ends with true; an empty list returns false.
        /// </summary>
        private bool nameInUse(string candidate) {
            bool inUse = false;
            int i;
            for (i = 0; ((inUse == false) 
                        && (i < this.viewsList.getItemCount())); inUse 
                        = this.viewsList.getItem(i).ToString().Equals(candidate) , i++) {
                ;
            }
return inUse;
        }
        
        /// <summary>
        /// Opens a single-field dialog prefilled with a default name; the result handler does the
        /// actual validation and the mediator add. The list is then rebuilt from the mediator and a
        /// selection is requested using the text that was entered.
        /// </summary>
        private void onAddButtonClick(object source, Event @event) {
            SingleEditPage nameStrPage = new SingleEditPage(LString.getLocalizedString("DLG_CMDialog_365"));
            nameStrPage.setText(LString.getLocalizedString("New_View"));
            StandardDialog dialog = new StandardDialog(this.owner, nameStrPage, 67);
            dialog.checkOk();
            dialog.showDialog(this.owner, new CustomOrientationPage.AddOrientationResultHandler(this, nameStrPage));
            this.checkButtons();
            this.updateOrientations();
            this.viewsList.setSelectedItem(nameStrPage.getEditText());
        }

        [InnerAttribute()]
        [JavaFlags(32)]
        public class AddOrientationResultHandler : DialogResultHandler {
            
            [JavaFlags(32770)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            private CustomOrientationPage page;

            [JavaFlags(16)]
            public readonly SingleEditPage editPage;
            
            /// <summary>
            /// Empty names and names that match an existing displayed entry only show a message and
            /// add nothing. Otherwise the canvas's scene transform and front-plane extents are
            /// saved as a pair; onSetButtonClick later reads them back as first and second.
            /// </summary>
            public override void onOk() {
                if (this.editPage.getEditText().Equals("")) {
                    FlatMessageBox.show(LString.getLocalizedString("DLG_CustomOrientationDialog_398"), LString.getLocalizedString("DLG_CustomOrientationDialog_399"), 48);
                }
                else {
                    if (this.page.nameInUse(this.editPage.getEditText())) {
                        FlatMessageBox.show(LString.getLocalizedString("DLG_CustomOrientationDialog_400"), LString.getLocalizedString("DLG_CustomOrientationDialog_399"), 48);
                    }
                    else {
                        GeometryCanvas activeCanvas = this.page.sceneOwner.getActiveSceneViewer().getActiveCanvas();
                        this.page.mediator.addOrientation(this.editPage.getEditText(), activeCanvas.getSceneTransform(), activeCanvas.getFrontPlaneExtents());
                    }
                }
            }
            
            public AddOrientationResultHandler(CustomOrientationPage b, SingleEditPage c) : 
                    base() {
                this.page = b;
                if ((b == null)) {
                    ObjectImpl.getClass(b);
                }
                this.editPage = c;
            }
        }
        
        /// <summary>
        /// After the viewer steps back, checkButtons refreshes Previous and Next, since the history
        /// position has changed.
        /// </summary>
        private void onPreviousButtonClick(object source, Event @event) {
            this.sceneOwner.getActiveSceneViewer().previousView();
            this.checkButtons();
        }
        
        private void onNextButtonClick(object source, Event @event) {
            this.sceneOwner.getActiveSceneViewer().nextView();
            this.checkButtons();
        }
        
        /// <summary>
        /// Removes the orientation from the mediator and deletes just that list entry rather than
        /// rebuilding the whole list; with no selection nothing is removed, but the buttons are
        /// still re-evaluated.
        /// </summary>
        private void onRemoveButtonClick(object source, Event @event) {
            CustomOrientationPage.ListData silo = ((CustomOrientationPage.ListData)(this.viewsList.getSelectedItem()));
            if ((silo != null)) {
                this.mediator.removeOrientation(silo.getItemID());
                this.viewsList.removeItem(silo);
            }
            this.checkButtons();
        }
        
        private void onSelectedIndexChanged(object source, Event @event) {
            this.checkButtons();
        }
        
        /// <summary>
        /// Also wired to a double click on the list. Applies the selected orientation: a missing
        /// orientation or a null transform does nothing. A null extent zooms to fit, otherwise the
        /// stored extent is restored. The view change is bracketed by start and stop calls, then
        /// silhouettes are rebuilt and the canvas is invalidated so the new view is drawn.
        /// </summary>
        private void onSetButtonClick(object source, Event @event) {
            CustomOrientationPage.ListData itemData = ((CustomOrientationPage.ListData)(this.viewsList.getSelectedItem()));
            if ((itemData != null)) {
                Pair orientation = this.mediator.getOrientation(itemData.getItemID());
                if ((orientation != null)) {
                    TransformXYZ directionAndOrient = ((TransformXYZ)(orientation.first));
                    ExtentUV extents = ((ExtentUV)(orientation.second));
                    if ((directionAndOrient != null)) {
                        DesignSceneViewer dsViewer = this.sceneOwner.getActiveSceneViewer();
                        DesignInstance viewDesign = dsViewer.getContext().getCurrentDesign();
                        // Inside a non-root design the stored transform is left-multiplied by the
                        // inverse of that design's transform, and this adjusted transform, not the
                        // stored one, is what the viewer and the mediator receive.
                        if (viewDesign.isRoot() == false) {
                            directionAndOrient = viewDesign.getTransform().invert().multiply(directionAndOrient);
                        }
                        GeometryCanvas activeCanvas = dsViewer.getActiveCanvas();
                        dsViewer.startChangingView();
                        if ((extents == null)) {
                            dsViewer.setViewRotationAndZoomToFit(directionAndOrient);
                        }
                        else {
                            dsViewer.setViewRotationAndZoomToExtent(directionAndOrient, extents);
                        }
                        dsViewer.stopChangingView();
                        dsViewer.getDesignSceneBuilder().updateSilhouettes(true);
                        activeCanvas.invalidate();
                        this.mediator.setSelectedTransform(directionAndOrient);
                    }
                }
            }
            this.checkButtons();
        }
        
        /// <summary>
        /// Owner-draws each entry using ListData.ToString for the text. When the low state bit is
        /// set the text is white; otherwise default orientations are blue and all others black,
        /// matching the mediator check that keeps Remove disabled for defaults.
        /// </summary>
        private void onViewsListDrawItem(object sender, DrawItemEvent @event) {
            CustomOrientationPage.ListData dataItem = ((CustomOrientationPage.ListData)(this.viewsList.getItem(@event.index)));
            @event.drawBackground();
            @event.drawFocusRect();
            if (((@event.state & 1) 
                        == 1)) {
                @event.graphics.setTextColor(Color.WHITE);
            }
            else {
                @event.graphics.setTextColor(((this.mediator.isDefaultOrientation(dataItem.getItemID()) 
                                == false) 
                                ? Color.BLACK : Color.BLUE));
            }
            @event.graphics.drawString(dataItem.ToString(), @event.rect.x, @event.rect.y);
        }
        
        /// <summary>
        /// Sets default positions for the label-independent layout, which customizePage later
        /// adjusts. The Add and Remove buttons are configured and added only in browser mode, so
        /// the reduced page holds four controls instead of six. Set is the accept button, and
        /// double-clicking the list runs the same handler as Set.
        /// </summary>
        private void initForm() {
            if (this.isBrowser) {
                this.removeButton.setControlID("removeButton");
                this.removeButton.setEnabled(false);
                this.removeButton.setLocation(new Point(97, 43));
                this.removeButton.setSize(new Point(75, 23));
                this.removeButton.setAnchor(9);
                this.removeButton.setTabIndex(2);
                this.removeButton.setText(LString.getLocalizedString("DLG_PublishingDialog_115"));
                this.removeButton.setDialogResult(0);
                this.removeButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onRemoveButtonClick"));
            }
            this.viewsList.setControlID("viewsList");
            this.viewsList.setLocation(new Point(8, 8));
            this.viewsList.setSize(new Point(80, 184));
            this.viewsList.setTabIndex(0);
            this.viewsList.setText("");
            this.viewsList.setAnchor(15);
            this.viewsList.setUseTabStops(true);
            this.viewsList.addOnDoubleClick(new com.ms.wfc.core.EventHandler(this, "onSetButtonClick"));
            this.viewsList.addOnDrawItem(new DrawItemEventHandler(this, "onViewsListDrawItem"));
            this.viewsList.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onSelectedIndexChanged"));
            if (this.isBrowser) {
                this.addButton.setControlID("addButton");
                this.addButton.setLocation(new Point(97, 8));
                this.addButton.setSize(new Point(75, 23));
                this.addButton.setAnchor(9);
                this.addButton.setTabIndex(1);
                this.addButton.setText(LString.getLocalizedString("DLG_CustomOrientationDialog_401"));
                this.addButton.setDialogResult(0);
                this.addButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onAddButtonClick"));
            }
            this.setButton.setControlID("setButton");
            this.setButton.setEnabled(false);
            // Without Add and Remove above it, Set moves to the top of the button column; Previous
            // and Next move up likewise in the reduced layout.
            if (this.isBrowser) {
                this.setButton.setLocation(new Point(97, 78));
            }
            else {
                this.setButton.setLocation(new Point(97, 11));
            }
            this.setButton.setSize(new Point(75, 23));
            this.setButton.setTabIndex(3);
            this.setButton.setAnchor(9);
            this.setButton.setText(LString.getLocalizedString("DLG_CustomOrientationDialog_402"));
            this.setButton.setDialogResult(0);
            this.setButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onSetButtonClick"));
            this.setText(LString.getLocalizedString("DLG_CustomOrientationDialog_403"));
            this.setAcceptButton(this.setButton);
            this.setAutoScaleBaseSize(new Point(5, 13));
            this.setBorderStyle(6);
            this.setClientSize(new Point(178, 200));
            this.setShowInTaskbar(false);
            this.previousButton.setControlID("previousButton");
            if (this.isBrowser) {
                this.previousButton.setLocation(new Point(97, 113));
            }
            else {
                this.previousButton.setLocation(new Point(97, 43));
            }
            this.previousButton.setSize(new Point(75, 23));
            this.previousButton.setAnchor(9);
            this.previousButton.setTabIndex(5);
            this.previousButton.setText(LString.getLocalizedString("PREVIOUS"));
            this.previousButton.setDialogResult(4);
            this.previousButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onPreviousButtonClick"));
            this.nextButton.setControlID("nextButton");
            if (this.isBrowser) {
                this.nextButton.setLocation(new Point(97, 148));
            }
            else {
                this.nextButton.setLocation(new Point(97, 75));
            }
            this.nextButton.setSize(new Point(75, 23));
            this.nextButton.setAnchor(9);
            this.nextButton.setTabIndex(6);
            this.nextButton.setText(LString.getLocalizedString("NEXT"));
            this.nextButton.setDialogResult(4);
            this.nextButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onNextButtonClick"));
            if (this.isBrowser) {
                // The order here differs from the tab indexes set above; tab order comes from
                // setTabIndex.
                Control[] newControls = new Control[6];
                newControls[0] = this.addButton;
                newControls[1] = this.viewsList;
                newControls[2] = this.removeButton;
                newControls[3] = this.previousButton;
                newControls[4] = this.nextButton;
                newControls[5] = this.setButton;
                this.setNewControls(newControls);
            }
            else {
                Control[] newControls = new Control[4];
                newControls[0] = this.viewsList;
                newControls[1] = this.previousButton;
                newControls[2] = this.nextButton;
                newControls[3] = this.setButton;
                this.setNewControls(newControls);
            }
        }
        
        [InnerAttribute()]
        [JavaFlags(32)]
        public class CustomOrientationPageHelper : PageHelper {
            
            [JavaFlags(32770)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            private CustomOrientationPage page;
            
            public override void setDialog(StandardDialog dialog) {
                base.setDialog(dialog);
                dialog.setBorderStyle(6);
            }
            
            public override void updatePageHelper(object argument) {
            }
            
            public override bool canEnableOk(StandardDialog dialog) {
return true;
            }
            
            public override bool processOk(StandardDialog dialog) {
return true;
            }
            
            public override void processCancel(StandardDialog dialog) {
                this.page.close();
            }
            
            /// <summary>
            /// The page itself is passed to the base as the user control, with no mediator.
            /// </summary>
            public CustomOrientationPageHelper(CustomOrientationPage b, UserControl dummy0, Mediator dummy1) : 
                    base(dummy0, dummy1) {
                this.page = b;
                if ((b == null)) {
                    ObjectImpl.getClass(b);
                }
            }
        }
    }
}
