/*
 * Runs a dialog page that builds a linear pattern of a seed component along up to three
 * directions: rows, columns and layers. Each direction has a mating-instance direction, a reverse
 * flag, a spacing and a count, and the pattern also has a name. The page keeps no model state of
 * its own: every edit is pushed into a LinearComponentPatternMediator taken from the design
 * context, and the nested PageHelper subclass copies the mediator's values back into the controls
 * in updatePageHelper. showPage must run its steps in a fixed order: give the edits their design
 * context, build the controls, create the mediator, decorators and helper, then refresh and show.
 * A static field records the open page, and focus on one of the list boxes sets the mediator's
 * interest area, which decides what the remove and clear-all list events do.
 */
using System;
using System.ComponentModel;
using com.ms.wfc.ui;
using com.renvonix;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.engineering.ui;

using com.renvonix.design.app;
using com.renvonix.design.client;
using com.renvonix.parametrics;
using com.renvonix.executive.locale;
using com.fenvovio.jgl;
using com.renvonix.utils;

namespace com.renvonix.design.app
{
	/// <summary>
	/// Summary description for Linear Pattern.
	/// </summary>
	public class LinearComponentPatternPage : StandardPage 
	{
        /// <summary>
        /// Shared across all instances. It is set in onCreateHandle and cleared only by the
        /// helper's processCancel. showPage checks it, so while it is set a second request
        /// refocuses the existing page instead of building another one.
        /// </summary>
        private static LinearComponentPatternPage currentPage = null;

        /// <summary>
        /// True only while onReverseCheckChanged pushes a checkbox state into the mediator. If
        /// updatePageHelper runs in that window, it skips reloading the controls, so the checkbox
        /// just clicked is not overwritten mid-change; it still rechecks the OK state.
        /// </summary>
        private bool insideChange = false;
        /// <summary>
        /// Holds all pattern values. It is assigned in initMediator from the owner's design
        /// context, so every handler and decorator that dereferences it depends on showPage having
        /// built the page first.
        /// </summary>
        private LinearComponentPatternMediator mediator;
        /// <summary>
        /// Created at the end of initMediator. onCreateHandle and updatePageHelper both call
        /// checkDialogOk on it, so it must exist before the page is handed to the dialog.
        /// </summary>
        private PageHelper helper;

        /// <summary>
        /// Supplies the design context, the active scene viewer, and the adapter selector that
        /// wraps model objects for display in the list boxes.
        /// </summary>
        private DesignEditor owner;

        /// <summary>
        /// Captured once in the constructor from the active scene viewer and may be null, so
        /// showPage and dispose both test it before setting or clearing the action-text override.
        /// </summary>
        private GeometryListener listener;

        /// <summary>
        /// Six decorators, one per count and spacing edit, each tying its edit to the matching
        /// mediator parameter. They are created in initMediator and reset on every helper refresh.
        /// </summary>
        private EquationDecorator rowCountDecorator;
        private EquationDecorator columnCountDecorator;
        private EquationDecorator layerCountDecorator;
        private EquationDecorator rowSpacingDecorator;
        private EquationDecorator columnSpacingDecorator;
        private EquationDecorator layerSpacingDecorator;

        #region winform
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        public com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
        private IconListBox seedItemList = new IconListBox();
        private FlatLabel seedItemListLabel = new FlatLabel();

        private com.renvonix.ui.FlatGroupBox rowGroupBox = new com.renvonix.ui.FlatGroupBox();
        private IconListBox rowDirectionList = new IconListBox();
        private FlatLabel rowDirectionListLabel = new FlatLabel();
        private FlatCheckBox rowReverseDirectionCheck = new FlatCheckBox();
        private FlatLabel rowSpacingEditLabel = new FlatLabel();
        private com.renvonix.engineering.ui.DistanceEdit rowSpacingEdit = new com.renvonix.engineering.ui.DistanceEdit();
        private FlatLabel rowCountEditLabel = new FlatLabel();
        private com.renvonix.engineering.ui.IntegerEdit rowCountEdit = new com.renvonix.engineering.ui.IntegerEdit();

        private com.renvonix.ui.FlatGroupBox columnGroupBox = new com.renvonix.ui.FlatGroupBox();
        private IconListBox columnDirectionList = new IconListBox();
        private FlatLabel columnDirectionListLabel = new FlatLabel();
        private FlatCheckBox columnReverseDirectionCheck = new FlatCheckBox();
        private FlatLabel columnSpacingEditLabel = new FlatLabel();
        private com.renvonix.engineering.ui.DistanceEdit columnSpacingEdit = new com.renvonix.engineering.ui.DistanceEdit();
        private FlatLabel columnCountEditLabel = new FlatLabel();
        private com.renvonix.engineering.ui.IntegerEdit columnCountEdit = new com.renvonix.engineering.ui.IntegerEdit();

        private com.renvonix.ui.FlatGroupBox layerGroupBox = new com.renvonix.ui.FlatGroupBox();
        private IconListBox layerDirectionList = new IconListBox();
        private FlatLabel layerDirectionListLabel = new FlatLabel();
        private FlatCheckBox layerReverseDirectionCheck = new FlatCheckBox();
        private FlatLabel layerSpacingEditLabel = new FlatLabel();
        private com.renvonix.engineering.ui.DistanceEdit layerSpacingEdit = new com.renvonix.engineering.ui.DistanceEdit();
        private FlatLabel layerCountEditLabel = new FlatLabel();
        private com.renvonix.engineering.ui.IntegerEdit layerCountEdit = new com.renvonix.engineering.ui.IntegerEdit();

        private FlatLabel nameLabel = new FlatLabel();
        private FlatEdit nameEdit = new FlatEdit();
    
        #endregion

        /// <summary>
        /// Records only the owner and the scene listener. Controls, mediator and helper are built
        /// later in showPage, so calling other members before showPage would reach a null mediator
        /// or helper.
        /// </summary>
        public LinearComponentPatternPage(DesignEditor owner) 
		{
            setLocalizationMode(2);
			this.owner = owner;
            setHelpID("LINEAR_PART_SUBASSEMBLY_PATTERN");
            // Reads the listener that is current at construction; the override set in showPage and
            // cleared in dispose always targets this captured listener.
            listener = owner.getActiveSceneViewer().getCurrentListener();
		}

        /// <summary>
        /// Clears the action-text override that showPage set by passing null, then lets the base
        /// page release its resources.
        /// </summary>
        public override void dispose()
        {
            if (listener != null)
            {
                listener.setActionTextResourceIDOverride(null);
            }
            base.dispose();
        }

        /// <summary>
        /// If a page is already open, this only focuses that page; otherwise it builds this page
        /// and shows it in a dialog. In both branches the captured listener, when present, gets the
        /// action-text override.
        /// </summary>
        public override void showPage()
        {
            if (currentPage != null)
            {
                // Focuses the existing page, not this one. This instance then stays unbuilt, with
                // no edit contexts, mediator or helper.
                currentPage.focus();
            }
            else
            {
                DesignContext context = owner.getContext();

                // The edits get the design context before initForm configures them and before
                // initMediator wraps them in decorators.
                rowCountEdit.setContext(context);
                rowSpacingEdit.setContext(context);
                columnCountEdit.setContext(context);
                columnSpacingEdit.setContext(context);
                layerCountEdit.setContext(context);
                layerSpacingEdit.setContext(context);

                // Creates and positions every control and wires its event handlers; it must come
                // before initMediator, which wraps the edit controls built here.
                initForm();

                // Must follow initForm, because the decorators wrap the edit controls. It must
                // precede updatePageHelper, which reads the mediator and resets each decorator.
                initMediator();
                initResources();
            
                setLayout(0);
                // Fills every control from the mediator before the dialog opens. The helper's
                // override ignores the argument, so null is enough.
                helper.updatePageHelper(null);
                // Showing the page in the dialog creates its handle, which triggers onCreateHandle
                // and records this instance as currentPage.
                PageHelper.showPageInDialog(owner, this, helper);
            }
            if (listener != null)
            {
                // Set after both branches, so refocusing an open page also reapplies the override
                // on this page's captured listener.
                listener.setActionTextResourceIDOverride("ACTION_LinearComponentListener");
            }
        }

        /// <summary>
        /// Maps the focused child to a mediator interest area. Each of the four list boxes has its
        /// own area, and any other child resets it to Mediator.UNSPECIFIED, for which onRemoveItems
        /// and onClearAllItems do nothing.
        /// </summary>
        public override void childGotFocus(Control child)
        {
            base.childGotFocus(child);

            if (child == seedItemList)
            {
                mediator.setCurrentInterestArea(LinearComponentPatternMediator.COMPONENT);
                return;
            }

            if (child == rowDirectionList)
            {
                mediator.setCurrentInterestArea(LinearComponentPatternMediator.ROWDIRECTION);
                return;
            }

            if (child == columnDirectionList)
            {
                mediator.setCurrentInterestArea(LinearComponentPatternMediator.COLUMNDIRECTION);
                return;
            }

            if (child == layerDirectionList)
            {
                mediator.setCurrentInterestArea(LinearComponentPatternMediator.LAYERDIRECTION);
                return;
            }
            mediator.setCurrentInterestArea(Mediator.UNSPECIFIED);
        }

        /// <summary>
        /// Got-focus handler wired to the four list boxes in initForm. A sender that is not a
        /// Control is ignored. It calls the base childGotFocus directly and then repeats the same
        /// mapping as childGotFocus, so any change to one mapping must be made in both.
        /// </summary>
        public virtual void onFocusChanged(object sender, com.ms.wfc.core.Event e)
        {
            Control control = sender is Control ? (Control)sender : null;
            if (control == null)
                return;
              
            base.childGotFocus(control);
            if (control == seedItemList)
            {
                mediator.setCurrentInterestArea(LinearComponentPatternMediator.COMPONENT);
                return;
            }

            if (control == rowDirectionList)
            {
                mediator.setCurrentInterestArea(LinearComponentPatternMediator.ROWDIRECTION);
                return;
            }

            if (control == columnDirectionList)
            {
                mediator.setCurrentInterestArea(LinearComponentPatternMediator.COLUMNDIRECTION);
                return;
            }

            if (control == layerDirectionList)
            {
                mediator.setCurrentInterestArea(LinearComponentPatternMediator.LAYERDIRECTION);
                return;
            }
            mediator.setCurrentInterestArea(Mediator.UNSPECIFIED);
        }

        /// <summary>
        /// Runs once the handle exists. The helper checks whether OK may be enabled, then this
        /// instance becomes the open page that showPage refocuses.
        /// </summary>
        public override void onCreateHandle(com.ms.wfc.core.Event e)
        {
            base.onCreateHandle(e);
            helper.checkDialogOk();
            currentPage = this;
        }

        /// <summary>
        /// A spacing edit is enabled only when its count is above one. For example, a row count of
        /// 1 disables rowSpacingEdit and a row count of 3 enables it. A null count parameter leaves
        /// that edit's enabled state as it was.
        /// </summary>
        private void enableOrDisableEdits() 
        {
            if (mediator.getColumnCount() != null)
            {
                columnSpacingEdit.setEnabled(mediator.getColumnCount().getInteger().intValue() > 1);
            }
            if (mediator.getLayerCount() != null)
            {
                layerSpacingEdit.setEnabled(mediator.getLayerCount().getInteger().intValue() > 1);
            }
            if (mediator.getRowCount() != null)
            {
                rowSpacingEdit.setEnabled(mediator.getRowCount().getInteger().intValue() > 1);
            }
        }

        /// <summary>
        /// Fetches the mediator shared through the design context. It then wraps each count and
        /// spacing edit in a decorator that reads and writes the matching mediator parameter, and
        /// finally creates the helper that drives refreshes.
        /// </summary>
        private void initMediator() 
        {
            // Assigned before the decorators are built, since their getParameter and
            // setParameterValue overrides reach the mediator through page.mediator.
            mediator = owner.getContext().getLinearComponentPatternMediator();

            // Each decorator gets the page for mediator access, the owner as the workspace editor,
            // and the edit it wraps; the control ID names the decorator itself.
            rowCountDecorator = new RowCountEquationDecorator(this, owner, rowCountEdit);
            rowCountDecorator.setControlID("rowCountDecorator");

            rowCountDecorator.setVisible(true);

            columnCountDecorator = new ColumnCountEquationDecorator(this, owner, columnCountEdit);
            columnCountDecorator.setControlID("columnCountDecorator");

            columnCountDecorator.setVisible(true);

            layerCountDecorator = new LayerCountEquationDecorator(this, owner, layerCountEdit);
            layerCountDecorator.setControlID("layerCountDecorator");

            layerCountDecorator.setVisible(true);

            rowSpacingDecorator = new RowSpacingEquationDecorator(this, owner, rowSpacingEdit);
            rowSpacingDecorator.setControlID("rowSpacingDecorator");

            rowSpacingDecorator.setVisible(true);

            columnSpacingDecorator = new ColumnSpacingEquationDecorator(this, owner, columnSpacingEdit);
            columnSpacingDecorator.setControlID("columnSpacingDecorator");

            columnSpacingDecorator.setVisible(true);

            layerSpacingDecorator = new LayerSpacingEquationDecorator(this, owner, layerSpacingEdit);
            layerSpacingDecorator.setControlID("layerSpacingDecorator");

            layerSpacingDecorator.setVisible(true);

            // The page is passed twice: once as the typed page the helper reads fields from, and
            // once as the UserControl the base helper manages.
            helper = new LinearComponentPatternPageHelper(this, this, mediator);
        }

        private void initResources() 
        {
        }

        /// <summary>
        /// Clear-all from any list acts on the current interest area, not on the sender. A
        /// direction area clears that direction instance, the component area removes all seed
        /// components, and UNSPECIFIED does nothing.
        /// </summary>
        private void onClearAllItems(object sender, com.ms.wfc.core.Event e)
        {
            if (mediator.getCurrentInterestArea() == LinearComponentPatternMediator.ROWDIRECTION)
            {
                mediator.setRowDirectionInstance(null);
            }
            else if (mediator.getCurrentInterestArea() == LinearComponentPatternMediator.COLUMNDIRECTION)
            {
                mediator.setColumnDirectionInstance(null);
            }
            else if (mediator.getCurrentInterestArea() == LinearComponentPatternMediator.LAYERDIRECTION)
            {
                mediator.setLayerDirectionInstance(null);
            }
            else if (mediator.getCurrentInterestArea() == LinearComponentPatternMediator.COMPONENT)
            {
                mediator.removeAll();
            }
        }

        /// <summary>
        /// Wired to the name edit's lost-focus event, so the mediator receives the name when focus
        /// leaves the edit rather than on every keystroke.
        /// </summary>
        private void onNameChanged(object sender, com.ms.wfc.core.Event e)
        {
            mediator.setName(nameEdit.getText());
        }

        /// <summary>
        /// Like onClearAllItems, this dispatches on the interest area. A direction list holds at
        /// most one item, so a remove clears that direction. For the seed list, the mediator is
        /// handed the sources of the entries that are not selected, so the selected entries are
        /// left out of the set passed on.
        /// </summary>
        private void onRemoveItems(object sender, com.ms.wfc.core.Event e)
        {
            if (mediator.getCurrentInterestArea() == LinearComponentPatternMediator.ROWDIRECTION)
            {
                mediator.setRowDirectionInstance(null);
            }
            else if (mediator.getCurrentInterestArea() == LinearComponentPatternMediator.COLUMNDIRECTION)
            {
                mediator.setColumnDirectionInstance(null);
            }
            else if (mediator.getCurrentInterestArea() == LinearComponentPatternMediator.LAYERDIRECTION)
            {
                mediator.setLayerDirectionInstance(null);
            }
            else if (mediator.getCurrentInterestArea() == LinearComponentPatternMediator.COMPONENT)
            {
                mediator.selectAll(AdapterSelector.getAllSources(this.seedItemList.getUnselectedItems()));
            }
        }

        /// <summary>
        /// The flag brackets the mediator call, so a helper refresh during the call leaves the
        /// controls untouched. The sender is compared with each checkbox, and only the matching one
        /// copies its checked state to that direction's reversed flag.
        /// </summary>
        private void onReverseCheckChanged(Object source, com.ms.wfc.core.Event e)
        {
            insideChange = true;
            if (source.Equals(rowReverseDirectionCheck))
            {
                mediator.setRowDirectionReversed(((FlatCheckBox)source).getChecked());
            }
            if (source.Equals(columnReverseDirectionCheck))
            {
                mediator.setColumnDirectionReversed(((FlatCheckBox)source).getChecked());
            }
            if (source.Equals(layerReverseDirectionCheck))
            {
                mediator.setLayerDirectionReversed(((FlatCheckBox)source).getChecked());
            }
            insideChange = false;
        }

        /// <summary>
        /// Shows only the first element of the sequence. A null sequence returns before clearing
        /// and leaves the old entry in place. An empty sequence, or a null first element, leaves
        /// the list empty.
        /// </summary>
        private void setItemList(Sequence items) 
        {
            if (items == null)
                return;

            seedItemList.removeAll();

            if (items.isEmpty())
                return;

            Object seed = items.at(0);

            if (seed == null)
                return;

            bool skipInstance = false;
            // In a boolean design context, a seed whose part inclusion is a blank part is not
            // shown. For a TopologyInstance the check is made on the part it belongs to.
            if (owner.getContext().getIsDesignBooleanContext()) 
            {
                if (seed is PartInstance) 
                {
                    IDesignMember member = ((PartInstance)seed).getMember();
                    // A null member skips the blank-part test, so the seed is still shown.
                    if (member != null) 
                    {
                        IDesignInclusion inclusion = member.getInclusion();
                        if (inclusion.isBlankPart()) 
                        {
                            skipInstance = true;
                        }
                    }
                } 
                else if (seed is TopologyInstance) 
                {
                    IDesignMember member = (((TopologyInstance) seed).getPart()).getMember();
                    if (member != null) 
                    {
                        IDesignInclusion inclusion = member.getInclusion();
                        if (inclusion.isBlankPart()) 
                        {
                            skipInstance = true;
                        }
                    }
                }
            }

            // A skipped seed leaves the list empty, since it was cleared above.
            if (skipInstance)
                return;

            // A DesignInstance that has an owning inclusion instance is replaced by that owner, so
            // the list shows the inclusion. With no owner, the seed itself is shown.
            if (seed is DesignInstance) 
            {
                InclusionInstance inclusionOwner = ((DesignInstance)seed).getOwner();
                if (inclusionOwner != null) 
                {
                    seed = inclusionOwner;
                }
            }

            // forceAdapter wraps the model object so the icon list can display it.
            seedItemList.addItem(owner.getAdapterSelector().forceAdapter(seed));
        }

        /// <summary>
        /// Replaces the list content with the single adapted direction instance, or leaves the list
        /// empty when the mediator has none.
        /// </summary>
        private void setRowDirection(MatingInstance matingInstance) 
        {
            rowDirectionList.removeAll();
            if (matingInstance != null)
            {
                rowDirectionList.addItem(owner.getAdapterSelector().forceAdapter(matingInstance));
            }
        }

        /// <summary>
        /// Same as setRowDirection, for the column list.
        /// </summary>
        private void setColumnDirection(MatingInstance matingInstance) 
        {
            columnDirectionList.removeAll();
            if (matingInstance != null)
            {
                columnDirectionList.addItem(owner.getAdapterSelector().forceAdapter(matingInstance));
            }
        }

        /// <summary>
        /// Same as setRowDirection, for the layer list.
        /// </summary>
        private void setLayerDirection(MatingInstance matingInstance) 
        {
            layerDirectionList.removeAll();
            if (matingInstance != null)
            {
                layerDirectionList.addItem(owner.getAdapterSelector().forceAdapter(matingInstance));
            }
        }

        /// <summary>
        /// Pushes the mediator's name into the edit. The edit is read back into the mediator only
        /// on lost focus, in onNameChanged.
        /// </summary>
        private void setPatternName(String inputName) 
        {
            nameEdit.setText(inputName);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// This method is required for Windows Form Designer support.
        /// Do not change the method contents inside the source code editor. The Forms Designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void initForm() 
        {
            // 
            // this
            // 
            this.setText(LString.getLocalizedString("LINEAR_PART_SUBASSEMBLY_PATTERN"));
            this.setAutoScaleBaseSize(new Point(5, 13));
            // Client area is 487 by 215. The three group boxes at x 8, 167 and 326, each 155 wide,
            // end at 481, and the name row at y 195 with height 20 ends at 215.
            this.setClientSize(new Point(487, 215));
            // 
            // seedItemListLabel
            // 
            seedItemListLabel.setControlID("seedItemListLabel");
            seedItemListLabel.setLocation(new Point(10, 5));
            seedItemListLabel.setSize(new Point(270, 15));
            seedItemListLabel.setTabStop(false);
            seedItemListLabel.setText(LString.getLocalizedString("DLG_COMPONENT_PATTERN_SEEDCOMPONENT"));
            // 
            // seedItemList
            // 
            seedItemList.setControlID("seedItemList");
            seedItemList.setLocation(new Point(10, 20));
            seedItemList.setSize(new Point(470, 30));
            seedItemList.setTabIndex(0);
            seedItemList.setTabStop(true);
            // Remove and clear-all on this list are resolved through the interest area that
            // onFocusChanged sets when the list gets focus.
            seedItemList.addOnRemoveItems(new com.ms.wfc.core.EventHandler(this, "onRemoveItems"));
            seedItemList.addOnClearAllItems(new com.ms.wfc.core.EventHandler(this, "onClearAllItems"));
            seedItemList.addOnGotFocus(new com.ms.wfc.core.EventHandler(this, "onFocusChanged"));
            seedItemList.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
            seedItemList.setCaptionLabel(seedItemListLabel);
            // 
            // rowFrame
            // 
            rowGroupBox.setControlID("rowGroupBox");
            rowGroupBox.setLocation(new Point(8, 45));
            rowGroupBox.setSize(new Point(155, 145));
            rowGroupBox.setTabIndex(3);
            rowGroupBox.setTabStop(false);
            rowGroupBox.setText(LString.getLocalizedString("RENVONIX_LINEAR_COMP_PATTERN_ROW_DIRECTION"));
            // 
            // rowDirectionListLabel
            // 
            rowDirectionListLabel.setControlID("rowDirectionListLabel");
            // Child positions such as (8, 16) repeat unchanged in all three boxes, because each
            // set of children is added to its own group box at the end of initForm.
            rowDirectionListLabel.setLocation(new Point(8, 16));
            rowDirectionListLabel.setSize(new Point(80, 16));
            rowDirectionListLabel.setTabStop(false);
            rowDirectionListLabel.setText(LString.getLocalizedString("RENVONIX_LINEAR_COMP_PATTERN_LINEAR_PATH"));
            // 
            // rowDirectionList
            // 
            rowDirectionList.setControlID("rowDirectionList");
            rowDirectionList.setLocation(new Point(8, 32));
            rowDirectionList.setSize(new Point(136, 21));
            rowDirectionList.setTabIndex(1);
            rowDirectionList.setUseTabStops(true);
            rowDirectionList.setCaptionLabel(rowDirectionListLabel);
            // All four lists share the same three handlers; only the interest area set on focus
            // tells the handlers which list is meant.
            rowDirectionList.addOnGotFocus(new com.ms.wfc.core.EventHandler(this, "onFocusChanged"));
            rowDirectionList.addOnRemoveItems(new com.ms.wfc.core.EventHandler(this, "onRemoveItems"));
            rowDirectionList.addOnClearAllItems(new com.ms.wfc.core.EventHandler(this, "onClearAllItems"));
            rowDirectionList.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
            // 
            // rowReverseDirectionCheck
            // 
            rowReverseDirectionCheck.setControlID("rowReverseDirectionCheck");
            rowReverseDirectionCheck.setLocation(new Point(8, 51));
            rowReverseDirectionCheck.setSize(new Point(115, 23));
            rowReverseDirectionCheck.setTabIndex(2);
            rowReverseDirectionCheck.setText(LString.getLocalizedString("RENVONIX_LINEAR_COMP_PATTERN_CHANGE_DIRECTION"));
            rowReverseDirectionCheck.setChecked(false);
            rowReverseDirectionCheck.setThreeState(false);
            // The box starts unchecked; updatePageHelper then sets it from the mediator's reversed
            // flag for this direction.
            rowReverseDirectionCheck.setCheckState(CheckState.UNCHECKED);
            // Clicking, not a checked-state event, triggers onReverseCheckChanged, which reads
            // getChecked after the click.
            rowReverseDirectionCheck.addOnClick(new com.ms.wfc.core.EventHandler(this, "onReverseCheckChanged"));
            // 
            // rowSpacingEditLabel
            // 
            rowSpacingEditLabel.setControlID("rowSpacingEditLabel");
            rowSpacingEditLabel.setLocation(new Point(8, 74));
            rowSpacingEditLabel.setSize(new Point(48, 16));
            rowSpacingEditLabel.setTabStop(false);
            rowSpacingEditLabel.setText(LString.getLocalizedString("RENVONIX_LINEAR_COMP_PATTERN_SPACING"));
            // 
            // rowSpacingEdit
            // 
            rowSpacingEdit.setControlID("rowSpacingEdit");
            rowSpacingEdit.setLocation(new Point(8, 91));
            rowSpacingEdit.setSize(new Point(138, 20));
            rowSpacingEdit.setCaptionLabel(rowSpacingEditLabel);
            // Unlike the count edits, no negative or zero restriction is set on the spacing edit
            // here.
            rowSpacingEdit.setTabStop(true);
            rowSpacingEdit.setTabIndex(3);
            // 
            // rowCountEditLabel
            // 
            rowCountEditLabel.setControlID("rowCountEditLabel");
            rowCountEditLabel.setLocation(new Point(8, 116));
            rowCountEditLabel.setSize(new Point(50, 20));
            rowCountEditLabel.setTabStop(false);
            rowCountEditLabel.setText(LString.getLocalizedString("RENVONIX_LINEAR_COMP_PATTERN_ROWS"));
            // 
            // rowCountEdit
            // 
            rowCountEdit.setControlID("rowCountEdit");
            // The count edit at x 62 sits to the right of its 50-wide label at x 8, which ends at
            // 58 and leaves a 4-pixel gap.
            rowCountEdit.setLocation(new Point(62, 116));
            rowCountEdit.setSize(new Point(84, 20));
            rowCountEdit.setTabStop(true);
            rowCountEdit.setCaptionLabel(rowCountEditLabel);
            rowCountEdit.setTabIndex(2);
            // Negative and zero counts are disallowed, so the smallest count is 1, the value at
            // which enableOrDisableEdits turns the spacing edit off.
            rowCountEdit.setAllowNegativeValues(false);
            rowCountEdit.setAllowZeroValues(false);
            // 
            // columnGroupBox
            // 
            columnGroupBox.setControlID("columnGroupBox");
            // Each box starts at the previous box's x plus its width 155 plus a 4-pixel gap: 8 +
            // 159 = 167.
            columnGroupBox.setLocation(new Point(167, 45));
            columnGroupBox.setSize(new Point(155, 145));
            columnGroupBox.setTabIndex(3);
            columnGroupBox.setTabStop(false);
            columnGroupBox.setText(LString.getLocalizedString("RENVONIX_LINEAR_COMP_PATTERN_COLUMN_DIRECTION"));
            // 
            // columnDirectionListLabel
            // 
            columnDirectionListLabel.setControlID("columnDirectionListLabel");
            columnDirectionListLabel.setLocation(new Point(8, 16));
            columnDirectionListLabel.setSize(new Point(80, 16));
            columnDirectionListLabel.setTabStop(false);
            columnDirectionListLabel.setText(LString.getLocalizedString("RENVONIX_LINEAR_COMP_PATTERN_LINEAR_PATH"));
            // 
            // columnDirectionList
            // 
            columnDirectionList.setControlID("columnDirectionList");
            columnDirectionList.setLocation(new Point(8, 32));
            columnDirectionList.setSize(new Point(136, 21));
            columnDirectionList.setTabIndex(1);
            columnDirectionList.setUseTabStops(true);
            columnDirectionList.setCaptionLabel(columnDirectionListLabel);
            columnDirectionList.addOnGotFocus(new com.ms.wfc.core.EventHandler(this, "onFocusChanged"));
            columnDirectionList.addOnRemoveItems(new com.ms.wfc.core.EventHandler(this, "onRemoveItems"));
            columnDirectionList.addOnClearAllItems(new com.ms.wfc.core.EventHandler(this, "onClearAllItems"));
            columnDirectionList.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
            // 
            // columnReverseDirectionCheck
            // 
            columnReverseDirectionCheck.setControlID("columnReverseDirectionCheck");
            columnReverseDirectionCheck.setLocation(new Point(8, 51));
            columnReverseDirectionCheck.setSize(new Point(115, 23));
            columnReverseDirectionCheck.setTabIndex(2);
            columnReverseDirectionCheck.setText(LString.getLocalizedString("RENVONIX_LINEAR_COMP_PATTERN_CHANGE_DIRECTION"));
            columnReverseDirectionCheck.setChecked(false);
            columnReverseDirectionCheck.setThreeState(false);
            columnReverseDirectionCheck.setCheckState(CheckState.UNCHECKED);
            columnReverseDirectionCheck.addOnClick(new com.ms.wfc.core.EventHandler(this, "onReverseCheckChanged"));
            // 
            // columnSpacingEditLabel
            // 
            columnSpacingEditLabel.setControlID("columnSpacingEditLabel");
            columnSpacingEditLabel.setLocation(new Point(8, 74));
            columnSpacingEditLabel.setSize(new Point(48, 16));
            columnSpacingEditLabel.setTabStop(false);
            columnSpacingEditLabel.setText(LString.getLocalizedString("RENVONIX_LINEAR_COMP_PATTERN_SPACING"));
            // 
            // columnSpacingEdit
            // 
            columnSpacingEdit.setControlID("columnSpacingEdit");
            columnSpacingEdit.setLocation(new Point(8, 91));
            columnSpacingEdit.setSize(new Point(138, 20));
            columnSpacingEdit.setCaptionLabel(columnSpacingEditLabel);
            columnSpacingEdit.setTabStop(true);
            columnSpacingEdit.setTabIndex(3);
            // 
            // columnCountEditLabel
            // 
            columnCountEditLabel.setControlID("columnCountEditLabel");
            columnCountEditLabel.setLocation(new Point(8, 116));
            columnCountEditLabel.setSize(new Point(50, 20));
            columnCountEditLabel.setTabStop(false);
            columnCountEditLabel.setText(LString.getLocalizedString("RENVONIX_LINEAR_COMP_PATTERN_COLUMNS"));
            // 
            // columnCountEdit
            // 
            columnCountEdit.setControlID("columnCountEdit");
            columnCountEdit.setLocation(new Point(62, 116));
            columnCountEdit.setSize(new Point(84, 20));
            columnCountEdit.setTabStop(true);
            columnCountEdit.setCaptionLabel(columnCountEditLabel);
            columnCountEdit.setTabIndex(2);
            columnCountEdit.setAllowNegativeValues(false);
            columnCountEdit.setAllowZeroValues(false);
            // 
            // layerGroupBox
            // 
            layerGroupBox.setControlID("layerGroupBox");
            // Following the same step: 167 + 159 = 326, and 326 + 155 = 481 fits inside the
            // 487-wide client area.
            layerGroupBox.setLocation(new Point(326, 45));
            layerGroupBox.setSize(new Point(155, 145));
            layerGroupBox.setTabIndex(3);
            layerGroupBox.setTabStop(false);
            layerGroupBox.setText(LString.getLocalizedString("RENVONIX_LINEAR_COMP_PATTERN_LAYER_DIRECTION"));
            // 
            // layerDirectionListLabel
            // 
            layerDirectionListLabel.setControlID("layerDirectionListLabel");
            layerDirectionListLabel.setLocation(new Point(8, 16));
            layerDirectionListLabel.setSize(new Point(80, 16));
            layerDirectionListLabel.setTabStop(false);
            layerDirectionListLabel.setText(LString.getLocalizedString("RENVONIX_LINEAR_COMP_PATTERN_LINEAR_PATH"));
            // 
            // layerDirectionList
            // 
            layerDirectionList.setControlID("layerDirectionList");
            layerDirectionList.setLocation(new Point(8, 32));
            layerDirectionList.setSize(new Point(136, 21));
            layerDirectionList.setTabIndex(1);
            layerDirectionList.setUseTabStops(true);
            layerDirectionList.setCaptionLabel(layerDirectionListLabel);
            layerDirectionList.addOnGotFocus(new com.ms.wfc.core.EventHandler(this, "onFocusChanged"));
            layerDirectionList.addOnRemoveItems(new com.ms.wfc.core.EventHandler(this, "onRemoveItems"));
            layerDirectionList.addOnClearAllItems(new com.ms.wfc.core.EventHandler(this, "onClearAllItems"));
            layerDirectionList.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
            // 
            // layerReverseDirectionCheck
            // 
            layerReverseDirectionCheck.setControlID("layerReverseDirectionCheck");
            layerReverseDirectionCheck.setLocation(new Point(8, 51));
            layerReverseDirectionCheck.setSize(new Point(115, 23));
            layerReverseDirectionCheck.setTabIndex(2);
            layerReverseDirectionCheck.setText(LString.getLocalizedString("RENVONIX_LINEAR_COMP_PATTERN_CHANGE_DIRECTION"));
            layerReverseDirectionCheck.setChecked(false);
            layerReverseDirectionCheck.setThreeState(false);
            layerReverseDirectionCheck.setCheckState(CheckState.UNCHECKED);
            layerReverseDirectionCheck.addOnClick(new com.ms.wfc.core.EventHandler(this, "onReverseCheckChanged"));
            // 
            // layerSpacingEditLabel
            // 
            layerSpacingEditLabel.setControlID("layerSpacingEditLabel");
            layerSpacingEditLabel.setLocation(new Point(8, 74));
            layerSpacingEditLabel.setSize(new Point(48, 16));
            layerSpacingEditLabel.setTabStop(false);
            layerSpacingEditLabel.setText(LString.getLocalizedString("RENVONIX_LINEAR_COMP_PATTERN_SPACING"));
            // 
            // layerSpacingEdit
            // 
            layerSpacingEdit.setControlID("layerSpacingEdit");
            layerSpacingEdit.setLocation(new Point(8, 91));
            layerSpacingEdit.setSize(new Point(138, 20));
            layerSpacingEdit.setCaptionLabel(layerSpacingEditLabel);
            layerSpacingEdit.setTabStop(true);
            layerSpacingEdit.setTabIndex(3);
            // 
            // layerCountEditLabel
            // 
            layerCountEditLabel.setControlID("layerCountEditLabel");
            layerCountEditLabel.setLocation(new Point(8, 116));
            layerCountEditLabel.setSize(new Point(50, 20));
            layerCountEditLabel.setTabStop(false);
            layerCountEditLabel.setText(LString.getLocalizedString("RENVONIX_LINEAR_COMP_PATTERN_LAYERS"));
            // 
            // layerCountEdit
            // 
            layerCountEdit.setControlID("layerCountEdit");
            layerCountEdit.setLocation(new Point(62, 116));
            layerCountEdit.setSize(new Point(84, 20));
            layerCountEdit.setTabStop(true);
            layerCountEdit.setCaptionLabel(layerCountEditLabel);
            layerCountEdit.setTabIndex(2);
            layerCountEdit.setAllowNegativeValues(false);
            layerCountEdit.setAllowZeroValues(false);
            // 
            // nameLabel
            // 
            nameLabel.setControlID("nameLabel");
            nameLabel.setLocation(new Point(10, 195));
            nameLabel.setSize(new Point(46, 20));
            nameLabel.setTabStop(false);
            nameLabel.setText(LString.getLocalizedString("DLG_MateDesignsPage_644"));
            // 
            // nameEdit
            // 
            nameEdit.setControlID("nameEdit");
            nameEdit.setLocation(new Point(73, 195));
            nameEdit.setSize(new Point(247, 20));
            nameEdit.setTabStop(true);
            nameEdit.setTabIndex(10);
            nameEdit.setCaptionLabel(nameLabel);
            // Commits the name only on lost focus; typing alone leaves the mediator's name
            // unchanged.
            nameEdit.addOnLostFocus(new com.ms.wfc.core.EventHandler(this, "onNameChanged"));
            // 

            setNewControls(new Control[] { seedItemListLabel,seedItemList,rowGroupBox,columnGroupBox,layerGroupBox,nameLabel,nameEdit});


            // Each group box receives its own seven children, so the positions set above for them
            // are laid out inside that box.
            this.rowGroupBox.setNewControls(new Control[] { rowDirectionListLabel,rowDirectionList,rowReverseDirectionCheck,rowCountEditLabel,rowCountEdit,rowSpacingEdit,rowSpacingEditLabel});

            this.columnGroupBox.setNewControls(new Control[] { columnDirectionListLabel,columnDirectionList,columnReverseDirectionCheck,columnCountEditLabel,columnCountEdit,columnSpacingEdit,columnSpacingEditLabel});

            this.layerGroupBox.setNewControls(new Control[] { layerDirectionListLabel,layerDirectionList,layerReverseDirectionCheck,layerCountEditLabel,layerCountEdit,layerSpacingEdit,layerSpacingEditLabel});


        }
        #endregion

        /// <summary>
        /// Binds rowCountEdit to the mediator's row count. Both overrides go through page.mediator
        /// at call time, so they use whatever mediator initMediator assigned. The five decorators
        /// below follow the same pattern, each for its own parameter.
        /// </summary>
        public class RowCountEquationDecorator : EquationDecorator
        {
            private LinearComponentPatternPage page;

            public RowCountEquationDecorator(LinearComponentPatternPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit) : base(editor, edit)
            {
                this.page = page;
            }

            public override IParameter getParameter() 
            {
                return page.mediator.getRowCount();
            }

            public override void setParameterValue(Object value) 
            {
                // Passes the value on unconverted; any parsing or range handling is left to the
                // mediator.
                page.mediator.setRowCount(value);
            }
        }

        /// <summary>
        /// Same pattern as RowCountEquationDecorator, bound to the column count.
        /// </summary>
        public class ColumnCountEquationDecorator : EquationDecorator
        {
            private LinearComponentPatternPage page;

            public ColumnCountEquationDecorator(LinearComponentPatternPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit) : base(editor, edit)
            {
                this.page = page;
            }

            public override IParameter getParameter() 
            {
                return page.mediator.getColumnCount();
            }

            public override void setParameterValue(Object value) 
            {
                page.mediator.setColumnCount(value);
            }
        }

        /// <summary>
        /// Same pattern as RowCountEquationDecorator, bound to the layer count.
        /// </summary>
        public class LayerCountEquationDecorator : EquationDecorator
        {
            private LinearComponentPatternPage page;

            public LayerCountEquationDecorator(LinearComponentPatternPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit) : base(editor, edit)
            {
                this.page = page;
            }

            public override IParameter getParameter() 
            {
                return page.mediator.getLayerCount();
            }

            public override void setParameterValue(Object value) 
            {
                page.mediator.setLayerCount(value);
            }
        }

        /// <summary>
        /// Same pattern as RowCountEquationDecorator, bound to the row spacing.
        /// </summary>
        public class RowSpacingEquationDecorator : EquationDecorator
        {
            private LinearComponentPatternPage page;

            public RowSpacingEquationDecorator(LinearComponentPatternPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit) : base(editor, edit)
            {
                this.page = page;
            }

            public override IParameter getParameter() 
            {
                return page.mediator.getRowSpacing();
            }

            public override void setParameterValue(Object value) 
            {
                page.mediator.setRowSpacing(value);
            }
        }

        /// <summary>
        /// Same pattern as RowCountEquationDecorator, bound to the column spacing.
        /// </summary>
        public class ColumnSpacingEquationDecorator : EquationDecorator
        {
            private LinearComponentPatternPage page;

            public ColumnSpacingEquationDecorator(LinearComponentPatternPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit) : base(editor, edit)
            {
                this.page = page;
            }

            public override IParameter getParameter() 
            {
                return page.mediator.getColumnSpacing();
            }

            public override void setParameterValue(Object value) 
            {
                page.mediator.setColumnSpacing(value);
            }
        }

        /// <summary>
        /// Same pattern as RowCountEquationDecorator, bound to the layer spacing.
        /// </summary>
        public class LayerSpacingEquationDecorator : EquationDecorator
        {
            private LinearComponentPatternPage page;

            public LayerSpacingEquationDecorator(LinearComponentPatternPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit) : base(editor, edit)
            {
                this.page = page;
            }

            public override IParameter getParameter() 
            {
                return page.mediator.getLayerSpacing();
            }

            public override void setParameterValue(Object value) 
            {
                page.mediator.setLayerSpacing(value);
            }
        }

        /// <summary>
        /// Refreshes the page from the mediator and handles the dialog's OK and Cancel on its
        /// behalf. It reads the page's private fields directly, which a nested class may do.
        /// </summary>
        public class LinearComponentPatternPageHelper : PageHelper
        {
            private bool inProcessOk = false;
            private LinearComponentPatternPage page;

            public LinearComponentPatternPageHelper(LinearComponentPatternPage page, UserControl control, Mediator mediator) : base(control, mediator)
            {
                this.page = page;
            }

            /// <summary>
            /// If the mediator is no longer active, the dialog is cancelled, which also clears
            /// currentPage. Otherwise, unless a checkbox change is in progress, every control is
            /// reloaded from the mediator, the decorators are reset, and the spacing edits are
            /// enabled or disabled. The OK state is rechecked last.
            /// </summary>
            public override void updatePageHelper(Object argument) 
            {
                if (!page.mediator.isActive()) 
                {
                    processCancel(getDialog());
                    return;
                }

                if (!page.insideChange) 
                {

                    // Lists and name come first, then decorators and checkboxes.
                    // enableOrDisableEdits runs last because it reads the counts.
                    page.setItemList(page.mediator.getSeedComponents());
                    page.setRowDirection(page.mediator.getRowDirectionInstance());
                    page.setColumnDirection(page.mediator.getColumnDirectionInstance());
                    page.setLayerDirection(page.mediator.getLayerDirectionInstance());
                    page.setPatternName(page.mediator.getName());

                    page.rowCountDecorator.resetValue();
                    page.columnCountDecorator.resetValue();
                    page.layerCountDecorator.resetValue();
                    page.rowSpacingDecorator.resetValue();
                    page.columnSpacingDecorator.resetValue();
                    page.layerSpacingDecorator.resetValue();

                    page.rowReverseDirectionCheck.setChecked(page.mediator.getRowDirectionReversed());
                    page.columnReverseDirectionCheck.setChecked(page.mediator.getColumnDirectionReversed());
                    page.layerReverseDirectionCheck.setChecked(page.mediator.getLayerDirectionReversed());

                    page.enableOrDisableEdits();
                }

                // Runs even when the reload was skipped, so the OK state still follows the
                // mediator.
                page.helper.checkDialogOk();
            }

            /// <summary>
            /// Clearing currentPage here lets the next showPage build a new page instead of
            /// focusing this one.
            /// </summary>
            public override void processCancel(StandardDialog dialog) 
            {
                currentPage = null;
                base.processCancel(dialog);
            }

            /// <summary>
            /// Sets inProcessOk, then leaves the OK handling and its result to the base helper.
            /// </summary>
            public override bool processOk(StandardDialog dialog) 
            {
                inProcessOk = true;
                return base.processOk(dialog);
            }
        }
    }
}
