/*
 * Provides the page that gathers a revolve feature's sketch, axis, angle, thin-wall offsets, gap
 * type and name, and shows it as a boss or a cut, thin or not. The show methods put the operator
 * and thin flag on the shared revolve mediator, then showPage sizes the page, sets its text,
 * places it in the owner's dialog and asks the page helper to refresh. Each refresh either cancels
 * the dialog when the mediator is no longer active or copies the mediator's state back into the
 * controls. Edits flow the other way through event handlers and the three equation decorators,
 * which write straight into the mediator, while the insideChange flag keeps the page from
 * repopulating itself during a name edit.
 */
using System;
using com.renvonix.design;
using com.renvonix.design.app;
using com.renvonix.design.client;
using com.renvonix.engineering;
using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.topology;
using com.renvonix.ui;
using com.renvonix.utils;
using com.ms.wfc.core;

namespace com.renvonix.design.app
{
    public class RevolveSketchPage : StandardPage
    {
        // inner classes
        public class RevolveAngleDecorator : EquationDecorator
        {
            /// <summary>
            /// Back-reference used to reach the page's mediator on every read and write, so the
            /// decorator always works with the mediator the page currently holds.
            /// </summary>
            private RevolveSketchPage page;

            /// <summary>
            /// Supplies the revolve angle parameter that the decorator shows in its angle edit box;
            /// the value is read from the mediator each call and not cached here.
            /// </summary>
            public override IParameter getParameter()
            {
                return this.page.mediator.getRevolveAngle();
            }

            /// <summary>
            /// Passes the value taken from the edit box to the mediator unchanged, leaving any
            /// conversion or checking to the mediator.
            /// </summary>
            public override void setParameterValue(Object value)
            {
                this.page.mediator.setRevolveAngle(value);
            }

            public RevolveAngleDecorator(RevolveSketchPage revolveSketchPage, IEngineeringWorkspaceEditor editor, MeasurementEdit mEdit)
                : base(editor, mEdit)
            {
                this.page = revolveSketchPage;
            }
        }

        public class InsideOffsetDecorator : EquationDecorator
        {
            private RevolveSketchPage page;

            public override IParameter getParameter()
            {
                // Casts the page's mediator to ThinSketchMediator to reach the inside offset, so
                // this decorator relies on the mediator also being a ThinSketchMediator.
                return ((ThinSketchMediator)this.page.mediator).getInsideOffset();
            }

            /// <summary>
            /// Writes the inside offset through the same cast, so reads and writes both go to the
            /// one mediator object.
            /// </summary>
            public override void setParameterValue(Object value)
            {
                ((ThinSketchMediator)this.page.mediator).setInsideOffset(value);
            }

            public InsideOffsetDecorator(RevolveSketchPage revolveSketchPage, IEngineeringWorkspaceEditor editor, MeasurementEdit mEdit)
                : base(editor, mEdit)
            {
                this.page = revolveSketchPage;
            }
        }

        public class OutsideOffsetDecorator : EquationDecorator
        {
            private RevolveSketchPage page;

            public override IParameter getParameter()
            {
                // Same pattern as the inside offset, but bound to the outside offset parameter of
                // the thin mediator.
                return ((ThinSketchMediator)this.page.mediator).getOutsideOffset();
            }

            /// <summary>
            /// Writes the outside offset through the same cast used for reading it.
            /// </summary>
            public override void setParameterValue(Object value)
            {
                ((ThinSketchMediator)this.page.mediator).setOutsideOffset(value);
            }

            public OutsideOffsetDecorator(RevolveSketchPage revolveSketchPage, IEngineeringWorkspaceEditor editor, MeasurementEdit mEdit)
                : base(editor, mEdit)
            {
                this.page = revolveSketchPage;
            }
        }

        public class RevolvePageHelper : PageHelper
        {
            private RevolveSketchPage page;

            /// <summary>
            /// Runs whenever the page should catch up with the mediator. An inactive mediator means
            /// the operation has ended, so the dialog is cancelled instead of refreshed; otherwise
            /// the controls are repopulated first and checkDialogOk runs afterwards, so the OK
            /// check sees the values just loaded.
            /// </summary>
            public override void updatePageHelper(Object argument)
            {
                if (!((Mediator)this.page.mediator).isActive())
                {
                    processCancel(this.getDialog());
                }
                else
                {
                    this.page.populateDialog();
                    this.checkDialogOk();
                }
            }

            public RevolvePageHelper(RevolveSketchPage revolveSketchPage, global::com.ms.wfc.ui.UserControl control, Mediator mediator)
                : base(control, mediator)
            {
                this.page = revolveSketchPage;
            }
        }

        /// <summary>
        /// Creates tree adapters for block primitives; the page registers it with the owner's
        /// adapter selector on construction and removes it on dispose.
        /// </summary>
        public class BlockPrimitiveSponsor : FactorySponsor
        {
            private RevolveSketchPage page;
            public readonly AdapterSelector selector;

            /// <summary>
            /// Takes the source as an IBlockPrimitive, so a source of any other type throws
            /// InvalidCastException, and returns a TreeAdapter labelled with the localized sketch
            /// line caption and tied to this sponsor's selector.
            /// </summary>
            public override Object newInstance(Object source)
            {
                IBlockPrimitive primitive = (IBlockPrimitive)source;
                FigureUV figure = primitive.getFigure();
                String lineName = LString.getLocalizedString("RENVONIX_SKETCH_LINE");
                return new TreeAdapter(this.selector, source, lineName, 0, 0, true);
            }

            public BlockPrimitiveSponsor(RevolveSketchPage revolveSketchPage, global::java.lang.Class type, AdapterSelector selector)
                : base(type)
            {
                this.page = revolveSketchPage;
                this.selector = selector;
            }
        }

        // generated member variables
        private com.renvonix.engineering.ui.DistanceEdit insideEdit;
        private com.renvonix.engineering.ui.DistanceEdit outsideEdit;
        private com.renvonix.ui.FlatLabel insideLabel;
        private com.renvonix.ui.FlatLabel axisLabel;
        private com.renvonix.engineering.ui.AngleEdit angleEdit;
        private com.renvonix.ui.FlatGroupBox thinBox;
        private com.renvonix.ui.FlatLabel label5;
        private com.renvonix.ui.FlatLabel label2;
        private com.renvonix.ui.FlatLabel outsideLabel;
        private com.renvonix.ui.FlatListBox axisList;
        private com.renvonix.ui.IconListBox sketchList;
        private com.renvonix.ui.FlatEdit nameEdit;
        private com.renvonix.ui.FlatLabel nameLabel;
        private com.renvonix.ui.FlatLabel gapTypeLabel;
        private com.renvonix.ui.FlatComboBox gapTypeCombo;

        public Container components;
        /// <summary>
        /// Layout indexes passed to setLayout; setDialogSize uses the literal values 0 for thin and
        /// 1 for non-thin, matching these two constants.
        /// </summary>
        private const int LAYOUT_THIN = 0;
        private const int LAYOUT_THICK = 1;
        private FactorySponsor primitiveSponsor;
        private RevolveSketchMediator mediator;
        private PageHelper helper;
        /// <summary>
        /// Set only while the name typed by the user is being pushed into the mediator; while it is
        /// true, populateDialog and setNameEdit do nothing, so the page does not rewrite the name
        /// box it is reading from.
        /// </summary>
        private bool insideChange;
        private DesignEditor owner;
        /// <summary>
        /// The three decorators tie the angle, inside and outside edit boxes to mediator
        /// parameters; their buddies are cleared in onDispose.
        /// </summary>
        private EquationDecorator angleDecorator;
        private EquationDecorator insideDecorator;
        private EquationDecorator outsideDecorator;

        /// <summary>
        /// Order matters here: every control is created before initForm lays them out, and the
        /// three measurement edits get the design context first. initMediator comes after initForm
        /// because the decorators wrap the edit boxes and the helper wraps this page. The sponsor
        /// is registered only when one was built, and the caption labels are attached last.
        /// </summary>
        public RevolveSketchPage(DesignEditor owner)
        {
            this.insideChange = false;
            this.components = new Container();
            this.insideEdit = new DistanceEdit();
            this.outsideEdit = new DistanceEdit();
            this.insideLabel = new FlatLabel();
            this.axisLabel = new FlatLabel();
            this.angleEdit = new AngleEdit();
            this.thinBox = new FlatGroupBox();
            this.label5 = new FlatLabel();
            this.label2 = new FlatLabel();
            this.outsideLabel = new FlatLabel();
            this.axisList = new FlatListBox();
            this.sketchList = new IconListBox();
            this.nameEdit = new FlatEdit();
            this.nameLabel = new FlatLabel();
            this.gapTypeLabel = new FlatLabel();
            this.gapTypeCombo = new FlatComboBox();
            base.setLocalizationMode(2);
            this.owner = owner;
            DesignContext context = owner.getContext();
            this.insideEdit.setContext(context);
            this.outsideEdit.setContext(context);
            this.angleEdit.setContext(context);
            this.initForm();
            this.initMediator();
            this.primitiveSponsor = this.newPrimitiveSponsor(owner.getAdapterSelector());
            if (this.primitiveSponsor != null)
            {
                owner.getAdapterSelector().registerSponsor(this.primitiveSponsor);
            }
            this.initUIScheme();
        }

        /// <summary>
        /// Solid boss: union operator with the thin flag cleared, set before showPage reads them to
        /// pick size, title and visible controls.
        /// </summary>
        public virtual void showBoss()
        {
            this.mediator.setOperator(BooleanOperator.UNION_OPERATOR);
            this.mediator.setThin(false);
            this.showPage();
        }

        /// <summary>
        /// Solid cut: subtraction operator, thin flag cleared.
        /// </summary>
        public virtual void showCut()
        {
            this.mediator.setOperator(BooleanOperator.SUBTRACTION_OPERATOR);
            this.mediator.setThin(false);
            this.showPage();
        }

        /// <summary>
        /// The height comes from the thin flag before the page is put in the dialog, and control
        /// visibility is applied after it is shown. The final updatePageHelper call copies the
        /// mediator's current state into the controls, or cancels the dialog if the mediator is no
        /// longer active.
        /// </summary>
        public override void showPage()
        {
            this.setDialogSize(this.mediator.isThin());
            this.initResources();
            this.setDialogText();
            PageHelper.showPageInDialog(this.owner, this, this.helper);
            this.setControlVisibility(this.mediator.isThin());
            this.helper.updatePageHelper(null);
        }

        /// <summary>
        /// Thin boss: union operator with the thin flag set, which later makes the wall offset
        /// controls and gap type visible.
        /// </summary>
        public virtual void showThinBoss()
        {
            this.mediator.setOperator(BooleanOperator.UNION_OPERATOR);
            this.mediator.setThin(true);
            this.showPage();
        }

        /// <summary>
        /// Thin cut: subtraction operator with the thin flag set.
        /// </summary>
        public virtual void showThinCut()
        {
            this.mediator.setOperator(BooleanOperator.SUBTRACTION_OPERATOR);
            this.mediator.setThin(true);
            this.showPage();
        }

        /// <summary>
        /// Re-runs the OK check once the window handle exists, after the base class has finished
        /// creating it.
        /// </summary>
        public override void onCreateHandle(global::com.ms.wfc.core.Event @event)
        {
            base.onCreateHandle(@event);
            this.helper.checkDialogOk();
        }

        /// <summary>
        /// Takes the revolve mediator from the owner's design context, so the page works on that
        /// context's mediator and does not create its own. The decorators get fixed control IDs,
        /// and the helper is given this page both as page and as user control.
        /// </summary>
        private void initMediator()
        {
            this.mediator = this.owner.getContext().getRevolveSketchMediator();
            this.angleDecorator = new RevolveAngleDecorator(this, this.owner, this.angleEdit);
            this.angleDecorator.setControlID("angleDecorator");
            this.insideDecorator = new InsideOffsetDecorator(this, this.owner, this.insideEdit);
            this.insideDecorator.setControlID("insideDecorator");
            this.outsideDecorator = new OutsideOffsetDecorator(this, this.owner, this.outsideEdit);
            this.outsideDecorator.setControlID("outsideDecorator");
            this.helper = new RevolvePageHelper(this, this, this.mediator);
        }

        /// <summary>
        /// Fills captions and the icon list each time the page is shown. A default name is set only
        /// when the mediator has none, using getIndexedName on the localized base name, so a name
        /// the user already gave is kept.
        /// </summary>
        private void initResources()
        {
            this.label5.setText(LString.getLocalizedString("REVOLVE_ITEMS"));
            this.label2.setText(LString.getLocalizedString("REVOLVE_ANGLE"));
            this.axisLabel.setText(LString.getLocalizedString("REVOLVE_AXIS"));
            this.thinBox.setText(LString.getLocalizedString("REVOLVE_THIN"));
            this.outsideLabel.setText(LString.getLocalizedString("REVOLVE_OUTSIDE"));
            this.insideLabel.setText(LString.getLocalizedString("REVOLVE_INSIDE"));
            this.sketchList.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
            if (this.mediator.getName() == null)
            {
                this.mediator.setName(this.mediator.getIndexedName(LString.getLocalizedString("DLG_RevolveSketchPage_672")));
            }
        }

        private void initUIScheme()
        {
            this.sketchList.setCaptionLabel(this.label5);
            this.nameEdit.setCaptionLabel(this.nameLabel);
            this.insideEdit.setCaptionLabel(this.insideLabel);
            this.outsideEdit.setCaptionLabel(this.outsideLabel);
        }

        /// <summary>
        /// Copies every mediator value into the controls: title, sketch, axis, the three decorated
        /// values through resetValue, name, gap type and the bold interest label. The whole refresh
        /// is skipped while insideChange is set, so a mediator change caused by typing the name
        /// cannot reset the other controls during that edit.
        /// </summary>
        private void populateDialog()
        {
            if (!this.insideChange)
            {
                this.setDialogText();
                this.setSketchList(this.mediator.getSketch());
                this.setAxisList(this.mediator.getAxisSelection());
                this.angleDecorator.resetValue();
                this.insideDecorator.resetValue();
                this.outsideDecorator.resetValue();
                this.setNameEdit(this.mediator.getName());
                this.setGapType(this.mediator.getGapType());
                this.setInterestAreas(this.mediator.getCurrentInterestArea());
            }
        }

        /// <summary>
        /// Sets the page title and help ID, then copies the title to the dialog when the helper
        /// already has one; before the page is shown there may be no dialog, and only the page text
        /// is set.
        /// </summary>
        private void setDialogText()
        {
            this.setPageText();
            StandardDialog dialog = this.helper.getDialog();
            if (dialog != null)
            {
                dialog.setText(this.getText());
            }
        }

        /// <summary>
        /// Chooses one of four tags from the operator and the thin flag, and uses it both as the
        /// localization key for the title and as the help ID. For example, subtraction with thin
        /// set gives "Revolve_Thin_Cut"; any operator other than subtraction is treated as a boss.
        /// </summary>
        private void setPageText()
        {
            String tag;
            if (this.mediator.getOperator().Equals(BooleanOperator.SUBTRACTION_OPERATOR))
            {
                if (this.mediator.isThin())
                {
                    tag = "Revolve_Thin_Cut";
                }
                else
                {
                    tag = "Revolve_Cut";
                }
            }
            else
            {
                if (this.mediator.isThin())
                {
                    tag = "Revolve_Thin_Boss";
                }
                else
                {
                    tag = "Revolve_Boss";
                }
            }
            this.setText(LString.getLocalizedString(tag));
            this.setHelpID(tag);
        }

        /// <summary>
        /// The combo index is the gap type value itself, so the order of the three items built in
        /// initForm must match the mediator's gap type numbering.
        /// </summary>
        private void setGapType(int typeIndex)
        {
            this.gapTypeCombo.setSelectedIndex(typeIndex);
        }

        /// <summary>
        /// Sends the newly selected combo index to the mediator as the gap type, with no mapping
        /// between them.
        /// </summary>
        private void onGapTypeChanged(Object sender, Event @event)
        {
            int selectedIndex = this.gapTypeCombo.getSelectedIndex();
            this.mediator.setGapType(selectedIndex);
        }

        /// <summary>
        /// Pushes the typed name into the mediator while holding the mediator's lock and with
        /// insideChange raised, so any refresh triggered by setName during this call skips
        /// repopulating the dialog. The flag is cleared again before the lock is released.
        /// </summary>
        private void onTextChangeForName(Object sender, Event @event)
        {
            lock (this.mediator)
            {
                this.insideChange = true;
                this.mediator.setName(this.nameEdit.getText());
                this.insideChange = false;
            }
        }

        /// <summary>
        /// Entering either offset edit box sets the mediator's interest area to UNSPECIFIED, so
        /// none of the interest labels is bolded for those fields.
        /// </summary>
        private void onThicknessEnter(Object source, Event e)
        {
            this.mediator.setCurrentInterestArea(Mediator.UNSPECIFIED);
        }

        /// <summary>
        /// Thin mode needs room for the thin group box: height 190 with the name row at 170,
        /// against 93 and 73 otherwise. These values replace the size and name position set in
        /// initForm.
        /// </summary>
        private void setDialogSize(bool isThin)
        {
            this.setHeight(isThin ? 190 : 93);
            this.nameLabel.setTop(isThin ? 170 : 73);
            this.nameEdit.setTop(isThin ? 170 : 73);
            this.setLayout(isThin ? 0 : 1);
        }

        /// <summary>
        /// Shows or hides every thin-only control together: the group box, both offset labels and
        /// edits, and the gap type label and combo.
        /// </summary>
        private void setControlVisibility(bool isThin)
        {
            this.thinBox.setVisible(isThin);
            this.insideLabel.setVisible(isThin);
            this.insideEdit.setVisible(isThin);
            this.outsideLabel.setVisible(isThin);
            this.outsideEdit.setVisible(isThin);
            this.gapTypeCombo.setVisible(isThin);
            this.gapTypeLabel.setVisible(isThin);
        }

        /// <summary>
        /// Clears the axis list and adds at most one item, the adapter the owner's selector returns
        /// for the axis; a null axis leaves the list empty.
        /// </summary>
        private void setAxisList(Object axis)
        {
            this.axisList.removeAll();
            if (axis != null)
            {
                this.axisList.addItem(this.owner.getAdapterSelector().getAdapter(axis));
            }
        }

        /// <summary>
        /// Same one-item rule as the axis list: the list is emptied, and the adapter for the
        /// current sketch is added only when there is one.
        /// </summary>
        private void setSketchList(IDesignSketch sketch)
        {
            this.sketchList.removeAll();
            if (sketch != null)
            {
                this.sketchList.addItem(this.owner.getAdapterSelector().getAdapter(sketch));
            }
        }

        /// <summary>
        /// Bolds the caption of the field that matches the current interest area and sets the other
        /// two to the normal font. For example, SELECT_AXIS bolds only the axis label; an area none
        /// of them matches leaves all three normal.
        /// </summary>
        private void setInterestAreas(InterestArea currentInterestArea)
        {
            this.label2.setFont((currentInterestArea != RevolveSketchMediator.SET_REVOLVE_ANGLE) ? StandardPage.NORMAL_FONT : StandardPage.BOLD_FONT);
            this.axisLabel.setFont((currentInterestArea != RevolveSketchMediator.SELECT_AXIS) ? StandardPage.NORMAL_FONT : StandardPage.BOLD_FONT);
            this.gapTypeLabel.setFont((currentInterestArea != ThinSketchMediator.GAP_TYPE) ? StandardPage.NORMAL_FONT : StandardPage.BOLD_FONT);
        }

        /// <summary>
        /// Maps the focused child to an interest area. Focus on the axis list, angle edit or gap
        /// type combo selects its own area, and focus on any other child, the sketch list included,
        /// ends in the last branch and sets SELECT_SKETCH.
        /// </summary>
        public override void childGotFocus(global::com.ms.wfc.ui.Control child)
        {
            base.childGotFocus(child);
            if (child == this.sketchList)
            {
                this.mediator.setCurrentInterestArea(SketchOperationMediator.SELECT_SKETCH);
            }
            if (child == this.axisList)
            {
                this.mediator.setCurrentInterestArea(RevolveSketchMediator.SELECT_AXIS);
            }
            else
            {
                if (child == this.angleEdit)
                {
                    this.mediator.setCurrentInterestArea(RevolveSketchMediator.SET_REVOLVE_ANGLE);
                }
                else
                {
                    if (child == this.gapTypeCombo)
                    {
                        this.mediator.setCurrentInterestArea(ThinSketchMediator.GAP_TYPE);
                    }
                    else
                    {
                        this.mediator.setCurrentInterestArea(SketchOperationMediator.SELECT_SKETCH);
                    }
                }
            }
        }

        /// <summary>
        /// Undoes what the constructor set up outside the page: the sponsor is removed from the
        /// owner's adapter selector, and each decorator's buddy is set to null.
        /// </summary>
        public override void onDispose(Event @event)
        {
            base.onDispose(@event);
            if (this.primitiveSponsor != null)
            {
                this.owner.getAdapterSelector().removeSponsor(this.primitiveSponsor);
            }
            this.angleDecorator.setBuddy(null);
            this.insideDecorator.setBuddy(null);
            this.outsideDecorator.setBuddy(null);
        }

        /// <summary>
        /// A click on the page itself returns the interest area to sketch selection.
        /// </summary>
        private void RevolveSketchPage_click(Object source, Event e)
        {
            this.mediator.setCurrentInterestArea(SketchOperationMediator.SELECT_SKETCH);
        }

        /// <summary>
        /// Refuses to overwrite the name box while the page is itself writing the typed name to the
        /// mediator.
        /// </summary>
        private void setNameEdit(String name)
        {
            if (!this.insideChange)
            {
                this.nameEdit.setText(name);
            }
        }

        /// <summary>
        /// Clears all of the mediator's items through mediator.removeAll, rather than clearing the
        /// list box directly.
        /// </summary>
        private void onClearAllItems(Object sender, Event @event)
        {
            this.mediator.removeAll();
        }

        private void onRemoveItems(Object sender, Event @event)
        {
            this.mediator.selectAll(AdapterSelector.getAllSources(this.sketchList.getUnselectedItems()));
        }

        /// <summary>
        /// Builds the sponsor for the IBlockPrimitive type, sharing the owner's adapter selector so
        /// the adapters it creates come from that selector.
        /// </summary>
        private FactorySponsor newPrimitiveSponsor(AdapterSelector selector)
        {
            return new BlockPrimitiveSponsor(this, global::java.lang.Class.FromType(typeof(IBlockPrimitive)), selector);
        }

        // This method encapsulates the design-time layout code.
        private void initForm()
        {
            // Event handlers in this method are bound by method name as a string, so the names
            // passed to each EventHandler must match the handler methods of this page.
            this.setSize(new global::com.ms.wfc.ui.Point(343, 176));
            this.setText("");
            this.addOnClick(new global::com.ms.wfc.core.EventHandler(this, "RevolveSketchPage_click"));
            this.label5.setControlID("label5");
            this.label5.setLocation(new global::com.ms.wfc.ui.Point(8, 2));
            this.label5.setSize(new global::com.ms.wfc.ui.Point(136, 16));
            this.label5.setTabIndex(0);
            this.label5.setTabStop(false);
            this.label5.setText(LString.getLocalizedString("DLG_RevolveSketchPage_675"));
            this.label5.setTextAlign(17);
            this.sketchList.setControlID("sketchList");
            this.sketchList.setLocation(new global::com.ms.wfc.ui.Point(8, 18));
            this.sketchList.setSize(new global::com.ms.wfc.ui.Point(128, 47));
            this.sketchList.setTabIndex(1);
            this.sketchList.setText("");
            this.sketchList.setSelectionMode(3);
            this.sketchList.setUseTabStops(true);
            this.sketchList.addOnRemoveItems(new global::com.ms.wfc.core.EventHandler(this, "onClearAllItems"));
            this.sketchList.addOnClearAllItems(new global::com.ms.wfc.core.EventHandler(this, "onClearAllItems"));
            this.label2.setControlID("label2");
            this.label2.setLocation(new global::com.ms.wfc.ui.Point(144, 18));
            this.label2.setSize(new global::com.ms.wfc.ui.Point(38, 20));
            this.label2.setTabIndex(2);
            this.label2.setTabStop(false);
            this.label2.setText(LString.getLocalizedString("DLG_ChamferADPage_337"));
            this.label2.setTextAlign(17);
            this.angleEdit.setControlID("angleEdit");
            this.angleEdit.setBackColor(global::com.ms.wfc.ui.Color.CONTROL);
            this.angleEdit.setLocation(new global::com.ms.wfc.ui.Point(184, 18));
            this.angleEdit.setSize(new global::com.ms.wfc.ui.Point(157, 20));
            this.angleEdit.setTabIndex(3);
            this.angleEdit.setText("");
            this.angleEdit.setSpinnerWidth(16);
            this.axisLabel.setControlID("axisLabel");
            this.axisLabel.setLocation(new global::com.ms.wfc.ui.Point(144, 48));
            this.axisLabel.setSize(new global::com.ms.wfc.ui.Point(32, 17));
            this.axisLabel.setTabIndex(4);
            this.axisLabel.setTabStop(false);
            this.axisLabel.setText(LString.getLocalizedString("DLG_RevolveSketchPage_674"));
            this.axisLabel.setTextAlign(17);
            this.axisList.setControlID("axisList");
            this.axisList.setLocation(new global::com.ms.wfc.ui.Point(184, 48));
            this.axisList.setSize(new global::com.ms.wfc.ui.Point(157, 17));
            this.axisList.setTabIndex(5);
            this.axisList.setText("");
            this.axisList.setUseTabStops(true);
            this.gapTypeLabel.setControlID("gapTypeLabel");
            this.gapTypeLabel.setLocation(new global::com.ms.wfc.ui.Point(8, 73));
            this.gapTypeLabel.setSize(new global::com.ms.wfc.ui.Point(60, 21));
            this.gapTypeLabel.setTabIndex(6);
            this.gapTypeLabel.setTabStop(false);
            this.gapTypeLabel.setText(LString.getLocalizedString("DLG_ExtrudeSketchPage_518"));
            this.gapTypeLabel.setTextAlign(17);
            this.gapTypeCombo.setControlID("gapTypeCombo");
            this.gapTypeCombo.setLocation(new global::com.ms.wfc.ui.Point(76, 73));
            this.gapTypeCombo.setSize(new global::com.ms.wfc.ui.Point(80, 21));
            this.gapTypeCombo.setTabIndex(7);
            this.gapTypeCombo.setMaxDropDownItems(4);
            this.gapTypeCombo.setStyle(2);
            // Three gap type choices; their positions are the indexes exchanged with the mediator
            // in setGapType and onGapTypeChanged.
            this.gapTypeCombo.setItems(new Object[] {
                LString.getLocalizedString("DLG_ExtrudeSketchPage_519"),
                LString.getLocalizedString("DLG_ExtrudeSketchPage_520"),
                LString.getLocalizedString("DLG_ExtrudeSketchPage_521")});
            this.gapTypeCombo.addOnSelectedIndexChanged(new global::com.ms.wfc.core.EventHandler(this, "onGapTypeChanged"));
            this.thinBox.setControlID("thinBox");
            this.thinBox.setLocation(new global::com.ms.wfc.ui.Point(8, 102));
            this.thinBox.setSize(new global::com.ms.wfc.ui.Point(333, 60));
            this.thinBox.setTabIndex(8);
            this.thinBox.setTabStop(false);
            this.thinBox.setText(LString.getLocalizedString("DLG_ExtrudeSketchPage_513"));
            this.nameLabel.setControlID("nameLabel");
            this.nameLabel.setLocation(new global::com.ms.wfc.ui.Point(8, 149));
            this.nameLabel.setSize(new global::com.ms.wfc.ui.Point(40, 20));
            this.nameLabel.setTabIndex(9);
            this.nameLabel.setTabStop(false);
            this.nameLabel.setText(LString.getLocalizedString("DLG_ChamferDDPage_344"));
            this.nameLabel.setTextAlign(17);
            this.nameEdit.setControlID("nameEdit");
            this.nameEdit.setLocation(new global::com.ms.wfc.ui.Point(60, 149));
            this.nameEdit.setSize(new global::com.ms.wfc.ui.Point(281, 20));
            this.nameEdit.setTabIndex(10);
            this.nameEdit.setText("");
            this.nameEdit.addOnTextChanged(new global::com.ms.wfc.core.EventHandler(this, "onTextChangeForName"));
            this.outsideLabel.setControlID("outsideLabel");
            // The outside and inside controls are placed inside thinBox, so their coordinates and
            // tab indexes from 0 to 3 are relative to the group box, not the page.
            this.outsideLabel.setLocation(new global::com.ms.wfc.ui.Point(22, 16));
            this.outsideLabel.setSize(new global::com.ms.wfc.ui.Point(47, 16));
            this.outsideLabel.setTabIndex(0);
            this.outsideLabel.setTabStop(false);
            this.outsideLabel.setText(LString.getLocalizedString("DLG_RevolveSketchPage_676"));
            this.outsideLabel.setTextAlign(17);
            this.outsideEdit.setControlID("outsideEdit");
            this.outsideEdit.setBackColor(global::com.ms.wfc.ui.Color.CONTROL);
            this.outsideEdit.setLocation(new global::com.ms.wfc.ui.Point(22, 32));
            this.outsideEdit.setSize(new global::com.ms.wfc.ui.Point(134, 20));
            this.outsideEdit.setTabIndex(1);
            this.outsideEdit.setText(LString.getLocalizedString("DLG_FeatureLinearPatternPage_536"));
            this.outsideEdit.setSpinnerWidth(16);
            this.outsideEdit.addOnEnter(new global::com.ms.wfc.core.EventHandler(this, "onThicknessEnter"));
            this.insideLabel.setControlID("insideLabel");
            this.insideLabel.setLocation(new global::com.ms.wfc.ui.Point(172, 16));
            this.insideLabel.setSize(new global::com.ms.wfc.ui.Point(47, 16));
            this.insideLabel.setTabIndex(2);
            this.insideLabel.setTabStop(false);
            this.insideLabel.setText(LString.getLocalizedString("DLG_RevolveSketchPage_673"));
            this.insideLabel.setTextAlign(17);
            this.insideEdit.setControlID("insideEdit");
            this.insideEdit.setBackColor(global::com.ms.wfc.ui.Color.CONTROL);
            this.insideEdit.setLocation(new global::com.ms.wfc.ui.Point(172, 32));
            this.insideEdit.setSize(new global::com.ms.wfc.ui.Point(134, 20));
            this.insideEdit.setTabIndex(3);
            this.insideEdit.setText(LString.getLocalizedString("DLG_FeatureLinearPatternPage_536"));
            this.insideEdit.setSpinnerWidth(16);
            this.insideEdit.addOnEnter(new global::com.ms.wfc.core.EventHandler(this, "onThicknessEnter"));
            // Only the top-level controls are added to the page here; the four offset controls are
            // added to thinBox below, so hiding thinBox also hides them.
            this.setNewControls(new global::com.ms.wfc.ui.Control[] {
                this.axisList,
                this.axisLabel,
                this.nameLabel,
                this.nameEdit,
                this.thinBox,
                this.label5,
                this.label2,
                this.angleEdit,
                this.gapTypeCombo,
                this.gapTypeLabel,
                this.sketchList});
            this.thinBox.setNewControls(new global::com.ms.wfc.ui.Control[] {
                this.outsideLabel,
                this.insideLabel,
                this.outsideEdit,
                this.insideEdit});
        }
    }
}
