/*
 * Sets up the size, localized text, geometry, tab order and event bindings of a page's controls,
 * then places them in their containers, all inside one method, initForm. Four group boxes split
 * the page into a left column, with holeGroupBox above threadsGroupBox, and a right column, with
 * specificationPanelsGroupBox above nameGroupBox. diameterSourceLabel and diameterSourceCombo are
 * added straight to the page. specificationPanelsGroupBox holds ten panels that share one
 * rectangle and start hidden, each with a stretched picture box and labeled value edits. Every
 * control field must already hold an instance, because initForm only sets properties and never
 * creates a control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using com.renvonix.executive;
using com.renvonix.client;
using com.renvonix.executive.locale;
using com.renvonix.ui;

using com.ms.com;
using com.ms.win32;


namespace com.renvonix.design.app
{
    public partial class HolePage : StandardPage
    {
        #region initForm
        /// <summary>
        /// Works in two phases. First each control gets its name, bounds, tab settings, text and
        /// handlers. Only after every control is configured does each container receive its
        /// children through setNewControls. A Location is measured against the parent chosen in the
        /// second phase, so a control moved to another container without a new Location will land
        /// in the wrong place. Apart from reading strings through LString, the method touches only
        /// the page and these control fields.
        /// </summary>
        private void initForm()
        {
            // The page is 460 by 336. The left group boxes span x 1 to 143 and the right ones x
            // 150 to 455, leaving a 7 pixel gap between the columns. The lowest boxes in both
            // columns end at y 333, three pixels above the page's bottom edge.
            this.Size = new Size(460, 336);

            // Like every visible string set in this method, the caption comes from
            // LString.getLocalizedString by key rather than from a literal. Changing the wording
            // means changing the resource entry, not this code.
            this.Text = LString.getLocalizedString("DLG_HOLE");

            // holeGroupBox covers y 1 to 218 and threadsGroupBox starts at exactly 218, so the two
            // boxes stack with no gap and resizing one means moving the other. The page's direct
            // children are numbered for Tab as follows: this box 0, threads 1, specification 2,
            // the diameter source label and combo 3 and 4, and the name box 5.
            holeGroupBox.Name = "holeGroupBox";
            holeGroupBox.Location = new Point(1, 1);
            holeGroupBox.Size = new Size(142, 217);
            holeGroupBox.TabIndex = 0;
            holeGroupBox.TabStop = false;
            holeGroupBox.Text = LString.getLocalizedString("HOLE");

            // holeGroupBox stacks its controls at x 8 and numbers them TabIndex 0 to 10 in the
            // same order, because each container starts its own tab sequence at 0. Traced from the
            // top: this label 16 to 32, list 33 to 53, check box 55 to 73, type row 74 to 95,
            // condition label 98 to 114, combo 114 to 135, topology label 136 to 152, list 153 to
            // 174, offset label 174 to 190, edit 190 to 210. All of this fits inside the box's 217
            // height.
            holeBaseLabel.Name = "holeBaseLabel";
            holeBaseLabel.Location = new Point(8, 16);
            holeBaseLabel.Size = new Size(112, 16);
            holeBaseLabel.TabIndex = 0;
            // Labels throughout the method get TabStop false so that Tab skips them and stops only
            // on inputs. Each label still takes a TabIndex slot in its container's numbering.
            holeBaseLabel.TabStop = false;
            holeBaseLabel.Text = LString.getLocalizedString(@"DLG_HolePage_597");
            holeBaseLabel.TextAlign = com.ms.wfc.ui.HorizontalAlignment.LEFT;

            holeBaseList.Name = "holeBaseList";
            // This list is 128 wide, so starting at x 8 it ends at 136, inside the 142-wide box.
            // The other full-width controls in this box use the same 128 width. holeTypeCombo
            // starts at x 50 with width 86, so it ends at 136 as well.
            holeBaseList.Location = new Point(8, 33);
            holeBaseList.Size = new Size(128, 20);
            holeBaseList.TabIndex = 1;
            holeBaseList.Text = "";
            // MULTIEXTENDED lets the user pick several entries with Shift and Ctrl. Code that
            // reads this list must cope with more than one selected item, and with none.
            holeBaseList.setSelectionMode(com.ms.wfc.ui.SelectionMode.MULTIEXTENDED);
            // With tab stops on, tab characters inside item text are expanded when the list draws
            // its strings.
            holeBaseList.setUseTabStops(true);
            holeBaseList.setContextMenu(null);
            // The handler runs when the list receives focus (Enter), not when its selection
            // changes. It is named only by the string "holeBaseList_enter", so renaming that
            // method is not caught when compiling and the binding is lost.
            holeBaseList.addOnEnter(new com.ms.wfc.core.EventHandler(this, "holeBaseList_enter"));

            reverseCheckBox.Name = "reverseCheckBox";
            reverseCheckBox.Location = new Point(8, 55);
            reverseCheckBox.Size = new Size(128, 18);
            reverseCheckBox.TabIndex = 2;
            reverseCheckBox.Text = LString.getLocalizedString("DLG_SECTIONING_VIEW_REVERSE");
            // Both Checked and setCheckState are given the unchecked state before the click
            // handler is attached, so this initial state is applied while no handler is
            // registered.
            reverseCheckBox.Checked = false;
            reverseCheckBox.setCheckState(com.ms.wfc.ui.CheckState.UNCHECKED);
            // Bound to Click rather than to a check-state event, so it runs on each user click,
            // and it is registered under the name string exactly as written.
            reverseCheckBox.addOnClick(new com.ms.wfc.core.EventHandler(this, "onClickReverseForPlane"));

            holeTypeLabel.Name = "holeTypeLabel";
            // holeTypeLabel is only 40 wide, from x 8 to 48, leaving two pixels before
            // holeTypeCombo at x 50. That puts label and combo on one row, unlike the
            // label-above-input pattern used elsewhere in this box.
            holeTypeLabel.Location = new Point(8, 74);
            holeTypeLabel.Size = new Size(40, 16);
            holeTypeLabel.TabIndex = 3;
            holeTypeLabel.TabStop = false;
            holeTypeLabel.Text = LString.getLocalizedString(@"DLG_ExtrudeSketchPage_508");
            holeTypeLabel.TextAlign = com.ms.wfc.ui.HorizontalAlignment.LEFT;

            holeTypeCombo.Name = "holeTypeCombo";
            holeTypeCombo.Location = new Point(50, 74);
            holeTypeCombo.Size = new Size(86, 21);
            holeTypeCombo.TabIndex = 4;
            holeTypeCombo.TabStop = true;
            holeTypeCombo.Text = "";
            // A sorted combo orders its items by their text, so an item's index follows its
            // localized wording rather than the order it was added. Code that turns a selected
            // index into a choice must look the item up and must not assume fixed positions.
            holeTypeCombo.setSorted(true);
            // DROPDOWNLIST accepts only entries from the list and no typed text, so the empty Text
            // above is not a user-editable value; what the combo shows comes from the selected
            // item. With at most 15 rows visible, a longer list scrolls.
            holeTypeCombo.setStyle(com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST);
            holeTypeCombo.setMaxDropDownItems(15);
            holeTypeCombo.setVariableListWidth(true);
            holeTypeCombo.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onHoleTypeIndexChanged"));

            depthConditionLabel.Name = "depthConditionLabel";
            depthConditionLabel.Location = new Point(8, 98);
            depthConditionLabel.Size = new Size(112, 16);
            depthConditionLabel.TabIndex = 5;
            depthConditionLabel.TabStop = false;
            depthConditionLabel.Text = LString.getLocalizedString(@"DLG_HolePage_579");
            depthConditionLabel.TextAlign = com.ms.wfc.ui.HorizontalAlignment.LEFT;
            
            depthConditionCombo.Name = "depthConditionCombo";
            depthConditionCombo.Location = new Point(8, 114);
            depthConditionCombo.Size = new Size(128, 21);
            depthConditionCombo.TabIndex = 6;
            depthConditionCombo.Text = "";
            // The three items are added in a fixed order and this combo is never sorted. Selected
            // indexes 0, 1 and 2 therefore match keys DLG_HolePage_580, 581 and 582 in that order,
            // whatever the current language. The items are in place before the handler is
            // attached.
            depthConditionCombo.setItems(new object[] {LString.getLocalizedString(@"DLG_HolePage_580"), 
				LString.getLocalizedString(@"DLG_HolePage_581"),
				LString.getLocalizedString(@"DLG_HolePage_582")});
            // Despite the text-change wording of its name, this handler is bound to
            // SelectedIndexChanged, so it runs when the picked item changes.
            depthConditionCombo.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onTextChangeFordepthConditionCombo"));
            depthConditionCombo.setStyle(com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST);

            topologyItemLabel.Name = "topologyItemLabel";
            topologyItemLabel.Location = new Point(8, 136);
            topologyItemLabel.Size = new Size(128, 16);
            topologyItemLabel.TabIndex = 7;
            topologyItemLabel.TabStop = false;
            topologyItemLabel.Text = LString.getLocalizedString(@"DLG_HolePage_583");
            topologyItemLabel.TextAlign = com.ms.wfc.ui.HorizontalAlignment.LEFT;

            topologyItemList.Name = "topologyItemList";
            // topologyItemList follows holeBaseList: multi-select, tab stops, and a handler on
            // Enter. At y 153 with height 21 its bottom is 174, the same line where offsetLabel
            // begins.
            topologyItemList.Location = new Point(8, 153);
            topologyItemList.Size = new Size(128, 21);
            topologyItemList.TabIndex = 8;
            topologyItemList.Text = "";
            topologyItemList.setSelectionMode(com.ms.wfc.ui.SelectionMode.MULTIEXTENDED);
            topologyItemList.setUseTabStops(true);
            topologyItemList.addOnEnter(new com.ms.wfc.core.EventHandler(this, "topologyItemList_enter"));

            offsetLabel.Name = "offsetLabel";
            offsetLabel.Location = new Point(8, 174);
            offsetLabel.Size = new Size(128, 16);
            offsetLabel.TabIndex = 9;
            offsetLabel.TabStop = false;
            offsetLabel.Text = LString.getLocalizedString(@"DLG_HolePage_584");
            offsetLabel.TextAlign = com.ms.wfc.ui.HorizontalAlignment.LEFT;

            offsetEdit.Name = "offsetEdit";
            offsetEdit.Location = new Point(8, 190);
            offsetEdit.Size = new Size(128, 20);
            offsetEdit.TabIndex = 10;
            offsetEdit.Text = "";
            // offsetEdit, like each numeric edit in this method, gets setAcceptEquations(false)
            // and reports through addOnValueChanged. Its bottom at 210 leaves 7 pixels above
            // holeGroupBox's lower edge at 217.
            offsetEdit.setAcceptEquations(false);
            offsetEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onTextChangeForOffset"));

            threadsGroupBox.Name = "threadsGroupBox";
            // threadsGroupBox runs from y 218 to 333. Inside it, the rows sit at y 14, 38, 62 and
            // 90. Labels start at x 8 and are 50 wide, ending at 58, four pixels before the inputs
            // at x 62. The 76-wide combos then end at 138, within the box's 142 width.
            threadsGroupBox.Location = new Point(1, 218);
            threadsGroupBox.Size = new Size(142, 115);
            threadsGroupBox.TabIndex = 1;
            threadsGroupBox.TabStop = false;
            threadsGroupBox.Text = LString.getLocalizedString(@"THREADS");
            
            seriesLabel.Name = "seriesLabel";
            seriesLabel.Location = new Point(8, 16);
            seriesLabel.Size = new Size(50, 16);
            // TabIndex 0 to 7 in threadsGroupBox follows the rows top to bottom, series first,
            // then type, length and the custom length row.
            seriesLabel.TabIndex = 0;
            seriesLabel.TabStop = false;
            seriesLabel.Text = LString.getLocalizedString(@"RENVONIX_SERIES");
            seriesLabel.TextAlign = com.ms.wfc.ui.HorizontalAlignment.LEFT;
            
            seriesComboBox.Name = "seriesComboBox";
            seriesComboBox.Location = new Point(62, 14);
            seriesComboBox.Size = new Size(76, 21);
            seriesComboBox.TabIndex = 1;
            seriesComboBox.TabStop = true;
            seriesComboBox.Text = "";
            // Unlike threadTypeComboBox and threadLengthComboBox, the series combo sets no
            // drop-down row limit. Selection changes raise onSeriesComboIndexChanged.
            seriesComboBox.setStyle(com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST);
            seriesComboBox.setVariableListWidth(true);
            seriesComboBox.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onSeriesComboIndexChanged"));

            threadedTypeLabel.Name = "threadedTypeLabel";
            threadedTypeLabel.Location = new Point(8, 40);
            threadedTypeLabel.Size = new Size(50, 16);
            threadedTypeLabel.TabIndex = 2;
            threadedTypeLabel.TabStop = false;
            threadedTypeLabel.Text = LString.getLocalizedString(@"TYPE_LABEL");
            threadedTypeLabel.TextAlign = com.ms.wfc.ui.HorizontalAlignment.LEFT;
            
            threadTypeComboBox.Name = "threadTypeComboBox";
            threadTypeComboBox.Location = new Point(62, 38);
            threadTypeComboBox.Size = new Size(76, 21);
            threadTypeComboBox.TabIndex = 3;
            threadTypeComboBox.TabStop = true;
            threadTypeComboBox.Text = "";
            threadTypeComboBox.setStyle(com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST);
            threadTypeComboBox.setMaxDropDownItems(15);
            threadTypeComboBox.setVariableListWidth(true);
            threadTypeComboBox.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onThreadTypeComboBoxSelectedIndexChanged"));

            threadLengthLabel.Name = "threadLengthLabel";
            threadLengthLabel.Location = new Point(8, 64);
            threadLengthLabel.Size = new Size(50, 16);
            threadLengthLabel.TabIndex = 4;
            threadLengthLabel.TabStop = false;
            threadLengthLabel.Text = LString.getLocalizedString(@"DLG_LinePlugin_999");
            threadLengthLabel.TextAlign = com.ms.wfc.ui.HorizontalAlignment.LEFT;
            
            threadLengthComboBox.Name = "threadLengthComboBox";
            threadLengthComboBox.Location = new Point(62, 62);
            threadLengthComboBox.Size = new Size(76, 21);
            threadLengthComboBox.TabIndex = 5;
            threadLengthComboBox.TabStop = true;
            // threadLengthComboBox, depthEdit and cBoredDrilledDiameter1Edit are the only controls
            // in this method that call setAllowDrop(true).
            threadLengthComboBox.setAllowDrop(true);
            threadLengthComboBox.setStyle(com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST);
            threadLengthComboBox.setMaxDropDownItems(15);
            threadLengthComboBox.setVariableListWidth(true);
            // The handler is named by this exact string, spelling included. The string must match
            // the method name character for character or the binding fails.
            threadLengthComboBox.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onThreadLenghthComboBoxIndexChanged"));

            customThreadLengthLabel.Name = "customThreadLengthLabel";
            customThreadLengthLabel.Location = new Point(8, 92);
            customThreadLengthLabel.Size = new Size(50, 16);
            customThreadLengthLabel.TabIndex = 6;
            customThreadLengthLabel.TabStop = false;
            customThreadLengthLabel.Text = LString.getLocalizedString(@"RENVONIX_CUSTOM_1");
            // customThreadLengthLabel and customThreadLengthDistanceEdit both start disabled, so
            // they show greyed out and take no input. initForm never enables them.
            customThreadLengthLabel.Enabled = false;
            customThreadLengthLabel.TextAlign = com.ms.wfc.ui.HorizontalAlignment.LEFT;

            customThreadLengthDistanceEdit.Name = "customThreadLengthDistanceEdit";
            // This edit sits at y 90 with height 21, so it ends at 111, four pixels inside the
            // box's 115 height. The row step here is 28 pixels instead of the 24 used between the
            // rows above.
            customThreadLengthDistanceEdit.Location = new Point(62, 90);
            customThreadLengthDistanceEdit.Size = new Size(75, 21);
            customThreadLengthDistanceEdit.TabIndex = 7;
            customThreadLengthDistanceEdit.Text = "";
            customThreadLengthDistanceEdit.setAcceptEquations(false);
            customThreadLengthDistanceEdit.Enabled = false;
            customThreadLengthDistanceEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onCustomThreadLengthDistanceEditValueChanged"));

            specificationPanelsGroupBox.Name = "specificationPanelsGroupBox";
            // specificationPanelsGroupBox covers x 150 to 455 and y 1 to 291, two pixels above
            // nameGroupBox at 293. Its panels start at (8,16) and measure 294 by 272, so they end
            // at x 302 and y 288, inside the box's 305 by 290.
            specificationPanelsGroupBox.Location = new Point(150, 1);
            specificationPanelsGroupBox.Size = new Size(305, 290);
            specificationPanelsGroupBox.TabIndex = 2;
            specificationPanelsGroupBox.TabStop = false;
            specificationPanelsGroupBox.Text = LString.getLocalizedString(@"SPECIFICATION");
            
            angleEdit1.Name = "angleEdit1";
            // angleEdit1 lies in the specification box's coordinates at (45,35), inside the shared
            // panel rectangle. setAngle(null) is called on it and on every edit below whose
            // handler name contains Angle.
            angleEdit1.Location = new Point(45, 35);
            angleEdit1.Size = new Size(69, 20);
            angleEdit1.TabIndex = 11;
            angleEdit1.TabStop = false;
            angleEdit1.Text = "";
            angleEdit1.setAcceptEquations(false);
            angleEdit1.setAngle(null);

            depthLabel.Name = "depthLabel";
            // depthLabel and depthEdit are direct children of specificationPanelsGroupBox, not of
            // a panel. At x 199, y 119 and 134 they fall within the shared panel rectangle, and
            // depthEdit ends at x 294, inside the panel edge at 302. Their TabIndex values are 12
            // and 13.
            depthLabel.Location = new Point(199, 119);
            depthLabel.Size = new Size(48, 14);
            depthLabel.TabIndex = 12;
            depthLabel.TabStop = false;
            depthLabel.Text = LString.getLocalizedString(@"DLG_HolePage_596");
            depthLabel.TextAlign = com.ms.wfc.ui.HorizontalAlignment.LEFT;

            depthEdit.Name = "depthEdit";
            depthEdit.setAllowDrop(true);
            depthEdit.Location = new Point(199, 134);
            depthEdit.Size = new Size(95, 20);
            depthEdit.TabIndex = 13;
            depthEdit.Text = "";
            depthEdit.setAcceptEquations(false);

            // All ten panels share Location (8,16), Size 294 by 272, TabIndex 0 and Visible false,
            // so they fill one rectangle. initForm shows none of them, and any two made visible
            // together would overlap exactly. Their captions use keys DLG_HolePage_569 through
            // 578, one key per panel. Unlike the other controls, the panels get no Name.
            counterSunkTabPage.Location = new Point(8, 16);
            counterSunkTabPage.Size = new Size(294, 272);
            counterSunkTabPage.TabIndex = 0;
            counterSunkTabPage.Text = LString.getLocalizedString(@"DLG_HolePage_573");
            counterSunkTabPage.Visible = false;

            counterDrilledTabPage.Location = new Point(8, 16);
            counterDrilledTabPage.Size = new Size(294, 272);
            counterDrilledTabPage.TabIndex = 0;
            counterDrilledTabPage.Text = LString.getLocalizedString(@"DLG_HolePage_572");
            counterDrilledTabPage.Visible = false;
            
            cDrilledDrilledTabPage.Location = new Point(8, 16);
            cDrilledDrilledTabPage.Size = new Size(294, 272);
            cDrilledDrilledTabPage.TabIndex = 0;
            cDrilledDrilledTabPage.Text = LString.getLocalizedString(@"DLG_HolePage_570");
            cDrilledDrilledTabPage.Visible = false;
            
            counterBoredTabPage.Location = new Point(8, 16);
            counterBoredTabPage.Size = new Size(294, 272);
            counterBoredTabPage.TabIndex = 0;
            counterBoredTabPage.Text = LString.getLocalizedString(@"DLG_HolePage_569");
            counterBoredTabPage.Visible = false;
            
            cSunkDrilledTabPage.Location = new Point(8, 16);
            cSunkDrilledTabPage.Size = new Size(294, 272);
            cSunkDrilledTabPage.TabIndex = 0;
            cSunkDrilledTabPage.Text = LString.getLocalizedString(@"DLG_HolePage_575");
            cSunkDrilledTabPage.Visible = false;
            
            cBoredDrilledTabPage.Location = new Point(8, 16);
            cBoredDrilledTabPage.Size = new Size(294, 272);
            cBoredDrilledTabPage.TabIndex = 0;
            cBoredDrilledTabPage.Text = LString.getLocalizedString(@"DLG_HolePage_571");
            cBoredDrilledTabPage.Visible = false;
            
            simpleTabPage.Location = new Point(8, 16);
            simpleTabPage.Size = new Size(294, 272);
            simpleTabPage.TabIndex = 0;
            simpleTabPage.Text = LString.getLocalizedString(@"DLG_HolePage_576");
            simpleTabPage.Visible = false;
            
            simpleDrilledTabPage.Location = new Point(8, 16);
            simpleDrilledTabPage.Size = new Size(294, 272);
            simpleDrilledTabPage.TabIndex = 0;
            simpleDrilledTabPage.Text = LString.getLocalizedString(@"DLG_HolePage_577");
            simpleDrilledTabPage.Visible = false;
            
            taperedTabPage.Location = new Point(8, 16);
            taperedTabPage.Size = new Size(294, 272);
            taperedTabPage.TabIndex = 0;
            taperedTabPage.Text = LString.getLocalizedString(@"DLG_HolePage_578");
            taperedTabPage.Visible = false;
            
            taperedDrilledTabPage.Location = new Point(8, 16);
            taperedDrilledTabPage.Size = new Size(294, 272);
            taperedDrilledTabPage.TabIndex = 0;
            taperedDrilledTabPage.Text = LString.getLocalizedString(@"DLG_HolePage_574");
            taperedDrilledTabPage.Visible = false;
            
            // Each panel's picture box is 242 by 242 and uses the System.Windows.Forms
            // StretchImage value, cast to int for setSizeMode. Any image it shows is scaled to
            // that square whatever its own size or aspect. Across panels the x offset ranges from
            // 16 to 46 and y is 16 or 24. With x 46 a box ends at 288, still inside the 294 panel
            // width.
            simplePictureBox.Location = new Point(16, 16);
            simplePictureBox.Size = new Size(242, 242);
            simplePictureBox.TabIndex = 0;
            simplePictureBox.TabStop = false;
            simplePictureBox.Text = "";
            simplePictureBox.setSizeMode((int)PictureBoxSizeMode.StretchImage);

            simpleDiameterLabel.Name = "simpleDiameterLabel";
            // simpleTabPage holds only one diameter label and edit besides its picture. The edit
            // at (174,224), 75 by 20, lies inside the picture's area, which spans 16 to 258 on
            // both axes. Inputs are thus placed over the drawing region rather than beside it, and
            // the other panels do the same.
            simpleDiameterLabel.Location = new Point(174, 208);
            simpleDiameterLabel.Size = new Size(65, 16);
            simpleDiameterLabel.TabIndex = 1;
            simpleDiameterLabel.TabStop = false;
            // Key DLG_HolePage_588 supplies eight labels: this one, simpleDrilledDiameterLabel,
            // and the Diameter1 label of the counter-bored, cDrilledDrilled, cBoredDrilled,
            // counter-drilled, counter-sunk and cSunkDrilled panels. Changing that resource entry
            // renames all eight.
            simpleDiameterLabel.Text = LString.getLocalizedString(@"DLG_HolePage_588");
            simpleDiameterLabel.TextAlign = com.ms.wfc.ui.HorizontalAlignment.LEFT;

            simpleDiameterEdit.Name = "simpleDiameterEdit";
            simpleDiameterEdit.Location = new Point(174, 224);
            simpleDiameterEdit.Size = new Size(75, 20);
            simpleDiameterEdit.TabIndex = 2;
            simpleDiameterEdit.Text = "";
            simpleDiameterEdit.setAcceptEquations(false);
            simpleDiameterEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onTextChangeForSimpleDiameter"));

            counterBoredDiameter2Label.Name = "counterBoredDiameter2Label";
            // In the counter-bored panel, the second diameter is a row at the top (label at x 22,
            // edit at x 134), depth2 is at the left (label y 64, edit y 80), and the first
            // diameter is at the bottom right. Its labels reuse keys 589 and 590, the same keys as
            // the matching labels of the cBoredDrilled panel.
            counterBoredDiameter2Label.Location = new Point(22, 16);
            counterBoredDiameter2Label.Size = new Size(105, 16);
            counterBoredDiameter2Label.TabIndex = 0;
            counterBoredDiameter2Label.TabStop = false;
            counterBoredDiameter2Label.Text = LString.getLocalizedString(@"DLG_HolePage_589");
            counterBoredDiameter2Label.TextAlign = com.ms.wfc.ui.HorizontalAlignment.LEFT;
            
            counterBoredDiameter2Edit.Name = "counterBoredDiameter2Edit";
            counterBoredDiameter2Edit.Location = new Point(134, 14);
            counterBoredDiameter2Edit.Size = new Size(75, 20);
            counterBoredDiameter2Edit.TabIndex = 1;
            counterBoredDiameter2Edit.Text = "";
            counterBoredDiameter2Edit.setAcceptEquations(false);
            counterBoredDiameter2Edit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onTextChangeForCounterBoredDiameter2"));

            counterBoredDepth2Label.Name = "counterBoredDepth2Label";
            counterBoredDepth2Label.Location = new Point(8, 64);
            counterBoredDepth2Label.Size = new Size(90, 16);
            counterBoredDepth2Label.TabIndex = 2;
            counterBoredDepth2Label.TabStop = false;
            counterBoredDepth2Label.Text = LString.getLocalizedString(@"DLG_HolePage_590");
            counterBoredDepth2Label.TextAlign = com.ms.wfc.ui.HorizontalAlignment.LEFT;
            
            counterBoredDepth2Edit.Name = "counterBoredDepth2Edit";
            counterBoredDepth2Edit.Location = new Point(8, 80);
            counterBoredDepth2Edit.Size = new Size(75, 20);
            counterBoredDepth2Edit.TabIndex = 3;
            counterBoredDepth2Edit.Text = "";
            counterBoredDepth2Edit.setAcceptEquations(false);
            // The handler string here is onTextChangeForCBoredDepth2, while
            // cBoredDrilledDepth2Edit uses onTextChangeForCBoredDrilledDepth2. The two names are
            // close but bind to different methods.
            counterBoredDepth2Edit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onTextChangeForCBoredDepth2"));

            counterBoredPictureBox.Location = new Point(46, 16);
            counterBoredPictureBox.Size = new Size(242, 242);
            counterBoredPictureBox.TabIndex = 4;
            counterBoredPictureBox.TabStop = false;
            counterBoredPictureBox.Text = "";
            // The picture box takes TabIndex 4 between the depth and diameter1 controls, but with
            // TabStop false Tab passes over it, so focus moves from counterBoredDepth2Edit to
            // counterBoredDiameter1Edit.
            counterBoredPictureBox.setSizeMode((int)PictureBoxSizeMode.StretchImage);

            counterBoredDiameter1Label.Name = "counterBoredDiameter1Label";
            counterBoredDiameter1Label.Location = new Point(190, 216);
            counterBoredDiameter1Label.Size = new Size(70, 16);
            counterBoredDiameter1Label.TabIndex = 5;
            counterBoredDiameter1Label.TabStop = false;
            counterBoredDiameter1Label.Text = LString.getLocalizedString(@"DLG_HolePage_588");
            counterBoredDiameter1Label.TextAlign = com.ms.wfc.ui.HorizontalAlignment.LEFT;
            
            counterBoredDiameter1Edit.Name = "counterBoredDiameter1Edit";
            counterBoredDiameter1Edit.Location = new Point(190, 232);
            counterBoredDiameter1Edit.Size = new Size(75, 20);
            counterBoredDiameter1Edit.TabIndex = 6;
            counterBoredDiameter1Edit.Text = "";
            counterBoredDiameter1Edit.setAcceptEquations(false);
            counterBoredDiameter1Edit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onTextChangeForCounterBoredDiameter1"));
            
            cDrilledDrilled2Label.Name = "cDrilledDrilled2Label";
            // cDrilledDrilledTabPage has eleven children, more than any other panel: two angle
            // edits, at (8,17) and (8,201); a depth edit at (8,98); a second diameter at the top
            // right; and a first diameter at the bottom right. Its angle, depth and
            // second-diameter labels reuse keys 592, 591 and 593, which the counter-drilled panel
            // also uses.
            cDrilledDrilled2Label.Location = new Point(8, 2);
            cDrilledDrilled2Label.Size = new Size(90, 16);
            cDrilledDrilled2Label.TabIndex = 0;
            cDrilledDrilled2Label.TabStop = false;
            cDrilledDrilled2Label.Text = LString.getLocalizedString(@"DLG_HolePage_592");
            cDrilledDrilled2Label.TextAlign = com.ms.wfc.ui.HorizontalAlignment.LEFT;
            
            cDrilledDrilled2AngleEdit.Name = "cDrilledDrilled2AngleEdit";
            cDrilledDrilled2AngleEdit.Location = new Point(8, 17);
            cDrilledDrilled2AngleEdit.Size = new Size(69, 20);
            cDrilledDrilled2AngleEdit.TabIndex = 1;
            cDrilledDrilled2AngleEdit.Text = "";
            cDrilledDrilled2AngleEdit.setAcceptEquations(false);
            cDrilledDrilled2AngleEdit.setAngle(null);
            // Each angle edit binds its own handler. Here the suffix 2 pairs with the top angle
            // edit, and cDrilledDrilled1AngleEdit further down binds
            // onTextChangeForCDrilledDrilledAngle1.
            cDrilledDrilled2AngleEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onTextChangeForCDrilledDrilledAngle2"));

            cDrilledDrilledDepth2Label.Name = "cDrilledDrilledDepth2Label";
            cDrilledDrilledDepth2Label.Location = new Point(8, 82);
            cDrilledDrilledDepth2Label.Size = new Size(90, 16);
            cDrilledDrilledDepth2Label.TabIndex = 2;
            cDrilledDrilledDepth2Label.TabStop = false;
            cDrilledDrilledDepth2Label.Text = LString.getLocalizedString(@"DLG_HolePage_591");
            cDrilledDrilledDepth2Label.TextAlign = com.ms.wfc.ui.HorizontalAlignment.LEFT;
            
            cDrilledDrilledDepth2Edit.Name = "cDrilledDrilledDepth2Edit";
            cDrilledDrilledDepth2Edit.Location = new Point(8, 98);
            cDrilledDrilledDepth2Edit.Size = new Size(75, 20);
            cDrilledDrilledDepth2Edit.TabIndex = 3;
            cDrilledDrilledDepth2Edit.Text = "";
            cDrilledDrilledDepth2Edit.setAcceptEquations(false);
            cDrilledDrilledDepth2Edit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onTextChangeForCDrilledDrilledDepth2"));

            cDrilledDrilled1AngleLabel.Name = "cDrilledDrilled1AngleLabel";
            cDrilledDrilled1AngleLabel.Location = new Point(8, 185);
            cDrilledDrilled1AngleLabel.Size = new Size(85, 16);
            cDrilledDrilled1AngleLabel.TabIndex = 4;
            cDrilledDrilled1AngleLabel.TabStop = false;
            // Key DLG_HolePage_585 supplies five angle labels: this one, cBoredDrilledEditLabel,
            // taperedDrilledAngleLabel, cSunkDrilled1AngleLabel and simpleDrilledAngleLabel.
            // Rewording that entry changes all five.
            cDrilledDrilled1AngleLabel.Text = LString.getLocalizedString(@"DLG_HolePage_585");
            cDrilledDrilled1AngleLabel.TextAlign = com.ms.wfc.ui.HorizontalAlignment.LEFT;
            
            cDrilledDrilled1AngleEdit.Name = "cDrilledDrilled1AngleEdit";
            cDrilledDrilled1AngleEdit.Location = new Point(8, 201);
            cDrilledDrilled1AngleEdit.Size = new Size(69, 20);
            cDrilledDrilled1AngleEdit.TabIndex = 5;
            cDrilledDrilled1AngleEdit.Text = "";
            cDrilledDrilled1AngleEdit.setAcceptEquations(false);
            cDrilledDrilled1AngleEdit.setAngle(null);
            cDrilledDrilled1AngleEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onTextChangeForCDrilledDrilledAngle1"));

            cDrilledDrilledDiameter2Label.Name = "cDrilledDrilledDiameter2Label";
            cDrilledDrilledDiameter2Label.Location = new Point(183, 16);
            cDrilledDrilledDiameter2Label.Size = new Size(105, 16);
            cDrilledDrilledDiameter2Label.TabIndex = 6;
            cDrilledDrilledDiameter2Label.TabStop = false;
            cDrilledDrilledDiameter2Label.Text = LString.getLocalizedString(@"DLG_HolePage_593");
            cDrilledDrilledDiameter2Label.TextAlign = com.ms.wfc.ui.HorizontalAlignment.LEFT;
            
            cDrilledDrilledDiameter2Edit.Name = "cDrilledDrilledDiameter2Edit";
            // The label starts at x 183 but the edit at x 196, so the edit is shifted 13 pixels
            // right of its caption. At width 75 the edit ends at 271, inside the 294 panel width.
            cDrilledDrilledDiameter2Edit.Location = new Point(196, 32);
            cDrilledDrilledDiameter2Edit.Size = new Size(75, 20);
            cDrilledDrilledDiameter2Edit.TabIndex = 7;
            cDrilledDrilledDiameter2Edit.Text = "";
            cDrilledDrilledDiameter2Edit.setAcceptEquations(false);
            cDrilledDrilledDiameter2Edit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onTextChangeForCDrilledDrilledDiameter2"));

            cDrilledDrilledPictureBox.Location = new Point(46, 16);
            cDrilledDrilledPictureBox.Size = new Size(242, 242);
            cDrilledDrilledPictureBox.TabIndex = 8;
            cDrilledDrilledPictureBox.TabStop = false;
            cDrilledDrilledPictureBox.Text = "";
            cDrilledDrilledPictureBox.setSizeMode((int)PictureBoxSizeMode.StretchImage);

            cDrilledDrilledDiameter1Label.Name = "cDrilledDrilledDiameter1Label";
            cDrilledDrilledDiameter1Label.Location = new Point(182, 220);
            cDrilledDrilledDiameter1Label.Size = new Size(80, 16);
            cDrilledDrilledDiameter1Label.TabIndex = 9;
            cDrilledDrilledDiameter1Label.TabStop = false;
            cDrilledDrilledDiameter1Label.Text = LString.getLocalizedString(@"DLG_HolePage_588");
            cDrilledDrilledDiameter1Label.TextAlign = com.ms.wfc.ui.HorizontalAlignment.LEFT;
            
            cDrilledDrilledDiameter1Edit.Name = "cDrilledDrilledDiameter1Edit";
            cDrilledDrilledDiameter1Edit.Location = new Point(182, 236);
            cDrilledDrilledDiameter1Edit.Size = new Size(75, 20);
            cDrilledDrilledDiameter1Edit.TabIndex = 10;
            cDrilledDrilledDiameter1Edit.Text = "";
            cDrilledDrilledDiameter1Edit.setAcceptEquations(false);
            cDrilledDrilledDiameter1Edit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onTextChangeForCDrilledDrilledDiameter1"));

            cBoredDrilledDiameter2EditLabel.Name = "cBoredDrilledDiameter2EditLabel";
            cBoredDrilledDiameter2EditLabel.Location = new Point(30, 12);
            cBoredDrilledDiameter2EditLabel.Size = new Size(105, 16);
            cBoredDrilledDiameter2EditLabel.TabIndex = 0;
            cBoredDrilledDiameter2EditLabel.TabStop = false;
            cBoredDrilledDiameter2EditLabel.Text = LString.getLocalizedString(@"DLG_HolePage_589");
            cBoredDrilledDiameter2EditLabel.TextAlign = com.ms.wfc.ui.HorizontalAlignment.LEFT;
            
            cBoredDrilledDiameter2Edit.Name = "cBoredDrilledDiameter2Edit";
            cBoredDrilledDiameter2Edit.Location = new Point(142, 10);
            cBoredDrilledDiameter2Edit.Size = new Size(75, 20);
            cBoredDrilledDiameter2Edit.TabIndex = 1;
            cBoredDrilledDiameter2Edit.Text = "";
            cBoredDrilledDiameter2Edit.setAcceptEquations(false);
            cBoredDrilledDiameter2Edit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onTextChangeForCBoredDrilledDiameter2"));

            cBoredDrilledDepth2Label.Name = "cBoredDrilledDepth2Label";
            // This label and cBoredDrilledEditLabel are the only controls in the method given an
            // explicit font, Font.DEFAULT_GUI. The rest keep whatever font they inherit.
            cBoredDrilledDepth2Label.setFont(com.ms.wfc.ui.Font.DEFAULT_GUI);
            cBoredDrilledDepth2Label.Location = new Point(8, 52);
            cBoredDrilledDepth2Label.Size = new Size(90, 16);
            cBoredDrilledDepth2Label.TabIndex = 2;
            cBoredDrilledDepth2Label.TabStop = false;
            cBoredDrilledDepth2Label.Text = LString.getLocalizedString(@"DLG_HolePage_590");
            cBoredDrilledDepth2Label.TextAlign = com.ms.wfc.ui.HorizontalAlignment.LEFT;
            
            cBoredDrilledDepth2Edit.Name = "cBoredDrilledDepth2Edit";
            cBoredDrilledDepth2Edit.Location = new Point(8, 68);
            cBoredDrilledDepth2Edit.Size = new Size(75, 20);
            cBoredDrilledDepth2Edit.TabIndex = 3;
            cBoredDrilledDepth2Edit.Text = "";
            cBoredDrilledDepth2Edit.setAcceptEquations(false);
            cBoredDrilledDepth2Edit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onTextChangeForCBoredDrilledDepth2"));

            cBoredDrilledEditLabel.Name = "cBoredDrilledEditLabel";
            cBoredDrilledEditLabel.setFont(com.ms.wfc.ui.Font.DEFAULT_GUI);
            cBoredDrilledEditLabel.Location = new Point(13, 168);
            cBoredDrilledEditLabel.Size = new Size(75, 16);
            cBoredDrilledEditLabel.TabIndex = 4;
            cBoredDrilledEditLabel.TabStop = false;
            cBoredDrilledEditLabel.Text = LString.getLocalizedString(@"DLG_HolePage_585");
            cBoredDrilledEditLabel.TextAlign = com.ms.wfc.ui.HorizontalAlignment.LEFT;
            
            // cBoredDrilledEdit is this panel's angle input even though its name omits Angle. Its
            // caption uses the shared angle key 585, it gets setAngle(null), and it binds
            // onTextChangeForCBoredDrilledAngle.
            cBoredDrilledEdit.Name = "cBoredDrilledEdit";
            cBoredDrilledEdit.Location = new Point(13, 185);
            cBoredDrilledEdit.Size = new Size(75, 20);
            cBoredDrilledEdit.TabIndex = 5;
            cBoredDrilledEdit.Text = "";
            cBoredDrilledEdit.setAcceptEquations(false);
            cBoredDrilledEdit.setAngle(null);
            cBoredDrilledEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onTextChangeForCBoredDrilledAngle"));

            cBoredDrilledPictureBox.Location = new Point(46, 16);
            cBoredDrilledPictureBox.Size = new Size(242, 242);
            cBoredDrilledPictureBox.TabIndex = 6;
            cBoredDrilledPictureBox.TabStop = false;
            cBoredDrilledPictureBox.Text = "";
            cBoredDrilledPictureBox.setSizeMode((int)PictureBoxSizeMode.StretchImage);

            cBoredDrilledDiameter1Label.Name = "cBoredDrilledDiameter1Label";
            // cBoredDrilledDiameter1Label is 14 high at y 199, and its edit starts at y 214, one
            // pixel below the label's bottom at 213.
            cBoredDrilledDiameter1Label.Location = new Point(174, 199);
            cBoredDrilledDiameter1Label.Size = new Size(60, 14);
            cBoredDrilledDiameter1Label.TabIndex = 7;
            cBoredDrilledDiameter1Label.TabStop = false;
            cBoredDrilledDiameter1Label.Text = LString.getLocalizedString(@"DLG_HolePage_588");
            cBoredDrilledDiameter1Label.TextAlign = com.ms.wfc.ui.HorizontalAlignment.LEFT;
            
            cBoredDrilledDiameter1Edit.Name = "cBoredDrilledDiameter1Edit";
            cBoredDrilledDiameter1Edit.setAllowDrop(true);
            cBoredDrilledDiameter1Edit.Location = new Point(174, 214);
            cBoredDrilledDiameter1Edit.Size = new Size(75, 20);
            cBoredDrilledDiameter1Edit.TabIndex = 8;
            cBoredDrilledDiameter1Edit.Text = "";
            cBoredDrilledDiameter1Edit.setAcceptEquations(false);
            cBoredDrilledDiameter1Edit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onTextChangeForCBoredDrilledDiameter1"));

            counterDrilledAngleLabel.Name = "counterDrilledAngleLabel";
            counterDrilledAngleLabel.Size = new Size(95, 16);
            counterDrilledAngleLabel.TabIndex = 0;
            counterDrilledAngleLabel.TabStop = false;
            counterDrilledAngleLabel.Text = LString.getLocalizedString(@"DLG_HolePage_592");
            counterDrilledAngleLabel.TextAlign = com.ms.wfc.ui.HorizontalAlignment.LEFT;
            
            counterDrilledAngleEdit.Name = "counterDrilledAngleEdit";
            // The counter-drilled angle edit sits flush with the panel's left edge at x 0. Depth2
            // is at (4,105), the second diameter at (192,39) and the first at (174,240), so that
            // edit's bottom reaches 260, inside the panel's 272 height.
            counterDrilledAngleEdit.Location = new Point(0, 16);
            counterDrilledAngleEdit.Size = new Size(69, 20);
            counterDrilledAngleEdit.TabIndex = 1;
            counterDrilledAngleEdit.Text = "";
            counterDrilledAngleEdit.setAcceptEquations(false);
            counterDrilledAngleEdit.setAngle(null);
            counterDrilledAngleEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onTextChangeForCounterDrilledAngle"));

            counterDrilledDepth2Label.Name = "counterDrilledDepth2Label";
            counterDrilledDepth2Label.Location = new Point(4, 89);
            counterDrilledDepth2Label.Size = new Size(85, 16);
            counterDrilledDepth2Label.TabIndex = 2;
            counterDrilledDepth2Label.TabStop = false;
            counterDrilledDepth2Label.Text = LString.getLocalizedString(@"DLG_HolePage_591");
            counterDrilledDepth2Label.TextAlign = com.ms.wfc.ui.HorizontalAlignment.LEFT;
            
            counterDrilledDepth2Edit.Name = "counterDrilledDepth2Edit";
            counterDrilledDepth2Edit.Location = new Point(4, 105);
            counterDrilledDepth2Edit.Size = new Size(75, 20);
            counterDrilledDepth2Edit.TabIndex = 3;
            counterDrilledDepth2Edit.Text = "";
            counterDrilledDepth2Edit.setAcceptEquations(false);
            // The string onTextChangeForCDrilledDepth2 differs from
            // onTextChangeForCDrilledDrilledDepth2 bound by cDrilledDrilledDepth2Edit. Each depth
            // edit reports to its own method.
            counterDrilledDepth2Edit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onTextChangeForCDrilledDepth2"));

            counterDrilledDiameter2Label.Name = "counterDrilledDiameter2Label";
            counterDrilledDiameter2Label.Location = new Point(190, 23);
            counterDrilledDiameter2Label.Size = new Size(105, 16);
            counterDrilledDiameter2Label.TabIndex = 4;
            counterDrilledDiameter2Label.TabStop = false;
            counterDrilledDiameter2Label.Text = LString.getLocalizedString(@"DLG_HolePage_593");
            counterDrilledDiameter2Label.TextAlign = com.ms.wfc.ui.HorizontalAlignment.LEFT;
            
            counterDrilledDiameter2Edit.Name = "counterDrilledDiameter2Edit";
            counterDrilledDiameter2Edit.Location = new Point(192, 39);
            counterDrilledDiameter2Edit.Size = new Size(75, 20);
            counterDrilledDiameter2Edit.TabIndex = 5;
            counterDrilledDiameter2Edit.Text = "";
            counterDrilledDiameter2Edit.setAcceptEquations(false);
            counterDrilledDiameter2Edit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onTextChangeForCounterDrilledDiameter2"));

            counterDrilledPictureBox.Location = new Point(30, 16);
            counterDrilledPictureBox.Size = new Size(242, 242);
            counterDrilledPictureBox.TabIndex = 6;
            counterDrilledPictureBox.TabStop = false;
            counterDrilledPictureBox.Text = "";
            counterDrilledPictureBox.setSizeMode((int)PictureBoxSizeMode.StretchImage);

            counterDrilledDiameter1Label.Name = "counterDrilledDiameter1Label";
            counterDrilledDiameter1Label.Location = new Point(174, 224);
            counterDrilledDiameter1Label.Size = new Size(70, 16);
            counterDrilledDiameter1Label.TabIndex = 7;
            counterDrilledDiameter1Label.TabStop = false;
            counterDrilledDiameter1Label.Text = LString.getLocalizedString(@"DLG_HolePage_588");
            counterDrilledDiameter1Label.TextAlign = com.ms.wfc.ui.HorizontalAlignment.LEFT;
            
            counterDrilledDiameter1Edit.Name = "counterDrilledDiameter1Edit";
            counterDrilledDiameter1Edit.Location = new Point(174, 240);
            counterDrilledDiameter1Edit.Size = new Size(75, 20);
            counterDrilledDiameter1Edit.TabIndex = 8;
            counterDrilledDiameter1Edit.Text = "";
            counterDrilledDiameter1Edit.setAcceptEquations(false);
            counterDrilledDiameter1Edit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onTextChangeForCounterDrilledDiameter1"));

            counterSunkAngleLabel.Name = "counterSunkAngleLabel";
            // In the counter-sunk panel, the angle is at the top left (15,20) and the second
            // diameter in the top middle (label at 113, edit at 129). The first diameter sits at
            // the bottom right at (182,240). Keys 594 and 595 are shared with the matching labels
            // of the cSunkDrilled panel.
            counterSunkAngleLabel.Location = new Point(15, 4);
            counterSunkAngleLabel.Size = new Size(85, 16);
            counterSunkAngleLabel.TabIndex = 0;
            counterSunkAngleLabel.TabStop = false;
            counterSunkAngleLabel.Text = LString.getLocalizedString(@"DLG_HolePage_594");
            counterSunkAngleLabel.TextAlign = com.ms.wfc.ui.HorizontalAlignment.LEFT;
            
            counterSunkAngleEdit.Name = "counterSunkAngleEdit";
            counterSunkAngleEdit.Location = new Point(15, 20);
            counterSunkAngleEdit.Size = new Size(69, 20);
            counterSunkAngleEdit.TabIndex = 1;
            counterSunkAngleEdit.Text = "";
            counterSunkAngleEdit.setAcceptEquations(false);
            counterSunkAngleEdit.setAngle(null);
            counterSunkAngleEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onTextChangeForCounterSunkAngle"));

            counterSunkDiameter2Label.Name = "counterSunkDiameter2Label";
            counterSunkDiameter2Label.Location = new Point(113, 39);
            counterSunkDiameter2Label.Size = new Size(95, 16);
            counterSunkDiameter2Label.TabIndex = 2;
            counterSunkDiameter2Label.TabStop = false;
            counterSunkDiameter2Label.Text = LString.getLocalizedString(@"DLG_HolePage_595");
            counterSunkDiameter2Label.TextAlign = com.ms.wfc.ui.HorizontalAlignment.LEFT;
            
            counterSunkDiameter2Edit.Name = "counterSunkDiameter2Edit";
            counterSunkDiameter2Edit.Location = new Point(129, 56);
            counterSunkDiameter2Edit.Size = new Size(75, 20);
            counterSunkDiameter2Edit.TabIndex = 3;
            counterSunkDiameter2Edit.Text = "";
            counterSunkDiameter2Edit.setAcceptEquations(false);
            counterSunkDiameter2Edit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onTextChangeForCounterSunkDiameter2"));

            counterSunkPictureBox.Location = new Point(43, 16);
            counterSunkPictureBox.Size = new Size(242, 242);
            counterSunkPictureBox.TabIndex = 4;
            counterSunkPictureBox.TabStop = false;
            counterSunkPictureBox.Text = "";
            counterSunkPictureBox.setSizeMode((int)PictureBoxSizeMode.StretchImage);

            counterSunkDiameter1Label.Name = "counterSunkDiameter1Label";
            counterSunkDiameter1Label.Location = new Point(182, 224);
            counterSunkDiameter1Label.Size = new Size(80, 16);
            counterSunkDiameter1Label.TabIndex = 5;
            counterSunkDiameter1Label.TabStop = false;
            counterSunkDiameter1Label.Text = LString.getLocalizedString(@"DLG_HolePage_588");
            counterSunkDiameter1Label.TextAlign = com.ms.wfc.ui.HorizontalAlignment.LEFT;
            
            counterSunkDiameter1Edit.Name = "counterSunkDiameter1Edit";
            counterSunkDiameter1Edit.Location = new Point(182, 240);
            counterSunkDiameter1Edit.Size = new Size(75, 20);
            counterSunkDiameter1Edit.TabIndex = 6;
            counterSunkDiameter1Edit.Text = "";
            counterSunkDiameter1Edit.setAcceptEquations(false);
            counterSunkDiameter1Edit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onTextChangeForCounterSunkDiameter1"));

            taperedDrilledAngleLabel.Name = "taperedDrilledAngleLabel";
            // The tapered-drilled panel puts its angle at (36,106) and its major diameter at
            // (126,33). Its picture starts lower than most, at y 24, and ends at 266. Keys 586 and
            // 587 for major and minor diameter are also used by the tapered panel's labels.
            taperedDrilledAngleLabel.Location = new Point(36, 90);
            taperedDrilledAngleLabel.Size = new Size(87, 16);
            taperedDrilledAngleLabel.TabIndex = 0;
            taperedDrilledAngleLabel.TabStop = false;
            taperedDrilledAngleLabel.Text = LString.getLocalizedString(@"DLG_HolePage_585");
            taperedDrilledAngleLabel.TextAlign = com.ms.wfc.ui.HorizontalAlignment.LEFT;
            
            taperedDrilledAngleEdit.Name = "taperedDrilledAngleEdit";
            taperedDrilledAngleEdit.Location = new Point(36, 106);
            taperedDrilledAngleEdit.Size = new Size(69, 20);
            taperedDrilledAngleEdit.TabIndex = 1;
            taperedDrilledAngleEdit.Text = "";
            taperedDrilledAngleEdit.setAcceptEquations(false);
            taperedDrilledAngleEdit.setAngle(null);
            taperedDrilledAngleEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onTextChangeForTaperedDrilledAngle"));

            taperedDrilledMajorDiameterLabel.Name = "taperedDrilledMajorDiameterLabel";
            taperedDrilledMajorDiameterLabel.Location = new Point(126, 16);
            taperedDrilledMajorDiameterLabel.Size = new Size(100, 16);
            taperedDrilledMajorDiameterLabel.TabIndex = 2;
            taperedDrilledMajorDiameterLabel.TabStop = false;
            taperedDrilledMajorDiameterLabel.Text = LString.getLocalizedString(@"DLG_HolePage_586");
            taperedDrilledMajorDiameterLabel.TextAlign = com.ms.wfc.ui.HorizontalAlignment.LEFT;
            
            taperedDrilledMajorDiameterEdit.Name = "taperedDrilledMajorDiameterEdit";
            taperedDrilledMajorDiameterEdit.Location = new Point(126, 33);
            taperedDrilledMajorDiameterEdit.Size = new Size(75, 20);
            taperedDrilledMajorDiameterEdit.TabIndex = 3;
            taperedDrilledMajorDiameterEdit.Text = "";
            taperedDrilledMajorDiameterEdit.setAcceptEquations(false);
            taperedDrilledMajorDiameterEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onTextChangeForTaperedDrilledMajorDiameter"));

            taperedDrilledPictureBox.Location = new Point(38, 24);
            taperedDrilledPictureBox.Size = new Size(242, 242);
            taperedDrilledPictureBox.TabIndex = 4;
            taperedDrilledPictureBox.TabStop = false;
            taperedDrilledPictureBox.Text = "";
            taperedDrilledPictureBox.setSizeMode((int)PictureBoxSizeMode.StretchImage);

            taperedMinorDiameterLabel.Name = "taperedMinorDiameterLabel";
            taperedMinorDiameterLabel.Location = new Point(182, 224);
            taperedMinorDiameterLabel.Size = new Size(100, 16);
            taperedMinorDiameterLabel.TabIndex = 5;
            taperedMinorDiameterLabel.TabStop = false;
            taperedMinorDiameterLabel.Text = LString.getLocalizedString(@"DLG_HolePage_587");
            taperedMinorDiameterLabel.TextAlign = com.ms.wfc.ui.HorizontalAlignment.LEFT;
            
            taperedMinorDiameterEdit.Name = "taperedMinorDiameterEdit";
            taperedMinorDiameterEdit.Location = new Point(178, 224);
            taperedMinorDiameterEdit.Size = new Size(75, 20);
            taperedMinorDiameterEdit.TabIndex = 6;
            taperedMinorDiameterEdit.Text = "";
            taperedMinorDiameterEdit.setAcceptEquations(false);
            taperedMinorDiameterEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onTextChangeForTaperedMinorDiameter"));

            cSunkDrilled2AngleLabel.Name = "cSunkDrilled2AngleLabel";
            // The cSunkDrilled panel stacks both angle rows flush at x 0: the second angle at y 4
            // and 20, the first at y 128 and 144. The two diameters then sit at (124,54) and
            // (182,240).
            cSunkDrilled2AngleLabel.Location = new Point(0, 4);
            cSunkDrilled2AngleLabel.Size = new Size(95, 16);
            cSunkDrilled2AngleLabel.TabIndex = 0;
            cSunkDrilled2AngleLabel.TabStop = false;
            cSunkDrilled2AngleLabel.Text = LString.getLocalizedString(@"DLG_HolePage_594");
            cSunkDrilled2AngleLabel.TextAlign = com.ms.wfc.ui.HorizontalAlignment.LEFT;
            
            cSunkDrilled2AngleEdit.Name = "cSunkDrilled2AngleEdit";
            cSunkDrilled2AngleEdit.Location = new Point(0, 20);
            // At 68 wide, this edit is one pixel narrower than the other angle edits, which are
            // 69.
            cSunkDrilled2AngleEdit.Size = new Size(68, 20);
            cSunkDrilled2AngleEdit.TabIndex = 1;
            cSunkDrilled2AngleEdit.Text = "";
            cSunkDrilled2AngleEdit.setAcceptEquations(false);
            cSunkDrilled2AngleEdit.setAngle(null);
            cSunkDrilled2AngleEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onTextChangeForCSunkDrilledAngle2"));

            cSunkDrilled1AngleLabel.Name = "cSunkDrilled1AngleLabel";
            cSunkDrilled1AngleLabel.Location = new Point(0, 128);
            cSunkDrilled1AngleLabel.Size = new Size(80, 16);
            cSunkDrilled1AngleLabel.TabIndex = 2;
            cSunkDrilled1AngleLabel.TabStop = false;
            cSunkDrilled1AngleLabel.Text = LString.getLocalizedString(@"DLG_HolePage_585");
            cSunkDrilled1AngleLabel.TextAlign = com.ms.wfc.ui.HorizontalAlignment.LEFT;
            
            cSunkDrilled1AngleEdit.Name = "cSunkDrilled1AngleEdit";
            cSunkDrilled1AngleEdit.Location = new Point(0, 144);
            cSunkDrilled1AngleEdit.Size = new Size(69, 20);
            cSunkDrilled1AngleEdit.TabIndex = 3;
            cSunkDrilled1AngleEdit.Text = "";
            cSunkDrilled1AngleEdit.setAcceptEquations(false);
            cSunkDrilled1AngleEdit.setAngle(null);
            cSunkDrilled1AngleEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onTextChangeForCSunkDrilledAngle1"));

            cSunkDrilledDiameter2Label.Name = "cSunkDrilledDiameter2Label";
            cSunkDrilledDiameter2Label.Location = new Point(117, 38);
            cSunkDrilledDiameter2Label.Size = new Size(90, 16);
            cSunkDrilledDiameter2Label.TabIndex = 4;
            cSunkDrilledDiameter2Label.TabStop = false;
            cSunkDrilledDiameter2Label.Text = LString.getLocalizedString(@"DLG_HolePage_595");
            cSunkDrilledDiameter2Label.TextAlign = com.ms.wfc.ui.HorizontalAlignment.LEFT;
            
            cSunkDrilledDiameter2Edit.Name = "cSunkDrilledDiameter2Edit";
            cSunkDrilledDiameter2Edit.Location = new Point(124, 54);
            cSunkDrilledDiameter2Edit.Size = new Size(75, 20);
            cSunkDrilledDiameter2Edit.TabIndex = 5;
            cSunkDrilledDiameter2Edit.Text = "";
            cSunkDrilledDiameter2Edit.setAcceptEquations(false);
            cSunkDrilledDiameter2Edit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onTextChangeForCSunkDrilledDiameter2"));

            cSunkDrilledPictureBox.Location = new Point(42, 16);
            cSunkDrilledPictureBox.Size = new Size(242, 242);
            cSunkDrilledPictureBox.TabIndex = 6;
            cSunkDrilledPictureBox.TabStop = false;
            cSunkDrilledPictureBox.Text = "";
            cSunkDrilledPictureBox.setSizeMode((int)PictureBoxSizeMode.StretchImage);

            cSunkDrilledDiameter1Label.Name = "cSunkDrilledDiameter1Label";
            cSunkDrilledDiameter1Label.Location = new Point(182, 224);
            cSunkDrilledDiameter1Label.Size = new Size(80, 16);
            cSunkDrilledDiameter1Label.TabIndex = 7;
            cSunkDrilledDiameter1Label.TabStop = false;
            cSunkDrilledDiameter1Label.Text = LString.getLocalizedString(@"DLG_HolePage_588");
            cSunkDrilledDiameter1Label.TextAlign = com.ms.wfc.ui.HorizontalAlignment.LEFT;
            
            cSunkDrilledDiameter1Edit.Name = "cSunkDrilledDiameter1Edit";
            cSunkDrilledDiameter1Edit.Location = new Point(182, 240);
            cSunkDrilledDiameter1Edit.Size = new Size(75, 20);
            cSunkDrilledDiameter1Edit.TabIndex = 8;
            cSunkDrilledDiameter1Edit.Text = "";
            cSunkDrilledDiameter1Edit.setAcceptEquations(false);
            cSunkDrilledDiameter1Edit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onTextChangeForCSunkDrilledDiameter1"));

            simpleDrilledAngleLabel.Name = "simpleDrilledAngleLabel";
            // The simple-drilled panel has five children: one angle row at (23,123), one diameter
            // row at (174,240), and the picture at (30,24), which ends at x 272 and y 266.
            simpleDrilledAngleLabel.Location = new Point(23, 105);
            simpleDrilledAngleLabel.Size = new Size(64, 16);
            simpleDrilledAngleLabel.TabIndex = 0;
            simpleDrilledAngleLabel.TabStop = false;
            simpleDrilledAngleLabel.Text = LString.getLocalizedString(@"DLG_HolePage_585");
            simpleDrilledAngleLabel.TextAlign = com.ms.wfc.ui.HorizontalAlignment.LEFT;
            
            simpleDrilledAngleEdit.Name = "simpleDrilledAngleEdit";
            simpleDrilledAngleEdit.Location = new Point(23, 123);
            simpleDrilledAngleEdit.Size = new Size(69, 20);
            simpleDrilledAngleEdit.TabIndex = 1;
            simpleDrilledAngleEdit.Text = "";
            simpleDrilledAngleEdit.setAcceptEquations(false);
            simpleDrilledAngleEdit.setAngle(null);
            simpleDrilledAngleEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onTextChangeForSimpleDrilledAngle"));

            simpleDrilledPictureBox.Location = new Point(30, 24);
            simpleDrilledPictureBox.Size = new Size(242, 242);
            simpleDrilledPictureBox.TabIndex = 2;
            simpleDrilledPictureBox.TabStop = false;
            simpleDrilledPictureBox.Text = "";
            simpleDrilledPictureBox.setSizeMode((int)PictureBoxSizeMode.StretchImage);

            simpleDrilledDiameterLabel.Name = "simpleDrilledDiameterLabel";
            simpleDrilledDiameterLabel.Location = new Point(174, 224);
            simpleDrilledDiameterLabel.Size = new Size(75, 16);
            simpleDrilledDiameterLabel.TabIndex = 3;
            simpleDrilledDiameterLabel.TabStop = false;
            simpleDrilledDiameterLabel.Text = LString.getLocalizedString(@"DLG_HolePage_588");
            simpleDrilledDiameterLabel.TextAlign = com.ms.wfc.ui.HorizontalAlignment.LEFT;
            
            simpleDrilledDiameterEdit.Name = "simpleDrilledDiameterEdit";
            simpleDrilledDiameterEdit.Location = new Point(174, 240);
            simpleDrilledDiameterEdit.Size = new Size(75, 20);
            simpleDrilledDiameterEdit.TabIndex = 4;
            simpleDrilledDiameterEdit.Text = "";
            simpleDrilledDiameterEdit.setAcceptEquations(false);
            simpleDrilledDiameterEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onTextChangeForSimpleDrilledDiameter"));

            taperedMajorDiameterLabel.Name = "taperedMajorDiameterLabel";
            // The tapered panel's major diameter label starts at x 122 and its edit at x 130. The
            // edit ends at 205, leaving the lower right of the panel for the minor diameter row.
            taperedMajorDiameterLabel.Location = new Point(122, 12);
            taperedMajorDiameterLabel.Size = new Size(110, 16);
            taperedMajorDiameterLabel.TabIndex = 0;
            taperedMajorDiameterLabel.TabStop = false;
            taperedMajorDiameterLabel.Text = LString.getLocalizedString(@"DLG_HolePage_586");
            taperedMajorDiameterLabel.TextAlign = com.ms.wfc.ui.HorizontalAlignment.LEFT;
            
            taperedMajorDiameterEdit.Name = "taperedMajorDiameterEdit";
            taperedMajorDiameterEdit.Location = new Point(130, 29);
            taperedMajorDiameterEdit.Size = new Size(75, 20);
            taperedMajorDiameterEdit.TabIndex = 1;
            taperedMajorDiameterEdit.Text = "";
            taperedMajorDiameterEdit.setAcceptEquations(false);
            taperedMajorDiameterEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onTextChangeForTaperedMajorDiameter"));

            taperedPictureBox.Location = new Point(40, 16);
            taperedPictureBox.Size = new Size(242, 242);
            taperedPictureBox.TabIndex = 2;
            taperedPictureBox.TabStop = false;
            taperedPictureBox.Text = "";
            taperedPictureBox.setSizeMode((int)PictureBoxSizeMode.StretchImage);

            taperedDrilledMinorDiameterLabel.Name = "taperedDrilledMinorDiameterLabel";
            taperedDrilledMinorDiameterLabel.Location = new Point(178, 208);
            taperedDrilledMinorDiameterLabel.Size = new Size(100, 16);
            taperedDrilledMinorDiameterLabel.TabIndex = 3;
            taperedDrilledMinorDiameterLabel.TabStop = false;
            taperedDrilledMinorDiameterLabel.Text = LString.getLocalizedString(@"DLG_HolePage_587");
            taperedDrilledMinorDiameterLabel.TextAlign = com.ms.wfc.ui.HorizontalAlignment.LEFT;
            
            taperedDrilledMinorDiameterEdit.Name = "taperedDrilledMinorDiameterEdit";
            taperedDrilledMinorDiameterEdit.Location = new Point(182, 241);
            taperedDrilledMinorDiameterEdit.Size = new Size(75, 20);
            taperedDrilledMinorDiameterEdit.TabIndex = 4;
            taperedDrilledMinorDiameterEdit.Text = "";
            taperedDrilledMinorDiameterEdit.setAcceptEquations(false);
            taperedDrilledMinorDiameterEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onTextChangeForTaperedDrilledMinorDiameter"));

            nameGroupBox.Name = "nameGroupBox";
            // nameGroupBox spans y 293 to 333 beside threadsGroupBox. nameLabel ends at x 54 and
            // nameEdit runs from 55 to 303, using nearly all of the box's 305 width.
            nameGroupBox.Location = new Point(150, 293);
            nameGroupBox.Size = new Size(305, 40);
            nameGroupBox.TabIndex = 5;
            nameGroupBox.TabStop = false;
            nameGroupBox.Text = LString.getLocalizedString(@"NAME");
            
            nameLabel.Name = "nameLabel";
            nameLabel.Location = new Point(8, 16);
            nameLabel.Size = new Size(46, 16);
            nameLabel.TabIndex = 0;
            nameLabel.TabStop = false;
            nameLabel.Text = LString.getLocalizedString(@"DLG_ChamferDDPage_344");
            nameLabel.TextAlign = com.ms.wfc.ui.HorizontalAlignment.LEFT;

            nameEdit.Name = "nameEdit";
            nameEdit.Location = new Point(55, 16);
            nameEdit.Size = new Size(248, 20);
            nameEdit.TabIndex = 1;
            nameEdit.Text = "";
            // nameEdit is the only edit here without setAcceptEquations(false) and the only one
            // bound through addOnTextChanged. Each change to its text raises onTextChangeForName,
            // while the numeric edits report through ValueChanged.
            nameEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onTextChangeForName"));
            
            diameterSourceLabel.Name = "diameterSourceLabel";
            // These two controls are children of the page itself, so their coordinates are page
            // coordinates. The combo at (166,260), 76 by 21, ends at x 242 and y 281, inside the
            // rectangle of specificationPanelsGroupBox (x 150 to 455, y 1 to 291) although it is
            // not a child of that box. TabIndex 3 and 4 place them between the specification box
            // and nameGroupBox.
            diameterSourceLabel.Location = new Point(166, 244);
            diameterSourceLabel.Size = new Size(80, 16);
            diameterSourceLabel.TabIndex = 3;
            diameterSourceLabel.TabStop = false;
            diameterSourceLabel.Text = LString.getLocalizedString(@"RENVONIX_SOURCE");
            diameterSourceLabel.TextAlign = com.ms.wfc.ui.HorizontalAlignment.LEFT;

            diameterSourceCombo.Name = "diameterSourceCombo";
            diameterSourceCombo.Location = new Point(166, 260);
            diameterSourceCombo.Size = new Size(76, 21);
            diameterSourceCombo.TabIndex = 4;
            diameterSourceCombo.TabStop = true;
            diameterSourceCombo.Text = "";
            // A drop-down list style again, so only listed items can be chosen. Selection changes
            // raise onDiameterSourceComboChanged.
            diameterSourceCombo.setStyle(com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST);
            diameterSourceCombo.setVariableListWidth(true);
            diameterSourceCombo.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onDiameterSourceComboChanged"));

            // From here on each setNewControls call attaches the already configured controls to a
            // container. The page receives six direct children: the four group boxes, then the
            // diameter source label and combo.
            this.setNewControls(new com.ms.wfc.ui.Control[] { holeGroupBox, 
                                                threadsGroupBox, 
                                                specificationPanelsGroupBox, 
                                                nameGroupBox, 
                                                diameterSourceLabel, 
                                                diameterSourceCombo});

            // holeGroupBox receives eleven controls in an order unlike their TabIndex values. Tab
            // follows TabIndex, not the order of this array.
            holeGroupBox.setNewControls(new com.ms.wfc.ui.Control[] { holeTypeLabel,
                                                        holeTypeCombo,
                                                        reverseCheckBox,
                                                        offsetLabel, 
                                                        offsetEdit,
                                                        holeBaseLabel,
                                                        holeBaseList,
                                                        topologyItemLabel,
                                                        topologyItemList,
                                                        depthConditionCombo,
                                                        depthConditionLabel
                                                        });

            // The name box receives just its label and its text edit.
            nameGroupBox.setNewControls(new com.ms.wfc.ui.Control[] { nameLabel,
                                                        nameEdit});

            // specificationPanelsGroupBox receives thirteen children: the ten panels plus
            // depthLabel, depthEdit and angleEdit1. Those last three sit in the box's own
            // coordinates, outside every panel.
            specificationPanelsGroupBox.setNewControls(new com.ms.wfc.ui.Control[] {  counterSunkTabPage,
                                                                        counterDrilledTabPage,
                                                                        cDrilledDrilledTabPage,
                                                                        counterBoredTabPage,
                                                                        cSunkDrilledTabPage,
                                                                        cBoredDrilledTabPage,
                                                                        simpleTabPage,
                                                                        simpleDrilledTabPage,
                                                                        taperedTabPage,
                                                                        taperedDrilledTabPage,
                                                                        depthLabel,
                                                                        depthEdit,
                                                                        angleEdit1});

            // threadsGroupBox receives its eight row controls. The series pair comes last in this
            // array but first in TabIndex order.
            threadsGroupBox.setNewControls(new com.ms.wfc.ui.Control[] {  threadedTypeLabel,
                                                            threadTypeComboBox,
                                                            threadLengthLabel,
                                                            threadLengthComboBox,
                                                            customThreadLengthLabel,
                                                            customThreadLengthDistanceEdit,
                                                            seriesLabel,
                                                            seriesComboBox});

            // The counter-bored panel receives seven controls, and the positions set for them
            // above are measured from this panel's top-left corner.
            counterBoredTabPage.setNewControls(new com.ms.wfc.ui.Control[] { counterBoredDiameter1Label,
                                                               counterBoredDepth2Label,
                                                               counterBoredDiameter2Label,
                                                               counterBoredDiameter1Edit,
                                                               counterBoredDepth2Edit,
                                                               counterBoredDiameter2Edit,
                                                               counterBoredPictureBox});

            // All eleven cDrilledDrilled controls go into their panel, so their coordinates from
            // above count from the panel's corner at (8,16) in the specification box.
            cDrilledDrilledTabPage.setNewControls(new com.ms.wfc.ui.Control[] {  cDrilledDrilled2AngleEdit,
                                                                cDrilledDrilledDiameter2Label,
                                                                cDrilledDrilled2Label,
                                                                cDrilledDrilledDiameter1Label,
                                                                cDrilledDrilled1AngleLabel,
                                                                cDrilledDrilledDepth2Label,
                                                                cDrilledDrilledDiameter1Edit,
                                                                cDrilledDrilledDiameter2Edit,
                                                                cDrilledDrilled1AngleEdit,
                                                                cDrilledDrilledDepth2Edit,
                                                                cDrilledDrilledPictureBox});
            
            // The cBoredDrilled panel receives nine controls: four labels, four edits and its
            // picture.
            cBoredDrilledTabPage.setNewControls(new com.ms.wfc.ui.Control[] {  cBoredDrilledDiameter2EditLabel,
                                                                cBoredDrilledEditLabel,
                                                                cBoredDrilledDepth2Label,
                                                                cBoredDrilledDiameter1Label,
                                                                cBoredDrilledDiameter1Edit,
                                                                cBoredDrilledDiameter2Edit,
                                                                cBoredDrilledEdit,
                                                                cBoredDrilledDepth2Edit,
                                                                cBoredDrilledPictureBox});

            // The counter-drilled panel receives nine controls, so its angle edit at x 0 lines up
            // with the panel's own left edge.
            counterDrilledTabPage.setNewControls(new com.ms.wfc.ui.Control[] {  counterDrilledDiameter2Label,
                                                                counterDrilledAngleLabel,
                                                                counterDrilledDiameter1Label,
                                                                counterDrilledDepth2Label,
                                                                counterDrilledAngleEdit,
                                                                counterDrilledDepth2Edit,
                                                                counterDrilledDiameter2Edit,
                                                                counterDrilledDiameter1Edit,
                                                                counterDrilledPictureBox});

            // The counter-sunk panel receives seven controls: three labels, three edits and the
            // picture.
            counterSunkTabPage.setNewControls(new com.ms.wfc.ui.Control[] {  counterSunkDiameter2Label,
                                                            counterSunkAngleLabel,
                                                            counterSunkDiameter1Label,
                                                            counterSunkAngleEdit,
                                                            counterSunkDiameter2Edit,
                                                            counterSunkDiameter1Edit,
                                                            counterSunkPictureBox});

            // Seven controls are attached to taperedDrilledTabPage, and their Locations set above
            // are read against this panel.
            taperedDrilledTabPage.setNewControls(new com.ms.wfc.ui.Control[] {  taperedMinorDiameterLabel,
                                                                taperedDrilledMajorDiameterLabel,
                                                                taperedDrilledAngleLabel,
                                                                taperedDrilledMajorDiameterEdit,
                                                                taperedDrilledMinorDiameterEdit,
                                                                taperedDrilledAngleEdit,
                                                                taperedDrilledPictureBox});

            // The cSunkDrilled panel receives nine controls, including both angle rows placed at x
            // 0.
            cSunkDrilledTabPage.setNewControls(new com.ms.wfc.ui.Control[] {  cSunkDrilledDiameter1Label,
                                                                cSunkDrilled1AngleLabel,
                                                                cSunkDrilledDiameter2Label,
                                                                cSunkDrilled2AngleLabel,
                                                                cSunkDrilled2AngleEdit,
                                                                cSunkDrilled1AngleEdit,
                                                                cSunkDrilledDiameter2Edit,
                                                                cSunkDrilledDiameter1Edit,
                                                                cSunkDrilledPictureBox});

            // simpleTabPage holds three controls, the fewest of any panel.
            simpleTabPage.setNewControls(new com.ms.wfc.ui.Control[] {    simpleDiameterLabel,
                                                            simpleDiameterEdit,
                                                            simplePictureBox});

            // The simple-drilled panel receives five controls: two labels, two edits and its
            // picture.
            simpleDrilledTabPage.setNewControls(new com.ms.wfc.ui.Control[] {    simpleDrilledDiameterLabel,
                                                                simpleDrilledAngleLabel,
                                                                simpleDrilledAngleEdit,
                                                                simpleDrilledDiameterEdit,
                                                                simpleDrilledPictureBox});
            
            // Five controls are attached to taperedTabPage, the last container filled. After this
            // call every configured control has a parent.
            taperedTabPage.setNewControls(new com.ms.wfc.ui.Control[] {   taperedDrilledMinorDiameterLabel,
                                                            taperedMajorDiameterLabel,
                                                            taperedMajorDiameterEdit,
                                                            taperedMinorDiameterEdit,
                                                            taperedPictureBox});

        }

        #endregion
    }
}
