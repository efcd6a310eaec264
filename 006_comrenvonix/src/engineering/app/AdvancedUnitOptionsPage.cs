/*
 * Lets the user choose the model units held by a UnitOptionsMediator, and shows the smallest and
 * largest magnitudes displayable in the current display unit. The constructor builds the controls
 * and fills the combo, then creates a UnitsPageHelper that copies the mediator's units index into
 * the combo and recomputes the bound labels. A user's pick goes the other way: it is written to
 * the mediator, the bounds are recomputed and the helper resyncs the page. Both paths share the
 * insideChange flag, so setting the combo in code never echoes back into the mediator.
 */
using System;

using com.renvonix.ui;
using com.renvonix.executive.locale;
using com.renvonix.engineering.client;

namespace com.renvonix.engineering.app
{
	public class AdvancedUnitOptionsPage : StandardPage
	{
		/// <summary>
		/// Reentrancy guard shared by the page and its helper; while true, combo change events and
		/// helper refreshes return at once, so a programmatic setSelectedIndex is not written back
		/// to the mediator.
		/// </summary>
		private bool 	insideChange;
		/// <summary>
		/// When false the combo is disabled and the helper never enables OK, whatever the mediator
		/// reports.
		/// </summary>
		private bool	canUpdateUnits;

		private UnitOptionsMediator		mediator;

		/// <summary>
		/// Stays null until initMediator runs, so onCreateControl and onCreateHandle rely on the
		/// constructor having finished.
		/// </summary>
		private PageHelper	helper = null;

		//{{REGION Localization.Designer.Generated}} (diables JBuilder's localization code formatting)
		#region Designer Generated Code

		//==========================================================================
		// Renvonix Design Xpress .NET code generator--generated code follows.
		//==========================================================================
		public com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
		private FlatComboBox modelUnitsCombo = new FlatComboBox();
		private FlatLabel modelUnitsLabel = new FlatLabel();
		private FlatLabel lowDescriptionLabel = new FlatLabel();
		private FlatLabel lowBoundLabel = new FlatLabel();
		private FlatLabel highDescriptionLabel = new FlatLabel();
		private FlatLabel highBoundLabel = new FlatLabel();
		private FlatGroupBox displayMagnitudeGroup = new FlatGroupBox();
		#endregion
		//}}Localization converter, removed extra code

		public AdvancedUnitOptionsPage(UnitOptionsMediator mediator, bool canUpdateUnits)
		{
			//{{REGION Localization.Designer.Generated.Constructor}}
			setLocalizationMode(2);
			//}}Localization converter, removed extra code

			this.canUpdateUnits = canUpdateUnits;

			//
			// Initializes the dialog and binds it to its mediator
			//
			initForm();
			// Must come after initForm created the combo and before the helper's first refresh,
			// which selects an index that exists only once the five items are set.
			initResources();
		
			setHelpID("Advanced_Unit_Options");

			initMediator(mediator);

			// Fills the combo and both bound labels from the mediator; needs the helper created by
			// initMediator just above.
			helper.updatePageHelper(null);		// initialize buttons

			setLayout(0);
		}

		//
		// Document windows are resized before their visible state is changed
		// All of the resizing, moving, font sizing, scale modifying, and parenting needs to
		// take place before document windows are made visible.
		//
		public override void onCreateControl()
		{
			base.onCreateControl();

			helper.updatePageHelper(null);

			com.ms.wfc.ui.Control c = getParent();
		}

		//
		// Called at the end of a Control's onCreateControl method.
		//
		public override void onCreateHandle(com.ms.wfc.core.Event e)
		{
			base.onCreateHandle(e);

			helper.checkDialogOk();
		}

		private void initMediator(UnitOptionsMediator mediator)
		{
			this.mediator = mediator;

			helper = new UnitsPageHelper(this, mediator);
		}

		/// <summary>
		/// Keeps the page in step with the mediator: it decides whether OK may be enabled and
		/// pushes the mediator's units into the combo, reading and writing the page's private
		/// insideChange flag.
		/// </summary>
		private class UnitsPageHelper : PageHelper
		{
			private AdvancedUnitOptionsPage page;
			private readonly UnitOptionsMediator mediator;

			public UnitsPageHelper(AdvancedUnitOptionsPage page, UnitOptionsMediator mediator)
				: base(page, mediator)
			{
				this.page = page;
				this.mediator = mediator;
			}

			public override bool canEnableOk(StandardDialog dialog)
			{
				// With canUpdateUnits false the result is false even when canCommit() returns
				// true.
				bool result = page.canUpdateUnits && mediator.canCommit();

				return result;
			}
		
			public override void updatePageHelper(Object argument)
			{
				// Also stops the recursion that setSelectedIndex below would start through
				// onModelUnitsComboChanged.
				if (page.insideChange) return;
		
				page.insideChange = true;
		
				try
				{
					// The mediator's model units value is used directly as a combo index, so it
					// must follow the item order set in initResources (0 millimeters through 4
					// feet).
					page.modelUnitsCombo.setSelectedIndex(mediator.getModelUnits());
		
					page.updateDisplayPrecisionRange();
				}
				finally
				{
					// Cleared in finally so an exception from the mediator or the range update
					// does not leave every later change ignored.
					page.insideChange = false;
				}
			}
		}

		private void initResources()
		{
			modelUnitsCombo.setItems(
				new Object[]
					{
						LString.getLocalizedString("MILLIMETERS"),
						LString.getLocalizedString("CENTIMETERS"),
						LString.getLocalizedString("METERS"),
						LString.getLocalizedString("INCHES"),
						LString.getLocalizedString("FEET")
					}
				);

			modelUnitsCombo.setEnabled(canUpdateUnits);

			modelUnitsLabel.setText(LString.getLocalizedString("DLG_ADVANCED_UNITS_MODEL_UNITS"));
			lowDescriptionLabel.setText(LString.getLocalizedString("DLG_ADVANCED_UNITS_MIN_MAGNITUDE"));
			highDescriptionLabel.setText(LString.getLocalizedString("DLG_ADVANCED_UNITS_MAX_MAGNITUDE"));
			displayMagnitudeGroup.setText(LString.getLocalizedString("DLG_ADVANCED_UNITS_MAGNITUDE"));
		}

		private void onModelUnitsComboChanged(Object sender, com.ms.wfc.core.Event e)
		{
			// Ignores events raised while the helper sets the combo, so the mediator is not told
			// about a value it supplied.
			if (insideChange) return;
		
			insideChange = true;
		
			try
			{
				// Stored first because updateDisplayPrecisionRange reads the model unit string
				// back from the mediator.
				mediator.setModelUnits(modelUnitsCombo.getSelectedIndex());

				updateDisplayPrecisionRange();
			}
			finally
			{
				// Must be cleared before calling the helper, otherwise updatePageHelper would
				// return at once and the combo would not be resynced.
				insideChange = false;
		
				helper.updatePageHelper(null);
			}
		}

		/// <summary>
		/// Fills the two bound labels with the fixed limits 1e-6 and 1e+4, each scaled by the model
		/// unit's conversion factor divided by the display unit's; if the model factor were ten
		/// times the display factor, the labels would show 1e-5 and 1e+5.
		/// </summary>
		private void updateDisplayPrecisionRange()
		{
			String displayUnitString = mediator.getDisplayUnitString();

			double c1 = DistanceDelimiterSet.DEFAULT_SET.getConversionFactor(displayUnitString);
			double c2 = DistanceDelimiterSet.DEFAULT_SET.getConversionFactor(mediator.getModelUnitString());

			double lowBoundValue = 1e-6 * c2 / c1;
			double highBoundValue =  1e+4 * c2 / c1;

			MeasurementFormat format =
				new MeasurementFormat(
					false, true, false,
					1.0, 1.0,
					2, 1, 1, 9, 0,
					"", "", " " + displayUnitString);

			// One Measurement serves both labels, so each setValue must come directly before its
			// getEditString.
			Measurement m = new Measurement(0.0, format);

			m.setValue(lowBoundValue);
			lowBoundLabel.setText(m.getEditString());

			m.setValue(highBoundValue);
			highBoundLabel.setText(m.getEditString());
		}

		//{{REGION Localization.ResourceManagement}} (diables JBuilder's localization code formatting)
		#region Resource Management

		//==========================================================================
		// Renvonix Design Xpress .NET code generator--generated code follows.
		//==========================================================================
		private void initForm()
		{
			//
			// Localize the ResourceControl
			//
			setSize(new com.ms.wfc.ui.Point(280, 109));
			setText(LString.getLocalizedString("Advanced_Unit_Options"));

			modelUnitsCombo.setControlID("modelUnitsCombo");
			modelUnitsCombo.setLocation(new com.ms.wfc.ui.Point(128, 8));
			modelUnitsCombo.setSize(new com.ms.wfc.ui.Point(144, 21));
			modelUnitsCombo.setTabIndex(1);
			modelUnitsCombo.setText("flatComboBox1");
			modelUnitsCombo.setStyle(com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST);
			modelUnitsCombo.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onModelUnitsComboChanged"));
		
			modelUnitsLabel.setControlID("modelUnitsLabel");
			modelUnitsLabel.setLocation(new com.ms.wfc.ui.Point(8, 10));
			modelUnitsLabel.setSize(new com.ms.wfc.ui.Point(112, 16));
			modelUnitsLabel.setTabIndex(0);
			modelUnitsLabel.setTabStop(false);
			modelUnitsLabel.setText(LString.getLocalizedString("DLG_ADVANCED_UNITS_MODEL_UNITS"));
			modelUnitsLabel.setTextAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_RIGHT);
		
			lowDescriptionLabel.setControlID("lowDescriptionLabel");
			lowDescriptionLabel.setLocation(new com.ms.wfc.ui.Point(8, 16));
			lowDescriptionLabel.setSize(new com.ms.wfc.ui.Point(72, 16));
			lowDescriptionLabel.setTabIndex(1);
			lowDescriptionLabel.setTabStop(false);
			lowDescriptionLabel.setText(LString.getLocalizedString("DLG_ADVANCED_UNITS_MIN_MAGNITUDE"));
			lowDescriptionLabel.setTextAlign(com.ms.wfc.ui.ContentAlignment.TOP_RIGHT);
		
			lowBoundLabel.setControlID("lowBoundLabel");
			lowBoundLabel.setLocation(new com.ms.wfc.ui.Point(80, 16));
			lowBoundLabel.setSize(new com.ms.wfc.ui.Point(176, 16));
			lowBoundLabel.setTabIndex(2);
			lowBoundLabel.setTabStop(false);
			lowBoundLabel.setText("");
			lowBoundLabel.setTextAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_RIGHT);

			highDescriptionLabel.setControlID("highDescriptionLabel");
			highDescriptionLabel.setLocation(new com.ms.wfc.ui.Point(8, 40));
			highDescriptionLabel.setSize(new com.ms.wfc.ui.Point(72, 16));
			highDescriptionLabel.setTabIndex(0);
			highDescriptionLabel.setTabStop(false);
			highDescriptionLabel.setText(LString.getLocalizedString("DLG_ADVANCED_UNITS_MAX_MAGNITUDE"));
			highDescriptionLabel.setTextAlign(com.ms.wfc.ui.ContentAlignment.TOP_RIGHT);
		
			highBoundLabel.setControlID("highBoundLabel");
			highBoundLabel.setLocation(new com.ms.wfc.ui.Point(80, 40));
			highBoundLabel.setSize(new com.ms.wfc.ui.Point(176, 16));
			highBoundLabel.setTabIndex(3);
			highBoundLabel.setTabStop(false);
			highBoundLabel.setText("");
			highBoundLabel.setTextAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_RIGHT);

			displayMagnitudeGroup.setControlID("displayMagnitudeGroup");
			displayMagnitudeGroup.setLocation(new com.ms.wfc.ui.Point(8, 37));
			displayMagnitudeGroup.setSize(new com.ms.wfc.ui.Point(264, 64));
			displayMagnitudeGroup.setTabIndex(2);
			displayMagnitudeGroup.setTabStop(false);
			displayMagnitudeGroup.setText(LString.getLocalizedString("DLG_ADVANCED_UNITS_MAGNITUDE"));
			// The four bound and description labels become children of the group box, so their
			// locations are relative to it.
			setNewControls(new com.ms.wfc.ui.Control[] {displayMagnitudeGroup, modelUnitsLabel, modelUnitsCombo});
			displayMagnitudeGroup.setNewControls(new com.ms.wfc.ui.Control[] {highBoundLabel, lowBoundLabel, lowDescriptionLabel,	highDescriptionLabel	});
		}

		#endregion
		//}}Localization converter, removed extra code
	}
}
