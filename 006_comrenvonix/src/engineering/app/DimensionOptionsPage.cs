/*
 * Shows and edits the dimension styling options held by a DimensionOptionsMediator: arrow heads,
 * text placement and font, spacing distances and diametric style. Control change events flow
 * through the on... handlers into mediator setters, while PageHelper.updatePageHelper pulls every
 * mediator value back into the controls through the private set... methods. The shared
 * insideChange flag keeps those two directions from feeding each other. A second mediator,
 * UnitOptionsMediator, supplies unit parsing and spinner steps for the distance edits and owns the
 * show-equations flag. An observer on it reformats the edits when units change. Commit or cancel
 * is decided by canUpdateProperties.
 */
using System;

using com.renvonix.utils;
using com.renvonix.ui;
using com.renvonix.executive.locale;
using com.renvonix.engineering.ui;
using com.renvonix.engineering.client;

namespace com.renvonix.engineering.app
{
	public class DimensionOptionsPage : com.renvonix.ui.StandardPage, com.renvonix.ui.IOptionsPage
	{
		/// <summary>
		/// Re-entrancy guard. The set... methods raise it while pushing a mediator value into a
		/// control, so the control's change event reaches its on... handler, sees the flag and
		/// returns instead of writing the same value back to the mediator.
		/// </summary>
		private bool insideChange;
		
		private com.renvonix.engineering.client.DimensionOptionsMediator mediator;
		/// <summary>
		/// Created in initMediator; both the constructor and onCreateControl call its
		/// updatePageHelper to fill the controls from the mediator.
		/// </summary>
		private com.renvonix.ui.PageHelper helper;
		private com.renvonix.engineering.client.UnitOptionsMediator unitOptionsMediator;
		/// <summary>
		/// Kept so dispose can remove exactly the observer that initMediator registered.
		/// </summary>
		private java.util.Observer unitOptionsMediatorObserver;

		/// <summary>
		/// When false, the page's groups are disabled, the greyed spacing picture is shown, and
		/// commitChanges cancels instead of committing.
		/// </summary>
		public bool canUpdateProperties = false;

		/// <summary>
		/// Source strip holding both spacing pictures stacked vertically; initResources copies each
		/// 186x162 half into the two bitmaps below.
		/// </summary>
		private com.ms.wfc.ui.Bitmap SPACING_CONTROL_LARGE_IMAGE;
		private com.ms.wfc.ui.Bitmap SPACING_CONTROL_ENABLE;
		private com.ms.wfc.ui.Bitmap SPACING_CONTROL_DISABLE;

		private com.ms.wfc.core.Container components;
		private com.renvonix.engineering.ui.ArrowComboBox firstArrowTypeFigureComboBox;
		private com.renvonix.engineering.ui.DistanceEdit arrowLengthEdit;
		private com.renvonix.engineering.ui.DistanceEdit arrowWidthEdit;
		private com.renvonix.engineering.ui.DistanceEdit dimLineOvershootEdit;
		private com.renvonix.engineering.ui.DistanceEdit textGapEdit;
		private com.renvonix.engineering.ui.DistanceEdit shoulderLengthEdit;
		private com.renvonix.engineering.ui.DistanceEdit extensionGapEdit;
		private com.renvonix.engineering.ui.DistanceEdit extensionOvershootEdit;
		private com.renvonix.ui.FlatLabel arrowLengthLabel;
		private com.renvonix.ui.FlatLabel arrowWidthLabel;
		private com.renvonix.ui.FlatGroupBox dimArrowHeadGroupBox;
		private com.renvonix.ui.FlatLabel dimArrowTypeLabel;
		private com.renvonix.ui.FlatCheckBox showEquationsCheck;
		private com.renvonix.ui.FlatLabel dimTextAlignmentLabel;
		private com.renvonix.ui.FlatComboBox dimTextAlignmentComboBox;
		private com.renvonix.ui.FontDisplayButton dimTextFontButton;
		private com.renvonix.ui.FlatComboBox diametricDimensionOptionsComboBox;
		private com.renvonix.ui.FlatLabel diametricDimesionOptionsLabel;
		private com.renvonix.ui.FlatGroupBox spacingControlGroupBox;
		private com.renvonix.ui.FlatPictureBox spacingControlPictureBox;
		private com.renvonix.ui.FlatGroupBox textGroupBox;

		/// <summary>
		/// Shows the text placement controls by default.
		/// </summary>
		public DimensionOptionsPage( DimensionOptionsMediator mediator, UnitOptionsMediator unitOptionsMediator, bool canUpdateProperties )
			: this( mediator, unitOptionsMediator, true, canUpdateProperties )
		{
		}

		/// <summary>
		/// Steps run in a required order: unitOptionsMediator is stored before
		/// resetMeasurementEdits, which hands it to the edits; the bitmaps exist before
		/// initResources draws into them; initMediator creates the helper before it is used.
		/// </summary>
		public DimensionOptionsPage( DimensionOptionsMediator mediator, UnitOptionsMediator unitOptionsMediator,
			bool showTextAlignmentOptions, bool canUpdateProperties )
		{
			this.SPACING_CONTROL_LARGE_IMAGE = getTransparentBitmap("DIM_SPACING_CONTROL");
			this.SPACING_CONTROL_ENABLE  = new com.ms.wfc.ui.Bitmap(186, 162);
			this.SPACING_CONTROL_DISABLE = new com.ms.wfc.ui.Bitmap(186, 162);
			this.components = new com.ms.wfc.core.Container();
			this.arrowLengthEdit = new com.renvonix.engineering.ui.DistanceEdit();
			this.arrowWidthEdit = new com.renvonix.engineering.ui.DistanceEdit();
			this.arrowLengthLabel = new com.renvonix.ui.FlatLabel();
			this.arrowWidthLabel = new com.renvonix.ui.FlatLabel();
			this.dimArrowHeadGroupBox = new com.renvonix.ui.FlatGroupBox();
			this.dimArrowTypeLabel = new com.renvonix.ui.FlatLabel();
			this.firstArrowTypeFigureComboBox = new com.renvonix.engineering.ui.ArrowComboBox();
			this.textGroupBox = new com.renvonix.ui.FlatGroupBox();
			this.diametricDimensionOptionsComboBox = new com.renvonix.ui.FlatComboBox();
			this.diametricDimesionOptionsLabel = new com.renvonix.ui.FlatLabel();
			this.spacingControlGroupBox = new com.renvonix.ui.FlatGroupBox();
			this.textGapEdit = new com.renvonix.engineering.ui.DistanceEdit();
			this.shoulderLengthEdit = new com.renvonix.engineering.ui.DistanceEdit();
			this.dimLineOvershootEdit = new com.renvonix.engineering.ui.DistanceEdit();
			this.extensionGapEdit = new com.renvonix.engineering.ui.DistanceEdit();
			this.extensionOvershootEdit = new com.renvonix.engineering.ui.DistanceEdit();
			this.spacingControlPictureBox = new com.renvonix.ui.FlatPictureBox();
			this.showEquationsCheck = new com.renvonix.ui.FlatCheckBox();
			this.dimTextAlignmentLabel = new com.renvonix.ui.FlatLabel();
			this.dimTextAlignmentComboBox = new com.renvonix.ui.FlatComboBox();
			this.dimTextFontButton = new com.renvonix.ui.FontDisplayButton();

			this.unitOptionsMediator = unitOptionsMediator;
			this.canUpdateProperties = canUpdateProperties;

			// Set before any control text is assigned.
			setLocalizationMode( 2 );

			// Runs before InitializeComponent, so the parser and format are in place before the
			// edits get their initial text.
			resetMeasurementEdits();
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			setLayout( 0 );

			initUIScheme();
			// Runs after InitializeComponent, so its captions and combo item lists replace the
			// ones set there.
			initResources();

			setHelpID( "Dimension" );

			dimTextAlignmentLabel.setVisible( showTextAlignmentOptions );
			dimTextAlignmentComboBox.setVisible( showTextAlignmentOptions );
			
			initMediator(mediator);
			// Fills every control from the mediator's current values and applies the enabled or
			// disabled look.
			helper.updatePageHelper(null);
		}
		
		public virtual void cancelChanges()
		{
			mediator.cancel();
		}
		
		/// <summary>
		/// A page that may not update properties discards its pending mediator changes rather than
		/// committing them, so hasChanged can be true while nothing is saved.
		/// </summary>
		public virtual void commitChanges()
		{
			if(canUpdateProperties) {
				mediator.commit();
			} else {
				mediator.cancel();
			}
		}
		
		public virtual bool hasChanged()
		{
			return mediator.hasDataChanged();
		}

		/// <summary>
		/// Always true here; whether OK is enabled is decided separately by PageHelper.canEnableOk.
		/// </summary>
		public virtual bool canCommit()
		{
			return true;
		}

		/// <summary>
		/// Also removes the observer from unitOptionsMediator, which otherwise keeps its reference
		/// to this page.
		/// </summary>
		public override void  dispose()
		{
			base.dispose();
			components.dispose();
			unitOptionsMediator.deleteObserver( unitOptionsMediatorObserver );
		}
		
		public override void  onCreateControl()
		{
			base.onCreateControl();
			// Refreshes the controls again once the control exists, picking up any mediator
			// changes since construction.
			helper.updatePageHelper(null);
		}
		
		public override void  onCreateHandle(com.ms.wfc.core.Event @event)
		{
			base.onCreateHandle(@event);
			// The dialog's OK state is checked only after the window handle exists.
			helper.checkDialogOk();
		}
		
		/// <summary>
		/// Appends an item carrying the boxed value and selects it when it matches selectionValue.
		/// For example, adding values 0, 1, 2 with selectionValue 1 selects index 1 right after the
		/// second add; with no match the selection is left unchanged.
		/// </summary>
		private void addEntryToComboBox(com.renvonix.ui.FlatComboBox comboBox, System.String name, int value, int selectionValue)
		{
			comboBox.addItem(new ComboBoxHelper(name, new java.lang.Integer(value)));
			if (value == selectionValue)
			{
				comboBox.setSelectedIndex(comboBox.getItemCount() - 1);
			}
		}
		
		/// <summary>
		/// Loads the localized image and makes its white pixels transparent. The cast assumes the
		/// loader returns a Bitmap.
		/// </summary>
		private com.ms.wfc.ui.Bitmap getTransparentBitmap(System.String bitmapName)
		{
			com.ms.wfc.ui.Bitmap bitmap = ((com.ms.wfc.ui.Bitmap) com.renvonix.executive.locale.LImage.getLocalizedImage(bitmapName));
			bitmap.setTransparentColor(com.ms.wfc.ui.Color.WHITE);
			bitmap.setTransparent(true);
			return bitmap;
		}
		
		private void  initMediator(DimensionOptionsMediator mediator)
		{
			this.mediator = mediator;
			helper = new PageHelper(this, this, mediator, mediator);
			// The observer holds this page and reformats the distance edits when the unit settings
			// change.
			unitOptionsMediatorObserver = new AnonymousClassObserver(this);
			unitOptionsMediator.addObserver( unitOptionsMediatorObserver );
		}

		// very important to keep these in this specific order because code is using ordinal number as index to combo box
		private void  initResources()
		{
			this.setText(com.renvonix.executive.locale.LString.getLocalizedString("Dimension"));
			dimArrowHeadGroupBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("ARROW_HEAD_STYLE"));
			dimArrowTypeLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("TYPE_LABEL"));
			arrowWidthLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("WIDTH_LABEL"));
			arrowLengthLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_LinePlugin_999"));
			arrowWidthEdit.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_DimensionPropertiesPage_1156"));
			arrowLengthEdit.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_DimensionPropertiesPage_1156"));
			spacingControlGroupBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("SPACING_CONTROL"));
			showEquationsCheck.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_GeneralOptionsPage_565"));
			
			dimTextAlignmentComboBox.setItems(new System.Object[]{com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_HORIZONTAL"), com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_PARALLEL_INSIDE"), com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_PARALLEL_ABOVE"), com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_HORIZONTAL_ABOVE")});
			
			diametricDimensionOptionsComboBox.setItems(new System.Object[]{com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_SMART"), com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_CIRCULAR"), com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_LINEAR")});

			// The enabled picture comes from the top 162 rows of the strip at (0,0). The disabled
			// picture comes from the next 162 rows, starting at y = 162.
			com.ms.wfc.ui.Rectangle sourceRect = new com.ms.wfc.ui.Rectangle(0, 0, 186, 162);
			com.ms.wfc.ui.Rectangle dstRect = new com.ms.wfc.ui.Rectangle(0, 0, 186, 162);
			SPACING_CONTROL_ENABLE.setTransparent(true);
			SPACING_CONTROL_ENABLE.setTransparentColor(com.ms.wfc.ui.Color.WHITE);
			com.ms.wfc.ui.Graphics eG = SPACING_CONTROL_ENABLE.getGraphics();
			eG.setBackColor(com.ms.wfc.ui.Color.WHITE);
			// Each target is cleared to white, the transparent colour, so areas the copy leaves
			// empty show through.
			eG.clearRect(dstRect);
			eG.drawImage(SPACING_CONTROL_LARGE_IMAGE, sourceRect, dstRect, false);

			SPACING_CONTROL_DISABLE.setTransparent(true);
			SPACING_CONTROL_DISABLE.setTransparentColor(com.ms.wfc.ui.Color.WHITE);
			eG = SPACING_CONTROL_DISABLE.getGraphics();
			eG.setBackColor(com.ms.wfc.ui.Color.WHITE);
			eG.clearRect(dstRect);
			sourceRect = new com.ms.wfc.ui.Rectangle(0, 162, 186, 162);
			eG.drawImage(SPACING_CONTROL_LARGE_IMAGE, sourceRect, dstRect, false);
		}
		/// <summary>
		/// Links each edit or combo to its label.
		/// </summary>
		private void  initUIScheme()
		{
			// UI transition
			arrowLengthEdit.setCaptionLabel(arrowLengthLabel);
			arrowWidthEdit.setCaptionLabel(arrowWidthLabel);
			firstArrowTypeFigureComboBox.setCaptionLabel(dimArrowTypeLabel);
		}

        #region Intercepting Callbacks from the visual elements
		/// <summary>
		/// Each handler below returns early while a set... method is filling controls. Otherwise it
		/// raises the guard and forwards the control's value to the matching mediator setter.
		/// </summary>
		private void  onArrowLengthValueChanged(System.Object source, com.ms.wfc.core.Event e)
		{
			if (insideChange)
				return ;
			insideChange = true;
			mediator.setDimArrowLength(arrowLengthEdit.getDoubleValue());
			insideChange = false;
		}
		
		private void  onArrowStyleChanged(System.Object source, com.ms.wfc.core.Event e)
		{
			if (insideChange)
				return ;
			insideChange = true;
			int index = firstArrowTypeFigureComboBox.getSelectedArrowStyle();
			// A negative index (nothing selected, e.g. -1) is sent as style 0.
			mediator.setDimArrowStyle((index >= 0) ? index : 0);
			insideChange = false;
		}
		
		private void  onArrowWidthValueChanged(System.Object source, com.ms.wfc.core.Event e)
		{
			if (insideChange)
				return ;
			insideChange = true;
			mediator.setDimArrowWidth(arrowWidthEdit.getDoubleValue());
			insideChange = false;
		}
		
		private void  onDimLineOvershootEditValueChanged(System.Object source, com.ms.wfc.core.Event e)
		{
			if (insideChange)
				return ;
			insideChange = true;
			mediator.setDimLineOvershoot(dimLineOvershootEdit.getDoubleValue());
			insideChange = false;
		}
		
		private void  onAnnotationPlacementChanged(System.Object source, com.ms.wfc.core.Event e)
		{
			if (insideChange)
				return ;
			insideChange = true;
			// Combo indices 0 to 3 map one to one onto placements 0 to 3. Any other index, such as
			// -1 when nothing is selected, falls back to placement 0.
			switch (dimTextAlignmentComboBox.getSelectedIndex())
			{
				
				case 0:
					mediator.setAnnotationPlacement(0);
					break;
				
				case 1:
					mediator.setAnnotationPlacement(1);
					break;
				
				case 2:
					mediator.setAnnotationPlacement(2);
					break;
				
				case 3:
					mediator.setAnnotationPlacement(3);
					break;
				
				default:
					mediator.setAnnotationPlacement(0);
					break;
				
			}
			insideChange = false;
		}
		
		private void  onDiametricDimensionOptionChanged(System.Object source, com.ms.wfc.core.Event e)
		{
			if (insideChange)
				return ;
			insideChange = true;
			// Index 0, and any index other than 1 or 2, sends option 0.
			switch (diametricDimensionOptionsComboBox.getSelectedIndex())
			{
				
				case 1:
					mediator.setDiametricDimensionOption(1);
					break;
				
				case 2:
					mediator.setDiametricDimensionOption(2);
					break;
				
				default:
					mediator.setDiametricDimensionOption(0);
					break;
				
			}
			insideChange = false;
		}
		
		private void  onDimTextFontChanged(System.Object source, com.ms.wfc.core.Event e)
		{
			if (insideChange)
				return ;
			insideChange = true;
			// Wraps the button's current font in a FontDescription for the mediator.
			mediator.setDimTextFont(new FontDescription(dimTextFontButton.getFont()));
			insideChange = false;
		}
		
		private void  onExtensionGapEditValueChanged(System.Object source, com.ms.wfc.core.Event e)
		{
			if (insideChange)
				return ;
			insideChange = true;
			mediator.setExtensionGap(extensionGapEdit.getDoubleValue());
			insideChange = false;
		}
		
		private void  onExtensionOvershootEditValueChanged(System.Object source, com.ms.wfc.core.Event e)
		{
			if (insideChange)
				return ;
			insideChange = true;
			mediator.setExtensionOvershoot(extensionOvershootEdit.getDoubleValue());
			insideChange = false;
		}
		
		private void  onShoulderLengthEditValueChanged(System.Object source, com.ms.wfc.core.Event e)
		{
			if (insideChange)
				return ;
			insideChange = true;
			mediator.setShoulderLength(shoulderLengthEdit.getDoubleValue());
			insideChange = false;
		}
		
		/// <summary>
		/// Has no insideChange check and writes to the unit mediator, not the dimension mediator,
		/// so this flag goes through that mediator's own commit path.
		/// </summary>
		private void  onShowEquations(System.Object source, com.ms.wfc.core.Event e)
		{
			unitOptionsMediator.setShowEquations(showEquationsCheck.getChecked());
		}
		
		private void  onTextGapEditValueChanged(System.Object source, com.ms.wfc.core.Event e)
		{
			if (insideChange)
				return ;
			insideChange = true;
			mediator.setTextGap(textGapEdit.getDoubleValue());
			insideChange = false;
		}
        #endregion

		/// <summary>
		/// All seven distance edits parse and format text through unitOptionsMediator, then take
		/// the current unit format and step.
		/// </summary>
		private void resetMeasurementEdits()
		{
			arrowLengthEdit.setParserProvider( unitOptionsMediator );
			arrowWidthEdit.setParserProvider( unitOptionsMediator );
			dimLineOvershootEdit.setParserProvider( unitOptionsMediator );
			textGapEdit.setParserProvider( unitOptionsMediator );
			shoulderLengthEdit.setParserProvider( unitOptionsMediator );
			extensionGapEdit.setParserProvider( unitOptionsMediator );
			extensionOvershootEdit.setParserProvider( unitOptionsMediator );

			resetUnitsFormat();
		}

		/// <summary>
		/// Rebuilds each edit's display format from the current units. Every spinner shares the one
		/// step from getDistanceIncrementsInMM, so a step of 0.5 moves each edit by 0.5 mm per
		/// click.
		/// </summary>
		private void resetUnitsFormat()
		{
			arrowLengthEdit.resetFormat();
			arrowWidthEdit.resetFormat();
			dimLineOvershootEdit.resetFormat();
			textGapEdit.resetFormat();
			shoulderLengthEdit.resetFormat();
			extensionGapEdit.resetFormat();
			extensionOvershootEdit.resetFormat();

			double increments = unitOptionsMediator.getDistanceIncrementsInMM();
			arrowLengthEdit.setSpinnerIncrement( increments );
			arrowWidthEdit.setSpinnerIncrement( increments );
			dimLineOvershootEdit.setSpinnerIncrement( increments );
			textGapEdit.setSpinnerIncrement( increments );
			shoulderLengthEdit.setSpinnerIncrement( increments );
			extensionGapEdit.setSpinnerIncrement( increments );
			extensionOvershootEdit.setSpinnerIncrement( increments );
		}

		/// <summary>
		/// Inverse of onAnnotationPlacementChanged: placements 1 to 3 select the same index, and 0
		/// or any unknown value selects index 0. The guard stops the resulting selection event from
		/// writing back to the mediator.
		/// </summary>
		private void  setAnnotationPlacement(int placement)
		{
			insideChange = true;
			switch (placement)
			{
				
				case 2:
					dimTextAlignmentComboBox.setSelectedIndex(2);
					break;
				
				case 1:
					dimTextAlignmentComboBox.setSelectedIndex(1);
					break;
				
				case 3:
					dimTextAlignmentComboBox.setSelectedIndex(3);
					break;
				
				case 0:
				default:
					dimTextAlignmentComboBox.setSelectedIndex(0);
					break;
				
			}
			insideChange = false;
		}
		
		/// <summary>
		/// Options 1 and 2 select the same index; 0 and unknown values select index 0.
		/// </summary>
		private void  setDiametricDimensionOption(int option)
		{
			insideChange = true;
			switch (option)
			{
				
				case 1: 
					diametricDimensionOptionsComboBox.setSelectedIndex(1);
					break;
				
				case 2:
					diametricDimensionOptionsComboBox.setSelectedIndex(2);
					break;

				case 0:
				default:
					diametricDimensionOptionsComboBox.setSelectedIndex(0);
					break;
				
			}
			insideChange = false;
		}
		
		/// <summary>
		/// This and the other distance setters put a mediator value into an edit under the guard,
		/// so the edit's value-changed handler ignores it.
		/// </summary>
		private void  setDimArrowLength(double length)
		{
			insideChange = true;
			arrowLengthEdit.setValue(length);
			insideChange = false;
		}
		
		private void  setDimArrowStyle(int style)
		{
			insideChange = true;
			firstArrowTypeFigureComboBox.setSelectedArrowStyle(style);
			insideChange = false;
		}
		
		private void  setDimArrowWidth(double width)
		{
			insideChange = true;
			arrowWidthEdit.setValue(width);
			insideChange = false;
		}
		
		private void  setDimLineOvershoot(double overshoot)
		{
			insideChange = true;
			dimLineOvershootEdit.setValue(overshoot);
			insideChange = false;
		}
		
		private void  setExtensionGap(double gap)
		{
			insideChange = true;
			extensionGapEdit.setValue(gap);
			insideChange = false;
		}
		
		private void  setExtensionOvershoot(double overshoot)
		{
			insideChange = true;
			extensionOvershootEdit.setValue(overshoot);
			insideChange = false;
		}
		
		private void  setShoulderLength(double shoulder)
		{
			insideChange = true;
			shoulderLengthEdit.setValue(shoulder);
			insideChange = false;
		}
		
		/// <summary>
		/// No guard is raised, so changing the check box here reaches onShowEquations, which writes
		/// the value back to unitOptionsMediator.
		/// </summary>
		private void  setShowEquations(bool showEquations)
		{
			showEquationsCheck.setChecked(showEquations);
		}
		
		/// <summary>
		/// Unlike the other setters, this one returns without updating the button if a change is
		/// already in progress.
		/// </summary>
		private void  setTextFont(FontDescription description)
		{
			if (insideChange)
				return ;
			insideChange = true;
			dimTextFontButton.setFont(description.getFont());
			insideChange = false;
		}
		
		private void  setTextGap(double gap)
		{
			insideChange = true;
			textGapEdit.setValue(gap);
			insideChange = false;
		}
		
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            // NOTE: The following code is required by the WFC Designer.
            // Do not modify it using the code editor.

            //
            // arrowLengthEdit
            //
            this.arrowLengthEdit.setControlID( "arrowLengthEdit" );
            this.arrowLengthEdit.setLocation(new com.ms.wfc.ui.Point(80, 64));
            this.arrowLengthEdit.setSize(new com.ms.wfc.ui.Point(156, 20));
            this.arrowLengthEdit.setTabIndex(5);
            this.arrowLengthEdit.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_DLG_DIMENS"));
            this.arrowLengthEdit.setSpinnerWidth(17);
            this.arrowLengthEdit.setAcceptEquations(false);
            this.arrowLengthEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this.onArrowLengthValueChanged));

            //
            // arrowWidthEdit
            //
            this.arrowWidthEdit.setControlID( "arrowWidthEdit" );
            this.arrowWidthEdit.setLocation(new com.ms.wfc.ui.Point(80, 40));
            this.arrowWidthEdit.setSize(new com.ms.wfc.ui.Point(156, 20));
            this.arrowWidthEdit.setTabIndex(3);
            this.arrowWidthEdit.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_DLG_DIMENS"));
            this.arrowWidthEdit.setSpinnerWidth(17);
            this.arrowWidthEdit.setAcceptEquations(false);
            this.arrowWidthEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this.onArrowWidthValueChanged));
            
            //
            // arrowLengthLabel
            //
            this.arrowLengthLabel.setControlID("arrowLengthLabel");
            this.arrowLengthLabel.setLocation(new com.ms.wfc.ui.Point(8, 66));
            this.arrowLengthLabel.setSize(new com.ms.wfc.ui.Point(64, 16));
            this.arrowLengthLabel.setTabIndex(4);
            this.arrowLengthLabel.setTabStop(false);
            this.arrowLengthLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_DLG_LINEPL"));
            //
            // arrowWidthLabel
            //
            this.arrowWidthLabel.setControlID("arrowWidthLabel");
            this.arrowWidthLabel.setLocation(new com.ms.wfc.ui.Point(8, 42));
            this.arrowWidthLabel.setSize(new com.ms.wfc.ui.Point(64, 16));
            this.arrowWidthLabel.setTabIndex(2);
            this.arrowWidthLabel.setTabStop(false);
            this.arrowWidthLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_WIDTH_LABE"));
            //
			// dimArrowHeadGroupBox
			//
            this.dimArrowHeadGroupBox.setNewControls(new com.ms.wfc.ui.Control[]{this.arrowLengthLabel, this.arrowLengthEdit, this.arrowWidthLabel, this.arrowWidthEdit, this.dimArrowTypeLabel, this.firstArrowTypeFigureComboBox});
            this.dimArrowHeadGroupBox.setControlID("dimArrowHeadGroupBox");
            this.dimArrowHeadGroupBox.setLocation(new com.ms.wfc.ui.Point(8, 8));
            this.dimArrowHeadGroupBox.setSize(new com.ms.wfc.ui.Point(244, 95));
            this.dimArrowHeadGroupBox.setTabIndex(0);
            this.dimArrowHeadGroupBox.setTabStop(false);
            this.dimArrowHeadGroupBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_ARROW_HEAD"));
            //
            // dimArrowTypeLabel
            //
            this.dimArrowTypeLabel.setControlID("dimArrowTypeLabel");
            this.dimArrowTypeLabel.setLocation(new com.ms.wfc.ui.Point(8, 18));
            this.dimArrowTypeLabel.setSize(new com.ms.wfc.ui.Point(57, 16));
            this.dimArrowTypeLabel.setTabIndex(0);
            this.dimArrowTypeLabel.setTabStop(false);
            this.dimArrowTypeLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_TYPE_LABEL"));
            //
            // firstArrowTypeFigureComboBox
            //
            this.firstArrowTypeFigureComboBox.setControlID("firstArrowTypeFigureComboBox");
            this.firstArrowTypeFigureComboBox.setLocation(new com.ms.wfc.ui.Point(80, 16));
            this.firstArrowTypeFigureComboBox.setSize(new com.ms.wfc.ui.Point(156, 21));
            this.firstArrowTypeFigureComboBox.setTabIndex(1);
            this.firstArrowTypeFigureComboBox.setText("");
			this.firstArrowTypeFigureComboBox.setDrawMode(com.ms.wfc.ui.DrawMode.OWNERDRAWFIXED);
			this.firstArrowTypeFigureComboBox.setStyle(com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST);
			this.firstArrowTypeFigureComboBox.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this.onArrowStyleChanged));
            //
			// spacingControlGroupBox
			//
            this.spacingControlGroupBox.setNewControls(new com.ms.wfc.ui.Control[]{this.spacingControlPictureBox, this.textGapEdit, this.extensionOvershootEdit, this.extensionGapEdit, this.shoulderLengthEdit, this.dimLineOvershootEdit});
            this.spacingControlGroupBox.setControlID("spacingControlGroupBox");
            this.spacingControlGroupBox.setLocation(new com.ms.wfc.ui.Point(260, 8));
            this.spacingControlGroupBox.setSize(new com.ms.wfc.ui.Point(300, 179));
            this.spacingControlGroupBox.setTabIndex(2);
            this.spacingControlGroupBox.setTabStop(false);
            this.spacingControlGroupBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_SPACING_CO"));
            //
            // textGapEdit
            //
            this.textGapEdit.setControlID("textGapEdit");
            this.textGapEdit.setLocation(new com.ms.wfc.ui.Point(8, 18));
            this.textGapEdit.setSize(new com.ms.wfc.ui.Point(80, 20));
            this.textGapEdit.setTabIndex(0);
            this.textGapEdit.setText("");
            this.textGapEdit.setSpinnerWidth(17);
            this.textGapEdit.setAcceptEquations(false);
            this.textGapEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this.onTextGapEditValueChanged));
            //
            // shoulderLengthEdit
            //
            this.shoulderLengthEdit.setControlID("shoulderLengthEdit");
            this.shoulderLengthEdit.setLocation(new com.ms.wfc.ui.Point(8, 128));
            this.shoulderLengthEdit.setSize(new com.ms.wfc.ui.Point(80, 20));
            this.shoulderLengthEdit.setTabIndex(4);
            this.shoulderLengthEdit.setText("");
            this.shoulderLengthEdit.setSpinnerWidth(17);
            this.shoulderLengthEdit.setAcceptEquations(false);
            this.shoulderLengthEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this.onShoulderLengthEditValueChanged));
            //
            // dimLineOvershootEdit
            //
            this.dimLineOvershootEdit.setControlID("dimLineOvershootEdit");
            this.dimLineOvershootEdit.setLocation(new com.ms.wfc.ui.Point(8, 75));
            this.dimLineOvershootEdit.setSize(new com.ms.wfc.ui.Point(80, 20));
            this.dimLineOvershootEdit.setTabIndex(2);
            this.dimLineOvershootEdit.setText("");
            this.dimLineOvershootEdit.setSpinnerWidth(17);
            this.dimLineOvershootEdit.setAcceptEquations(false);
            this.dimLineOvershootEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this.onDimLineOvershootEditValueChanged));
            //
            // extensionGapEdit
            //
            this.extensionGapEdit.setControlID("extensionGapEdit");
            this.extensionGapEdit.setLocation(new com.ms.wfc.ui.Point(8, 101));
            this.extensionGapEdit.setSize(new com.ms.wfc.ui.Point(80, 20));
            this.extensionGapEdit.setTabIndex(3);
            this.extensionGapEdit.setText("");
            this.extensionGapEdit.setSpinnerWidth(17);
            this.extensionGapEdit.setAcceptEquations(false);
            this.extensionGapEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this.onExtensionGapEditValueChanged));
            //
            // extensionOvershootEdit
            //
            this.extensionOvershootEdit.setControlID("extensionOvershootEdit");
            this.extensionOvershootEdit.setLocation(new com.ms.wfc.ui.Point(8, 47));
            this.extensionOvershootEdit.setSize(new com.ms.wfc.ui.Point(80, 20));
            this.extensionOvershootEdit.setTabIndex(1);
            this.extensionOvershootEdit.setText("");
            this.extensionOvershootEdit.setSpinnerWidth(17);
            this.extensionOvershootEdit.setAcceptEquations(false);
            this.extensionOvershootEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this.onExtensionOvershootEditValueChanged));
            //
            // spacingControlPictureBox
            //
            this.spacingControlPictureBox.setControlID("spacingControlPictureBox");
            this.spacingControlPictureBox.setLocation(new com.ms.wfc.ui.Point(91, 20));
            this.spacingControlPictureBox.setSize(new com.ms.wfc.ui.Point(186, 157));
            this.spacingControlPictureBox.setTabIndex(5);
            this.spacingControlPictureBox.setTabStop(false);
            this.spacingControlPictureBox.setText("");
            this.spacingControlPictureBox.setEnabled(false);
            //
            // showEquationsCheck
            //
            this.showEquationsCheck.setControlID("showEquationsCheck");
            this.showEquationsCheck.setLocation(new com.ms.wfc.ui.Point(8, 192));
            this.showEquationsCheck.setSize(new com.ms.wfc.ui.Point(186, 18));
            this.showEquationsCheck.setTabIndex(3);
            this.showEquationsCheck.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_DLG_GENERA"));
            this.showEquationsCheck.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this.onShowEquations));
            //
            // diametricDimesionOptionsLabel
            //
            this.diametricDimesionOptionsLabel.setControlID("diametricDimesionOptionsLabel");
            this.diametricDimesionOptionsLabel.setLocation(new com.ms.wfc.ui.Point(260, 195));
            this.diametricDimesionOptionsLabel.setSize(new com.ms.wfc.ui.Point(93, 16));
            this.diametricDimesionOptionsLabel.setTabIndex(4);
            this.diametricDimesionOptionsLabel.setTabStop(false);
            this.diametricDimesionOptionsLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_DIAMETRIC_STYLE"));
            //
            // diametricDimensionOptionsComboBox
            //
            this.diametricDimensionOptionsComboBox.setControlID("diametricDimensionOptionsComboBox");
            this.diametricDimensionOptionsComboBox.setLocation(new com.ms.wfc.ui.Point(365, 192));
            this.diametricDimensionOptionsComboBox.setSize(new com.ms.wfc.ui.Point(144, 21));
            this.diametricDimensionOptionsComboBox.setTabIndex(5);
            this.diametricDimensionOptionsComboBox.setText("");
            this.diametricDimensionOptionsComboBox.setStyle(com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST);
            this.diametricDimensionOptionsComboBox.setItems(new System.Object[]{com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_SMART"), com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_CIRCULAR"), com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_LINEAR")});
            this.diametricDimensionOptionsComboBox.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this.onDiametricDimensionOptionChanged));
            //
            // textGroupBox
            //
            this.textGroupBox.setNewControls(new com.ms.wfc.ui.Control[]{this.dimTextAlignmentLabel, this.dimTextAlignmentComboBox, this.dimTextFontButton});
            this.textGroupBox.setControlID("textGroupBox");
            this.textGroupBox.setLocation(new com.ms.wfc.ui.Point(8, 107));
            this.textGroupBox.setSize(new com.ms.wfc.ui.Point(244, 80));
            this.textGroupBox.setTabIndex(1);
            this.textGroupBox.setTabStop(false);
            this.textGroupBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_TEXT"));
			//
			// dimTextAlignmentLabel
			//
            this.dimTextAlignmentLabel.setControlID("dimTextAlignmentLabel");
            this.dimTextAlignmentLabel.setLocation(new com.ms.wfc.ui.Point(8, 53));
            this.dimTextAlignmentLabel.setSize(new com.ms.wfc.ui.Point(60, 16));
            this.dimTextAlignmentLabel.setTabIndex(1);
            this.dimTextAlignmentLabel.setTabStop(false);
            this.dimTextAlignmentLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_PLACEMENT"));
			//
			// dimTextAlignmentComboBox
			//
            this.dimTextAlignmentComboBox.setControlID("dimTextAlignmentComboBox");
            this.dimTextAlignmentComboBox.setLocation(new com.ms.wfc.ui.Point(70, 51));
            this.dimTextAlignmentComboBox.setSize(new com.ms.wfc.ui.Point(167, 21));
            this.dimTextAlignmentComboBox.setTabIndex(0);
            this.dimTextAlignmentComboBox.setText("");
            this.dimTextAlignmentComboBox.setStyle(com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST);
            this.dimTextAlignmentComboBox.setItems(new System.Object[]{com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_HORIZONTAL"), com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_PARALLEL_INSIDE"), com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_PARALLEL_ABOVE"), com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_HORIZONTAL_ABOVE")});
            this.dimTextAlignmentComboBox.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this.onAnnotationPlacementChanged));
			//
			// dimTextFontButton
			//
            this.dimTextFontButton.setControlID( "dimTextFontButton" );
			this.dimTextFontButton.setFont(new com.ms.wfc.ui.Font(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_ARIAL"), 9.0f, 8, com.ms.wfc.ui.FontWeight.NORMAL, false, false, false, com.ms.wfc.ui.CharacterSet.DEFAULT, 0));
			this.dimTextFontButton.setLocation(new com.ms.wfc.ui.Point(8, 16));
			this.dimTextFontButton.setSize(new com.ms.wfc.ui.Point(228, 26));
			this.dimTextFontButton.setTabIndex(2);
			this.dimTextFontButton.addOnFontChanged(new com.ms.wfc.core.EventHandler(this.onDimTextFontChanged));
			//
			// DimensionOptionsPage
			//
			this.setNewControls(new com.ms.wfc.ui.Control[]{this.diametricDimensionOptionsComboBox, this.diametricDimesionOptionsLabel, this.textGroupBox, this.spacingControlGroupBox, this.dimArrowHeadGroupBox, this.showEquationsCheck});
			this.setSize(new com.ms.wfc.ui.Point(578, 327));
			this.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_DIMENSION"));
        }
		#region Nested classes

		/// <summary>
		/// Connects the page to its dialog: the OK state comes from the mediator, and refresh
		/// requests copy mediator values into the page's controls.
		/// </summary>
		public class PageHelper : com.renvonix.ui.PageHelper
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DimensionOptionsPage enclosingInstance;
			public readonly DimensionOptionsMediator mediator;
			
			public override bool canEnableOk(StandardDialog dialog)
			{
				// The dialog's OK button follows whether the mediator's current values can be
				// committed.
				return mediator.canCommit();
			}

			/// <summary>
			/// Reads every value from the mediator, plus the show-equations flag from
			/// unitOptionsMediator, into the controls through the guarded setters. It then enables
			/// or disables the groups to match canUpdateProperties.
			/// </summary>
			public override void updatePageHelper(System.Object argument)
			{
				enclosingInstance.setDimArrowLength(mediator.getDimArrowLength());
				enclosingInstance.setDimArrowStyle(mediator.getDimArrowStyle());
				enclosingInstance.setDimArrowWidth(mediator.getDimArrowWidth());
				enclosingInstance.setAnnotationPlacement(mediator.getAnnotationPlacement());
				enclosingInstance.setDiametricDimensionOption(mediator.getDiametricDimensionOption());
				enclosingInstance.setDimLineOvershoot(mediator.getDimLineOvershoot());
				enclosingInstance.setExtensionGap(mediator.getExtensionGap());
				enclosingInstance.setExtensionOvershoot(mediator.getExtensionOvershoot());
				enclosingInstance.setShoulderLength(mediator.getShoulderLength());
				enclosingInstance.setShowEquations(enclosingInstance.unitOptionsMediator.getShowEquations());
				enclosingInstance.setTextGap(mediator.getTextGap());
				enclosingInstance.setTextFont(mediator.getDimTextFont());

				// Disabling the group boxes covers the edits and combos they contain; the
				// diametric combo, its label and the check box sit directly on the page, so each
				// is set on its own.
				enclosingInstance.diametricDimensionOptionsComboBox.setEnabled( enclosingInstance.canUpdateProperties );
				enclosingInstance.diametricDimesionOptionsLabel.setEnabled( enclosingInstance.canUpdateProperties );
				enclosingInstance.textGroupBox.setEnabled( enclosingInstance.canUpdateProperties );
				enclosingInstance.spacingControlGroupBox.setEnabled( enclosingInstance.canUpdateProperties );
				enclosingInstance.dimArrowHeadGroupBox.setEnabled( enclosingInstance.canUpdateProperties );
				enclosingInstance.showEquationsCheck.setEnabled( enclosingInstance.canUpdateProperties );

				// The picture box itself is disabled, so the enabled or greyed look comes only
				// from which of the two prepared bitmaps it shows.
				if(enclosingInstance.canUpdateProperties) {
					enclosingInstance.spacingControlPictureBox.setImage( enclosingInstance.SPACING_CONTROL_ENABLE );
				} else {
					enclosingInstance.spacingControlPictureBox.setImage( enclosingInstance.SPACING_CONTROL_DISABLE );
				}
			}
			/// <summary>
			/// The page and mediator are also passed to the base class as its UserControl and
			/// Mediator.
			/// </summary>
			public PageHelper(DimensionOptionsPage enclosingInstance, com.ms.wfc.ui.UserControl dummy0, Mediator dummy1, DimensionOptionsMediator mediator) : base(dummy0, dummy1)
			{
				this.enclosingInstance = enclosingInstance;
				this.mediator = mediator;
			}
		}

		/// <summary>
		/// Watches unitOptionsMediator for the page. Any notification where the units have not
		/// changed, such as a show-equations toggle, leaves the edit formats as they are.
		/// </summary>
		public class AnonymousClassObserver : java.util.Observer
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DimensionOptionsPage enclosingInstance = null;
			public virtual void  update(java.util.Observable sender, System.Object argument)
			{
				if(enclosingInstance.unitOptionsMediator.hasUnitsChanged())
				{
					// Only the format and spinner step are rebuilt; the values shown are not
					// re-read from the mediator.
					enclosingInstance.resetUnitsFormat();
				}
			}
			public AnonymousClassObserver(DimensionOptionsPage enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
		}

		#endregion Nested classes
	}
}
