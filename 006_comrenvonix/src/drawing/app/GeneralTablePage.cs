/*
 * Builds a modal property page that collects a table's row count, row height, column count and
 * column width, starting from 3 rows, 3 columns, a height of 12.7 and a width of 25.4. The
 * constructor creates the controls, gives the four edits the browser's drawing context, lays them
 * out and fills in the defaults. showPageModal then wraps the page in a StandardDialog, with the
 * page acting as that dialog's IDialogObserver. Each edit's value-changed event calls
 * dialog.checkOk, and canEnableOk lets Ok be pressed only while all four values are positive.
 * Callers read the results through the four getters.
 */
using com.renvonix.drawing;
using com.renvonix.drawing.client;
using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.ms.wfc.core;
using com.ms.wfc.ui;

namespace com.renvonix.drawing.app
{
  /// <summary>
  /// Serves as both the dialog content and the observer that the StandardDialog asks about Ok
  /// enablement, Ok and Cancel.
  /// </summary>
  public class GeneralTablePage : StandardPage, IDialogObserver
  {
    /// <summary>
    /// Assigned only in showPageModal; onTablePropertiesChanged reaches checkOk through it.
    /// </summary>
    private StandardDialog dialog;
    /// <summary>
    /// Held by the page and disposed in dispose, after the base page.
    /// </summary>
    public Container components;
    private FlatGroupBox rowsGroupBox;
    private FlatLabel nRowsLabel;
    private IntegerEdit nRowsEdit;
    private FlatLabel rowHeightLabel;
    private DistanceEdit rowHeightEdit;
    private FlatGroupBox columnsGroupBox;
    private FlatLabel nColumnsLabel;
    private IntegerEdit nColumnsEdit;
    private FlatLabel columnWidthLabel;
    private DistanceEdit columnWidthEdit;

    public GeneralTablePage(DrawingBrowser browser)
    {
      components = new Container();
      rowsGroupBox = new FlatGroupBox();
      nRowsLabel = new FlatLabel();
      nRowsEdit = new IntegerEdit();
      rowHeightLabel = new FlatLabel();
      rowHeightEdit = new DistanceEdit();
      columnsGroupBox = new FlatGroupBox();
      nColumnsLabel = new FlatLabel();
      nColumnsEdit = new IntegerEdit();
      columnWidthLabel = new FlatLabel();
      columnWidthEdit = new DistanceEdit();
      setLocalizationMode(2);
      // Each of the four edits receives the browser's context before initForm configures it and
      // populateDialog sets its value.
      DrawingContext ctx = browser.getContext();
      nRowsEdit.setContext(ctx);
      nColumnsEdit.setContext(ctx);
      rowHeightEdit.setContext(ctx);
      columnWidthEdit.setContext(ctx);
      initForm();
      populateDialog();
      setHelpID("DRAWING_TABLE_PROPERTIES");
      setLayout(0);
    }
    /**
     * This method is used to test to see if user can press Ok. 
     * It is called every time a value has changed in the dialog. 
     */
    public virtual bool canEnableOk(StandardDialog dialog)
    {
      // Every value must be strictly positive; for example 0 rows or a column width of 0.0
      // disables Ok, while the defaults 3, 3, 12.7 and 25.4 enable it.
      return getNoOfRows() > 0 && getNoOfColumns() > 0 && getRowHeight() > 0.0 && getColumnWidth() > 0.0;
    }
    /**
     * Called when user presses Cancel.
     */
    public virtual void processCancel(StandardDialog dialog)
    {
    }
    /**
     * Called when user presses Ok, method that is called before the dialog closes.
     */
    public virtual bool processOk(StandardDialog dialog)
    {
      // Accepts with no further checks; the entered values stay readable through the getters after
      // the dialog closes.
      return true;
    }
    public override void dispose()
    {
      base.dispose();
      components.dispose();
    }
    /** 
     * @return double
     */
    public virtual double getColumnWidth()
    {
      return columnWidthEdit.getDoubleValue();
    }
    /** 
     * @return int
     */
    public virtual int getNoOfColumns()
    {
      return nColumnsEdit.getIntValue();
    }
    /** 
     * @return int
     */
    public virtual int getNoOfRows()
    {
      return nRowsEdit.getIntValue();
    }
    /** 
     * @return double
     */
    public virtual double getRowHeight()
    {
      return rowHeightEdit.getDoubleValue();
    }
    /**
     * Creates a StandardDialog for this page and shows it modally.
     */
    public virtual int showPageModal(DrawingBrowser owner)
    {
      // A new dialog is made on each call and replaces the stored one, so change events then reach
      // the latest dialog; the result of showDialog is returned unchanged.
      dialog = new StandardDialog(owner, this);
      return dialog.showDialog(owner, null);
    }
    /**
     * This method is called whenever a dialog value changes.  With it you
     * can verify things and utilize the dialog.checkOk() flag.
     */
    private void onTablePropertiesChanged(object source, Event @event)
    {
      // Has the dialog re-evaluate Ok, which calls back into canEnableOk on this page.
      dialog.checkOk();
    }
    private void populateDialog()
    {
      // setValue takes a double even for the integer edits, so the counts are passed as 3d.
      nRowsEdit.setValue(3d);
      nColumnsEdit.setValue(3d);
      rowHeightEdit.setValue(12.7);
      columnWidthEdit.setValue(25.4);
    }
    private void initForm()
    {
      setText(LString.getLocalizedString("GENERAL_TABLE"));
      // The 350 by 100 client area holds two 345 by 43 group boxes, one at the top and one at
      // height 53.
      setClientSize(new Point(350, 100));

      /*
       * Row GroupBox
       */
      rowsGroupBox.setControlID("rowsGroupBox");
      rowsGroupBox.setLocation(new Point(0, 0));
      rowsGroupBox.setSize(new Point(345, 43));
      rowsGroupBox.setTabStop(false);
      rowsGroupBox.setText(LString.getLocalizedString("ROWS"));

      /* 
       * number rows label
       */
      nRowsLabel.setControlID("nRowsLabel");
      nRowsLabel.setLocation(new Point(5, 18));
      nRowsLabel.setSize(new Point(100, 16));
      nRowsLabel.setTabStop(false);
      nRowsLabel.setText(LString.getLocalizedString("NO_OF_ROWS"));

      /* 
       * number rows edit box
       */
      nRowsEdit.setControlID("nRowsEdit");
      nRowsEdit.setLocation(new Point(115, 16));
      nRowsEdit.setSize(new Point(45, 21));
      // Tab order runs row count 1, row height 2, column count 3, column width 4.
      nRowsEdit.setTabIndex(1);
      nRowsEdit.setSpinnerWidth(16);
      nRowsEdit.setAcceptEquations(false);
      // The handler is bound by its method name as a string, so renaming onTablePropertiesChanged
      // means changing all four of these registrations.
      nRowsEdit.addOnValueChanged(new EventHandler(this, "onTablePropertiesChanged"));
      /* 
       * row height label
       */
      rowHeightLabel.setControlID("rowWidthLabel");
      rowHeightLabel.setLocation(new Point(180, 18));
      rowHeightLabel.setSize(new Point(70, 16));
      rowHeightLabel.setTabStop(false);
      rowHeightLabel.setText(LString.getLocalizedString("ROW_HEIGHT"));
      /* 
       * row height edit box
       */
      rowHeightEdit.setControlID("rowWidthEdit");
      rowHeightEdit.setLocation(new Point(260, 16));
      rowHeightEdit.setSize(new Point(75, 21));
      rowHeightEdit.setTabIndex(2);
      rowHeightEdit.setSpinnerWidth(16);
      rowHeightEdit.setAcceptEquations(false);
      rowHeightEdit.addOnValueChanged(new EventHandler(this, "onTablePropertiesChanged"));

      /*
       * Column GroupBox
       */
      columnsGroupBox.setControlID("columnsGroupBox");
      columnsGroupBox.setLocation(new Point(0, 53));
      columnsGroupBox.setSize(new Point(345, 43));
      columnsGroupBox.setTabStop(false);
      columnsGroupBox.setText(LString.getLocalizedString("COLUMNS"));

      /* 
       * number columns label
       */
      nColumnsLabel.setControlID("nColumnsLabel");
      nColumnsLabel.setLocation(new Point(5, 18));
      nColumnsLabel.setSize(new Point(100, 16));
      nColumnsLabel.setTabStop(false);
      nColumnsLabel.setText(LString.getLocalizedString("NO_OF_COLUMNS"));

      /* 
       * number columns edit box
       */
      nColumnsEdit.setControlID("nColumnsEdit");
      nColumnsEdit.setLocation(new Point(115, 16));
      nColumnsEdit.setSize(new Point(45, 21));
      nColumnsEdit.setTabIndex(3);
      nColumnsEdit.setSpinnerWidth(16);
      nColumnsEdit.setAcceptEquations(false);
      nColumnsEdit.addOnValueChanged(new EventHandler(this, "onTablePropertiesChanged"));

      /* 
       * column width label
       */
      columnWidthLabel.setControlID("columnHeightLabel");
      columnWidthLabel.setLocation(new Point(180, 18));
      columnWidthLabel.setSize(new Point(70, 16));
      columnWidthLabel.setTabStop(false);
      columnWidthLabel.setText(LString.getLocalizedString("COLUMN_WIDTH"));
      /* 
       * column width edit box
       */
      columnWidthEdit.setControlID("columnHeightEdit");
      columnWidthEdit.setLocation(new Point(260, 16));
      columnWidthEdit.setSize(new Point(75, 21));
      columnWidthEdit.setTabIndex(4);
      columnWidthEdit.setSpinnerWidth(16);
      columnWidthEdit.setAcceptEquations(false);
      columnWidthEdit.addOnValueChanged(new EventHandler(this, "onTablePropertiesChanged"));

      // Both group boxes place their children at the same inner coordinates, so those positions
      // are relative to the box that holds them.
      rowsGroupBox.setNewControls(new Control[] { nRowsLabel, nRowsEdit, rowHeightLabel, rowHeightEdit });
      columnsGroupBox.setNewControls(new Control[] { nColumnsLabel, nColumnsEdit, columnWidthLabel, columnWidthEdit });
      // Only the two group boxes are added to the page directly.
      setNewControls(new Control[] { rowsGroupBox, columnsGroupBox });
    }
  }
}
