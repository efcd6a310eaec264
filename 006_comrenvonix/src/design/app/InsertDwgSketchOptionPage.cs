/*
 * Shows a small dialog for choosing the length unit of a DWG/DXF import and starting the import
 * from a file. show builds the page, wraps it in a StandardDialog and stores that dialog on the
 * page before showing it. It does this because the From File handler closes the dialog and then
 * passes the current unit to the helper's insertDwgSketchFromFile. The unit combo lists six codes,
 * from 0 for millimeters to 5 for feet and inches, and each item keeps its code as a boxed Integer
 * that the selection handler reads back into unit.
 */
#define GenDebugOut1
#define GenDebugOut2
using System;
using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.wfc.data;
using com.ms.wfc.io;
using com.ms.com;
using java.util;
using com.renvonix.ui;
using com.renvonix.executive.locale;
using com.renvonix.utils;
using EventHandler = com.ms.wfc.core.EventHandler;

namespace com.renvonix.design.app
{
	public class InsertDwgSketchOptionPage:StandardPage
	{
		public Container components = new Container();
		public FlatComboBox unitComboBox = new FlatComboBox();
		public FlatLabel unitLabel = new FlatLabel();
		public FlatButton fromFileButton = new FlatButton();
		public FlatButton fromRepositoryButton = new FlatButton();

		private StandardBrowser browser;
		private StandardDialog dialog;
		
		private InsertDwgSketchHelper helper;
		
		/// <summary>
		/// preSelectedUnit is the code requested by the caller; unit is the code handed to the
		/// import and follows the combo selection.
		/// </summary>
		private int preSelectedUnit;
		private int unit;

		public InsertDwgSketchOptionPage(StandardBrowser browser, InsertDwgSketchHelper helper, int preSelectedUnit)
		{
			this.setLocalizationMode(2);
			this.browser = browser;
			this.preSelectedUnit = preSelectedUnit;
			this.helper = helper;
			// Controls are built and the selection handler is wired before initResources fills the
			// combo and sets the starting unit.
			initForm();
			initUIScheme();		
			initResources(preSelectedUnit);
			
			this.setHelpID("DXF_OR_DWG_IMPORT");
			this.setLayout(0);			
		}
		
		public static void  show(StandardBrowser browser, InsertDwgSketchHelper helper, int preSelectedUnit)
		{
			InsertDwgSketchOptionPage page = new InsertDwgSketchOptionPage(browser, helper, preSelectedUnit);
			StandardDialog dlg = new StandardDialog(browser, page, 2);
			// Set before showDialog blocks, since fromFileButton_click closes the dialog through
			// this field.
			page.dialog = dlg;
			if (dlg.showDialog() == 2)
			{
				page.unit = page.preSelectedUnit;
			}
		}		
		
		public override void  dispose()
		{
			base.dispose();
			components.dispose();
		}

		/// <summary>
		/// The new item is always last, so its index is getItemCount() - 1. With selectionValue 3,
		/// the fourth item (inches) ends up selected.
		/// </summary>
		private void addEntryToComboBox(FlatComboBox comboBox, String name, int value, int selectionValue)
		{
			comboBox.addItem(new ComboBoxHelper(name, new java.lang.Integer(value)));
			if (value == selectionValue)
			{
				comboBox.setSelectedIndex(comboBox.getItemCount() - 1);
			}
		}
		private int getValueFromComboBox(FlatComboBox comboBox)
		{
			// Expects a ComboBoxHelper holding a java.lang.Integer, as addEntryToComboBox creates.
			NameValuePair item = ((ComboBoxHelper) comboBox.getSelectedItem());
			return ((java.lang.Integer)item.getValue()).intValue();
		}

		private void  initResources(int selectionValue)
		{
			addEntryToComboBox(unitComboBox, LString.getLocalizedString("MILLIMETERS"), 0, selectionValue);
			addEntryToComboBox(unitComboBox, LString.getLocalizedString("CENTIMETERS"), 1, selectionValue);
			addEntryToComboBox(unitComboBox, LString.getLocalizedString("METERS"), 2, selectionValue);
			addEntryToComboBox(unitComboBox, LString.getLocalizedString("INCHES"), 3, selectionValue);
			addEntryToComboBox(unitComboBox, LString.getLocalizedString("FEET"), 4, selectionValue);
			addEntryToComboBox(unitComboBox, LString.getLocalizedString("FEET_AND_INCHES"), 5, selectionValue);

			// This runs after the items are added, so this assignment decides the starting unit.
			// An out-of-range code such as 7 leaves no item selected, and the import starts with
			// code 1.
			if (this.preSelectedUnit >= 0 && this.preSelectedUnit <= 5)
			{
				unit = this.preSelectedUnit;
			}
			else
			{
				unit = 1; // default to centimeters
			}
		}
		
		
		private void  initUIScheme()
		{
			unitComboBox.setCaptionLabel(unitLabel);
		}
		
		/// <summary>
		/// Each selection change overwrites unit, so the last choice made before pressing From File
		/// is the one imported.
		/// </summary>
		private void  onUnitsComboSelectionChanged(System.Object source, Event e)
		{
			unit = this.getValueFromComboBox(unitComboBox);
		}
		
		private void  fromFileButton_click(System.Object source, Event e)
		{			
			// Closes the option dialog before the helper opens its file dialog and runs the
			// import.
			dialog.close();
			helper.insertDwgSketchFromFile(unit);
		}		
				
		private void  fromRepositoryButton_click(System.Object source, Event e)
		{
		}
		
		// NOTE: The following code is required by the Visual J# Windows Forms Designer                         
		// It can be modified using the Visual J# Windows Forms Designer.                                       
		// Do not modify it using the code editor.                                                              
		//{{INITFORM_BEGIN(com.renvonix.design.app.InsertDwgSketchOptionPage)                                                        
		private void  initForm()
		{
			//{{INIT_CONTROLS
			this.setSize(new Point(264, 136));
			this.setText("insertDwgSketch");

			unitComboBox.setControlID("unitComboBox");
			unitComboBox.setLocation(new Point(8, 56));
			unitComboBox.setSize(new Point(103, 21));
			unitComboBox.setTabIndex(1);
			unitComboBox.setText("");
			unitComboBox.setStyle(2);
			// The handler is bound by method name, so renaming onUnitsComboSelectionChanged would
			// break this binding.
			unitComboBox.addOnSelectedIndexChanged(new EventHandler(this, "onUnitsComboSelectionChanged"));

			unitLabel.setControlID("unitLabel");
			unitLabel.setLocation(new Point(8, 26));
			unitLabel.setSize(new Point(92, 16));
			unitLabel.setTabIndex(0);
			unitLabel.setTabStop(false);
			unitLabel.setText(LString.getLocalizedString("RENVONIX_CHOOSE_AN_UNIT"));

			fromFileButton.setControlID("fromFileButton");
			fromFileButton.setLocation(new Point(144, 40));
			fromFileButton.setSize(new Point(85, 23));
			fromFileButton.setTabIndex(2);
			fromFileButton.setText(LString.getLocalizedString("RENVONIX_FROM_FILE"));
			// Also bound by name, as are the other two handlers here.
			fromFileButton.addOnClick(new EventHandler(this, "fromFileButton_click"));

			fromRepositoryButton.setControlID("fromRepositoryButton");
			fromRepositoryButton.setLocation(new Point(144, 88));
			fromRepositoryButton.setSize(new Point(85, 23));
			fromRepositoryButton.setTabIndex(3);
			fromRepositoryButton.setText(LString.getLocalizedString("RENVONIX_FROM_REPOSITORY"));
			fromRepositoryButton.addOnClick(new EventHandler(this, "fromRepositoryButton_click"));

			// Registers the four controls with the page.
			this.setNewControls(new Control [] {fromRepositoryButton, fromFileButton, unitLabel, unitComboBox});
		}
		//}}INITFORM_END()                                                                                     
	}
}
