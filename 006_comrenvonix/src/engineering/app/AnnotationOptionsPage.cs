/*
 * Shows and edits annotation-related options on an options page: the default dimension style, the
 * show-equations flag, BOM callout shape, size and font, annotation arrow style, width, length,
 * bent leader and font, and datum arrow style and width. The public constructor stores the unit
 * and dimension-style mediators, builds and lays out the controls, attaches event handlers, fills
 * the dimension-style list, creates the page helper and unit observer, and then populates every
 * control from the mediators. Each control handler writes its value to a mediator, and populate
 * copies mediator values back into the controls. Both run under the shared insideChange flag, so a
 * control change raised by the page's own writes is not written back. Commit, cancel and change
 * detection go to the annotation mediator, and an observer on the unit mediator refreshes the
 * distance edits when units change.
 */
namespace com.renvonix.engineering.app
{
	
	
	using renvonix.engineering;
	using com.renvonix.engineering.client;
	
	using com.renvonix.engineering.ui;
	
	
	using com.renvonix.executive.locale;
	
	
	
	
	using com.renvonix.ui;
	
	using com.renvonix.utils;
	
	using java.net;
	
	using java.util;
	
	using com.ms.vjsharp.cor;
	using com.ms.wfc.core;
	using com.ms.wfc.ui;
	
	using System.ComponentModel;
	using Container = com.ms.wfc.core.Container;
	
	/// <summary>
	/// Implements IOptionsPage by passing cancel, commit and change detection to the annotation
	/// mediator. Enabling OK is decided by the helper's canEnableOk, not by canCommit.
	/// </summary>
	[JavaInterfaces("1;com/renvonix/ui/IOptionsPage;")]
	public class AnnotationOptionsPage :  StandardPage, IOptionsPage
	{
		/// <summary>
		/// Page helper that ties the dialog's OK state to the annotation mediator and refreshes the
		/// page by calling its populate method.
		/// </summary>
		[JavaFlags(32)]
		[InnerAttribute]
		public class AnnotationPageHelper :  PageHelper
		{
			/// <summary>
			/// Outer page whose populate method runs whenever the helper is asked to update.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private AnnotationOptionsPage page;
			
			/// <summary>
			/// Assigned once in the constructor and read by canEnableOk.
			/// </summary>
			[JavaFlags(16)]
			public readonly AnnotationOptionsMediator annotationMediator;
			
			/// <summary>
			/// The dialog argument is ignored; the answer depends only on whether the annotation
			/// mediator reports it can commit.
			/// </summary>
			public override bool canEnableOk(StandardDialog dialog)
			{
				return annotationMediator.canCommit();
			}
			
			/// <summary>
			/// The argument is ignored. Every update re-reads all controls from the mediators, but
			/// populate returns early while insideChange is set, so an update raised during an edit
			/// handler leaves the edited control alone.
			/// </summary>
			public override void updatePageHelper(System.Object argument)
			{
				page.populate();
			}
			
			/// <summary>
			/// initMediator passes the page both as outer page and as control, and the same
			/// mediator both as base mediator and as annotation mediator.
			/// </summary>
			public AnnotationPageHelper(AnnotationOptionsPage outerPage, UserControl control, Mediator baseMediator, AnnotationOptionsMediator mediator) : base(control, baseMediator)
			{
				page = outerPage;
				annotationMediator = mediator;
			}
		}
		
		/// <summary>
		/// Observer added to unitOptionsMediator in initMediator and removed again in dispose,
		/// which keeps the mediator from calling back into a disposed page.
		/// </summary>
		[JavaInterfaces("1;java/util/Observer;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public class UnitOptionsObserver : java.util.Observer
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private AnnotationOptionsPage page;
			
			/// <summary>
			/// Sender and argument are ignored. Formats are reset only when the unit mediator says
			/// units changed, so other notifications leave the distance edits as they are.
			/// </summary>
			public virtual void update(Observable sender, System.Object argument)
			{
				if (page.unitOptionsMediator.hasUnitsChanged())
				{
					page.resetUnitsFormat();
				}
			}
			
			public UnitOptionsObserver(AnnotationOptionsPage outerPage)
			{
				page = outerPage;
			}
		}
		
        /// <summary>
        /// Re-entrancy guard shared by populate, the initDimensionStylesComboBox rebuild, every
        /// event handler and every private setter. While it is true, handlers and setters do
        /// nothing. Example: if populate's bomCalloutSizeEdit.setValue raises ValueChanged,
        /// onBomCalloutSizeValueChanged sees the flag and returns without calling
        /// mediator.setBOMSize.
        /// </summary>
        private bool insideChange;
		
        /// <summary>
        /// Set only in initMediator, so it stays null until the public constructor reaches that
        /// step, and in the private constructor it is never set.
        /// </summary>
        private AnnotationOptionsMediator mediator;
		
        /// <summary>
        /// Supplies the parser for the distance edits, the spinner increment, units-changed checks
        /// and the show-equations flag.
        /// </summary>
        private UnitOptionsMediator unitOptionsMediator;
		
        /// <summary>
        /// Supplies the list of dimension style names and ids and the current workspace style, and
        /// receives the user's style choice.
        /// </summary>
        private DimensionStylesMediator dimStylesMediator;
		
        /// <summary>
        /// The observer instance is kept so dispose can remove exactly the one that was added.
        /// </summary>
        private java.util.Observer unitOptionsMediatorObserver;
		
        private PageHelper helper;

        private Bitmap colorBitmap;
		
		/// <summary>
		/// Disposed together with the page in dispose.
		/// </summary>
		[JavaFlags(0)]
		public Container components;
		
        private FlatGroupBox dimensionOptionsGroupBox;
		
        private FlatLabel dimensionStyleLabel;
		
        private FlatComboBox dimensionsStyleComboBox;
		
        private FlatCheckBox showEquationsCheckBox;
		
        private FlatGroupBox annotationGenerationOptionsGroupBox;
		
        private FlatLabel annotationArrowTypeLabel;
		
        private ArrowComboBox annotationArrowComboBox;
		
        private FlatLabel annotationArrowWidthLabel;
		
        private DistanceEdit annotationArrowWidthEdit;
		
        private FlatLabel annotationArrowLengthLabel;
		
        private DistanceEdit annotationArrowLengthEdit;
		
        private FlatCheckBox annotationBentLeaderCheck;
		
        private FontDisplayButton annotationFontButton;
		
        private FlatGroupBox bomCalloutGroupBox;
		
        private FlatLabel bomCalloutShapeLabel;
		
        private CalloutShapeComboBox bomCalloutShapeComboBox;
		
        private FlatLabel bomCalloutSizeLabel;
		
        private DistanceEdit bomCalloutSizeEdit;
		
        private FontDisplayButton bomCalloutFontButton;
		
        private FlatGroupBox datumGroupBox;
		
        private FlatLabel datumArrowTypeLabel;
		
        private ArrowComboBox datumArrowTypeFigureComboBox;
		
        private FlatLabel datumSizeLabel;
		
        private DistanceEdit datumArrowWidthEdit;
		
		/// <summary>
		/// Builds the controls and lays out the form, and nothing more. No mediators, UI scheme,
		/// resources or helper are set up here, so mediator, helper and the observer stay null.
		/// </summary>
		private AnnotationOptionsPage()
		{
            AnnotationOptionsPage page = this;
            
            colorBitmap = new Bitmap(16, 16);
            components = new Container();
            dimensionOptionsGroupBox = new FlatGroupBox();
            dimensionStyleLabel = new FlatLabel();
            dimensionsStyleComboBox = new FlatComboBox();
            showEquationsCheckBox = new FlatCheckBox();
            annotationGenerationOptionsGroupBox = new FlatGroupBox();
            annotationArrowTypeLabel = new FlatLabel();
            annotationArrowComboBox = new ArrowComboBox(ArrowComboBox.RIGHT_ARROW, false);
            annotationArrowWidthLabel = new FlatLabel();
            annotationArrowWidthEdit = new DistanceEdit();
            annotationArrowLengthLabel = new FlatLabel();
            annotationArrowLengthEdit = new DistanceEdit();
            annotationBentLeaderCheck = new FlatCheckBox();
            annotationFontButton = new FontDisplayButton();
            bomCalloutGroupBox = new FlatGroupBox();
            bomCalloutShapeLabel = new FlatLabel();
            bomCalloutShapeComboBox = new CalloutShapeComboBox();
            bomCalloutSizeLabel = new FlatLabel();
            bomCalloutSizeEdit = new DistanceEdit();
            bomCalloutFontButton = new FontDisplayButton();
            datumGroupBox = new FlatGroupBox();
            datumArrowTypeLabel = new FlatLabel();
            datumArrowTypeFigureComboBox = new ArrowComboBox(ArrowComboBox.RIGHT_ARROW, false);
            datumSizeLabel = new FlatLabel();
            datumArrowWidthEdit = new DistanceEdit();
            page.initForm();
		}
		
		/// <summary>
		/// Set-up order matters. Mediators are stored first because resetMeasurementEdits and
		/// initResources read them. Handlers are attached by initForm and initUIScheme before the
		/// annotation mediator is stored in initMediator. The helper only exists after
		/// initMediator, so the final update must come last.
		/// </summary>
		public AnnotationOptionsPage(AnnotationOptionsMediator mediator, UnitOptionsMediator unitOptionsMediator, DimensionStylesMediator dimStylesMediator)
		{
            AnnotationOptionsPage page = this;
            
            colorBitmap = new Bitmap(16, 16);
            components = new Container();
            dimensionOptionsGroupBox = new FlatGroupBox();
            dimensionStyleLabel = new FlatLabel();
            dimensionsStyleComboBox = new FlatComboBox();
            showEquationsCheckBox = new FlatCheckBox();
            annotationGenerationOptionsGroupBox = new FlatGroupBox();
            annotationArrowTypeLabel = new FlatLabel();
            annotationArrowComboBox = new ArrowComboBox(ArrowComboBox.RIGHT_ARROW, false);
            annotationArrowWidthLabel = new FlatLabel();
            annotationArrowWidthEdit = new DistanceEdit();
            annotationArrowLengthLabel = new FlatLabel();
            annotationArrowLengthEdit = new DistanceEdit();
            annotationBentLeaderCheck = new FlatCheckBox();
            annotationFontButton = new FontDisplayButton();
            bomCalloutGroupBox = new FlatGroupBox();
            bomCalloutShapeLabel = new FlatLabel();
            bomCalloutShapeComboBox = new CalloutShapeComboBox();
            bomCalloutSizeLabel = new FlatLabel();
            bomCalloutSizeEdit = new DistanceEdit();
            bomCalloutFontButton = new FontDisplayButton();
            datumGroupBox = new FlatGroupBox();
            datumArrowTypeLabel = new FlatLabel();
            datumArrowTypeFigureComboBox = new ArrowComboBox(ArrowComboBox.RIGHT_ARROW, false);
            datumSizeLabel = new FlatLabel();
            datumArrowWidthEdit = new DistanceEdit();
            // Must be assigned before resetMeasurementEdits on the next lines, which installs this
            // mediator as parser provider and reads its spinner increment.
            this.unitOptionsMediator = unitOptionsMediator;
            this.dimStylesMediator = dimStylesMediator;
            page.resetMeasurementEdits();
            setLocalizationMode(2);
            page.initForm();
            page.initUIScheme();
            // Fills the dimension-style list. onDimensionStyleChanged was already attached in
            // initForm, but the rebuild runs with insideChange set, so the initial selection is
            // not written back to dimStylesMediator.
            page.initResources();
            setLayout(0);
            setHelpID("Unit");
            // Creates the helper that the next line calls.
            page.initMediator(mediator);
            // Copies the current mediator values into every control.
            helper.updatePageHelper(null);
		}
		
		/// <summary>
		/// Discards pending changes held by the annotation mediator.
		/// </summary>
		public virtual void cancelChanges()
		{
			mediator.cancel();
		}
		
		/// <summary>
		/// Writes pending changes held by the annotation mediator.
		/// </summary>
		public virtual void commitChanges()
		{
			mediator.commit();
		}
		
		/// <summary>
		/// Only the annotation mediator's data is consulted. The show-equations flag and the
		/// current dimension style are written straight to the unit and dimension-style mediators
		/// by their handlers and do not affect this result.
		/// </summary>
		public virtual bool hasChanged()
		{
			return mediator.hasDataChanged();
		}
		
		/// <summary>
		/// Always true; whether OK is enabled comes from the helper's canEnableOk instead.
		/// </summary>
		public virtual bool canCommit()
		{
			return true;
		}
		
		/// <summary>
		/// Besides disposing the base control and the component container, unregisters the unit
		/// observer so later unit notifications no longer reach this page.
		/// </summary>
		public override void dispose()
		{
			base.dispose();
			components.dispose();
			unitOptionsMediator.deleteObserver(unitOptionsMediatorObserver);
		}
		
		/// <summary>
		/// Once the control exists, the page is repopulated from the mediators, and then
		/// checkDialogOk is called on the helper.
		/// </summary>
		public override void onCreateControl()
		{
			base.onCreateControl();
			helper.updatePageHelper(null);
			helper.checkDialogOk();
		}
		
		/// <summary>
		/// Appends a ComboBoxHelper that pairs the display name with the boxed value, and selects
		/// the new item when its value equals selectionValue. Example: adding (A, 3) then (B, 7)
		/// with selectionValue 7 selects index 2 - 1 = 1. If no value matches, the selection is
		/// left as it was. If several values match, the last one added stays selected.
		/// </summary>
		private void addEntryToComboBox(FlatComboBox comboBox, System.String name, int value, int selectionValue)
		{
			
			comboBox.addItem(new ComboBoxHelper(name, new java.lang.Integer(value)));
			
			if (value == selectionValue)
			{
				comboBox.setSelectedIndex(comboBox.getItemCount() - 1);
			}
		}
		
		/// <summary>
		/// Links the edits and combos to their caption labels and attaches the arrow style, arrow
		/// width, arrow length, datum width and BOM size handlers. The handlers for the other
		/// controls are attached in initForm.
		/// </summary>
		private void initUIScheme()
		{
            annotationArrowLengthEdit.setCaptionLabel(annotationArrowLengthLabel);
            annotationArrowWidthEdit.setCaptionLabel(annotationArrowWidthLabel);
            annotationArrowComboBox.setCaptionLabel(annotationArrowTypeLabel);
            dimensionsStyleComboBox.setCaptionLabel(dimensionStyleLabel);
            
            // The arrow style handler is attached here rather than in initForm, together with
            // turning off the tail in the arrow preview.
            annotationArrowComboBox.addOnSelectedIndexChanged(new EventHandler(this, "onArrowStyleChanged"));
            annotationArrowComboBox.setHasTail(false);
            
            annotationArrowWidthEdit.addOnValueChanged(new EventHandler(this, "onArrowWidthValueChanged"));
            annotationArrowWidthEdit.setSpinnerWidth(16);
            // The annotation width edit gets a 16-pixel spinner and rejects equations. The
            // matching settings for the length edit are applied in initResources.
            annotationArrowWidthEdit.setAcceptEquations(false);
            
            annotationArrowLengthEdit.addOnValueChanged(new EventHandler(this, "onArrowLengthValueChanged"));
            
            // Only the datum arrow combo's tail is set here; its selection handler is attached in
            // initForm.
            datumArrowTypeFigureComboBox.setHasTail(false);
            datumArrowWidthEdit.addOnValueChanged(new EventHandler(this, "onDatumArrowWidthValueChanged"));
            
            bomCalloutSizeEdit.addOnValueChanged(new EventHandler(this, "onBomCalloutSizeValueChanged"));
		}
		
		/// <summary>
		/// Gives the arrow length edit the same spinner width and equation setting as the width
		/// edit, then fills the dimension-style list.
		/// </summary>
		private void initResources()
		{
            AnnotationOptionsPage page = this;
            
            annotationArrowLengthEdit.setSpinnerWidth(16);
            annotationArrowLengthEdit.setAcceptEquations(false);
            
            page.initDimensionStylesComboBox();
		}
		
		/// <summary>
		/// Rebuilds the dimension-style combo from the mediator's sequence of (name, Integer id)
		/// pairs and selects the entry whose id equals the current workspace style's id.
		/// </summary>
		private void initDimensionStylesComboBox()
		{
			AnnotationOptionsPage annoPage = this;
			
            com.fenvovio.jgl.Sequence dimStyleNamesIds = dimStylesMediator.getDimensionStyleNameIdPairs();
			
			int currentDimStyleId = dimStylesMediator.getCurrentWorkspaceDimStyle().getId().intValue();
			// Keeps onDimensionStyleChanged from writing back the selection changes that removeAll
			// and the new entries cause.
			insideChange = true;
            // beginUpdate and endUpdate bracket the clear and refill as one batch.
            dimensionsStyleComboBox.beginUpdate();
			dimensionsStyleComboBox.removeAll();
			
            bool hasMoreStyles;
			// The do/while reads hasMoreElements before touching an element, so an empty sequence
			// leaves the combo empty and exits after one pass. Each pair's first element is cast
			// to String and its second to Integer, so other types would throw an
			// InvalidCastException.
			com.fenvovio.jgl.ForwardIterator fw = dimStyleNamesIds.start();
			
			do 
			{
				hasMoreStyles = fw.hasMoreElements();
				
				if (hasMoreStyles)
				{
					com.fenvovio.jgl.Pair dimStyleIds = (com.fenvovio.jgl.Pair) fw.get();
					annoPage.addEntryToComboBox(dimensionsStyleComboBox, (System.String) dimStyleIds.first, ((java.lang.Integer) dimStyleIds.second).intValue(), currentDimStyleId);
                    // Moves to the next pair; without this the loop would add the same pair
                    // forever.
                    fw.advance();
				}
			}
			while (hasMoreStyles);
			
            dimensionsStyleComboBox.endUpdate();
			insideChange = false;
		}
		
		/// <summary>
		/// Stores the annotation mediator, builds the helper around it, and subscribes the unit
		/// observer. dispose depends on the observer field set here.
		/// </summary>
		private void initMediator(AnnotationOptionsMediator mediator)
		{
			this.mediator = mediator;
			
			helper = new AnnotationPageHelper(this, this, mediator, mediator);
			
			unitOptionsMediatorObserver = new UnitOptionsObserver(this);
			unitOptionsMediator.addObserver(unitOptionsMediatorObserver);
		}
		
		/// <summary>
		/// Copies values from all three mediators into the controls. It returns at once if an edit
		/// is in progress, and holds the flag while setting controls so handlers fired by these
		/// setters do nothing.
		/// </summary>
		private void populate()
		{
            
            if (insideChange)
			{}
			else
			{
                
                insideChange = true;

                
                // Selects by the current style's Integer id, not by list position.
                dimensionsStyleComboBox.setSelectedHelper(dimStylesMediator.getCurrentWorkspaceDimStyle().getId());

                // This flag comes from the unit mediator; every other value below comes from the
                // annotation mediator.
                showEquationsCheckBox.setChecked(unitOptionsMediator.getShowEquations());

                bomCalloutShapeComboBox.setSelectedShape(mediator.getBOMShape());
                bomCalloutSizeEdit.setValue(mediator.getBOMSize());
                // Fonts are stored as FontDescription values and converted with getFont for the
                // button.
                bomCalloutFontButton.setFont(mediator.getBOMFontDescription().getFont());
                annotationArrowComboBox.setSelectedArrowStyle(mediator.getAnnotationArrowStyle());
                annotationArrowLengthEdit.setValue(mediator.getAnnotationArrowLength());
                annotationArrowWidthEdit.setValue(mediator.getAnnotationArrowWidth());
                annotationBentLeaderCheck.setChecked(mediator.getAnnotationBentLeader());
                annotationFontButton.setFont(mediator.getAnnotationFontDescription().getFont());
                datumArrowTypeFigureComboBox.setSelectedArrowStyle(mediator.getDatumArrowStyle());
                datumArrowWidthEdit.setValue(mediator.getDatumArrowWidth());
                insideChange = false;
			}
		}
		
		/// <summary>
		/// Every handler below follows the same pattern. It returns if the page is already writing;
		/// otherwise it sets the flag, pushes one control value to a mediator and clears the flag,
		/// so a mediator notification that repopulates the page cannot re-enter the handler.
		/// </summary>
		private void onAnnotationBentLeaderCheckChanged(System.Object source, Event @event)
		{
			if (insideChange)
			{}
			else
			{
				insideChange = true;
				
				mediator.setAnnotationBentLeader(annotationBentLeaderCheck.getChecked());
				insideChange = false;
			}
		}
		
		/// <summary>
		/// Unlike the other toggles, this one goes to the unit mediator.
		/// </summary>
		private void onShowEquationsCheckChanged(System.Object source, Event @event)
		{
			if (insideChange)
			{}
			else
			{
				insideChange = true;
				
				unitOptionsMediator.setShowEquations(showEquationsCheckBox.getChecked());
				insideChange = false;
			}
		}
		
		/// <summary>
		/// Wraps the chosen Font in a new FontDescription before passing it to the mediator.
		/// </summary>
		private void onAnnotationFontChanged(System.Object source, Event @event)
		{
			if (insideChange)
			{}
			else
			{
				insideChange = true;
				Font newFont = annotationFontButton.getFont();
                mediator.setAnnotationFontDescription(new FontDescription(newFont));
                insideChange = false;
			}
		}
		
		/// <summary>
		/// A negative selection is sent as 0. Example: if getSelectedArrowStyle returns -1,
		/// setAnnotationArrowStyle(0) is called; if it returns 3, 3 is passed through.
		/// </summary>
		private void onArrowStyleChanged(System.Object source, Event @event)
		{
            if (insideChange)
			{}
			else
			{
				insideChange = true;
				
				int selectedArrowStyle = annotationArrowComboBox.getSelectedArrowStyle();
				mediator.setAnnotationArrowStyle(selectedArrowStyle >= 0 ? selectedArrowStyle : 0);
				insideChange = false;
			}
		}
		
		/// <summary>
		/// getDoubleValue reads the edit through the parser provider installed in
		/// resetMeasurementEdits.
		/// </summary>
		private void onArrowLengthValueChanged(System.Object source, Event @event)
		{
			if (insideChange)
			{}
			else
			{
				insideChange = true;
				
				mediator.setAnnotationArrowLength(annotationArrowLengthEdit.getDoubleValue());
				insideChange = false;
			}
		}
		
		private void onArrowWidthValueChanged(System.Object source, Event @event)
		{
			if (insideChange)
			{}
			else
			{
				insideChange = true;
				
				mediator.setAnnotationArrowWidth(annotationArrowWidthEdit.getDoubleValue());
				insideChange = false;
			}
		}
		
		/// <summary>
		/// Same font wrapping as onAnnotationFontChanged, for the BOM callout.
		/// </summary>
		private void onBomCalloutFontChanged(System.Object source, Event @event)
		{
			if (insideChange)
			{}
			else
			{
				insideChange = true;
				
				Font newFont = bomCalloutFontButton.getFont();
				mediator.setBOMFontDescription(new FontDescription(newFont));
				insideChange = false;
			}
		}
		
		private void onBomCalloutSizeValueChanged(System.Object source, Event @event)
		{
			if (insideChange)
			{}
			else
			{
				insideChange = true;
				
				mediator.setBOMSize(bomCalloutSizeEdit.getDoubleValue());
				insideChange = false;
			}
		}
		
		/// <summary>
		/// Same clamping as the arrow style: a negative shape index becomes 0.
		/// </summary>
		private void onBomShapeChanged(System.Object source, Event @event)
		{
			if (insideChange)
			{}
			else
			{
				insideChange = true;
				
				int selectedCalloutShape = bomCalloutShapeComboBox.getSelectedCalloutShape();
				mediator.setBOMShape(selectedCalloutShape >= 0 ? selectedCalloutShape : 0);
				insideChange = false;
			}
		}
		
		/// <summary>
		/// Same clamping for the datum arrow: a negative style becomes 0.
		/// </summary>
		private void onDatumArrowStyleChanged(System.Object source, Event @event)
		{
			if (insideChange)
			{}
			else
			{
				insideChange = true;
				
				int selectedArrowStyle = datumArrowTypeFigureComboBox.getSelectedArrowStyle();
				mediator.setDatumArrowStyle(selectedArrowStyle >= 0 ? selectedArrowStyle : 0);
				insideChange = false;
			}
		}
		
		private void onDatumArrowWidthValueChanged(System.Object source, Event @event)
		{
			if (insideChange)
			{}
			else
			{
				insideChange = true;
				
				mediator.setDatumArrowWidth(datumArrowWidthEdit.getDoubleValue());
				insideChange = false;
			}
		}
		
		/// <summary>
		/// Installs the unit mediator as parser provider on all four distance edits, then applies
		/// the current format and increment. The constructor runs this before the values are first
		/// set.
		/// </summary>
		private void resetMeasurementEdits()
		{
			AnnotationOptionsPage annoPage = this;
			
			annotationArrowWidthEdit.setParserProvider(unitOptionsMediator);
			annotationArrowLengthEdit.setParserProvider(unitOptionsMediator);
			datumArrowWidthEdit.setParserProvider(unitOptionsMediator);
			bomCalloutSizeEdit.setParserProvider(unitOptionsMediator);
			annoPage.resetUnitsFormat();
		}
		
		/// <summary>
		/// Reads the Integer id stored in the selected ComboBoxHelper and makes that style current
		/// for the workspace.
		/// </summary>
		private void onDimensionStyleChanged(System.Object source, Event @event)
		{
			if (insideChange)
			{}
			else
			{
				insideChange = true;

                java.lang.Integer dimStyleId = (java.lang.Integer)((ComboBoxHelper)dimensionsStyleComboBox.getSelectedItem()).getValue();
				dimStylesMediator.setCurrentWorkspaceDimStyle(dimStyleId);
				
				// The style is read back from dimStylesMediator after it is set, so the unit
				// mediator is synchronized with the style object rather than the bare id.
				unitOptionsMediator.synchronizeWithDimStyle(dimStylesMediator.getCurrentWorkspaceDimStyle());
				insideChange = false;
			}
		}
		
		/// <summary>
		/// Runs at construction and whenever UnitOptionsObserver sees a units change. It resets the
		/// format of all four distance edits and gives them one shared spinner increment.
		/// </summary>
		private void resetUnitsFormat()
		{
            annotationArrowWidthEdit.resetFormat();
            annotationArrowLengthEdit.resetFormat();
            datumArrowWidthEdit.resetFormat();
            bomCalloutSizeEdit.resetFormat();
            
            // One value drives all four spinners; for example, if the mediator returns 0.5, every
            // spinner steps by 0.5.
            double opvDistanceIncrementsInMM = unitOptionsMediator.getDistanceIncrementsInMM();
			
            annotationArrowWidthEdit.setSpinnerIncrement(opvDistanceIncrementsInMM);
			annotationArrowLengthEdit.setSpinnerIncrement(opvDistanceIncrementsInMM);
			datumArrowWidthEdit.setSpinnerIncrement(opvDistanceIncrementsInMM);
			bomCalloutSizeEdit.setSpinnerIncrement(opvDistanceIncrementsInMM);
		}
		
		/// <summary>
		/// Like each setter below, this updates its control only when the page is not itself
		/// writing to the mediator, so an edit in progress is never overwritten by a value echoed
		/// back.
		/// </summary>
		private void setAnnotationBentLeader(bool annotationBentLeader)
		{
			if (!insideChange)
			{
				annotationBentLeaderCheck.setChecked(annotationBentLeader);
			}
		}
		
		private void setArrowLength(double arrowLength)
		{
			if (!insideChange)
			{
				annotationArrowLengthEdit.setValue(arrowLength);
			}
		}
		
		private void setArrowWidth(double arrowWidth)
		{
			if (!insideChange)
			{
				annotationArrowWidthEdit.setValue(arrowWidth);
			}
		}
		
		private void setArrowStyle(int arrowStyle)
		{
			if (!insideChange)
			{
				annotationArrowComboBox.setSelectedArrowStyle(arrowStyle);
			}
		}
		
		/// <summary>
		/// Applies only to the annotation font button; the BOM button has its own setter below.
		/// </summary>
		private void setFont(FontDescription fontDescription)
		{
			if (!insideChange)
			{
				annotationFontButton.setFont(fontDescription.getFont());
			}
		}
		
		private void setBomCalloutSize(double bomCalloutSize)
		{
			if (!insideChange)
			{
				bomCalloutSizeEdit.setValue(bomCalloutSize);
			}
		}
		
		private void setBomCalloutShape(int bomCalloutShape)
		{
			if (!insideChange)
			{
				bomCalloutShapeComboBox.setSelectedShape(bomCalloutShape);
			}
		}
		
		/// <summary>
		/// BOM counterpart of setFont, converting the description with getFont.
		/// </summary>
		private void setBomCalloutFont(FontDescription fontDescription)
		{
			if (!insideChange)
			{
                bomCalloutFontButton.setFont(fontDescription.getFont());
			}
		}
		
		private void setDatumArrowWidth(double datumArrowWidth)
		{
			if (!insideChange)
			{
                datumArrowWidthEdit.setValue(datumArrowWidth);
			}
		}
		
		private void setDatumArrowStyle(int datumArrowStyle)
		{
			if (!insideChange)
			{
				datumArrowTypeFigureComboBox.setSelectedArrowStyle(datumArrowStyle);
			}
		}
		
		/// <summary>
		/// Sets size, position, tab order and localized text for every control. It attaches the
		/// handlers for dimension style, show equations, BOM shape, BOM font, bent leader,
		/// annotation font and datum arrow style, then parents the controls to the page and the
		/// group boxes.
		/// </summary>
		private void  initForm()
        {
            //
            // AnnotationOptionsPage
            //
            this.setSize(new Point(595, 261));
            // 
            // dimensionOptionsGroupBox
            //
            this.dimensionOptionsGroupBox.setControlID("dimensionOptionsGroupBox");
            this.dimensionOptionsGroupBox.setLocation(new Point(8, 8));
            this.dimensionOptionsGroupBox.setSize(new Point(266, 66));
            // Each group box takes the current tabCounter value and advances it, so the groups tab
            // in the order they are configured here: dimension, BOM, annotation, datum.
            this.dimensionOptionsGroupBox.setTabIndex(this.tabCounter++);
            this.dimensionOptionsGroupBox.setTabStop(false);
            this.dimensionOptionsGroupBox.setText(LString.getLocalizedString("DLG_DESIGN_DIMENSION_COLOR"));
            // 
            // dimensionStyleLabel
            //
            this.dimensionStyleLabel.setControlID("dimensionStyleLabel");
            this.dimensionStyleLabel.setLocation(new Point(8, 16));
            this.dimensionStyleLabel.setSize(new Point(85, 16));
            this.dimensionStyleLabel.setTabStop(false);
            this.dimensionStyleLabel.setText(LString.getLocalizedString("RENVONIX_DEFAULT_STYLE"));
            // 
            // dimensionsStyleComboBox
            //
            this.dimensionsStyleComboBox.setControlID("dimensionsStyleComboBox");
            this.dimensionsStyleComboBox.setLocation(new Point(98, 16));
            this.dimensionsStyleComboBox.setSize(new Point(158, 16));
            // Child tab indexes count from 0 inside each group box.
            this.dimensionsStyleComboBox.setTabIndex(0);
            this.dimensionsStyleComboBox.setStyle(ComboBoxStyle.DROPDOWNLIST);
            this.dimensionsStyleComboBox.addOnSelectedIndexChanged(new EventHandler(this, "onDimensionStyleChanged"));
            //
            // showEquationsCheckBox
            //
            this.showEquationsCheckBox.setControlID("showEquationsCheckBox");
            this.showEquationsCheckBox.setLocation(new Point(10, 40));
            this.showEquationsCheckBox.setSize(new Point(250, 16));
            this.showEquationsCheckBox.setTabIndex(1);
            this.showEquationsCheckBox.setTabStop(true);
            this.showEquationsCheckBox.setText(LString.getLocalizedString("DLG_GeneralOptionsPage_565"));
            this.showEquationsCheckBox.addOnCheckedChanged(new EventHandler(this, "onShowEquationsCheckChanged"));

            //
            // bomCalloutGroupBox
            //
            this.bomCalloutGroupBox.setControlID("bomCalloutGroupBox");
            this.bomCalloutGroupBox.setLocation(new Point(7, 79));
            this.bomCalloutGroupBox.setSize(new Point(266, 100));
            this.bomCalloutGroupBox.setTabIndex(this.tabCounter++);
            this.bomCalloutGroupBox.setTabStop(false);
            this.bomCalloutGroupBox.setText(LString.getLocalizedString("RENVONIX_BOM_CALLOUT"));
            //
            // bomCalloutShapeLabel
            //
            this.bomCalloutShapeLabel.setControlID("bomCalloutShapeLabel");
            this.bomCalloutShapeLabel.setLocation(new Point(8, 16));
            this.bomCalloutShapeLabel.setSize(new Point(120, 16));
            this.bomCalloutShapeLabel.setTabStop(false);
            this.bomCalloutShapeLabel.setText(LString.getLocalizedString("RENVONIX_SHAPE"));
            //
            // bomCalloutShapeComboBox
            //
            this.bomCalloutShapeComboBox.setControlID("bomCalloutShapeComboBox");
            this.bomCalloutShapeComboBox.setLocation(new Point(128, 16));
            this.bomCalloutShapeComboBox.setSize(new Point(128, 21));
            this.bomCalloutShapeComboBox.setTabIndex(0);
            this.bomCalloutShapeComboBox.setText("");
            this.bomCalloutShapeComboBox.addOnSelectedIndexChanged(new EventHandler(this, "onBomShapeChanged"));
            //
            // bomCalloutSizeLabel
            //
            this.bomCalloutSizeLabel.setControlID("bomCalloutSizeLabel");
            this.bomCalloutSizeLabel.setLocation(new Point(8, 42));
            this.bomCalloutSizeLabel.setSize(new Point(120, 16));
            this.bomCalloutSizeLabel.setTabStop(false);
            this.bomCalloutSizeLabel.setText(LString.getLocalizedString("RENVONIX_SIZE"));
            //
            // bomCalloutSizeEdit
            //
            this.bomCalloutSizeEdit.setControlID("bomCalloutSizeEdit");
            this.bomCalloutSizeEdit.setLocation(new Point(128, 40));
            this.bomCalloutSizeEdit.setSize(new Point(128, 21));
            this.bomCalloutSizeEdit.setTabIndex(1);
            this.bomCalloutSizeEdit.setText("");
            //
            // bomCalloutFontButton
            //
            this.bomCalloutFontButton.setControlID("bomCalloutFontButton");
            this.bomCalloutFontButton.setLocation(new Point(8, 64));
            this.bomCalloutFontButton.setSize(new Point(250, 28));
            this.bomCalloutFontButton.setTabIndex(2);
            this.bomCalloutFontButton.setText(LString.getLocalizedString("RENVONIX_FONT_1"));
            this.bomCalloutFontButton.setDialogResult(DialogResult.NONE);
            // A default font for the first display; populate later replaces it with the mediator's
            // font.
            this.bomCalloutFontButton.setFont(new Font(LString.getLocalizedString("RENVONIX_ARIAL"), 9f, 8, 400, false, false, false, 1, 0));
            this.bomCalloutFontButton.addOnFontChanged(new EventHandler(this, "onBomCalloutFontChanged"));
            //
            // annotationGenerationOptionsGroupBox
            //
            this.annotationGenerationOptionsGroupBox.setControlID("annotationGenerationOptionsGroupBox");
            this.annotationGenerationOptionsGroupBox.setLocation(new Point(284, 8));
            this.annotationGenerationOptionsGroupBox.setSize(new Point(266, 146));
            this.annotationGenerationOptionsGroupBox.setTabIndex(this.tabCounter++);
            this.annotationGenerationOptionsGroupBox.setTabStop(false);
            this.annotationGenerationOptionsGroupBox.setText(LString.getLocalizedString("RENVONIX_ANNOTATION_OPTIONS"));
            //
            // annotationArrowTypeLabel
            //
            this.annotationArrowTypeLabel.setControlID("annotationArrowTypeLabel");
            this.annotationArrowTypeLabel.setLocation(new Point(8, 16));
            this.annotationArrowTypeLabel.setSize(new Point(120, 16));
            this.annotationArrowTypeLabel.setTabStop(false);
            this.annotationArrowTypeLabel.setText(LString.getLocalizedString("TYPE_LABEL"));
            //
            // annotationArrowComboBox
            //
            this.annotationArrowComboBox.setControlID("annotationArrowComboBox");
            this.annotationArrowComboBox.setBackColor(Color.WINDOW);
            this.annotationArrowComboBox.setLocation(new Point(128, 16));
            this.annotationArrowComboBox.setSize(new Point(128, 21));
            this.annotationArrowComboBox.setTabIndex(0);
            this.annotationArrowComboBox.setText("");
            //
            // annotationArrowWidthLabel
            //
            this.annotationArrowWidthLabel.setControlID("annotationArrowWidthLabel");
            this.annotationArrowWidthLabel.setLocation(new Point(8, 42));
            this.annotationArrowWidthLabel.setSize(new Point(120, 16));
            this.annotationArrowWidthLabel.setTabStop(false);
            this.annotationArrowWidthLabel.setText(LString.getLocalizedString("WIDTH_LABEL"));
            //
            // annotationArrowWidthEdit
            //
            this.annotationArrowWidthEdit.setControlID("annotationArrowWidthEdit");
            this.annotationArrowWidthEdit.setLocation(new Point(128, 40));
            this.annotationArrowWidthEdit.setSize(new Point(128, 20));
            this.annotationArrowWidthEdit.setTabIndex(1);
            this.annotationArrowWidthEdit.setText(LString.getLocalizedString("DLG_DimensionPropertiesPage_1156"));
            //
            // annotationArrowLengthLabel
            //
            this.annotationArrowLengthLabel.setControlID("annotationArrowLengthLabel");
            this.annotationArrowLengthLabel.setLocation(new Point(8, 66));
            this.annotationArrowLengthLabel.setSize(new Point(120, 16));
            this.annotationArrowLengthLabel.setTabStop(false);
            this.annotationArrowLengthLabel.setText(LString.getLocalizedString("DLG_LinePlugin_999"));
            //
            // annotationArrowLengthEdit
            //
            this.annotationArrowLengthEdit.setControlID("annotationArrowLengthEdit");
            this.annotationArrowLengthEdit.setLocation(new Point(128, 62));
            this.annotationArrowLengthEdit.setSize(new Point(128, 20));
            this.annotationArrowLengthEdit.setTabIndex(2);
            this.annotationArrowLengthEdit.setText(LString.getLocalizedString("RENVONIX_DLG_DIMENS"));
            //
            // annotationBentLeaderCheck
            //
            this.annotationBentLeaderCheck.setControlID("annotationBentLeaderCheck");
            this.annotationBentLeaderCheck.setLocation(new Point(8, 90));
            this.annotationBentLeaderCheck.setSize(new Point(250, 16));
            this.annotationBentLeaderCheck.setTabIndex(3);
            // This check is left out of keyboard tab navigation, unlike the show-equations box and
            // the datum width edit.
            this.annotationBentLeaderCheck.setTabStop(false);
            this.annotationBentLeaderCheck.setText(LString.getLocalizedString("RENVONIX_BENT_LEADER"));
            this.annotationBentLeaderCheck.addOnCheckedChanged(new EventHandler(this, "onAnnotationBentLeaderCheckChanged"));
            //
            // annotationFontButton
            //
            this.annotationFontButton.setControlID("annotationFontButton");
            this.annotationFontButton.setLocation(new Point(8, 110));
            this.annotationFontButton.setSize(new Point(250, 28));
            this.annotationFontButton.setTabIndex(4);
            this.annotationFontButton.setText(LString.getLocalizedString("RENVONIX_FONT_1"));
            this.annotationFontButton.setDialogResult(DialogResult.NONE);
            this.annotationFontButton.setFont(new Font(LString.getLocalizedString("RENVONIX_ARIAL"), 9f, 8, 400, false, false, false, 1, 0));
            this.annotationFontButton.addOnFontChanged(new EventHandler(this, "onAnnotationFontChanged"));
            //
            // datumGroupBox
            //
            this.datumGroupBox.setControlID("datumGroupBox");
            this.datumGroupBox.setLocation(new Point(284, 158));
            this.datumGroupBox.setSize(new Point(266, 74));
            this.datumGroupBox.setTabIndex(this.tabCounter++);
            this.datumGroupBox.setTabStop(false);
            this.datumGroupBox.setText(LString.getLocalizedString("RENVONIX_DATUM"));
            //
            // datumArrowTypeLabel
            //
            this.datumArrowTypeLabel.setControlID("datumArrowTypeLabel");
            this.datumArrowTypeLabel.setLocation(new Point(8, 18));
            this.datumArrowTypeLabel.setSize(new Point(120, 16));
            this.datumArrowTypeLabel.setTabStop(false);
            this.datumArrowTypeLabel.setText(LString.getLocalizedString("RENVONIX_ARROW_STYLE_2"));
            //
            // datumArrowTypeFigureComboBox
            //
            this.datumArrowTypeFigureComboBox.setControlID("datumArrowTypeFigureComboBox");
            this.datumArrowTypeFigureComboBox.setBackColor(Color.WINDOW);
            this.datumArrowTypeFigureComboBox.setLocation(new Point(128, 16));
            this.datumArrowTypeFigureComboBox.setSize(new Point(128, 21));
            this.datumArrowTypeFigureComboBox.setTabIndex(0);
            this.datumArrowTypeFigureComboBox.setText("");
            this.datumArrowTypeFigureComboBox.addOnSelectedIndexChanged(new EventHandler(this, "onDatumArrowStyleChanged"));
            //
            // datumSizeLabel
            //
            this.datumSizeLabel.setControlID("datumSizeLabel");
            this.datumSizeLabel.setLocation(new Point(8, 44));
            this.datumSizeLabel.setSize(new Point(120, 16));
            this.datumSizeLabel.setTabStop(false);
            this.datumSizeLabel.setText(LString.getLocalizedString("RENVONIX_ARROW_SIZE"));
            //
            // datumArrowWidthEdit
            //
            this.datumArrowWidthEdit.setControlID("datumArrowWidthEdit");
            this.datumArrowWidthEdit.setLocation(new Point(128, 42));
            this.datumArrowWidthEdit.setSize(new Point(128, 20));
            this.datumArrowWidthEdit.setTabIndex(2);
            this.datumArrowWidthEdit.setTabStop(true);
            this.datumArrowWidthEdit.setText("");
            
            // Only the four group boxes are direct children of the page; all other controls belong
            // to a group and are positioned within it.
            this.setNewControls(new Control[]
            {
                this.dimensionOptionsGroupBox,
                this.bomCalloutGroupBox,
                this.annotationGenerationOptionsGroupBox,
                this.datumGroupBox
            });
            this.dimensionOptionsGroupBox.setNewControls(new Control[]
            {
                this.dimensionStyleLabel,
                this.dimensionsStyleComboBox,
                this.showEquationsCheckBox
            });
            // The order of this array differs from the tab order; keyboard order follows the
            // setTabIndex values set above.
            this.annotationGenerationOptionsGroupBox.setNewControls(new Control[]
            {
                this.annotationArrowLengthLabel,
                this.annotationArrowLengthEdit,
                this.annotationArrowWidthLabel,
                this.annotationArrowWidthEdit,
                this.annotationArrowTypeLabel,
                this.annotationArrowComboBox,
                this.annotationBentLeaderCheck,
                this.annotationFontButton
            });
            this.bomCalloutGroupBox.setNewControls(new Control[]
            {
                this.bomCalloutShapeLabel,
                this.bomCalloutShapeComboBox,
                this.bomCalloutSizeLabel,
                this.bomCalloutSizeEdit,
                this.bomCalloutFontButton
            });
            this.datumGroupBox.setNewControls(new Control[]
            {
                this.datumArrowTypeLabel,
                this.datumArrowTypeFigureComboBox,
                this.datumSizeLabel,
                this.datumArrowWidthEdit
            });
		}
	}
}
