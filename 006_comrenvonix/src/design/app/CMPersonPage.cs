/*
 * Shows a property page that edits a Person, its Organization and an assigned Role in place. The
 * constructor keeps references to all three objects, builds the controls through initForm, then
 * copies the current values into the edit fields and fills the role combo box. Each field's
 * text-changed handler writes its text straight back into the shared person, organization or
 * assignedRole object, so no separate apply step exists here. Multi-word fields (prefix titles,
 * middle names, suffix titles) are joined into one line with getString for display and split back
 * into arrays with getStrings on every edit. Role names are kept in their stored form and shown
 * through Product's name mapping.
 */
namespace com.renvonix.design.app {
    using System;
    using com.ms.vjsharp.cor;
    using com.ms.win32;
    using com.ms.wfc.app;
    using com.ms.wfc.core;
    using com.ms.wfc.data;
    using com.ms.wfc.ui;
    using com.ms.wfc.util;
    using com.renvonix.ui;
    using com.renvonix.design;
    using com.renvonix.design.StepPDM;
    using com.renvonix.executive;
    using com.renvonix.executive.locale;
    using EventHandler = com.ms.wfc.core.EventHandler;

    public class CMPersonPage : StandardPage {
        
        /// <summary>
        /// Role object edited in place by onRoleChanged and onRoleTextChanged; the caller sees the
        /// chosen name through its own reference.
        /// </summary>
        private Role assignedRole;
        
        /// <summary>
        /// Person whose ID, names and titles are overwritten on each keystroke in the matching
        /// field.
        /// </summary>
        private Person person;
        
        /// <summary>
        /// Organization whose ID, name and description are overwritten by the organization
        /// handlers.
        /// </summary>
        private Organization organization;
        
        /// <summary>
        /// Role names in stored form; each becomes the helper object of one combo entry, with its
        /// mapped client name as the visible text.
        /// </summary>
        private string[] roleNames;

        /// <summary>
        /// Holds components created for the page so dispose can release them after the base class
        /// is disposed.
        /// </summary>
        [JavaFlags(0)]
        public Container components = new Container();

        private FlatEdit prefix = new FlatEdit();

        private FlatEdit organizationName = new FlatEdit();

        private FlatEdit suffix = new FlatEdit();

        private FlatEdit lastName = new FlatEdit();

        private FlatEdit middleName = new FlatEdit();

        private FlatEdit firstName = new FlatEdit();

        private FlatEdit personID = new FlatEdit();

        private FlatEdit organizationID = new FlatEdit();

        private FlatEdit organizationDesc = new FlatEdit();

        private FlatComboBox role = new FlatComboBox();

        private FlatGroupBox groupBox2 = new FlatGroupBox();

        private FlatLabel label2 = new FlatLabel();

        private FlatLabel prefixLabel = new FlatLabel();

        private FlatGroupBox groupBox1 = new FlatGroupBox();

        private FlatLabel label5 = new FlatLabel();

        private FlatLabel label6 = new FlatLabel();

        private FlatLabel label7 = new FlatLabel();

        private FlatLabel label8 = new FlatLabel();

        private FlatGroupBox groupBox3 = new FlatGroupBox();

        private FlatLabel label11 = new FlatLabel();

        private FlatLabel label12 = new FlatLabel();

        private FlatLabel label13 = new FlatLabel();
        
        public CMPersonPage(Role assignedRole, String[] roleNames, bool isRoleEditable, Person person, Organization organization) {
            this.setLocalizationMode(2);
            
            // Save for future use
            this.assignedRole = assignedRole;
            // The references are stored before initForm runs because the handlers it attaches read
            // these fields.
            this.roleNames = roleNames;
            this.person = person;
            this.organization = organization;
            
            // Initialize form.  This function is from VJ# Forms Designer.
            initForm();
            
            // Fill in interface
            initResources();
            // Fields are filled only after initForm, which resets every edit's text to empty and
            // attaches the handlers.
            lastName.setText(person.getLastName());
            firstName.setText(person.getFirstName());
            personID.setText(person.getID());
            // Null or empty title and name arrays are skipped, so those fields keep the empty text
            // set in initForm.
            if (person.getMiddleNames() != null && person.getMiddleNames().Length > 0) {
                middleName.setText(getString(person.getMiddleNames()));
            }
            if (person.getSuffixTitles() != null && person.getSuffixTitles().Length > 0) {
                suffix.setText(getString(person.getSuffixTitles()));
            }
            if (person.getPrefixTitles() != null && person.getPrefixTitles().Length > 0) {
                prefix.setText(getString(person.getPrefixTitles()));
            }
            // Organization
            organizationID.setText(organization.getID());
            organizationName.setText(organization.getName());
            organizationDesc.setText(organization.getDescription());
            
            // An editable role switches the combo from the drop-down list style set in initForm to
            // a drop-down with a typeable text box, seeded with the current role name; otherwise
            // only list entries can be chosen.
            if (isRoleEditable) {
                role.setStyle(ComboBoxStyle.DROPDOWN);
                role.setText(assignedRole.getRoleName());
            }
            
            // Clears any entries before the list is rebuilt, so each name in roleNames appears
            // once per build.
            role.removeAll();
            for (int i = 0; i < roleNames.Length; i++) {
                // Display text is the client form of the name and the helper object is the stored
                // name, which onRoleChanged later reads back.
                role.addHelperEntry(Product.mapSTEPToClientRoleName(roleNames[i]), roleNames[i], null);
            }
            
            // A result of -1 means the assigned role is not among roleNames; it is then appended
            // and selected so the current role always shows. Example: roleNames {"a","b"} with
            // assigned "c" gives three entries with "c" selected.
            if (-1 == role.setSelectedHelper(assignedRole.getRoleName())) {
                role.addHelperEntry(Product.mapSTEPToClientRoleName(assignedRole.getRoleName()), assignedRole.getRoleName(), null);
                role.setSelectedHelper(assignedRole.getRoleName());
            }
            
            this.setLayout(0);
        }

        public virtual void initResources() {
        }

        /// <summary>
        /// Joins the parts with a space after each one, including the last: {"Dr","Prof"} gives "Dr
        /// Prof ". An empty array gives an empty string; a null array would throw, which the
        /// constructor's checks avoid.
        /// </summary>
        private String getString(String[] strings) {
            java.lang.StringBuffer buff = new java.lang.StringBuffer();
            for (int i = 0; i < strings.Length; i++) {
                String part = strings[i];
                buff.append(part);
                buff.append(" ");
            }
            return buff.ToString();
        }

        /// <summary>
        /// Splits text on whitespace with Java's StringTokenizer default delimiters, so runs of
        /// spaces and a trailing space add no empty parts: "Dr Prof " gives {"Dr","Prof"}, and
        /// blank text gives a zero-length array.
        /// </summary>
        private String[] getStrings(String @string) {
            java.util.StringTokenizer toker = 
                        new java.util.StringTokenizer(@string);
            // Counting the tokens first sizes the array exactly, so every slot is filled by the
            // loop.
            int len = toker.countTokens();
            int c = 0;
            var parts = new String[len];
            while (toker.hasMoreElements()) {
                String token = toker.nextToken();
                parts[c++] = token;
            }
            return parts;
        }

        /// <summary>
        /// Copies the ID text on every change; unlike the person ID, an empty organization ID is
        /// accepted.
        /// </summary>
        private void onOrganizationChanged(Object source, Event e) {
            organization.setID(organizationID.getText());
        }

        private void onOrganizationNameChanged(Object source, Event e) {
            organization.setName(organizationName.getText());
        }

        private void onOrganizationDescChnged(Object source, Event e) {
            organization.setDescription(organizationDesc.getText());
        }

        /// <summary>
        /// Each change replaces the whole prefix array with the tokens of the current text, so
        /// removing all text stores an empty array.
        /// </summary>
        private void onPrefixChanged(Object source, Event e) {
            String[] prefixes = getStrings(prefix.getText());
            person.setPrefixTitles(prefixes);
        }

        private void onFirstNameChanged(Object source, Event e) {
            person.setFirstName(firstName.getText());
        }

        private void onLastNameChanged(Object source, Event e) {
            person.setLastName(lastName.getText());
        }

        /// <summary>
        /// Suffix titles follow the same split-and-replace rule as the prefix.
        /// </summary>
        private void onSuffixChanged(Object source, Event e) {
            String[] suffixes = getStrings(suffix.getText());
            person.setSuffixTitles(suffixes);
        }

        /// <summary>
        /// Middle names are split on whitespace too, so a single middle name containing a space is
        /// stored as two entries.
        /// </summary>
        private void onMiddleNameChanged(Object source, Event e) {
            String[] mNames = getStrings(middleName.getText());
            person.setMiddleNames(mNames);
        }

        /// <summary>
        /// The person ID may not be blank: empty text is replaced by the localized owner ID and a
        /// warning is shown, and person keeps its previous ID in that case.
        /// </summary>
        private void onPersonIDChanged(Object source, Event e) {
            // A case-insensitive compare with an empty string is true only for empty text;
            // whitespace-only text does not match and is stored.
            if (String.Equals(personID.getText(), "", StringComparison.OrdinalIgnoreCase)) {
                personID.setText(LString.getLocalizedString("RENVONIX_OWNERID"));
                String message = LString.getLocalizedString("DLG_CMPersonPage_385");
                String title = LString.getLocalizedString("DLG_CMPersonPage_386");
                FlatMessageBox.show(message, title, MessageBox.OK | MessageBox.ICONWARNING);
            } else {
                person.setID(personID.getText());
            }
        }

        /// <summary>
        /// Runs when the list selection changes and stores the selected entry's helper object,
        /// which is the stored role name.
        /// </summary>
        private void onRoleChanged(Object source, Event e) {
            String roleName = (String)role.getSelectedHelperObject();
            // Falls back to the selected item itself when the entry has no helper object and the
            // item is a string.
            if ((roleName == null) && role.getSelectedItem() is String) {
                roleName = (String)role.getSelectedItem();
            }
            assignedRole.setRoleName(roleName);
        }

        /// <summary>
        /// Runs on any change of the combo's text, including typing in the editable style, and
        /// converts the shown client name back to its stored form before saving it.
        /// </summary>
        private void onRoleTextChanged(Object source, Event e) {
            String roleName = Product.mapClientToSTEPRoleName(role.getText());
            assignedRole.setRoleName(roleName);
        }
        
        /// <summary>
        /// The base page is disposed first, then the components container owned by this page.
        /// </summary>
        public override void dispose() {
            base.dispose();
            components.dispose();
        }

        /// <summary>
        /// Places, sizes and captions every control and attaches the change handlers; it must run
        /// before any field text is set from the model objects.
        /// </summary>
        private void initForm() {
            
            // Form CMPersonPage
            setForeColor(Color.WINDOWTEXT);
            setSize(new Point(393, 284));
            setText("");

            // Control prefix
            prefix.setControlID("prefix");
            // Tab order runs person ID, prefix, first name, middle name, last name, suffix, then
            // organization name, organization ID, description and role, as set by the tab indexes
            // below.
            prefix.setLocation(new Point(155, 30));
            prefix.setSize(new Point(70, 20));
            prefix.setTabIndex(1);
            prefix.setText("");
            prefix.addOnTextChanged(new EventHandler(this.onPrefixChanged));
            // Links the edit to its caption label.
            prefix.setCaptionLabel(prefixLabel);
            
            // Control organizationName
            organizationName.setControlID("organizationName");
            organizationName.setLocation(new Point(188, 136));
            organizationName.setSize(new Point(196, 20));
            organizationName.setTabIndex(6);
            organizationName.setText("");
            organizationName.addOnTextChanged(new EventHandler(this.onOrganizationNameChanged));
            organizationName.setCaptionLabel(label12);
            
            // Control suffix
            suffix.setControlID("suffix");
            suffix.setLocation(new Point(310, 70));
            suffix.setSize(new Point(72, 20));
            suffix.setTabIndex(5);
            suffix.setText("");
            suffix.addOnTextChanged(new EventHandler(this.onSuffixChanged));
            suffix.setCaptionLabel(label8);
            
            // Control lastName
            lastName.setControlID("lastName");
            lastName.setLocation(new Point(155, 70));
            lastName.setSize(new Point(150, 20));
            lastName.setTabIndex(4);
            lastName.setText("");
            lastName.addOnTextChanged(new EventHandler(this.onLastNameChanged));
            lastName.setCaptionLabel(label7);
            
            // Control middleName
            middleName.setControlID("middleName");
            middleName.setLocation(new Point(10, 70));
            middleName.setSize(new Point(140, 20));
            middleName.setTabIndex(3);
            middleName.setText("");
            middleName.addOnTextChanged(new EventHandler(this.onMiddleNameChanged));
            middleName.setCaptionLabel(label6);
            
            // Control firstName
            firstName.setControlID("firstName");
            firstName.setLocation(new Point(230, 30));
            firstName.setSize(new Point(155, 20));
            firstName.setTabIndex(2);
            firstName.setText("");
            firstName.addOnTextChanged(new EventHandler(this.onFirstNameChanged));
            firstName.setCaptionLabel(label5);
            
            // Control personID
            personID.setControlID("personID");
            personID.setLocation(new Point(10, 30));
            personID.setSize(new Point(140, 20));
            personID.setTabIndex(0);
            personID.setText("");
            personID.addOnTextChanged(new EventHandler(this.onPersonIDChanged));
            personID.setCaptionLabel(label2);
            
            // Control organizationID
            organizationID.setControlID("organizationID");
            organizationID.setLocation(new Point(8, 136));
            organizationID.setSize(new Point(170, 20));
            organizationID.setTabIndex(7);
            organizationID.setText("");
            organizationID.addOnTextChanged(new EventHandler(this.onOrganizationChanged));
            organizationID.setCaptionLabel(label11);
            
            // Control organizationDesc
            organizationDesc.setControlID("organizationDesc");
            organizationDesc.setLocation(new Point(10, 175));
            organizationDesc.setSize(new Point(376, 40));
            organizationDesc.setTabIndex(8);
            organizationDesc.setText("");
            // Multiline lets the organization description span several lines within its 40-pixel
            // height.
            organizationDesc.setMultiline(true);
            organizationDesc.addOnTextChanged(new EventHandler(this.onOrganizationDescChnged));
            organizationDesc.setCaptionLabel(label13);

            // Control role
            role.setControlID("role");
            role.setLocation(new Point(10, 255));
            role.setSize(new Point(164, 21));
            role.setTabIndex(9);
            role.setText("");
            // Drop-down list is the default style, so unless the constructor switches it the user
            // can only pick from the list.
            role.setStyle(ComboBoxStyle.DROPDOWNLIST);
            // Both selection and text changes are handled: the selection handler stores the helper
            // object, while the text handler maps the visible text back to a stored name.
            role.addOnSelectedIndexChanged(new EventHandler(onRoleChanged));
            role.addOnTextChanged(new EventHandler(onRoleTextChanged));
            
            // Control groupBox2
            groupBox2.setControlID("groupBox2");
            groupBox2.setLocation(new Point(0, 105));
            groupBox2.setSize(new Point(392, 120));
            groupBox2.setTabIndex(20);
            // Group boxes and labels are excluded from tab navigation; only the edits and the role
            // combo take focus.
            groupBox2.setTabStop(false);
            // Group box and label captions come from localized string keys, so they follow the
            // active locale.
            groupBox2.setText(LString.getLocalizedString("DLG_CMOwnerPage_384"));
            
            // Control label2
            label2.setControlID("label2");
            label2.setLocation(new Point(10, 15));
            label2.setSize(new Point(44, 15));
            label2.setTabIndex(10);
            label2.setTabStop(false);
            label2.setText(LString.getLocalizedString("DLG_CMPersonPage_387"));
            label2.setTextAlign(ContentAlignment.MIDDLELEFT);

            // Control prefixLabel
            prefixLabel.setControlID("prefixLabel");
            prefixLabel.setLocation(new Point(155, 15));
            prefixLabel.setSize(new Point(44, 15));
            prefixLabel.setTabIndex(11);
            prefixLabel.setTabStop(false);
            prefixLabel.setText(LString.getLocalizedString("DLG_CMPersonPage_388"));
            prefixLabel.setTextAlign(ContentAlignment.MIDDLELEFT);
            
            // Control groupBox1
            groupBox1.setControlID("groupBox1");
            groupBox1.setSize(new Point(392, 96));
            groupBox1.setTabIndex(19);
            groupBox1.setTabStop(false);
            groupBox1.setText(LString.getLocalizedString("DLG_CMPersonPage_393"));
            
            // Control label5
            label5.setControlID("label5");
            label5.setLocation(new Point(230, 15));
            label5.setSize(new Point(60, 15));
            label5.setTabIndex(12);
            label5.setTabStop(false);
            label5.setText(LString.getLocalizedString("DLG_CMPersonPage_389"));
            label5.setTextAlign(ContentAlignment.MIDDLELEFT);
            
            // Control label6
            label6.setControlID("label6");
            label6.setLocation(new Point(10, 55));
            label6.setSize(new Point(80, 15));
            label6.setTabIndex(13);
            label6.setTabStop(false);
            label6.setText(LString.getLocalizedString("DLG_CMPersonPage_390"));
            label6.setTextAlign(ContentAlignment.MIDDLELEFT);
            
            // Control label7
            label7.setControlID("label7");
            label7.setLocation(new Point(155, 55));
            label7.setSize(new Point(64, 15));
            label7.setTabIndex(14);
            label7.setTabStop(false);
            label7.setText(LString.getLocalizedString("DLG_CMPersonPage_391"));
            label7.setTextAlign(ContentAlignment.MIDDLELEFT);
            
            // Control label8
            label8.setControlID("label8");
            label8.setLocation(new Point(310, 55));
            label8.setSize(new Point(60, 15));
            label8.setTabIndex(15);
            label8.setTabStop(false);
            label8.setText(LString.getLocalizedString("DLG_CMPersonPage_392"));
            label8.setTextAlign(ContentAlignment.MIDDLELEFT);
            
            // Control groupBox3
            groupBox3.setControlID("groupBox3");
            groupBox3.setLocation(new Point(0, 235));
            groupBox3.setSize(new Point(192, 48));
            groupBox3.setTabIndex(21);
            groupBox3.setTabStop(false);
            groupBox3.setText(LString.getLocalizedString("DLG_CMApprovalPage_353"));
            
            // Control label11
            label11.setControlID("label11");
            label11.setLocation(new Point(10, 120));
            label11.setSize(new Point(60, 15));
            label11.setTabIndex(16);
            label11.setTabStop(false);
            label11.setText(LString.getLocalizedString("DLG_CMDialog_362"));
            label11.setTextAlign(ContentAlignment.MIDDLELEFT);
            
            // Control label12
            label12.setControlID("label12");
            label12.setLocation(new Point(190, 120));
            label12.setSize(new Point(48, 15));
            label12.setTabIndex(17);
            label12.setTabStop(false);
            label12.setText(LString.getLocalizedString("DLG_CMDialog_365"));
            label12.setTextAlign(ContentAlignment.MIDDLELEFT);
            
            // Control label13
            label13.setControlID("label13");
            label13.setLocation(new Point(10, 160));
            label13.setSize(new Point(64, 15));
            label13.setTabIndex(18);
            label13.setTabStop(false);
            label13.setText(LString.getLocalizedString("DLG_CMGeneralPage_380"));
            label13.setTextAlign(ContentAlignment.MIDDLELEFT);
            
            // Add controls to CMPersonPage
            setNewControls(new Control[] {
                personID, 
                label13, 
                label12, 
                label11, 
                label8, 
                label7, 
                label6, 
                label5, 
                prefixLabel, 
                label2, 
                role, 
                organizationDesc, 
                organizationID, 
                organizationName, 
                suffix, 
                lastName, 
                middleName, 
                firstName, 
                prefix, 
                groupBox1, 
                groupBox2, 
                groupBox3});
        }
    }
}
