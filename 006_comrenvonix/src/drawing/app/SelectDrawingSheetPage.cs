/*
 * Shows a modal dialog page that lists drawing sheets by name so the user can pick a target sheet.
 * The constructor fills the list in the order of the given sequence and preselects the first row.
 * showModal builds the dialog with this page as its observer, syncs the selection, and returns the
 * dialog's result. Clicks map the selected row back to a sheet by name, OK depends on a sheet
 * being chosen, and cancelling clears the choice.
 */
namespace com.renvonix.drawing.app
{
	using System;
	using System.Drawing;
	using renvonix.ui;
	using com.renvonix;
	using com.renvonix.drawing;
	using com.renvonix.drawing.app;
	using com.renvonix.engineering.client;
	using com.renvonix.executive;
	using com.renvonix.executive.locale;
	using com.renvonix.geometry;
	using com.renvonix.ui;
	using com.renvonix.ui.directX;
	using com.renvonix.utils;
	using com.ms.wfc.app;
	using com.ms.wfc.core;
	using com.ms.wfc.ui;
	using com.fenvovio.jgl;
	
	public class SelectDrawingSheetPage : com.renvonix.ui.StandardPage, com.renvonix.ui.IDialogObserver, com.renvonix.executive.locale.resources.IStrings
	{
		private StandardDialog dialog;
		/// <summary>
		/// Sheet matched to the selected row; it is null until a row is matched, and null again
		/// after cancel.
		/// </summary>
		private IDrawingSheet selectedSheet;
		private Sequence removedIdentities;
		private Sequence sheets;
		public ColumnHeader sheetColumn;
		public FlatLabel explanationLabel;
		public FlatListView availableSheetList;
		
		public SelectDrawingSheetPage(Sequence sheets) : base()
		{
			this.removedIdentities = new com.fenvovio.jgl.Array();
			this.availableSheetList = new com.renvonix.ui.FlatListView();
			this.explanationLabel = new com.renvonix.ui.FlatLabel();
			this.sheetColumn = new com.ms.wfc.ui.ColumnHeader();
			
			this.setLocalizationMode(2);
			this.sheets = sheets;
			InitForm();
			this.setLayout(0);
			this.setHelpID("SELECT_TARGET_SHEET");

			// Recomputed after InitForm set it to 275: the list width less two 3D border widths,
			// so a 2-pixel border gives 275 - 4 = 271.
			this.sheetColumn.setWidth(((Control)this.availableSheetList).getWidth() - (SystemInformation.get3DBorderSize()).x * 2);

			((Control)this.availableSheetList).addOnClick(new com.ms.wfc.core.EventHandler(this, "updateSelection"));
			((Control)this.availableSheetList).addOnDoubleClick(new com.ms.wfc.core.EventHandler(this, "onDoubleClick"));
			
			for(ForwardIterator sheetIterator = sheets.start(); !sheetIterator.atEnd();)
			{
				IDrawingSheet tempSheet = (IDrawingSheet)sheetIterator.nextElement();
				this.availableSheetList.addItem(tempSheet.getName());
			}
			// Preselecting row 0 lets the first updateSelection in showModal set selectedSheet to
			// the first sheet.
			if(this.availableSheetList.getItemCount() > 0)
			{
				this.availableSheetList.getItem(0).setSelected(true);
			}
		}
		
        public virtual bool canEnableOk(StandardDialog dialog)
		{
			bool retVal;
			if (this.selectedSheet == null)
			{
				retVal = false;
			}
			else
			{
				retVal = true;
			}
			return retVal;
		}
		/// <summary>
		/// A caller reading getSelectedSheet after a cancel gets null.
		/// </summary>
		public virtual void processCancel(StandardDialog dialog)
		{
			this.selectedSheet = null;
		}
		public virtual bool processOk(StandardDialog dialog)
		{
			return true;
		}
		
		public virtual IDrawingSheet getSelectedSheet()
		{
			return this.selectedSheet;
		}

        public virtual int showModal()
        {
            SelectDrawingSheetPage temp = this;
            this.dialog = new StandardDialog(null, this, this, 0
                                                                + 0
                                                                + 0
                                                                + 3);
            this.dialog.setShowInTaskbar(true);
            // Syncs selectedSheet with the preselected row before the dialog is shown.
            temp.updateSelection(null, null);
            int resultValue = this.dialog.showDialog();
            this.dialog.close();
            return resultValue;
        }
		
		/// <summary>
		/// Updates the selection from the double-clicked row, then sets the dialog result to 1
		/// directly.
		/// </summary>
		private void  onDoubleClick(System.Object source, com.ms.wfc.core.Event e)
		{
			SelectDrawingSheetPage temp = this;
			temp.updateSelection(null, null);
			this.dialog.setDialogResult(1);
		}
		
		/// <summary>
		/// Maps the first selected row to a sheet with a case-insensitive name match, taking the
		/// first matching sheet in order. With sheets "Sheet1" and "SHEET1", either row selects the
		/// first one. With no selected row it returns before checkOk and keeps the earlier choice;
		/// with several selected rows the choice is also left unchanged.
		/// </summary>
		private void  updateSelection(System.Object sender, com.ms.wfc.core.Event e)
		{
			ListItem[] itemSelectionsToProcess = this.availableSheetList.getSelectedItems();
			if (itemSelectionsToProcess == null || itemSelectionsToProcess.Length < 1)
			{
				return ;
			}
            int tempCount = 0;
            for(tempCount = 0; tempCount < sheets.size(); tempCount++)
            {
				if (String.Equals(itemSelectionsToProcess[0].ToString(), ((IDrawingSheet)sheets.at(tempCount)).getName(), System.StringComparison.OrdinalIgnoreCase))
				{
					break;
				}
			}

			if(itemSelectionsToProcess.Length == 1)
			{
				this.selectedSheet = (IDrawingSheet)sheets.at(tempCount);
			}
            this.dialog.checkOk();
		}
		/// <summary>
		/// Lays out a 275 by 175 page: the label takes the top 24 units, and the list starts at y
		/// 24 with height 151, filling the rest (24 + 151 = 175).
		/// </summary>
		private void  InitForm()
		{
				this.setSize(new com.ms.wfc.ui.Point(275, 175));
				this.setText(com.renvonix.executive.locale.LString.getLocalizedString("SELECT_TARGET_SHEET"));
				this.explanationLabel.setControlID("explanationLabel");
				this.explanationLabel.setSize(new com.ms.wfc.ui.Point(275, 24));
				this.explanationLabel.setTabIndex(0);
				this.explanationLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("MOVE_TO_LABEL"));
				this.explanationLabel.setTextAlign(17);
				this.sheetColumn.setText(com.renvonix.executive.locale.LString.getLocalizedString("TARGET_SHEET"));
				this.sheetColumn.setWidth(275);
				this.availableSheetList.setControlID("availableSheetList");
				this.availableSheetList.setForeColor(com.ms.wfc.ui.Color.BLACK);
				this.availableSheetList.setLocation(new com.ms.wfc.ui.Point(0, 24));
				this.availableSheetList.setSize(new com.ms.wfc.ui.Point(275, 151));
				this.availableSheetList.setTabIndex(1);
				this.availableSheetList.setFullRowSelect(true);
				this.availableSheetList.setHeaderStyle(com.ms.wfc.ui.ColumnHeaderStyle.NONCLICKABLE);
				this.availableSheetList.setHideSelection(false);
				this.availableSheetList.setView(com.ms.wfc.ui.View.DETAILS);
				this.availableSheetList.setColumns(
                    new ColumnHeader[] {
                        this.sheetColumn
                    });
				this.setNewControls(new Control[] {
				    this.availableSheetList, this.explanationLabel});
		}
	}
}
