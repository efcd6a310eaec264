/*
 * Edits the density used for mass calculations, either as a custom value with mass and volume
 * units or by picking a named physical material, keeping all the state in a UnitOptionsMediator.
 * The material combo holds Custom at index 0, then an external material at index 1 when the
 * mediator's current material is not in the manager's list, then the manager's materials. User
 * edits flow from the change handlers into the mediator. The nested DensityPageHelper's
 * updatePageHelper calls updateDensity to copy the mediator's state back into the controls, and
 * the insideChange flag makes the handlers ignore those programmatic changes.
 */
using System;
using com.ms.wfc.ui;
using com.ms.wfc.core;

namespace com.renvonix.design.app
{
    public class PhysicalMaterialPropertiesPage : com.renvonix.ui.StandardPage
    {
	/// <summary>
	/// Set for the whole of updateDensity, so the change handlers fired by its programmatic
	/// selections and value writes return at once instead of writing the values back to the
	/// mediator.
	/// </summary>
	private bool insideChange = false;
	private com.renvonix.ui.PageHelper pageHelper = null;
	private com.renvonix.engineering.client.UnitOptionsMediator unitOptionsMediator;

       	/// <summary>
       	/// True when the mediator is already using a material whose index is negative, meaning it
       	/// is not one of the manager's materials; that material then occupies combo index 1 and
       	/// shifts every manager material down by one more slot.
       	/// </summary>
       	private bool haveExternalMaterial = false;
	/// <summary>
	/// The combo index that updateDensity last selected; the material handler never writes it, so
	/// it reflects the state last read from the mediator.
	/// </summary>
	private int previousMaterialComboSelectedIndex = 0;
	/// <summary>
	/// The custom density and its units, remembered while a material is selected so that switching
	/// back to Custom can restore them; initResources starts them at 1.0 pound mass per cubic inch.
	/// </summary>
	private double lastCustomDensity = -1;
	private int lastCustomDensityMassUnit;
	private int lastCustomDensityDistanceUnit;

	private const int PROPERTY_PRECISION = 9;

        /** Required by the VJ++ Designer */
	public com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
	private com.renvonix.ui.FlatGroupBox massGroupBox = new com.renvonix.ui.FlatGroupBox();
	private com.renvonix.ui.FlatLabel materialLabel = new com.renvonix.ui.FlatLabel();
	private com.renvonix.engineering.ui.DoubleEdit massDensityEdit = new com.renvonix.engineering.ui.DoubleEdit();
	private com.renvonix.ui.FlatComboBox densityMassUnitsComboBox = new com.renvonix.ui.FlatComboBox();
	private com.renvonix.ui.FlatComboBox densityDistanceUnitsComboBox = new com.renvonix.ui.FlatComboBox();
	private com.renvonix.ui.FlatComboBox physicalMaterialComboBox = new com.renvonix.ui.FlatComboBox();
        /// <summary>
        /// Order matters: initMediator sets haveExternalMaterial, which initResources needs to
        /// decide whether to add the external entry. The combos must also be filled before
        /// updatePageHelper(null) runs updateDensity and selects items in them.
        /// </summary>
        public PhysicalMaterialPropertiesPage(com.renvonix.engineering.client.UnitOptionsMediator mediator)
        {
                this.setLocalizationMode(2);
                initForm();
		setHelpID("Physical");

		initMediator(mediator);
                initResources();

		pageHelper.updatePageHelper(null);
		setLayout(0);
        }

	private void initMediator(com.renvonix.engineering.client.UnitOptionsMediator mediator)
	{
		unitOptionsMediator = mediator;

		// A step of 1 replaces the 0.5 step set in initForm, because initForm runs first in the
		// constructor.
		massDensityEdit.setParserProvider(mediator);
		massDensityEdit.setSpinnerIncrement(1);

		bool useDensityMaterial = unitOptionsMediator.getUseDensityMaterial();
		if(useDensityMaterial)
		{
			int materialIndex = unitOptionsMediator.getDensityMaterialIndex();
			// A negative index while material use is on marks a material that the manager does not
			// list.
			if(materialIndex < 0)
			{
				haveExternalMaterial = true;
			}
		}

               // The helper is what later calls updateDensity; the constructor also uses it for
               // the first refresh.
               pageHelper = new DensityPageHelper(this, mediator);
	}

	private void initResources()
	{
		// Set some properties of the edit builder
		massDensityEdit.setAllowNegativeValues(false);
		massDensityEdit.setAllowZeroValues(false);
		massDensityEdit.setPrecision(6);
		massDensityEdit.resetFormat();

		// Set up the combo boxes
		densityMassUnitsComboBox.addItem(new com.renvonix.utils.ComboBoxHelper(com.renvonix.executive.locale.LString.getLocalizedString("KILOGRAMS"), new java.lang.Integer(com.renvonix.engineering.IRenvonixUnitsConstants.KILOGRAMS)));
		densityMassUnitsComboBox.addItem(new com.renvonix.utils.ComboBoxHelper(com.renvonix.executive.locale.LString.getLocalizedString("GRAMS"), new java.lang.Integer(com.renvonix.engineering.IRenvonixUnitsConstants.GRAMS)));
		densityMassUnitsComboBox.addItem(new com.renvonix.utils.ComboBoxHelper(com.renvonix.executive.locale.LString.getLocalizedString("LBM"), new java.lang.Integer(com.renvonix.engineering.IRenvonixUnitsConstants.POUNDMASS)));

		// Index order matches setDensityDistanceUnitCombo: millimetres 0, centimetres 1, metres 2,
		// inches 3, feet 4. The labels name cubed units, while the stored constants are the plain
		// distance units.
		densityDistanceUnitsComboBox.addItem(new com.renvonix.utils.ComboBoxHelper(com.renvonix.executive.locale.LString.getLocalizedString("MILLIMETER_CUBED"), new java.lang.Integer(com.renvonix.engineering.IRenvonixUnitsConstants.MILLIMETERS)));
		densityDistanceUnitsComboBox.addItem(new com.renvonix.utils.ComboBoxHelper(com.renvonix.executive.locale.LString.getLocalizedString("CENTIMETER_CUBED"), new java.lang.Integer(com.renvonix.engineering.IRenvonixUnitsConstants.CENTIMETERS)));
		densityDistanceUnitsComboBox.addItem(new com.renvonix.utils.ComboBoxHelper(com.renvonix.executive.locale.LString.getLocalizedString("METER_CUBED"), new java.lang.Integer(com.renvonix.engineering.IRenvonixUnitsConstants.METERS)));
		densityDistanceUnitsComboBox.addItem(new com.renvonix.utils.ComboBoxHelper(com.renvonix.executive.locale.LString.getLocalizedString("INCH_CUBED"), new java.lang.Integer(com.renvonix.engineering.IRenvonixUnitsConstants.INCHES)));
		densityDistanceUnitsComboBox.addItem(new com.renvonix.utils.ComboBoxHelper(com.renvonix.executive.locale.LString.getLocalizedString("FEET_CUBED"), new java.lang.Integer(com.renvonix.engineering.IRenvonixUnitsConstants.FEET)));

		// add physical materials, custom first
		physicalMaterialComboBox.addItem(com.renvonix.executive.locale.LString.getLocalizedString("CUSTOM_MATERIAL"));

		if(haveExternalMaterial)
		{
			// The external entry is built from the mediator's current density and units, so it
			// keeps the values the material had when the page opened.
			int massUnitIndex = unitOptionsMediator.getDensityMassUnits();
			int distanceUnitIndex = unitOptionsMediator.getDensityDistanceUnits();
			double density = unitOptionsMediator.getDensity(massUnitIndex, distanceUnitIndex);
			string name = unitOptionsMediator.getDensityMaterialName();
			com.renvonix.engineering.PhysicalMaterial newMaterial = new com.renvonix.engineering.PhysicalMaterial(name, density, massUnitIndex, distanceUnitIndex);
			com.renvonix.utils.ComboBoxHelper comboBoxHelper = new com.renvonix.utils.ComboBoxHelper(newMaterial.getName(), newMaterial);
			physicalMaterialComboBox.addItem(comboBoxHelper);
		}

		com.fenvovio.jgl.Sequence physicalMaterialSequence = unitOptionsMediator.getPhysicalMaterialManager().getPhysicalMaterials();
		for(com.fenvovio.jgl.ForwardIterator it = physicalMaterialSequence.start(); it.hasMoreElements(); it.advance())
		{
			com.renvonix.engineering.PhysicalMaterial oneMaterial = (com.renvonix.engineering.PhysicalMaterial)it.@get();
			com.renvonix.utils.ComboBoxHelper comboBoxHelper = new com.renvonix.utils.ComboBoxHelper(oneMaterial.getName(), oneMaterial);
			physicalMaterialComboBox.addItem(comboBoxHelper);
		}		

		// Add the captions for the combo/edit controls
		physicalMaterialComboBox.setCaptionLabel(materialLabel);

		lastCustomDensity = 1.000;
		lastCustomDensityDistanceUnit = com.renvonix.engineering.IRenvonixUnitsConstants.INCHES;
		lastCustomDensityMassUnit = com.renvonix.engineering.IRenvonixUnitsConstants.POUNDMASS;
	}

	public override void dispose()
	{
		base.dispose();
		components.dispose();
	}

	private void cancelChanges()
	{
	}

	/// <summary>
	/// Maps a material combo change onto the mediator by comparing the new index with
	/// previousMaterialComboSelectedIndex. For example, without an external material, going from
	/// Custom (0) to index 3 first saves the custom density in the units shown, then calls
	/// setUseDensityMaterial(2).
	/// </summary>
	void onPhysicalMaterialComboChanged(object sender, com.ms.wfc.core.Event e)
	{
		if(insideChange == true)
		{
			return;
		}

		int currentMaterialComboSelectedIndex = physicalMaterialComboBox.getSelectedIndex();

		if(previousMaterialComboSelectedIndex == 0 && currentMaterialComboSelectedIndex == 0)
		{
			// we already had Custom Material selected
			// just return
			return;
		}

		if(previousMaterialComboSelectedIndex > 0 && currentMaterialComboSelectedIndex == 0)
		{
			// switching out of a material to Custom Material
			// restore old custom density first
			unitOptionsMediator.setDensity(lastCustomDensity, lastCustomDensityMassUnit, lastCustomDensityDistanceUnit);
			// Returns without calling setUseDensityMaterial; only the saved density and its units
			// are sent.
			return;
		}

		if(previousMaterialComboSelectedIndex == 0 && currentMaterialComboSelectedIndex > 0)
		{
			// switching from Custom to a material
			// save the old custom density
			lastCustomDensityMassUnit = getDensityMassUnitFromCombo();
			lastCustomDensityDistanceUnit = getDensityDistanceUnitFromCombo();
		
			lastCustomDensity = unitOptionsMediator.getDensity(lastCustomDensityMassUnit, lastCustomDensityDistanceUnit);
		}

		// The external material is not in the manager's list, so it is passed by name, density and
		// units instead of by index.
		if(currentMaterialComboSelectedIndex == 1 && haveExternalMaterial == true)
		{
			// Select the external physical material
			com.renvonix.utils.ComboBoxHelper externalComboBoxHelper = (com.renvonix.utils.ComboBoxHelper)physicalMaterialComboBox.getItem(1);
			com.renvonix.engineering.PhysicalMaterial externalPhysicalMaterial = (com.renvonix.engineering.PhysicalMaterial)externalComboBoxHelper.getValue();

			string name = 			externalPhysicalMaterial.getName();
			double density = 		externalPhysicalMaterial.getDensity();
			int massUnitIndex = 	externalPhysicalMaterial.getMassUnitIndex();
			int distanceUnitIndex = externalPhysicalMaterial.getDistanceUnitIndex();

			// this API will take care of setting the material density and units
			unitOptionsMediator.setUseDensityMaterial(name, density, massUnitIndex, distanceUnitIndex);
		}
		else
		{
			int materialIndex;

			// Undoes the combo offset: Custom takes one slot and the external material one more.
			// With an external material, combo index 4 becomes material index 2.
			if(haveExternalMaterial == true)
			{
				materialIndex = currentMaterialComboSelectedIndex - 2;
			}
			else
			{
				materialIndex = currentMaterialComboSelectedIndex - 1;
			}
			unitOptionsMediator.setUseDensityMaterial(materialIndex);
		}
	}	

	/// <summary>
	/// Shared by the density edit and both unit combos. Changing a unit combo sends the number
	/// already in the edit with the new unit rather than a converted value: 2.7 with grams switched
	/// to kilograms becomes 2.7 kilograms per chosen volume unit.
	/// </summary>
	void onDensityChanged(object source, com.ms.wfc.core.Event e)
	{
		if(insideChange == true)
		{
			return;
		}

		// An invalid entry is ignored, leaving the mediator on its last accepted density.
		if(massDensityEdit.valueIsValid())
		{
			double densityValue = massDensityEdit.getDoubleValue();
			int massUnitIndex = getDensityMassUnitFromCombo();
			int distanceUnitIndex = getDensityDistanceUnitFromCombo();

			unitOptionsMediator.setDensity(densityValue, massUnitIndex, distanceUnitIndex);
		}
	}

	private void updateDensity()
	{
		insideChange = true;

		int densityMassUnits = unitOptionsMediator.getDensityMassUnits();
		int densityDistanceUnits = unitOptionsMediator.getDensityDistanceUnits();
		// The density is read in the mediator's own units, so the number and the unit combos
		// agree.
		double density = unitOptionsMediator.getDensity(densityMassUnits, densityDistanceUnits);
		
		setDensityMassUnitCombo(densityMassUnits);
		setDensityDistanceUnitCombo(densityDistanceUnits);

		bool useDensityMaterial = unitOptionsMediator.getUseDensityMaterial();
		// While Custom is active, an invalid typed entry is left in place rather than overwritten;
		// while a material is in use, the value is always replaced.
		if(massDensityEdit.valueIsValid() || useDensityMaterial)
		{
			massDensityEdit.setValue(density);
		}

		// A material fixes the density and units, so those controls stay disabled until Custom is
		// chosen again.
		if(useDensityMaterial)
		{
			massDensityEdit.setEnabled(false);
			densityMassUnitsComboBox.setEnabled(false);
			densityDistanceUnitsComboBox.setEnabled(false);

			int materialIndex = unitOptionsMediator.getDensityMaterialIndex();
			// This is the inverse of the offset in onPhysicalMaterialComboChanged; a negative
			// index means the external material at combo index 1.
			if(materialIndex >= 0)
			{
				if (haveExternalMaterial == true)
				{
					physicalMaterialComboBox.setSelectedIndex(materialIndex + 2);
					previousMaterialComboSelectedIndex = materialIndex + 2;
				}
				else
				{
					physicalMaterialComboBox.setSelectedIndex(materialIndex + 1);
					previousMaterialComboSelectedIndex = materialIndex + 1;
				}
			}
			else
			{
				physicalMaterialComboBox.setSelectedIndex(1);
				previousMaterialComboSelectedIndex = 1;
			}
		}
		else
		{
			massDensityEdit.setEnabled(true);
			densityMassUnitsComboBox.setEnabled(true);
			densityDistanceUnitsComboBox.setEnabled(true);

			physicalMaterialComboBox.setSelectedIndex(0);
			previousMaterialComboSelectedIndex = 0;
		}


		insideChange = false;
	}

	/// <summary>
	/// A unit constant not listed here leaves the current selection unchanged;
	/// setDensityDistanceUnitCombo behaves the same way.
	/// </summary>
	private void setDensityMassUnitCombo(int densityMassUnits)
	{
		if(densityMassUnits == com.renvonix.engineering.IRenvonixUnitsConstants.KILOGRAMS)
		{
			densityMassUnitsComboBox.setSelectedIndex(0);
		}
		else if(densityMassUnits == com.renvonix.engineering.IRenvonixUnitsConstants.GRAMS)
		{
			densityMassUnitsComboBox.setSelectedIndex(1);
		}
		else if(densityMassUnits == com.renvonix.engineering.IRenvonixUnitsConstants.POUNDMASS)
		{
			densityMassUnitsComboBox.setSelectedIndex(2);
		}
	}

	/// <summary>
	/// Reads back the unit constant stored with the selected item, so the result follows the item
	/// order set in initResources.
	/// </summary>
	private int getDensityMassUnitFromCombo()
	{
		int comboIndex = densityMassUnitsComboBox.getSelectedIndex();

		com.renvonix.utils.ComboBoxHelper helper = (com.renvonix.utils.ComboBoxHelper)densityMassUnitsComboBox.getItem(comboIndex);

		java.lang.Integer value = ((java.lang.Integer)helper.getValue());

		int result = value.intValue();

		return result;
	}

	private void setDensityDistanceUnitCombo(int densityDistanceUnits)
	{
		if(densityDistanceUnits == com.renvonix.engineering.IRenvonixUnitsConstants.MILLIMETERS)
		{
			densityDistanceUnitsComboBox.setSelectedIndex(0);
		}
		else if(densityDistanceUnits == com.renvonix.engineering.IRenvonixUnitsConstants.CENTIMETERS)
		{
			densityDistanceUnitsComboBox.setSelectedIndex(1);
		}
		else if(densityDistanceUnits == com.renvonix.engineering.IRenvonixUnitsConstants.METERS)
		{
			densityDistanceUnitsComboBox.setSelectedIndex(2);
		}
		else if(densityDistanceUnits == com.renvonix.engineering.IRenvonixUnitsConstants.INCHES)
		{
			densityDistanceUnitsComboBox.setSelectedIndex(3);
		}
		else if(densityDistanceUnits == com.renvonix.engineering.IRenvonixUnitsConstants.FEET)
		{
			densityDistanceUnitsComboBox.setSelectedIndex(4);
		}
	}

	private int getDensityDistanceUnitFromCombo()
	{
		int comboIndex = densityDistanceUnitsComboBox.getSelectedIndex();

		com.renvonix.utils.ComboBoxHelper helper = (com.renvonix.utils.ComboBoxHelper)densityDistanceUnitsComboBox.getItem(comboIndex);

		java.lang.Integer value = ((java.lang.Integer)helper.getValue());

		int result = value.intValue();

		return result;
	}

	/// <summary>
	/// The material combo reacts only to selected-index changes; the unit combos and the density
	/// edit all route to onDensityChanged.
	/// </summary>
	private void initForm()
	{
		this.setText(com.renvonix.executive.locale.LString.getLocalizedString("Physical"));
		this.setClientSize(new Point(590, 330));
		massGroupBox.setControlID("massGroupBox");
		massGroupBox.setLocation(new Point(8, 8));
		massGroupBox.setSize(new Point(185, 120));
		massGroupBox.setTabIndex(0);
		massGroupBox.setTabStop(false);
		massGroupBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("DENSITY"));

		materialLabel.setControlID("materialLabel");
		materialLabel.setLocation(new Point(8, 16));
		materialLabel.setSize(new Point(148, 20));
		materialLabel.setTabIndex(0);
		materialLabel.setTabStop(false);
		materialLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("PHYSICAL_MATERIAL"));

		physicalMaterialComboBox.setControlID("physicalMaterialComboBox");
		physicalMaterialComboBox.setLocation(new Point(8, 37));
		physicalMaterialComboBox.setSize(new Point(168, 21));
		physicalMaterialComboBox.setTabIndex(1);
		physicalMaterialComboBox.setText("");
		physicalMaterialComboBox.setStyle(com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST);
		physicalMaterialComboBox.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onPhysicalMaterialComboChanged"));

		densityMassUnitsComboBox.setControlID("densityMassUnitsComboBox");
		densityMassUnitsComboBox.setLocation(new Point(100, 64));
		densityMassUnitsComboBox.setSize(new Point(75, 21));
		densityMassUnitsComboBox.setTabIndex(3);
		densityMassUnitsComboBox.setText("");
		densityMassUnitsComboBox.setStyle(com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST);
		densityMassUnitsComboBox.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onDensityChanged"));

		densityDistanceUnitsComboBox.setControlID("densityDistanceUnitsComboBox");
		densityDistanceUnitsComboBox.setLocation(new Point(100, 90));
		densityDistanceUnitsComboBox.setSize(new Point(75, 21));
		densityDistanceUnitsComboBox.setTabIndex(4);
		densityDistanceUnitsComboBox.setText("");
		densityDistanceUnitsComboBox.setStyle(com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST);
		densityDistanceUnitsComboBox.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onDensityChanged"));

		massDensityEdit.setControlID("massDensityEdit");
		massDensityEdit.setLocation(new Point(8, 77));
		massDensityEdit.setSize(new Point(87, 20));
		massDensityEdit.setTabIndex(2);
		massDensityEdit.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_MEASUREMEN"));
		massDensityEdit.setSpinnerWidth(17);
		massDensityEdit.setAcceptEquations(false);
		massDensityEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onDensityChanged"));
		// This 0.5 step is replaced by 1 in initMediator.
		massDensityEdit.setSpinnerIncrement(.5);

		massGroupBox.setNewControls(new com.ms.wfc.ui.Control[] {
			massDensityEdit,
			densityMassUnitsComboBox,
			densityDistanceUnitsComboBox,
			materialLabel,
			physicalMaterialComboBox});
		this.setNewControls(new com.ms.wfc.ui.Control[] {
			massGroupBox});
	}

	/// <summary>
	/// Connects the page to the dialog framework: refreshes go to updateDensity, and OK is enabled
	/// only when the mediator reports that it can commit.
	/// </summary>
	private class DensityPageHelper : com.renvonix.ui.PageHelper
	{
		private PhysicalMaterialPropertiesPage page;
		private readonly com.renvonix.engineering.client.UnitOptionsMediator mediator;

		public DensityPageHelper(PhysicalMaterialPropertiesPage page, com.renvonix.engineering.client.UnitOptionsMediator mediator)
			: base(page, mediator)
		{
			this.page = page;
			this.mediator = mediator;
		}

		public override void updatePageHelper(object argument)
		{
			page.updateDensity();
		}

		public override bool canEnableOk(com.renvonix.ui.StandardDialog dialog)
		{
			return mediator.canCommit();
		}
	}
    }
}
