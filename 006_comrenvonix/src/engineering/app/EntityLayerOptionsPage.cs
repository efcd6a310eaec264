/*
 * Edits a list of entity layers in a grid: name, visibility, lock, line pattern, color, scale,
 * weight and comment, plus which layer is current and which is the current dimension layer. A
 * mediator holds the layer sequence and the change, commit and cancel state. A nested presenter
 * fills grid cells from that sequence, writes edits back into the layers and sorts the sequence in
 * place. Grid row 0 is the header, so data row r shows layer r - 1. The current layer's row is
 * tinted red and the dimension layer's row blue inside getCell, and the firstTime flags decide
 * when that tint is redrawn.
 */
using System;
using com.renvonix.utils;
using com.renvonix.ui;

using com.renvonix.ui.grid;
using com.renvonix.geometry;

using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;

using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;  

using com.renvonix.engineering.client;

using com.ms.wfc.ui;
using EventHandler = com.ms.wfc.core.EventHandler;
using AnchorStyles = com.ms.wfc.ui.ControlAnchor;


namespace com.renvonix.engineering.app
{
	public partial class EntityLayerOptionsPage : StandardPage
	{	
		private com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
		private Column colorColumn = new Column();
		private Column commentColumn = new Column();
		private Column isVisibleColumn = new Column();
		private Column isLockedColumn = new Column();
		private Column nameColumn = new Column();
		private Column patternColumn = new Column();
		private Column scaleColumn = new Column();
		private Column weightColumn = new Column();

		private FlatButton addButton = new FlatButton();
		private FlatButton deleteButton = new FlatButton();

		private FlatComboBox comboBoxLinePatterns = new FlatComboBox();
		private FlatGroupBox currentLayerSelectionGroup = new FlatGroupBox();
		private FlatLabel comboBoxCurrentLayerLabel = new FlatLabel();
		private FlatLabel comboBoxCurrentDimLayerLabel = new FlatLabel();
		private FlatComboBox comboBoxCurrentLayer = new FlatComboBox();
		private FlatComboBox comboBoxCurrentDimLayer = new FlatComboBox();

		private DoubleEdit scaleDoubleEdit = new DoubleEdit();
		private DoubleEdit weightDoubleEdit = new DoubleEdit();
		private FlatGrid entityLayerGrid = new FlatGrid();
		/// <summary>
		/// Column positions shared by the page and the presenter. They must match the order of the
		/// array passed to setColumns in initGrid.
		/// </summary>
		private const int NAME_COLUMN = 0, IS_VISIBLE_COLUMN = 1, IS_LOCKED_COLUMN = 2, PATTERN_COLUMN = 3, 
			COLOR_COLUMN = 4, SCALE_COLUMN = 5, WEIGHT_COLUMN = 6, COMMENT_COLUMN = 7;

		/// <summary>
		/// Column the layers are currently sorted by. The presenter's beforeSort and LayerComparer
		/// both read and write it.
		/// </summary>
		private int sortCol = 0;
		/// <summary>
		/// Grid rows (1-based, past the header) where getCell last found the current layer and the
		/// current dimension layer. They are needed so an old red or blue tint can be cleared.
		/// </summary>
		private int currentLayerRow = 0;
		private int currentDimLayerRow = 0;
		/// <summary>
		/// The firstTime flags make getCell redraw a tint once and then stop. internalChange stops
		/// the combo box handlers from writing back to the mediator while initCurrentLayerComboBox
		/// refills the lists.
		/// </summary>
		private bool firstTimeCurrentLayer = true, firstTimeCurrentDimLayer = true, internalChange = false;
		private Sequence linePatterns = new LineManager().getLinePatterns();
		private EntityLayerOptionsMediator mediator = null;
		/// <summary>
		/// The orange border and its thickness are drawn around the selected row by
		/// highlightSelectedRow.
		/// </summary>
		private static readonly com.ms.wfc.ui.Color 
			SELECTED_ROW_LINE_COLOR = new com.ms.wfc.ui.Color(255, 128, 0);
		private const int SELECTED_ROW_LINE_SIZE = 2;

		/// <summary>
		/// Scale and weight given to every layer created by addEntityLayer.
		/// </summary>
		private double DEFAULT_SCALE = 1.0;
		private double DEFAULT_WEIGHT = 0.1;
		
		private EntityLayerPresenter entityLayerPresenter;

		public EntityLayerOptionsPage(EntityLayerOptionsMediator mediator) : base()
		{
			setLocalizationMode(2);
			
            // Both editors share one copy of the distance format. The copy is changed here
            // (leading zero, two trailing digits, blank trailing zeros, no unit, factor 1.0), so
            // the mediator's own format is left as it was.
            scaleDoubleEdit.setContext(mediator.getEngineeringContext());
			MeasurementFormat format = mediator.getEngineeringContext().getUnitOptionsMediator().getDistanceFormat().copy();
			format.setShowLeadingZero(true);
			format.setTrailingZerosStatus(MeasurementFormat.BLANKED_TRAILING_ZEROS);
			format.setPrimaryUnitString(null);
			format.setTrailingPrecision(2);
			format.setLeadingPrecision(1);
			format.setConversionFactor(1.0);
			format.setDisplayUnitConversionFactor(1.0);
			scaleDoubleEdit.setFormat(format);

			weightDoubleEdit.setContext(mediator.getEngineeringContext());
			weightDoubleEdit.setFormat(format);
			
			// The order matters. initMediator stores the mediator field that initGridPresenter
			// reads. initGrid binds the presenter it creates. initCurrentLayerComboBox reads the
			// presenter's layer list.
			initForm();
			initMediator(mediator);
			initGridPresenter();
			initGrid();
			initLinePatternComboBox();
			initCurrentLayerComboBox();
           
            // Colors the name cell of whatever row currentLayerRow holds at this point.
            entityLayerGrid.getCell(currentLayerRow, NAME_COLUMN).setBackColor(com.ms.wfc.ui.Color.AQUA);
            setLayout(0);

		}

		/// <summary>
		/// Cancel, commit and the change test are passed straight to the mediator, which owns the
		/// edited state.
		/// </summary>
		public virtual void cancelChanges()
		{
			mediator.cancel();
		}
		
		public virtual void commitChanges()
		{
			mediator.commit();
		}
		
		public override void dispose ()
		{			
			// Detaches the hit-cell handler that initForm attached before the base and component
			// disposal run.
			entityLayerGrid.removeOnHitCell(new HitCellEventHandler(this, "onEntityLayerGridHitCell"));
			base.dispose();
			components.dispose();
		}
		
		public virtual bool hasChanged ()
		{
			return mediator.hasChanged();
		}

		/// <summary>
		/// Builds a new layer with the next unique id and a localized default name that includes
		/// that id. It uses the page's default scale and weight and the pattern whose id is
		/// CONTINUOUS. The layer is added through the mediator; the grid row count and both
		/// current-layer lists are then refreshed, and the page is marked changed.
		/// </summary>
		private void addEntityLayer(Object source, com.ms.wfc.core.Event 
			_event)
		{
			LineManager manager = new LineManager();
			LinePattern solid = manager.getPatternById("CONTINUOUS");
			int id = mediator.getUniqueEntityLayerID();
			String newEntityLayerName = LString.getLocalizedString("NEW_LINE_STYLE_0",
				java.lang.Integer.toString(id));
			EntityLayer newEntityLayer = new EntityLayer(id, -1, newEntityLayerName,
				DEFAULT_SCALE, newEntityLayerName, true, true, false,
				DEFAULT_WEIGHT, solid);
			mediator.addLayer(newEntityLayer);
			entityLayerPresenter.updateEntityLayers();
			initCurrentLayerComboBox();
			mediator.setEntityLayersChanged();
		}

		private void deleteEntityLayer(Object source, com.ms.wfc.core.Event 
			_event)
		{
			// The selected grid row maps to layer row - 1 because row 0 is the header.
			int row = entityLayerGrid.getSelRow();
			// True when the last data row is selected. After that row is removed, the selection
			// does not move through a normal enter-cell event, so the highlight has to be drawn by
			// hand further down.
			bool tempDeletedFlag = (row == entityLayerGrid.getRowCount() - 1); //Check if deleting the last entity layer
			Sequence entityLayers = mediator.getEntityLayers();
			EntityLayer el = (EntityLayer) entityLayers.at(row - 1);

			// Layers not marked deletable stay in the list, but the grid and combo boxes are still
			// refreshed.
			if (el.getIsDeletable())
			{
				mediator.deleteStyle(el.getId());
			}
			
			entityLayerPresenter.updateEntityLayers();
			initCurrentLayerComboBox();
			
			// Reads the selection and layer again after the list shrank, so the delete button
			// reflects the row that is now selected.
			row = entityLayerGrid.getSelRow();
			entityLayers = mediator.getEntityLayers();
			el = (EntityLayer) entityLayers.at(row - 1);

			if (tempDeletedFlag) //row # will stay constant due to the index lag, so we need to force refresh 
										//when the last item is deleted
			{
				// Passing -1 as the previous row draws the orange border on the new row without
				// clearing any other row.
				highlightSelectedRow(row, -1);
			}
			
			deleteButton.setEnabled(el.getIsDeletable() && !el.getIsLocked());

			// The list changed, so the next getCell pass must find and tint the current rows
			// again.
			firstTimeCurrentLayer = true;
			firstTimeCurrentDimLayer = true;
		}

		private void initForm()
		{
			this.setClientSize(new com.ms.wfc.ui.Point(584, 340));		
		    setText(LString.getLocalizedString("DLG_LAYERS"));
			addOnResize(new EventHandler(this, "onPageResize"));
			setHelpID("LAYERS");

			// 
			// entityLayerGrid
			// 

			entityLayerGrid.setControlID( "entityLayerGrid" );
			entityLayerGrid.setLocation(new com.ms.wfc.ui.Point(8, 8));
			entityLayerGrid.setTabIndex(0);
			entityLayerGrid.setTabStop(true);
			entityLayerGrid.setText("");
			entityLayerGrid.setRowCount(1);
			entityLayerGrid.setAllowColMoving(false);
			entityLayerGrid.setAllowColResizing(true);
			// Sets the starting column count; initGrid later replaces the columns with the
			// eight-column array.
			entityLayerGrid.setColCount(7);
			entityLayerGrid.setFixedCols(0);
			entityLayerGrid.setLostFocusStyle(com.renvonix.ui.grid.LostFocusStyle.SHOW_SELECTION);
			// Row height is 21 logical units scaled by the strip's vertical factor.
			entityLayerGrid.setRowSize((int)(21 * Strip.LOGICAL_SIZE_Y));
			entityLayerGrid.setHighlightStyle(com.renvonix.ui.grid.HighlightStyle.ROW_HIGHLIGHT);
			entityLayerGrid.setSize(new com.ms.wfc.ui.Point(570, 230));
			entityLayerGrid.setAnchor(AnchorStyles.TOP | AnchorStyles.BOTTOM | AnchorStyles.LEFT | AnchorStyles.RIGHT);
			// Two enter-cell handlers run on each cell change: one moves the selection border and
			// delete-button state, the other seeds the scale or weight editor.
			entityLayerGrid.addOnEnterCell(new EnterCellEventHandler(this, "onSelectionChanged"));
			entityLayerGrid.addOnEnterCell(new EnterCellEventHandler(this, "onCellSelectionChanged"));

			// Hitting a cell hooks its editor so that any typed change ends the edit at once (see
			// onEntityLayerGridHitCell).
			entityLayerGrid.addOnHitCell( new HitCellEventHandler ( this, "onEntityLayerGridHitCell" ) );

			// 
			// scaleDoubleEdit
			// 
			scaleDoubleEdit.setControlID( "scaleDoubleEdit" );
			scaleDoubleEdit.setSpinnerIncrement ( .1 );
			scaleDoubleEdit.setAcceptEquations ( false );
			scaleDoubleEdit.setAllowNegativeValues ( false );

			// 
			// weightDoubleEdit
			// 
			weightDoubleEdit.setControlID( "weightDoubleEdit" );
			weightDoubleEdit.setSpinnerIncrement ( .1 );
			weightDoubleEdit.setAcceptEquations ( false );
			weightDoubleEdit.setAllowNegativeValues ( false );

			// 
			// addButton
			// 
            addButton.setControlID( "addButton" );
			addButton.setLocation(new com.ms.wfc.ui.Point(8, 250));
			addButton.setSize(new com.ms.wfc.ui.Point(75, 23));
			addButton.setTabIndex(1);
			addButton.setText(LString.getLocalizedString("ADD"));
			addButton.setDialogResult(DialogResult.NONE);
			addButton.setEnabled(true);
			addButton.setAnchor(AnchorStyles.BOTTOM | AnchorStyles.LEFT);
			addButton.addOnClick(new EventHandler(this, "addEntityLayer"));
			
			// 
			// deleteButton
			// 
            deleteButton.setControlID( "deleteButton" );
			deleteButton.setLocation(new com.ms.wfc.ui.Point(91, 250));
			deleteButton.setSize(new com.ms.wfc.ui.Point(75, 23));
			deleteButton.setTabIndex(2);
			deleteButton.setText(LString.getLocalizedString("DLG_MailboxTreeView_34"));
			deleteButton.setDialogResult(DialogResult.NONE);
			// Starts disabled; onSelectionChanged enables it only for a layer that is deletable
			// and not locked.
			deleteButton.setEnabled(false);
			deleteButton.setAnchor(AnchorStyles.BOTTOM | AnchorStyles.LEFT);
			deleteButton.addOnClick(new EventHandler(this, "deleteEntityLayer"));

			// 
			// currentLayerSelectionGroup
			// 
			currentLayerSelectionGroup.setControlID( "currentLayerSelectionGroup" );
			currentLayerSelectionGroup.setLocation(new com.ms.wfc.ui.Point(8, 282));
			currentLayerSelectionGroup.setSize(new com.ms.wfc.ui.Point(476, 50));
			currentLayerSelectionGroup.setTabIndex(3);
			currentLayerSelectionGroup.setTabStop(false);
			currentLayerSelectionGroup.setAnchor(AnchorStyles.BOTTOM | AnchorStyles.LEFT);
			currentLayerSelectionGroup.setText(LString.getLocalizedString("DLG_SET_CURRENT_LAYER"));


			// 
			// comboBoxCurrentLayerLabel
			// 
			comboBoxCurrentLayerLabel.setControlID( "comboBoxCurrentLayerLabel" );
			comboBoxCurrentLayerLabel.setText(LString.getLocalizedString("DLG_CURRENT_LAYER"));
			comboBoxCurrentLayerLabel.setLocation(new com.ms.wfc.ui.Point(8, 23));
			comboBoxCurrentLayerLabel.setSize(70, 15);
			comboBoxCurrentLayerLabel.setTabStop(false);
			comboBoxCurrentLayerLabel.setAnchor ( AnchorStyles.BOTTOM | AnchorStyles.LEFT );


			// 
			// comboBoxCurrentLayer
			// 
			comboBoxCurrentLayer.setControlID( "comboBoxCurrentLayer" );
			comboBoxCurrentLayer.setLocation(new com.ms.wfc.ui.Point(82, 20));
			comboBoxCurrentLayer.setSize(new com.ms.wfc.ui.Point(120, 25));
			comboBoxCurrentLayer.setTabIndex(4);
			// Red and blue here match the text colors used for the current layer's and the
			// dimension layer's rows in the grid.
			comboBoxCurrentLayer.setForeColor(com.ms.wfc.ui.Color.RED);
			comboBoxCurrentLayer.setAnchor(AnchorStyles.BOTTOM | AnchorStyles.LEFT);
			comboBoxCurrentLayer.addOnSelectedIndexChanged(new EventHandler(this, "onCurrentLayerChanged"));

			// 
			// comboBoxCurrentDimLayerLabel
			// 
			comboBoxCurrentDimLayerLabel.setControlID( "comboBoxCurrentDimLayerLabel" );
			comboBoxCurrentDimLayerLabel.setText(LString.getLocalizedString("DLG_CURRENT_DIMENSION_LAYER"));
			comboBoxCurrentDimLayerLabel.setLocation(new com.ms.wfc.ui.Point(222, 23));
			comboBoxCurrentDimLayerLabel.setSize(122, 15);
			comboBoxCurrentDimLayerLabel.setTabStop(false);
			comboBoxCurrentDimLayerLabel.setAnchor ( AnchorStyles.BOTTOM | AnchorStyles.LEFT );


			// 
			// comboBoxCurrentDimLayer
			// 
			comboBoxCurrentDimLayer.setControlID( "comboBoxCurrentDimLayer" );
			comboBoxCurrentDimLayer.setLocation(new com.ms.wfc.ui.Point(348, 20));
			comboBoxCurrentDimLayer.setSize(new com.ms.wfc.ui.Point(120, 25));
			comboBoxCurrentDimLayer.setTabIndex(5);
			comboBoxCurrentDimLayer.setForeColor(com.ms.wfc.ui.Color.BLUE);
			comboBoxCurrentDimLayer.setAnchor(AnchorStyles.BOTTOM | AnchorStyles.LEFT);
			comboBoxCurrentDimLayer.addOnSelectedIndexChanged(new EventHandler(this, "onCurrentDimLayerChanged"));

		    setNewControls(new Control[] {
                                             addButton,
                                             deleteButton,
                                             currentLayerSelectionGroup,
                                             entityLayerGrid
                                             } );
			currentLayerSelectionGroup.setNewControls(new Control[] {
				comboBoxCurrentLayerLabel,
				comboBoxCurrentLayer,
				comboBoxCurrentDimLayerLabel,
				comboBoxCurrentDimLayer});
			
			// This combo box is not placed on the page; initGrid installs it as the editor of the
			// pattern column.
			comboBoxLinePatterns.setControlID( "comboBoxLinePatterns" );
			comboBoxLinePatterns.setMaxDropDownItems(8);
			comboBoxLinePatterns.addOnSelectedIndexChanged(new EventHandler(this, "onLinePatternIndexChanged"));
		}

		private void initGrid()
		{
			// Widths are split in 56ths: 10+5+5+11+5+5+5+10 = 56. For example, a scaled width of
			// 560 gives name 100, pattern 110 and each narrow column 50. onPageResize repeats this
			// split.
			int width = (int) ( Strip.LOGICAL_SIZE_X * entityLayerGrid.getWidth() );
			
			entityLayerGrid.setColumns(new Column[] {nameColumn, 
														isVisibleColumn, 
														isLockedColumn, 
														patternColumn, 
														colorColumn,
														scaleColumn, 
														weightColumn, 
														commentColumn});
			// The presenter must be set and bound before rows are drawn. bind sets the row count
			// to the layer count plus one for the header.
			entityLayerGrid.setPresenter(entityLayerPresenter);
			entityLayerPresenter.bind(entityLayerGrid);
			entityLayerPresenter.setupHandlers();
			nameColumn.setCanEdit(true);
			nameColumn.setName_text((LString.getLocalizedString("POLICY_NAME")));
			nameColumn.setSize((10 * width / 56));
			isVisibleColumn.setCanEdit(true);
			isVisibleColumn.setEditorToBooleanEditor();
			// The visible column keeps a boolean editor, but the editor is disabled.
			isVisibleColumn.getEditor().setEnabled(false);
			isVisibleColumn.setName_text((LString.getLocalizedString("DLG_AddLayerPage_861")));
			isVisibleColumn.setSize((5 * width / 56));
			isLockedColumn.setCanEdit(true);
			isLockedColumn.setEditorToBooleanEditor();
			isLockedColumn.setName_text((LString.getLocalizedString("DLG_AddLayerPage_862")));
			isLockedColumn.setSize((5 * width / 56));
			patternColumn.setCanEdit(true);
			// Pattern edits go through the shared line-pattern combo box; afterEdit reads its
			// selected item, not the edit text.
			patternColumn.setEditor(comboBoxLinePatterns);
			patternColumn.setName_text((LString.getLocalizedString("DLG_AnnotationGDTPage_Pattern")));
			patternColumn.setSize((11 * width / 56));
			// Color is not edited in place; the presenter's onHitCell opens a color dialog for
			// this column instead.
			colorColumn.setCanEdit(false);
			colorColumn.setName_text((LString.getLocalizedString("DLG_ColorSchemePage_1454")));
			colorColumn.setSize((5 * width / 56));
			scaleColumn.setCanEdit(true);
			scaleColumn.setName_text((LString.getLocalizedString("DLG_SCALE")));
			scaleColumn.setEditor(scaleDoubleEdit);
			scaleColumn.setSize((5 * width / 56));
			weightColumn.setCanEdit(true);
			weightColumn.setName_text((LString.getLocalizedString("LINE_WEIGHT")));
			weightColumn.setEditor(weightDoubleEdit);
			weightColumn.setSize((5 * width / 56));
			commentColumn.setCanEdit(true);
			commentColumn.setName_text((LString.getLocalizedString("DLG_VersionHistoryPage_1341")));
			commentColumn.setSize((10 * width / 56));
		}

		private void initGridPresenter()
		{
			entityLayerPresenter = new EntityLayerPresenter(this);
			entityLayerPresenter.setEntityLayers(mediator.getEntityLayers());
			return;
		}

		private void initLinePatternComboBox()
		{
			// Rebuilds the pattern list from the patterns read at construction. Each item wraps a
			// LinePattern so its selection can be mapped back to a pattern, and the first pattern
			// starts selected.
			comboBoxLinePatterns.removeAll();
			comboBoxLinePatterns.setStyle(com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST);

			java.util.Enumeration linesEnum = linePatterns.elements();
			while(linesEnum.hasMoreElements()) {
				LinePattern pattern = (LinePattern) linesEnum.nextElement();
				comboBoxLinePatterns.addItem(new ComboBoxHelper(pattern.getName(), pattern));
			}

			comboBoxLinePatterns.setSelectedIndex(0);
			return;
		}
		
		private void initCurrentLayerComboBox()
		{
			// Raising internalChange first keeps removeAll and setSelectedItem from firing the
			// change handlers and writing ids back to the mediator.
			internalChange = true;
			comboBoxCurrentLayer.removeAll();
			comboBoxCurrentLayer.setStyle(com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST);
			comboBoxCurrentDimLayer.removeAll(); 
			comboBoxCurrentDimLayer.setStyle(com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST);
			
			java.util.Enumeration entityLayersEnum = entityLayerPresenter.getEntityLayers().elements();
			while(entityLayersEnum.hasMoreElements()) {
				EntityLayer entityLayer = (EntityLayer)entityLayersEnum.nextElement();
				// One helper object is added to both lists. Each list selects the layer whose id
				// matches the mediator's current id or current dimension id. If no layer matches,
				// that list is left with no selection.
				ComboBoxHelper helper = new ComboBoxHelper(entityLayer.getName(), entityLayer);
				comboBoxCurrentLayer.addItem(helper);
				comboBoxCurrentDimLayer.addItem(helper);
					
				if (entityLayer.getId() == mediator.getCurrentId())
				{
					comboBoxCurrentLayer.setSelectedItem(helper);
				}
					
				if (entityLayer.getId() == mediator.getCurrentDimensionId())
				{
					comboBoxCurrentDimLayer.setSelectedItem(helper);
				}
			}
			internalChange = false;
			return;
		}
		
		private void initMediator(EntityLayerOptionsMediator mediator)
		{
			this.mediator = mediator;
			// Has the mediator refresh its properties before the presenter reads the layer list
			// from it.
			mediator.updateProperties();
		}
		
		private void highlightCurrentLayer(int currentRow, int previousRow, com.ms.wfc.ui.Color highlightColor)
		{
			// A row of 0 or less means no row to tint, which is how callers clear a tint only. The
			// previous row loses its color only if it differs, is past the header, and is still
			// inside the grid.
			if(currentRow > 0)
				entityLayerGrid.getRow(currentRow).setForeColor(highlightColor);
			if(previousRow != currentRow && previousRow > 0 && previousRow <= entityLayerGrid.getRowCount() - 1)
				entityLayerGrid.getRow(previousRow).setForeColor(null);
			return;
		}
		private void highlightSelectedRow(int selectedRow, int previousRow)
		{
			// The selected row's border is drawn on the row and on the row above it, so both must
			// be reset for the old row. A line size of -1 with a null color resets them.
			if(previousRow > 0)
			{
				Row row = entityLayerGrid.getRow(previousRow);
				row.setLineSize(-1);
				row.setLineColor(null);
				Row previousRowAbove = entityLayerGrid.getRow(previousRow - 1);
				previousRowAbove.setLineSize(-1);
				previousRowAbove.setLineColor(null);
			}
			
			if(selectedRow > 0)
			{
				Row row = entityLayerGrid.getRow(selectedRow);
				row.setLineSize(SELECTED_ROW_LINE_SIZE);
				row.setLineColor(SELECTED_ROW_LINE_COLOR);
				Row selectedRowAbove = entityLayerGrid.getRow(selectedRow - 1);
				selectedRowAbove.setLineSize(SELECTED_ROW_LINE_SIZE);
				selectedRowAbove.setLineColor(SELECTED_ROW_LINE_COLOR);
			}
			return;
		}

		private void onCellTextChanged(Object source, com.ms.wfc.core.Event _event)
		{
     		// Ends the edit as soon as the editor's text or value changes, so afterEdit writes the
     		// value into the layer straight away.
     		entityLayerGrid.stopEdit(true);
		}

		/// <summary>
		/// Seeds the scale or weight editor with the value of the entered row's layer.
		/// </summary>
		private void onCellSelectionChanged(Object sender, EnterCellEvent _event)
		{
			// Column checks must come with row > 0, since the header row has no layer.
			if(_event.row > 0 && _event.col == SCALE_COLUMN)
			{
				java.lang.Double value = new java.lang.Double(((EntityLayer) mediator.getEntityLayers().at(_event.row - 1)).getLineScale());
				scaleDoubleEdit.setValue(value);
			}
			else if(_event.row > 0 && _event.col == WEIGHT_COLUMN)
			{
				java.lang.Double value = new java.lang.Double(((EntityLayer) mediator.getEntityLayers().at(_event.row - 1)).getWeight());
				weightDoubleEdit.setValue(value); 
			}
		}

		private void onCurrentLayerChanged(Object source, com.ms.wfc.core.Event _event)
		{
			// Ignores the selection changes caused by initCurrentLayerComboBox refilling the list.
			if (internalChange) return;
			internalChange = true;
			
			ComboBoxHelper comboBoxHelper = (ComboBoxHelper) comboBoxCurrentLayer.getSelectedItem(); 
			// Stores the chosen layer's id as current. Both tints are then cleared and the
			// firstTime flags set, so the next getCell pass tints the new rows.
			mediator.setCurrentId(((EntityLayer) comboBoxHelper.getValue()).getId());
			
			highlightCurrentLayer(-1, currentLayerRow, com.ms.wfc.ui.Color.RED);
			highlightCurrentLayer(-1, currentDimLayerRow, com.ms.wfc.ui.Color.BLUE);

			firstTimeCurrentLayer = true;
			firstTimeCurrentDimLayer = true;
			internalChange = false;
		}
		
		private void onCurrentDimLayerChanged(Object source, com.ms.wfc.core.Event _event)
		{
			if (internalChange) return;
			internalChange = true;

			ComboBoxHelper comboBoxHelper = (ComboBoxHelper) comboBoxCurrentDimLayer.getSelectedItem();
			// Stores the chosen layer's id as the current dimension layer, then clears tints and
			// resets flags just as onCurrentLayerChanged does.
			mediator.setCurrentDimensionId(((EntityLayer) comboBoxHelper.getValue()).getId());
			
			highlightCurrentLayer(-1, currentLayerRow, com.ms.wfc.ui.Color.RED);
			highlightCurrentLayer(-1, currentDimLayerRow, com.ms.wfc.ui.Color.BLUE);

			firstTimeCurrentLayer = true;
			firstTimeCurrentDimLayer = true;
			internalChange = false;
		}	
			
		private void onEntityLayerGridHitCell(Object source, HitCellEvent _event)
		{
			// Subscribes the hit cell's editor so each value or text change stops the edit. A
			// DoubleEdit is tested first, since it reports a value change rather than a text
			// change.
			Control control = entityLayerGrid.getCell(_event.row, _event.col).getEditor();
			if(control is DoubleEdit)
			{
				((DoubleEdit)control).addOnValueChanged(new EventHandler(this, "onCellTextChanged"));
			}
			else if(control is Edit)
			{
				((Edit)control).addOnTextChanged(new EventHandler(this, "onCellTextChanged"));
			}
		}

		private void onLinePatternIndexChanged(Object source, com.ms.wfc.core.Event _event)
		{
			// Picking a pattern from the drop-down ends the edit, so afterEdit applies the pattern
			// right away.
			entityLayerGrid.stopEdit(true);
		}

		private void onPageResize(Object source, com.ms.wfc.core.Event _event)
		{
			// Applies the same 56ths split as initGrid to the new scaled grid width.
			int width = (int) ( Strip.LOGICAL_SIZE_X * entityLayerGrid.getWidth() );
			nameColumn.setSize((10 * width / 56));
			isVisibleColumn.setSize((5 * width / 56));
			isLockedColumn.setSize((5 * width / 56));
			patternColumn.setSize((11 * width / 56));
			colorColumn.setSize((5 * width / 56));
			scaleColumn.setSize((5 * width / 56));
			weightColumn.setSize((5 * width / 56));
			commentColumn.setSize((10 * width / 56));
			return;
		}

		private void onSelectionChanged(Object source, EnterCellEvent _event)
		{
			
			int row = _event.row;
			int previousRow = _event.prevRow;
			
			// On the header row nothing can be deleted. On a data row, the border moves from the
			// previous row, the pattern list shows the layer's pattern and delete follows the
			// deletable and locked flags.
			if (row != 0)
			{
				EntityLayer tempLayer = (EntityLayer) mediator.getEntityLayers().at(row - 1);
				highlightSelectedRow(row, previousRow);
				comboBoxLinePatterns.setSelectedHelper(tempLayer.getLinePattern());
				deleteButton.setEnabled(tempLayer.getIsDeletable() && !tempLayer.getIsLocked());
			}
			else 
				deleteButton.setEnabled(false);
		}
		

		/// <summary>
		/// Connects the grid to the mediator's layer sequence. It supplies cell text, colors and
		/// booleans, writes finished edits back into the layers, opens the color dialog and sorts
		/// the sequence in place when a header is clicked.
		/// </summary>
		private class EntityLayerPresenter : IGridPresenter
		{	
			bool sortAscending = true;
			Grid grid;
			Sequence entityLayers;
			ColorDialog colorDialog;
		    private EntityLayerOptionsPage page;
		    
			public EntityLayerPresenter(EntityLayerOptionsPage page)
			{
				this.page = page;
			}
			
			public virtual void onHitCell(Object source, HitCellEvent _event)
			{
				int row = _event.row;
				int col = _event.col;
				if(row > 0)
				{
					// Only the color column reacts to a hit. It moves the grid cursor to that cell
					// and opens the color dialog for that row's layer.
					if(col == COLOR_COLUMN)
					{
						grid.setCell(row, col);
						editEntityLayerColor(row);
					}
				}
			}


			public virtual void setupHandlers()
			{
			    page.entityLayerGrid.addOnHitCell(new HitCellEventHandler(this, "onHitCell"));
			}
			
			public virtual void afterEdit(AfterEditEvent e)
			{
				// Uses the grid's selected cell, not the event's position, to find which layer and
				// field were edited.
				int col = grid.getSelCol();
				int selRow = grid.getSelRow();
				if(selRow != 0)
				{
					EntityLayer entityLayer = (EntityLayer) entityLayers.at(selRow - 1);
					switch(col)
					{
						// A rename refills both current-layer lists so they show the new name.
						case NAME_COLUMN:	entityLayer.setName(e.text);
											page.initCurrentLayerComboBox();
											break;
						case COMMENT_COLUMN:	entityLayer.setComment(e.text);
											break;
						case PATTERN_COLUMN:
							ComboBoxHelper comboBoxHelper = (ComboBoxHelper) page.comboBoxLinePatterns.getSelectedItem();
							entityLayer.setLinePattern((LinePattern)comboBoxHelper.getValue());
							break;
						// Scale and weight come from the numeric editors' double values instead of
						// the edit text.
						case SCALE_COLUMN:	entityLayer.setLineScale(page.scaleDoubleEdit.getDoubleValue());
							break;
						case WEIGHT_COLUMN:	entityLayer.setWeight(page.weightDoubleEdit.getDoubleValue());
							break;
						case IS_VISIBLE_COLUMN:	entityLayer.setIsVisible(e.getBoolean());
												break;	
						case IS_LOCKED_COLUMN:	entityLayer.setIsLocked(e.getBoolean());
							// A lock change updates the delete button, since locked layers cannot
							// be deleted.
							page.deleteButton.setEnabled(entityLayer.getIsDeletable() && !entityLayer.getIsLocked());
												break;
					}
					// Any edit on a data row repaints the grid and marks the layers changed, even
					// if the column matched no case.
					page.entityLayerGrid.invalidate();
					page.mediator.setEntityLayersChanged();
				}
			}

			public virtual void beforeSort(BeforeSortEvent _event)
			{
				// A second click on the same column flips the direction (x ^ true is !x). A new
				// column starts ascending and becomes the sort column.
				if(page.sortCol == _event.colPos)
					sortAscending = sortAscending ^ (true);
				else
				{
					sortAscending = true;
					page.sortCol = _event.colPos;
				}
				sort();
			}

			private void sort()
			{
				// The mediator's sequence itself is reordered. After this, row r shows a different
				// layer, so the stored current rows are stale: both tints are cleared and the
				// flags reset so getCell finds the rows again.
				Sorting.sort(entityLayers,
					new LayerComparer(this));
				
				page.highlightCurrentLayer(-1, page.currentLayerRow, com.ms.wfc.ui.Color.RED);
				page.highlightCurrentLayer(-1, page.currentDimLayerRow, com.ms.wfc.ui.Color.BLUE);
				page.firstTimeCurrentLayer = true;
				page.firstTimeCurrentDimLayer = true;
			}

			public class LayerComparer : BinaryPredicate
			{
				private EntityLayerOptionsPage.EntityLayerPresenter presenter;
									
				/// <summary>
				/// isBefore is set by the column case. Descending swaps the two layers first, so
				/// it stays a strict order. Text columns compare
				/// upper-cased text. Color, scale and weight use &gt;, so with ascending true 2.0
				/// is placed before 1.0. Visible and locked put true before false.
				/// </summary>
				public virtual bool execute(Object first, Object second)
				{
					bool invert = true;
					// This start value, !sortAscending, is returned only when the sort column
					// matches none of the cases.
					bool isBefore = presenter.sortAscending ^ invert;
					// Example: descending by name with first "b" and second "a". After the swap,
					// "A" < "B" is true, so "b" sorts before "a".
					if(!presenter.sortAscending)
					{
						Object temp = first;
						first = second;
						second = temp;
					}
					switch(presenter.page.sortCol)
					{
						// Names, comments and pattern names are compared upper-cased, so case does
						// not affect their order.
						case NAME_COLUMN:	String first2 =  ((EntityLayer)first).getName().ToUpper();
											String second2 = ((EntityLayer)second).getName().ToUpper();
											
											isBefore = StringUtil.compare(first2, second2) < 0 ? true : false;
											break;
						case COMMENT_COLUMN:	String first3 = ((EntityLayer)first).getComment().ToUpper();
											String second3 = ((EntityLayer)second).getComment().ToUpper();
											isBefore = StringUtil.compare(first3, second3) < 0 ? true : false;
											break;
						case PATTERN_COLUMN:	String first4 =  ((EntityLayer)first).getILinePattern().getName().ToUpper();
											String second4 = ((EntityLayer)second).getILinePattern().getName().ToUpper();
											isBefore = StringUtil.compare(first4, second4) < 0 ? true : false;
											break;
						case COLOR_COLUMN:	isBefore = (((EntityLayer)first).getColor() > ((EntityLayer)second).getColor() ? true : false);
											break;
						case SCALE_COLUMN:	isBefore = (((EntityLayer)first).getLineScale() > ((EntityLayer)second).getLineScale() ? true : false);
											break;
						case WEIGHT_COLUMN:	isBefore = (((EntityLayer)first).getWeight() > ((EntityLayer)second).getWeight() ? true : false);
											break;
						// Only a true/false pair counts as before. Two equal flags give false both
						// ways, so they count as equal.
						case IS_VISIBLE_COLUMN:	if(((EntityLayer)first).getIsVisible() && !((EntityLayer)second).getIsVisible())
													isBefore = true;
												else
													isBefore = false;
												break;
						case IS_LOCKED_COLUMN:	if(((EntityLayer)first).getIsLocked() &&!((EntityLayer)second).getIsLocked())
													isBefore = true;
												else
													isBefore = false;
												break;
					}
					return isBefore;
				}

				public LayerComparer(EntityLayerOptionsPage.EntityLayerPresenter owner)
				{
					presenter = owner;
				}
			}
			

			public virtual void bind(Grid grid)
			{
				this.grid = grid;
				// One extra row for the header, so data row r maps to layers.at(r - 1).
				grid.setRowCount(entityLayers.size() + 1);
				
			}

			public virtual void getCell(GetCellEvent e)
			{				
				if(e.cell.rowPos != 0)
				{
					// Resets the row count to match the sequence on every data-cell request, so
					// added or deleted layers show up.
					updateEntityLayers();
					if (entityLayers.size() > 0)
					{
						EntityLayer layerToReturn = (EntityLayer) entityLayers.at(e.cell.rowPos - 1);
						// Builds the same format the constructor gives the scale and weight
						// editors, so shown and edited values look the same.
						MeasurementFormat format = page.mediator.getEngineeringContext().getUnitOptionsMediator().getDistanceFormat().copy();
						format.setShowLeadingZero(true);
						format.setTrailingZerosStatus(MeasurementFormat.BLANKED_TRAILING_ZEROS);
						format.setPrimaryUnitString(null);
						format.setTrailingPrecision(2);
						format.setLeadingPrecision(1);
						format.setConversionFactor(1.0);
						format.setDisplayUnitConversionFactor(1.0);
						
						switch(e.cell.colPos)
						{
							case NAME_COLUMN:	e.cell.setText(layerToReturn.getName());
												// When the layer in this row is the current layer,
												// its row is recorded. If the firstTime flag is set,
												// the new row is tinted red, the old tint is
												// cleared, the flag is dropped and the grid is
												// repainted, which ends the redraw until something
												// resets the flag.
												bool currentLayerChange = (layerToReturn.getId() == page.mediator.getCurrentId());
												int oldRow;
												if (currentLayerChange)
												{
													oldRow = page.currentLayerRow;
													page.currentLayerRow = e.cell.rowPos;
													if (page.firstTimeCurrentLayer == true)
													{
														page.highlightCurrentLayer(page.currentLayerRow, oldRow, com.ms.wfc.ui.Color.RED);
														page.firstTimeCurrentLayer = false;
														page.entityLayerGrid.invalidate();
													}
												}
												// The same row tracking and one-time tint, in blue,
												// for the current dimension layer.
												bool currDimChange = (layerToReturn.getId() == page.mediator.getCurrentDimensionId());
												if (currDimChange)
												{
													oldRow = page.currentDimLayerRow;
													page.currentDimLayerRow = e.cell.rowPos;
													if (page.firstTimeCurrentDimLayer == true)
													{
														page.highlightCurrentLayer(page.currentDimLayerRow, oldRow, com.ms.wfc.ui.Color.BLUE);
														page.firstTimeCurrentDimLayer = false;
														page.entityLayerGrid.invalidate();
													}
												}	
												break;
							case COMMENT_COLUMN:	e.cell.setText(layerToReturn.getComment());
												break;
							case PATTERN_COLUMN:	e.cell.setText(layerToReturn.getILinePattern().getName());
												break;
							// The color cell shows the layer's color as its background and has no
							// text.
							case COLOR_COLUMN:	e.cell.setBackColor(com.renvonix.utils.ColorScheme.convertColorIntToWFCColor(layerToReturn.getColor()));
												break;
							case SCALE_COLUMN:    
								// Formatting is done with the flag value 202 and the format built
								// above.
								int flags = 202;
								String scaleString = FormattedStringBuilder.getFormattedString(format, flags, true, true, layerToReturn.getLineScale());
								// The formatted number is passed through the mediator's
								// localization before it is shown.
								e.cell.setText(page.mediator.getlocalizedString(scaleString));
								break;
							case WEIGHT_COLUMN:	
								int flags2 = 202;
								String weightString = FormattedStringBuilder.getFormattedString(format, flags2, true, true, layerToReturn.getWeight());
								e.cell.setText(page.mediator.getlocalizedString(weightString));
								break;
							case IS_VISIBLE_COLUMN:	e.cell.setBoolean(layerToReturn.getIsVisible());
												break;
							case IS_LOCKED_COLUMN:	e.cell.setBoolean(layerToReturn.getIsLocked());
												break;
						}
					}
				}
			}
			
			public virtual Sequence getEntityLayers()
			{
				return entityLayers;
			}

			public virtual void  setEntityLayers(Sequence entityLayers)
			{
				this.entityLayers = entityLayers;
			}
			
			/// <summary>
			/// Rows are never inserted one by one; the grid is resized to the sequence length plus
			/// the header.
			/// </summary>
			public virtual void updateEntityLayers()
			{
				grid.setRowCount(entityLayers.size() + 1);
				return;
			}

			/// <summary>
			/// No-op: adding and deleting go through the page's button handlers and the mediator,
			/// and updateEntityLayers then resizes the grid.
			/// </summary>
			public virtual void insertRow(InsertStripEvent e)
			{
			}

			public virtual void removeRow(RemoveStripEvent e)
			{
			}

			public virtual void  setField(System.String fieldName, Column col, int colPos)
			{
			}

			public virtual void unbind(Grid grid)
			{
			}
			
			private void editEntityLayerColor(int row)
			{
				EntityLayer entityLayer = (EntityLayer)
					entityLayers.at(row-1);
				// The dialog is created on first use and reused after that. Each time it is opened
				// with the layer's current color and the shared custom colors.
				if (colorDialog == null)
				{
					colorDialog = new com.ms.wfc.ui.ColorDialog();			
				}
				colorDialog.setAllowFullOpen(true);
				colorDialog.setColor(com.renvonix.utils.ColorScheme.convertColorIntToWFCColor(entityLayer.getColor()));
				ColorDialogHelper.setCustomColors(colorDialog);
				int result = colorDialog.showDialog();
				// Only OK stores the new color, saves the custom colors and marks the layers
				// changed; any other result leaves the layer as it was.
				if (result == DialogResult.OK)
				{
					entityLayer.setColor(com.renvonix.utils.ColorScheme.convertWFCColorToColorInt(colorDialog.getColor()));
					ColorDialogHelper.saveCustomColors(colorDialog);
					page.mediator.setEntityLayersChanged();
				}
			}
			
		}
}
}
