/*
 * Shows the names of the dimension styles in the given map in a read-only list and asks the user
 * to keep the existing styles, update them, or cancel. Each button handler records its choice in
 * requestedAction and then closes the dialog through processOk, so the caller reads
 * requestedAction after the dialog returns. The caller must assign the public dialog field before
 * any button is clicked, because processOk closes it without a null check. The IDialogObserver
 * members are how a StandardDialog host asks this page whether OK and Apply may be enabled and
 * what to do on OK, Cancel and Apply.
 */
using System;
using java.util;
using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;
using com.renvonix.ui;
using com.renvonix.utils;
using com.renvonix.engineering;
using com.renvonix.drawing;
using com.renvonix.drawing.ui;
using com.renvonix.drawing.client;
using com.fenvovio.jgl;
using com.renvonix.executive.locale;
namespace com.renvonix.drawing.app
{
    public class ClashingTemplateDimStylesDialog : StandardPage, IDialogObserver
    {

        public const int IGNORE_RESULT = 0;
        public const int UPDATE_RESULT = 1;
        public const int CANCEL_RESULT = 2;

        /// <summary>
        /// Holds one of IGNORE_RESULT, UPDATE_RESULT or CANCEL_RESULT and is only changed by the
        /// three button handlers.
        /// </summary>
        public int requestedAction;

        public StandardDialog dialog;

        public new com.ms.wfc.core.Container components;

        FlatLabel dimStylesLabel;
        FlatListBox dimStylesListBox;
        FlatButton ignoreButton;
        FlatButton cancelButton;
        FlatButton updateButton;

        public ClashingTemplateDimStylesDialog(Form owner, OrderedMap dimStyles) :
            base()
        {
            // Defaults to cancel, so a dialog closed without any of the three buttons is reported
            // as a cancel.
            requestedAction = CANCEL_RESULT;

            components = new com.ms.wfc.core.Container();
            dimStylesLabel = new FlatLabel();
            dimStylesListBox = new FlatListBox();
            ignoreButton = new FlatButton();
            cancelButton = new FlatButton();
            updateButton = new FlatButton();

            // (new default)
            setLocalizationMode(2);

            initForm();

            setText(LString.getLocalizedString("RENVONIX_CONFLICTING_SYTLES"));

            // Enumerates the map's values, not its keys, and lists each style's name in the map's
            // enumeration order. An empty map leaves the list blank, and two styles with the same
            // name are listed twice.
            Enumeration dimStyleList = dimStyles.elements();
            while (dimStyleList.hasMoreElements())
            {
                DimensionStyle dimStyle = (DimensionStyle)dimStyleList.nextElement();
                dimStylesListBox.addItem(dimStyle.getName());
            }
            // Set Help file
            setHelpID("ClashingTemplateDimStylesDialog");

        } //constructor


        /// <summary>
        /// Sets the dialog result before requestedAction, then closes through processOk. The update
        /// and cancel handlers below follow the same order with their own values.
        /// </summary>
        private void onClickForIgnore(Object source, Event e)
        {
            setDialogResult(DialogResult.IGNORE);
            requestedAction = ClashingTemplateDimStylesDialog.IGNORE_RESULT;
            processOk(dialog);
        } //onClickForIgnore

        private void onClickForUpdate(Object source, Event e)
        {
            setDialogResult(DialogResult.OK);
            requestedAction = ClashingTemplateDimStylesDialog.UPDATE_RESULT;
            processOk(dialog);
        } //onClickForUpdate

        private void onClickForCancel(Object source, Event e)
        {
            setDialogResult(DialogResult.CANCEL);
            requestedAction = ClashingTemplateDimStylesDialog.CANCEL_RESULT;
            processOk(dialog);
        } //onClickForCancel


        #region IDialogObserver Members

        public bool canEnableOk(StandardDialog dialog)
        {
            return true;
        } //IDialogObserver::canEnableOk

        public bool processOk(StandardDialog dialog)
        {
            // Closes the dialog passed in. The button handlers pass the public dialog field here.
            dialog.close();
            return true;
        } //IDialogObserver::processOk

        public void processCancel(StandardDialog dialog)
        {
            // Unlike processOk, this tolerates a null dialog.
            if (dialog != null)
            {
                dialog.close();
            }
        } //IDialogObserver::processCancel		

        public bool canEnableApply(StandardDialog dialog)
        {
            return true;
        } //IDialogObserver::canEnableApply

        public bool processApply(StandardDialog dialog)
        {
            return true;
        } //IDialogObserver::processApply

        #endregion


        private void initForm()
        {
            // The cancel button is both the accept and the cancel button, so pressing Enter or Esc
            // cancels rather than updating or ignoring.
            setAcceptButton(cancelButton);
            setCancelButton(cancelButton);

            // The controls stack vertically in a 200-wide column. The label fills 0–40, the list
            // 40–140, the ignore button starts at 142, update at 173 and cancel at 202. The cancel
            // button's 23-pixel height ends at 225, the form's height.
            setSize(201, 225);

            dimStylesLabel.setControlID("dimStylesLabel");
            dimStylesLabel.setLocation(new Point(0, 0));
            dimStylesLabel.setSize(new Point(200, 40));
            dimStylesLabel.setTabIndex(4);
            dimStylesLabel.setTabStop(false);
            dimStylesLabel.setText(LString.getLocalizedString("RENVONIX_CONFLICTING_W_EXISTING_STYLES"));
            dimStylesLabel.setTextAlign(HorizontalAlignment.CENTER);

            // With SelectionMode.NONE the list only displays the clashing names and cannot be used
            // to choose a subset.
            dimStylesListBox.setSelectionMode(SelectionMode.NONE);
            dimStylesListBox.setControlID("dimStylesListBox");
            dimStylesListBox.setLocation(new Point(0, 40));
            dimStylesListBox.setSize(new Point(200, 100));
            dimStylesListBox.setTabStop(false);
            dimStylesListBox.setText("");

            ignoreButton.setText(LString.getLocalizedString("RENVONIX_KEEP_EXISTING_STYLES"));
            ignoreButton.setControlID("ignoreButton");
            ignoreButton.addOnClick(new com.ms.wfc.core.EventHandler(this.onClickForIgnore));
            ignoreButton.setSize(200, 23);
            ignoreButton.setLocation(0, 142);
            ignoreButton.setTabIndex(2);
            ignoreButton.setAnchor(ControlAnchor.BOTTOMRIGHT);

            cancelButton.setDialogResult(DialogResult.CANCEL);
            cancelButton.setText(LString.getLocalizedString("RENVONIX_CANCEL_TEMPLATE_OR_SHEET"));
            cancelButton.setControlID("cancelButton");
            cancelButton.addOnClick(new com.ms.wfc.core.EventHandler(this.onClickForCancel));
            cancelButton.setSize(200, 23);
            cancelButton.setLocation(0, 202);
            cancelButton.setTabIndex(1);
            cancelButton.setAnchor(ControlAnchor.BOTTOMRIGHT);

            updateButton.setText(LString.getLocalizedString("RENVONIX_UPDATE_EXISTING_STYLES"));
            updateButton.setControlID("updateButton");
            updateButton.addOnClick(new com.ms.wfc.core.EventHandler(this.onClickForUpdate));
            updateButton.setSize(200, 23);
            updateButton.setLocation(0, 173);
            updateButton.setTabIndex(3);
            updateButton.setAnchor(ControlAnchor.BOTTOMRIGHT);

            setNewControls(new Control[] { dimStylesLabel, dimStylesListBox, cancelButton, ignoreButton, updateButton });

        }//initForm
    } //class ClashingTemplateDimStylesDialog
} //. . .drawing.app
