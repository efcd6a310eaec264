/*
 * Shows a page that lists entity layers in a read-only grid, marks the mediator's current layer,
 * lets the user pick a different current layer and lets the user set override pattern, color,
 * scale and weight values. The constructor builds the controls and stores the mediator. It then
 * wires a nested presenter that serves each grid cell from the mediator's layer sequence; grid row
 * N holds layer N-1 because row 0 is the header. Clicking a row changes the mediator's current id
 * and moves the red text and black lines to that row. Sorting reorders the sequence through a
 * comparator that reads the shared sortCol and sortAscending state, then re-highlights the current
 * layer at its new row. Override controls write each change straight to the mediator, and commit,
 * cancel and change checks pass through to it.
 */
using System;
using System.ComponentModel;

using com.renvonix.engineering.client;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.ui;
using com.renvonix.utils;
using com.renvonix.ui.grid;
using com.fenvovio.jgl.algorithms;

using com.fenvovio.jgl;

namespace com.renvonix.engineering.app {
/// <summary>
/// The nested presenter reaches back into this page's fields (mediator, sortCol, entityLayerGrid
/// and the selected scale and weight strings) instead of receiving them as arguments, so these
/// fields form shared state between the two classes.
/// </summary>
public class SetEntityLayerPage : com.renvonix.ui.StandardPage {

	//---- Gridcell Constants -----//
	//-----------------------------//
	private const int SELECTED_ROW_LINE_SIZE = 2;
	private static readonly com.ms.wfc.ui.Color SELECTED_ROW_LINE_COLOR = com.ms.wfc.ui.Color.BLACK;
	//-----------------------------//
	//-----------------------------//
	private bool insideChange = false;
	private bool firstTime = true;
	/// <summary>
	/// These positions match the order of COLUMN_ARRAY built in the constructor and the bare case
	/// labels 0 to 7 in the presenter's getCell and in LayerComparator, so reordering columns means
	/// changing all three places together.
	/// </summary>
	private const int NAME_COLUMN = 0;
	private const int IS_VISIBLE_COLUMN = 1;
	private const int IS_LOCKED_COLUMN = 2;
	private const int PATTERN_COLUMN = 3;
	private const int COLOR_COLUMN = 4;
	private const int SCALE_COLUMN = 5;
	private const int WEIGHT_COLUMN = 6;
	private const int COMMENT_COLUMN = 7;
	private com.renvonix.ui.grid.Column colorColumn = new com.renvonix.ui.grid.Column();
	private com.renvonix.ui.grid.Column commentColumn = new com.renvonix.ui.grid.Column();
	private com.renvonix.ui.grid.Column isVisibleColumn = new com.renvonix.ui.grid.Column();
	private com.renvonix.ui.grid.Column isLockedColumn = new com.renvonix.ui.grid.Column();
	private com.renvonix.ui.grid.Column nameColumn = new com.renvonix.ui.grid.Column();
	private com.renvonix.ui.grid.Column patternColumn = new com.renvonix.ui.grid.Column();
	private com.renvonix.ui.grid.Column scaleColumn = new com.renvonix.ui.grid.Column();
	private com.renvonix.ui.grid.Column weightColumn = new com.renvonix.ui.grid.Column();
	/// <summary>
	/// Loaded once in the constructor and enumerated by both initComboPatternsForLayer and
	/// initLinePatternComboBox, so both combo boxes list the same patterns in the same order.
	/// </summary>
	private com.fenvovio.jgl.Sequence linePatterns;
	/// <summary>
	/// Filled in the constructor in column-position order and handed to the grid as a whole in
	/// initGrid.
	/// </summary>
	private readonly com.renvonix.ui.grid.Column[] COLUMN_ARRAY;
	private com.ms.wfc.core.Container components;
	
	private com.renvonix.ui.FlatComboBox comboBoxLinePatterns;
	private com.renvonix.ui.FlatGrid entityLayerGrid;
	
	/// <summary>
	/// Relative widths in units of one fifty-sixth of the grid width. They add up to 56
	/// (10+5+5+11+5+5+5+10), so together the columns span the whole grid; a grid width of 560 gives
	/// the name column 100 and the pattern column 110.
	/// </summary>
	private const int NAME_SIZE = 10;
	private const int VISIBLE_SIZE = 5;
	private const int LOCKED_SIZE = 5;
	private const int PATTERN_SIZE = 11;
	private const int COLOR_SIZE = 5;
	private const int SCALE_SIZE = 5;
	private const int WEIGHT_SIZE = 5;
	private const int COMMENT_SIZE = 10;
	
	
	private IEngineeringSession session;
	/// <summary>
	/// Column position of the last sort. beforeSort compares the clicked column with it to decide
	/// whether to flip direction, and LayerComparator switches on it to choose which layer field to
	/// compare.
	/// </summary>
	private int sortCol = 0;

	/// <summary>
	/// Grid row now drawn as the current layer. highlightCurrentLayer reads it as the row to clear
	/// and updates it only when it highlights a row above 0.
	/// </summary>
	private int currentLayerRow = 0;
	private EntityLayerOptionsMediator mediator;
	private EntityLayerPresenter entityLayerPresenter;
	
	private com.renvonix.ui.FlatLabel labelPattern;
	private com.renvonix.ui.FlatLabel labelColor;
	private com.renvonix.ui.FlatLabel labelScale;
	private com.renvonix.ui.FlatLabel labelWeight;
	private com.renvonix.ui.FlatComboBox comboPatternsForLayer;
	private com.renvonix.ui.FlatLabel layerColorBox;
	private com.renvonix.engineering.ui.DoubleEdit scaleEdit;
	private com.renvonix.engineering.ui.DoubleEdit weightEdit;
	private com.renvonix.ui.FlatCheckBox overRideCheck;
	/// <summary>
	/// getCell overwrites these each time it draws a scale or weight cell, so they hold the raw
	/// values of the most recently drawn row rather than of the selected one.
	/// </summary>
	private string selectedScaleString = "1.0";
	private string selectedWeightString = "0.1";
	private double DEFAULT_SCALE = 1.0;
	private double DEFAULT_WEIGHT = 0.1;
	
	public SetEntityLayerPage(EntityLayerOptionsMediator mediator) : base() {
		int columnCount = 8;
		com.renvonix.ui.grid.Column[] newColumns = new com.renvonix.ui.grid.Column[columnCount];
		newColumns[0] = this.nameColumn;
		newColumns[1] = this.isVisibleColumn;
		newColumns[2] = this.isLockedColumn;
		newColumns[3] = this.patternColumn;
		newColumns[4] = this.colorColumn;
		newColumns[5] = this.scaleColumn;
		newColumns[6] = this.weightColumn;
		newColumns[7] = this.commentColumn;
		COLUMN_ARRAY = newColumns;
		this.components = new com.ms.wfc.core.Container();
		this.comboBoxLinePatterns = new com.renvonix.ui.FlatComboBox();
		// The patterns must be loaded before initComboPatternsForLayer and initLinePatternComboBox
		// run further down, because both enumerate this sequence.
		this.linePatterns = new LineManager().getLinePatterns();
		this.entityLayerGrid = new com.renvonix.ui.FlatGrid();
		this.labelPattern = new com.renvonix.ui.FlatLabel();
		this.labelColor = new com.renvonix.ui.FlatLabel();
		this.labelScale = new com.renvonix.ui.FlatLabel();
		this.labelWeight = new com.renvonix.ui.FlatLabel();
		this.comboPatternsForLayer = new com.renvonix.ui.FlatComboBox();
		this.layerColorBox = new com.renvonix.ui.FlatLabel();
		this.scaleEdit = new com.renvonix.engineering.ui.DoubleEdit();
		this.weightEdit = new com.renvonix.engineering.ui.DoubleEdit();
		this.overRideCheck = new com.renvonix.ui.FlatCheckBox();

		setLocalizationMode(2);
		// Create measurement KeyDwgEdit format objects, so if either KeyDwgEdit gets a setValueString, during intializeOverrideControls,
		// at least it will get the proper unit format.
		MeasurementFormat dummyScaleFormat = mediator.getEngineeringContext().getUnitOptionsMediator().getDistanceFormat().copy();
		// The copy keeps the distance format but clears the unit string and sets both conversion
		// factors to 1, so scale and weight show as bare numbers. The presenter's getCell builds
		// the same format for the grid's scale and weight cells.
		dummyScaleFormat.setShowLeadingZero(true);
		dummyScaleFormat.setTrailingZerosStatus(MeasurementFormat.TRAILING_ZEROS);
		dummyScaleFormat.setPrimaryUnitString(null);
		dummyScaleFormat.setTrailingPrecision(2);
		dummyScaleFormat.setLeadingPrecision(1);
		dummyScaleFormat.setConversionFactor(1);
		dummyScaleFormat.setDisplayUnitConversionFactor(1);
		scaleEdit.setContext(mediator.getEngineeringContext());
		scaleEdit.setFormat(dummyScaleFormat);
		weightEdit.setContext(mediator.getEngineeringContext());
		weightEdit.setFormat(dummyScaleFormat);
		//---------------------------------------------------------------------//

		this.initForm();
		this.initUIScheme();
		this.initResources();
		// initMediator must run before initGridPresenter, which reads the mediator's layers.
		// initGridPresenter must run before initGrid, whose bind call sizes the grid from those
		// layers.
		initMediator(mediator);
		this.initComboPatternsForLayer();
		this.initGridPresenter();
		this.initGrid();
		this.initLinePatternComboBox();
		this.setLayout(0);
		//---------------------------------------------------------------------//

	}

		
	
	/// <summary>
	/// The override handlers write each edit into the mediator as it happens, so cancel, commit and
	/// hasChanged are all decided by the mediator's own state.
	/// </summary>
	public virtual void cancelChanges() {
		mediator.cancel();
	}
	
	public virtual void commitChanges() {
		mediator.commit();
	}
		
	//---- Begin Dispose -------------------------------------------------------//
	public override void dispose() {
		// The base page is disposed first, then the component container created in the
		// constructor.
		base.dispose();
		components.dispose();
	}
	public virtual bool hasChanged() {
		return mediator.hasChanged();
	}

	/// <summary>
	/// Loads the override controls from the mediator's pending values, then enables or disables
	/// them to match the restored checkbox, so a page reopened with override on shows the stored
	/// overrides ready to edit.
	/// </summary>
	public virtual void intializeOverrideControls() {
		overRideCheck.setChecked(mediator.getOverRideCheck());	
		com.ms.wfc.ui.Color tempColor = ColorScheme.convertColorIntToWFCColor(mediator.getNewColor());
		layerColorBox.setBackColor(tempColor);
		scaleEdit.setValue(mediator.getNewScale());
		weightEdit.setValue(mediator.getNewWeight());
		comboPatternsForLayer.setSelectedHelper(mediator.getNewLinePattern());
		setOverrideControls(overRideCheck.getChecked());
	}		
	
	public override void onCreateControl() {
		base.onCreateControl();	
		// Passing -1 as the previous row means nothing is cleared. If the current id is not in the
		// layer list, the lookup returns -1 and no row is highlighted.
		highlightCurrentLayer(entityLayerPresenter.getRowIndexForCurrentLayer(), -1);	
		intializeOverrideControls();
	}	
	
	
	
	
	//------------------OnEvent_Handlers----------------------//
	
	private void onSetLayerColor(Object source, com.ms.wfc.core.Event @event) {
		
			// Custom colors are loaded into the dialog before it opens and saved back only when
			// the user confirms with OK. A cancelled dialog leaves the box color, the mediator and
			// the saved custom colors as they were.
			com.ms.wfc.ui.ColorDialog dialog = new com.ms.wfc.ui.ColorDialog();
			dialog.setAllowFullOpen(true);
			ColorDialogHelper.setCustomColors(dialog);
			int DialogResult = dialog.showDialog();

			if (DialogResult == com.ms.wfc.ui.DialogResult.OK) {
				com.ms.wfc.ui.Color tempColor = dialog.getColor();
				layerColorBox.setBackColor(tempColor);
				// The OR sets the top byte of the color int to 0xFF before storing, so the stored
				// color has that byte fully set whatever the conversion returned in it.
				mediator.setNewColor(ColorScheme.convertWFCColorToColorInt(dialog.getColor()) | unchecked((int) 0xFF000000));		
				ColorDialogHelper.saveCustomColors(dialog);
			}


		
	}
	private void onPageResize(Object source, com.ms.wfc.core.Event @event) {
		// Grid width is converted to logical units, then each column gets its share of 56. Integer
		// division truncates each share, so the columns together can come to a few units less than
		// the full width.
		int grid_width = com.ms.vjsharp.util.Utilities.doubleToInt(com.renvonix.ui.grid.Strip.LOGICAL_SIZE_X * (entityLayerGrid).getWidth());
		this.nameColumn.setSize(NAME_SIZE * grid_width / 56);
		this.isVisibleColumn.setSize(VISIBLE_SIZE * grid_width / 56);
		this.isLockedColumn.setSize(LOCKED_SIZE * grid_width / 56);
		this.patternColumn.setSize(PATTERN_SIZE * grid_width / 56);
		this.colorColumn.setSize(COLOR_SIZE * grid_width / 56);
		this.scaleColumn.setSize(SCALE_SIZE * grid_width / 56);
		this.weightColumn.setSize(WEIGHT_SIZE * grid_width / 56);
		this.commentColumn.setSize(COMMENT_SIZE * grid_width / 56);
	}
	private void onPatternChanged(Object source, com.ms.wfc.core.Event @event) {
		// insideChange is true only while initComboPatternsForLayer selects the first pattern, so
		// that programmatic selection does not write a pattern into the mediator.
		if (insideChange) {
			return;
		}
		// Each item is a ComboBoxHelper wrapping a LinePattern from linePatterns, so the cast of
		// its value back to LinePattern holds for every entry added here.
		ComboBoxHelper comboPatternSelected = (ComboBoxHelper) comboPatternsForLayer.getSelectedItem();
		mediator.setNewLinePattern((LinePattern) comboPatternSelected.getValue());
	}

	private void onScaleChanged(Object source, com.ms.wfc.core.Event @event) {
		// The value goes to the mediator unchanged; the editor itself rejects negative values and
		// equations, as set in initForm.
		mediator.setNewScale(scaleEdit.getDoubleValue());
	}

	private void onWeightChanged(Object source, com.ms.wfc.core.Event @event) {
		mediator.setNewWeight(weightEdit.getDoubleValue());
	}

	private void onOverRideCheckChanged(Object source, com.ms.wfc.core.Event @event) {
		// The controls are enabled or disabled first, then the mediator records the new checkbox
		// state.
		setOverrideControls(overRideCheck.getChecked());
		mediator.setOverRideCheck(overRideCheck.getChecked());
	}
	
	/// <summary>
	/// Labels and editors are switched together; overRideCheck itself is never disabled here, so
	/// the user can always turn overriding back on.
	/// </summary>
	private void setOverrideControls(bool shouldEnable) {
		labelPattern.setEnabled(shouldEnable);
		labelColor.setEnabled(shouldEnable);
		labelScale.setEnabled(shouldEnable);
		labelWeight.setEnabled(shouldEnable);
		comboPatternsForLayer.setEnabled(shouldEnable);
		layerColorBox.setEnabled(shouldEnable);
		scaleEdit.setEnabled(shouldEnable);
		weightEdit.setEnabled(shouldEnable);
	}
	
	/// <summary>
	/// Registered on the grid's enter-cell event alongside onSelectionChange; all row selection
	/// work happens in onSelectionChange.
	/// </summary>
	private void onCellSelectionChange(object sender, com.renvonix.ui.grid.EnterCellEvent @event) {

	}
	private void onWeightLostFocus(Object sender, com.ms.wfc.core.Event @event) {
		// Ends any grid edit, hides the weight column's editor and repaints the grid;
		// onScaleLostFocus below does the same for the scale column.
		entityLayerGrid.stopEdit(true);
		weightColumn.getEditor().hide();
		entityLayerGrid.invalidate();	
	}
	
	private void onScaleLostFocus(Object sender, com.ms.wfc.core.Event @event) {
		entityLayerGrid.stopEdit(true);
		scaleColumn.getEditor().hide();
		entityLayerGrid.invalidate();	
	}

		
	
	
	//-----------------------LocalMethods----------------------//
	
	private void highlightCurrentLayer(int selectedRow, int previousRow) {
		// Resets previous row selection back to default.
		if (previousRow > 0) {
			// previousRow is at least 1 here, so previousRow - 1 is a real row. Both rows are
			// reset because the highlight below sets lines on the row and on the row above it.
			entityLayerGrid.getRow(previousRow).setForeColor(null);
			Row selectedRowHeader = entityLayerGrid.getRow(previousRow);
			selectedRowHeader.setLineSize(-1);
			selectedRowHeader.setLineColor(null);
			Row selectedRowHeaderTop = entityLayerGrid.getRow(previousRow - 1);
			selectedRowHeaderTop.setLineSize(-1);
			selectedRowHeaderTop.setLineColor(null);
		}
		// Rows 0 and below are skipped, so the header row and a -1 from a failed lookup leave the
		// highlight and currentLayerRow unchanged. Selecting row 3 makes its text red and gives
		// rows 3 and 2 a black line of size 2.
		if (selectedRow > 0) {
			entityLayerGrid.getRow(selectedRow).setForeColor(com.ms.wfc.ui.Color.RED);
			Row selectedRowHeader = entityLayerGrid.getRow(selectedRow);
			selectedRowHeader.setLineSize(SELECTED_ROW_LINE_SIZE);
			selectedRowHeader.setLineColor(SELECTED_ROW_LINE_COLOR);
			Row selectedRowHeaderTop = entityLayerGrid.getRow(selectedRow - 1);
			selectedRowHeaderTop.setLineSize(SELECTED_ROW_LINE_SIZE);
			selectedRowHeaderTop.setLineColor(SELECTED_ROW_LINE_COLOR);
			currentLayerRow = selectedRow;
		}
	}

	private void initGridPresenter() {
		// onSelectionChange maps a clicked row back through mediator.getEntityLayers(), so rows
		// and layers line up only while that call returns the same sequence the presenter sorts.
		entityLayerPresenter = new EntityLayerPresenter(this);
		entityLayerPresenter.setEntityLayers(mediator.getEntityLayers());
	}
	
	private void initLinePatternComboBox() {
		// Fills the combo used as the pattern column's cell editor, separate from the override
		// combo below the grid.
		comboBoxLinePatterns.removeAll();
		comboBoxLinePatterns.setStyle(com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST);
		java.util.Enumeration linePatternElementsLinePattern = linePatterns.elements();
		while (linePatternElementsLinePattern.hasMoreElements()) {
			LinePattern aLinePattern = (LinePattern) linePatternElementsLinePattern.nextElement();
			comboBoxLinePatterns.addItem(new ComboBoxHelper(aLinePattern.getName(), aLinePattern));
		}
		// Selects the first pattern; on an empty pattern list there is no item at index 0.
		comboBoxLinePatterns.setSelectedIndex(0);
	}
	
	private void initComboPatternsForLayer() {
		comboPatternsForLayer.removeAll();
		comboPatternsForLayer.setStyle(com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST);
		java.util.Enumeration linePatternElementsForComboPatternLayer = linePatterns.elements();
		while (linePatternElementsForComboPatternLayer.hasMoreElements()) {
			LinePattern aLinePattern = (LinePattern) linePatternElementsForComboPatternLayer.nextElement();
			comboPatternsForLayer.addItem(new ComboBoxHelper(aLinePattern.getName(), aLinePattern));
		}
		// The flag is raised only for this one call so onPatternChanged skips it.
		insideChange = true;
		comboPatternsForLayer.setSelectedIndex(0);
		insideChange = false;
	}
	
	
	//------------------DominantInitMethods-------------------//		
	
	private void initMediator(EntityLayerOptionsMediator mediator) {
		// The mediator is stored and its properties refreshed before any later init step reads
		// layers or the current id.
		this.mediator = mediator;
		mediator.updateProperties();
	}
	
	private void initResources() {
	}	
	
	private void initUIScheme() {
	}	
	
	
	//-------------------Grid Event Handling-------//
	virtual public void onAfterSort(object sender, com.ms.wfc.core.Event @event) {
		// After sorting, the current layer is found again by id and highlighted at its new row,
		// and the row it occupied before is cleared.
		highlightCurrentLayer(entityLayerPresenter.getRowIndexForCurrentLayer(), currentLayerRow);
	}
	
	private void onLinePatternIndexChanged(Object source, com.ms.wfc.core.Event @event) {
		// Ends any grid edit when the pattern editor's selection changes.
		entityLayerGrid.stopEdit(true);
	}
	
	private void onSelectionChange(Object source, com.renvonix.ui.grid.EnterCellEvent @event) {		
		// Row 0 is the header, so it never changes the current layer.
		int selectedRow = @event.row;
		
		if (selectedRow != 0) {
			// Grid row N shows layer N-1; clicking row 1 selects the first layer in the sequence.
			EntityLayer selectedEntityLayer = (EntityLayer) mediator.getEntityLayers().at(selectedRow -1);
			// Clicking the row that is already current does nothing, so no change is flagged on
			// the mediator.
			if (selectedEntityLayer.getId() != mediator.getCurrentId()) {
				mediator.setCurrentId(selectedEntityLayer.getId());
				highlightCurrentLayer(selectedRow, currentLayerRow);
				updateOverrideFields(selectedEntityLayer);
				entityLayerGrid.invalidate();	
				// Marks the layer list as changed after the current id moves, so hasChanged can
				// report it.
				mediator.setEntityLayersChanged();
			}
		}
	}
	
	
	//-----------------------Misc Methods------//
	
	private void updateOverrideFields(EntityLayer currentLayer) {
		// With override off, the override controls mirror the newly selected layer's own pattern,
		// color, scale and weight. With override on they keep the user's override values.
		if (!overRideCheck.getChecked()) {
			comboPatternsForLayer.setSelectedHelper(currentLayer.getLinePattern());
			com.ms.wfc.ui.Color tempColor = ColorScheme.convertColorIntToWFCColor(currentLayer.getColor());
			layerColorBox.setBackColor(tempColor);
			scaleEdit.setValue(currentLayer.getLineScale());
			weightEdit.setValue(currentLayer.getWeight());
		}
	}
	
	
	//------------------SpecMethods####Designer---------------------//
	
	private void initForm() {
		// Lays out the grid and the override controls below it; every control except the grid is
		// anchored bottom-left, and the grid is anchored on all sides so it takes up resizing.
		this.setClientSize(new com.ms.wfc.ui.Point(584, 265));
		this.setText(LString.getLocalizedString("DLG_LAYERS"));
		this.addOnResize(new com.ms.wfc.core.EventHandler(this, "onPageResize"));
		this.setHelpID("LAYERS");
		this.entityLayerGrid.setControlID("entityLayerGrid");
		this.entityLayerGrid.setLocation(new com.ms.wfc.ui.Point(8, 8));
		this.entityLayerGrid.setTabIndex(0);
		this.entityLayerGrid.setTabStop(true);
		this.entityLayerGrid.setText("");
		// Starts with only the header row; the presenter's bind sets the real count from the
		// number of layers.
		this.entityLayerGrid.setRowCount(1);
		this.entityLayerGrid.setAllowColMoving(false);
		this.entityLayerGrid.setAllowColResizing(true);
		this.entityLayerGrid.setSize(new com.ms.wfc.ui.Point(564, 170));
		this.entityLayerGrid.setColCount(7);
		this.entityLayerGrid.setAnchor(com.ms.wfc.ui.ControlAnchor.TOP |
			com.ms.wfc.ui.ControlAnchor.LEFT |
			com.ms.wfc.ui.ControlAnchor.BOTTOM |
			com.ms.wfc.ui.ControlAnchor.RIGHT);
		this.entityLayerGrid.setFixedCols(0);
		this.entityLayerGrid.setLostFocusStyle(com.renvonix.ui.grid.LostFocusStyle.DIM_SELECTION);
		this.entityLayerGrid.setRowSize(com.ms.vjsharp.util.Utilities.doubleToInt(21 * com.renvonix.ui.grid.Strip.LOGICAL_SIZE_Y));
		this.entityLayerGrid.setHighlightStyle(com.renvonix.ui.grid.HighlightStyle.CELL_BORDER);
		// Two handlers share the enter-cell event; only onSelectionChange acts, since
		// onCellSelectionChange is empty.
		this.entityLayerGrid.addOnEnterCell(new com.renvonix.ui.grid.EnterCellEventHandler(this, "onSelectionChange"));
		this.entityLayerGrid.addOnAfterSort(new com.ms.wfc.core.EventHandler(this, "onAfterSort"));
		this.entityLayerGrid.addOnEnterCell(new com.renvonix.ui.grid.EnterCellEventHandler(this, "onCellSelectionChange"));
		//
		// overRideCheck
		//
		this.overRideCheck.setControlID("overRideCheck");
		this.overRideCheck.setLocation(new com.ms.wfc.ui.Point(50, 200));
		this.overRideCheck.setSize(new com.ms.wfc.ui.Point(200, 20));
		this.overRideCheck.setTabIndex(3);
		this.overRideCheck.setText(LString.getLocalizedString("OVERRIDE_LAYER"));
		this.overRideCheck.setAnchor(com.ms.wfc.ui.ControlAnchor.BOTTOM |
			com.ms.wfc.ui.ControlAnchor.LEFT);
		this.overRideCheck.addOnClick(new com.ms.wfc.core.EventHandler(this, "onOverRideCheckChanged"));
		//
		// labelPattern
		//
		this.labelPattern.setControlID("labelPattern");
		this.labelPattern.setLocation(new com.ms.wfc.ui.Point(270, 202));
		this.labelPattern.setSize(new com.ms.wfc.ui.Point(110, 15));
		this.labelPattern.setTabIndex(3);
		this.labelPattern.setTextAlign(com.ms.wfc.ui.HorizontalAlignment.RIGHT);
		this.labelPattern.setAnchor(com.ms.wfc.ui.ControlAnchor.BOTTOM |
			com.ms.wfc.ui.ControlAnchor.LEFT);
		this.labelPattern.setText(LString.getLocalizedString("DLG_AnnotationGDTPage_Pattern"));
		//
		// comboPatternsForLayer
		//
		this.comboPatternsForLayer.setControlID("comboPatternsForLayer");
		this.comboPatternsForLayer.setLocation(new com.ms.wfc.ui.Point(390, 200));
		this.comboPatternsForLayer.setSize(new com.ms.wfc.ui.Point(110, 15));
		this.comboPatternsForLayer.setTabIndex(4);
		this.comboPatternsForLayer.setAnchor(com.ms.wfc.ui.ControlAnchor.BOTTOM |
			com.ms.wfc.ui.ControlAnchor.LEFT);
		this.comboPatternsForLayer.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onPatternChanged"));
		//
		// labelColor
		//
		this.labelColor.setControlID("labelColor");
		this.labelColor.setLocation(new com.ms.wfc.ui.Point(270, 232));
		this.labelColor.setSize(new com.ms.wfc.ui.Point(110, 15));
		this.labelColor.setTabIndex(3);
		this.labelColor.setTextAlign(com.ms.wfc.ui.HorizontalAlignment.RIGHT);
		this.labelColor.setAnchor(com.ms.wfc.ui.ControlAnchor.BOTTOM |
			com.ms.wfc.ui.ControlAnchor.LEFT);
		this.labelColor.setText(LString.getLocalizedString("DLG_ColorSchemePage_1454"));
		//
		// layerColorBox
		//
		this.layerColorBox.setControlID("layerColorBox");
		this.layerColorBox.setLocation(new com.ms.wfc.ui.Point(390, 230));
		this.layerColorBox.setSize(new com.ms.wfc.ui.Point(75, 20));
		this.layerColorBox.setTabStop(true);
		this.layerColorBox.setTabIndex(5);
		this.layerColorBox.setAnchor(com.ms.wfc.ui.ControlAnchor.BOTTOM |
			com.ms.wfc.ui.ControlAnchor.LEFT);
		// Clicking the color box opens the color dialog in onSetLayerColor.
		this.layerColorBox.addOnClick(new com.ms.wfc.core.EventHandler(this, "onSetLayerColor"));
		//
		// labelScale
		//
		this.labelScale.setControlID("labelScale");
		this.labelScale.setLocation(new com.ms.wfc.ui.Point(530, 202));
		this.labelScale.setSize(new com.ms.wfc.ui.Point(100, 15));
		this.labelScale.setTabIndex(3);
		this.labelScale.setTextAlign(com.ms.wfc.ui.HorizontalAlignment.RIGHT);
		this.labelScale.setAnchor(com.ms.wfc.ui.ControlAnchor.BOTTOM |
			com.ms.wfc.ui.ControlAnchor.LEFT);
		this.labelScale.setText(LString.getLocalizedString("DLG_SCALE"));
		//
		// scaleEdit
		//
		this.scaleEdit.setControlID("scaleEdit");
		this.scaleEdit.setLocation(new com.ms.wfc.ui.Point(640, 200));
		this.scaleEdit.setSize(new com.ms.wfc.ui.Point(60, 15));
		this.scaleEdit.setTabStop(true);
		this.scaleEdit.setTabIndex(6);
		// The spinner steps by 0.1 and negative values are refused, the same as for weightEdit
		// further down.
		this.scaleEdit.setSpinnerIncrement(0.1);
		this.scaleEdit.setAcceptEquations(false);
		this.scaleEdit.setAllowNegativeValues(false);
		this.scaleEdit.setAnchor(com.ms.wfc.ui.ControlAnchor.BOTTOM |
			com.ms.wfc.ui.ControlAnchor.LEFT);
		this.scaleEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onScaleChanged"));
		//
		// labelWeight
		//
		this.labelWeight.setControlID("labelWeight");
		this.labelWeight.setLocation(new com.ms.wfc.ui.Point(530, 232));
		this.labelWeight.setSize(new com.ms.wfc.ui.Point(100, 15));
		this.labelWeight.setTabIndex(3);
		this.labelWeight.setTextAlign(com.ms.wfc.ui.HorizontalAlignment.RIGHT);
		this.labelWeight.setAnchor(com.ms.wfc.ui.ControlAnchor.BOTTOM |
			com.ms.wfc.ui.ControlAnchor.LEFT);
		this.labelWeight.setText(LString.getLocalizedString("LINE_WEIGHT"));
		//
		// weightEdit
		//
		this.weightEdit.setControlID("weightEdit");
		this.weightEdit.setLocation(new com.ms.wfc.ui.Point(640, 230));
		this.weightEdit.setSize(new com.ms.wfc.ui.Point(60, 15));
		this.weightEdit.setTabStop(true);
		this.weightEdit.setTabIndex(7);
		this.weightEdit.setSpinnerIncrement(0.1);
		this.weightEdit.setAcceptEquations(false);
		this.weightEdit.setAllowNegativeValues(false);
		this.weightEdit.setAnchor(com.ms.wfc.ui.ControlAnchor.BOTTOM |
			com.ms.wfc.ui.ControlAnchor.LEFT);
		this.weightEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onWeightChanged"));
		//
		// (SetEntityLayerPage generated)
		//
		int controlCount = 10;
		com.ms.wfc.ui.Control[] newControls = new com.ms.wfc.ui.Control[controlCount];
		newControls[0] = this.labelPattern;
		newControls[1] = this.labelColor;
		newControls[2] = this.labelScale;
		newControls[3] = this.labelWeight;
		newControls[4] = this.comboPatternsForLayer;
		newControls[5] = this.layerColorBox;
		newControls[6] = this.scaleEdit;
		newControls[7] = this.weightEdit;
		newControls[8] = this.overRideCheck;
		newControls[9] = this.entityLayerGrid;
		this.setNewControls(newControls);
	}
	
	private void initGrid() {
		// Width is measured before the columns are attached, then used for the same 56-unit shares
		// as onPageResize.
		int grid_width = com.ms.vjsharp.util.Utilities.doubleToInt(com.renvonix.ui.grid.Strip.LOGICAL_SIZE_X * (entityLayerGrid).getWidth());
		// Adding all columns
		entityLayerGrid.setColumns(COLUMN_ARRAY);
		// The presenter is set first, bind then stores the grid and sets rows to the layer count
		// plus the header, and setupHandlers registers the hit-cell handler on this page's grid.
		entityLayerGrid.setPresenter(entityLayerPresenter);
		entityLayerPresenter.bind(entityLayerGrid);
		entityLayerPresenter.setupHandlers();

		// setting up name field;
		this.nameColumn.setCanEdit(false);
		this.nameColumn.setName_text(LString.getLocalizedString("POLICY_NAME"));
		this.nameColumn.setSize(NAME_SIZE * grid_width / 56);

		// Is Visible column
		this.isVisibleColumn.setCanEdit(false);
		// The boolean editor lets getCell show visibility as a checked or unchecked value; the
		// editor is disabled here and again for each cell in getCell.
		this.isVisibleColumn.setEditorToBooleanEditor();
		this.isVisibleColumn.getEditor().setEnabled(false);
		this.isVisibleColumn.setName_text(LString.getLocalizedString("DLG_AddLayerPage_861"));
		this.isVisibleColumn.setSize(VISIBLE_SIZE * grid_width / 56);
		
		// Is Locked column
		this.isLockedColumn.setCanEdit(false);
		this.isLockedColumn.setEditorToBooleanEditor();
		this.isLockedColumn.setName_text(LString.getLocalizedString("DLG_AddLayerPage_862"));
		this.isLockedColumn.setSize(LOCKED_SIZE * grid_width / 56);
		
		// Pattern column
		this.patternColumn.setCanEdit(false);
		// The pattern column gets comboBoxLinePatterns as its editor even though the column is not
		// editable.
		this.patternColumn.setEditor(this.comboBoxLinePatterns);
		this.patternColumn.setName_text(LString.getLocalizedString("DLG_AnnotationGDTPage_Pattern"));
		this.patternColumn.setSize(PATTERN_SIZE * grid_width / 56);
		

		// Color column
		this.colorColumn.setCanEdit(false);
		this.colorColumn.setName_text(LString.getLocalizedString("DLG_ColorSchemePage_1454"));
		this.colorColumn.setSize(COLOR_SIZE * grid_width / 56);
		
		// Scale Column
		this.scaleColumn.setCanEdit(false);
		this.scaleColumn.setName_text(LString.getLocalizedString("DLG_SCALE"));
		this.scaleColumn.setSize(SCALE_SIZE * grid_width / 56);
		
		// weight column
		this.weightColumn.setCanEdit(false);
		this.weightColumn.setName_text(LString.getLocalizedString("LINE_WEIGHT"));
		this.weightColumn.setSize(WEIGHT_SIZE * grid_width / 56);

		// Comment column
		this.commentColumn.setCanEdit(false);
		this.commentColumn.setName_text(LString.getLocalizedString("DLG_VersionHistoryPage_1341"));
		this.commentColumn.setSize(COMMENT_SIZE * grid_width / 56);
	}	
	//--------------Inner_Classes----------//
	
	private class EntityLayerPresenter : com.renvonix.ui.grid.IGridPresenter {
		
		/// <summary>
		/// Flipped by beforeSort when the same column is sorted again and read by LayerComparator
		/// for direction.
		/// </summary>
		private bool sortAscending = true;
		private com.renvonix.ui.grid.Grid grid;
		private com.fenvovio.jgl.Sequence entityLayers;
		private com.ms.wfc.ui.ColorDialog colorDialog;
		SetEntityLayerPage parent;
		/// <summary>
		/// Registered by setupHandlers but does nothing.
		/// </summary>
		public virtual void onHitCell(Object source, HitCellEvent @event) {
		}	
		
		public virtual void setupHandlers() {
			parent.entityLayerGrid.addOnHitCell(new com.renvonix.ui.grid.HitCellEventHandler(this, "onHitCell"));
		}	
		
		public virtual void afterEdit(AfterEditEvent e) {
		}		
		
		/// <summary>
		/// Sorting the same column again flips the direction; a different column resets to
		/// ascending and records that column in the page's sortCol before the sequence is sorted.
		/// </summary>
		public virtual void beforeSort(BeforeSortEvent @event) {
			bool ASCENDING = true;
			if (parent.sortCol == @event.colPos) {
				// XOR with true negates, so ascending true becomes false and a third click on the
				// same column becomes true again.
				sortAscending = sortAscending ^ ASCENDING;
			} else {
				sortAscending = ASCENDING ;
				parent.sortCol = @event.colPos;
			}
			sort();
		}		
		
		public virtual void bind(com.renvonix.ui.grid.Grid grid) {
			this.grid = grid;
			// One row per layer plus the header; four layers give five rows.
			grid.setRowCount(entityLayers.size() + 1);			
		}	
		
		public virtual void getCell(com.renvonix.ui.grid.GetCellEvent e) {
			// Sets the initial Grid Value;
			if (e.cell.rowPos == 0) {
				// Not Used
			} else {
				// The row count is reset on every cell request, so the grid follows the sequence's
				// size whenever it changes.
				updateEntityLayers();
				// With no layers there is no row to read, so the cell is left blank.
				if (entityLayers.size() > 0) {
					EntityLayer entityLayer = (EntityLayer) entityLayers.at(e.cell.rowPos - 1);
					// The format is rebuilt on every cell call with the same settings the
					// constructor gives the override editors, so grid and editors show scale and
					// weight alike.
					MeasurementFormat scaleWeightFormat = parent.mediator.getEngineeringContext().getUnitOptionsMediator().getDistanceFormat().copy();
					scaleWeightFormat.setShowLeadingZero(true);
					scaleWeightFormat.setTrailingZerosStatus(MeasurementFormat.TRAILING_ZEROS);
					scaleWeightFormat.setPrimaryUnitString(null);
					scaleWeightFormat.setTrailingPrecision(2);
					scaleWeightFormat.setLeadingPrecision(1);
					scaleWeightFormat.setConversionFactor(1);
					scaleWeightFormat.setDisplayUnitConversionFactor(1);
					// The case numbers are the column positions given by the page's *_COLUMN
					// constants.
					switch (e.cell.colPos) {
					case 0:
						e.cell.setText(entityLayer.getName());
						break;
					case 3:
						e.cell.setText(entityLayer.getILinePattern().getName());
						break;
					case 4:
						e.cell.setBackColor(ColorScheme.convertColorIntToWFCColor(entityLayer.getColor()));
						break;
					case 5:
						// The formatted number is also passed through the mediator's
						// getlocalizedString before display, and the raw double is kept in the
						// page's selectedScaleString.
						String scale = FormattedStringBuilder.getFormattedString(scaleWeightFormat, 202, true, true, entityLayer.getLineScale());
						parent.selectedScaleString = java.lang.Double.toString(entityLayer.getLineScale());
						e.cell.setText(parent.mediator.getlocalizedString(scale));
						break;
					case 6:
						String weight = FormattedStringBuilder.getFormattedString(scaleWeightFormat, 202, true, true, entityLayer.getWeight());
						parent.selectedWeightString = java.lang.Double.toString(entityLayer.getWeight());
						e.cell.setText(parent.mediator.getlocalizedString(weight));
						break;
					case 7:
						e.cell.setText(entityLayer.getComment());
						break;
					case 1:
						e.cell.setBoolean(entityLayer.getIsVisible());
						// Visibility is shown but its cell editor is disabled for each drawn cell;
						// the locked column below leaves its editor as is.
						e.cell.getEditor().setEnabled(false);
						break;
					case 2:
						e.cell.setBoolean(entityLayer.getIsLocked());
						break;
					default:
						break;
					}	
				}
			}
		}		
		
		public virtual void setEntityLayers(com.fenvovio.jgl.Sequence entityLayers) {
			this.entityLayers = entityLayers;
		}
		
		public virtual void updateEntityLayers() {
			// Keeps the grid's row count at the layer count plus the header row.
			grid.setRowCount(entityLayers.size() + 1);
		}
		
		public virtual int getRowIndexForCurrentLayer() {
			// Scans the sequence for the current id. i is incremented after each test, so a match
			// at index 2 leaves i at 3, which is the grid row because row 0 is the header; no
			// match returns -1.
			int id = (parent.mediator).getCurrentId();
			int i = 0;
			bool found = false;
			int layerCount = entityLayers.size();
			while (!found && i < layerCount) {
				found = ((EntityLayer) entityLayers.at(i)).getId() == id;
				i++;
			}
			int foundGridRow;
			foundGridRow = found ? i : -1;
			return foundGridRow;
		}		
		
		public virtual void insertRow(InsertStripEvent e) {
		}	
		
		public virtual void removeRow(RemoveStripEvent e) {
		}	
		
		public virtual void setField(string fieldName, com.renvonix.ui.grid.Column col, int colPos) {
		}	
		
		public virtual void unbind(com.renvonix.ui.grid.Grid grid) {
		}		
		
		private void sort() {
			// Sorts the presenter's layer sequence with LayerComparator, which reads the direction
			// and column set by beforeSort.
			com.fenvovio.jgl.algorithms.Sorting.sort(entityLayers, new LayerComparator(this));
			this.parent.firstTime = true;
		}
		public EntityLayerPresenter(SetEntityLayerPage newParent) {
			this.parent = newParent;
			this.sortAscending = true;
		}
		
		/// <summary>
		/// Tells the sort whether the first layer should go before the second, choosing the field
		/// from the page's sortCol and the direction from the presenter's sortAscending.
		/// </summary>
		public class LayerComparator : com.fenvovio.jgl.BinaryPredicate {
			private SetEntityLayerPage.EntityLayerPresenter presenter;
			public virtual bool execute(Object first, Object second) {
				bool ASCENDING = true;
				// This start value matters only in the default case: ascending gives false and
				// returns false, descending gives true and returns !true, so an unknown column
				// imposes no order either way.
				bool less = presenter.sortAscending ^ ASCENDING;
				string cmp1;
				string cmp2;
				switch (this.presenter.parent.sortCol) {
				case 0:
					cmp1 = ((EntityLayer)first).getName().ToUpper();
					cmp2 = ((EntityLayer)second).getName().ToUpper();
					less = StringUtil.compare(cmp1, cmp2) < 0;
					break;
				case 3:
					cmp1 = ((EntityLayer)first).getILinePattern().getName().ToUpper();
					cmp2 = ((EntityLayer)second).getILinePattern().getName().ToUpper();
					less = StringUtil.compare(cmp1, cmp2) < 0;
					break;
				case 4:
					// For color, scale and weight, less is true when the first value is larger, so
					// with sortAscending true the larger values come first.
					less = ((EntityLayer) first).getColor() > ((EntityLayer) second).getColor();
					break;
				case 5:
					less = ((EntityLayer) first).getLineScale() > ((EntityLayer) second).getLineScale();
					break;
				case 6:
					less = ((EntityLayer) first).getWeight() > ((EntityLayer) second).getWeight();
					break;
				case 7:
					cmp1 = ((EntityLayer)first).getComment().ToUpper();
					cmp2 = ((EntityLayer)second).getComment().ToUpper();
					less = StringUtil.compare(cmp1, cmp2) < 0;
					break;
				case 2:
					// An unlocked layer counts as less than a locked one, so in ascending order
					// unlocked layers come first; visibility below works the same with hidden
					// layers first.
					less = !((EntityLayer) first).getIsLocked() && ((EntityLayer) second).getIsLocked();
					break;
				case 1:
					less = !((EntityLayer) first).getIsVisible() && ((EntityLayer) second).getIsVisible();
					break;
				default:
					break;
				}
				// Ascending returns less unchanged, since XOR with false keeps it; descending
				// returns its negation.
				return presenter.sortAscending ? less ^ !ASCENDING : less ^ ASCENDING;
			}
			public LayerComparator(SetEntityLayerPage.EntityLayerPresenter newPresenter) {
				this.presenter = newPresenter;
			}
		}
	}
}

}
