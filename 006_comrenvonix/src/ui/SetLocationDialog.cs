using System;
using System.Drawing;
using System.Windows.Forms;

namespace com.renvonix.ui
{
    /// <summary>
    /// Dialog used to set the location and size of a control
    /// </summary>
    public class SetLocationDialog : com.ms.wfc.ui.Form, INonLocalizable
    {
        private com.ms.wfc.ui.Point locPoint;
        private com.ms.wfc.ui.Point sizePoint;
        private FlatEdit locEdit;
        private FlatLabel locLabel;
        private FlatEdit sizeEdit;
        private FlatLabel sizeLabel;
        private FlatButton okButton;
        private FlatButton cancelButton;
        private readonly com.ms.wfc.core.EventHandler onOkHandler;
        private readonly com.ms.wfc.core.EventHandler onCancelHandler;

        /// <summary>
        /// Creates a new set location dialog for the given control
        /// </summary>
        /// <param name="control">The control to get/set location of</param>
        public SetLocationDialog(com.ms.wfc.ui.Control control)
            : base()
        {
            locEdit = new com.renvonix.ui.FlatEdit();
            locLabel = new com.renvonix.ui.FlatLabel();
            sizeEdit = new com.renvonix.ui.FlatEdit();
            sizeLabel = new com.renvonix.ui.FlatLabel();
            okButton = new com.renvonix.ui.FlatButton();
            cancelButton = new com.renvonix.ui.FlatButton();
            this.onOkHandler = new com.ms.wfc.core.EventHandler(this, "onOk");
            this.onCancelHandler = new com.ms.wfc.core.EventHandler(this, "onCancel");

            initForm();
            com.ms.wfc.ui.Point location = control.getLocation();
            // The boxes show "x,y" and "width,height", for example "10,20" and "300,300".
            locEdit.setText(location.x + "," + location.y);
            com.ms.wfc.ui.Point size = control.getSize();
            sizeEdit.setText(size.x + "," + size.y);
        }

        /// <summary>
        /// Gets the location of the control
        /// </summary>
        /// <returns>The location</returns>
        public virtual com.ms.wfc.ui.Point getControlLocation()
        {
            // Null unless OK took a location (the location box is disabled for the dialog itself).
            return locPoint;
        }

        /// <summary>
        /// Gets the size of the control
        /// </summary>
        /// <returns>The size</returns>
        public virtual com.ms.wfc.ui.Point getControlSize()
        {
            // Null unless OK took a size.
            return sizePoint;
        }

        /// <summary>
        /// Sets the location portion of the dialog enabled/disabled
        /// </summary>
        /// <param name="enable">Enable or disable</param>
        public virtual void enableLocation(bool enable)
        {
            // Only the location box is affected; the size box always stays editable.
            locEdit.setEnabled(enable);
        }

        /// <summary>
        /// Responds to the window closing event.
        /// </summary>
        /// <param name="event">The cancel event to process</param>
        public override void onClosing(com.ms.wfc.core.CancelEvent @event)
        {
        }

        /// <summary>
        /// Responds to the OK button: takes the "x,y" location (while its box is enabled) and the
        /// "width,height" size, and closes the dialog with OK. Text that is not two numbers keeps
        /// the dialog open.
        /// </summary>
        public virtual void onOk(Object sender, com.ms.wfc.core.Event @event)
        {
            try
            {
                locPoint = locEdit.getEnabled() ? toPoint(locEdit.getText()) : null;
                sizePoint = toPoint(sizeEdit.getText());
            }
            catch (System.Exception)
            {
                return;
            }
            setDialogResult(com.ms.wfc.ui.DialogResult.OK);
        }

        private static com.ms.wfc.ui.Point toPoint(string text)
        {
            string[] values = text.Split(',');
            return new com.ms.wfc.ui.Point(int.Parse(values[0].Trim()), int.Parse(values[1].Trim()));
        }

        /// <summary>
        /// Responds to the cancel button being pressed/clicked.
        /// </summary>
        /// <param name="sender">The object invoking the method</param>
        /// <param name="event">The event that triggered the responder</param>
        public virtual void onCancel(Object sender, com.ms.wfc.core.Event @event)
        {
            // Cancel only closes the dialog; the location and size getters return whatever the
            // points already hold.
            close();
        }

        private void initForm()
        {
            // Fixed captions are used because the class is marked INonLocalizable.
            setText("Set Location");
            setBorderStyle(com.ms.wfc.ui.FormBorderStyle.FIXED_TOOLWINDOW);
            setSize(190, 120);

            locLabel.setSize(72, 22);
            locLabel.setLocation(12, 8);
            locLabel.setText("Location");


            locEdit.setSize(80, 22);
            locEdit.setLocation(84, 8);
            locEdit.setText("");
            locEdit.setTabIndex(0);
            locEdit.setTabStop(true);

            locEdit.setReadOnly(false);

            sizeLabel.setSize(72, 22);
            sizeLabel.setLocation(12, 36);
            sizeLabel.setText("Size");


            sizeEdit.setSize(80, 22);
            sizeEdit.setLocation(84, 36);
            sizeEdit.setText("");
            sizeEdit.setTabIndex(1);
            sizeEdit.setTabStop(true);

            sizeEdit.setReadOnly(false);

            okButton.setSize(60, 22);
            okButton.setLocation(12, 64);
            okButton.setText("OK");
            okButton.addOnClick(this.onOkHandler);
            okButton.setTabStop(true);
            okButton.setTabIndex(2);

            cancelButton.setSize(60, 22);
            cancelButton.setLocation(88, 64);
            cancelButton.setText("Cancel");
            cancelButton.addOnClick(this.onCancelHandler);
            cancelButton.setTabStop(true);
            cancelButton.setTabIndex(3);

            // Add the Controls collection
            setNewControls(new com.ms.wfc.ui.Control[] { locLabel, locEdit, sizeLabel, sizeEdit, okButton, cancelButton });
        }
    }
}
