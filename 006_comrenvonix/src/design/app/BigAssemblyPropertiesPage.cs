/*
 * Builds a settings page for big-assembly display behaviour and curve smoothness, and keeps its
 * controls in step with two mediators. Check boxes, a pause-length slider and an integer edit
 * write user changes straight into BigAssemblyPropertiesMediator or UnitOptionsMediator. Going the
 * other way, updateAllValues copies the mediator values back into the controls. It runs when the
 * page helper is first updated and whenever the unit options mediator notifies its observer. The
 * slider works in indexes into a fixed table of millisecond lengths, so values are mapped both
 * ways between index and milliseconds.
 */
using System;
using com.renvonix.utils;
using java.util;
using com.renvonix.client;
using com.renvonix.design.client;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.ms.wfc.core;
using com.ms.wfc.ui;

namespace com.renvonix.design.app
{
	
	/// <summary>
	/// The page registers an observer with the unit options mediator when it is built, and removes
	/// it again in dispose.
	/// </summary>
	public class BigAssemblyPropertiesPage : StandardPage
	{
		
		
		/// <summary>
		/// Pause lengths in milliseconds, in ascending order, that the slider can choose from;
		/// slider index i selects msLengths[i].
		/// </summary>
		private static readonly int[] msLengths;
		
		/// <summary>
		/// Starting slider index before any mediator value is loaded; index 2 selects 250 ms in
		/// msLengths.
		/// </summary>
		private const int DEFAULT_MILLISECOND_INDEX = 2;
		
		private BigAssemblyPropertiesMediator mediator;
		
		private UnitOptionsMediator unitOptionsMediator;
		
		/// <summary>
		/// Read only by enableBAMControls; when false, every control in the options group is
		/// disabled.
		/// </summary>
		private System.Boolean allowBAMModifications;
		
		private com.renvonix.ui.PageHelper pageHelper;
		
		/// <summary>
		/// Created in the constructor before initMediator registers it, so the reference handed to
		/// addObserver and later to deleteObserver is the same instance.
		/// </summary>
		private Observer observer;
		
		/// <summary>
		/// Disposed together with the page in dispose.
		/// </summary>
		private com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
		
		private FlatGroupBox optionsGroup = new FlatGroupBox();
		
		private FlatCheckBox coarseDisplayCheck = new FlatCheckBox();
		
		private FlatCheckBox removeDetailsCheck = new FlatCheckBox();
		
		private FlatCheckBox removeEdgesCheck = new FlatCheckBox();
		
		private FlatCheckBox mousePauseCheck = new FlatCheckBox();
		
		private FlatLabel pauseLengthLabel = new FlatLabel();
		
		private FlatTrackBar pauseLengthSlider = new FlatTrackBar();
		
		private FlatLabel shorterLabel = new FlatLabel();
		
		private FlatLabel oneHundredMSLabel = new FlatLabel();
		
		private FlatLabel twoFiftyMSLabel = new FlatLabel();
		
		private FlatLabel fiveHundredMSLabel = new FlatLabel();
		
		private FlatLabel sevenFiftyMSLabel = new FlatLabel();
		
		private FlatLabel longerLabel = new FlatLabel();
		
		private FlatGroupBox generalDesignCurveSmoothnessGroupBox = new FlatGroupBox();
		
		private FlatLabel minimalSegmentsPerCircleLabel = new FlatLabel();
		
		private IntegerEdit minimalSegmentsPerCircleEdit = new IntegerEdit();

		/// <summary>
		/// Forwards to the big-assembly mediator only; this method makes no call on the unit
		/// options mediator.
		/// </summary>
		public virtual void  cancelChanges()
		{
			mediator.cancel();
		}

		/// <summary>
		/// Order matters here. The edit gets its engineering context before initForm configures it.
		/// initResources runs after initForm because initForm sets the smoothness group and label
		/// text to empty, and running it first would blank the localized text. initMediator comes
		/// last so its first refresh overwrites the default check states and values set by
		/// initForm.
		/// </summary>
		public BigAssemblyPropertiesPage(BigAssemblyPropertiesMediator mediator, UnitOptionsMediator unitOptionsMediator, System.Boolean allowBAMModifications)
		{
			this.observer = new UnitOptionsObserver(this);
			this.allowBAMModifications = allowBAMModifications;
			setLocalizationMode(2);
			minimalSegmentsPerCircleEdit.setContext(mediator.getEngineeringContext());
			initForm();
			initResources();
			initMediator(mediator, unitOptionsMediator);
			setLayout(0);
		}

		/// <summary>
		/// Also takes the edit's caption from the label, so the label text must be set before
		/// setCaptionLabel is called.
		/// </summary>
		private void  initResources()
		{
			generalDesignCurveSmoothnessGroupBox.setText(LString.getLocalizedString("DLG_DesignPropertiesPage_1308"));
			minimalSegmentsPerCircleLabel.setText(LString.getLocalizedString("DLG_GeneralOptionsPage_SEGMENTS_PER_CIRCLE"));
			minimalSegmentsPerCircleEdit.setCaptionLabel(minimalSegmentsPerCircleLabel);
			enableBAMControls();
		}
		
		/// <summary>
		/// Only the options group and its children are toggled; the curve smoothness group stays
		/// enabled either way.
		/// </summary>
		private void  enableBAMControls()
		{
			optionsGroup.setEnabled(allowBAMModifications);
			longerLabel.setEnabled(allowBAMModifications);
			shorterLabel.setEnabled(allowBAMModifications);
			pauseLengthSlider.setEnabled(allowBAMModifications);
			pauseLengthLabel.setEnabled(allowBAMModifications);
			mousePauseCheck.setEnabled(allowBAMModifications);
			removeDetailsCheck.setEnabled(allowBAMModifications);
			removeEdgesCheck.setEnabled(allowBAMModifications);
			coarseDisplayCheck.setEnabled(allowBAMModifications);
		}
		
		
		/// <summary>
		/// The mediator fields are assigned before the helper is created and updated, because
		/// updatePageHelper calls updateAllValues, which reads both fields.
		/// </summary>
		private void  initMediator(BigAssemblyPropertiesMediator bamPropertiesMediator, UnitOptionsMediator unitOptionsMediator)
		{
			this.mediator = bamPropertiesMediator;
			this.unitOptionsMediator = unitOptionsMediator;
			pageHelper = new PropertiesPageHelper(this, this, mediator, unitOptionsMediator);
			unitOptionsMediator.addObserver(observer);
			// Performs the first load of mediator values into the controls.
			pageHelper.updatePageHelper(null);
		}
		
		/// <summary>
		/// Pulls every displayed value from the mediators; it is called from the page helper and
		/// from the unit options observer.
		/// </summary>
		private void  updateAllValues()
		{
			coarseDisplayCheck.setChecked(mediator.getCoarseDisplay());
			removeDetailsCheck.setChecked(mediator.getRemoveDetails());
			removeEdgesCheck.setChecked(mediator.getRemoveEdges());
			mousePauseCheck.setChecked(mediator.getMousePause());
			// The mediator holds milliseconds, so the value is snapped to the nearest slider index
			// rather than set directly.
			setPauseLengthSlider(mediator.getPauseLength());
			setSegmentsPerCircle(unitOptionsMediator.getSegmentsPerCircle());
		}
		
		
		private void  onCoarseDisplayCheckChanged(System.Object source, Event event_Renamed)
		{
			mediator.setCoarseDisplay(coarseDisplayCheck.getChecked());
		}
		
		private void  onRemoveDetailsCheckChanged(System.Object source, Event event_Renamed)
		{
			mediator.setRemoveDetails(removeDetailsCheck.getChecked());
		}
		
		private void  onRemoveEdgesCheckChanged(System.Object source, Event event_Renamed)
		{
			mediator.setRemoveEdges(removeEdgesCheck.getChecked());
		}
		
		private void  onMousePauseCheckChanged(System.Object source, Event event_Renamed)
		{
			mediator.setMousePause(mousePauseCheck.getChecked());
		}
		
		/// <summary>
		/// The slider range is 0 to msLengths.Length - 1, so the value normally indexes the table
		/// directly. Indexes above the table length are lowered to the last index and negatives are
		/// raised to 0 before the lookup.
		/// </summary>
		private void  onPauseLengthValueChanged(System.Object source, Event event_Renamed)
		{
			int i = pauseLengthSlider.getValue();
			if (i > msLengths.Length)
				i = msLengths.Length - 1;
			if (i < 0)
				i = 0;
			mediator.setPauseLength(msLengths[i]);
		}
		
		/// <summary>
		/// Maps milliseconds to the slider index whose table entry is nearest, using the midpoint
		/// between each pair of neighbouring entries as the boundary.
		/// </summary>
		private void  setPauseLengthSlider(int milliseconds)
		{
			for (int i = 0; i < msLengths.Length - 1; i++)
			{
				// Example: for 300 ms, index 0 has boundary 50+25=75 and index 1 has 100+75=175,
				// and both fail. Index 2 has 250+125=375, which passes, so the slider is set to 2.
				// A value exactly on a boundary goes to the higher index.
				if (milliseconds < msLengths[i] + (msLengths[i + 1] - msLengths[i]) / 2)
				{
					pauseLengthSlider.setValue(i);
					return ;
				}
			}
			// No boundary was passed, so the value is at least the midpoint of the last pair (875
			// ms) and takes the last index.
			pauseLengthSlider.setValue(msLengths.Length - 1);
		}
		
		/// <summary>
		/// Runs on value change and on focus. The value is written to the mediator and then read
		/// back, so the edit shows whatever the mediator actually kept.
		/// </summary>
		private void  onSegmentsPerCircleChanged(System.Object source, Event event_Renamed)
		{
			unitOptionsMediator.setSegmentsPerCircle(minimalSegmentsPerCircleEdit.getIntValue());
			setSegmentsPerCircle(unitOptionsMediator.getSegmentsPerCircle());
		}

		private void  setSegmentsPerCircle(int number)
		{
			minimalSegmentsPerCircleEdit.setValue(number);
		}

		/// <summary>
		/// The observer is removed so the unit options mediator stops calling updateAllValues on a
		/// disposed page. The null check lets dispose run even if initMediator never assigned the
		/// field.
		/// </summary>
		public override void  dispose()
		{
			base.dispose();
			components.dispose();
			if (unitOptionsMediator != null)
				unitOptionsMediator.deleteObserver(observer);
		}
		
		/// <summary>This method is required for Windows Foundation Classes support. Do not modify the
		/// contents of this method with the code editor.</summary>
		private void  initForm()
		{
			this.setSize(new Point(560, 260));
			this.setText(LString.getLocalizedString("Display"));
			optionsGroup.setControlID("optionsGroup");
			optionsGroup.setLocation(new com.ms.wfc.ui.Point(8, 8));
			optionsGroup.setSize(new com.ms.wfc.ui.Point(551, 176));
			optionsGroup.setTabIndex(0);
			optionsGroup.setTabStop(false);
			optionsGroup.setText(LString.getLocalizedString("DLG_BAM_PROPERTIES_OPTIONS"));
			coarseDisplayCheck.setControlID("coarseDisplayCheck");
			coarseDisplayCheck.setLocation(new com.ms.wfc.ui.Point(12, 26));
			coarseDisplayCheck.setSize(new com.ms.wfc.ui.Point(400, 12));
			coarseDisplayCheck.setTabIndex(3);
			coarseDisplayCheck.setText(LString.getLocalizedString("DLG_BAM_PROPERTIES_COARSE_DISPLAY"));
			// These checked states are only defaults; updateAllValues replaces them with mediator
			// values once initMediator runs.
			coarseDisplayCheck.setChecked(true);
			coarseDisplayCheck.setCheckState(CheckState.CHECKED);
			coarseDisplayCheck.addOnClick(new com.ms.wfc.core.EventHandler(this.onCoarseDisplayCheckChanged));
			removeDetailsCheck.setControlID("removeDetailsCheck");
			removeDetailsCheck.setLocation(new com.ms.wfc.ui.Point(12, 46));
			removeDetailsCheck.setSize(new com.ms.wfc.ui.Point(400, 12));
			removeDetailsCheck.setTabIndex(5);
			removeDetailsCheck.setText(LString.getLocalizedString("DLG_BAM_PROPERTIES_SIMPLIFED_MESHES"));
			removeDetailsCheck.setChecked(true);
			removeDetailsCheck.setCheckState(CheckState.CHECKED);
			removeDetailsCheck.addOnClick(new com.ms.wfc.core.EventHandler(this.onRemoveDetailsCheckChanged));
			removeEdgesCheck.setControlID("removeEdgesCheck");
			removeEdgesCheck.setLocation(new com.ms.wfc.ui.Point(12, 66));
			removeEdgesCheck.setSize(new com.ms.wfc.ui.Point(400, 12));
			removeEdgesCheck.setTabIndex(5);
			removeEdgesCheck.setText(LString.getLocalizedString("DLG_BAM_PROPERTIES_REMOVE_DETAILS"));
			removeEdgesCheck.setChecked(true);
			removeEdgesCheck.setCheckState(CheckState.CHECKED);
			removeEdgesCheck.addOnClick(new com.ms.wfc.core.EventHandler(this.onRemoveEdgesCheckChanged));
			mousePauseCheck.setControlID("mousePauseCheck");
			mousePauseCheck.setLocation(new com.ms.wfc.ui.Point(12, 86));
			mousePauseCheck.setSize(new com.ms.wfc.ui.Point(400, 12));
			mousePauseCheck.setTabIndex(6);
			mousePauseCheck.setText(LString.getLocalizedString("DLG_BAM_PROPERTIES_NO_ROLLOVER"));
			mousePauseCheck.setChecked(true);
			mousePauseCheck.setCheckState(CheckState.CHECKED);
			mousePauseCheck.addOnClick(new com.ms.wfc.core.EventHandler(this.onMousePauseCheckChanged));
			pauseLengthLabel.setControlID("pauseLengthLabel");
			pauseLengthLabel.setLocation(new com.ms.wfc.ui.Point(49, 117));
			pauseLengthLabel.setSize(new com.ms.wfc.ui.Point(88, 17));
			pauseLengthLabel.setTabIndex(7);
			pauseLengthLabel.setTabStop(false);
			pauseLengthLabel.setText(LString.getLocalizedString("DLG_BAM_PROPERTIES_PAUSE_LENGTH"));
			pauseLengthSlider.setControlID("pauseLengthSlider");
			pauseLengthSlider.setLocation(new com.ms.wfc.ui.Point(141, 112));
			pauseLengthSlider.setSize(new com.ms.wfc.ui.Point(280, 45));
			pauseLengthSlider.setTabIndex(8);
			pauseLengthSlider.setLargeChange(1);
			pauseLengthSlider.setMinimum(0);
			// Limits the slider to valid msLengths indexes, which onPauseLengthValueChanged relies
			// on for its lookup.
			pauseLengthSlider.setMaximum(msLengths.Length - 1);
			pauseLengthSlider.setValue(DEFAULT_MILLISECOND_INDEX);
			pauseLengthSlider.addOnValueChanged(new com.ms.wfc.core.EventHandler(this.onPauseLengthValueChanged));
			shorterLabel.setControlID("shorterLabel");
			shorterLabel.setLocation(new com.ms.wfc.ui.Point(126, 141));
			shorterLabel.setSize(new com.ms.wfc.ui.Point(60, 20));
			shorterLabel.setTabIndex(9);
			shorterLabel.setTabStop(false);
			shorterLabel.setText(LString.getLocalizedString("DLG_BAM_PROPERTIES_SHORTER"));
			shorterLabel.setTextAlign(ContentAlignment.TOP_CENTER);
			longerLabel.setControlID("longerLabel");
			longerLabel.setLocation(new com.ms.wfc.ui.Point(379, 141));
			longerLabel.setSize(new com.ms.wfc.ui.Point(60, 20));
			longerLabel.setTabIndex(14);
			longerLabel.setTabStop(false);
			longerLabel.setText(LString.getLocalizedString("DLG_BAM_PROPERTIES_LONGER"));
			longerLabel.setTextAlign(ContentAlignment.TOP_CENTER);
			generalDesignCurveSmoothnessGroupBox.setControlID("generalDesignCurveSmoothnessGroupBox");
			generalDesignCurveSmoothnessGroupBox.setLocation(new com.ms.wfc.ui.Point(8, 192));
			generalDesignCurveSmoothnessGroupBox.setSize(new com.ms.wfc.ui.Point(551, 64));
			generalDesignCurveSmoothnessGroupBox.setTabIndex(1);
			generalDesignCurveSmoothnessGroupBox.setTabStop(false);
			// Left empty here; initResources fills in the localized text after initForm returns.
			generalDesignCurveSmoothnessGroupBox.setText("");
			minimalSegmentsPerCircleEdit.setControlID("minimalSegmentsPerCircleEdit");
			minimalSegmentsPerCircleEdit.setLocation(new com.ms.wfc.ui.Point(180, 26));
			minimalSegmentsPerCircleEdit.setSize(new com.ms.wfc.ui.Point(86, 20));
			minimalSegmentsPerCircleEdit.setTabIndex(0);
			minimalSegmentsPerCircleEdit.setText("");
			minimalSegmentsPerCircleEdit.setValue(20);
			minimalSegmentsPerCircleEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this.onSegmentsPerCircleChanged));
			// Registering the same handler for focus pushes the current edit value to the
			// mediator, then refreshes it, each time the edit gains focus.
			minimalSegmentsPerCircleEdit.addOnGotFocus(new com.ms.wfc.core.EventHandler(this.onSegmentsPerCircleChanged));
			minimalSegmentsPerCircleLabel.setControlID("minimalSegmentsPerCircleLabel");
			minimalSegmentsPerCircleLabel.setLocation(new com.ms.wfc.ui.Point(12, 30));
			minimalSegmentsPerCircleLabel.setSize(new com.ms.wfc.ui.Point(168, 16));
			minimalSegmentsPerCircleLabel.setTabIndex(1);
			minimalSegmentsPerCircleLabel.setTabStop(false);
			minimalSegmentsPerCircleLabel.setText("");
			// Children are attached group by group: the slider, labels and check boxes go under
			// optionsGroup, and the edit and its label under the smoothness group.
			this.setNewControls(new com.ms.wfc.ui.Control[]{optionsGroup, generalDesignCurveSmoothnessGroupBox});
			optionsGroup.setNewControls(new com.ms.wfc.ui.Control[]{longerLabel, shorterLabel, pauseLengthSlider, pauseLengthLabel, mousePauseCheck, removeDetailsCheck, removeEdgesCheck, coarseDisplayCheck});
			generalDesignCurveSmoothnessGroupBox.setNewControls(new com.ms.wfc.ui.Control[]{minimalSegmentsPerCircleEdit, minimalSegmentsPerCircleLabel});
		}

		/// <summary>
		/// Any notification from the unit options mediator triggers a full refresh of the page; the
		/// argument is ignored.
		/// </summary>
		public class UnitOptionsObserver : Observer
		{
			private BigAssemblyPropertiesPage page;

			public virtual void update(Observable sender, Object argument)
			{
				this.page.updateAllValues();
			}

			public UnitOptionsObserver(BigAssemblyPropertiesPage page)
			{
				this.page = page;
			}
		}


		/// <summary>
		/// Lets the dialog query commit state and refresh this page through the generic PageHelper
		/// interface.
		/// </summary>
		public class PropertiesPageHelper : PageHelper
		{
			private BigAssemblyPropertiesPage page;

			public readonly UnitOptionsMediator unitOptionsMediator;

			/// <summary>
			/// OK is enabled only when both the big-assembly mediator and the unit options mediator
			/// report that they can commit.
			/// </summary>
			public override bool canEnableOk(StandardDialog dialog)
			{
				return this.page.mediator.canCommit() && this.unitOptionsMediator.canCommit();
			}

			/// <summary>
			/// Ignores the argument and reloads all controls from both mediators.
			/// </summary>
			public override void updatePageHelper(Object argument)
			{
				this.page.updateAllValues();
			}

			public PropertiesPageHelper(BigAssemblyPropertiesPage page, UserControl control, Mediator pageMediator, UnitOptionsMediator unitOptionsMediator)
				: base(control, pageMediator)
			{
				this.page = page;
				this.unitOptionsMediator = unitOptionsMediator;
			}
		}
		
		
		/// <summary>
		/// Fills the pause length table once, before any page is constructed; initForm reads its
		/// length for the slider maximum.
		/// </summary>
		static BigAssemblyPropertiesPage()
		{
			msLengths = new int[]{50, 100, 250, 500, 750, 1000};
		}
	}
}
