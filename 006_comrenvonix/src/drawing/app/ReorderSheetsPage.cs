/*
 * Lets the user reorder the sheets of the workspace's owned drawing in a modal dialog. The
 * constructor fills the list box with one ComboBoxHelper per sheet, in the drawing's order. It
 * records that order in sheetsBeforeReordering and selects the sheet passed in. The four move
 * buttons rearrange only the list items; nothing here changes the drawing itself. When OK is
 * clicked, processOk copies the final list order into sheetsAfterReordering, and the two getters
 * expose both orders to whoever opened the dialog.
 */
#pragma warning disable 108

using System;

using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.utils;

using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.fenvovio.jgl;

using EventHandler = com.ms.wfc.core.EventHandler;
using Container = com.ms.wfc.core.Container;

namespace com.renvonix.drawing.app
{

	/// <summary>
	/// Summary description for ReorderSheetsPage.
	/// </summary>
	public class ReorderSheetsPage : com.renvonix.ui.StandardPage, com.renvonix.ui.IDialogObserver
	{
		/// <summary>
		/// Gives the page its route to the drawing through
		/// getContext().getSession().getWorkspace(); cleared in dispose.
		/// </summary>
		private DrawingBrowser owner;
		private com.renvonix.ui.PageHelper helper;
		private com.renvonix.ui.StandardDialog dialog;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		public Container components = new Container();
		private com.renvonix.ui.FlatListBox sheetsList = new com.renvonix.ui.FlatListBox();
		private com.renvonix.ui.FlatLabel sheetsListLabel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatButton moveFirstButton = new com.renvonix.ui.FlatButton();
		private com.renvonix.ui.FlatButton moveUpButton = new com.renvonix.ui.FlatButton();
		private com.renvonix.ui.FlatButton moveDownButton = new com.renvonix.ui.FlatButton();
		private com.renvonix.ui.FlatButton moveLastButton = new com.renvonix.ui.FlatButton();
		
		/// <summary>
		/// The sheets in the drawing's order when the page was built, filled once by
		/// populateSheetsList.
		/// </summary>
		private Sequence sheetsBeforeReordering	= new com.fenvovio.jgl.Array();
		/// <summary>
		/// Stays empty until processOk runs, then holds the sheets in the order the list shows at
		/// OK; it stays empty if the dialog is cancelled.
		/// </summary>
		private Sequence sheetsAfterReordering	= new com.fenvovio.jgl.Array();
		
		public ReorderSheetsPage(DrawingBrowser owner, IDrawingSheet sheet)
		{
			this.setLocalizationMode(2);
			// Both owner and InitForm are needed before populateSheetsList: the list reaches the
			// drawing through owner, and the updateControls call at its end overrides the enabled
			// states InitForm sets.
			this.owner = owner;
			InitForm();
			
			this.sheetsList.setCaptionLabel(this.sheetsListLabel);
						
			this.populateSheetsList(sheet);
			
			this.setHelpID("ReorderSheetsPage");
		}
		
		public virtual int showPageModal(Form owner)
		{
			this.dialog = new StandardDialog(owner, this);
			int returnValue = this.dialog.showDialog(owner, null);
			
			return returnValue;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		public override void dispose()
		{			
			// Drops the owner and helper references before disposing the designer container and
			// then the base page.
			this.owner = null;
			this.helper = null;
			
			components.dispose();
			base.dispose();
		}
		
		/// <summary>
		/// Enables only the moves that fit the selection: none without a selection, no first or up
		/// at index 0, and no down or last at the final index. With three sheets and index 2
		/// selected, first and up stay on while down and last go off; a one-sheet list disables all
		/// four.
		/// </summary>
		private void updateControls()
		{
			if (this.sheetsList.getSelectedItem() == null)
			{
				this.moveFirstButton.setEnabled(false);
				this.moveUpButton.setEnabled(false);
				this.moveDownButton.setEnabled(false);
				this.moveLastButton.setEnabled(false);
			}
			else
			{
				this.moveFirstButton.setEnabled(true);
				this.moveUpButton.setEnabled(true);
				this.moveDownButton.setEnabled(true);
				this.moveLastButton.setEnabled(true);
				
				if (sheetsList.getSelectedIndex() == 0)
				{
					this.moveFirstButton.setEnabled(false);
					this.moveUpButton.setEnabled(false);
				}
				if (sheetsList.getSelectedIndex() == (sheetsList.getItemCount() - 1))
				{
					this.moveDownButton.setEnabled(false);
					this.moveLastButton.setEnabled(false);
				}
				
			}
		}
		
		public virtual Sequence getSheetsAfterReordering()
		{			
			return sheetsAfterReordering;
		}
		
		public virtual Sequence getSheetsBeforeReordering()
		{
			return sheetsBeforeReordering;
		}
		
		/// <summary>
		/// IObserver method.  This method is called repeatedly in response to
		/// TextChanged events in all editable controls.  The return value determines 
		/// the enabled state of the OK button.
		/// </summary>
		public virtual bool canEnableOk(StandardDialog dialog)
		{
			// OK is always available, even when nothing was moved.
			return true;			
		}

		/// <summary>
		/// IObserver method.  This method is called when the user cancels
		/// the dialog.
		/// </summary>
		public virtual void processCancel(StandardDialog dialog)
		{
		}
		
		/// <summary>
		/// IObserver method.  This method is called when the user clicks OK 
		/// in the dialog.  The return value determines whether to close the 
		/// dialog.
		/// </summary>
		public virtual bool processOk(StandardDialog dialog)
		{
			Object[] items = this.sheetsList.getItems();
			
			// Walks the list in its displayed order and appends each wrapped sheet, so the after
			// sequence mirrors what the user sees; returning true lets the dialog close.
			for (int index = 0; index < this.sheetsList.getItemCount(); index++)
			{	
				ComboBoxHelper cbh = (ComboBoxHelper) items[index];
				
				sheetsAfterReordering.add((IDrawingSheet) cbh.getValue());
			}
			
			return true;
		}

		private void populateSheetsList(IDrawingSheet sheet)
		{
			this.sheetsList.removeAll();
            
            IDrawing drawing = owner.getContext().getSession().getWorkspace().getOwnedDrawing();
					
            ForwardIterator it = drawing.getSheets().start();
            // With no iterator the method returns before updateControls, so the buttons keep the
            // states InitForm gave them.
            if (it == null)
            {
                return;
            }

            while (!it.atEnd())
            {
                IDrawingSheet it_sheet = (IDrawingSheet)it.nextElement();
			
				ComboBoxHelper cbh = new ComboBoxHelper(it_sheet.getName(), it_sheet);
				
				this.sheetsList.addItem(cbh);
				
				// Sheets are matched by their index in the drawing, not by reference; a null sheet
				// leaves nothing selected.
				if (sheet != null && (drawing.getIndexOfSheet(it_sheet) == drawing.getIndexOfSheet(sheet)))
				{
					this.sheetsList.setSelectedItem(cbh);
				}
				
				// Recorded in the same pass as the list is filled, so the before sequence has the
				// initial list's order.
				this.sheetsBeforeReordering.add(it_sheet);
			}
			
			this.updateControls();
		}
		
		private void onSheetsListSelectionChanged(Object source, Event e)
		{
			this.updateControls();
		}
		
		private void onMoveFirstClicked(Object source, Event e)
		{
			int index = this.sheetsList.getSelectedIndex();
			
			// Only a missing selection is checked here. The first and up handlers rely on
			// updateControls disabling them at index 0, and down and last rely on it at the final
			// index; otherwise swapSheets would get an index outside the list.
			if (index == -1)
			{
				return;
			}
			
			this.swapSheets(0, index);
		}
		
		private void onMoveLastClicked(Object source, Event e)
		{
			int index = this.sheetsList.getSelectedIndex();
			
			if (index == -1)
			{
				return;
			}
			
			this.swapSheets(sheetsList.getItemCount() - 1, index);
		}
		
		private void onMoveUpClicked(Object source, Event e)
		{
			int index = this.sheetsList.getSelectedIndex();
			
			if (index == -1)
			{
				return;
			}
			
			// Moving up from index 1 targets index 0 and so takes swapSheets' first branch, which
			// for neighbours gives the same result as a swap.
			this.swapSheets(index - 1, index);
		}
		
		private void onMoveDownClicked(Object source, Event e)
		{
			int index = this.sheetsList.getSelectedIndex();
			
			if (index == -1)
			{
				return;
			}

			this.swapSheets(index + 1, index);
		}
		
		/// <summary>
		/// The second index is always the selected item and the first is its target. A target of 0
		/// or of the last index removes the selected item and reinserts it at that end, shifting
		/// the rest: in A,B,C,D, moving C first gives C,A,B,D, and moving B last gives A,C,D,B. Any
		/// other target exchanges the two items in place, which for the adjacent indices used by up
		/// and down is a one-step move.
		/// </summary>
		private void swapSheets(int sheet1Index, int sheet2Index)
		{
			
			ComboBoxHelper sheet1 = (ComboBoxHelper) sheetsList.getItem(sheet1Index);
			ComboBoxHelper sheet2 = (ComboBoxHelper) sheetsList.getItem(sheet2Index);
			
			if (sheet1Index == 0)
			{
				this.sheetsList.removeItem(sheet2Index);
				this.sheetsList.insertItem(0, sheet2);
			}
			else if (sheet1Index == this.sheetsList.getItemCount() - 1)
			{
				this.sheetsList.removeItem(sheet2Index);
				// After the removal, inserting at getItemCount() appends the item to the end.
				this.sheetsList.insertItem(this.sheetsList.getItemCount(), sheet2);
			}
			else
			{
				this.sheetsList.setItem(sheet1Index, sheet2);
				this.sheetsList.setItem(sheet2Index, sheet1);
			}
			
			// Reselecting the target index keeps the moved sheet selected at its new position.
			this.sheetsList.setSelectedIndex(sheet1Index);
			
		}

		/// <summary>
		/// NOTE: The following code is required by the Visual J++ form
		/// designer.  It can be modified using the form editor.  Do not
		/// modify it using the code editor.
		/// </summary>
		private void InitForm()
		{				
			this.setSize(new Point(210, 155));
            this.setText(LString.getLocalizedString("REORDER_SHEETS"));
		
			this.sheetsListLabel.setControlID("sheetsListLabel");
			this.sheetsListLabel.setLocation(new Point(8, 8));
			this.sheetsListLabel.setSize(new Point(35, 16));
			this.sheetsListLabel.setTabStop(false);
			this.sheetsListLabel.setText(LString.getLocalizedString("SHEETS"));
			this.sheetsListLabel.setTextAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_LEFT);
			
			this.sheetsList.setControlID("sheetsList");
			this.sheetsList.setTabIndex(0);
			this.sheetsList.setTabStop(true);
			this.sheetsList.setLocation(new Point(8, 24));
			this.sheetsList.setSize(new Point(104, 130));
			this.sheetsList.addOnSelectedIndexChanged(new EventHandler(this.onSheetsListSelectionChanged));
            this.moveFirstButton.setControlID("moveFirstButton");
			this.moveFirstButton.setTabIndex(1);
			this.moveFirstButton.setTabStop(true);
			this.moveFirstButton.setLocation(new Point(120, 24));
			this.moveFirstButton.setSize(new Point(88, 24));
			this.moveFirstButton.setText(LString.getLocalizedString("DLG_ExplodeEditSteps_MoveFirst"));
			this.moveFirstButton.setEnabled(false);
			this.moveFirstButton.addOnClick(new EventHandler(this.onMoveFirstClicked));
            this.moveUpButton.setControlID("moveUpButton");
			this.moveUpButton.setTabIndex(2);
			this.moveUpButton.setTabStop(true);
			this.moveUpButton.setLocation(new Point(120, 56));
			this.moveUpButton.setSize(new Point(88, 24));
			this.moveUpButton.setText(LString.getLocalizedString("DLG_ExplodeEditSteps_MoveUp"));
			this.moveUpButton.setEnabled(false);
			this.moveUpButton.addOnClick(new EventHandler(this.onMoveUpClicked));
            this.moveDownButton.setControlID("moveDownButton");
			this.moveDownButton.setTabIndex(3);
			this.moveDownButton.setTabStop(true);
			this.moveDownButton.setLocation(new Point(120, 88));
			this.moveDownButton.setSize(new Point(88, 24));
			this.moveDownButton.setText(LString.getLocalizedString("DLG_ExplodeEditSteps_MoveDown"));
			// Unlike the others, Down starts enabled; updateControls resets all four once the list
			// is filled.
			this.moveDownButton.setEnabled(true);
			this.moveDownButton.addOnClick(new EventHandler(this.onMoveDownClicked));
			this.moveLastButton.setControlID("moveLastButton");
			this.moveLastButton.setTabIndex(4);
			this.moveLastButton.setTabStop(true);
			this.moveLastButton.setLocation(new Point(120, 120));
			this.moveLastButton.setSize(new Point(88, 24));
			this.moveLastButton.setText(LString.getLocalizedString("DLG_ExplodeEditSteps_MoveLast"));
			this.moveLastButton.setEnabled(false);
			this.moveLastButton.addOnClick(new EventHandler(this.onMoveLastClicked));
			
			this.setNewControls(new Control[] {
				sheetsListLabel,
				sheetsList,
				moveFirstButton,
				moveUpButton,
				moveDownButton,
				moveLastButton});
		}
	}
}
