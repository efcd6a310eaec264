/*
 * Builds the push/pull overlay, where the user picks a face or a sketch, enters a depth and
 * optionally snaps to a fixed increment. The constructor creates and lays out the controls, then
 * takes the move-face and extrude-sketch mediators from the design context and configures them.
 * The constructor also names those mediators and builds the page helper, which runs apply, cancel
 * and refresh. The helper keeps the page's current mediator in step with its own and repopulates
 * the controls on each update. The depth decorator sends depth reads and writes to whichever of
 * the two mediators is active.
 */
using System;
using com.renvonix.ui;
using com.renvonix.utils;
using com.renvonix.client;
using com.renvonix.executive;
using com.renvonix.server;
using com.renvonix.executive.locale;
using com.renvonix.topology;
using com.renvonix.design.client;
using com.renvonix.design.ui;
using com.renvonix.engineering.ui;
using com.renvonix.parametrics;
using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.ui;
using com.ms.wfc.core;
using com.fenvovio.jgl;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using EventHandler = com.ms.wfc.core.EventHandler;

namespace com.renvonix.design.app 
{
    
    public class PushPullPage : StandardPage
    {
        
        /// <summary>
        /// Ties the depth edit to a parameter on the active operation: the face offset when moving
        /// faces, or the boundary-condition depth when extruding a sketch.
        /// </summary>
        [JavaFlags(32)] 
        public class DepthEquationDecorator: EquationDecorator
        {
            private PushPullPage page;
            
            /// <summary>
            /// The face mediator is checked first, so it wins if both are active. When neither is
            /// active, the face offset is still returned, so the edit always has a parameter to
            /// show.
            /// </summary>
            public override IParameter getParameter()
            {
                IParameter depth;
                if (page.faceMediator.isActive())
                {
                    depth = page.faceMediator.getOffset();
                }
                else
                {
                    if (page.sketchMediator.isActive())
                    {
                        depth = page.sketchMediator.getBoundaryConditionMediator().getDepth();
                    }
                    else
                    {
                        depth = page.faceMediator.getOffset();
                    }
                }
                return depth;
            }
            
            /// <summary>
            /// Unlike getParameter there is no fallback here: when neither mediator is active the
            /// value is dropped.
            /// </summary>
            public override void setParameterValue(System.Object value)
            {
                if (page.faceMediator.isActive())
                {
                    page.faceMediator.setOffset(value);
                }
                else
                {
                    if (page.sketchMediator.isActive())
                    {
                        page.sketchMediator.getBoundaryConditionMediator().setDepth(value);
                    }
                }
            }
            
            public DepthEquationDecorator(PushPullPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit) :
                    base(editor, edit)
            {
                this.page = page;
                if (page == null)
                {
                    ObjectImpl.getClass(page);
                }
            }
        }

        
        /// <summary>
        /// Connects the generic page machinery (apply, cancel, refresh, auto-apply) to this page's
        /// current mediator.
        /// </summary>
        [JavaFlags(32)] 
        public class PushPullPageHelper: PageHelper
        {
            private PushPullPage page;
            
            /// <summary>
            /// Adopts the helper's mediator as the page's mediator before anything else reads it.
            /// An inactive mediator closes the page; an active one refreshes the controls and the
            /// apply state.
            /// </summary>
            public override void updatePageHelper(System.Object argument)
            {
                if (this.page.mediator != getMediator())
                {
                    this.page.mediator = (DesignStateMediator)getMediator();
                }
                if (!this.page.mediator.isActive())
                {
                    processCancelNotStay();
                }
                else
                {
                    this.page.populate();
                    this.page.helper.checkDialogApply();
                }
            }
            
            public override bool canEnableApply(StandardOverlay dialog)
            {
                // With no mediator there is nothing to block, so apply stays enabled; otherwise
                // the mediator decides whether its state can be committed.
                bool apply = (getMediator() == null || getMediator().canCommit());

                return apply;
            }
            
            public override bool processApply(StandardOverlay dialog)
            {
                // The wait cursor is shown while the preview is applied, and the finally block
                // restores the old cursor even if applyPreviewOperation throws. The method reports
                // success whenever the call returns.
                Cursor currentCursor = dialog.getCursor();
                try
                {
                    dialog.setCursor(Cursor.WAIT);
                    this.page.mediator.applyPreviewOperation();
                }
                finally
                {
                    dialog.setCursor(currentCursor);
                }
                bool result = true;

                return result;
            }
            
            public override void processCancelStay(StandardOverlay dialog)
            {
                // Cancelling while the page stays open discards the previewed change but keeps the
                // operation going.
                this.page.mediator.resetPreviewOperation();
            }
            
            public override void preProcessCancel(StandardOverlay dialog)
            {
                // Before cancel processing runs, the pending preview is applied, so it is kept
                // rather than thrown away.
                processApply(dialog);
            }
            
            public override void processRefresh(StandardOverlay overlay)
            {
                // Focus moves to the depth edit first and then to the selection list, so after a
                // refresh the selection list ends up with focus.
                this.page.setActiveControl(this.page.depthEdit);
                this.page.setActiveControl(this.page.selectFacesList);
            }
            
            public override void processAutoApply(bool isChecked)
            {
                // One checkbox drives both flags, so shaded preview and auto-commit are always
                // turned on or off together.
                this.page.mediator.setIsShadedPreview(isChecked);
                this.page.mediator.setIsAutoCommit(isChecked);
            }
            
            public PushPullPageHelper(PushPullPage page, UserControl control, Mediator mediator):
                    base(control, mediator)
            {
                this.page = page;
                if (page == null)
                {
                    ObjectImpl.getClass(page);
                }
            }
        }
        private PageHelper helper;
        private bool insideChange;
        private DesignEditor owner;
        private EquationDecorator depthDecorator;
        private EquationDecorator incrementDecorator;
        /// <summary>
        /// The mediator the page currently drives. It starts as the sketch mediator and can be
        /// replaced by the helper's mediator on update.
        /// </summary>
        private DesignStateMediator mediator;
        private MoveFaceMediator faceMediator;
        private ExtrudeSketchMediator sketchMediator;
        private FlatGroupBox selectFacesGroupBox;
        private FlatGroupBox distanceGroupBox;
        private FlatGroupBox snapGroupBox;
        private FlatLabel selectFacesLabel;
        private IconListBox selectFacesList;
        private FlatLabel depthLabel;
        private DistanceEdit depthEdit;
        private FlatCheckBox snapIncrementCheck;
        private DistanceEdit incrementEdit;
        
        public PushPullPage(DesignEditor owner) : base()
        {
            this.selectFacesGroupBox = new FlatGroupBox();
            this.distanceGroupBox = new FlatGroupBox();
            this.snapGroupBox = new FlatGroupBox();
            this.selectFacesLabel = new FlatLabel();
            this.selectFacesList = new IconListBox();
            this.depthLabel = new FlatLabel();
            this.depthEdit = new DistanceEdit();
            this.snapIncrementCheck = new FlatCheckBox();
            this.incrementEdit = new DistanceEdit();
            setLocalizationMode(2);
            this.owner = owner;
            // Both distance edits share the owner's design context and are given it before the
            // form is built.
            DesignContext context = owner.getContext();
            this.depthEdit.setContext(context);
            this.incrementEdit.setContext(context);
            initForm();
            setLayout(0);
            // initMediator must run before initResources, which reads faceMediator's name and
            // would find no mediator otherwise.
            initMediator();
            initResources();
            setHelpID("overlay_pushpull_face");
        }
        
        public override void showPage()
        {
            // The page is shown first and then filled, so the controls reflect the mediator state
            // at display time.
            PageHelper.showPageAsOverlay(owner, this, helper, 772);
            populate();
        }
        
        public virtual void populate()
        {
            // Snap controls are enabled only for face moves. For example, with the face mediator
            // active and both snap and snap-increment on, the checkbox and the increment edit are
            // enabled; with a sketch active, both are disabled whatever the snap flags say.
            if (faceMediator.isActive())
            {
                this.snapIncrementCheck.setEnabled(true);
                if (mediator.isEnableSnap() && mediator.isSnapIncrement())
                {
                    this.incrementEdit.setEnabled(true);
                }
                else
                {
                    this.incrementEdit.setEnabled(false);
                }
            }
            else
            {
                this.snapIncrementCheck.setEnabled(false);
                this.incrementEdit.setEnabled(false);
            }
            setMoveFaceList();
            setIncrement();
            this.depthDecorator.resetValue();
            setShadedPreviewCheck(mediator.isShadedPreview());
            // The checkbox's checked state follows the mediator's snap flags even when the
            // checkbox itself is disabled.
            if (mediator.isEnableSnap() && mediator.isSnapIncrement())
            {
                setSnapIncrementCheck(true);
            }
            else
            {
                setSnapIncrementCheck(false);
            }
            this.helper.checkDialogOk();
        }
        
        private void setMoveFaceList()
        {
            // The list always ends with exactly one item: a blank placeholder, or a localized
            // label when a usable sketch or a non-empty face set is present. Index 0 can therefore
            // always be selected, and the begin/end update pair redraws the list only once.
            this.selectFacesList.beginUpdate();
            this.selectFacesList.removeAll();
            this.selectFacesList.addItem(" ");
            if (mediator is ExtrudeSketchMediator)
            {
                IDesignSketch sketch = ((ExtrudeSketchMediator)mediator).getSketch();
                if (sketch != null)
                {
                    if (mediator.isSketchAvailable(sketch))
                    {
                        this.selectFacesList.removeAll();
                        this.selectFacesList.addItem("  " + LString.getLocalizedString("PUSH_PULL_SKETCH_SELECTED"));
                    }
                }
            }
            if (mediator is MoveFaceMediator)
            {
                if (((MoveFaceMediator)mediator).getMoveFaces() != null)
                {
                    if (!((MoveFaceMediator)mediator).getMoveFaces().isEmpty())
                    {
                        this.selectFacesList.removeAll();
                        this.selectFacesList.addItem("  " + LString.getLocalizedString("PUSH_PULL_PLANARFACE_SELECTED"));
                    }
                }
            }
            this.selectFacesList.setSelectedIndex(0);
            this.selectFacesList.endUpdate();
        }
        
        private void setSketchList(IDesignSketch sketch)
        {
            this.selectFacesList.removeAll();
            if (sketch != null)
            {
                IAdapter adapter = owner.getAdapterSelector().forceAdapter(sketch);
                this.selectFacesList.addItem(adapter);
            }
            this.helper.checkDialogOk();
        }
        
        private void setShadedPreviewCheck(bool isChecked)
        {
        }
        
        private void setSnapIncrementCheck(bool isChecked)
        {
            this.snapIncrementCheck.setChecked(isChecked);
        }
        
        private void setIncrement()
        {
            // Only the move-face mediator carries a depth increment; for a sketch the edit keeps
            // its previous value.
            if (mediator is MoveFaceMediator)
            {
                double increment = ((MoveFaceMediator)mediator).getDepthIncrement();
                this.incrementEdit.setValue(increment);
            }
        }
        
        [JavaFlags(4)] 
        public override void onCreateHandle(Event e)
        {
            base.onCreateHandle(e);
            // The OK state is checked again once the window handle exists.
            this.helper.checkDialogOk();
        }
        
        [JavaFlags(4)] 
        public override void childGotFocus(Control child)
        {
        }
        
        [JavaFlags(4)] 
        public override void onLeave(Event e)
        {
            base.onLeave(e);
            childGotFocus(this);
        }
        
        private void  initMediator()
        {
            // Face moves look for face picks; the sketch mediator looks for a sketch pick and
            // starts with overlay control, shaded preview, snapping to geometry, union, not
            // reversed and not thin.
            this.faceMediator = owner.getContext().getMoveFaceMediator();
            this.faceMediator.setCurrentInterestArea(MoveFaceMediator.SELECT_MOVE_FACES);
            this.faceMediator.setMoveType(4);
            this.sketchMediator = owner.getContext().getExtrudeSketchMediator();
            this.sketchMediator.setCurrentInterestArea(SketchOperationMediator.SELECT_SKETCH);
            this.sketchMediator.setIsOverlayControl(true);
            this.sketchMediator.setIsShadedPreview(true);
            this.sketchMediator.setIsEnableSnap(true);
            this.sketchMediator.setIsSnapGeometry(true);
            this.sketchMediator.setOperator(BooleanOperator.UNION_OPERATOR);
            this.sketchMediator.setReversed(false);
            this.sketchMediator.setThin(false);
            // The sketch mediator is the page's starting mediator, and the helper is built around
            // it.
            this.mediator = this.sketchMediator;
            this.depthDecorator = new PushPullPage.DepthEquationDecorator(this, owner, this.depthEdit);
            this.depthDecorator.setControlID("depthDecorator");
            this.helper = new PushPullPage.PushPullPageHelper(this, this, this.mediator);
        }
        
        private void  initResources()
        {
            String name = this.faceMediator.getName();
            // A name is assigned only when none exists, so a name already set on a reused mediator
            // is kept.
            if (name == null || name == "")
            {
                this.faceMediator.setName(this.faceMediator.getIndexedName(LString.getLocalizedString("LopMoveFace")));
            }
            name = this.sketchMediator.getName();
            if (name == null || name == "")
            {
                this.sketchMediator.setName(this.sketchMediator.getIndexedName(LString.getLocalizedString("DLG_ExtrudeSketchPage_502")));
            }
            this.selectFacesList.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
        }
        
        private void onTextChangeForIncrement(Object sender, Event e)
        {
            // The typed increment reaches the mediator only during a face move.
            if (mediator is MoveFaceMediator)
            {
                ((MoveFaceMediator)mediator).setDepthIncrement(this.incrementEdit.getDoubleValue());
            }
        }
        
        private void onClearAllItems(Object sender, Event e)
        {
            // Empties the current mediator's whole selection.
            this.mediator.removeAll();
        }
        private void onRemoveItems(Object sender, Event e)
        {
            this.mediator.selectAll(AdapterSelector.getAllSources(this.selectFacesList.getUnselectedItems()));
        }
        
        private void onShadedPreview(Object sender, Event e)
        {
            bool enabled = ((FlatCheckBox)(sender)).getChecked();
            this.mediator.setIsShadedPreview(enabled);
            this.mediator.setIsAutoCommit(enabled);
        }
        
        private void onSnapIncrement(Object sender, Event e)
        {
            // Snapping is always switched on, and geometry snapping is set to the opposite of
            // increment snapping (snapIncrement XOR true). For example, checking the box gives
            // increment snap on and geometry snap off; unchecking it gives the reverse. populate
            // then updates whether the increment edit is enabled.
            bool changeSnap = true;
            bool snapIncrement = ((FlatCheckBox)(sender)).getChecked();
            this.mediator.setIsEnableSnap(changeSnap);
            this.mediator.setIsSnapIncrement(snapIncrement);
            this.mediator.setIsSnapGeometry((snapIncrement ^ changeSnap));
            populate();
        }
        private void  initForm()
        {
            this.setSize(new ms.wfc.ui.Point(480, 70));
            this.setText(LString.getLocalizedString("PUSH_PULL_FACE"));
            this.setIcon(LImageList.getLocalizedImageList("OVERLAY_ICONS").getIcon(LInteger.getLocalizedInteger("COMMAND_PUSH_PULL_FACE_ICON_24")));
            this.selectFacesGroupBox.setControlID("selectFacesGroupBox");
            this.selectFacesGroupBox.setLocation(new ms.wfc.ui.Point(0, -6));
            this.selectFacesGroupBox.setSize(new ms.wfc.ui.Point(220, 38));
            this.selectFacesGroupBox.setTabIndex(14);
            this.selectFacesGroupBox.setTabStop(false);
            this.selectFacesLabel.setControlID("selectFacesLabel");
            this.selectFacesLabel.setLocation(new ms.wfc.ui.Point(5, 14));
            this.selectFacesLabel.setSize(new ms.wfc.ui.Point(65, 20));
            this.selectFacesLabel.setTabIndex(0);
            this.selectFacesLabel.setTabStop(false);
            this.selectFacesLabel.setText(LString.getLocalizedString("PUSH_PULL_SELECTION"));
            this.selectFacesLabel.setTextAlign(17);
            this.selectFacesList.setControlID("selectFacesList");
            this.selectFacesList.setLocation(new ms.wfc.ui.Point(70, 13));
            this.selectFacesList.setSize(new ms.wfc.ui.Point(140, 24));
            this.selectFacesList.setTabIndex(1);
            this.selectFacesList.setText("");
            this.selectFacesList.setSelectionMode(3);
            this.selectFacesList.setUseTabStops(true);
            // Both the clear-all and the remove-items events go to onClearAllItems, so either one
            // empties the mediator's whole selection.
            this.selectFacesList.addOnClearAllItems(new EventHandler(this.onClearAllItems));
            this.selectFacesList.addOnRemoveItems(new EventHandler(this.onClearAllItems));
            this.distanceGroupBox.setControlID("distanceGroupBox");
            this.distanceGroupBox.setLocation(new ms.wfc.ui.Point(240, -6));
            this.distanceGroupBox.setSize(new ms.wfc.ui.Point(190, 38));
            this.distanceGroupBox.setTabIndex(15);
            this.distanceGroupBox.setTabStop(false);
            this.depthLabel.setControlID("depthLabel");
            this.depthLabel.setLocation(new ms.wfc.ui.Point(5, 14));
            this.depthLabel.setSize(new ms.wfc.ui.Point(50, 20));
            this.depthLabel.setTabIndex(2);
            this.depthLabel.setText(LString.getLocalizedString("PUSH_PULL_DEPTH"));
            this.depthLabel.setTextAlign(17);
            this.depthEdit.setControlID("depthEdit");
            this.depthEdit.setLocation(new ms.wfc.ui.Point(57, 12));
            this.depthEdit.setSize(new ms.wfc.ui.Point(120, 20));
            this.depthEdit.setTabIndex(3);
            this.depthEdit.setText("");
            this.snapGroupBox.setControlID("snapGroupBox");
            this.snapGroupBox.setLocation(new ms.wfc.ui.Point(0, 30));
            this.snapGroupBox.setSize(new ms.wfc.ui.Point(220, 38));
            this.snapGroupBox.setTabIndex(16);
            this.snapGroupBox.setTabStop(false);
            this.snapIncrementCheck.setControlID("snapIncrementCheck");
            this.snapIncrementCheck.setLocation(new ms.wfc.ui.Point(5, 12));
            this.snapIncrementCheck.setSize(new ms.wfc.ui.Point(105, 20));
            this.snapIncrementCheck.setTabIndex(8);
            this.snapIncrementCheck.setText(LString.getLocalizedString("PUSH_PULL_SNAP_EVERY"));
            this.snapIncrementCheck.setChecked(false);
            this.snapIncrementCheck.setThreeState(false);
            this.snapIncrementCheck.setCheckState(CheckState.UNCHECKED);
            this.snapIncrementCheck.addOnClick(new EventHandler(this.onSnapIncrement));
            this.incrementEdit.setControlID("increment");
            this.incrementEdit.setLocation(new ms.wfc.ui.Point(110, 12));
            this.incrementEdit.setSize(new ms.wfc.ui.Point(100, 20));
            this.incrementEdit.setTabIndex(9);
            // The increment edit accepts plain distances only, not equations.
            this.incrementEdit.setAcceptEquations(false);
            this.incrementEdit.addOnValueChanged(new EventHandler(this.onTextChangeForIncrement));
            // Each group box owns its label and its edit; the page itself holds only the three
            // group boxes.
            this.setNewControls(new Control[]{this.selectFacesGroupBox, this.distanceGroupBox, this.snapGroupBox});
            this.selectFacesGroupBox.setNewControls(new Control[]{this.selectFacesLabel, this.selectFacesList});
            this.distanceGroupBox.setNewControls(new Control[]{this.depthLabel, this.depthEdit});
            this.snapGroupBox.setNewControls(new Control[]{this.snapIncrementCheck, this.incrementEdit});
        }
    }
}
