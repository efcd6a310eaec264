/*
 * Defines a sample page holding one of each flat control type, laid out in initForm, and shows it
 * in a single dialog parented to the editor's command shell. display builds the dialog on first
 * use and afterwards only brings it to the front. dispose clears the shared static reference so
 * the next call builds a new one. Both methods reach that reference under a lock on the
 * SampleDialog type.
 */
using com.ms.wfc.ui;

using com.renvonix.ui;

namespace com.renvonix.resources.editor
{
    public class SampleDialog : StandardPage
    {
        /// <summary>
        /// Shared by all calls to display: set while the dialog exists and reset to null by
        /// dispose.
        /// </summary>
        private static StandardDialog dialog;
        public com.ms.wfc.core.Container components;
        public FlatButton button1;
        public FlatGroupBox groupBox1;
        public FlatCheckBox checkBox1;
        public FlatRadioButton radioButton1;
        public FlatLabel label1;
        public FlatEdit edit1;
        public FlatListBox listBox1;
        public FlatComboBox comboBox1;

        public SampleDialog()
        {
            // Every control is created here before initForm sets its properties, so these
            // assignments must come before the initForm call.
            this.components = new com.ms.wfc.core.Container();
            this.button1 = new FlatButton();
            this.groupBox1 = new FlatGroupBox();
            this.checkBox1 = new FlatCheckBox();
            this.radioButton1 = new FlatRadioButton();
            this.label1 = new FlatLabel();
            this.edit1 = new FlatEdit();
            this.listBox1 = new FlatListBox();
            this.comboBox1 = new FlatComboBox();
            this.setLocalizationMode(2);
            this.initForm();
            this.setLayout(0);
        }

        public static void display(StringEditor editor)
        {
            // For a SampleDialog instance, GetType() in dispose yields the same Type object as
            // typeof(SampleDialog), so display and dispose lock the same monitor.
            lock (typeof(SampleDialog))
            {
                if (dialog != null)
                {
                    dialog.bringToFront();
                }
                else
                {
                    SampleDialog sample = new SampleDialog();
                    Form parent = editor.getCommandShell();
                    dialog = new StandardDialog(parent, sample);
                    dialog.show();
                }
            }
        }

        /// <summary>
        /// Disposes the page and its component container, then clears the static reference. The
        /// next display then creates a fresh dialog instead of bringing a disposed one to the
        /// front.
        /// </summary>
        public override void dispose()
        {
            base.dispose();
            components.dispose();
            lock (GetType())
            {
                dialog = null;
            }
        }

        /// <summary>
        /// Positions are relative to each control's parent: the four children of groupBox1 use
        /// coordinates inside the group box, and the rest are placed on the page.
        /// </summary>
        private void initForm()
        {
            setText("SampleDialog");
            setAutoScaleBaseSize(new Point(5, 13));
            setClientSize(new Point(428, 281));
            button1.setCursor(Cursor.ARROW);
            button1.setLocation(new Point(24, 16));
            button1.setSize(new Point(160, 48));
            button1.setTabIndex(0);
            button1.setText("button1");
            button1.setDialogResult(DialogResult.NONE);
            button1.setControlID("button1");
            groupBox1.setLocation(new Point(24, 72));
            groupBox1.setSize(new Point(224, 104));
            groupBox1.setTabIndex(5);
            groupBox1.setTabStop(false);
            groupBox1.setText("groupBox1");
            groupBox1.setControlID("groupBox1");
            checkBox1.setLocation(new Point(16, 24));
            checkBox1.setSize(new Point(192, 16));
            checkBox1.setTabIndex(0);
            checkBox1.setText("checkBox1");
            checkBox1.setControlID("checkBox1");
            radioButton1.setLocation(new Point(16, 48));
            radioButton1.setSize(new Point(192, 16));
            radioButton1.setTabIndex(1);
            radioButton1.setText("radioButton1");
            radioButton1.setControlID("radioButton1");
            label1.setLocation(new Point(16, 80));
            label1.setSize(new Point(64, 16));
            label1.setTabIndex(2);
            label1.setTabStop(false);
            label1.setText("label1");
            label1.setControlID("label1");
            edit1.setLocation(new Point(88, 72));
            edit1.setSize(new Point(120, 20));
            edit1.setTabIndex(3);
            edit1.setText("edit1");
            edit1.setControlID("edit1");
            listBox1.setLocation(new Point(24, 192));
            listBox1.setSize(new Point(192, 69));
            listBox1.setTabIndex(6);
            listBox1.setText("listBox1");
            listBox1.setUseTabStops(true);
            listBox1.setControlID("listBox1");
            comboBox1.setLocation(new Point(248, 192));
            comboBox1.setSize(new Point(168, 21));
            comboBox1.setTabIndex(7);
            comboBox1.setText("comboBox1");
            comboBox1.setControlID("comboBox1");
            // Only these four controls sit directly on the page; the other four belong to
            // groupBox1. Tab indices 0, 5, 6 and 7 order the page level, and 0 to 3 order the
            // group's contents.
            this.setNewControls(new Control[] {
                                                  comboBox1,
                                                  listBox1,
                                                  groupBox1,
                                                  button1});
            groupBox1.setNewControls(new Control[] {
                                                       edit1,
                                                       label1,
                                                       radioButton1,
                                                       checkBox1});
        }
    }
}
