/*
 * Shows a modal page telling the user that another user has added them as a contact, and hands the
 * user's choices back through two one-element bool arrays used as out parameters. showPageDialog
 * builds the page inside a StandardDialog and returns the dialog's result. Meanwhile, the page's
 * change handlers write into the caller's arrays as the user toggles the controls. The constructor
 * first sets the defaults, allow and add to contacts, both in the arrays and on the controls.
 */
using System;
using com.renvonix.admin;
using com.renvonix.app;
using com.renvonix.executive.locale;
using com.renvonix.net;
using com.renvonix.ui;
namespace com.renvonix.collaboration.ui {
/// <summary>
// ! * ContactConfirmationPage is a utility page to confirm adding a new contact.
// ! * The class defines a user interface to notify the user who has added him/her
// ! * as an Renvonix contact 
/// </summary>
// ! * @see com.renvonix.ui.StandardDialog
// ! * @see com.renvonix.ui.StandardPage
public class ContactConfirmationPage : StandardPage {
    
    /// <summary>
    /// These arrays are owned by the caller, and only element 0 is written. Each array must have at
    /// least one element, or the constructor throws.
    /// </summary>
    private readonly bool[] blockContactOut;
    private readonly bool[] addToContactsOut;
    private readonly FlatLabel contactLabel;
    private readonly FlatLabel wantLabel;
    private readonly FlatRadioButton allowRadio;
    private readonly FlatRadioButton blockRadio;
    private readonly FlatCheckBox addContactCheck;

    private void initForm() {
        this.setText(LString.getLocalizedString("RENVONIX_RENVONIX_CONTACTS"));
        this.setAutoScaleBaseSize(new com.ms.wfc.ui.Point(5, 13));
        this.setClientSize(new com.ms.wfc.ui.Point(451, 139));
        this.contactLabel.setControlID("contactLabel");
        this.contactLabel.setLocation(new com.ms.wfc.ui.Point(16, 8));
        this.contactLabel.setSize(new com.ms.wfc.ui.Point(424, 32));
        this.contactLabel.setTabStop(false);
        this.wantLabel.setControlID("wantLabel");
        this.wantLabel.setLocation(new com.ms.wfc.ui.Point(16, 48));
        this.wantLabel.setSize(new com.ms.wfc.ui.Point(144, 16));
        this.wantLabel.setTabStop(false);
        this.wantLabel.setText(LString.getLocalizedString("RENVONIX_DO_YOU_WANT"));
        this.allowRadio.setControlID("allowRadio");
        this.allowRadio.setLocation(new com.ms.wfc.ui.Point(40, 70));
        this.allowRadio.setSize(new com.ms.wfc.ui.Point(400, 16));
        this.allowRadio.setTabIndex(0);
        this.allowRadio.setText(LString.getLocalizedString("RENVONIX_ALLOW_THIS_USER"));
        this.blockRadio.setControlID("blockRadio");
        this.blockRadio.setLocation(new com.ms.wfc.ui.Point(40, 90));
        this.blockRadio.setSize(new com.ms.wfc.ui.Point(400, 16));
        this.blockRadio.setTabIndex(1);
        this.blockRadio.setText(LString.getLocalizedString("RENVONIX_BLOCK_THIS_USER"));
        this.blockRadio.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onBlockChange"));
        this.addContactCheck.setControlID("addContactCheck");
        this.addContactCheck.setLocation(new com.ms.wfc.ui.Point(16, 117));
        this.addContactCheck.setSize(new com.ms.wfc.ui.Point(424, 16));
        this.addContactCheck.setTabIndex(2);
        this.addContactCheck.setText(LString.getLocalizedString("RENVONIX_ADD_THIS_USER"));
        this.addContactCheck.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onAddContactChange"));
        this.setNewControls(new com.ms.wfc.ui.Control[]{this.addContactCheck, this.blockRadio, this.allowRadio, this.wantLabel, this.contactLabel});
    }

    private void onAddContactChange(System.Object sender, com.ms.wfc.core.Event ___ed) {
        // Mirrors the add-to-contacts checkbox into the caller's array whenever its checked state
        // changes.
        this.addToContactsOut[0] = this.addContactCheck.getChecked();
    }

    private void onBlockChange(System.Object sender, com.ms.wfc.core.Event ___ed) {
        bool flag = true;
        this.blockContactOut[0] = this.blockRadio.getChecked();
        // Exclusive-or with true inverts the block state: when block becomes checked the add box
        // is cleared, and when block becomes unchecked the add box is checked again. For example,
        // block true gives add false.
        this.addContactCheck.setChecked((this.blockContactOut[0])^flag);
    }

    private ContactConfirmationPage(com.renvonix.admin.BoundUser user, String fullName, bool[] blockContactOut, bool[] addToContactsOut) {
        this.contactLabel=new com.renvonix.ui.FlatLabel();
        this.wantLabel=new com.renvonix.ui.FlatLabel();
        this.allowRadio=new com.renvonix.ui.FlatRadioButton();
        this.blockRadio=new com.renvonix.ui.FlatRadioButton();
        this.addContactCheck=new com.renvonix.ui.FlatCheckBox();
        this.setLocalizationMode(2);
        this.blockContactOut = blockContactOut;
        this.addToContactsOut = addToContactsOut;
        // These defaults match the control states set below (not blocked, added to contacts), so
        // the caller reads sensible values even if no change event fires.
        blockContactOut[0] = false;
        addToContactsOut[0] = true;
        this.initForm();
        // Builds the label text from the user's shortest name. When fullName has non-blank text,
        // the trimmed full name follows in parentheses; for example, "u1" with "  First Last "
        // gives "u1 (First Last) ".
        String userName = user.toShortestString() + " ";
        if (fullName != null && fullName.Trim().Length > 0)
            userName = userName + "(" + fullName.Trim() + ") ";
        String contactText = LString.getLocalizedString("RENVONIX_HAS_ADDED_YOU", userName);
        this.contactLabel.setText(contactText);
        this.allowRadio.setChecked(true);
        this.addContactCheck.setChecked(true);
        this.setLayout(0);
    }

    /// <summary>
    /// This is the only way to show the page, since the constructor is private. The return value is
    /// the dialog's result; the user's choices come back through the two arrays.
    /// </summary>
    public static int showPageDialog(com.ms.wfc.ui.Form parent, com.renvonix.admin.BoundUser user, String fullName, bool[] blockContactOut, bool[] addToContactsOut) {
        ContactConfirmationPage page = new ContactConfirmationPage(user, fullName, blockContactOut, addToContactsOut);
        StandardDialog dialog = new StandardDialog(parent, page, 67);
        return dialog.showDialog();
    }
}
}
