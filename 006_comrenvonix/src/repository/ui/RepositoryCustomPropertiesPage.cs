using System;
using System.Drawing;
using System.Windows.Forms;

using com.fenvovio.jgl;
using com.renvonix.ui;
using com.renvonix.client;
using com.renvonix.executive;
using com.renvonix.executive.locale;

namespace com.renvonix.repository.ui {
    /// <summary>
    /// Dialog page listing custom properties as checkboxes; the owning dialog's OK button is
    /// enabled only while at least one is ticked.
    /// </summary>
    public class RepositoryCustomPropertiesPage : StandardPage, IDialogObserver {
        public FlatLabel customPropertiesLabel = new FlatLabel();
        public FlatCheckedListBox customPropertiesList = new FlatCheckedListBox();
        public StandardDialog dialog = null;
        public RepositoryCustomPropertiesPage(Sequence customPropertiesToBeDisplayed) {
            this.setLocalizationMode(2);
            this.initForm();

            this.setHelpID("RepositoryCustomPropertiesPage");
            populateProperties(customPropertiesToBeDisplayed);
        }
        /**
         * Overrides StandardPage.canEnableOk()
         */
        public virtual bool canEnableOk(StandardDialog dialog) {
            int[] checkedItemsIndices = this.customPropertiesList.getCheckedIndices();
            // A null or empty index array both count as nothing ticked, which keeps OK disabled.
            return checkedItemsIndices != null && checkedItemsIndices.Length > 0;
        }
        /**
         * Overrides com.renvonix.ui.StandardPage.processOk ()
         */
        public virtual bool processOk(StandardDialog dialog) {
            // Properties already set in ResourceView.
            return true;
        }
        /**
         * Overrides com.renvonix.ui.StandardPage.processCancel ()
         */
        public virtual void processCancel(StandardDialog dialog) {
        }
        /**
         * Overrides com.renvonix.ui.StandardPage.setStandardDialog ()
         */
        public virtual void setStandardDialog(StandardDialog dialog) {
            // Kept so that onPropertyChecked can ask the dialog to re-evaluate OK; until this is
            // called, ticking items has no effect on the button.
            this.dialog = dialog;
        }
        /**
         * Accessor function to support getting the checked items (also the selected properties to be added to the model)
         */
        public virtual Sequence getPropertiesToAdd() {
            // Returns null, not an empty sequence, when nothing is ticked, so callers must check
            // for null.
            Sequence retVal = null;
            int[] checkedItemsIndices = null;
            checkedItemsIndices = this.customPropertiesList.getCheckedIndices();

            if (checkedItemsIndices != null && checkedItemsIndices.Length > 0) {
                retVal = new com.fenvovio.jgl.Array();
                for (int index = 0; index < checkedItemsIndices.Length; index++) {
                    // Items are added in checked-index order, which is the list's display order
                    // and therefore the input sequence's order.
                    retVal.pushBack(this.customPropertiesList.getItem(checkedItemsIndices[index]));
                }
            }
            return retVal;
        }
        private void populateProperties(Sequence customPropertiesToBeDisplayed) {
            // A null or empty sequence leaves the list empty, so canEnableOk stays false and OK
            // can never be enabled.
            if (customPropertiesToBeDisplayed != null && customPropertiesToBeDisplayed.size() > 0) {
                ForwardIterator iter = customPropertiesToBeDisplayed.start();
                while (!iter.atEnd()) {
                    // Every item starts unticked, so OK is disabled until the user ticks one.
                    this.customPropertiesList.addItem(iter.nextElement(), false);
                }
            }
        }
        /**
         * Note the normal action listener does not work on Microsoft's Check List Box Component.
         * All sorts of Index Out of Bounds exception and strange behavior occurs. So I have resorted 
         * to listening for SelectedIndexChanged to check and see if the custom property is no longer selected
         * in this case.
         */
        private void onPropertyChecked(System.Object source, com.ms.wfc.core.Event e) {
            // Selection can change before the dialog attaches itself, so a null dialog is skipped.
            if (this.dialog != null) {
                this.dialog.checkOk();
            }
        }
        private void onPropertyKeyUp(System.Object source, com.ms.wfc.ui.KeyEvent e) {
            onPropertyChecked(source, e);
        }
        private void initForm() {
            this.setSize(new com.ms.wfc.ui.Point(180, 170));
            this.setText(LString.getLocalizedString("DLG_RepositoryCustomProperties_Title"));

            this.customPropertiesLabel.setControlID("customPropertiesLabel");
            this.customPropertiesLabel.setLocation(new com.ms.wfc.ui.Point(40, 5));
            this.customPropertiesLabel.setEnabled(true);
            this.customPropertiesLabel.setVisible(true);
            this.customPropertiesLabel.setSize(new com.ms.wfc.ui.Point(100, 20));
            this.customPropertiesLabel.setText(LString.getLocalizedString("DLG_RepositoryCustomProperties_PropertiesList"));

            this.customPropertiesList.setControlID("customPropertiesList");
            this.customPropertiesList.setLocation(new com.ms.wfc.ui.Point(10, 28));
            this.customPropertiesList.setSize(new com.ms.wfc.ui.Point(140, 150));
            this.customPropertiesList.setEnabled(true);
            this.customPropertiesList.setVisible(true);
            // With check-on-click, one click both selects and toggles an item; toggles that do not
            // change the selection (re-clicks, keyboard) are caught by the click and key-up events.
            this.customPropertiesList.setCheckOnClick(true);
            this.customPropertiesList.setThreeDCheckBoxes(true);

            // The handler is bound by method name; renaming onPropertyChecked breaks this binding
            // without a compile error.
            this.customPropertiesList.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onPropertyChecked"));
            this.customPropertiesList.addOnClick(new com.ms.wfc.core.EventHandler(this, "onPropertyChecked"));
            this.customPropertiesList.addOnKeyUp(new com.ms.wfc.ui.KeyEventHandler(this, "onPropertyKeyUp"));

            setNewControls(new com.ms.wfc.ui.Control[] { 
                                                            this.customPropertiesLabel,
                                                            this.customPropertiesList 
            });
        }
    }
}
