/*
 * Shows a modal options page for a drawing import and returns three values: a unit index, a
 * viewport-projection flag and a visible-layers-only flag. The static show method builds the page
 * from the caller's defaults, wraps it in a StandardDialog and waits for it to close. It then
 * reads the page's fields, not its controls. The constructor runs three steps in order: initForm
 * places the controls and wires their handlers, initResources sets the localized texts, and
 * initUIScheme fills the unit list and sets the check boxes. The click and selection handlers copy
 * each change into the matching field, so the fields hold the user's choices when the dialog
 * closes.
 */
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.renvonix.ui;
using com.renvonix.utils;
using com.renvonix.executive.locale;

namespace com.renvonix.engineering.app
{
    public class ImportDrawingUnitOptionsPage : StandardPage {
        StandardBrowser browser;
        StandardDialog dialog;
        int acadUnit;
        bool acadMaintainViewportProjection;
        bool acadImportOnlyVisibleLayers = true;
        /** Creates new form ImportDrawingUnitOptionsPage */
        private ImportDrawingUnitOptionsPage(StandardBrowser browser, int defaultAcadUnit, bool defaultAcadMaintainViewportProjection, bool defaultImportOnlyVisibleLayers) : base () {
            // Localization mode and layout are set before the form is built, and every init step
            // must run after the field initializers have created the controls.
            setLocalizationMode(2);
            this.browser = browser;
            acadUnit = defaultAcadUnit;
            acadMaintainViewportProjection = defaultAcadMaintainViewportProjection;
            acadImportOnlyVisibleLayers = defaultImportOnlyVisibleLayers;
            initForm();
            initResources();
            initUIScheme();
            setHelpID("DXF_OR_DWG_IMPORT");
            setLayout(0);
        }
        
        /** Shows the page in a dialog and returns the chosen options, or null if the dialog was cancelled */
        public static com.fenvovio.jgl.Sequence show(StandardBrowser browser, int defaultAcadUnit, bool defaultAcadMaintainViewportProjection, bool defaultImportOnlyVisibleLayers) {
            ImportDrawingUnitOptionsPage page = new ImportDrawingUnitOptionsPage(browser, defaultAcadUnit, defaultAcadMaintainViewportProjection, defaultImportOnlyVisibleLayers);
            StandardDialog dialog = new StandardDialog(browser, page, 67);
            page.dialog = dialog;
            com.fenvovio.jgl.Sequence retVal;
            /* Show the dialog and check result */
            if (dialog.showDialog() == 2) {
                retVal = null;
            } else {
                // Callers read the result by position: index 0 is the unit as an Integer, index 1
                // is the projection flag, and index 2 is the visible-layers flag.
                retVal = new com.fenvovio.jgl.Array();
                retVal.add(new java.lang.Integer(page.acadUnit));
                retVal.add(new java.lang.Boolean(page.acadMaintainViewportProjection));
                retVal.add(new java.lang.Boolean(page.acadImportOnlyVisibleLayers));
            }
            return retVal;
        }

        /** Dispose objects used by the form */
        public override void dispose() {
            base.dispose();
            components.dispose();
        }
        
        /// <summary>
        /// Each item pairs a display name with its integer value. An item is selected right after
        /// it is added, when it is the last one at getItemCount() - 1. For example, with
        /// selectionValue 3 the INCHES entry is the fourth item added, so index 3 is selected.
        /// </summary>
        void addEntryToComboBox(FlatComboBox comboBox, string name, int value, int selectionValue) {
            comboBox.addItem(new ComboBoxHelper(name, new java.lang.Integer(value)));
            if (value == selectionValue) {
                comboBox.setSelectedIndex(comboBox.getItemCount() - 1);
            }
        }
        
        private void initResources() {
            setText(LString.getLocalizedString("DXF_OR_DWG_IMPORT"));
            unitComboBox.setCaptionLabel(unitLabel);
            unitLabel.setText(LString.getLocalizedString("IMPORT_FILE_UNITS"));
            unitComboBox.setText("");
            projectionCheck.setText(LString.getLocalizedString("DXF_OR_DWG_MAINTAIN_PROJECTION"));
            visibleLayersCheck.setText(LString.getLocalizedString("IMPORT_ONLY_VISIBLE_LAYERS"));
            
        }
        
        private void initUIScheme() {
            // Any unit outside 0..5, such as -1 or 7, is reset to 1 (centimeters). This makes
            // exactly one added entry match and be selected. Since the values 0..5 are added in
            // order, each value also equals its list index.
            if (acadUnit < 0 || acadUnit > 5) acadUnit = 1;
            addEntryToComboBox(unitComboBox, LString.getLocalizedString("MILLIMETERS"), 0, acadUnit);
            addEntryToComboBox(unitComboBox, LString.getLocalizedString("CENTIMETERS"), 1, acadUnit);
            addEntryToComboBox(unitComboBox, LString.getLocalizedString("METERS"), 2, acadUnit);
            addEntryToComboBox(unitComboBox, LString.getLocalizedString("INCHES"), 3, acadUnit);
            addEntryToComboBox(unitComboBox, LString.getLocalizedString("FEET"), 4, acadUnit);
            addEntryToComboBox(unitComboBox, LString.getLocalizedString("FEET_AND_INCHES"), 5, acadUnit);
            // These calls replace the fixed check states set in initForm (projection off, visible
            // layers on) with the caller's defaults. For that reason initUIScheme must run after
            // initForm.
            projectionCheck.setChecked(acadMaintainViewportProjection);
            visibleLayersCheck.setChecked(acadImportOnlyVisibleLayers);
        }
        void onClickProjectionCheck(object sender, Event e) {
            acadMaintainViewportProjection = projectionCheck.getChecked();
        }
        
        void onClickVisibleLayersCheck(object sender, Event e) {
            acadImportOnlyVisibleLayers = visibleLayersCheck.getChecked();
        }

        void onUnitsComboSelectionChanged(object source, Event e) {
            // The unit is read from the value stored in the selected ComboBoxHelper, not from the
            // selected index.
            acadUnit = ((java.lang.Integer)((ComboBoxHelper)unitComboBox.getSelectedItem()).getValue()).intValue();
        }
        
        private void initForm() {
            setClientSize(new Point(208, 102));
            setAutoScaleBaseSize(new Point(5, 13));
		
            unitLabel.setControlID("unitLabel");
            unitLabel.setLocation(new Point(4, 16));
            unitLabel.setSize(new Point(92, 16));
            unitLabel.setTabIndex(0);
            unitLabel.setTabStop(false);

            unitComboBox.setControlID("unitComboBox");
            unitComboBox.setLocation(new Point(100, 16));
            unitComboBox.setSize(new Point(103, 21));
            unitComboBox.setTabIndex(1);
            unitComboBox.setStyle(2);
            // The handler is bound by method name, so renaming onUnitsComboSelectionChanged means
            // changing this string too; the same holds for the two check box handlers.
            unitComboBox.addOnSelectedIndexChanged(new EventHandler(this, "onUnitsComboSelectionChanged"));

            projectionCheck.setControlID("projectionCheck");
            projectionCheck.setLocation(new Point(4, 43));
            projectionCheck.setSize(new Point(200, 23));
            projectionCheck.setTabIndex(2);
            projectionCheck.setChecked(false);
            projectionCheck.setThreeState(false);
            projectionCheck.setCheckState(0);
            projectionCheck.addOnClick(new EventHandler(this, "onClickProjectionCheck"));

            visibleLayersCheck.setControlID("visibleLayersCheck");
            visibleLayersCheck.setLocation(new Point(4, 70));
            visibleLayersCheck.setSize(new Point(200, 23));
            visibleLayersCheck.setTabIndex(3);
            visibleLayersCheck.setChecked(true);
            visibleLayersCheck.setThreeState(false);
            visibleLayersCheck.setCheckState(1);
            visibleLayersCheck.addOnClick(new EventHandler(this, "onClickVisibleLayersCheck"));

            setNewControls(new Control[] {unitLabel, unitComboBox, projectionCheck, visibleLayersCheck});
        }

        /// <summary>
        /// The controls are created as field initializers, so they already exist when the
        /// constructor body calls initForm. The components container is disposed in dispose.
        /// </summary>
        public Container components = new Container();
        public com.renvonix.ui.FlatComboBox unitComboBox = new com.renvonix.ui.FlatComboBox();
        public com.renvonix.ui.FlatLabel unitLabel = new com.renvonix.ui.FlatLabel();
        public com.renvonix.ui.FlatCheckBox projectionCheck = new com.renvonix.ui.FlatCheckBox();
        public com.renvonix.ui.FlatCheckBox visibleLayersCheck = new com.renvonix.ui.FlatCheckBox();
    }
}
