/*
 * Edits the list of repository custom property names, shown in a checked list that is filled from
 * RepositoryOptions.getRepositoryCustomProperties when the page is built. Names are added through
 * the edit box and Add button, while checks only mark items for Remove or for the bulk Select All
 * and Deselect All buttons. updateFormAfterItemCheck recomputes those three buttons after every
 * check or list change. Add and Remove set customPropertiesChanged, which canEnableOk reports, and
 * tell parentDialog to re-check OK when it has been set. On OK every remaining item, checked or
 * not, is written back through RepositoryOptions.setRepositoryCustomProperties.
 */
using System;
using com.renvonix.ui;
using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using java.lang;
using java.util;
using Object=System.Object;
namespace com.renvonix.repository.app
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/ui/IDialogObserver;")]
	public class RepositoryAddCustomPropertiesPage : com.renvonix.ui.StandardPage, com.renvonix.ui.IDialogObserver
	{
		public RepositoryAddCustomPropertiesPage() : base()
		{
			customPropertiesChanged = false;
			// Stays null until setDialog runs; the add and remove handlers test for null before
			// asking it to re-check OK.
			parentDialog = null;
			customPropertiesGroupBox = new com.renvonix.ui.FlatGroupBox();
			customPropertiesLabel = new com.renvonix.ui.FlatLabel();
			customPropertiesCheckList = new com.renvonix.ui.FlatCheckedListBox();
			selectAllButton = new com.renvonix.ui.FlatButton();
			deselectAllButton = new com.renvonix.ui.FlatButton();
			addCustomPropertyGroupBox = new com.renvonix.ui.FlatGroupBox();
			addCustomPropertyLabel = new com.renvonix.ui.FlatLabel();
			addCustomPropertyEdit = new com.renvonix.ui.FlatEdit();
			addCustomPropertyButton = new com.renvonix.ui.FlatButton();
			removeCustomPropertyGroupBox = new com.renvonix.ui.FlatGroupBox();
			removeCustomPropertyButton = new com.renvonix.ui.FlatButton();
			setLocalizationMode(2);
			// initForm sets up and wires the controls created above, so it must run before
			// populateCustomPropertiesList adds items and computes the button states.
			initForm();
			setHelpID("RepositoryAddCustomPropertiesPage");
			setLayout(0);
			populateCustomPropertiesList();
		}

		public virtual void setDialog(com.renvonix.ui.StandardDialog parentDialog)
		{
			this.parentDialog = parentDialog;
		}

		public virtual bool canEnableOk(com.renvonix.ui.StandardDialog dialog)
		{
			// Reports only whether an add or remove happened, not whether the list differs from
			// what was loaded: adding a name and then removing it still leaves OK enabled.
			return customPropertiesChanged;
		}

		/// <summary>
		/// Saves the list as it stands (added names in, removed names out) as the repository's
		/// custom properties.
		/// </summary>
		public virtual bool processOk(com.renvonix.ui.StandardDialog dialog)
		{
			// The list is unsorted, so the saved sequence keeps display order: the loaded names
			// first, then names added on this page in the order they were added.
			com.fenvovio.jgl.SList customProperties = new com.fenvovio.jgl.SList();
			for (int i = 0; i < customPropertiesCheckList.getItemCount(); i++)
			{
				// Each item goes in as the object stored in the list; populateCustomPropertiesList
				// and the Add handler store only strings.
				customProperties.add(customPropertiesCheckList.getItem(i));
			}
			RepositoryOptions.setRepositoryCustomProperties(customProperties);
			return true;
		}

		public virtual void processCancel(com.renvonix.ui.StandardDialog dialog)
		{
		}

		private void onCustomPropertyItemChecked(object source, com.ms.wfc.core.Event e)
		{
			updateFormAfterItemCheck();
		}

		private void onCustomPropertyListMouseUp(object source, com.ms.wfc.ui.MouseEvent e)
		{
			updateFormAfterItemCheck();
		}

		private void onCustomPropertyListKeyUp(object source, com.ms.wfc.ui.KeyEvent e)
		{
			updateFormAfterItemCheck();
		}

		private void onSelectAllClicked(object source, com.ms.wfc.core.Event e)
		{
			selectOrDeselectAllProperties(true);
		}

		private void onDeselectAllClicked(object source, com.ms.wfc.core.Event e)
		{
			selectOrDeselectAllProperties(false);
		}

		private void onAddCustomPropertyChanged(object source, com.ms.wfc.core.Event e)
		{
			string customPropertyText = null;
			customPropertyText = addCustomPropertyEdit.getText();
			// Add is enabled for any non-empty text; the text is not trimmed here or in
			// validateNewCustomProperty.
			addCustomPropertyButton.setEnabled(customPropertyText != null && customPropertyText.Length > 0);
			// Makes Add the page's accept button while the user types, so Enter adds the name; it
			// is released again after Add is clicked or when the edit box loses focus.
			setAcceptButton(addCustomPropertyButton);
		}

		private void onAddCustomPropertyClicked(object source, com.ms.wfc.core.Event e)
		{
			string proposedCustomProperty = addCustomPropertyEdit.getText();
			// A rejected name is reported by validateNewCustomProperty with a message box; the
			// edit box is still cleared below either way.
			if (validateNewCustomProperty(proposedCustomProperty))
			{
				customPropertiesCheckList.addItem(proposedCustomProperty, false);
				// Refreshes the buttons because the item count changed: with two items both
				// checked, Select All was disabled, and adding a third unchecked one gives 2
				// checked of 3, which enables it.
				updateFormAfterItemCheck();
				customPropertiesChanged = true;
				if (parentDialog != null)
				{
					parentDialog.checkOk();
				}
			}
			// The edit box is cleared and the accept button released whether or not the name was
			// accepted.
			addCustomPropertyEdit.clear();
			setAcceptButton(null);
		}

		private void onRemoveCustomPropertyClicked(object source, com.ms.wfc.core.Event e)
		{
			int[] selectedIndices = null;
			selectedIndices = customPropertiesCheckList.getCheckedIndices();
			// Nothing happens when no item is checked; Remove is disabled in that state anyway.
			if (selectedIndices != null && selectedIndices.Length > 0)
			{
				// beginUpdate and endUpdate wrap the removals so the list is redrawn once rather
				// than after each removal.
				customPropertiesCheckList.beginUpdate();
				// Items are collected before any is removed, and removed by value, because
				// removing by index would shift later indices: with items checked at 1 and 3 of
				// four, removing index 1 first would move the old index 3 to 2.
				object[] items = new object[selectedIndices.Length];
				for (int i = 0; i < selectedIndices.Length; i++)
				{
					items[i] = customPropertiesCheckList.getItem(selectedIndices[i]);
				}
				for (int j = 0; j < items.Length; j++)
				{
					customPropertiesCheckList.removeItem(items[j]);
				}
				// With the checked items gone none is checked, so Remove and Deselect All disable,
				// and Select All enables if any items remain.
				updateFormAfterItemCheck();
				customPropertiesCheckList.endUpdate();
				customPropertiesChanged = true;
				if (parentDialog != null)
				{
					parentDialog.checkOk();
				}
			}
		}

		private void onAddCustomPropLostFoucus(object source, com.ms.wfc.core.Event e)
		{
			// Releases Add as the accept button, so Enter no longer triggers Add once focus leaves
			// the edit box.
			setAcceptButton(null);
		}

		/// <summary>
		/// Rules: an empty list disables all three buttons; items with none checked enable only
		/// Select All; any check enables Deselect All and Remove, and Select All stays enabled only
		/// while fewer than all are checked, so 3 checked of 3 disables it.
		/// </summary>
		private void updateFormAfterItemCheck()
		{
			int[] checkedIndices = null;
			checkedIndices = customPropertiesCheckList.getCheckedIndices();
			int itemCount = 0;
			itemCount = customPropertiesCheckList.getItemCount();
			bool isDeselectAllButtonEnabled = false;
			bool isSelectAllButtonEnabled = false;
			bool isRemoveCustomPropertyButtonEnabled = false;
			if (itemCount > 0)
			{
				// A null result from getCheckedIndices is treated the same as no checked items.
				if (checkedIndices == null || checkedIndices.Length <= 0)
				{
					isDeselectAllButtonEnabled = false;
					isSelectAllButtonEnabled = true;
					isRemoveCustomPropertyButtonEnabled = false;
				}
				else
				{
					isDeselectAllButtonEnabled = true;
					isRemoveCustomPropertyButtonEnabled = true;
					isSelectAllButtonEnabled = checkedIndices.Length < customPropertiesCheckList.getItemCount();
				}
			}
			selectAllButton.setEnabled(isSelectAllButtonEnabled);
			deselectAllButton.setEnabled(isDeselectAllButtonEnabled);
			removeCustomPropertyButton.setEnabled(isRemoveCustomPropertyButtonEnabled);
		}

		/// <summary>
		/// Checks or unchecks each item, then refreshes the buttons; it does not set
		/// customPropertiesChanged, so bulk checking alone leaves OK as it was.
		/// </summary>
		private void selectOrDeselectAllProperties(bool select)
		{
			int itemCount = 0;
			itemCount = customPropertiesCheckList.getItemCount();
			if (itemCount > 0)
			{
				for (int i = 0; i < itemCount; i++)
				{
					customPropertiesCheckList.setItemChecked(i, select);
				}
			}
			updateFormAfterItemCheck();
		}

		/// <summary>
		/// Returns false for null or empty text, showing the zero-length message, and for a name
		/// equal to an existing item under ordinal comparison, which is case-sensitive, so "Owner"
		/// is rejected when "Owner" exists but accepted next to "owner".
		/// </summary>
		private bool validateNewCustomProperty(string customProperty)
		{
			bool isNewPropertyValid = false;
			if (customProperty != null && customProperty.Length > 0)
			{
				int itemCount = 0;
				itemCount = customPropertiesCheckList.getItemCount();
				if (itemCount <= 0)
				{
					isNewPropertyValid = true;
				}
				else
				{
					isNewPropertyValid = true;
					for (int i = 0; i < itemCount; i++)
					{
						string existingCustomProperty = (string)customPropertiesCheckList.getItem(i);
						if (string.CompareOrdinal(existingCustomProperty, customProperty) == 0)
						{
							com.ms.wfc.ui.MessageBox.show(com.renvonix.executive.locale.LString.getLocalizedString("DLG_RepositoryAddCustomPropertiesPage_Title"));
							isNewPropertyValid = false;
							break;
						}
					}
				}
			}
			else
			{
				com.ms.wfc.ui.MessageBox.show(com.renvonix.executive.locale.LString.getLocalizedString("DLG_RepositoryAddCustomPropertiesPage_PropCannotBeOfZeroLength"));
				isNewPropertyValid = false;
			}
			return isNewPropertyValid;
		}

		private void populateCustomPropertiesList()
		{
			// Clears first, so the list ends up holding exactly the stored names rather than
			// appending to any existing items.
			customPropertiesCheckList.removeAll();
			com.fenvovio.jgl.Sequence customPropertiesList = RepositoryOptions.getRepositoryCustomProperties();
			// A null or empty stored sequence leaves the list empty; the button refresh below
			// still runs, disabling all three buttons.
			if (customPropertiesList != null && customPropertiesList.size() > 0)
			{
				com.fenvovio.jgl.ForwardIterator customPropertiesListInterator = customPropertiesList.start();
				while (!customPropertiesListInterator.atEnd())
				{
					// Each element is cast to string, so a non-string element in the stored
					// sequence would make this cast throw.
					string customProperty = (string)customPropertiesListInterator.nextElement();
					customPropertiesCheckList.addItem(customProperty, false);
				}
			}
			updateFormAfterItemCheck();
		}

		private void initForm()
		{
			setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_RepositoryAddCustomPropertiesPage_Title"));
			setSize(new com.ms.wfc.ui.Point(220, 355));
			customPropertiesGroupBox.setControlID("customPropertiesGroupBox");
			customPropertiesGroupBox.setText("");
			customPropertiesGroupBox.setEnabled(true);
			customPropertiesGroupBox.setVisible(true);
			customPropertiesGroupBox.setLocation(new com.ms.wfc.ui.Point(9, 3));
			customPropertiesGroupBox.setSize(new com.ms.wfc.ui.Point(208, 205));
			customPropertiesLabel.setControlID("customPropertiesLabel");
			customPropertiesLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_RepositoryAddCustomPropertiesPage_CurrentProps"));
			customPropertiesLabel.setEnabled(true);
			customPropertiesLabel.setVisible(true);
			customPropertiesLabel.setLocation(new com.ms.wfc.ui.Point(48, 15));
			customPropertiesLabel.setSize(new com.ms.wfc.ui.Point(113, 13));
			customPropertiesCheckList.setControlID("customPropertiesCheckList");
			customPropertiesCheckList.setEnabled(true);
			customPropertiesCheckList.setVisible(true);
			customPropertiesCheckList.setLocation(new com.ms.wfc.ui.Point(3, 36));
			customPropertiesCheckList.setSize(new com.ms.wfc.ui.Point(202, 139));
			customPropertiesCheckList.setCheckOnClick(true);
			customPropertiesCheckList.setSelectedIndex(-1);
			customPropertiesCheckList.setScrollAlwaysVisible(false);
			customPropertiesCheckList.setSorted(false);
			customPropertiesCheckList.setTabStop(true);
			// Tab order runs list 0, Select All 1, Deselect All 2, edit box 3, Add 4, Remove 5.
			customPropertiesCheckList.setTabIndex(0);
			// Bound to the selected-index change rather than an item-check event. Mouse-up and
			// key-up are also bound, because clicking the selected item or toggling by keyboard
			// changes a check without changing the selection.
			customPropertiesCheckList.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onCustomPropertyItemChecked"));
			customPropertiesCheckList.addOnMouseUp(new com.ms.wfc.ui.MouseEventHandler(this, "onCustomPropertyListMouseUp"));
			customPropertiesCheckList.addOnKeyUp(new com.ms.wfc.ui.KeyEventHandler(this, "onCustomPropertyListKeyUp"));
			selectAllButton.setControlID("selectAllButton");
			selectAllButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_RepositoryAddCustomPropertiesPage_SelectAll"));
			selectAllButton.setEnabled(true);
			selectAllButton.setVisible(true);
			selectAllButton.setLocation(new com.ms.wfc.ui.Point(3, 181));
			selectAllButton.setSize(new com.ms.wfc.ui.Point(88, 22));
			selectAllButton.setTabIndex(1);
			selectAllButton.setTabStop(true);
			selectAllButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onSelectAllClicked"));
			deselectAllButton.setControlID("deselectAllButton");
			deselectAllButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_RepositoryAddCustomPropertiesPage_DeselectAll"));
			// Deselect All, Add and Remove start disabled; the refresh at the end of
			// populateCustomPropertiesList then sets the three list buttons from the actual items.
			deselectAllButton.setEnabled(false);
			deselectAllButton.setVisible(true);
			deselectAllButton.setLocation(new com.ms.wfc.ui.Point(117, 181));
			deselectAllButton.setSize(new com.ms.wfc.ui.Point(88, 22));
			deselectAllButton.setTabIndex(2);
			deselectAllButton.setTabStop(true);
			deselectAllButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onDeselectAllClicked"));
			// Each group box holds its own controls, and the page itself holds only the three
			// group boxes, added at the end of initForm.
			customPropertiesGroupBox.setNewControls(new com.ms.wfc.ui.Control[] { customPropertiesLabel, customPropertiesCheckList, selectAllButton, deselectAllButton });
			addCustomPropertyGroupBox.setControlID("addCustomPropertyGroupBox");
			addCustomPropertyGroupBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_RepositoryAddCustomPropertiesPage_AddProp"));
			addCustomPropertyGroupBox.setEnabled(true);
			addCustomPropertyGroupBox.setVisible(true);
			addCustomPropertyGroupBox.setLocation(new com.ms.wfc.ui.Point(9, 214));
			addCustomPropertyGroupBox.setSize(new com.ms.wfc.ui.Point(208, 66));
			addCustomPropertyLabel.setControlID("addCustomPropertyLabel");
			addCustomPropertyLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_RepositoryAddCustomPropertiesPage_EnterNewProp"));
			addCustomPropertyLabel.setEnabled(true);
			addCustomPropertyLabel.setVisible(true);
			addCustomPropertyLabel.setLocation(new com.ms.wfc.ui.Point(11, 21));
			addCustomPropertyLabel.setSize(new com.ms.wfc.ui.Point(121, 13));
			addCustomPropertyEdit.setControlID("addCustomPropertyEdit");
			addCustomPropertyEdit.setCaptionLabel(addCustomPropertyLabel);
			addCustomPropertyEdit.setText("");
			addCustomPropertyEdit.setEnabled(true);
			addCustomPropertyEdit.setVisible(true);
			addCustomPropertyEdit.setLocation(new com.ms.wfc.ui.Point(14, 37));
			addCustomPropertyEdit.setSize(new com.ms.wfc.ui.Point(115, 20));
			addCustomPropertyEdit.setTabStop(true);
			addCustomPropertyEdit.setTabIndex(3);
			addCustomPropertyEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onAddCustomPropertyChanged"));
			addCustomPropertyEdit.addOnLostFocus(new com.ms.wfc.core.EventHandler(this, "onAddCustomPropLostFoucus"));
			addCustomPropertyButton.setControlID("addCustomPropertyButton");
			addCustomPropertyButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_RepositoryAddCustomPropertiesPage_AddProp"));
			addCustomPropertyButton.setEnabled(false);
			addCustomPropertyButton.setVisible(true);
			addCustomPropertyButton.setLocation(new com.ms.wfc.ui.Point(140, 36));
			addCustomPropertyButton.setSize(new com.ms.wfc.ui.Point(65, 22));
			addCustomPropertyButton.setTabIndex(4);
			addCustomPropertyButton.setTabStop(true);
			addCustomPropertyButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onAddCustomPropertyClicked"));
			addCustomPropertyGroupBox.setNewControls(new com.ms.wfc.ui.Control[] { addCustomPropertyLabel, addCustomPropertyEdit, addCustomPropertyButton });
			removeCustomPropertyGroupBox.setControlID("removeCustomPropertyGroupBox");
			removeCustomPropertyGroupBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_RepositoryAddCustomPropertiesPage_Remove"));
			removeCustomPropertyGroupBox.setEnabled(true);
			removeCustomPropertyGroupBox.setVisible(true);
			removeCustomPropertyGroupBox.setLocation(new com.ms.wfc.ui.Point(9, 286));
			removeCustomPropertyGroupBox.setSize(new com.ms.wfc.ui.Point(208, 66));
			removeCustomPropertyButton.setControlID("removeCustomPropertyButton");
			removeCustomPropertyButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_RepositoryAddCustomPropertiesPage_RemoveProps"));
			removeCustomPropertyButton.setEnabled(false);
			removeCustomPropertyButton.setVisible(true);
			removeCustomPropertyButton.setLocation(new com.ms.wfc.ui.Point(24, 28));
			removeCustomPropertyButton.setSize(new com.ms.wfc.ui.Point(166, 22));
			removeCustomPropertyButton.setTabIndex(5);
			removeCustomPropertyButton.setTabStop(true);
			removeCustomPropertyButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onRemoveCustomPropertyClicked"));
			removeCustomPropertyGroupBox.setNewControls(new com.ms.wfc.ui.Control[] { removeCustomPropertyButton });
			setNewControls(new com.ms.wfc.ui.Control[] { customPropertiesGroupBox, addCustomPropertyGroupBox, removeCustomPropertyGroupBox });
		}

		/// <summary>
		/// Set true only by the Add and Remove handlers and never reset, so it stays true for the
		/// rest of the page's life.
		/// </summary>
		private bool customPropertiesChanged;

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.renvonix.ui.StandardDialog parentDialog;

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.renvonix.ui.FlatGroupBox customPropertiesGroupBox;

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.renvonix.ui.FlatLabel customPropertiesLabel;

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.renvonix.ui.FlatCheckedListBox customPropertiesCheckList;

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.renvonix.ui.FlatButton selectAllButton;

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.renvonix.ui.FlatButton deselectAllButton;

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.renvonix.ui.FlatGroupBox addCustomPropertyGroupBox;

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.renvonix.ui.FlatLabel addCustomPropertyLabel;

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.renvonix.ui.FlatEdit addCustomPropertyEdit;

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.renvonix.ui.FlatButton addCustomPropertyButton;

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.renvonix.ui.FlatGroupBox removeCustomPropertyGroupBox;

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.renvonix.ui.FlatButton removeCustomPropertyButton;
	}
}
