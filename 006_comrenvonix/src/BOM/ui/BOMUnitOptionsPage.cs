/*
 * Options page for picking display units and, for feet and inches only, a decimal or fraction
 * format, passing each choice straight to a BOMUnitOptionsMediator. The page holds no values
 * itself: initial selections are read from the mediator, every combo change is written to it, and
 * commit, cancel, canCommit and hasChanged all defer to it. The constructor must create the
 * handlers before initForm attaches them, and must build the controls before initResources fills
 * and selects them.
 */
using com.renvonix.ui;
using com.renvonix.executive.locale;
using com.renvonix.BOM.client;
using com.renvonix.client;
using com.renvonix.utils;
using com.ms.wfc.ui;
using com.ms.wfc.core;
namespace com.renvonix.BOM.ui
{
	
	
	public class BOMUnitOptionsPage:com.renvonix.ui.StandardPage, IOptionsPage
	{
		private BOMUnitOptionsMediator mediator;
		
		private EventHandler unitsEventHandler;
		private EventHandler formatEventHandler;
		
		private FlatLabel unitsLabel = new FlatLabel();
		private FlatLabel formatLabel = new FlatLabel();
		
		private FlatComboBox unitsComboBox = new FlatComboBox();
		private FlatComboBox formatComboBox = new FlatComboBox();
		
		private FlatGroupBox groupBox = new FlatGroupBox();
		
		public BOMUnitOptionsPage(BOMUnitOptionsMediator mediator):base()
		{
			// Handlers are bound to methods by name, so renaming onUnitsChanged or onFormatChanged
			// breaks them.
			unitsEventHandler = new EventHandler(this, "onUnitsChanged");
			formatEventHandler = new EventHandler(this, "onFormatChanged");
			setLocalizationMode(2);
			this.mediator = mediator;
			initForm();
			initResources();
			setLayout(0);
		}
		
		public virtual void  cancelChanges()
		{
			mediator.cancel();
		}
		
		public virtual void  commitChanges()
		{
			mediator.commit();
		}
		
		public virtual bool canCommit()
		{
			return mediator.canCommit();
		}
		
		public virtual bool hasChanged()
		{
			return mediator.hasChanged();
		}
		
		public virtual BOMUnitOptionsMediator getMediator()
		{
			return mediator;
		}
		
		private void  initResources()
		{
			// Item order is the index passed to and read from the mediator: 0 is millimetres and 5
			// is feet and inches.
			unitsComboBox.setItems(new System.String[]{LString.getLocalizedString("MILLIMETERS"), LString.getLocalizedString("CENTIMETERS"), LString.getLocalizedString("METERS"), LString.getLocalizedString("INCHES"), LString.getLocalizedString("FEET"), LString.getLocalizedString("FEET_AND_INCHES")});
			formatComboBox.addItem(LString.getLocalizedString("DECIMALS"));
			formatComboBox.addItem(LString.getLocalizedString("FRACTIONS"));
			// The indices come straight from the mediator, so its values must lie within each
			// combo's item range.
			formatComboBox.setSelectedIndex(mediator.getFormat());
			unitsComboBox.setSelectedIndex(mediator.getUnits());
		}
		
		private void  onUnitsChanged(System.Object source, Event event_Renamed)
		{
			// Only feet and inches (index 5) allows a format choice. Any other unit forces the
			// format back to decimals and locks it before setUnits runs; choosing metres, for
			// example, selects decimals, disables the format box, then calls setUnits(2).
			if (unitsComboBox.getSelectedIndex() == 5)
			{
				formatComboBox.setEnabled(true);
			}
			else
			{
				formatComboBox.setSelectedIndex(0);
				formatComboBox.setEnabled(false);
			}
			mediator.setUnits(unitsComboBox.getSelectedIndex());
		}
		
		private void  onFormatChanged(System.Object source, Event event_Renamed)
		{
			mediator.setFormat(formatComboBox.getSelectedIndex());
		}
		
		private void  initForm()
		{
			// Labels sit at x 12 and combos at x 80 inside the group box, on rows y 20 and y 50,
			// and the tab order puts units before format.
			setSize(265, 120);
			
			setText(LString.getLocalizedString("DLG_BOM_OPTIONS_UNITS"));
			setHelpID(LString.getLocalizedString("DLG_BOM_OPTIONS_UNITS"));
			
			groupBox.setControlID("groupBox");
			groupBox.setText(LString.getLocalizedString("DLG_BOM_OPTIONS_DISPLAY_UNITS"));
			
			groupBox.setSize(250, 80);
			groupBox.setLocation(10, 8);
			
			unitsLabel.setControlID("unitsLabel");
			unitsLabel.setSize(50, 21);
			unitsLabel.setLocation(12, 20);
			unitsLabel.setTabStop(false);
			unitsLabel.setText(LString.getLocalizedString("DLG_BOM_OPTIONS_UNITS_UNITS"));
			unitsLabel.setTextAlign(HorizontalAlignment.RIGHT);
			
			unitsComboBox.setControlID("unitsComboBox");
			
			unitsComboBox.setSize(100, 21);
			unitsComboBox.setLocation(80, 20);
			
			unitsComboBox.setCaptionLabel(unitsLabel);
			unitsComboBox.addOnSelectedIndexChanged(unitsEventHandler);
			unitsComboBox.setTabIndex(0);
			unitsComboBox.setStyle(ComboBoxStyle.DROPDOWNLIST);
			
			formatLabel.setControlID("formatLabel");
			formatLabel.setSize(50, 21);
			formatLabel.setLocation(12, 50);
			formatLabel.setTabStop(false);
			formatLabel.setText(LString.getLocalizedString("DLG_BOM_OPTIONS_UNITS_FORMAT"));
			formatLabel.setTextAlign(HorizontalAlignment.RIGHT);
			
			formatComboBox.setControlID("formatComboBox");
			
			formatComboBox.setSize(100, 21);
			formatComboBox.setLocation(80, 50);
			
			formatComboBox.setCaptionLabel(formatLabel);
			formatComboBox.addOnSelectedIndexChanged(formatEventHandler);
			
			formatComboBox.setTabIndex(1);
			formatComboBox.setStyle(ComboBoxStyle.DROPDOWNLIST);
			
			setNewControls(new Control[]{groupBox});
			
            groupBox.setNewControls(new Control[]{unitsLabel, unitsComboBox, formatLabel, formatComboBox});
		}
	}
}
