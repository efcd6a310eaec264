/*
 * Builds a demo window that moves text between flat-styled controls: an edit, a label, a rich
 * edit, a list box, a combo box, a button and a status bar. The constructor creates every control.
 * initForm lays them out in nested panels and wires each leaf menu item to one handler, and a
 * final To All call copies the edit's seeded text everywhere. Each handler reads one control's
 * current text and writes it into one or more others, and list and combo additions also select the
 * new entry. Enter in the edit repeats To All, and each rich edit text-changed event prints its
 * RTF to the console.
 */
namespace com.renvonix.tools
{
    using com.renvonix.ui;

    public class FlatControls : com.ms.wfc.ui.Form
    {
        /// <summary>
        /// Component container created first in the constructor and released after the form in
        /// dispose.
        /// </summary>
        private com.ms.wfc.core.Container components;
        private FlatEdit edit1;
        private FlatLabel label1;
        private com.ms.wfc.ui.Panel leftPanel;
        private com.ms.wfc.ui.Panel topPanel;
        private com.ms.wfc.ui.Splitter splitter2;
        private com.ms.wfc.ui.Panel bottomPanel;
        private com.ms.wfc.ui.MainMenu mainMenu1;
        /// <summary>
        /// menuItem1, menuItem3, menuItem10 and menuItem24 become the File, Edit, RichEdit and
        /// Lists parents in initForm and get no click handler. Every other item is a leaf bound to
        /// the handler with its own number.
        /// </summary>
        private com.ms.wfc.ui.MenuItem menuItem1;
        private com.ms.wfc.ui.MenuItem menuItem2;
        private com.ms.wfc.ui.StatusBar statusBar1;
        private com.ms.wfc.ui.MenuItem menuItem3;
        private com.ms.wfc.ui.MenuItem menuItem4;
        private com.ms.wfc.ui.MenuItem menuItem5;
        private com.ms.wfc.ui.MenuItem menuItem6;
        private com.ms.wfc.ui.MenuItem menuItem7;
        private com.ms.wfc.ui.MenuItem menuItem8;
        private com.ms.wfc.ui.MenuItem menuItem9;
        private com.ms.wfc.ui.MenuItem menuItem10;
        private com.ms.wfc.ui.MenuItem menuItem11;
        private com.ms.wfc.ui.MenuItem menuItem12;
        private com.ms.wfc.ui.MenuItem menuItem13;
        private com.ms.wfc.ui.MenuItem menuItem14;
        private com.ms.wfc.ui.MenuItem menuItem15;
        private com.ms.wfc.ui.MenuItem menuItem16;
        private com.ms.wfc.ui.MenuItem menuItem17;
        private com.ms.wfc.ui.MenuItem menuItem18;
        private com.ms.wfc.ui.MenuItem menuItem19;
        private com.ms.wfc.ui.MenuItem menuItem20;
        private com.ms.wfc.ui.MenuItem menuItem21;
        private com.ms.wfc.ui.MenuItem menuItem22;
        private com.ms.wfc.ui.MenuItem menuItem23;
        private com.ms.wfc.ui.MenuItem menuItem24;
        private com.ms.wfc.ui.MenuItem menuItem25;
        private com.ms.wfc.ui.MenuItem menuItem26;
        private com.ms.wfc.ui.MenuItem menuItem27;
        private com.ms.wfc.ui.MenuItem menuItem28;
        private FlatRichEdit richEdit1;
        private com.ms.wfc.ui.Splitter splitter1;
        private com.ms.wfc.ui.Panel rightPanel;
        private FlatListBox listBox1;
        private FlatButton button1;
        private FlatComboBox comboBox1;
        /// <summary>
        /// Every field is created before initForm runs, because initForm configures controls and
        /// links them into panels and menus through these fields; a null field there would fail at
        /// the first setter.
        /// </summary>
        public FlatControls() {
            components = new com.ms.wfc.core.Container();
            this.edit1 = new com.renvonix.ui.FlatEdit();
            this.label1 = new com.renvonix.ui.FlatLabel();
            this.leftPanel = new com.ms.wfc.ui.Panel();
            this.topPanel = new com.ms.wfc.ui.Panel();
            this.splitter2 = new com.ms.wfc.ui.Splitter();
            this.bottomPanel = new com.ms.wfc.ui.Panel();
            this.mainMenu1 = new com.ms.wfc.ui.MainMenu();
            this.menuItem1 = new com.ms.wfc.ui.MenuItem();
            this.menuItem2 = new com.ms.wfc.ui.MenuItem();
            this.statusBar1 = new com.ms.wfc.ui.StatusBar();
            this.menuItem3 = new com.ms.wfc.ui.MenuItem();
            this.menuItem4 = new com.ms.wfc.ui.MenuItem();
            this.menuItem5 = new com.ms.wfc.ui.MenuItem();
            this.menuItem6 = new com.ms.wfc.ui.MenuItem();
            this.menuItem7 = new com.ms.wfc.ui.MenuItem();
            this.menuItem8 = new com.ms.wfc.ui.MenuItem();
            this.menuItem9 = new com.ms.wfc.ui.MenuItem();
            this.menuItem10 = new com.ms.wfc.ui.MenuItem();
            this.menuItem11 = new com.ms.wfc.ui.MenuItem();
            this.menuItem12 = new com.ms.wfc.ui.MenuItem();
            this.menuItem13 = new com.ms.wfc.ui.MenuItem();
            this.menuItem14 = new com.ms.wfc.ui.MenuItem();
            this.menuItem15 = new com.ms.wfc.ui.MenuItem();
            this.menuItem16 = new com.ms.wfc.ui.MenuItem();
            this.menuItem17 = new com.ms.wfc.ui.MenuItem();
            this.menuItem18 = new com.ms.wfc.ui.MenuItem();
            this.menuItem19 = new com.ms.wfc.ui.MenuItem();
            this.menuItem20 = new com.ms.wfc.ui.MenuItem();
            this.menuItem21 = new com.ms.wfc.ui.MenuItem();
            this.menuItem22 = new com.ms.wfc.ui.MenuItem();
            this.menuItem23 = new com.ms.wfc.ui.MenuItem();
            this.menuItem24 = new com.ms.wfc.ui.MenuItem();
            this.menuItem25 = new com.ms.wfc.ui.MenuItem();
            this.menuItem26 = new com.ms.wfc.ui.MenuItem();
            this.menuItem27 = new com.ms.wfc.ui.MenuItem();
            this.menuItem28 = new com.ms.wfc.ui.MenuItem();
            this.richEdit1 = new com.renvonix.ui.FlatRichEdit();
            this.splitter1 = new com.ms.wfc.ui.Splitter();
            this.rightPanel = new com.ms.wfc.ui.Panel();
            this.listBox1 = new com.renvonix.ui.FlatListBox();
            this.button1 = new com.renvonix.ui.FlatButton();
            this.comboBox1 = new com.renvonix.ui.FlatComboBox();
            initForm();
            // This call must follow initForm: only then does edit1 hold its seeded text and
            // richEdit1 have its change handler, so startup copies the seed into every control. It
            // also replaces label1's "Type here:" caption. The null source and empty event are
            // ignored by the handler.
            this.menuItem27_click(null, com.ms.wfc.core.Event.EMPTY);
        }

        /// <summary>
        /// The form is disposed first, then the container created in the constructor.
        /// </summary>
        public override void dispose()
        {
            base.dispose();
            components.dispose();
        }

        /// <summary>
        /// Only edit1 registers this handler in initForm. The key event is passed on as the generic
        /// Event argument, which menuItem27_click never reads.
        /// </summary>
        public virtual void onKeyUp(object sender, com.ms.wfc.ui.KeyEvent @event)
        {
            FlatControls b = this;
            // Key code 13 is Enter. Other keys, or a key-up from any other sender, do nothing.
            if (@event.getKeyCode() == 13 && sender == edit1) {
                b.menuItem27_click(sender, @event);
            }
        }

        /// <summary>
        /// File &gt; Exit closes the window.
        /// </summary>
        private void menuItem2_click(object source, com.ms.wfc.core.Event e) {
            this.close();
        }

        /// <summary>
        /// Edit &gt; To All, also reached from Enter in edit1 and from the constructor. The edit
        /// text is read once, then written to six targets, so all of them get the same string even
        /// if a setter raises events.
        /// </summary>
        private void menuItem27_click(object source, com.ms.wfc.core.Event e) {
            string b = edit1.getText();
            label1.setText(b);
            richEdit1.setText(b);
            // addItem's return value is fed straight into setSelectedIndex, so the entry just
            // added becomes the selection. Nothing here checks whether the text is already listed.
            listBox1.setSelectedIndex(listBox1.addItem(b));
            comboBox1.setSelectedIndex(comboBox1.addItem(b));
            button1.setText(b);
            statusBar1.setText(b);
        }

        /// <summary>
        /// Each single-target handler below copies one control's current text into one other
        /// control, with no trimming or checks.
        /// </summary>
        private void menuItem21_click(object source, com.ms.wfc.core.Event e) {
            label1.setText(edit1.getText());
        }

        private void menuItem6_click(object source, com.ms.wfc.core.Event e) {
            richEdit1.setText(edit1.getText());
        }

        /// <summary>
        /// Selects the newly added entry, as in To All.
        /// </summary>
        private void menuItem5_click(object source, com.ms.wfc.core.Event e) {
            listBox1.setSelectedIndex(listBox1.addItem(edit1.getText()));
        }

        private void menuItem4_click(object source, com.ms.wfc.core.Event e) {
            comboBox1.setSelectedIndex(comboBox1.addItem(edit1.getText()));
        }

        private void menuItem19_click(object source, com.ms.wfc.core.Event e) {
            button1.setText(edit1.getText());
        }

        private void menuItem20_click(object source, com.ms.wfc.core.Event e) {
            statusBar1.setText(edit1.getText());
        }

        /// <summary>
        /// Edit &gt; From Rich Edit; same effect as RichEdit &gt; To Edit in menuItem12_click.
        /// </summary>
        private void menuItem7_click(object source, com.ms.wfc.core.Event e) {
            edit1.setText(richEdit1.getText());
        }

        private void menuItem8_click(object source, com.ms.wfc.core.Event e) {
            // getSelectedIndex gives -1 when nothing is selected. In that case the edit is left
            // unchanged instead of calling getItem with an invalid index.
            int b = listBox1.getSelectedIndex();
            if (b > -1) {
                // The list holds objects, so ToString turns the selected entry back into text.
                edit1.setText(listBox1.getItem(b).ToString());
            }
        }

        private void menuItem9_click(object source, com.ms.wfc.core.Event e) {
            // Reads the combo's displayed text rather than a list entry by index, so no selection
            // guard is needed.
            edit1.setText(comboBox1.getText());
        }

        /// <summary>
        /// RichEdit menu handlers mirror the Edit menu ones with richEdit1 as the source.
        /// </summary>
        private void menuItem11_click(object source, com.ms.wfc.core.Event e) {
            label1.setText(richEdit1.getText());
        }

        /// <summary>
        /// Same effect as menuItem7_click; both exist so the copy is reachable from either menu.
        /// </summary>
        private void menuItem12_click(object source, com.ms.wfc.core.Event e) {
            edit1.setText(richEdit1.getText());
        }

        private void menuItem13_click(object source, com.ms.wfc.core.Event e) {
            listBox1.setSelectedIndex(listBox1.addItem(richEdit1.getText()));
        }

        private void menuItem14_click(object source, com.ms.wfc.core.Event e) {
            comboBox1.setSelectedIndex(comboBox1.addItem(richEdit1.getText()));
        }

        private void menuItem22_click(object source, com.ms.wfc.core.Event e) {
            button1.setText(richEdit1.getText());
        }

        private void menuItem23_click(object source, com.ms.wfc.core.Event e) {
            statusBar1.setText(richEdit1.getText());
        }

        /// <summary>
        /// The label starts as "Type here:", but the startup To All replaces it with the seed text.
        /// After that it holds whatever the last To Label or To All wrote.
        /// </summary>
        private void menuItem15_click(object source, com.ms.wfc.core.Event e) {
            richEdit1.setText(label1.getText());
        }

        /// <summary>
        /// Same effect as menuItem6_click (Edit &gt; To Rich Edit).
        /// </summary>
        private void menuItem16_click(object source, com.ms.wfc.core.Event e) {
            richEdit1.setText(edit1.getText());
        }

        private void menuItem17_click(object source, com.ms.wfc.core.Event e) {
            // Same -1 guard as menuItem8_click: with no selection the rich edit keeps its text.
            int b = listBox1.getSelectedIndex();
            if (b > -1) {
                richEdit1.setText(listBox1.getItem(b).ToString());
            }

        }

        private void menuItem18_click(object source, com.ms.wfc.core.Event e) {
            richEdit1.setText(comboBox1.getText());
        }

        /// <summary>
        /// The button clears both lists at once; Lists &gt; Clear Listbox and Clear Combo each
        /// clear one.
        /// </summary>
        private void button1_click(object source, com.ms.wfc.core.Event e) {
            listBox1.removeAll();
            comboBox1.removeAll();
        }

        private void menuItem25_click(object source, com.ms.wfc.core.Event e) {
            listBox1.removeAll();
        }

        private void menuItem26_click(object source, com.ms.wfc.core.Event e) {
            comboBox1.removeAll();
        }

        /// <summary>
        /// RichEdit &gt; To All. It reads the rich edit once and writes six targets but never sets
        /// the rich edit itself, so it does not change its text.
        /// </summary>
        private void menuItem28_click(object source, com.ms.wfc.core.Event e) {
            string b = richEdit1.getText();
            label1.setText(b);
            edit1.setText(b);
            listBox1.setSelectedIndex(listBox1.addItem(b));
            comboBox1.setSelectedIndex(comboBox1.addItem(b));
            button1.setText(b);
            statusBar1.setText(b);
        }

        /// <summary>
        /// Handles richEdit1's text-changed event. It writes a separator line of '=' characters,
        /// then the control's current RTF, to standard output on every firing.
        /// </summary>
        private void onRichTextChanged(object source, com.ms.wfc.core.Event e) {
            System.Console.Out.WriteLine(new System.Text.StringBuilder().Append("===============================================================================\n")
                                      .Append(richEdit1.getRTF()).ToString());
        }

        /// <summary>
        /// Sets sizes, positions, texts and handlers, then builds the three menus and the panel
        /// tree. Submenus are filled only after their items are configured, and child arrays are
        /// attached last. The numbers fit a 339 by 271 client area.
        /// </summary>
        private void initForm() {
            this.edit1.setAnchor(13);
            this.edit1.setLocation(new com.ms.wfc.ui.Point(8, 24));
            // Width 323 leaves an 8-pixel margin on each side of the 339-pixel-wide client area;
            // label1 uses the same width.
            this.edit1.setSize(new com.ms.wfc.ui.Point(323, 20));
            this.edit1.setTabIndex(1);
            // Seeds the edit with non-ASCII, control-range and surrogate code units. The startup
            // To All then pushes this same text through every control.
            char[] chars = {'म', 'ा', 'र', '्', 'M', '©', '®', 'Ā', 'ß', '¢', '2', '\u0082', '\u00A0', '\u0083', 'A', '㞢', 'Ò', '»', '±', '\uD840', '\uDC00'};
            this.edit1.setText(new string(chars));
            // Only edit1 gets a key handler, which is why onKeyUp checks the sender.
            this.edit1.addOnKeyUp(
                new com.ms.wfc.ui.KeyEventHandler(this.onKeyUp));
            this.label1.setAnchor(13);
            this.label1.setLocation(new com.ms.wfc.ui.Point(8, 8));
            this.label1.setSize(new com.ms.wfc.ui.Point(323, 16));
            this.label1.setTabIndex(0);
            this.label1.setTabStop(false);
            this.label1.setText("Type here:");
            this.leftPanel.setDock(3);
            this.leftPanel.setSize(new com.ms.wfc.ui.Point(90, 112));
            this.leftPanel.setTabIndex(0);
            this.leftPanel.setText("panel1");
            this.topPanel.setDock(1);
            // Height 132 plus splitter1's 7 gives 139, the y where bottomPanel starts.
            this.topPanel.setSize(new com.ms.wfc.ui.Point(339, 132));
            this.topPanel.setTabIndex(2);
            this.topPanel.setText("panel1");
            this.splitter2.setDock(3);
            // Starts at x = 90, right after leftPanel's 90-pixel width. Its 3-pixel width puts
            // rightPanel at x = 93.
            this.splitter2.setLocation(new com.ms.wfc.ui.Point(90, 0));
            this.splitter2.setSize(new com.ms.wfc.ui.Point(3, 112));
            this.splitter2.setTabIndex(1);
            this.splitter2.setTabStop(false);
            this.bottomPanel.setDock(5);
            this.bottomPanel.setLocation(new com.ms.wfc.ui.Point(0, 139));
            // Starting at y = 139 with height 112, it ends at 251, where the status bar begins.
            this.bottomPanel.setSize(new com.ms.wfc.ui.Point(339, 112));
            this.bottomPanel.setTabIndex(4);
            this.bottomPanel.setText("panel1");
            this.menuItem2.setText("Exit");
            this.menuItem2.addOnClick(
                new com.ms.wfc.core.EventHandler(this.menuItem2_click));
            // File menu holds the single Exit item.
            com.ms.wfc.ui.MenuItem g = menuItem1;
            com.ms.wfc.ui.MenuItem[] i = new com.ms.wfc.ui.MenuItem[1];
            i[0] = menuItem2;
            g.setMenuItems(i);
            this.menuItem1.setText("File");
            // No dock is set here. The fixed location at y = 251 and height 20 fill the last 20
            // pixels of the 271-pixel-high client area.
            this.statusBar1.setBackColor(com.ms.wfc.ui.Color.CONTROL);
            this.statusBar1.setLocation(new com.ms.wfc.ui.Point(0, 251));
            this.statusBar1.setSize(new com.ms.wfc.ui.Point(339, 20));
            this.statusBar1.setTabIndex(1);
            this.statusBar1.setText("statusBar1");
            this.menuItem4.setText("To Combo");
            this.menuItem4.addOnClick(
                new com.ms.wfc.core.EventHandler(this.menuItem4_click));
            this.menuItem5.setText("To Listbox");
            this.menuItem5.addOnClick(
                new com.ms.wfc.core.EventHandler(this.menuItem5_click));
            this.menuItem6.setText("To Rich Edit");
            this.menuItem6.addOnClick(
                new com.ms.wfc.core.EventHandler(this.menuItem6_click));
            this.menuItem7.setText("From Rich Edit");
            this.menuItem7.addOnClick(
                new com.ms.wfc.core.EventHandler(this.menuItem7_click));
            this.menuItem8.setText("From Listbox");
            this.menuItem8.addOnClick(
                new com.ms.wfc.core.EventHandler(this.menuItem8_click));
            this.menuItem9.setText("From Combo");
            this.menuItem9.addOnClick(
                new com.ms.wfc.core.EventHandler(this.menuItem9_click));
            this.menuItem11.setText("To Label");
            this.menuItem11.addOnClick(
                new com.ms.wfc.core.EventHandler(this.menuItem11_click));
            this.menuItem12.setText("To Edit");
            this.menuItem12.addOnClick(
                new com.ms.wfc.core.EventHandler(this.menuItem12_click));
            this.menuItem13.setText("To Listbox");
            this.menuItem13.addOnClick(
                new com.ms.wfc.core.EventHandler(this.menuItem13_click));
            this.menuItem14.setText("To Combo");
            this.menuItem14.addOnClick(
                new com.ms.wfc.core.EventHandler(this.menuItem14_click));
            this.menuItem15.setText("From Label");
            this.menuItem15.addOnClick(
                new com.ms.wfc.core.EventHandler(this.menuItem15_click));
            this.menuItem16.setText("From Edit");
            this.menuItem16.addOnClick(
                new com.ms.wfc.core.EventHandler(this.menuItem16_click));
            this.menuItem17.setText("From Listbox");
            this.menuItem17.addOnClick(
                new com.ms.wfc.core.EventHandler(this.menuItem17_click));
            this.menuItem18.setText("From Combo");
            this.menuItem18.addOnClick(
                new com.ms.wfc.core.EventHandler(this.menuItem18_click));
            this.menuItem19.setText("To Button");
            this.menuItem19.addOnClick(
                new com.ms.wfc.core.EventHandler(this.menuItem19_click));
            this.menuItem20.setText("To Status");
            this.menuItem20.addOnClick(
                new com.ms.wfc.core.EventHandler(this.menuItem20_click));
            this.menuItem21.setText("To Label");
            this.menuItem21.addOnClick(
                new com.ms.wfc.core.EventHandler(this.menuItem21_click));
            this.menuItem22.setText("To Button");
            this.menuItem22.addOnClick(
                new com.ms.wfc.core.EventHandler(this.menuItem22_click));
            this.menuItem23.setText("To Status");
            this.menuItem23.addOnClick(
                new com.ms.wfc.core.EventHandler(this.menuItem23_click));
            this.menuItem25.setText("Clear Listbox");
            this.menuItem25.addOnClick(
                new com.ms.wfc.core.EventHandler(this.menuItem25_click));
            this.menuItem26.setText("Clear Combo");
            this.menuItem26.addOnClick(
                new com.ms.wfc.core.EventHandler(this.menuItem26_click));
            // Lists menu holds the two single-list clear items in this order.
            com.ms.wfc.ui.MenuItem j = menuItem24;
            com.ms.wfc.ui.MenuItem[] k = new com.ms.wfc.ui.MenuItem[2];
            k[0] = menuItem25;
            k[1] = menuItem26;
            j.setMenuItems(k);
            this.menuItem24.setText("Lists");
            this.menuItem27.setText("To All");
            this.menuItem27.addOnClick(
                new com.ms.wfc.core.EventHandler(this.menuItem27_click));
            // Array order is display order: To All first, then the To targets, then the From
            // sources.
            com.ms.wfc.ui.MenuItem l = menuItem3;
            com.ms.wfc.ui.MenuItem[] p = new com.ms.wfc.ui.MenuItem[10];
            p[0] = menuItem27;
            p[1] = menuItem21;
            p[2] = menuItem6;
            p[3] = menuItem5;
            p[4] = menuItem4;
            p[5] = menuItem19;
            p[6] = menuItem20;
            p[7] = menuItem7;
            p[8] = menuItem8;
            p[9] = menuItem9;
            l.setMenuItems(p);
            this.menuItem3.setText("Edit");
            this.menuItem28.setText("To All");
            this.menuItem28.addOnClick(
                new com.ms.wfc.core.EventHandler(this.menuItem28_click));
            // RichEdit menu mirrors the Edit menu: To All, seven To or From targets, then four
            // From sources, eleven items in all.
            com.ms.wfc.ui.MenuItem q = menuItem10;
            com.ms.wfc.ui.MenuItem[] r = new com.ms.wfc.ui.MenuItem[11];
            r[0] = menuItem28;
            r[1] = menuItem11;
            r[2] = menuItem12;
            r[3] = menuItem13;
            r[4] = menuItem14;
            r[5] = menuItem22;
            r[6] = menuItem23;
            r[7] = menuItem15;
            r[8] = menuItem16;
            r[9] = menuItem17;
            r[10] = menuItem18;
            q.setMenuItems(r);
            this.menuItem10.setText("RichEdit");
            // Top-level menu bar order is File, Edit, RichEdit, Lists.
            com.ms.wfc.ui.MainMenu s = mainMenu1;
            com.ms.wfc.ui.MenuItem[] t = new com.ms.wfc.ui.MenuItem[4];
            t[0] = menuItem1;
            t[1] = menuItem3;
            t[2] = menuItem10;
            t[3] = menuItem24;
            s.setMenuItems(t);
            this.setText("FlatControls");
            setAutoScaleBaseSize(new com.ms.wfc.ui.Point(5, 13));
            this.setClientSize(new com.ms.wfc.ui.Point(339, 271));
            setMenu(mainMenu1);
            this.richEdit1.setAnchor(15);
            // Font arguments are passed through as they stand to the WFC Font constructor.
            this.richEdit1.setFont(new com.ms.wfc.ui.Font("Arial", 10f, 8, 400, false, false, false, 1, 0));
            this.richEdit1.setForeColor(com.ms.wfc.ui.Color.WINDOWTEXT);
            this.richEdit1.setLocation(new com.ms.wfc.ui.Point(8, 50));
            // Starts at y = 50 with height 81, so it ends at y = 131, inside topPanel's 132-pixel
            // height.
            this.richEdit1.setSize(new com.ms.wfc.ui.Point(323, 81));
            this.richEdit1.setTabIndex(2);
            // The text is cleared before the change handler is attached on the next line, so this
            // assignment cannot reach onRichTextChanged.
            this.richEdit1.setText("");
            this.richEdit1.addOnTextChanged(
                new com.ms.wfc.core.EventHandler(this.onRichTextChanged));
            // splitter1 separates topPanel from bottomPanel, matching its 7-pixel height between y
            // = 132 and y = 139.
            this.splitter1.setCursor(com.ms.wfc.ui.Cursor.HSPLIT);
            this.splitter1.setDock(1);
            this.splitter1.setLocation(new com.ms.wfc.ui.Point(0, 132));
            this.splitter1.setSize(new com.ms.wfc.ui.Point(339, 7));
            this.splitter1.setTabIndex(3);
            this.splitter1.setTabStop(false);
            this.rightPanel.setDock(5);
            this.rightPanel.setLocation(new com.ms.wfc.ui.Point(93, 0));
            // Width 246 from x = 93 ends at 339, the client width.
            this.rightPanel.setSize(new com.ms.wfc.ui.Point(246, 112));
            this.rightPanel.setTabIndex(2);
            this.rightPanel.setText("panel1");
            this.listBox1.setBackColor(com.ms.wfc.ui.Color.WHITE);
            this.listBox1.setDock(5);
            this.listBox1.setForeColor(com.ms.wfc.ui.Color.BLACK);
            // The list box is the only child of leftPanel, so it takes that panel's area.
            this.listBox1.setSize(new com.ms.wfc.ui.Point(90, 106));
            this.listBox1.setTabIndex(0);
            this.listBox1.setText("");
            this.listBox1.setBorderStyle(1);
            this.listBox1.setUseTabStops(true);
            this.button1.setAnchor(14);
            // Placed inside rightPanel below the combo. Width 228 from x = 16 ends at 244, and
            // height 23 from y = 87 ends at 110, inside the panel's 246 by 112 area.
            this.button1.setLocation(new com.ms.wfc.ui.Point(16, 87));
            this.button1.setSize(new com.ms.wfc.ui.Point(228, 23));
            this.button1.setTabIndex(1);
            this.button1.setText("Clear all Lists");
            this.button1.setDialogResult(0);
            this.button1.setControlID(null);
            this.button1.addOnClick(
                new com.ms.wfc.core.EventHandler(this.button1_click));
            // The combo is docked within rightPanel, the same panel that holds the button.
            this.comboBox1.setDock(1);
            this.comboBox1.setSize(new com.ms.wfc.ui.Point(246, 21));
            this.comboBox1.setTabIndex(0);
            // Form-level children are the bottom panel, splitter1, the top panel and the status
            // bar. Docked siblings share their parent's space according to their order in the
            // collection, so change these arrays with care.
            FlatControls u = this;
            com.ms.wfc.ui.Control[] v = new com.ms.wfc.ui.Control[4];
            v[0] = bottomPanel;
            v[1] = splitter1;
            v[2] = topPanel;
            v[3] = statusBar1;
            u.setNewControls(v);
            // leftPanel holds only the list box.
            com.ms.wfc.ui.Panel x = leftPanel;
            com.ms.wfc.ui.Control[] y = new com.ms.wfc.ui.Control[1];
            y[0] = listBox1;
            x.setNewControls(y);
            // topPanel holds the rich edit, the edit and the label, each placed by explicit
            // location.
            com.ms.wfc.ui.Panel z = topPanel;
            com.ms.wfc.ui.Control[] @as = new com.ms.wfc.ui.Control[3];
            @as[0] = richEdit1;
            @as[1] = edit1;
            @as[2] = label1;
            z.setNewControls(@as);
            // bottomPanel holds rightPanel, splitter2 and leftPanel, so splitter2 resizes the list
            // side against the combo and button side.
            com.ms.wfc.ui.Panel at = bottomPanel;
            com.ms.wfc.ui.Control[] by = new com.ms.wfc.ui.Control[3];
            by[0] = rightPanel;
            by[1] = splitter2;
            by[2] = leftPanel;
            at.setNewControls(by);
            // rightPanel holds the combo and the clear button.
            com.ms.wfc.ui.Panel cb = rightPanel;
            com.ms.wfc.ui.Control[] cx = new com.ms.wfc.ui.Control[2];
            cx[0] = comboBox1;
            cx[1] = button1;
            cb.setNewControls(cx);
        }

        /// <summary>
        /// Entry point: creates the form, whose constructor already runs the startup To All, and
        /// hands it to the WFC application loop.
        /// </summary>
        public static void main(string[] args) {
            com.ms.wfc.app.Application.run(new FlatControls());
        }
    }
}
