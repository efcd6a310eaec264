/*
 * Lets the user pick a drawing sheet and one of the design configurations placed in that sheet's
 * views, shows that configuration's standard properties read-only in a grid, and on OK stores the
 * pick on the session through setSheetDesignForTags. The constructor builds the controls and
 * display names and sets up the grid. It then fills the sheets combo, which sets drgSheet, and
 * only after that the designs combo, which reads drgSheet. The insideChange flag stops the two
 * selection handlers from reacting while the combos are being refilled. The picked designVersion
 * and configurationID live on the page and are read by the nested helper's processOk.
 */
using com.renvonix.@engineering;
using com.renvonix.@executive;
using com.renvonix.@executive.locale;
using com.renvonix.@repository;
using com.renvonix.@utils;
using com.renvonix.design;
using com.renvonix.ui;
using com.renvonix.ui.grid;
using com.renvonix.server;
using com.fenvovio.jgl;
using com.ms.vjsharp.util;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;
using System;
using Container = com.ms.wfc.core.Container;
using EventHandler = com.ms.wfc.core.EventHandler;
using Integer = java.lang.Integer;


namespace com.renvonix.drawing.app
{


    /// <summary>
    ///  This page is used to display the configurations used in the drawings to
    /// give the user a chance to decide what sheet view they would like to payout.
    /// </summary>
    public class ManageDesignPropertiesFieldsPage : StandardPage
    {

        StandardDialog dialog;
        private DrawingBrowser  owner;
        private PageHelper    helper;
        private IDrawingSheet drgSheet;
        /// <summary>
        /// Set to true while a combo is refilled or a selection handler is running, so change
        /// events raised by removeAll, setSelectedItem or setSelectedIndex return early instead of
        /// re-entering the refill code.
        /// </summary>
        private bool insideChange;
        /// <summary>
        /// Design version and configuration id of the current pick; both are null after the "none"
        /// entry is chosen, and processOk hands them to the session as they are.
        /// </summary>
        RepositoryVersionReference designVersion = null;
        Integer configurationID;
        /// <summary>
        /// Property sequence that sets the grid's row count in setupStdPropertiesGrid and is walked
        /// again on every populateStdPropertiesGrid call.
        /// </summary>
        private Sequence properties;
        StandardDesignProperties stdDesignProperties = new StandardDesignProperties();
        /// <summary>
        /// Maps a property ID to its localized label; it is filled once in the constructor and used
        /// for the name column of the grid.
        /// </summary>
        HashMap designPropDisplayNames = new HashMap();


        public ManageDesignPropertiesFieldsPage(DrawingBrowser owner)
        {
            setLocalizationMode(2);

            this.owner = owner;
            initForm();
            initPageHelper();

            setLayout(0);

            // Display names are built before the designs combo is filled, because filling it
            // populates the grid, which looks up these names.
            initDesignPropertiesDisplayNames();

            setupStdPropertiesGrid();
            // Must run before initDesignsCombo: it sets drgSheet, which initDesignsCombo
            // dereferences on its first step.
            initSheetsCombo();
            initDesignsCombo();

            setHelpID("MANAGE_DESIGN_PROPERTIES");
        }

        public static void show(DrawingBrowser owner)
        {
            ManageDesignPropertiesFieldsPage page = new ManageDesignPropertiesFieldsPage(owner);
            // The page's own helper drives the OK/Cancel dialog, so OK enabling and OK handling
            // come from DesignPropertiesPageHelper.
            PageHelper.showPageInModalDialog(owner, page, page.helper, StandardDialog.OKCANCEL, null);
        }

        public override void onCreateControl()
        {
            base.onCreateControl();
        }


        private void initPageHelper()
        {
            // The page serves as both the outer page and the UI control; no mediator is passed.
            this.helper = new DesignPropertiesPageHelper(this, this, null);
        }

        /// <summary>
        /// Rebuilds the designs combo from drgSheet's views: a "none" entry first when any views
        /// exist, then one entry per distinct pair of design version and active configuration. The
        /// entry matching the sheet's stored version and configuration is preselected, and only in
        /// that case are designVersion and configurationID assigned here.
        /// </summary>
        private void initDesignsCombo()
        {
            try
            {
                insideChange = true;
                designsCombo.removeAll();
                // The combo stays disabled during the rebuild and is re-enabled at the end only if
                // it ended up with at least one item.
                designsCombo.setEnabled(false);
                IDesignConfiguration selectedConfig = null;
                IDrawingView selectedView = null;

                RepositoryVersionReference sheetDesignVersion = this.drgSheet.getDesignVersion();
                Integer sheetConfigID = this.drgSheet.getDesignVersionConfigID();
                Sequence drgViews = this.drgSheet.getDrawingViews();
                if (drgViews.size() > 0)
                {
                    // The "none" entry carries a null value; onDesignSelectedChanged treats a null
                    // view as clearing the selection, and isDesignAdded skips it by its text.
                    ComboBoxHelper cbEntry = new ComboBoxHelper(LString.getLocalizedString("RENVONIX_NONE"), null);
                    designsCombo.addItem(cbEntry);
                }

                ForwardIterator iter = drgViews.start();
                while (!iter.atEnd())
                {
                    IDrawingView drgView = (IDrawingView)iter.nextElement();
                    IDesign design = drgView.getDesign();

                    // A missing design or a non-string name property both give an empty design
                    // name.
                    Object pdo = (design == null) ? null : design.getOwner().getProperty("name");
                    String xyzzy = pdo is String ? (String)pdo : "";
                    String designName = xyzzy;

                    RepositoryVersionReference dgnVersion = drgView.getDesignVersion();
                    String fileExt = com.renvonix.repository.RepositoryReference.getFileExtensionFromItemType(dgnVersion.getItemType());
                    Integer dgnConfigID = new Integer(drgView.getActiveConfigurationID());
                    // A null design gives an empty configuration name.
                    IDesignConfiguration dgnConfig = (design == null) ? null : design.getConfigurationById(dgnConfigID);
                    String  dgnConfigName = (dgnConfig == null) ? "" : dgnConfig.getName();
                        
                    // The name and extension are joined with nothing between them, then " - " and
                    // the configuration name, e.g. name "Bracket", extension ".x" and
                    // configuration "Default" give "Bracket.x - Default".
                    String displayName = designName + fileExt + " - " + dgnConfigName;

                    // Several views can show the same design version and configuration; only the
                    // first such view gets an entry, and that view is the value stored with it.
                    if (isDesignAdded(dgnVersion, dgnConfigID.intValue()))
                        continue;

                    ComboBoxHelper cbEntry = new ComboBoxHelper(displayName, drgView);
                    designsCombo.addItem(cbEntry);
                    // A match needs both stored sheet values to be non-null, and versions are
                    // compared by repository identifiers, not by reference.
                    if (sheetDesignVersion != null && sheetConfigID != null
                        && sheetDesignVersion.isEquivalentRepoIdentifiers(dgnVersion)
                        && sheetConfigID.Equals(dgnConfigID))
                    {
                        designsCombo.setSelectedItem(cbEntry);
                        selectedConfig = dgnConfig;
                        selectedView = drgView;
                        designVersion = dgnVersion;
                        configurationID = dgnConfigID;

                    }
                }

                // With no match, both arguments are null and the grid's value column is left
                // blank.
                populateStdPropertiesGrid(selectedView, selectedConfig);
                // If an exception is thrown above, this line is skipped and the catch below
                // resets insideChange.
                insideChange = false;
            }
            catch (Exception ex)
            {

                System.Exception cSException = ex;

                Console.WriteLine("Exception in ManageDesignPropertiesFieldsPage.initDesignsCombo () - "
                                + cSException.Message);
                // The exception is logged and insideChange is cleared so later selection events
                // are not blocked; the code after the catch still runs, so whatever entries were
                // added before the failure stay usable. If no sheet matched the active sheet,
                // drgSheet is null and the failure starts here.
                ApplicationContext.logException(cSException);
                insideChange = false;
            }

            if (designsCombo.getItemCount() > 0)
            {
                // With no matching entry, the first item is selected, which is the "none" entry
                // whenever views exist.
                if (designsCombo.getSelectedItem() == null)
                {
                    designsCombo.setSelectedIndex(0);
                }
                designsCombo.setEnabled(true);
            }
        }

        private void initDesignPropertiesDisplayNames()
        {
            // Only properties whose ID has a localized string get a display name from this loop.
            Sequence props = stdDesignProperties.getProperties(false, false);
            ForwardIterator iter = props.start();
            while (!iter.atEnd())
            {
                EngineeringProperty prop = (EngineeringProperty)iter.nextElement();
                String propertyID = prop.getID();

                String displayName = LString.getLocalizedString(propertyID);
                if (displayName != null)
                    designPropDisplayNames.add(propertyID, displayName);
            }

            //add in user design defined properties
            designPropDisplayNames.add("number", LString.getLocalizedString("ID_PART_NUMBER"));
            // These IDs are added whether or not the loop above found them, each with its own
            // localization key.
            designPropDisplayNames.add("description", LString.getLocalizedString("ID_DESCRIPTION"));
            designPropDisplayNames.add("Version_Comment", LString.getLocalizedString("ID_VERSION_COMMENT"));

        }

        private void initSheetsCombo()
        {
            insideChange = true;
            sheetsCombo.removeAll();
            // drgSheet is set only for the sheet equal to the active one; if none matches it stays
            // at its previous value.
            IDrawingSheet activeSheet = owner.getContext().getActiveDrawingSheet();
            Sequence sheets = owner.getContext().getDrawing().getSheets();
            ForwardIterator iter = sheets.start();
            while (!iter.atEnd())
            {
                IDrawingSheet sheet = (IDrawingSheet)iter.nextElement();
                ComboBoxHelper sheetEntry = new ComboBoxHelper(sheet.getName(), sheet);
                sheetsCombo.addItem(sheetEntry);
                if (sheet.Equals(activeSheet))
                {
                    sheetsCombo.setSelectedItem(sheetEntry);
                    this.drgSheet = sheet;
                }
            }
            insideChange = false;
        }

        /// <summary>
        /// Scans every current combo item, so building a combo of n entries does about n squared
        /// comparisons. A view counts as already added when its version is equivalent by repository
        /// identifiers and its active configuration id is equal.
        /// </summary>
        private bool isDesignAdded(RepositoryVersionReference drgViewVersion, int viewConfigID)
        {
            bool added = false;
            for (int index = 0; index < designsCombo.getItems().Length; ++index)
            {
                NameValuePair itemHelper = designsCombo.getItems()[index] as NameValuePair;
                String itemName = itemHelper.getName();
                IDrawingView item = (IDrawingView)itemHelper.getValue();

                // The "none" entry holds a null view, so it has to be skipped before
                // getDesignVersion is called on the item.
                if (itemName.Equals(LString.getLocalizedString("RENVONIX_NONE")))
                    continue;

                if (item.getDesignVersion().isEquivalentRepoIdentifiers(drgViewVersion)
                     && item.getActiveConfigurationID() == viewConfigID)
                {
                    added = true;
                    break;
                }
            }

            return added;
        }


        private void setupStdPropertiesGrid()
        {
            //Initialize property name column
                       Column name = new Column();
                       // Widths are given in logical units (120 for names, 180 for values) and
                       // scaled by Strip's logical size factor.
                       name.setSize(Utilities.doubleToInt(120 * Strip.LOGICAL_SIZE_X));
                       name.setTextAlignment(0x12);
                       name.setText(LString.getLocalizedString("RENVONIX_PROPERTY"));

                       //Initialize value column
                       Column value = new Column();
                       value.setSize(Utilities.doubleToInt(180 * Strip.LOGICAL_SIZE_X));
                       value.setTextAlignment(0x12);
                       value.setText(LString.getLocalizedString("RENVONIX_VALUE"));

                       //Add columns to grid
                       Column[] columns = { name, value };

                       properties = stdDesignProperties.getProperties(true, false);

            stdPropertyGrid.setRowSize(Utilities.doubleToInt(21 * Strip.LOGICAL_SIZE_Y));
            // The row count equals the size of the property sequence, while
            // populateStdPropertiesGrid starts writing at row 1 and skips "name"; with "name"
            // present, rows 1 to size-1 are written.
            stdPropertyGrid.setRowCount(properties.size());
            stdPropertyGrid.setColumns(columns);
            stdPropertyGrid.setTextAlignment(0x12);
            stdPropertyGrid.setAllowColResizing(false);
            stdPropertyGrid.setAllowColMoving(false);
            stdPropertyGrid.setCanEdit(false);
            stdPropertyGrid.setWrapText(true);
        }

        /// <summary>
        /// Writes one row per property except "name". A property's value comes from one of three
        /// places: left blank when there is no view or design, read live from the design owner's
        /// properties for computed properties, or read from the configuration's standard-property
        /// profile otherwise.
        /// </summary>
        private void populateStdPropertiesGrid(IDrawingView selectedView, IDesignConfiguration designConfig)
        {
            //Populate the grid.
            //set the name

            int row = 1;
            // A null configuration leaves stdProps null, so non-computed values stay blank.
            Profile stdProps = (designConfig == null) ? null : designConfig.getStandardDesignProperties();

            ForwardIterator iter = properties.start();
            while (!iter.atEnd())
            {

                EngineeringProperty prop = (EngineeringProperty)iter.nextElement();
                String propID = prop.getID();
                if (propID.Equals("name"))
                    continue;
                int propType = prop.getPropertyType();

                // The counter only advances for rows actually written, so skipping "name" leaves
                // no gap: for [name, a, b], a goes to row 1 and b to row 2.
                int rows = row;
                row++;

                String propName = (String)(designPropDisplayNames.get(prop.getID()));

                Cell cell = stdPropertyGrid.getCell(rows, 0);
                cell.setText(propName);

                cell = stdPropertyGrid.getCell(rows, 1);
                Color color = new Color(220, 220, 220);
                // Every value cell is greyed and cleared first so that values from a previously
                // selected design do not remain.
                cell.setBackColor(color);
                cell.setText("");

                if (selectedView == null || selectedView.getDesign() == null)
                {
                    cell.setText("");
                }
                else if (propType == IEngineeringProperties.TYPE_COMPUTED)
                {
                    Object val = selectedView.getDesign().getOwner().getProperty(propID);
                    if (val != null)
                        cell.setText(val.ToString());
                }
                else if (stdProps != null)
                {
                    Object val = stdProps.getValue(propID);
                    if (val != null)
                    {
                        if (prop.getDataType() == IEngineeringProperties.DATA_TYPE_DATE)
                        {
                            // An empty date string is skipped, so the cell stays blank.
                            if (val is String
                                && ((String)val).Length == 0)
                                continue;

                            // Date values are stored as millisecond counts; the value's text is
                            // parsed as a long and shown as a short date.
                            Time t = new Time(new java.lang.Long(val.ToString()).longValue());
                            val = t.formatShortDate();
                            cell.setText(val.ToString());
                        }
                        else
                        {
                            cell.setText(val.ToString());
                        }
                    }
                }
            }
        }

        // Events


        private void onSheetSelectedChanged(Object source, Event e)
        {
            // Ignores the event raised while initSheetsCombo fills the combo at construction.
            if (insideChange)
                return;

            insideChange = true;

            ComboBoxHelper selectedSheet = (ComboBoxHelper)sheetsCombo.getSelectedItem();
            drgSheet = (IDrawingSheet)selectedSheet.getValue();
            // initDesignsCombo clears insideChange itself before returning, so the flag is no
            // longer set for the rest of this handler.
            initDesignsCombo();

            // Re-evaluates whether OK may be enabled, which depends only on the designs combo
            // having a selection.
            helper.checkDialogOk();
            insideChange = false;
        }

        /// <summary>
        /// Takes the design version and active configuration from the chosen view, or clears both
        /// when the "none" entry (null value) is chosen; in either case the grid is refilled for
        /// the new choice.
        /// </summary>
        private void onDesignSelectedChanged(Object source, Event e)
        {
            if (insideChange)
                return;

            insideChange = true;

            ComboBoxHelper selectedDesign = (ComboBoxHelper)designsCombo.getSelectedItem();
            if (selectedDesign != null)
            {
                IDrawingView dv = (IDrawingView)selectedDesign.getValue();
                IDesignConfiguration selectedConfig = null;
                if (dv != null)
                {
                    designVersion = dv.getDesignVersion();
                    configurationID = new java.lang.Integer(dv.getActiveConfigurationID());
                    IDesign design = dv.getDesign();
                    // A view without a loaded design gives a null configuration, so only computed
                    // and blank values can appear.
                    selectedConfig = design == null ? null : design.getConfigurationById(configurationID);
                }
                else
                {
                    designVersion = null;
                    configurationID = null;
                }
                populateStdPropertiesGrid(dv, selectedConfig);
            }

            helper.checkDialogOk();
            insideChange = false;
        }


        // diverses

        public override void dispose()
        {
            // The owner reference is dropped before the base dispose; the designer's component
            // container is disposed afterwards.
            owner = null;
            base.dispose();
            components.dispose();
        }

        //NOTE: The following code is required by the WFC Designer.  
        //      It can be modified using the Designer.  
        //      Do not modify it using the code editor.
        Container components = new Container();
        FlatGroupBox sheetsGroupBox = new FlatGroupBox();
        FlatComboBox sheetsCombo = new FlatComboBox();
        FlatGroupBox designsGroupBox = new FlatGroupBox();
        FlatLabel designsLabel = new FlatLabel();
        FlatComboBox designsCombo = new FlatComboBox();
        FlatLabel designsPropsLabel = new FlatLabel();
        FlatGrid stdPropertyGrid = new FlatGrid();


        /// <summary>
        /// Lays out all controls at fixed pixel positions on a 350 by 365 page. Group boxes take
        /// tab indices from the shared tabCounter, and each combo has tab index 0 inside its group
        /// box. Both combos get their selection handlers attached here.
        /// </summary>
        private void initForm()
        {
            this.setSize(new Point(350, 365));
            this.setText(LString.getLocalizedString("MANAGE_DESIGN_PROPERTIES_TITLE"));

            sheetsGroupBox.setControlID("sheetsGroupBox");
            sheetsGroupBox.setLocation(new Point(10, 10));
            sheetsGroupBox.setSize(new Point(330, 55));
            sheetsGroupBox.setTabIndex(tabCounter++);
            sheetsGroupBox.setTabStop(false);
            sheetsGroupBox.setText(LString.getLocalizedString("CHOOSE_SHEET"));

            sheetsCombo.setControlID("sheetsCombo");
            sheetsCombo.setLocation(new Point(16, 21));
            sheetsCombo.setSize(new Point(250, 45));
            sheetsCombo.setTabIndex(0);
            sheetsCombo.setStyle(com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST);
            sheetsCombo.addOnSelectedIndexChanged(new EventHandler(this.onSheetSelectedChanged));

            designsGroupBox.setControlID("designsGroupBox");
            designsGroupBox.setLocation(new Point(10, 75));
            designsGroupBox.setSize(new Point(330, 80));
            designsGroupBox.setTabIndex(tabCounter++);
            designsGroupBox.setTabStop(false);
            designsGroupBox.setText(LString.getLocalizedString("CHOOSE_DESIGN"));

            designsLabel.setControlID("designsLabel");
            designsLabel.setLocation(new Point(16, 16));
            designsLabel.setSize(new Point(310, 30));
            designsLabel.setTabStop(false);
            designsLabel.setTextAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_LEFT);
            designsLabel.setText(LString.getLocalizedString("CHOOSE_DESIGN_FOR_SHEET"));

            designsCombo.setControlID("designsCombo");
            designsCombo.setLocation(new Point(16, 50));
            designsCombo.setSize(new Point(250, 45));
            designsCombo.setTabIndex(0);
            designsCombo.setStyle(com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST);
            // Lets the drop-down list grow wider than the combo, since entries join the design
            // name, extension and configuration name.
            designsCombo.setVariableListWidth(true);
            designsCombo.addOnSelectedIndexChanged(new EventHandler(this.onDesignSelectedChanged));

            designsPropsLabel.setControlID("designsPropsLabel");
            designsPropsLabel.setLocation(new Point(16, 165));
            designsPropsLabel.setSize(new Point(320, 30));
            designsPropsLabel.setTabStop(false);
            designsPropsLabel.setTextAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_LEFT);
            designsPropsLabel.setText(LString.getLocalizedString("DESIGN_PROPS_FOR_SHEET"));

            stdPropertyGrid.setControlID("stdPropertyGrid");
            stdPropertyGrid.setLocation(16, 198);
            stdPropertyGrid.setTabIndex(tabCounter);
            stdPropertyGrid.setTabStop(true);
            stdPropertyGrid.setSize(320, 160);

            // Each combo is parented to its group box; only the group boxes, label and grid are
            // direct children of the page.
            sheetsGroupBox.setNewControls(new Control[] { sheetsCombo });
            designsGroupBox.setNewControls(new Control[] { designsLabel, designsCombo });
            this.setNewControls(new Control[] { sheetsGroupBox, designsGroupBox,
                                      designsPropsLabel, stdPropertyGrid});
        }

        /// <summary>
        /// Dialog helper nested in the page so that it can read the page's private selection state
        /// and controls.
        /// </summary>
        public class DesignPropertiesPageHelper : PageHelper
        {
            private ManageDesignPropertiesFieldsPage page;

            public override void updatePageHelper(Object argument)
            {
            }

            public override void processCancel(StandardDialog dialog)
            {
            }

            public override bool processOk(StandardDialog dialog)
            {
                // Sends the current sheet, version and configuration id to the session; when
                // "none" was chosen, both the version and the id are null.
                page.owner.getContext().getSession().setSheetDesignForTags(page.drgSheet,
                                    page.designVersion,
                                    page.configurationID);
                return false;
            }

            public override bool canEnableOk(StandardDialog dialog)
            {
                // Any selection enables OK, including the "none" entry, so OK can also be used to
                // clear the sheet's design.
                return page.designsCombo.getSelectedItem() != null;
            }


            public DesignPropertiesPageHelper(ManageDesignPropertiesFieldsPage outer, UserControl control, com.renvonix.utils.Mediator mediator)
                : base(control, mediator)
            {
                // Keeps the outer page so that processOk and canEnableOk can reach its fields.
                page = outer;
            }
        }

    }


}
