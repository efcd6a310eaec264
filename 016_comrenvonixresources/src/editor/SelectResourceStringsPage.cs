/*
 * Lets the user choose which resource strings a string table holds by moving entries between a
 * list of unused source strings and a list of current destination strings. The constructor builds
 * the controls, fills both lists from the table's records and source map, then sets the button
 * state, all under a wait cursor. Click, key and focus handlers keep the add and remove buttons
 * and the three string-data fields matched to whichever list has focus. Typing in the destination
 * field writes into the selected record. The table is written only in processOk, which replaces
 * its records with those left in the current list.
 */
using com.renvonix.ui;
using com.fenvovio.jgl;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.util;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using Enumeration = java.util.Enumeration;

namespace com.renvonix.resources.editor
{
  [JavaInterfaces("1;com/renvonix/ui/IDialogObserver;")]
  public class SelectResourceStringsPage : StandardPage, IDialogObserver
  {
    /// <summary>
    /// Owning editor; it supplies the table, and its cursor is switched to the wait cursor during
    /// slow work.
    /// </summary>
    private StringEditor editor;
    private StringTable table;
    private HashSet sourceMap;
    /// <summary>
    /// Record shown in the string-data fields and the target of destination edits; null when no
    /// single item is selected.
    /// </summary>
    private StringRecord workingRecord;
    /// <summary>
    /// Holds source IDs from the table's source map that no table record uses yet.
    /// </summary>
    private ResourceListView availableStringsList;
    private ColumnHeader columnHeader1;
    private FlatButton addButton;
    private FlatButton removeButton;
    /// <summary>
    /// Holds the records that become the table's contents when OK is processed.
    /// </summary>
    private ResourceListView currentStringsList;
    private ColumnHeader columnHeader2;
    private FlatLabel resourceIDLabel;
    private FlatGroupBox dataGroupBox;
    private FlatEdit resourceIDEdit;
    private FlatLabel sourceLabel;
    private FlatEdit sourceEdit;
    private FlatEdit destinationEdit;
    private FlatLabel destinationLabel;

    /// <summary>
    /// The controls must exist before initForm lays them out, and initForm must run before initData
    /// fills the lists it configures.
    /// </summary>
    public SelectResourceStringsPage(StringEditor editor)
    {
      this.availableStringsList = new SelectResourceStringsPage.ResourceListView();
      this.columnHeader1 = new ColumnHeader();
      this.addButton = new FlatButton();
      this.removeButton = new FlatButton();
      this.currentStringsList = new SelectResourceStringsPage.ResourceListView();
      this.columnHeader2 = new ColumnHeader();
      this.resourceIDLabel = new FlatLabel();
      this.dataGroupBox = new FlatGroupBox();
      this.resourceIDEdit = new FlatEdit();
      this.sourceLabel = new FlatLabel();
      this.sourceEdit = new FlatEdit();
      this.destinationEdit = new FlatEdit();
      this.destinationLabel = new FlatLabel();
      // The previous cursor is saved so the finally block can restore it even if initialisation
      // throws.
      Cursor cursor = editor.getCursor();
      try
      {
        editor.setCursor(Cursor.WAIT);
        this.editor = editor;
        this.table = editor.getTable();
        this.initForm();
        this.initData();
        // Runs last so it sees the initial selection, but it changes nothing unless one of the
        // lists has focus.
        this.checkButtons();
      }
      finally
      {
        editor.setCursor(cursor);
      }
    }

    /// <summary>
    /// OK is allowed in every state, including an empty current list.
    /// </summary>
    public virtual bool canEnableOk(StandardDialog dialog)
    {
      return true;
    }

    /// <summary>
    /// Replaces the table's records with the records of the current list's items, in list order,
    /// and returns true.
    /// </summary>
    public virtual bool processOk(StandardDialog dialog)
    {
      Cursor cursor = this.editor.getCursor();
      try
      {
        this.editor.setCursor(Cursor.WAIT);
        this.table.setRecords(this.getNewRecords());
      }
      finally
      {
        this.editor.setCursor(cursor);
      }
      return true;
    }

    /// <summary>
    /// Does nothing, so the table keeps its records because it is written only in processOk.
    /// </summary>
    public virtual void processCancel(StandardDialog dialog)
    {
    }

    [JavaFlags(4)]
    public override void onCreateControl()
    {
      base.onCreateControl();
      this.currentStringsList.focus();
    }

    /// <summary>
    /// Decides by focus: add is enabled only from the available list and remove only from the
    /// current list. The data fields show a record only when exactly one item is selected. For
    /// example, two items selected in the available list enable add, disable remove and clear the
    /// fields.
    /// </summary>
    private void checkButtons()
    {
      if (this.availableStringsList.getFocused())
      {
        ListItem[] selectedItems = this.availableStringsList.getSelectedItems();
        this.addButton.setEnabled(selectedItems.Length > 0);
        this.removeButton.setEnabled(false);
        this.setStringData(selectedItems.Length != 1 ? null : (SelectResourceStringsPage.ResourceListItem) selectedItems[0]);
      }
      else
      {
        // When neither list has focus, the buttons and fields keep their current state.
        if (!this.currentStringsList.getFocused())
          return;
        ListItem[] selectedItems = this.currentStringsList.getSelectedItems();
        this.addButton.setEnabled(false);
        this.removeButton.setEnabled(selectedItems.Length > 0);
        this.setStringData(selectedItems.Length != 1 ? null : (SelectResourceStringsPage.ResourceListItem) selectedItems[0]);
      }
    }

    /// <summary>
    /// Items moved in from the available list carry the records that initData built for them, so
    /// they are written to the table as well.
    /// </summary>
    private Sequence getNewRecords()
    {
      ListItem[] items = this.currentStringsList.getItems();
      Array newRecords = new Array();
      for (int index = 0; index < items.Length; ++index)
        newRecords.add(((ResourceListItem)items[index]).record);
      return newRecords;
    }

    /// <summary>
    /// Fills the current list from the table and the available list from the source map, skipping
    /// any ID already in the table. For example, table IDs A and B with source IDs A, B and C give
    /// a current list of A and B and an available list of C.
    /// </summary>
    private void initData()
    {
      Enumeration records = this.table.getRecords().elements();
      HashSet hashSet = new HashSet();
      while (records.hasMoreElements())
      {
        StringRecord stringRecord = (StringRecord) records.nextElement();
        // Each item holds a shallow MemberwiseClone, so it is a different StringRecord object from
        // the one the table holds.
        this.currentStringsList.addItem(new SelectResourceStringsPage.ResourceListItem((StringRecord) stringRecord.MemberwiseClone()));
        // Collects the IDs in use so the source-map pass below can leave them out.
        hashSet.add(stringRecord.resourceID);
      }
      HashMap sourceMap = this.table.getSourceMap();
      Enumeration sourceIDs = sourceMap.keys();
      while (sourceIDs.hasMoreElements())
      {
        string @string = (string) sourceIDs.nextElement();
        if (hashSet.get(@string) == null)
        {
          string source = (string) sourceMap.get(@string);
          // Built from the ID and the source text, which is passed as both the second and the
          // third argument.
          StringRecord record = new StringRecord(@string, source, source.ToString());
          this.availableStringsList.addItem(new SelectResourceStringsPage.ResourceListItem(record));
        }
      }
      ListItem[] currentItems = this.currentStringsList.getItems();
      ListItem[] availableItems = this.availableStringsList.getItems();
      // The first item of each list is preselected; the available list is empty when every source
      // ID is already in the table.
      if (currentItems != null && currentItems.Length > 0)
        currentItems[0].setSelected(true);
      if (availableItems == null || availableItems.Length <= 0)
        return;
      availableItems[0].setSelected(true);
    }

    /// <summary>
    /// Moves every selected available item to the current list, where the moved items become the
    /// only selection. Updates are suspended on both lists and resumed in the finally block, even
    /// on the early return.
    /// </summary>
    private void onAddButtonClick(object source, Event e)
    {
      try
      {
        this.availableStringsList.beginUpdate();
        this.currentStringsList.beginUpdate();
        ListItem[] availableSelection = this.availableStringsList.getSelectedItems();
        ListItem[] currentSelection = this.currentStringsList.getSelectedItems();
        // Clears the current list's selection first so only the moved items end up selected there.
        if (currentSelection != null)
        {
          for (int index = 0; index < currentSelection.Length; ++index)
            currentSelection[index].setSelected(false);
        }
        for (int index = 0; index < availableSelection.Length; ++index)
        {
          SelectResourceStringsPage.ResourceListItem resourceListItem = (SelectResourceStringsPage.ResourceListItem) availableSelection[index];
          this.availableStringsList.removeItem(resourceListItem);
          this.currentStringsList.addItem(resourceListItem);
          resourceListItem.setSelected(true);
          resourceListItem.ensureVisible();
        }
        // Column widths are recalculated because the longest text in each list may have changed.
        this.availableStringsList.resizeListWidth();
        this.currentStringsList.resizeListWidth();
        ListItem listItem = null;
        // getFocusedItem throws WFCException when no item has focus, for example after the focused
        // item was moved. The first remaining item is then focused instead; if the list is now
        // empty, listItem stays null and the method returns.
        try
        {
          listItem = this.availableStringsList.getFocusedItem();
        }
        catch (WFCException)
        {
          if (this.availableStringsList.getItemCount() > 0)
          {
            listItem = this.availableStringsList.getItem(0);
            listItem.setFocused(true);
            listItem.ensureVisible();
          }
        }
        if (listItem == null)
          return;
        // Reselecting keeps a selection in the available list, so add can be used again without
        // another click.
        listItem.setSelected(true);
      }
      finally
      {
        this.availableStringsList.endUpdate();
        this.currentStringsList.endUpdate();
      }
    }

    /// <summary>
    /// Writes the destination text into the working record with setValue at index 1; ignored when
    /// no single item is selected.
    /// </summary>
    private void onDestinationValueChanged(object sender, Event e)
    {
      if (this.workingRecord == null)
        return;
      this.workingRecord.setValue(1, this.destinationEdit.getText());
    }

    private void onListClick(object sender, Event e)
    {
      this.checkButtons();
    }

    /// <summary>
    /// A double click on the available list adds its selection, and one on any other sender
    /// removes. The refresh after the move updates the buttons and data fields for the new
    /// selection.
    /// </summary>
    private void onListDoubleClick(object sender, Event e)
    {
      if (this.availableStringsList.Equals(sender))
        this.onAddButtonClick(sender, e);
      else
        this.onRemoveButtonClick(sender, e);
      this.onListClick(sender, e);
    }

    /// <summary>
    /// Runs when either list gains or loses focus. Each non-empty list without a selection gets its
    /// first item selected. Both buttons are then set from the selections alone, whatever the
    /// focus. The data fields change only when the focused list has exactly one selected item;
    /// otherwise they keep their text.
    /// </summary>
    private void onListFocusChanged(object sender, Event e)
    {
      ListItem[] availableSelection = this.availableStringsList.getSelectedItems();
      if (availableSelection.Length == 0 && this.availableStringsList.getItemCount() > 0)
      {
        ListItem listItem = this.availableStringsList.getItem(0);
        listItem.setSelected(true);
        listItem.ensureVisible();
      }
      this.addButton.setEnabled(this.availableStringsList.getSelectedItems().Length > 0);
      ListItem[] currentSelection = this.currentStringsList.getSelectedItems();
      if (currentSelection.Length == 0 && this.currentStringsList.getItemCount() > 0)
      {
        ListItem listItem = this.currentStringsList.getItem(0);
        listItem.setSelected(true);
        listItem.ensureVisible();
      }
      this.removeButton.setEnabled(this.currentStringsList.getSelectedItems().Length > 0);
      if (this.availableStringsList.getFocused() && this.availableStringsList.getSelectedItems().Length == 1)
        this.setStringData((SelectResourceStringsPage.ResourceListItem) this.availableStringsList.getSelectedItems()[0]);
      else if (this.currentStringsList.getFocused() && this.currentStringsList.getSelectedItems().Length == 1)
        this.setStringData((SelectResourceStringsPage.ResourceListItem) this.currentStringsList.getSelectedItems()[0]);
    }

    /// <summary>
    /// For the two listed key codes, on both key down and key up, buttons and data are refreshed as
    /// for a click; other keys are ignored.
    /// </summary>
    private void onListKeyUpDown(object sender, KeyEvent e)
    {
      switch (e.getKeyCode())
      {
        case 38:
        case 40:
          this.onListClick(sender, Event.EMPTY);
          break;
      }
    }

    /// <summary>
    /// Mirrors onAddButtonClick: selected current items move to the available list and are no
    /// longer written to the table on OK.
    /// </summary>
    private void onRemoveButtonClick(object source, Event e)
    {
      try
      {
        this.availableStringsList.beginUpdate();
        this.currentStringsList.beginUpdate();
        ListItem[] currentSelection = this.currentStringsList.getSelectedItems();
        ListItem[] availableSelection = this.availableStringsList.getSelectedItems();
        // Clears the available list's selection first so only the returned items end up selected
        // there.
        if (availableSelection != null)
        {
          for (int index = 0; index < availableSelection.Length; ++index)
            availableSelection[index].setSelected(false);
        }
        for (int index = 0; index < currentSelection.Length; ++index)
        {
          SelectResourceStringsPage.ResourceListItem resourceListItem = (SelectResourceStringsPage.ResourceListItem) currentSelection[index];
          this.currentStringsList.removeItem(resourceListItem);
          this.availableStringsList.addItem(resourceListItem);
          resourceListItem.setSelected(true);
          resourceListItem.ensureVisible();
        }
        this.availableStringsList.resizeListWidth();
        this.currentStringsList.resizeListWidth();
        ListItem listItem = null;
        try
        {
          // Same WFCException fallback as in the add handler, here applied to the current list.
          listItem = this.currentStringsList.getFocusedItem();
        }
        catch (WFCException)
        {
          if (this.currentStringsList.getItemCount() > 0)
          {
            listItem = this.currentStringsList.getItem(0);
            listItem.setFocused(true);
            listItem.ensureVisible();
          }
        }
        if (listItem == null)
          return;
        listItem.setSelected(true);
      }
      finally
      {
        this.availableStringsList.endUpdate();
        this.currentStringsList.endUpdate();
      }
    }

    /// <summary>
    /// A null item clears the working record and empties all three fields.
    /// </summary>
    private void setStringData(SelectResourceStringsPage.ResourceListItem item)
    {
      StringRecord record = item != null ? item.record : null;
      this.workingRecord = record;
      this.resourceIDEdit.setText(record != null ? record.resourceID : "");
      this.sourceEdit.setText(record != null ? record.formattedSourceString : "");
      this.destinationEdit.setText(record != null ? record.formattedDestinationString : "");
    }

    /// <summary>
    /// Lays out the page and wires its handlers. Tab indexes 0 to 3 run from the available list to
    /// add, then the current list, then remove.
    /// </summary>
    private void initForm()
    {
      this.setText("Select Resource Strings");
      this.setAutoScaleBaseSize(new Point(5, 13));
      this.setClientSize(new Point(408, 301));
      this.columnHeader1.setText("Unused (Source) Strings:");
      this.columnHeader1.setWidth(157);
      this.availableStringsList.setBackColor(Color.WHITE);
      this.availableStringsList.setLocation(new Point(8, 8));
      this.availableStringsList.setSize(new Point(157, 185));
      this.availableStringsList.setTabIndex(0);
      this.availableStringsList.setText("");
      this.availableStringsList.setBorderStyle(1);
      this.availableStringsList.setFullRowSelect(true);
      this.availableStringsList.setHeaderStyle(1);
      this.availableStringsList.setHideSelection(false);
      this.availableStringsList.setMultiSelect(true);
      this.availableStringsList.setView(1);
      ColumnHeader[] availableColumns = new ColumnHeader[1];
      availableColumns[0] = this.columnHeader1;
      this.availableStringsList.setColumns(availableColumns);
      this.availableStringsList.resizeListWidth();
      // Both lists share the same handlers, which tell the lists apart by sender or by focus.
      this.availableStringsList.addOnGotFocus(new EventHandler(this.onListFocusChanged));
      this.availableStringsList.addOnLostFocus(new EventHandler(this.onListFocusChanged));
      this.availableStringsList.addOnKeyUp(new KeyEventHandler(this.onListKeyUpDown));
      this.availableStringsList.addOnKeyDown(new KeyEventHandler(this.onListKeyUpDown));
      this.availableStringsList.addOnClick(new EventHandler(this.onListClick));
      this.availableStringsList.addOnDoubleClick(new EventHandler(this.onListDoubleClick));
      this.addButton.setLocation(new Point(172, 85));
      this.addButton.setSize(new Point(66, 23));
      this.addButton.setTabIndex(1);
      this.addButton.setText("&Add >>");
      this.addButton.setDialogResult(0);
      this.addButton.setControlID(null);
      this.addButton.setEnabled(false);
      this.addButton.addOnClick(new EventHandler(this.onAddButtonClick));
      this.removeButton.setLocation(new Point(172, 118));
      this.removeButton.setSize(new Point(66, 23));
      this.removeButton.setTabIndex(3);
      this.removeButton.setText("<< &Remove");
      this.removeButton.setDialogResult(0);
      this.removeButton.setControlID(null);
      this.removeButton.setEnabled(false);
      this.removeButton.addOnClick(new EventHandler(this.onRemoveButtonClick));
      this.columnHeader2.setText("Current (Destination) Strings:");
      this.columnHeader2.setWidth(157);
      this.currentStringsList.setBackColor(Color.WHITE);
      this.currentStringsList.setLocation(new Point(244, 8));
      this.currentStringsList.setSize(new Point(157, 185));
      this.currentStringsList.setTabIndex(2);
      this.currentStringsList.setText("");
      this.currentStringsList.setBorderStyle(1);
      this.currentStringsList.setFullRowSelect(true);
      this.currentStringsList.setHeaderStyle(1);
      this.currentStringsList.setHideSelection(false);
      this.currentStringsList.setMultiSelect(true);
      this.currentStringsList.setView(1);
      ColumnHeader[] currentColumns = new ColumnHeader[1];
      currentColumns[0] = this.columnHeader2;
      this.currentStringsList.setColumns(currentColumns);
      this.currentStringsList.resizeListWidth();
      this.currentStringsList.addOnGotFocus(new EventHandler(this.onListFocusChanged));
      this.currentStringsList.addOnLostFocus(new EventHandler(this.onListFocusChanged));
      this.currentStringsList.addOnKeyUp(new KeyEventHandler(this.onListKeyUpDown));
      this.currentStringsList.addOnKeyDown(new KeyEventHandler(this.onListKeyUpDown));
      this.currentStringsList.addOnClick(new EventHandler(this.onListClick));
      this.currentStringsList.addOnDoubleClick(new EventHandler(this.onListDoubleClick));
      this.dataGroupBox.setLocation(new Point(6, 198));
      this.dataGroupBox.setSize(new Point(396, 93));
      this.dataGroupBox.setTabIndex(4);
      this.dataGroupBox.setTabStop(false);
      this.dataGroupBox.setText("String Data");
      this.resourceIDLabel.setLocation(new Point(8, 18));
      this.resourceIDLabel.setSize(new Point(76, 16));
      this.resourceIDLabel.setTabIndex(0);
      this.resourceIDLabel.setTabStop(false);
      this.resourceIDLabel.setText("Resource ID:");
      this.resourceIDEdit.setLocation(new Point(103, 14));
      this.resourceIDEdit.setSize(new Point(285, 20));
      this.resourceIDEdit.setTabIndex(1);
      this.resourceIDEdit.setText("");
      // The ID and source fields are read-only; only the destination field is editable and wired
      // to a handler.
      this.resourceIDEdit.setReadOnly(true);
      this.sourceLabel.setLocation(new Point(8, 43));
      this.sourceLabel.setSize(new Point(76, 16));
      this.sourceLabel.setTabIndex(2);
      this.sourceLabel.setTabStop(false);
      this.sourceLabel.setText("Source Value:");
      this.sourceEdit.setLocation(new Point(103, 39));
      this.sourceEdit.setSize(new Point(285, 20));
      this.sourceEdit.setTabIndex(3);
      this.sourceEdit.setText("");
      this.sourceEdit.setReadOnly(true);
      this.destinationLabel.setLocation(new Point(8, 67));
      this.destinationLabel.setSize(new Point(91, 16));
      this.destinationLabel.setTabIndex(4);
      this.destinationLabel.setTabStop(false);
      this.destinationLabel.setText("Destination Value:");
      this.destinationEdit.setLocation(new Point(103, 63));
      this.destinationEdit.setSize(new Point(285, 20));
      this.destinationEdit.setTabIndex(5);
      this.destinationEdit.setText("");
      this.destinationEdit.addOnTextChanged(new EventHandler(this.onDestinationValueChanged));
      // Page-level controls are handed over in one array; the group box's children are given to it
      // separately below.
      Control[] pageControls = new Control[5];
      pageControls[0] = this.dataGroupBox;
      pageControls[1] = this.currentStringsList;
      pageControls[2] = this.removeButton;
      pageControls[3] = this.addButton;
      pageControls[4] = this.availableStringsList;
      this.setNewControls(pageControls);
      Control[] groupControls = new Control[6];
      groupControls[0] = this.destinationEdit;
      groupControls[1] = this.destinationLabel;
      groupControls[2] = this.sourceEdit;
      groupControls[3] = this.sourceLabel;
      groupControls[4] = this.resourceIDEdit;
      groupControls[5] = this.resourceIDLabel;
      this.dataGroupBox.setNewControls(groupControls);
    }

    [JavaFlags(42)]
    private class ResourceListView : FlatListView
    {
      /// <summary>
      /// Sets column 0 to the larger of the client width and the widest item text plus ten percent.
      /// For example, a width of 157 with a 2-pixel border gives 153; an item 150 pixels wide gives
      /// 165, so the column becomes 165.
      /// </summary>
      public virtual void resizeListWidth()
      {
        Graphics graphics = this.createGraphics();
        int x = this.getSize().x - SystemInformation.get3DBorderSize().x * 2;
        ListItem[] items = this.getItems();
        int index = 0;
        for (int length = items.Length; index < length; ++index)
        {
          // doubleToInt converts the widened text width back to an int for the comparison.
          int itemWidth = Utilities.doubleToInt(graphics.getTextSize(items[index].getText()).x * 1.1);
          if (itemWidth > x)
            x = itemWidth;
        }
        int columnWidth = x;
        ColumnHeader column = this.getColumn(0);
        column.setWidth(columnWidth);
        // The Graphics created at the start is disposed once the width is set.
        graphics.dispose();
      }

      [JavaFlags(2)]
      public ResourceListView()
      {
      }
    }

    [JavaFlags(42)]
    private class ResourceListItem : ListItem
    {
      [JavaFlags(0)]
      public StringRecord record;

      public ResourceListItem(StringRecord record)
      {
        this.record = record;
      }

      /// <summary>
      /// Two items are equal when their records are equal, and GetHashCode below uses the same
      /// record so the two stay consistent.
      /// </summary>
      public override bool Equals(object that)
      {
        if (!(that is SelectResourceStringsPage.ResourceListItem))
          return false;
        return ((SelectResourceStringsPage.ResourceListItem) that).record.Equals((object) this.record);
      }

      /// <summary>
      /// The text displayed in the list is the record's resource ID, taken from ToString.
      /// </summary>
      public override string getText()
      {
        return this.ToString();
      }

      public override int GetHashCode()
      {
        return this.record.GetHashCode();
      }

      public override string ToString()
      {
        return this.record.resourceID;
      }
    }
  }
}
