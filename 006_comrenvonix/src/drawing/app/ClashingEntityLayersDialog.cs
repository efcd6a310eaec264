/*
 * Shows a modal page that lists the layer names clashing with existing layers, and records in
 * requestedAction whether the user keeps the existing layers, updates them or cancels. The
 * constructor lays out the form and fills the list from the given Sequence. Each button sets the
 * dialog result and requestedAction, then closes through processOk on the public dialog field. The
 * IDialogObserver methods allow OK and Apply unconditionally and do no work beyond closing.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using com.renvonix.ui;
using com.renvonix.executive.locale;
using com.fenvovio.jgl;

namespace com.renvonix.drawing.app
{
    public class ClashingEntityLayersDialog : com.renvonix.ui.StandardPage,
                                              com.renvonix.ui.IDialogObserver
    {
        // Public constants
        public const int IGNORE_RESULT = 0;
        public const int UPDATE_RESULT = 1;
        public const int CANCEL_RESULT = 2;
        /// <summary>
        /// The caller reads this after the dialog closes: 0 means ignore, 1 means update and 2
        /// means cancel.
        /// </summary>
        public int requestedAction;
        /// <summary>
        /// Not assigned by this class; the caller must set it before any button is pressed, because
        /// processOk calls close on it without a null check.
        /// </summary>
        public com.renvonix.ui.StandardDialog dialog;
        public com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
        private com.renvonix.ui.FlatLabel entityLayersLabel = new com.renvonix.ui.FlatLabel();
        private com.renvonix.ui.FlatListBox entityLayersListBox = new com.renvonix.ui.FlatListBox();
        private com.renvonix.ui.FlatButton ignoreButton = new com.renvonix.ui.FlatButton();
        private com.renvonix.ui.FlatButton cancelButton = new com.renvonix.ui.FlatButton();
        private com.renvonix.ui.FlatButton updateButton = new com.renvonix.ui.FlatButton();

        public ClashingEntityLayersDialog(com.ms.wfc.ui.Form/*!*/ owner,
                                                Sequence/*!*/ clashingLayersNames)
            : base()
        {
            // Starts as cancel, so closing the dialog without pressing any of the three buttons
            // reads as a cancel.
            this.requestedAction = CANCEL_RESULT;
            // set resource init state to localized
            this.setLocalizationMode(2);

            this.initForm();

            this.setText(LString.getLocalizedString( "RENVONIX_CONFLICTING_LAYERS"));
            // Each element of the Sequence is cast to String, so every element must be a String;
            // an empty Sequence leaves the list empty.
            java.util.Enumeration en = clashingLayersNames.elements();
            while (en.hasMoreElements())
            {
                String layerName = (String)en.nextElement();
                this.entityLayersListBox.addItem(layerName);
            }

            // Set context sensitive help
            setHelpID("ClashingEntityLayersDialog");
        }

        /// <summary>
        /// Keeps the existing layers: the result is IGNORE and the action is IGNORE_RESULT.
        /// </summary>
        private void onClickForIgnore(Object source, com.ms.wfc.core.Event e)
        {
            this.setDialogResult(com.ms.wfc.ui.DialogResult.IGNORE);
            this.requestedAction = IGNORE_RESULT;

            this.processOk(this.dialog);
        }

        /// <summary>
        /// Updates the existing layers: the result is OK and the action is UPDATE_RESULT.
        /// </summary>
        private void onClickForUpdate(Object source, com.ms.wfc.core.Event e)
        {
            this.setDialogResult(com.ms.wfc.ui.DialogResult.OK);
            this.requestedAction = UPDATE_RESULT;

            this.processOk(this.dialog);
        }

        /// <summary>
        /// Cancel follows the same close path as the other two buttons, through processOk.
        /// </summary>
        private void onClickForCancel(Object source, com.ms.wfc.core.Event e)
        {
            this.setDialogResult(com.ms.wfc.ui.DialogResult.CANCEL);
            this.requestedAction = CANCEL_RESULT;

            this.processOk(this.dialog);
        }

        #region IDialogObserver
        /// <summary>
        /// Always true, so OK is never disabled by this page.
        /// </summary>
        public virtual bool canEnableOk(StandardDialog/*!*/ dialog)
        {
            return true;
        }

        public virtual bool processOk(StandardDialog/*!*/ dialog)
        {
            // Closing is all the work done here; the choice has already been stored in
            // requestedAction by the button handler.
            dialog.close();
            return true;
        }

        public virtual void processCancel(StandardDialog dialog)
        {
            // Unlike processOk, this tolerates a null dialog.
            if (dialog != null)
            {
                dialog.close();
            }
        }

        public virtual bool canEnableApply(StandardDialog/*!*/ dialog)
        {
            return true;
        }

        /// <summary>
        /// Apply performs no work and always reports success.
        /// </summary>
        public virtual bool processApply(StandardDialog/*!*/ dialog)
        {
            return true;
        }
        #endregion IDialogObserver

        #region Editor
        private void initForm()
        {
            // The cancel button serves as both the accept and the cancel button of the form.
            this.setAcceptButton(this.cancelButton);
            this.setCancelButton(this.cancelButton);
            // The three buttons stack at y 142, 173 and 202 beneath the label and the list.
            this.setSize(201, 225);

            this.entityLayersLabel.setControlID("entityLayersLabel");
            this.entityLayersLabel.setLocation(new com.ms.wfc.ui.Point(0, 0));
            this.entityLayersLabel.setSize(new com.ms.wfc.ui.Point(200, 40));
            this.entityLayersLabel.setTabIndex(4);
            this.entityLayersLabel.setTabStop(false);
            this.entityLayersLabel.setText(LString.getLocalizedString("RENVONIX_CONFLICTING_W_EXISTING_LAYERS"));
            this.entityLayersLabel.setTextAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_CENTER);

            this.entityLayersListBox.setControlID("entityLayersListBox");
            this.entityLayersListBox.setLocation(new com.ms.wfc.ui.Point(0, 40));
            this.entityLayersListBox.setSize(new com.ms.wfc.ui.Point(200, 100));
            this.entityLayersListBox.setTabStop(false);
            this.entityLayersListBox.setText("");
            // The list only displays the names; with selection mode NONE nothing can be selected.
            this.entityLayersListBox.setSelectionMode(com.ms.wfc.ui.SelectionMode.NONE);


            this.ignoreButton.setControlID("ignoreButton");
            this.ignoreButton.setAnchor(com.ms.wfc.ui.ControlAnchor.BOTTOM |
                                      com.ms.wfc.ui.ControlAnchor.LEFT);
            this.ignoreButton.setSize(200, 23);
            this.ignoreButton.setLocation(0, 142);
            this.ignoreButton.setTabIndex(2);
            this.ignoreButton.setText(LString.getLocalizedString("RENVONIX_KEEP_EXISTING_LAYERS"));
            this.ignoreButton.addOnClick(new com.ms.wfc.core.EventHandler(this.onClickForIgnore));

            this.updateButton.setControlID("updateButton");
            this.updateButton.setAnchor(com.ms.wfc.ui.ControlAnchor.BOTTOM |
                                      com.ms.wfc.ui.ControlAnchor.LEFT);
            this.updateButton.setLocation(0, 173);
            this.updateButton.setSize(200, 23);

            this.updateButton.setTabIndex(3);
            this.updateButton.setText(LString.getLocalizedString("RENVONIX_UPDATE_EXISTING_LAYERS"));
            this.updateButton.addOnClick(new com.ms.wfc.core.EventHandler(this.onClickForUpdate));

            this.cancelButton.setControlID("cancelButton");
            this.cancelButton.setAnchor(com.ms.wfc.ui.ControlAnchor.BOTTOM |
                                      com.ms.wfc.ui.ControlAnchor.LEFT);
            this.cancelButton.setSize(200, 23);
            this.cancelButton.setLocation(0, 202);
            // Cancel comes first in tab order (1), followed by ignore (2) and update (3).
            this.cancelButton.setTabIndex(1);
            this.cancelButton.setDialogResult(com.ms.wfc.ui.DialogResult.CANCEL);
            this.cancelButton.setText(LString.getLocalizedString("RENVONIX_CANCEL_TEMPLATE_OR_SHEET"));
            this.cancelButton.addOnClick(new com.ms.wfc.core.EventHandler(this.onClickForCancel));


            this.setNewControls(new com.ms.wfc.ui.Control[] {
            this.entityLayersLabel,
            this.entityLayersListBox,
            this.cancelButton,
            this.ignoreButton,
            this.updateButton});

        }
        #endregion Editor
    }
}
