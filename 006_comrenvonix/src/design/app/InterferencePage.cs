/*
 * Runs interference checks for a design editor and shows the results. The user picks either a
 * global check or two user groups of parts, runs the check, and sees each interfering pair with
 * its volume in a sortable list that can be exported as comma-separated text. Mode, group and
 * display choices go straight to the InterferenceMediator taken from the editor's context. The
 * page keeps no results of its own, so after each check, reset or sort the table is rebuilt from
 * the mediator's interference data. A nested PageHelperExtension ties the page to its dialog's OK
 * and cancel handling, and a nested CustomComparator orders results by the column last clicked.
 */
namespace com.renvonix.design.app
{
    #region Using Directives

    using com.renvonix.ui;
    using com.renvonix.utils;
    using com.renvonix.executive.locale;
    using com.renvonix.design.client;
    using com.renvonix.engineering;
    using com.renvonix.topology;

    using System;
    using System.ComponentModel;
    using com.ms.wfc.core;
    using com.ms.wfc.ui;
    using com.fenvovio.jgl;

    #endregion

    /// <summary>
    /// Summary description for InterferencePage
    /// </summary>
    public class InterferencePage : com.renvonix.ui.StandardPage
    {
        /// <summary>
        /// Editor that owns the page. Its context supplies the mediator, the part list and the
        /// current selection, and its adapter selector wraps design objects for the list boxes and
        /// gives the names shown in the table.
        /// </summary>
        private DesignEditor owner;
        /// <summary>
        /// Holds every check setting and result. The page reads interference data, counts and the
        /// current interference index back from it instead of caching them.
        /// </summary>
        private InterferenceMediator mediator;
        /// <summary>
        /// Created in initMediator as a PageHelperExtension. The constructor's call to
        /// updatePageHelper and every later checkDialogOk call depend on this being set first.
        /// </summary>
        private PageHelper helper;
        /// <summary>
        /// Set only by showPage. onClickExport unhooks and rehooks it around the save dialog, so
        /// export relies on showPage having run.
        /// </summary>
        private StandardDialog dialog;

        /// <summary>
        /// Row index of the focused list item. It is -1 until a row is activated, and 0 after a
        /// failed read of the focused item.
        /// </summary>
        private int currentInterferenceIndex = -1;
        /// <summary>
        /// Column the comparator sorts by, with -1 meaning no column has been clicked yet. A second
        /// click on the same column flips sortAscending instead of resetting it.
        /// </summary>
        private int sortCol = -1;
        private bool sortAscending = true;

        /// <summary>
        /// These five flags mirror the radio buttons so each click handler can skip its work when
        /// its radio is already the active one. setupDefaultForm and the handlers must keep them in
        /// step with the controls.
        /// </summary>
        private bool currentGlobalRadioChecked = true;
        private bool currentUserGroupRadioChecked = false;
        private bool currentGroup1RadioChecked = false;
        private bool currentGroup2RadioChecked = false;
        private bool currentAllOthersRadioChecked = false;

        /// <summary>
        /// True only after a check that returned at least one interference. It decides whether
        /// setPresentation shows the display options and results box.
        /// </summary>
        private bool showDisplayOptions = false;

		#region Generated Code
		/// <summary> Required designer variable. </summary>
		public com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();

		private com.renvonix.ui.FlatEdit numInterferences = new com.renvonix.ui.FlatEdit();
		/// <summary>
		/// Starts with the plural label key 622; setInterferenceCount switches it to key 623 when
		/// exactly one interference is found.
		/// </summary>
		private com.renvonix.ui.FlatLabel interferenceFoundLabel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatLabel noInterferencesFoundLabel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatListView interferenceListView = new com.renvonix.ui.FlatListView();
		private com.ms.wfc.ui.ColumnHeader interferenceColumn = new com.ms.wfc.ui.ColumnHeader();
		private com.ms.wfc.ui.ColumnHeader part1Column = new com.ms.wfc.ui.ColumnHeader();
		private com.ms.wfc.ui.ColumnHeader part2Column = new com.ms.wfc.ui.ColumnHeader();
		private com.ms.wfc.ui.ColumnHeader volumeColumn = new com.ms.wfc.ui.ColumnHeader();
		private com.renvonix.ui.FlatButton exportButton = new com.renvonix.ui.FlatButton();
		private com.renvonix.ui.FlatRadioButton globalCheckRadioButton = new com.renvonix.ui.FlatRadioButton();
		private com.renvonix.ui.FlatRadioButton userGroupRadioButton = new com.renvonix.ui.FlatRadioButton();
		private com.renvonix.ui.FlatButton checkButton = new com.renvonix.ui.FlatButton();
		private com.renvonix.ui.FlatButton resetButton = new com.renvonix.ui.FlatButton();
		private com.renvonix.ui.FlatGroupBox userGroupsGroupBox = new com.renvonix.ui.FlatGroupBox();
		private com.renvonix.ui.FlatGroupBox listViewGroupBox = new com.renvonix.ui.FlatGroupBox();
		private com.renvonix.ui.IconListBox group1ListBox = new com.renvonix.ui.IconListBox();
		private com.renvonix.ui.IconListBox group2ListBox = new com.renvonix.ui.IconListBox();
		private com.renvonix.ui.FlatLabel label1 = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatLabel group1Label = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatLabel group2Label = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatRadioButton group2RadioButton = new com.renvonix.ui.FlatRadioButton();
		private com.renvonix.ui.FlatRadioButton allOthersRadioButton = new com.renvonix.ui.FlatRadioButton();
		private com.renvonix.ui.FlatRadioButton group1RadioButton = new com.renvonix.ui.FlatRadioButton();
		private com.renvonix.ui.FlatGroupBox displayOptionsGroupBox = new com.renvonix.ui.FlatGroupBox();
		private com.renvonix.ui.FlatCheckBox showAllCheckBox = new com.renvonix.ui.FlatCheckBox();
		private com.renvonix.ui.FlatCheckBox wireframeCheckBox = new com.renvonix.ui.FlatCheckBox();
		private com.renvonix.ui.FlatCheckBox hidePartsCheckBox = new com.renvonix.ui.FlatCheckBox();

		/// <summary> Clean up any resources being used. </summary>
		public override void dispose ()
		{
			components.dispose();
			base.dispose();
		}

		
		/** @sl-guidwindow begin */
		/** Method contents must not be modified by IDE. */
		private void initForm()
		{
			// The page height of 334 equals the bottom of listViewGroupBox (208 + 126).
			// setPresentation later shrinks the height or restores it to match what is visible.
			this.setSize(new com.ms.wfc.ui.Point(358, 334));
			this.setText(LString.getLocalizedString("Interferences"));

			// The four column widths add up to 21 + 3 × 109 = 348, which is exactly the width of
			// the list view.
			this.part1Column.setWidth(109);
			this.volumeColumn.setWidth(109);
			this.part2Column.setWidth(109);
			this.interferenceColumn.setTextAlign(com.ms.wfc.ui.HorizontalAlignment.CENTER);
			this.interferenceColumn.setWidth(21);

            this.interferenceListView.setControlID("interferenceListView");
            this.interferenceListView.setLocation(new com.ms.wfc.ui.Point(4, 36));
            this.interferenceListView.setSize(new com.ms.wfc.ui.Point(348, 82));
            this.interferenceListView.setTabIndex(0);
            this.interferenceListView.setText("");
            
            // Single-row, full-row selection keeps one current interference, which
            // interferenceSelectionChanged reads back as the focused item.
            this.interferenceListView.setActivation(0);
            this.interferenceListView.setFullRowSelect(true);
            this.interferenceListView.setGridLines(true);
            this.interferenceListView.setMultiSelect(false);
            this.interferenceListView.setHideSelection(false);
            this.interferenceListView.setLabelWrap(false);
            this.interferenceListView.setView(com.ms.wfc.ui.View.DETAILS);
            this.interferenceListView.setColumns(new com.ms.wfc.ui.ColumnHeader[] {this.interferenceColumn, this.part1Column, this.part2Column, this.volumeColumn});
            
            // The key-up event, not key-down, is wired to interferenceKeyDown, so the handler
            // reads the focused item after the arrow key is released.
            this.interferenceListView.addOnKeyUp(new com.ms.wfc.ui.KeyEventHandler(this, "interferenceKeyDown"));

            // Row activation and arrow keys both end in interferenceSelectionChanged. Column
            // clicks re-sort the mediator's data and rebuild the table.
            this.interferenceListView.addOnItemActivate(new com.ms.wfc.core.EventHandler(this, "interferenceSelectionChanged"));
            this.interferenceListView.addOnColumnClick(new com.ms.wfc.ui.ColumnClickEventHandler(this, "onListColumnClicked"));
            
			this.numInterferences.setControlID("numInterferences");
			this.numInterferences.setLocation(new com.ms.wfc.ui.Point(112, 10));
			this.numInterferences.setSize(new com.ms.wfc.ui.Point(40, 20));
			this.numInterferences.setTabIndex(1);
			this.numInterferences.setTabStop(false);
			this.numInterferences.setText("");
			// Read-only count box, filled only through setInterferenceCount.
			this.numInterferences.setReadOnly(true);
			this.numInterferences.setTextAlign(com.ms.wfc.ui.HorizontalAlignment.CENTER);                       
            
			this.interferenceFoundLabel.setControlID("interferenceFoundLabel");
			this.interferenceFoundLabel.setLocation(new com.ms.wfc.ui.Point(8, 10));
			this.interferenceFoundLabel.setSize(new com.ms.wfc.ui.Point(104, 14));
			this.interferenceFoundLabel.setTabIndex(2);
			this.interferenceFoundLabel.setTabStop(false);			
			this.interferenceFoundLabel.setTextAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_RIGHT);
            
			// The label sits at y 130 with height 16, so its bottom is 146. setPresentation uses
			// that bottom as the page height whenever the results are hidden.
			this.noInterferencesFoundLabel.setControlID("noInterferencesFoundLabel");
			this.noInterferencesFoundLabel.setLocation(new com.ms.wfc.ui.Point(90, 130));			
			this.noInterferencesFoundLabel.setSize(new com.ms.wfc.ui.Point(160, 16));
			this.noInterferencesFoundLabel.setTextAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_CENTER);			
			this.noInterferencesFoundLabel.setFont(StandardPage.BOLD_FONT);
			this.noInterferencesFoundLabel.setText(LString.getLocalizedString("RENVONIX_NO_INTERFEREN_FOUND"));

			
            // Three stacked group boxes: user groups from y 48 to 128, display options from 136 to
            // 200, and results from 208 to 334.
            this.userGroupsGroupBox.setControlID("userGroupsGroupBox");
            this.userGroupsGroupBox.setLocation(new com.ms.wfc.ui.Point(0, 48));
            this.userGroupsGroupBox.setSize(new com.ms.wfc.ui.Point(356, 80));
			this.userGroupsGroupBox.setTabIndex(4);
			this.userGroupsGroupBox.setTabStop(false);
			this.userGroupsGroupBox.setText("");           

			this.displayOptionsGroupBox.setControlID("displayOptionsGroupBox");
			this.displayOptionsGroupBox.setLocation(new com.ms.wfc.ui.Point(0, 136));
			this.displayOptionsGroupBox.setSize(new com.ms.wfc.ui.Point(356, 64));
			this.displayOptionsGroupBox.setTabIndex(5);
			this.displayOptionsGroupBox.setTabStop(false);
            
			this.listViewGroupBox.setControlID("listViewGroupBox");
			this.listViewGroupBox.setLocation(new com.ms.wfc.ui.Point(0, 208));
			this.listViewGroupBox.setSize(new com.ms.wfc.ui.Point(356, 126));
			this.listViewGroupBox.setTabIndex(5);
			this.listViewGroupBox.setTabStop(false);
            
			// Multi-extended selection lets the user pick several entries at once. The list box
			// raises remove and clear-all events, and the handlers below rebuild the mediator's
			// group from what remains.
			this.group1ListBox.setControlID("group1ListBox");
			this.group1ListBox.setLocation(new com.ms.wfc.ui.Point(140, 24));			
			this.group1ListBox.setSize(new com.ms.wfc.ui.Point(100, 54));
			this.group1ListBox.setTabIndex(1);
            this.group1ListBox.setText("");
			this.group1ListBox.setUseTabStops(true);
            this.group1ListBox.setSelectionMode(com.ms.wfc.ui.SelectionMode.MULTIEXTENDED);			
			this.group1ListBox.setUseTabStops(true);
			this.group1ListBox.addOnRemoveItems(new com.ms.wfc.core.EventHandler(this, ("onRemoveItemsGroup1")));
			this.group1ListBox.addOnClearAllItems(new com.ms.wfc.core.EventHandler(this, ("onRemoveAllItemsGroup1")));
            		
			// Group 2 mirrors group 1. It is enabled only when the group-2 radio is chosen.
			this.group2ListBox.setControlID("group2ListBox");
			this.group2ListBox.setLocation(new com.ms.wfc.ui.Point(248, 24));			
			this.group2ListBox.setSize(new com.ms.wfc.ui.Point(100, 54));
			this.group2ListBox.setTabIndex(0);
            this.group2ListBox.setText("");
			this.group2ListBox.setUseTabStops(true);
			this.group2ListBox.setSelectionMode(com.ms.wfc.ui.SelectionMode.MULTIEXTENDED);			
			this.group2ListBox.setUseTabStops(true);
			this.group2ListBox.addOnRemoveItems(new com.ms.wfc.core.EventHandler(this, ("onRemoveItemsGroup2")));
			this.group2ListBox.addOnClearAllItems(new com.ms.wfc.core.EventHandler(this, ("onRemoveAllItemsGroup2")));
		
			// Check runs the interference search. Reset clears results and returns the page to
			// global mode.
			this.checkButton.setControlID("checkButton");
			this.checkButton.setLocation(new com.ms.wfc.ui.Point(164, 8));			
			this.checkButton.setSize(new com.ms.wfc.ui.Point(75, 23));
			this.checkButton.setTabIndex(6);			
			this.checkButton.addOnClick(new com.ms.wfc.core.EventHandler(this, ("onClickCheck")));
            
			this.resetButton.setControlID("resetButton");
			this.resetButton.setLocation(new com.ms.wfc.ui.Point(264, 8));			
			this.resetButton.setSize(new com.ms.wfc.ui.Point(75, 23));
			this.resetButton.setTabIndex(3);			
			this.resetButton.addOnClick(new com.ms.wfc.core.EventHandler(this, ("onClickReset")));
			
			this.exportButton.setControlID("exportButton");			
			this.exportButton.setLocation(new com.ms.wfc.ui.Point(275, 10));						
			this.exportButton.setSize(new com.ms.wfc.ui.Point(75, 23));
			this.exportButton.setTabIndex(7);			
			this.exportButton.addOnClick(new com.ms.wfc.core.EventHandler(this, ("onClickExport")));
			
            // The global and user-group radios are direct children of the page. The three group
            // radios sit inside userGroupsGroupBox and are enabled only in user-group mode.
            this.globalCheckRadioButton.setControlID("globalCheckRadioButton");
            this.globalCheckRadioButton.setLocation(new com.ms.wfc.ui.Point(8, 4));
            this.globalCheckRadioButton.setSize(new com.ms.wfc.ui.Point(98, 16));
            this.globalCheckRadioButton.setTabIndex(9);
            this.globalCheckRadioButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onClickGlobalCheckRadio"));
            
			this.userGroupRadioButton.setControlID("userGroupRadioButton");
			this.userGroupRadioButton.setLocation(new com.ms.wfc.ui.Point(8, 24));
			this.userGroupRadioButton.setSize(new com.ms.wfc.ui.Point(148, 20));
			this.userGroupRadioButton.setTabIndex(8);
			this.userGroupRadioButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onClickUserGroupRadio"));

			this.label1.setControlID("label1");
            this.label1.setLocation(new com.ms.wfc.ui.Point(8, 8));
			this.label1.setSize(new com.ms.wfc.ui.Point(136, 14));
			this.label1.setTabIndex(4);
			this.label1.setTabStop(false);
            this.label1.setTextAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_RIGHT);

            this.group1RadioButton.setControlID("group1RadioButton");
            this.group1RadioButton.setLocation(new com.ms.wfc.ui.Point(26, 24));
            this.group1RadioButton.setSize(new com.ms.wfc.ui.Point(64, 16));
            this.group1RadioButton.setTabIndex(7);
            this.group1RadioButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onClickGroup1Radio"));

            this.group2RadioButton.setControlID("group2RadioButton");
            this.group2RadioButton.setLocation(new com.ms.wfc.ui.Point(26, 40));
            this.group2RadioButton.setSize(new com.ms.wfc.ui.Point(64, 16));
            this.group2RadioButton.setTabIndex(5);
            this.group2RadioButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onClickGroup2Radio"));

            this.allOthersRadioButton.setControlID("allOthersRadioButton");
            this.allOthersRadioButton.setLocation(new com.ms.wfc.ui.Point(26, 56));
            this.allOthersRadioButton.setSize(new com.ms.wfc.ui.Point(108, 16));
            this.allOthersRadioButton.setTabIndex(6);
            this.allOthersRadioButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onClickAllOthersRadio"));

            this.group1Label.setControlID("group1Label");
			this.group1Label.setLocation(new com.ms.wfc.ui.Point(170, 8));
			this.group1Label.setSize(new com.ms.wfc.ui.Point(48, 14));
			this.group1Label.setTabIndex(3);
			this.group1Label.setTabStop(false);
            this.group1Label.setTextAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_CENTER);
			
			this.group2Label.setControlID("group2Label");
			this.group2Label.setLocation(new com.ms.wfc.ui.Point(278, 8));
			this.group2Label.setSize(new com.ms.wfc.ui.Point(48, 14));
			this.group2Label.setTabIndex(2);			
			this.group2Label.setTabStop(false);
			this.group2Label.setTextAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_CENTER);			

			// Each display checkbox forwards its checked state to the mediator as soon as it is
			// clicked. Reset clears all three.
			this.showAllCheckBox.setControlID("showAllCheckBox");
			this.showAllCheckBox.setLocation(new com.ms.wfc.ui.Point(104, 8));
			this.showAllCheckBox.setSize(new com.ms.wfc.ui.Point(190, 18));
			this.showAllCheckBox.setTabIndex(2);			
			this.showAllCheckBox.addOnClick(new com.ms.wfc.core.EventHandler(this, ("onClickShowAllInterferences")));			

			this.wireframeCheckBox.setControlID("wireframeCheckBox");
			this.wireframeCheckBox.setLocation(new com.ms.wfc.ui.Point(104, 24));
			this.wireframeCheckBox.setSize(new com.ms.wfc.ui.Point(198, 18));
			this.wireframeCheckBox.setTabIndex(1);			
			this.wireframeCheckBox.addOnClick(new com.ms.wfc.core.EventHandler(this, ("onClickWireframeParts")));			
				
			this.hidePartsCheckBox.setControlID("hidePartsCheckBox");
			this.hidePartsCheckBox.setLocation(new com.ms.wfc.ui.Point(104, 40));
			this.hidePartsCheckBox.setSize(new com.ms.wfc.ui.Point(240, 18));
			this.hidePartsCheckBox.setTabIndex(0);			
			this.hidePartsCheckBox.addOnClick(new com.ms.wfc.core.EventHandler(this, ("onClickHideParts")));			
            
			// Parenting is set here. The page holds the three group boxes, the two mode radios,
			// the check and reset buttons and the empty-result label, and each group box holds its
			// own controls.
			this.setNewControls(new com.ms.wfc.ui.Control[] {this.userGroupsGroupBox, this.userGroupRadioButton, this.globalCheckRadioButton, this.checkButton, this.resetButton, this.displayOptionsGroupBox, this.listViewGroupBox, this.noInterferencesFoundLabel});
			this.displayOptionsGroupBox.setNewControls(new com.ms.wfc.ui.Control[] {this.hidePartsCheckBox, this.wireframeCheckBox, this.showAllCheckBox});
			this.listViewGroupBox.setNewControls(new com.ms.wfc.ui.Control[] {this.exportButton, this.interferenceFoundLabel, this.numInterferences, this.interferenceListView});
			this.userGroupsGroupBox.setNewControls(new com.ms.wfc.ui.Control[] {this.group2Label, this.group1Label, this.group1RadioButton, this.allOthersRadioButton, this.group2RadioButton, this.label1, this.group2ListBox, this.group1ListBox});
		}

		/** @sl-guidwindow end */

        #endregion

        public InterferencePage(DesignEditor owner)
        {
            //
            // Required for WFC Support
            //
			this.setLocalizationMode(2);    
			// The controls must exist before setupDefaultForm and initResources touch them.
			initForm();

            // Must be set before initMediator, which reads the mediator from the owner's context.
            this.owner = owner;

            // Creates the mediator reference and the helper. setupDefaultForm calls mediator
            // methods and needs both.
            this.initMediator();
            // If the mediator is already in user-group mode, the form opens with group 1 chosen.
            // Otherwise it opens in global mode and the mediator is switched to the global check.
            this.setupDefaultForm(mediator.isUserGroupMode());

            this.initResources();
            // With a null argument, the helper cancels the dialog if the mediator is inactive. If
            // the mediator is active, it fills the group lists and enables the buttons.
            this.helper.updatePageHelper(null);

            this.setHelpID("Interferences");

            this.setLayout(0);
        }

        #region Public Methods

        public override void showPage()
        {
            // The dialog returned here is kept for onClickExport.
            this.dialog = PageHelper.showPageInDialog(owner, this, helper, 8);
        }

        public virtual void setCurrentSelectedIndex(int index)
        {
            // Only indexes from 1 up to one less than the row count select a row; any other value
            // leaves the selection as it is.
            if((index > 0) && (index < interferenceListView.getItemCount()))
            {
                interferenceListView.getItem(index).setSelected(true);
            }        
        }

        #endregion

        #region Public Events

        public override void childGotFocus(com.ms.wfc.ui.Control child)
        {
            base.childGotFocus(child);

            // When focus enters a group list box, the model selection is cleared and that group
            // becomes the mediator's current interest area.
            if (child == group1ListBox)
            {
                owner.getContext().clearSelection();
                mediator.setCurrentInterestArea(InterferenceMediator.SELECT_GROUP1);
            }
            else if (child == group2ListBox)
            {
                owner.getContext().clearSelection();
                mediator.setCurrentInterestArea(InterferenceMediator.SELECT_GROUP2);
            }
        }

        public override void onCreateHandle(com.ms.wfc.core.Event e)
        {
            base.onCreateHandle(e);
            // The dialog's OK state is checked again once the window handle exists.
            this.helper.checkDialogOk();
        }

        #endregion

        #region Private Methods

        private void initMediator()
        {
            // The mediator is shared through the editor's context. The page is passed to the
            // helper both as the page and as its control.
            this.mediator = owner.getContext().getInterferenceMediator();
            this.helper = new PageHelperExtension(this, this, this.mediator);
        }

        private void initResources()
        {
            // The read-only count box takes the dialog background colour from the shared style
            // sheet.
            this.numInterferences.setBackColor(StyleSheet.getSingleton().getDialogBackgroundColor());

            // Both group list boxes use the same localized icon list.
            group1ListBox.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
            group2ListBox.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));

            this.part1Column.setText(LString.getLocalizedString("DLG_InterferencePage_625"));
            this.volumeColumn.setText(LString.getLocalizedString("DLG_InterferencePage_626"));
            this.part2Column.setText(LString.getLocalizedString("DLG_InterferencePage_627"));
            this.interferenceColumn.setText(LString.getLocalizedString("DLG_InterferencePage_628_Column_Number"));            
            
            this.interferenceFoundLabel.setText(LString.getLocalizedString("DLG_InterferencePage_622"));
            this.displayOptionsGroupBox.setText(LString.getLocalizedString("DLG_InterferencePage_629"));
            this.checkButton.setText(LString.getLocalizedString("DLG_InterferencePage_630"));
            this.resetButton.setText(LString.getLocalizedString("DLG_InterferencePage_631"));
            this.exportButton.setText(LString.getLocalizedString("DLG_InterferencePage_632"));
            this.globalCheckRadioButton.setText(LString.getLocalizedString("DLG_InterferencePage_633"));
            this.userGroupRadioButton.setText(LString.getLocalizedString("DLG_InterferencePage_634"));
            this.label1.setText (LString.getLocalizedString("DLG_InterferencePage_635"));
            this.group1RadioButton.setText(LString.getLocalizedString("DLG_InterferencePage_636"));
            this.group2RadioButton.setText(LString.getLocalizedString("DLG_InterferencePage_637"));
            this.allOthersRadioButton.setText(LString.getLocalizedString("DLG_InterferencePage_638"));
            this.group1Label.setText(LString.getLocalizedString("DLG_InterferencePage_636"));
            this.group2Label.setText(LString.getLocalizedString("DLG_InterferencePage_637"));
            this.showAllCheckBox.setText(LString.getLocalizedString("DLG_InterferencePage_639"));
            this.wireframeCheckBox.setText(LString.getLocalizedString("DLG_InterferencePage_640"));
            this.hidePartsCheckBox.setText(LString.getLocalizedString("DLG_InterferencePage_641"));

            // The caption labels link each list box to its heading. The radio handlers set the
            // bold font on these labels.
            group1ListBox.setCaptionLabel(group1Label);
            group2ListBox.setCaptionLabel(group2Label);
        }

        private void onClickGlobalCheckRadio(object source, com.ms.wfc.core.Event e)
        {            
            // Returns the form and the mediator to global-check mode. Unlike the other radio
            // handlers, it runs even when global mode is already active.
            this.setupDefaultForm(false);
        }

        private void onClickUserGroupRadio(object source, com.ms.wfc.core.Event e)
        {
            // Runs only on a change into user-group mode. Entering that mode always starts with
            // group 1 as the active group (option 1), group 2's list disabled, and hide parts
            // cleared but enabled.
            if(!this.currentUserGroupRadioChecked)
            {
                this.group1ListBox.setEnabled(true); 
                this.group1Label.setFont(StandardPage.BOLD_FONT);               
                this.group2ListBox.setEnabled(false);

                this.group2RadioButton.setEnabled(true);        
                this.allOthersRadioButton.setEnabled(true);
                this.group1RadioButton.setEnabled(true);

                this.group2RadioButton.setChecked(false);
                this.allOthersRadioButton.setChecked(false);
                this.group1RadioButton.setChecked(true);                
                this.hidePartsCheckBox.setEnabled(true);
                this.hidePartsCheckBox.setChecked(false);

                currentGlobalRadioChecked = false;
                currentUserGroupRadioChecked = true;
                currentGroup1RadioChecked = true;                
                currentGroup2RadioChecked = false;
                currentAllOthersRadioChecked = false;

                // The mediator is told the mode before the option, the interest area and the
                // hide-parts setting.
                mediator.setUserGroupMode();                
                mediator.setUserGroupOption(1);
                mediator.setCurrentInterestArea(InterferenceMediator.SELECT_GROUP1);
                mediator.setHidePartsOption(false);
            }
        }

        private void onClickGroup1Radio (object source, com.ms.wfc.core.Event e)
        {
            // Option 1 goes with group 1 alone enabled. Group 1 is made the interest area even
            // when switching back from group 2.
            if(!this.currentGroup1RadioChecked)
            {
                this.group1ListBox.setEnabled(true);               
                this.group2ListBox.setEnabled(false);                               
                this.hidePartsCheckBox.setEnabled(true);
                this.group1Label.setFont(StandardPage.BOLD_FONT);

                currentGlobalRadioChecked = false;
                currentUserGroupRadioChecked = true;
                currentGroup1RadioChecked = true;
                currentGroup2RadioChecked = false;
                currentAllOthersRadioChecked = false;

                mediator.setUserGroupOption(1);
                mediator.setCurrentInterestArea(InterferenceMediator.SELECT_GROUP1);
            }
        }

        private void onClickGroup2Radio (object source, com.ms.wfc.core.Event e)
        {
            // Option 2 enables both lists. Input starts in group 1 while that group is null or
            // empty, and otherwise in group 2. For example, with three parts already in group 1,
            // the group-2 label turns bold and group 2 becomes the interest area.
            if(!this.currentGroup2RadioChecked)
            {
                this.group1ListBox.setEnabled(true);
                this.group2ListBox.setEnabled(true);
                this.hidePartsCheckBox.setEnabled(true);

                // The global and user-group flags are left unchanged, since the group radios are
                // enabled only in user-group mode.
                currentGroup1RadioChecked = false;
                currentGroup2RadioChecked = true;
                currentAllOthersRadioChecked = false;                

                mediator.setUserGroupOption(2);

                if((mediator.getComponentsGroup1() == null) || (mediator.getComponentsGroup1().isEmpty()))
                {
                    this.group1Label.setFont(StandardPage.BOLD_FONT);                    
                    mediator.setCurrentInterestArea(InterferenceMediator.SELECT_GROUP1);
                }
                else
                {
                    this.group2Label.setFont(StandardPage.BOLD_FONT);
                    mediator.setCurrentInterestArea(InterferenceMediator.SELECT_GROUP2);
                }
            }
        }

        private void onClickAllOthersRadio (object source, com.ms.wfc.core.Event e)
        {
            // Option 3 keeps group 1 as the only enabled list. It also unchecks and disables hide
            // parts, both on screen and in the mediator.
            if(!this.currentAllOthersRadioChecked)
            {
                this.group1Label.setFont(StandardPage.BOLD_FONT);
                this.group1ListBox.setEnabled(true);
                this.group2ListBox.setEnabled(false);
                this.hidePartsCheckBox.setChecked(false);
                this.hidePartsCheckBox.setEnabled(false);

                currentGroup1RadioChecked = false;
                currentGroup2RadioChecked = false;
                currentAllOthersRadioChecked = true;
                
                mediator.setUserGroupOption(3);
                mediator.setCurrentInterestArea(InterferenceMediator.SELECT_GROUP1);
                mediator.setHidePartsOption(false);
            }
        }

        private void onClickCheck(object source, com.ms.wfc.core.Event e)
        {            
            // The mediator computes the results first. The page then reads them back for
            // visibility, the table, the count and the selection.
            this.mediator.findInterferenceData();
            
            // A null or empty result hides the display options and the list. Because
            // setPresentation gets true for its second argument, the no-interferences label is
            // shown instead.
            if((this.mediator.getInterferenceData() == null) || (this.mediator.getInterferenceData().isEmpty()))
            {                
                showDisplayOptions =false;
            }
            else
            {
                this.showDisplayOptions = true;
            }
            
            this.setPresentation(this.showDisplayOptions, true);
            // With resetClick false, an empty sequence becomes a single N/A row, and a non-empty
            // one becomes one numbered row per interference.
            this.fillTable(this.mediator.getInterferenceData(), false);

            // The count and the selected row are updated only when the mediator holds a result
            // sequence, even an empty one.
            if(this.mediator.getInterferenceData() != null)
            {
                this.setInterferenceCount(this.mediator.getInterferenceCount());                
                setCurrentSelectedIndex(this.mediator.getCurrentInterferenceIndex());
            }
            
        }

        private void onClickReset(object source, com.ms.wfc.core.Event e)
        {
            // Clears the mediator's stored data before the table is emptied and the form returns
            // to global mode.
            this.mediator.removeAll();
                        
            this.showDisplayOptions = false;
            // Passing false for the label hides every result area, so the page shrinks to the
            // label's bottom of 146.
            this.setPresentation(this.showDisplayOptions, false);
            // With resetClick true, the table is emptied without an N/A row. If the mediator
            // returns null here, fillTable still adds one N/A row.
            this.fillTable(this.mediator.resetInterferenceData(), true);

            if(this.mediator.getInterferenceData() != null)
            {
                this.setInterferenceCount(this.mediator.getInterferenceCount());
                setCurrentSelectedIndex(this.mediator.getCurrentInterferenceIndex());
            }                       

            // setupDefaultForm already clears hide parts. The two other display options are
            // cleared below so the checkboxes and the mediator match.
            this.setupDefaultForm(false);
            
            this.showAllCheckBox.setChecked(false);
            this.mediator.setShowAllIntOption(false);
            this.wireframeCheckBox.setChecked(false);
            this.mediator.setWireframePartsOption(false);
        }

        private void onClickShowAllInterferences(object source, com.ms.wfc.core.Event e)
        {
            // The sender is the clicked checkbox, so its state after the click is what reaches the
            // mediator.
            bool showAll = ((FlatCheckBox)source).getChecked();
            this.mediator.setShowAllIntOption(showAll);
        }

        private void onClickWireframeParts(object source, com.ms.wfc.core.Event e)
        {
            bool wireframeParts = ((FlatCheckBox)source).getChecked();
            this.mediator.setWireframePartsOption(wireframeParts);
        }

        private void onClickHideParts(object source, com.ms.wfc.core.Event e)
        {
            bool hideParts = ((FlatCheckBox)source).getChecked();
            this.mediator.setHidePartsOption(hideParts);
        }
        
        private void onClickExport(object source, com.ms.wfc.core.Event e)
        {            	
            // The save dialog starts in the roaming profile folder, asks before overwriting an
            // existing file, and adds the csv extension when the user types none.
            SaveFileDialog saveDialog = new com.ms.wfc.ui.SaveFileDialog();
            saveDialog.setInitialDir(ApplicationContext.getRoamingProfileDataPath());
            saveDialog.setOverwritePrompt(true);
            saveDialog.setRestoreDirectory(true);
            saveDialog.setAddExtension(true);
            saveDialog.setValidateNames(true);
            saveDialog.setFilter(LString.getLocalizedString("DLG_EquationEditorPage_1172"));
            saveDialog.setDefaultExt("csv");
            saveDialog.setTitle(LString.getLocalizedString("DLG_ExportFileCommand_483"));

            // The page's dialog is unhooked while the save dialog is open. The finally block
            // rehooks it whether the user cancels, saves or an error is thrown.
            this.dialog.unhook();

            try
            {
                if (saveDialog.showDialog() == com.ms.wfc.ui.DialogResult.OK)
                {
                    try
                    {
                        string fileName = saveDialog.getFileName();
                        java.io.File file = new java.io.File(fileName);
                        java.io.FileWriter writer = new java.io.FileWriter(file);

                        // Rows are read from the list view as displayed, so the export follows the
                        // current sort order.
                        int numItems = this.interferenceListView.getItemCount();

                        // With no rows, the file is still created but left empty.
                        if (numItems > 0)
                        {
                            // The header is four localized column names, followed by a blank line.
                            writer.write(LString.getLocalizedString("RENVONIX_NUMBER") + "," +
                                LString.getLocalizedString("RENVONIX_PART_1") + "," + 
                                LString.getLocalizedString("RENVONIX_PART_2") + "," + 
                                LString.getLocalizedString("RENVONIX_VOLUME") + "\n" + "\n");

                            for (int i = 0; i < numItems; i++)
                            {
                                ListItem item = this.interferenceListView.getItem(i);
                                // Each row starts with its 1-based position, so with two rows the
                                // first fields are 1 and 2.
                                int index = i + 1;

                                String interference = item.getSubItem(0);
                                String member1 = item.getSubItem(1);
                                String member2 = item.getSubItem(2);
                               
                                writer.write(index + "," + interference + "," + member1 + "," +
                                    member2 + "\n");
                            }
                        }

                        writer.close();
                    }
                    catch (Exception exc)
                    {
                        // The exception is wrapped as a Java throwable so that a file that cannot
                        // be opened is told apart from other errors. Those other errors go to the
                        // application's report.
                        java.lang.Throwable error = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exc);

                        if (error is java.io.FileNotFoundException)
                        {
                            FlatMessageBox.show(
                                LString.getLocalizedString("DLG_EquationEditorPage_1173"), 
                                LString.getLocalizedString("DLG_MailboxTreeView_40"),
                                com.ms.wfc.ui.MessageBox.OK | com.ms.wfc.ui.MessageBox.ICONEXCLAMATION);
                        }
                        else
                        {
                            ApplicationContext.report(error);
                        }
                    }
                }
            }
            finally
            {
                this.dialog.rehook();
            }
        }

        private void onRemoveAllItemsGroup1(object source, com.ms.wfc.core.Event e)
        {
            // An empty keep-list tells the mediator to drop every group-1 member, and then its
            // stored results are removed.
            Sequence selectedItems = new com.fenvovio.jgl.Array();
            mediator.resetGroup1Selection(selectedItems); 
            mediator.removeAll();
        }

        private void onRemoveAllItemsGroup2(object source, com.ms.wfc.core.Event e)
        {
            // Same as the group-1 clear-all, applied to group 2.
            Sequence selectedItems = new com.fenvovio.jgl.Array();
            mediator.resetGroup2Selection(selectedItems);
            mediator.removeAll();
        }

        private void onRemoveItemsGroup1(object source, com.ms.wfc.core.Event e)
        {
            Sequence selectedItems = new com.fenvovio.jgl.Array();
            // This collects every index that is not selected. Those are the items to
            // keep. For 4 items with index 2 selected, the kept list is 0, 1, 3.
            int counter = group1ListBox.getItemCount();

            for(int i = 0; i < counter ; i++)
            {
                if(!group1ListBox.getSelected(i))
                {
                    selectedItems.add(new java.lang.Integer(i));
                }                
            }
            
            // The keep-list of indexes goes to the mediator first. After that, the sources of the
            // unselected list items are passed to selectAll.
            mediator.resetGroup1Selection(selectedItems); 
            mediator.selectAll(AdapterSelector.getAllSources(group1ListBox.getUnselectedItems()));
        }

        private void onRemoveItemsGroup2(object source, com.ms.wfc.core.Event e)
        {
            // Mirrors the group-1 handler: the indexes of unselected entries are kept. With 3
            // entries and index 0 selected, the kept list is 1, 2.
            Sequence selectedItems = new com.fenvovio.jgl.Array();
            int counter = group2ListBox.getItemCount();

            for(int i = 0; i < counter ; i++)
            {
                if(!group2ListBox.getSelected(i))
                {
                    selectedItems.add(new java.lang.Integer(i));
                }     
            }

            mediator.resetGroup2Selection(selectedItems); 
            mediator.selectAll(AdapterSelector.getAllSources(group2ListBox.getUnselectedItems()));
        }

        private void setUserGroupSelection()
        {
            // Both lists are emptied first, so outside user-group mode they stay empty.
            this.group1ListBox.removeAll();
            this.group2ListBox.removeAll();

            if (mediator.isUserGroupMode())
            {
                Sequence selection = mediator.getComponentsGroup1();

                // A disabled list is not refilled. Under option 1, for instance, the group-2 list
                // box stays empty even if the mediator holds members for group 2.
                if(this.group1ListBox.getEnabled() && (selection != null))
                {
                    java.util.Enumeration e = selection.elements();

                    while (e.hasMoreElements()) 
                    {
                        Object element = e.nextElement();
                        // Each stored element is shown through the adapter the editor's adapter
                        // selector returns for it.
                        this.group1ListBox.addItem(owner.getAdapterSelector().getAdapter(element));
                    }
                }
                
                Sequence selectionGroup2 = mediator.getComponentsGroup2();

                if(this.group2ListBox.getEnabled() && (selectionGroup2 != null))
                {
                    java.util.Enumeration e = selectionGroup2.elements();

                    while (e.hasMoreElements()) 
                    {
                        Object element = e.nextElement();
                        this.group2ListBox.addItem(owner.getAdapterSelector().getAdapter(element));
                    }
                }

                this.helper.checkDialogOk();
            }
        }

        private void setButtons()
        {
            // Both buttons are enabled on every update, whatever the mode.
            this.checkButton.setEnabled(true);
            this.resetButton.setEnabled(true);
        }

        private void setupEntries()
        {
            // The helper calls this on each update: refresh the group lists, enable the buttons,
            // then recheck the OK state.
            this.setUserGroupSelection();
            this.setButtons();
            this.helper.checkDialogOk();
        }

        /// <summary>
        /// Finds a design member's display name by scanning all parts in order and comparing each
        /// part's member with Equals. It returns the adapter text of the first match, or null if no
        /// part matches. It runs twice per table row and twice per comparison while sorting.
        /// </summary>
        private String getName(IDesignMember member)
        {
            DesignContext context = owner.getContext();
            Sequence allParts = context.getAllParts();
            ForwardIterator iter = allParts.start();
            PartInstance currentMember;
            String name;
            
            while(!iter.atEnd())
            {
                currentMember = ((PartInstance) iter.nextElement());

                if(member.Equals(currentMember.getMember()))
                {
                    name = owner.getAdapterSelector().getAdapter(currentMember).getText();
                    return name;
                }
            }
            
            return null;
        }

        private void fillTable(Sequence InterferenceData, bool resetClick)
        {
            // VALUE is XORed with the units flag below, which yields that flag's negation.
            bool VALUE = true;
            String designMember1Name, designMember2Name, interferenceVolume;           

            if (InterferenceData != null)
            {
                // beginUpdate and endUpdate bracket the rebuild, and the null branch pairs them
                // the same way.
                this.interferenceListView.beginUpdate();
                this.interferenceListView.removeAllItems();

                if (!resetClick)
                {
                    if (!InterferenceData.isEmpty())
                    {
                        DesignContext context = this.owner.getContext();
                        MeasurementFactory factory = context.getVolumeFactory();
                        // decimalFeatureUnits is true only when display and model units are equal
                        // and dimension units are not shown. For example, equal units with units
                        // shown gives false.
                        bool decimalFeatureUnits = !(context.getUnitOptionsMediator().getDisplayUnits() != 
                            context.getUnitOptionsMediator().getModelUnits() ||
                            context.getUnitOptionsMediator().getShowDimensionUnits());                        
                        MeasurementFormat units = MeasurementFactory.getVolumeFormat(context.getDefaultDistanceFormat(), decimalFeatureUnits);
                        int count = 1;

                        for(ForwardIterator iter = InterferenceData.start(); !iter.atEnd(); )
                        {
                            com.renvonix.topology.InterferenceData interferenceItem = ((com.renvonix.topology.InterferenceData) iter.nextElement());
                            designMember1Name = getName(interferenceItem.getDesignMember1());
                            designMember2Name = getName(interferenceItem.getDesignMember2());
                            Measurement measurement = new Measurement(interferenceItem.getVolume(), units);
                            // decimalFeatureUnits ^ true is its negation, so equal units without
                            // unit display pass false to getMeasurementString.
                            interferenceVolume = measurement.getMeasurementString(decimalFeatureUnits ^ VALUE);

                            // Each row holds the running count starting at 1, then the part-1
                            // name, the part-2 name and the formatted volume.
                            this.interferenceListView.addItem(java.lang.Integer.toString(count), 0, 
                                new String[3] {designMember1Name, designMember2Name, interferenceVolume});

                            count++;
                        }
                    }
                    else
                    {
                        // An empty result gives a single row numbered 1 with N/A in all three
                        // columns.
                        designMember1Name = LString.getLocalizedString(("RENVONIX_NA"));
                        designMember2Name = LString.getLocalizedString(("RENVONIX_NA"));
                        interferenceVolume = LString.getLocalizedString(("RENVONIX_NA"));
                        this.interferenceListView.addItem(java.lang.Integer.toString(1), 0, new String[3] {designMember1Name, designMember2Name, interferenceVolume});
                    }
                }

                this.interferenceListView.endUpdate();
            }
            else
            {
                // Null data gives the same single N/A row, even when resetClick is true.
                this.interferenceListView.beginUpdate();
                this.interferenceListView.removeAllItems();
		
                designMember1Name = LString.getLocalizedString(("RENVONIX_NA"));
                designMember2Name = LString.getLocalizedString(("RENVONIX_NA"));
                interferenceVolume = LString.getLocalizedString(("RENVONIX_NA"));
                this.interferenceListView.addItem(java.lang.Integer.toString(1), 0, new String[3] {designMember1Name, designMember2Name, interferenceVolume});
				this.interferenceListView.endUpdate();
            }
        }

        private void interferenceKeyDown(object sender, com.ms.wfc.ui.KeyEvent e)
        {
            // Only the up and down arrows update the current interference; other keys are ignored.
            if ((e.getKeyCode() == Keys.DOWN)|| (e.getKeyCode() == Keys.UP))//down arrow || up arrow
            {
                interferenceSelectionChanged(sender, e);
            }            
        }

        private void interferenceSelectionChanged(object source, com.ms.wfc.core.Event e)
        {            
            try
            {
                ListItem focusedItem = this.interferenceListView.getFocusedItem();
        
                // The focused row's index is stored both in the field and in the mediator.
                currentInterferenceIndex = focusedItem.getIndex();
                mediator.setCurrentInterferenceIndex(currentInterferenceIndex);
                                                    
            }
            catch (com.ms.wfc.core.WFCException)
            {
                // A WFCException while reading the focused item sets the field to 0 and leaves the
                // mediator's index unchanged.
                currentInterferenceIndex = 0;                
            }
        }

        private Sequence sortListViewData(Sequence oldData)
        {                        
            Sequence newData = new com.fenvovio.jgl.Array();

            // oldData is sorted with a CustomComparator that reads sortCol and sortAscending from
            // this page. A MemberwiseClone of the sorted sequence is then returned, replacing the
            // Array allocated above.
            com.fenvovio.jgl.algorithms.Sorting.sort(oldData, new CustomComparator(this));
			newData = (com.fenvovio.jgl.Sequence)oldData.MemberwiseClone();

            Sequence retVal = newData; 

            return retVal; 
        }

        private void onListColumnClicked(object source, ColumnClickEvent e) 
        {
            bool VALUE = true;
            // Column 0 holds the running number and is not sortable. Nothing happens when the
            // mediator has no data.
            if((this.mediator.getInterferenceData() != null) && (e.column != 0))
            {
                // Clicking the same column again flips direction, while a new column starts
                // ascending. For example, clicking volume (3) twice gives ascending then
                // descending, and clicking part 1 next gives ascending again.
                if (this.sortCol == e.column)
                {
                    this.sortAscending ^= VALUE;
                }
                else
                {
                    this.sortAscending = true;
                    this.sortCol = e.column;
                }
                Sequence data = this.mediator.getInterferenceData();
                Sequence result = sortListViewData(data);

                if ((result != null) && (!result.isEmpty()))
                {
                    // The sorted copy replaces the mediator's data before the table is rebuilt
                    // from it, so the row numbers 1 to n follow the new order.
                    this.mediator.setInterferenceData(result);
                    this.fillTable(this.mediator.getInterferenceData(), false);
                    this.setInterferenceCount(this.mediator.getInterferenceCount());                
                    setCurrentSelectedIndex(this.mediator.getCurrentInterferenceIndex());
                }
            }            
        }

        private void setInterferenceCount(int count)
        {
            // A count of 1 picks label key 623; any other count, including 0, picks key 622.
            this.interferenceFoundLabel.setText((count == 1) ? 
                LString.getLocalizedString("DLG_InterferencePage_623") : 
                    LString.getLocalizedString("DLG_InterferencePage_622"));
            this.numInterferences.setText(java.lang.Integer.toString(count));
        }

        private void setupDefaultForm(bool overRideDefaults)
        {
            // false resets to global mode, and true sets up user-group mode with group 1 active.
            // Both branches uncheck and disable hide parts and hide all results.
            if(!overRideDefaults)
            {
                currentGlobalRadioChecked = true;
                currentUserGroupRadioChecked = false;
                currentGroup1RadioChecked = false;                
                currentGroup2RadioChecked = false;
                currentAllOthersRadioChecked = false;

                this.globalCheckRadioButton.setChecked(true);
                this.userGroupRadioButton.setChecked(false);
                this.group1ListBox.setEnabled(false);
                this.group2ListBox.setEnabled(false);

                this.group2RadioButton.setEnabled(false);        
                this.allOthersRadioButton.setEnabled(false);
                this.group1RadioButton.setEnabled(false);

                this.group2RadioButton.setChecked(false);
                this.allOthersRadioButton.setChecked(false);
                this.group1RadioButton.setChecked(false);

                this.hidePartsCheckBox.setChecked(false);
                this.hidePartsCheckBox.setEnabled(false);
                this.setPresentation(false, false);                

                // The mediator switches to global mode only after the controls are reset.
                mediator.setGlobalCheckMode();     
                mediator.setHidePartsOption(false);
            }
            else
            {                
                currentGlobalRadioChecked = false;
                currentUserGroupRadioChecked = true;
                currentGroup1RadioChecked = true;                
                currentGroup2RadioChecked = false;
                currentAllOthersRadioChecked = false;
                
                this.globalCheckRadioButton.setChecked(false);
                this.userGroupRadioButton.setChecked(true);                
                this.group1ListBox.setEnabled(true);  
                this.group2ListBox.setEnabled(false);
                this.group1Label.setFont(StandardPage.BOLD_FONT);

                this.group2RadioButton.setEnabled(true);        
                this.allOthersRadioButton.setEnabled(true);
                this.group1RadioButton.setEnabled(true);

                this.group2RadioButton.setChecked(false);
                this.allOthersRadioButton.setChecked(false);
                this.group1RadioButton.setChecked(true);

                this.hidePartsCheckBox.setChecked(false);
                this.hidePartsCheckBox.setEnabled(false);
                this.setPresentation(false, false);              
                
                // The mediator gets the same settings as in onClickUserGroupRadio, but here hide
                // parts stays disabled on screen.
                mediator.setUserGroupMode();
                mediator.setUserGroupOption(1);
                mediator.setCurrentInterestArea(InterferenceMediator.SELECT_GROUP1);
                mediator.setHidePartsOption(false);
            }
        }

        private void setPresentation(bool showDisplayOptions, bool showNumInterferences)
        {
            // Showing results makes the page as tall as the results box's bottom, 334. Hiding them
            // uses the empty-result label's bottom, 146, even when that label itself stays hidden.
            if(showDisplayOptions)
            {
                this.displayOptionsGroupBox.setVisible(true);
                this.listViewGroupBox.setVisible(true);
                this.noInterferencesFoundLabel.setVisible(false);                
                this.setHeight(listViewGroupBox.getBottom());             
            }
            else
            {
                this.displayOptionsGroupBox.setVisible(false);
                this.listViewGroupBox.setVisible(false);
                this.noInterferencesFoundLabel.setVisible(false);
                
                if(showNumInterferences)
                    this.noInterferencesFoundLabel.setVisible(true);

                this.setHeight(noInterferencesFoundLabel.getBottom());
            }
        }

        #endregion

		#region Classes

		/// <summary>
		/// Connects the page to the shared PageHelper dialog flow. Updates rebuild the page from
		/// the mediator, and OK applies the mediator's settings.
		/// </summary>
		public class PageHelperExtension : com.renvonix.ui.PageHelper
		{
			private InterferencePage page;

			public PageHelperExtension(InterferencePage page, com.ms.wfc.ui.UserControl control, com.renvonix.utils.Mediator mediator)
				: base(control, mediator)
			{
				this.page = page;
			}

			public override void updatePageHelper(object argument)
			{
				// An inactive mediator closes the dialog through the cancel path instead of
				// refreshing the page.
				if (!page.mediator.isActive())
				{
					// That's it - nothing to see here. Or do anything.
                    processCancel(getDialog());
				}
				else
				{
					page.setupEntries();
					// The OK state is rechecked only when the mediator reports it can commit;
					// setupEntries has already checked it once.
					if (page.mediator.canCommit()) checkDialogOk();

					// otherwise, just keep what's there already.
				}
			}

			public override bool processOk(StandardDialog dialog)
			{
				// Applying the mediator is the whole OK action, and true is always returned.
				page.mediator.apply();
                return true;
			}

			public override void processCancel(StandardDialog dialog)
			{
				// Adds nothing to the base cancel handling.
				base.processCancel(dialog);
			}
		}

        /// <summary>
        /// Less-than predicate for the JGL sort. It returns true when first should come before
        /// second under the page's current sortCol and sortAscending.
        /// </summary>
        public class CustomComparator : com.fenvovio.jgl.BinaryPredicate
        {
            private InterferencePage page;

            public CustomComparator(InterferencePage page)
            {
                this.page = page;
            }

            public virtual bool execute(Object first, Object second)
            {
                bool compareResult = false;
                String data1 = null;
                String data2 = null;
                double doubleData1 = 0.0;
                double doubleData2 = 0.0;

                // Only columns 1–3 have a key. For any other sortCol the switch leaves
                // compareResult false, so no item is ordered before another.
                // When sorting descending, the two items are swapped so the less-than test
                // orders them in reverse.
                if (!page.sortAscending)
                {
                    Object temp = first;
                    first = second;
                    second = temp;
                }

                switch (page.sortCol)
                {
                    case 1:
                        // Names come from getName, and String.CompareOrdinal compares them by
                        // character code. Uppercase letters therefore sort before lowercase, and a
                        // null name sorts before any other.
                        data1 = page.getName(((com.renvonix.topology.InterferenceData) first).getDesignMember1());
                        data2 = page.getName(((com.renvonix.topology.InterferenceData) second).getDesignMember1());
                        compareResult = (String.CompareOrdinal(data1, data2) < 0) ? true : false;
                        break;

                    case 2:
                        // Column 2 compares the second member's names in the same way.
                        data1 = page.getName(((com.renvonix.topology.InterferenceData) first).getDesignMember2());
                        data2 = page.getName(((com.renvonix.topology.InterferenceData) second).getDesignMember2());
                        compareResult = (String.CompareOrdinal(data1, data2) < 0) ? true : false;
                        break;

                    case 3:                    

                        // Volumes compare as numbers, so 2.5 sorts before 10.0 even though text
                        // order would reverse them.
                        doubleData1 = ((com.renvonix.topology.InterferenceData) first).getVolume();
                        doubleData2 = ((com.renvonix.topology.InterferenceData) second).getVolume();
                        compareResult = doubleData1 < doubleData2 ? true : false;
                        break;
                }

                // For two items with volumes 2.0 and 5.0, "2.0 before 5.0" is true ascending and
                // false descending. Equal keys compare false in both directions.
                bool retVal = compareResult;
                
                return retVal;
            }
        }
		#endregion
    }
}
