/*
 * Builds a page where the user chooses units, decimal or fraction display, and precision for a
 * value. The constructor's arguments seed the choices, and the getters read them back after the
 * page closes. The constructor creates the controls, lays them out in initForm, then fills and
 * preselects the combo boxes in initDialogFields. From then on the selection and edit handlers
 * write each choice straight back into the fields. The decimal-places edit and the denominator
 * combo share one spot on the form, and updatePrecisionDisplay shows one of them according to
 * displayType, the same field getPrecision tests to decide which precision to return.
 */
using com.renvonix.ui;
using com.renvonix.utils;
using com.renvonix.executive.locale;
using com.ms.wfc.ui;
using com.ms.wfc.core;
using java.lang;

namespace com.renvonix.engineering.app
{
	public class UnitPropertiesPage : StandardPage
	{
		/// <summary>
		/// unitsType, displayType and precision start as the caller's values and are overwritten by
		/// the handlers as the user changes the controls.
		/// </summary>
		private int unitsType;
		private int displayType;
		private int precision;
		/// <summary>
		/// Exponent of the fraction denominator picked in denominatorCombo, 1 to 8; it is written
		/// only by onDenominatorComboChanged.
		/// </summary>
		private int denominatorPowerOfTwo;
		private bool isLinear;
		private string title;
		private com.ms.wfc.core.Container components;
		public FlatComboBox unitsComboBox;
		public FlatComboBox displayComboBox;
		private FlatLabel denominatorLabel;
		public FlatLabel unitsLabel;
		public FlatLabel displayLabel;
		private FlatEdit distancePrecisionEdit;
		private FlatLabel distancePrecisionLabel;
		private FlatComboBox denominatorCombo;


		/// <summary>
		/// precision seeds both the decimal-places edit and the denominator selection, so precision
		/// 3 shows "3" in the edit and also selects the third denominator entry (value 3); isLinear
		/// chooses length units rather than angle units.
		/// </summary>
		public UnitPropertiesPage(string title, int displayType, int precision, int unitsType, bool isLinear)
		{
			components = new com.ms.wfc.core.Container();
				unitsComboBox = new FlatComboBox();
				displayComboBox = new FlatComboBox();
				denominatorLabel = new FlatLabel();
				unitsLabel = new FlatLabel();
				displayLabel = new FlatLabel();
				distancePrecisionEdit = new FlatEdit();
				distancePrecisionLabel = new FlatLabel();
				denominatorCombo = new FlatComboBox();
			setLocalizationMode(2);
			this.displayType = displayType;
			this.precision = precision;
			this.unitsType = unitsType;
			this.isLinear = isLinear;
			this.title = title;
			// initForm must run before initDialogFields: it builds the layout and sets a default
			// caption, which initDialogFields then replaces with title.
			initForm();
			initDialogFields();
			setLayout(0);
		} //UnitPropertiesPage

		public virtual int getDisplayType()
		{
			return displayType;
		} //getDisplayType
		
		/// <summary>
		/// Returns decimal places when displayType is 0, otherwise the denominator exponent, e.g. 4
		/// for the entry labelled by key RENVONIX_16, that is 2^4.
		/// </summary>
		public virtual int getPrecision()
		{
			if (displayType == 0) 
				return precision;
			else
				return denominatorPowerOfTwo;
		} //getPrecision

		public virtual int getUnitsType()
		{
			return unitsType;
		} //getUnitsType


		/// <summary>
		/// Wraps the page in a StandardDialog owned by owner and returns whatever showDialog
		/// returns.
		/// </summary>
		public virtual int showPageModal(Form owner)
		{
			StandardDialog d = new StandardDialog(owner, this);
			return d.showDialog();
		} //showPageModal

		private void initDialogFields()
		{
			// Entry value n is the power of two named by the entry's key, 1 for RENVONIX_2 up to 8
			// for RENVONIX_256; precision is matched against these values to preselect one.
			addEntryToComboBox(denominatorCombo, LString.getLocalizedString("RENVONIX_2"), 1, precision);
			addEntryToComboBox(denominatorCombo, LString.getLocalizedString("RENVONIX_4"), 2, precision);
			addEntryToComboBox(denominatorCombo, LString.getLocalizedString("RENVONIX_8"), 3, precision);
			addEntryToComboBox(denominatorCombo, LString.getLocalizedString("RENVONIX_16"), 4, precision);
			addEntryToComboBox(denominatorCombo, LString.getLocalizedString("RENVONIX_32"), 5, precision);
			addEntryToComboBox(denominatorCombo, LString.getLocalizedString("RENVONIX_64"), 6, precision);
			addEntryToComboBox(denominatorCombo, LString.getLocalizedString("RENVONIX_128"), 7, precision);
			addEntryToComboBox(denominatorCombo, LString.getLocalizedString("RENVONIX_256"), 8, precision);

			// Values 0 and 1 are the displayType codes that updatePrecisionDisplay and
			// getPrecision test.
			addEntryToComboBox(displayComboBox, LString.getLocalizedString("DECIMALS"), 0, displayType);
			addEntryToComboBox(displayComboBox, LString.getLocalizedString("FRACTIONS"), 1, displayType);
			
			if (isLinear) {
				addEntryToComboBox(unitsComboBox, LString.getLocalizedString("MILLIMETERS"), 0, unitsType);			
				addEntryToComboBox(unitsComboBox, LString.getLocalizedString("CENTIMETERS"), 1, unitsType);
				addEntryToComboBox(unitsComboBox, LString.getLocalizedString("METERS"), 2, unitsType);
				addEntryToComboBox(unitsComboBox, LString.getLocalizedString("INCHES"), 3, unitsType);
				addEntryToComboBox(unitsComboBox, LString.getLocalizedString("FEET"), 4, unitsType);
				addEntryToComboBox(unitsComboBox, LString.getLocalizedString("FEET_AND_INCHES"), 5, unitsType);
			} else {
				addEntryToComboBox(unitsComboBox, LString.getLocalizedString("DEGREES"), 0, unitsType);
				addEntryToComboBox(unitsComboBox, LString.getLocalizedString("DEGREES_MINUTES"), 1, unitsType);
				addEntryToComboBox(unitsComboBox, LString.getLocalizedString("DEGREES_MINUTES_SECONDS"), 2, unitsType);
				addEntryToComboBox(unitsComboBox, LString.getLocalizedString("RADIANS"), 3, unitsType);
				// Angle units offer no fraction choice, so displayType keeps the value passed to
				// the constructor.
				displayComboBox.setEnabled(false);
			}
			
			distancePrecisionEdit.setText(System.Convert.ToString(precision));
			setText(title);
			// Run once here so the visible precision control matches the initial displayType.
			updatePrecisionDisplay();
		} //initDialogFields

		/// <summary>
		/// Each label and control pair sits at the same coordinates as the other pair, so showing
		/// one and hiding the other swaps them in place.
		/// </summary>
		private void updatePrecisionDisplay()
		{
			if (displayType == 0) {
				distancePrecisionLabel.show();
				distancePrecisionEdit.show();
				denominatorLabel.hide();
				denominatorCombo.hide();
			} else {
				denominatorLabel.show();
				denominatorCombo.show();
				distancePrecisionLabel.hide();
				distancePrecisionEdit.hide();
			}
		} //updatePrecisionDisplay

		/// <summary>
		/// Appends an item wrapping value as an Integer and selects it when value equals
		/// selectionValue; if no entry matches, this leaves the combo with no selection.
		/// </summary>
		private void addEntryToComboBox(FlatComboBox comboBox, string name, int value, int selectionValue) {
			comboBox.addItem(new ComboBoxHelper(name, new Integer(value)));
			if (value == selectionValue)
				comboBox.setSelectedIndex(comboBox.getItemCount() - 1);
		} //addEntryToComboBox

		/// <summary>
		/// Disposes the page first, then the components container created in the constructor.
		/// </summary>
		public override void dispose()
		{
			base.dispose();
			components.dispose();
		} //dispose

		/// <summary>
		/// Unwraps the Integer stored by addEntryToComboBox; for this combo the values are the
		/// exponents 1 to 8.
		/// </summary>
		private void onDenominatorComboChanged(object source, com.ms.wfc.core.Event e)
		{
			FlatComboBox sourceComboBox = (FlatComboBox) source;
	 		ComboBoxHelper cbh = (ComboBoxHelper) sourceComboBox.getSelectedItem();
			denominatorPowerOfTwo = ((Integer) cbh.getValue()).intValue();
		} //onDenominatorComboChanged

		/// <summary>
		/// Takes the decimal places typed into the precision edit. Text that is no number is put
		/// back as the precision held.
		/// </summary>
		private void onPrecisionEditChanged(object source, com.ms.wfc.core.Event e)
		{
			try {
				// Runs on both enter and leave; surrounding spaces are trimmed and any integer
				// text, including a negative one, is stored as is.
				precision = Integer.parseInt(distancePrecisionEdit.getText().Trim());
			} catch (NumberFormatException) {
				distancePrecisionEdit.setText(System.Convert.ToString(precision));
			}
		} //onPrecisionEditChanged

		private void onUnitsComboChanged(object source, com.ms.wfc.core.Event e)
		{
			FlatComboBox sourceComboBox = (FlatComboBox) source;
	 		ComboBoxHelper cbh = (ComboBoxHelper) sourceComboBox.getSelectedItem();
			// The stored value is the units code given to the selected entry in initDialogFields.
			unitsType = ((Integer) cbh.getValue()).intValue();
		} //onUnitsComboChanged

		private void onDisplayComboChanged(object source, com.ms.wfc.core.Event e)
		{
			FlatComboBox sourceComboBox = (FlatComboBox) source;
	 		ComboBoxHelper cbh = (ComboBoxHelper) sourceComboBox.getSelectedItem();
			// Changing the display mode swaps the visible precision control at once.
			displayType = ((Integer) cbh.getValue()).intValue();
			updatePrecisionDisplay();
		} //onDisplayComboChanged

		private void initForm()
		{
			// Form properties
			setSize(new Point(306, 70));
			// Default caption only; initDialogFields later overwrites it with the constructor's
			// title.
			setText(LString.getLocalizedString("DLG_UnitPropertiesPage_1146"));
			
			// unitsComboBox properties
			unitsComboBox.setControlID("unitsComboBox");
			unitsComboBox.setLocation(new Point(56, 8));
			unitsComboBox.setSize(new Point(112, 21));
			unitsComboBox.setTabIndex(1);
			unitsComboBox.setText(LString.getLocalizedString("DLG_UnitPropertiesPage_1147"));
			unitsComboBox.addOnSelectedIndexChanged(new EventHandler (this, "onUnitsComboChanged"));
			
			// displayComboBox properties
			displayComboBox.setControlID("displayComboBox");
			displayComboBox.setLocation(new Point(56, 40));
			displayComboBox.setSize(new Point(112, 21));
			// The display combo gets tab index 0, so focus reaches it before the units combo.
			displayComboBox.setTabIndex(0);
			displayComboBox.setText(LString.getLocalizedString("DLG_UnitPropertiesPage_1148"));
			displayComboBox.addOnSelectedIndexChanged(new EventHandler (this, "onDisplayComboChanged"));

			// denominatorLabel properties
			denominatorLabel.setControlID("denominatorLabel");
			denominatorLabel.setLocation(new Point(176, 8));
			denominatorLabel.setSize(new Point(63, 16));
			denominatorLabel.setTabIndex(5);
			denominatorLabel.setTabStop(false);
			denominatorLabel.setText(LString.getLocalizedString("DLG_UnitOptionsPage_1139"));
			denominatorLabel.setVisible(false);
			denominatorLabel.setTextAlign(17);

			// unitsLabel properties
			unitsLabel.setControlID("unitsLabel");
			unitsLabel.setLocation(new Point(8, 8));
			unitsLabel.setSize(new Point(32, 16));
			unitsLabel.setTabIndex(3);
			unitsLabel.setTabStop(false);
			unitsLabel.setText(LString.getLocalizedString("DLG_UnitOptionsPage_1142"));
			unitsLabel.setTextAlign(17);

			// displayLabel properties
			displayLabel.setControlID("displayLabel");
			displayLabel.setLocation(new Point(8, 42));
			displayLabel.setSize(new Point(40, 16));
			displayLabel.setTabIndex(2);
			displayLabel.setTabStop(false);
			displayLabel.setText(LString.getLocalizedString("DLG_UnitPropertiesPage_1149"));
			displayLabel.setTextAlign(17);

			// distancePrecisionEdit properties
			distancePrecisionEdit.setControlID("distancePrecisionEdit");
			distancePrecisionEdit.setLocation(new Point(248, 8));
			distancePrecisionEdit.setSize(new Point(56, 20));
			distancePrecisionEdit.setTabIndex(6);
			distancePrecisionEdit.setText("");
			distancePrecisionEdit.addOnEnter(new EventHandler (this, "onPrecisionEditChanged"));
			distancePrecisionEdit.addOnLeave(new EventHandler (this, "onPrecisionEditChanged"));

			// distancePrecisionLabel properties
			distancePrecisionLabel.setControlID("distancePrecisionLabel");
			distancePrecisionLabel.setLocation(new Point(176, 8));
			distancePrecisionLabel.setSize(new Point(63, 16));
			distancePrecisionLabel.setTabIndex(4);
			distancePrecisionLabel.setTabStop(false);
			distancePrecisionLabel.setText(LString.getLocalizedString("DLG_UnitOptionsPage_1138"));
			distancePrecisionLabel.setTextAlign(17);

			// denominatorCombo properties
			denominatorCombo.setControlID("denominatorCombo");
			// Placed exactly over distancePrecisionEdit and hidden at first;
			// updatePrecisionDisplay decides which of the two is shown.
			denominatorCombo.setLocation(new Point(248, 8));
			denominatorCombo.setSize(new Point(56, 21));
			denominatorCombo.setTabIndex(7);
			denominatorCombo.setText("");
			denominatorCombo.setVisible(false);
			denominatorCombo.setStyle(2);
			denominatorCombo.addOnSelectedIndexChanged(new EventHandler (this, "onDenominatorComboChanged"));

			// All eight controls are handed to the page together through setNewControls.
			Control[] newControls = new Control[8];
			newControls[0] = denominatorCombo;
			newControls[1] = distancePrecisionLabel;
			newControls[2] = distancePrecisionEdit;
			newControls[3] = denominatorLabel;
			newControls[4] = displayLabel;
			newControls[5] = unitsLabel;
			newControls[6] = displayComboBox;
			newControls[7] = unitsComboBox;
			setNewControls(newControls);
		} //initForm
	} //UnitPropertiesPage
}
