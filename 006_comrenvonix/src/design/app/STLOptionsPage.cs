/*
 * Edits the three STL export tolerances kept in the user's general options profile. The
 * constructor reads the profile, builds the controls in initForm and then fills the edits in
 * initUIScheme, using the ExportFileMediator constants for any value not yet stored. commitChanges
 * parses the three edit texts and writes them back under the same keys that initUIScheme reads.
 * When the page is not for a design, the edits, labels and group box are disabled.
 */
using com.renvonix.utils;

namespace com.renvonix.design.app
{
	using ResourceControl = com.renvonix.ui.ResourceControl;
	using FlatEdit = com.renvonix.ui.FlatEdit;
	using FlatGroupBox = com.renvonix.ui.FlatGroupBox;
	using FlatLabel = com.renvonix.ui.FlatLabel;
	using IOptionsPage = com.renvonix.ui.IOptionsPage;
	using StandardPage = com.renvonix.ui.StandardPage;
	using ClientContext = com.renvonix.client.ClientContext;

	public partial class STLOptionsPage : StandardPage, IOptionsPage
	{
		/// <summary>
		/// Read by initForm, so it must be set before initForm runs.
		/// </summary>
		private bool isDesign;
		/// <summary>
		/// Profile from the client context; commitChanges writes the new values into it with
		/// setValue.
		/// </summary>
		private Profile options;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		public com.ms.wfc.core.Container components;

		public com.renvonix.ui.FlatGroupBox flatGroupBox1;
		public com.renvonix.ui.FlatLabel maxCellSizeLabel;
		public com.renvonix.ui.FlatEdit maxCellSizeEdit;
		public com.renvonix.ui.FlatLabel normDeviationLabel;
		public com.renvonix.ui.FlatEdit normDeviationEdit;
		public com.renvonix.ui.FlatLabel surfaceDeviationLabel;
		public com.renvonix.ui.FlatEdit surfaceDeviationEdit;

		public STLOptionsPage(bool isDesign)
		{
			// Fetched first because initUIScheme reads from it.
			options = (Profile)ClientContext.getSingleton().getUserProfile().getValue(com.renvonix.client.IUserProfileKeys.GENERAL_OPTIONS_PROFILE_KEY);
			components = new com.ms.wfc.core.Container();
			flatGroupBox1 = new com.renvonix.ui.FlatGroupBox();
			maxCellSizeLabel = new com.renvonix.ui.FlatLabel();
			maxCellSizeEdit = new com.renvonix.ui.FlatEdit();
			normDeviationLabel = new com.renvonix.ui.FlatLabel();
			normDeviationEdit = new com.renvonix.ui.FlatEdit();
			surfaceDeviationLabel = new com.renvonix.ui.FlatLabel();
			surfaceDeviationEdit = new com.renvonix.ui.FlatEdit();
			setLocalizationMode(2);
			this.isDesign = isDesign;
			// initForm blanks each edit; initUIScheme must run after it to put the values in.
			initForm();
			initUIScheme();
			setHelpID("STL");
			setLayout(0);
		}

		public virtual bool hasChanged()
		{
			// Always reports a change, whatever the edits hold.
			return true;
		}

		/// <summary>
		/// Nothing to undo: the profile is only written in commitChanges.
		/// </summary>
		public virtual void cancelChanges()
		{
		}

		/// <summary>
		/// Stores the three tolerances in the general options profile, where the STL export reads
		/// them.
		/// </summary>
		public virtual void commitChanges()
		{
			// Values are parsed and stored in turn; text that is not a number makes parseDouble
			// throw, and values stored before it stay stored. Example: a bad normal deviation
			// leaves the new maximum cell size stored and the surface deviation unchanged.
			options.setValue("Maximum Cell Size", java.lang.Double.parseDouble(maxCellSizeEdit.getText()));
			options.setValue("Normal Deviation", java.lang.Double.parseDouble(normDeviationEdit.getText()));
			options.setValue("Surface Deviation", java.lang.Double.parseDouble(surfaceDeviationEdit.getText()));
		}

		/// <summary>
		/// Shows the stored tolerances, or the export defaults where none is stored.
		/// </summary>
		private void initUIScheme()
		{
			// These keys must match those in commitChanges exactly, or stored values are never
			// read back.
			maxCellSizeEdit.setText(getOption("Maximum Cell Size", com.renvonix.engineering.client.ExportFileMediator.STL_MAX_CELL_SIZE));
			normDeviationEdit.setText(getOption("Normal Deviation", com.renvonix.engineering.client.ExportFileMediator.STL_NORMAL_DEVIATION));
			surfaceDeviationEdit.setText(getOption("Surface Deviation", com.renvonix.engineering.client.ExportFileMediator.STL_SURFACE_DEVIATION));
		}

		private string getOption(string key, double defaultValue)
		{
			// The stored value is cast to a boxed Double; a missing key gives null and so the
			// default.
			java.lang.Double value = (java.lang.Double)options.getValue(key);
			// Example: with no "Normal Deviation" stored, the edit shows STL_NORMAL_DEVIATION
			// converted by ToString.
			return (value != null ? value.doubleValue() : defaultValue).ToString();
		}

		public virtual bool canCommit()
		{
			// Always true; the texts are not checked before commitChanges parses them.
			return true;
		}

		public override string ToString()
		{
			// The page's title text, set to the localized "STL" in initForm.
			return getText();
		}

		private void initForm()
		{
			// Fixed pixel layout: labels at x 8 and edits at x 130, rows 24 pixels apart inside
			// the group box.
			setSize(new com.ms.wfc.ui.Point(420, 141));
			setText(com.renvonix.executive.locale.LString.getLocalizedString("STL"));
			flatGroupBox1.setControlID("flatGroupBox1");
			flatGroupBox1.setLocation(new com.ms.wfc.ui.Point(8, 8));
			flatGroupBox1.setSize(new com.ms.wfc.ui.Point(396, 92));
			flatGroupBox1.setTabIndex(0);
			flatGroupBox1.setTabStop(false);
			flatGroupBox1.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_STLOptionsPage_694"));
			maxCellSizeLabel.setControlID("maxCellSizeLabel");
			maxCellSizeLabel.setLocation(new com.ms.wfc.ui.Point(8, 16));
			maxCellSizeLabel.setSize(new com.ms.wfc.ui.Point(120, 20));
			maxCellSizeLabel.setTabIndex(0);
			maxCellSizeLabel.setTabStop(false);
			maxCellSizeLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_STLOptionsPage_695"));
			maxCellSizeLabel.setTextAlign(17);
			maxCellSizeEdit.setControlID("maxCellSizeEdit");
			maxCellSizeEdit.setLocation(new com.ms.wfc.ui.Point(130, 16));
			maxCellSizeEdit.setSize(new com.ms.wfc.ui.Point(100, 20));
			maxCellSizeEdit.setTabIndex(1);
			maxCellSizeEdit.setText("");
			normDeviationLabel.setControlID("normDeviationLabel");
			normDeviationLabel.setLocation(new com.ms.wfc.ui.Point(8, 40));
			normDeviationLabel.setSize(new com.ms.wfc.ui.Point(110, 20));
			normDeviationLabel.setTabIndex(2);
			normDeviationLabel.setTabStop(false);
			normDeviationLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_STLOptionsPage_696"));
			normDeviationLabel.setTextAlign(17);
			normDeviationEdit.setControlID("normDeviationEdit");
			normDeviationEdit.setLocation(new com.ms.wfc.ui.Point(130, 40));
			normDeviationEdit.setSize(new com.ms.wfc.ui.Point(100, 20));
			normDeviationEdit.setTabIndex(3);
			normDeviationEdit.setText("");
			surfaceDeviationLabel.setControlID("surfaceDeviationLabel");
			surfaceDeviationLabel.setLocation(new com.ms.wfc.ui.Point(8, 64));
			surfaceDeviationLabel.setSize(new com.ms.wfc.ui.Point(110, 20));
			surfaceDeviationLabel.setTabIndex(4);
			surfaceDeviationLabel.setTabStop(false);
			surfaceDeviationLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_STLOptionsPage_697"));
			surfaceDeviationLabel.setTextAlign(17);
			surfaceDeviationEdit.setControlID("surfaceDeviationEdit");
			surfaceDeviationEdit.setLocation(new com.ms.wfc.ui.Point(130, 64));
			surfaceDeviationEdit.setSize(new com.ms.wfc.ui.Point(100, 20));
			surfaceDeviationEdit.setTabIndex(5);
			surfaceDeviationEdit.setText("");
			// The page holds only the group box; the labels and edits are children of the box.
			this.setNewControls(new com.ms.wfc.ui.Control[] {flatGroupBox1});
			flatGroupBox1.setNewControls(new com.ms.wfc.ui.Control[] {surfaceDeviationEdit, surfaceDeviationLabel, normDeviationEdit, normDeviationLabel, maxCellSizeEdit, maxCellSizeLabel});
			// Pages that are not for a design show the values read-only.
			if (!isDesign)
			{
				normDeviationEdit.setEnabled(false);
				surfaceDeviationEdit.setEnabled(false);
				maxCellSizeEdit.setEnabled(false);
				normDeviationLabel.setEnabled(false);
				surfaceDeviationLabel.setEnabled(false);
				maxCellSizeLabel.setEnabled(false);
				flatGroupBox1.setEnabled(false);
			}
		}
	}
}
