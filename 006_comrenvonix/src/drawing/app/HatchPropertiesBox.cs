/*
 * Edits a hatch's pattern, scale, angle, line weight, start offset and colour, and shows a live
 * preview of them. A caller first calls initialize with a mediator and a hatch that may be null.
 * That copies the hatch's values into the edit controls, fills the pattern list from
 * HatchPatternManager and clears the changed flag. After that, each edit handler passes its new
 * value straight to the mediator, marks the box changed and invalidates the preview panel. The
 * preview draws the mediator's pattern with the current control values into an off-screen bitmap
 * and copies that bitmap to the panel in one draw. The pattern names in the combo box and the
 * patterns sequence are kept index-aligned, so a combo selection maps straight to a HatchPattern.
 */
using System;
using System.ComponentModel;
using com.renvonix.ui;
using com.ms.wfc.ui;
using com.ms.wfc.core;
using com.ms.win32;
using com.fenvovio.jgl;
using com.renvonix.geometry;
using com.renvonix.engineering;
using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;
using com.renvonix.engineering.client;
using com.ms.wfc.ui;

namespace com.renvonix.drawing.app{
    /// <summary>
    /// <p>Title: Hatch Properties Box</p>
    /// <p>Description: Has the Hatch Properties box</p>
    /// </summary>
    public partial class HatchPropertiesBox : LocalizableUserControl{
        /**@@attr.sync.element_field.start*/
						private const double MIN_SCALE = 0.01;
						private const int ALIGN_RIGHT_MIDDLE = 17;
						/// <summary>
						/// Set to true by each edit handler, through setHatchChanged, and read by
						/// hasHatchPropertiesBoxChanged.
						/// </summary>
						private bool changed;
						private Hatch hatch;
						/// <summary>
						/// Receives each edited value as soon as it changes. The preview also reads
						/// its pattern from here, so it shows the mediator's current pattern rather
						/// than the combo's text.
						/// </summary>
						private IHatchProperties mediator;
						/// <summary>
						/// Holds HatchPattern objects in the same order as the combo items, so
						/// combo item i is patterns.at(i). initComboBoxPattern and setHatchPattern
						/// always append to both together to keep this true.
						/// </summary>
						private Sequence patterns;
						/// <summary>
						/// Outline inside which the preview draws the hatch. initFigure replaces it
						/// with a 75 by 50 rectangle.
						/// </summary>
						private CompositeFigureUV figure;
						private bool insideChange;
						/// <summary>
						/// Off-screen bitmap for the preview. It is created at the first paint with
						/// the panel's size at that moment, reused by later paints and released in
						/// dispose.
						/// </summary>
						private Bitmap buffer;
						public com.ms.wfc.core.Container components;
						public DoubleEdit hatchingScale;
						public IntegerEdit lineWeight;
						public AngleEdit angleEdit;
						public DistanceEdit startOffsetEdit;
						public FlatLabel flatLabelScale;
						public FlatLabel flatLabelPattern;
						public FlatComboBox flatComboBoxPattern;
						public FlatLabel flatLabelAngle;
						public FlatLabel flatLabelLineWeight;
						public FlatButton colorButton;
						public FlatPanel colorButtonPanel;
						public FlatLabel startOffsetLabel;
						public Panel panelDisplay;
						/**@@attr.sync.element_field.end*/

        //---------------------------------------------------------

        /**
         * <summary>Constructs a new HatchPropertiesBox.</summary>
         */
        public HatchPropertiesBox() : base() {
	/**@@attr.sync.initialization.start*/
			changed = false;
			figure = new com.renvonix.geometry.CompositeFigureUV();
			components = new com.ms.wfc.core.Container();
			hatchingScale = new com.renvonix.engineering.ui.DoubleEdit();
			lineWeight = new com.renvonix.engineering.ui.IntegerEdit();
			angleEdit = new com.renvonix.engineering.ui.AngleEdit();
			startOffsetEdit = new com.renvonix.engineering.ui.DistanceEdit();
			flatLabelScale = new com.renvonix.ui.FlatLabel();
			flatLabelPattern = new com.renvonix.ui.FlatLabel();
			flatComboBoxPattern = new com.renvonix.ui.FlatComboBox();
			flatLabelAngle = new com.renvonix.ui.FlatLabel();
			flatLabelLineWeight = new com.renvonix.ui.FlatLabel();
			colorButton = new com.renvonix.ui.FlatButton();
			colorButtonPanel = new com.renvonix.ui.FlatPanel();
			startOffsetLabel = new com.renvonix.ui.FlatLabel();
			panelDisplay = new BufferedPanel(this);
	initForm();

	/**@@attr.sync.initialization.end*/
            this.initResources();
            this.initUIScheme();
            // Replaces the empty figure created above with the rectangle that the preview hatches;
            // onPaintPreview draws the hatch inside it.
            this.initFigure();
        } //end constructor HatchPropertiesBox

        //---------------------------------------------------------

        public virtual double getHatchingAngle() {
            // The edit holds an AngleUV and this returns it in degrees, the same unit
            // setHatchingAngle takes, so 30 set in comes back as 30.
            return angleEdit.getAngle().getDegrees();
        } //end method getHatchingAngle

        //---------------------------------------------------------

        public virtual double getHatchingScale() {
            return this.hatchingScale.getDoubleValue();
        } //end method getHatchingScale

        //---------------------------------------------------------

        public virtual string getSelectedHatchPattern() {
            // The combo items are the pattern names added in initComboBoxPattern and
            // setHatchPattern, so this is a name string, not a HatchPattern. Use the patterns
            // sequence to get the object.
            return (string) (this.flatComboBoxPattern.getSelectedItem());
        } //end method getpattern

        //---------------------------------------------------------

        public virtual bool hasHatchPropertiesBoxChanged() {
            // changed becomes true on any edit sent to the mediator; initialize resets it to false
            // once its own edits are done.
            return this.changed;
        } //end method hasHatchPropertiesBoxChanged

        //---------------------------------------------------------

        public virtual void initialize(IHatchProperties mediator, Hatch hatch) {
            this.hatch = hatch;
            // Stored before the setters below run, so any value-change handler they set off
            // already has a mediator to write to.
            this.mediator = mediator;
            // With a null hatch the edits keep their current values and only the pattern list is
            // rebuilt.
            if(hatch != null) {
                this.setHatchingScale(hatch.getHatchingScale());
                this.setHatchingAngle(hatch.getHatchingAngle());
                this.setHatchingColor(hatch.getHatchingColor());
                this.setHatchingWeight(hatch.getHatchingWeight());
                this.setHatchingStartOffset(hatch.getTweakDistance());
            } //end if
            // Rebuilt on every initialize, which also drops any pattern that an earlier
            // setHatchPattern appended.
            this.initComboBoxPattern();
            this.changed = false;
        } //end method initialize

        //---------------------------------------------------------

        public virtual void setHatchingAngle(double angle) {
            this.angleEdit.setValue(AngleUV.fromDegrees(angle));
        } //end method setHatchingAngle

        //---------------------------------------------------------

        public virtual void setHatchingScale(double scale) {
            this.hatchingScale.setValue(scale);
        } //end method setHatchingScale

        //---------------------------------------------------------

        public virtual void setHatchingWeight(int weight) {
            this.lineWeight.setValue(weight);
        } //end method setHatchingWeight

        //---------------------------------------------------------

        public virtual void setHatchingStartOffset(double offset) {
            this.startOffsetEdit.setValue(offset);
        } //end method setHatchingStartOffset

        //---------------------------------------------------------

        public virtual void setHatchPattern(HatchPattern targetHatchPattern) {
            int index = 0;
            // Patterns are matched by name only. A pattern whose name is already listed selects
            // the listed entry and is not added again; the result is checked against -1 below to
            // find a name that is not yet listed.
            index = this.flatComboBoxPattern.setSelectedItem(targetHatchPattern.getName());

            // An unlisted pattern is appended to both patterns and the combo so their indices stay
            // aligned. For example, with three manager patterns at indices 0 to 2, the new one
            // lands at index 3 in both, and onPatternChanged maps a selection of 3 back to it.
            if(index == -1) {
                this.patterns.add(targetHatchPattern);
                this.flatComboBoxPattern.addItem(targetHatchPattern.getName());
            } //end if
            // Selected again, because the first attempt could not select a name that had only just
            // been added.
            this.flatComboBoxPattern.setSelectedItem(targetHatchPattern.getName());
        } //end method setHatchPattern

        //---------------------------------------------------------

        /// <summary>Shows the hatching colour (an ARGB int) on the colour button and in the preview.</summary>
        public virtual void setHatchingColor(int color) {
            // The colour panel's back colour is the only place this control keeps the hatching
            // colour. The colour dialog starts from it and the preview paints with it.
            this.colorButtonPanel.setBackColor(com.renvonix.utils.ColorScheme.convertColorIntToWFCColor(color));
            this.panelDisplay.invalidate();
        } //end method setHatchingColor

        //---------------------------------------------------------

        /// <summary>
        /// Fills the pattern list with the known hatch patterns, in the order of the pattern
        /// manager, and selects the mediator's pattern.
        /// </summary>
        private void initComboBoxPattern() {
            // A fresh sequence replaces the old one and removeAll empties the combo, so both start
            // empty and then fill in step.
            this.patterns = new com.fenvovio.jgl.Array();
            this.flatComboBoxPattern.removeAll();
            // Each pattern goes into patterns, and its name into the combo, in the same pass of
            // the loop. That is what lets onPatternChanged use a combo index directly into
            // patterns.
            for (ForwardIterator i = new HatchPatternManager().getHatchPatterns().start(); !i.atEnd(); i.advance()) {
                HatchPattern pattern = (HatchPattern) i.get();
                this.patterns.add(pattern);
                this.flatComboBoxPattern.addItem(pattern.getName());
            }
            // Without a mediator, or when the mediator has no pattern, no pattern is selected
            // here.
            if (this.mediator != null && this.mediator.getHatchPattern() != null) {
                this.setHatchPattern(this.mediator.getHatchPattern());
            }
        } //end method initComboBoxPattern

        //---------------------------------------------------------

        /// <summary>Lets the user pick the hatching colour, which goes to the mediator.</summary>
        private void onColorButtonClicked(Object source, Event e) {
            ColorDialog dialog = new ColorDialog();
            dialog.setColor(this.colorButtonPanel.getBackColor());
            // Cancelling leaves the colour, the mediator and the changed flag untouched.
            if (dialog.showDialog() == DialogResult.OK) {
                // Converted to the int form that setHatchingColor and the mediator both take.
                int color = com.renvonix.utils.ColorScheme.convertWFCColorToColorInt(dialog.getColor());
                this.setHatchingColor(color);
                this.mediator.setHatchingColor(color);
                this.setHatchChanged();
            }
        } //end method onColorButtonClicked

        //---------------------------------------------------------

        public virtual void setEditorIncrements(double distanceIncrements, double angleIncrements) {
            // Only the angle and start-offset edits take these increments. The scale spinner keeps
            // the 0.1 step set in initForm, and the line weight gets none here.
            this.angleEdit.setSpinnerIncrement(angleIncrements);
            this.startOffsetEdit.setSpinnerIncrement(distanceIncrements);
        } //end method setEditorIncrements

        //---------------------------------------------------------

        public virtual void setParserProvider(IParserProvider parserProvider) {
            this.angleEdit.setParserProvider(parserProvider);
            this.startOffsetEdit.setParserProvider(parserProvider);
            this.hatchingScale.setParserProvider(parserProvider);
            this.lineWeight.setParserProvider(parserProvider);
        } //end method setParserProvider


        //---------------------------------------------------------
        // Private methods
        //---------------------------------------------------------

        private void initFigure() {
            // A single 75 by 50 rectangle at the origin with no rotation. onPaintPreview draws the
            // recorded hatch scaled to the panel's width and height, which initForm sets to 84 by
            // 56.
            this.figure = new CompositeFigureUV(
                                                   new com.fenvovio.jgl.Array(1, new RectangleUV(
                                                      PointUV.ORIGIN_UV, 75.0, 50.0, AngleUV.ZERO)));
        } //end method initFigure

        //---------------------------------------------------------

        private void initResources() {
            // These three labels replace the raw keys initForm gave them. The line weight and
            // start offset labels are localized in initForm itself.
            this.flatLabelPattern.setText(LString.getLocalizedString("DLG_HatchPropertiesBox_831"));
            this.flatLabelScale.setText(LString.getLocalizedString("DLG_HatchPropertiesBox_830"));
            this.flatLabelAngle.setText(LString.getLocalizedString("DLG_ChamferADPage_337"));
            this.flatLabelPattern.setTextAlign(ALIGN_RIGHT_MIDDLE);
            this.flatComboBoxPattern.setVariableListWidth(true);
            this.flatLabelScale.setTextAlign(ALIGN_RIGHT_MIDDLE);
            this.flatLabelAngle.setTextAlign(ALIGN_RIGHT_MIDDLE);
            this.flatLabelLineWeight.setTextAlign(ALIGN_RIGHT_MIDDLE);

            // Each numeric edit gets the same setup: spinner width 16, equation input off, a
            // value-changed handler and a caption label. The handlers are bound by method name as
            // a string, so renaming an on...Changed method means changing its string here too.
            this.hatchingScale.setSpinnerWidth(16);
            this.hatchingScale.setAcceptEquations(false);
            this.hatchingScale.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onHatchScaleChanged"));
            this.hatchingScale.setCaptionLabel(this.flatLabelScale);

            this.angleEdit.setSpinnerWidth(16);
            this.angleEdit.setAcceptEquations(false);
            this.angleEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onAngleChanged"));
            this.angleEdit.setCaptionLabel(this.flatLabelAngle);

            this.lineWeight.setSpinnerWidth(16);
            this.lineWeight.setAcceptEquations(false);
            this.lineWeight.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onHatchWeightChanged"));
            this.lineWeight.setCaptionLabel(flatLabelLineWeight);

            this.startOffsetEdit.setSpinnerWidth(16);
            this.startOffsetEdit.setAcceptEquations(false);
            this.startOffsetEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onHatchStartOffsetChanged"));
            this.startOffsetEdit.setCaptionLabel(startOffsetLabel);

        } //end method initResources

        //---------------------------------------------------------

        private void initUIScheme() {
            // Gives the pattern combo its caption label, which is set nowhere else. The angle and
            // scale captions repeat what initResources already set.
            this.flatComboBoxPattern.setCaptionLabel(this.flatLabelPattern);
            this.angleEdit.setCaptionLabel(this.flatLabelAngle);
            this.hatchingScale.setCaptionLabel(this.flatLabelScale);
        } //end method initUIScheme

        //---------------------------------------------------------

        private void onAngleChanged(Object source, Event e) {
            // Sends the angle in degrees, the unit getHatchingAngle also returns.
            this.mediator.setHatchingAngle(angleEdit.getAngle().getDegrees());
            this.setHatchChanged();
        } //end method onAngleChanged

        //---------------------------------------------------------

        private void onHatchScaleChanged(Object source, Event e) {
            double spacing = this.hatchingScale.getDoubleValue();
            // A scale below MIN_SCALE is raised to it and written back to the edit, so the edit
            // and the mediator agree. For example, an entry of 0 or -2 becomes 0.01 in both.
            if(spacing < MIN_SCALE) {
                spacing = MIN_SCALE;
                this.hatchingScale.setValue(spacing);
            } //end if
            this.mediator.setHatchingScale(spacing);
            this.setHatchChanged();
        } //end method onHatchScaleChanged

        //---------------------------------------------------------

        private void onHatchWeightChanged(Object source, Event e) {
            // Read as an int and forwarded unchanged; no bounds are applied here.
            int weight = this.lineWeight.getIntValue();
            this.mediator.setHatchingWeight(weight);
            this.setHatchChanged();
            this.changed = true;
        } //end method onHatchWeightChanged

        //---------------------------------------------------------

        private void onHatchStartOffsetChanged(Object source, Event e) {
            // Read as a double and forwarded unchanged. Unlike the scale, it has no lower bound.
            double startoffset = this.startOffsetEdit.getDoubleValue();
            this.mediator.setHatchingStartOffset(startoffset);
            this.setHatchChanged();
            this.changed = true;
        } //end method onHatchStartOffsetChanged

        //---------------------------------------------------------

        private void onPaintPreview(Object source, PaintEvent g) {
            // The panel size at this paint. It sizes the clear below on every paint and the buffer
            // at the first paint only.
            Point size = this.panelDisplay.getSize();
            // Create buffer.
            if(this.buffer == null) {
                this.buffer = new Bitmap(size.x, size.y);
            } //end if
            Graphics gr = this.buffer.getGraphics();
     //Clear background.
            gr.fill(0, 0, size.x, size.y, Brush.WINDOW);
		Metafile m = new Metafile();
		// The pattern comes from the mediator. Scale, weight, angle, offset and colour come from
		// this control's edits and colour panel.
		HatchPattern hp = mediator.getHatchPattern();
		// The painter gets twice the edit's scale; for example, a scale of 1.5 is drawn as 3.0.
		HatchPainter hpntr = new HatchPainter( hp, figure, colorButtonPanel.getBackColor(), hatchingScale.getDoubleValue() * 2.0, lineWeight.getIntValue(), angleEdit.getAngle(), startOffsetEdit.getDoubleValue() );
		Graphics mg = m.getGraphics();
		// The hatch is recorded into a metafile first and then drawn into the buffer scaled to the
		// panel's width and height.
		hpntr.drawHatchPattern( mg );
		mg.dispose();
		m.getHandle();
		gr.drawImage( m, 0, 0, panelDisplay.getWidth(), panelDisplay.getHeight() , true );
		// Copies the finished frame to the panel in one draw, so the panel never shows a
		// half-drawn preview.
		g.graphics.drawImage(buffer,0,0);
		// The metafile and the buffer's graphics are released on each paint, but the buffer bitmap
		// itself is kept.
		m.dispose();
		gr.dispose();
	} //end method onPaintPreview

        //---------------------------------------------------------

        private void onPatternChanged(Object source, Event e) {
            int selectedIndex = this.flatComboBoxPattern.getSelectedIndex();
            // -1 means nothing is selected, and then nothing is sent to the mediator.
            if(selectedIndex != -1) {
						// Indexing patterns with the combo index works only because the two lists
						// are kept aligned.
						HatchPattern hp = (HatchPattern) (this.patterns.at(selectedIndex));
                this.mediator.setHatchPattern(hp);
                this.setHatchChanged();
            } //end if
        } //end method onPatternChanged

        //---------------------------------------------------------

        private void setHatchChanged() {
            // Shared tail of every edit handler: marks the box changed and asks the preview to
            // repaint.
            this.changed = true;
            this.panelDisplay.invalidate();
        } //end method setHatchChanged

        //---------------------------------------------------------

        public override void dispose() {
            // The buffer is still null if the preview has never been painted.
            if(this.buffer != null) {
                this.buffer.dispose();
            } //end if
			base.dispose();
            this.components.dispose();
        } //end method dispose

        //---------------------------------------------------------
	/**@@attr.sync.methods.start*/

		private void  initForm()
		{
						// Layout: labels sit in a column at x 0 and edits at x 78 on rows about 24
						// apart, with the preview and colour controls on the right.
						setSize(new Point(249, 119));
						setText("HatchPropertiesBox");
// 
// hatchingScale
// 
			hatchingScale.setLocation(new Point(78, 24));
			hatchingScale.setSize(new Point(72, 20));
			hatchingScale.setTabIndex(3);
			hatchingScale.setText("");
			hatchingScale.setPrecision(2);
			hatchingScale.setSpinnerIncrement(0.1);
// 
// lineWeight
// 
			lineWeight.setLocation(new Point(78, 72));
			lineWeight.setSize(new Point(72, 20));
			lineWeight.setTabIndex(7);
			lineWeight.setText("");
// 
// angleEdit
// 
			angleEdit.setLocation(new Point(78, 48));
			angleEdit.setSize(new Point(72, 20));
			angleEdit.setTabIndex(5);
			angleEdit.setText("");
// 
// startOffsetEdit
// 
			startOffsetEdit.setLocation(new Point(78, 97));
			startOffsetEdit.setSize(new Point(72, 20));
			startOffsetEdit.setTabIndex(12);
			startOffsetEdit.setText("");
// 
// flatLabelScale
// 
			flatLabelScale.setLocation(new Point(0, 26));
			flatLabelScale.setSize(new Point(74, 21));
			flatLabelScale.setTabIndex(2);
			flatLabelScale.setTabStop(false);
			// A raw resource key; initResources replaces it with localized text, as it does for
			// the pattern and angle labels.
			flatLabelScale.setText("DLG_HatchPropertiesBox_830");
// 
// flatLabelPattern
// 
			flatLabelPattern.setLocation(new Point(0, 2));
			flatLabelPattern.setSize(new Point(75, 21));
			flatLabelPattern.setTabIndex(0);
			flatLabelPattern.setTabStop(false);
			flatLabelPattern.setText("DLG_HatchPropertiesBox_831");
// 
// flatComboBoxPattern
// 
			flatComboBoxPattern.setLocation(new Point(78, 0));
			flatComboBoxPattern.setSize(new Point(172, 21));
			flatComboBoxPattern.setTabIndex(1);
			flatComboBoxPattern.setText("");
			flatComboBoxPattern.setStyle(2);
			// Each selection change calls onPatternChanged, which passes the chosen pattern to the
			// mediator.
			flatComboBoxPattern.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onPatternChanged"));
// 
// panelDisplay
// 
			panelDisplay.setLocation(new Point(164, 36));
			panelDisplay.setSize(new Point(84, 56));
			panelDisplay.setTabIndex(8);
			panelDisplay.setTabStop(false);
			panelDisplay.setText("");
			panelDisplay.setBorderStyle(1);
			panelDisplay.setBackColor(Color.WHITE);
			// Each paint of this panel runs onPaintPreview, and setHatchChanged and
			// setHatchingColor trigger those paints.
			panelDisplay.addOnPaint(new PaintEventHandler(this, "onPaintPreview"));
// 
// flatLabelAngle
// 
			flatLabelAngle.setLocation(new Point(0, 50));
			flatLabelAngle.setSize(new Point(73, 21));
			flatLabelAngle.setTabIndex(4);
			flatLabelAngle.setTabStop(false);
			flatLabelAngle.setText("DLG_ChamferADPage_337");
// 
// flatLabelLineWeight
// 
			flatLabelLineWeight.setLocation(new Point(0, 74));
			flatLabelLineWeight.setSize(new Point(74, 21));
			flatLabelLineWeight.setTabIndex(6);
			flatLabelLineWeight.setTabStop(false);
			flatLabelLineWeight.setText(LString.getLocalizedString("RENVONIX_LINE_WEIGHT"));
// 
// colorButton
// 
			colorButton.setLocation(new Point(184, 96));
			colorButton.setSize(new Point(66, 21));
			colorButton.setTabIndex(9);
			colorButton.setText(LString.getLocalizedString("RENVONIX_COLOR_BUTTON"));
			// Opens the colour dialog, whose result goes to the colour panel, the preview and the
			// mediator.
			colorButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onColorButtonClicked"));
// 
// colorButtonPanel
// 
			colorButtonPanel.setLocation(new Point(147, 96));
			colorButtonPanel.setSize(new Point(28, 21));
			colorButtonPanel.setTabIndex(10);
			colorButtonPanel.setTabStop(false);
			colorButtonPanel.setText("");
			colorButtonPanel.setBorderStyle(1);
// 
// startOffsetLabel
// 
			startOffsetLabel.setLocation(new Point(0, 100));
			startOffsetLabel.setSize(new Point(71, 15));
			startOffsetLabel.setTabIndex(11);
			startOffsetLabel.setTabStop(false);
			startOffsetLabel.setText(LString.getLocalizedString("RENVONIX_START_OFFSET"));
			// startOffsetLabel and startOffsetEdit are in this list, so they are added as
			// controls here.
			setNewControls(new Control[] {colorButtonPanel,
						colorButton,
						panelDisplay,
						flatLabelAngle,
						angleEdit,
						flatComboBoxPattern,
						flatLabelPattern,
						flatLabelScale,
						hatchingScale,
						flatLabelLineWeight,
						lineWeight,
						startOffsetLabel,
						startOffsetEdit});
			}//初始化表单结束

		/*
		--泛型 java / C# 锐利类信息--
		*/
		public new class ClassInfo
			: LocalizableUserControl.ClassInfo
		{
		}//ClassInfo 结束


		/// <summary>
		/// Preview panel whose onEraseBackground does nothing, so the panel is not cleared before
		/// onPaintPreview copies the full buffer over it. This avoids a flash of empty background
		/// between the erase and the copy.
		/// </summary>
		public class BufferedPanel
			: Panel
		{
			private HatchPropertiesBox owner;
			public override void  onEraseBackground(PaintEvent event_Renamed)
			{
			}//onEraseBackground 结束
			public BufferedPanel(HatchPropertiesBox _enclosinginstance)
			{
				owner = _enclosinginstance;
			}//构造初始化 结束
		}//BufferedPanel 结束


	/**@@attr.sync.methods.end*/
    } //end class HatchPropertiesBox
} //end namespace
