/*
 * Edits one approval record on a page: its purpose text, status, date and time, and the people who
 * approved it. setApprovalInfo loads an Approval, puts its date and time into the picker and time
 * edits, fills the status combo, and calls updateListView, which rebuilds the approver rows and
 * the item-to-approver map. The field handlers write straight into the held Approval and its Date
 * and Time objects, so edits take effect with no separate save step. Double-clicking the list
 * opens a person-and-date dialog on shallow copies, which are written back only when the dialog
 * returns OK. setApprovalInfo must run before any handler wired in initForm fires, since each of
 * them dereferences fields it sets.
 */
using System;
using JG = com.fenvovio.jgl;
using jgl = com.fenvovio.jgl;
using cor_wfc = com.ms.vjsharp.cor;
using cor_application_awt = com.ms.vjsharp.cor;
using lang_wfc = com.ms.vjsharp.lang;
using WFC = com.ms.wfc;
using vjsharp = com.ms.vjsharp;
using com.renvonix.design.client;
using com.renvonix.executive;
using com.renvonix.design.StepPDM;
using com.renvonix.constraint;
using com.renvonix.design.app;
using com.renvonix.design.ui;
using com.renvonix.ui;
using com.renvonix.executive.locale;
using com.ms.wfc.app;
using com.ms.wfc.ui;
using com.ms.wfc.core;


namespace com.renvonix.design.app
{
/// <summary>
/// A StandardPage that holds no data of its own until setApprovalInfo is called; the parent editor
/// is kept only as the owner of the approver dialog.
/// </summary>
public class CMApprovalPage : com.renvonix.ui.StandardPage
{
    /// <summary>
    /// The record being edited; the purpose, status and single-approver date changes are written
    /// into it directly.
    /// </summary>
    private com.renvonix.design.StepPDM.Approval approval;

    /// <summary>
    /// The approval's own approver sequence, not a copy, so adding to it in onDoubleClickApprover
    /// changes the approval. Its size decides whether the page edits one shared date or
    /// per-approver dates.
    /// </summary>
    private JG.Sequence approvers;

    /// <summary>
    /// Held from the approval's date-time so that onDateChanged can change the day, month and year
    /// in place.
    /// </summary>
    private com.renvonix.design.StepPDM.Date theDate;

    /// <summary>
    /// Held from the approval's date-time; the hour, minute and second handlers set its fields
    /// directly.
    /// </summary>
    private com.renvonix.design.StepPDM.Time theTime;

    /// <summary>
    /// Maps each ListItem shown in approverList to its Approver. It is replaced on every
    /// updateListView because the items are recreated there, so entries from an earlier build never
    /// match a selection.
    /// </summary>
    private JG.HashMap itemToApproverMap;

    /// <summary>
    /// Status values as stored in the approval; setApprovalInfo turns each into a display name
    /// through mapSTEPToClientRoleName and keeps the raw value as the combo entry's helper object.
    /// </summary>
    private System.String[] statusStrings = new System.String[] { "approved", "not_yet_approved", "disapproved", "withdrawn" };

    /// <summary>
    /// Set by onDoubleClickApprover: true when nothing was selected and a new approver is being
    /// built, which decides whether it is appended on OK.
    /// </summary>
    private bool isNewRecord;

    /// <summary>
    /// Set when a new approver is added while exactly one exists, so that the existing one can be
    /// given its own date assignment once there are two.
    /// </summary>
    private com.renvonix.design.StepPDM.Approver singleApprover;

    private com.renvonix.design.app.DesignEditor parent;

    [cor_application_awt.JavaFlags(0)]
    public com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();

    private com.renvonix.ui.FlatListView approverList = new com.renvonix.ui.FlatListView();

    private com.ms.wfc.ui.ColumnHeader approvalTime = new com.ms.wfc.ui.ColumnHeader();

    private com.ms.wfc.ui.ColumnHeader approvalDate = new com.ms.wfc.ui.ColumnHeader();

    private com.ms.wfc.ui.ColumnHeader approvalRole = new com.ms.wfc.ui.ColumnHeader();

    private com.ms.wfc.ui.ColumnHeader approverID = new com.ms.wfc.ui.ColumnHeader();

    private com.renvonix.ui.FlatLabel label3 = new com.renvonix.ui.FlatLabel();

    private com.renvonix.ui.FlatLabel label1 = new com.renvonix.ui.FlatLabel();

    private com.renvonix.design.app.CMTimeEdit hourChange = new com.renvonix.design.app.CMTimeEdit();

    private com.renvonix.ui.FlatLabel label2 = new com.renvonix.ui.FlatLabel();

    private com.renvonix.ui.FlatComboBox approvalStatus = new com.renvonix.ui.FlatComboBox();

    private com.renvonix.ui.DateTimePicker dateTimePicker1 = new com.renvonix.ui.DateTimePicker();

    private com.renvonix.ui.FlatLabel label4 = new com.renvonix.ui.FlatLabel();

    private com.renvonix.ui.FlatEdit approvalPurpose = new com.renvonix.ui.FlatEdit();

    private com.renvonix.ui.FlatLabel label5 = new com.renvonix.ui.FlatLabel();

    private com.renvonix.ui.FlatLabel label6 = new com.renvonix.ui.FlatLabel();

    private com.renvonix.design.app.CMTimeEdit minuteChange = new com.renvonix.design.app.CMTimeEdit();

    private com.renvonix.design.app.CMTimeEdit secondChange = new com.renvonix.design.app.CMTimeEdit();

    public CMApprovalPage(com.renvonix.design.app.DesignEditor parent)
    {
        // The page localization mode must be set before initForm creates the controls and looks up
        // their localized texts.
        setLocalizationMode(2);
        this.parent = parent;
        // initForm creates and wires the controls; the limits below apply to the time edits it has
        // placed.
        initForm();
        hourChange.setMaxInt(24);
        minuteChange.setMaxInt(60);
        secondChange.setMaxInt(60);
        this.setLayout(0);
    }

    /// <summary>
    /// Loads an approval into the controls. It can be called again for another approval, because
    /// the status combo is cleared before refilling and the list is rebuilt.
    /// </summary>
    public virtual void setApprovalInfo(com.renvonix.design.StepPDM.Approval approval)
    {
        this.approval = approval;
        // theDate and theTime are the approval's own objects, so later edits through the handlers
        // change the approval itself.
        theDate = approval.getDateTime().getDate();
        theTime = approval.getDateTime().getTime();
        approvers = approval.getApprovers();
        // Builds one WFC Time from the split STEP date and time so the picker can show both.
        com.ms.wfc.app.Time t = new com.ms.wfc.app.Time(theDate.getYear(), theDate.getMonth(), theDate.getDay(), theTime.getHour(), theTime.getMinute(), theTime.getSecond());
        dateTimePicker1.setValue(t);
        hourChange.setValue(theTime.getHour());
        minuteChange.setValue(theTime.getMinute());
        secondChange.setValue(theTime.getSecond());
        approvalPurpose.setText(approval.getLevel());
        // Cleared first so a second call does not leave the four status entries listed twice.
        approvalStatus.removeAll();
        for (int i = 0; i < statusStrings.Length; i++)
        {
            approvalStatus.addHelperEntry(com.renvonix.design.StepPDM.Product.mapSTEPToClientRoleName(statusStrings[i]), statusStrings[i], null);
        }
        // setSelectedHelper returns -1 when no entry holds that value. A status outside the four
        // known ones, such as "pending", is then added with itself as both display text and value
        // so it can still be shown and kept.
        if (-1 == approvalStatus.setSelectedHelper(approval.getStatus()))
        {
            approvalStatus.addHelperEntry(approval.getStatus(), approval.getStatus(), null);
            approvalStatus.setSelectedHelper(approval.getStatus());
        }
        // Rebuilds the rows and, with one approver or none, overwrites the picker and time edits
        // again from the approval's date-time and disables them.
        updateListView();
    }

    [cor_application_awt.JavaFlags(4)]
    public override void childGotFocus(com.ms.wfc.ui.Control child)
    {
    }

    /// <summary>
    /// Stores the raw status string, not the display name. The helper object is the value given to
    /// addHelperEntry; if it is null, the selected item is used as long as it is a string.
    /// </summary>
    private void onApprovalStatusChanged(object source, com.ms.wfc.core.Event e)
    {
        System.String statusName = (System.String)approvalStatus.getSelectedHelperObject();
        if (statusName == null && approvalStatus.getSelectedItem() is System.String)
            statusName = (System.String)approvalStatus.getSelectedItem();
        approval.setStatus(statusName);
    }

    /// <summary>
    /// With one approver or none the picker is disabled by updateListView and the approval's date
    /// is edited through the approver dialog, so only with two or more is the picked date copied
    /// into theDate.
    /// </summary>
    private void onDateChanged(object source, com.ms.wfc.core.Event e)
    {
        if (approvers.size() <= 1)
        {
        }
        else
        {
            theDate.setDay(dateTimePicker1.getValue().getDay());
            theDate.setMonth(dateTimePicker1.getValue().getMonth());
            theDate.setYear(dateTimePicker1.getValue().getYear());
        }
    }

    /// <summary>
    /// Makes a shallow copy through reflection on Object.MemberwiseClone: fields are copied, but
    /// objects they refer to stay shared with the source.
    /// </summary>
    private static object copyInstance(object source)
    {
        return typeof(object).GetMethod("MemberwiseClone", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(source, null);
    }

    /// <summary>
    /// With no row selected this builds a new approver with an empty role and a new person;
    /// otherwise it edits the selected one. In both cases the dialog works on copies and nothing is
    /// changed unless it returns OK.
    /// </summary>
    private void onDoubleClickApprover(object source, com.ms.wfc.core.Event e)
    {
        com.ms.wfc.ui.ListItem[] items = approverList.getSelectedItems();
        JG.Pair tmpPair = null;
        com.renvonix.design.StepPDM.Approver tmpApprover = null;
        com.renvonix.design.StepPDM.Role tmpRole = null;
        com.renvonix.design.StepPDM.DateTime tmpDateTime = null;
        // Default date role for the dialog, used unless the approver already has a date assignment
        // whose role is taken.
        com.renvonix.design.StepPDM.Role role = new com.renvonix.design.StepPDM.DateTimeRole("sign_off_date");
        com.renvonix.design.StepPDM.DateTime dateTime = null;
        com.renvonix.design.StepPDM.Role tmpAppRole = new com.renvonix.design.StepPDM.ApprovalRole("approver");
        com.renvonix.design.StepPDM.PersonOrganization tmpAppPersonOrg = null;
        if (items.Length == 0)
        {
            tmpPair = new JG.Pair(new com.renvonix.design.StepPDM.ApprovalRole(""), com.renvonix.design.StepPDM.PersonOrganization.newPersonOrganization());
            tmpApprover = new com.renvonix.design.StepPDM.Approver(tmpPair, null);
            // The new approver gets an empty date assignment at once, so on OK the
            // existing-assignment branch below sets its date and role.
            tmpApprover.addDateTimeAssignment(com.renvonix.design.StepPDM.DateTimeAssignment.newDateTimeAssignment());
            tmpRole = tmpApprover.getDateTimeAssignment().getRole();
            tmpDateTime = tmpApprover.getDateTimeAssignment().getDateTime();
            // Exactly one existing approver: remember it so that, once this second one is added,
            // it can get its own date (see below).
            if (approvers.size() == 1)
            {
                singleApprover = (com.renvonix.design.StepPDM.Approver)approvers.front();
            }
            isNewRecord = true;
        }
        else
        {
            // Only the first selected row is edited, even when several are selected.
            com.ms.wfc.ui.ListItem selectedItem = approverList.getSelectedItems()[0];
            tmpApprover = (com.renvonix.design.StepPDM.Approver)itemToApproverMap.get(selectedItem);
            tmpPair = tmpApprover.getPersonOrgAssignment();
            // With a single approver the date shown and edited is the approval's own date, not the
            // approver's assignment. An approver without a date assignment starts from a copy of it.
            if (approvers.size() == 1)
            {
                tmpDateTime = approval.getDateTime();
            }
            else if (tmpApprover.getDateTimeAssignment() == null)
            {
                tmpDateTime = (com.renvonix.design.StepPDM.DateTime)approval.getDateTime().MemberwiseClone();
            }
            else
            {
                tmpRole = tmpApprover.getDateTimeAssignment().getRole();
                tmpDateTime = tmpApprover.getDateTimeAssignment().getDateTime();
            }
            isNewRecord = false;
        }
        // The person-org assignment is a pair of role (first) and person-organization (second).
        com.renvonix.design.StepPDM.Role tmpRole2 = (com.renvonix.design.StepPDM.Role)tmpPair.first;
        com.renvonix.design.StepPDM.PersonOrganization tmpPersonOrg = (com.renvonix.design.StepPDM.PersonOrganization)tmpPair.second;
        // The dialog gets copies, so cancelling leaves the approver's role and person untouched.
        tmpAppRole = (com.renvonix.design.StepPDM.Role)copyInstance(tmpRole2);
        tmpAppPersonOrg = (com.renvonix.design.StepPDM.PersonOrganization)copyInstance(tmpPersonOrg);
        // The empty string is offered next to "approver", matching the empty role given to new
        // approvers above.
        System.String[] personRoles = new System.String[] { "approver", "" };
        CMPersonPage personPage = new CMPersonPage(tmpAppRole, personRoles, true, tmpAppPersonOrg.getPerson(), tmpAppPersonOrg.getOrganization());
        System.String[] dateRoles = new System.String[] { "sign_off_date" };
        if (tmpRole != null)
        {
            role = (com.renvonix.design.StepPDM.Role)copyInstance(tmpRole);
        }
        // In the single-approver case tmpDateTime is the approval's own DateTime, so this copy
        // keeps dialog edits away from it until OK.
        dateTime = (com.renvonix.design.StepPDM.DateTime)copyInstance(tmpDateTime);
        CMDateTimePage dateTimePage = new CMDateTimePage(role, dateRoles, dateTime);
        CMPersonDateComboPage comboPage = new CMPersonDateComboPage(personPage, dateTimePage);
        com.renvonix.ui.StandardDialog dia = new com.renvonix.ui.StandardDialog(parent, comboPage);
        dia.checkOk();
        int result = dia.showDialog();
        if (result == com.ms.wfc.ui.DialogResult.OK)
        {
            // With one approver the edited date also becomes the approval's date. A new record is
            // excluded because the list is about to hold two approvers, each with its own date.
            if (approvers.size() == 1 && !isNewRecord)
            {
                approval.setDateTime(dateTime);
            }
            if (tmpApprover.getDateTimeAssignment() != null)
            {
                tmpApprover.getDateTimeAssignment().setDateTime(dateTime);
                // The cast holds because role is either the default DateTimeRole or a copy of the
                // assignment's existing role.
                tmpApprover.getDateTimeAssignment().setRole((com.renvonix.design.StepPDM.DateTimeRole)role);
            }
            else
            {
                com.renvonix.design.StepPDM.DateTimeAssignment dtAssignment = new com.renvonix.design.StepPDM.DateTimeAssignment((com.renvonix.design.StepPDM.DateTimeRole)role, dateTime);
                tmpApprover.addDateTimeAssignment(dtAssignment);
            }
            // The copies edited in the dialog replace the pair's members in place, so the approver
            // keeps the same pair object.
            tmpApprover.getPersonOrgAssignment().first = tmpAppRole;
            tmpApprover.getPersonOrgAssignment().second = tmpAppPersonOrg;
            if (isNewRecord)
            {
                // Appending to the approval's own sequence is what adds the approver to the
                // approval.
                approvers.add(tmpApprover);
            }
            // An approver remembered from a one-to-two step that has no date of its own gets a
            // copy of the approval's date. This keeps its shown date unchanged now that rows show
            // per-approver dates.
            if (singleApprover != null && singleApprover.getDateTimeAssignment() == null)
            {
                singleApprover.addDateTimeAssignment(new com.renvonix.design.StepPDM.DateTimeAssignment(new com.renvonix.design.StepPDM.DateTimeRole("sign_off_date"), (com.renvonix.design.StepPDM.DateTime)approval.getDateTime().MemberwiseClone()));
            }
            updateListView();
        }
        // The dialog is closed whether it returned OK or not.
        dia.close();
    }

    private void onHourChanged(object sender, com.renvonix.design.app.CMTimeEdit.IntegerEvent @event)
    {
        theTime.setHour(@event.getValue());
    }

    private void onMinuteChanged(object sender, com.renvonix.design.app.CMTimeEdit.IntegerEvent @event)
    {
        theTime.setMinute(@event.getValue());
    }

    private void onPurposeChanged(object source, com.ms.wfc.core.Event e)
    {
        approval.setLevel(approvalPurpose.getText());
    }

    private void onSecondChanged(object sender, com.renvonix.design.app.CMTimeEdit.IntegerEvent @event)
    {
        theTime.setSecond(@event.getValue());
    }

    /// <summary>
    /// Rebuilds the whole list from approvers, with a fresh map, so rows and map always match the
    /// current sequence.
    /// </summary>
    private void updateListView()
    {
        itemToApproverMap = new JG.HashMap();
        approverList.removeAllItems();
        // With more than one approver the page-level date and time edits are live and write into
        // theDate and theTime. Otherwise they only show the approval's date-time and are disabled,
        // since that date is edited through the approver dialog.
        if (approvers.size() > 1)
        {
            dateTimePicker1.setEnabled(true);
            hourChange.setEnable(true);
            minuteChange.setEnable(true);
            secondChange.setEnable(true);
        }
        else
        {
            com.renvonix.design.StepPDM.Date date = approval.getDateTime().getDate();
            com.renvonix.design.StepPDM.Time time = approval.getDateTime().getTime();
            com.ms.wfc.app.Time t = new com.ms.wfc.app.Time(date.getYear(), date.getMonth(), date.getDay(), time.getHour(), time.getMinute(), time.getSecond());
            dateTimePicker1.setValue(t);
            hourChange.setValue(time.getHour());
            minuteChange.setValue(time.getMinute());
            secondChange.setValue(time.getSecond());
            dateTimePicker1.setEnabled(false);
            hourChange.setEnable(false);
            minuteChange.setEnable(false);
            secondChange.setEnable(false);
        }
        JG.ForwardIterator iter = approvers.start();
        while (!iter.atEnd())
        {
            com.renvonix.design.StepPDM.Approver curApprover = (com.renvonix.design.StepPDM.Approver)iter.nextElement();
            JG.Pair pair = curApprover.getPersonOrgAssignment();
            com.renvonix.design.StepPDM.Role role = (com.renvonix.design.StepPDM.Role)pair.first;
            com.renvonix.design.StepPDM.PersonOrganization personOrg = (com.renvonix.design.StepPDM.PersonOrganization)pair.second;
            com.renvonix.design.StepPDM.DateTimeAssignment dtAssignment = curApprover.getDateTimeAssignment();
            System.String[] itemStrings = null;
            // Rows show the approver's own date when it has a date assignment, else the approval's
            // date, as short date and long time.
            if (dtAssignment != null)
            {
                com.renvonix.design.StepPDM.Date date = dtAssignment.getDateTime().getDate();
                com.renvonix.design.StepPDM.Time time = dtAssignment.getDateTime().getTime();
                com.ms.wfc.app.Time t = new com.ms.wfc.app.Time(date.getYear(), date.getMonth(), date.getDay(), time.getHour(), time.getMinute(), time.getSecond());
                System.String tempDate = t.formatShortDate();
                System.String tempTime = t.formatLongTime();
                itemStrings = new System.String[] { com.renvonix.design.StepPDM.Product.mapSTEPToClientRoleName(role.getRoleName()), tempDate, tempTime };
            }
            else
            {
                com.renvonix.design.StepPDM.Date date = approval.getDateTime().getDate();
                com.renvonix.design.StepPDM.Time time = approval.getDateTime().getTime();
                com.ms.wfc.app.Time t = new com.ms.wfc.app.Time(date.getYear(), date.getMonth(), date.getDay(), time.getHour(), time.getMinute(), time.getSecond());
                itemStrings = new System.String[] { com.renvonix.design.StepPDM.Product.mapSTEPToClientRoleName(role.getRoleName()), t.formatShortDate(), t.formatLongTime() };
            }
            // The row text is the person's ID; itemStrings fill the role, date and time columns in
            // the order given to setColumns.
            com.ms.wfc.ui.ListItem newItem = new com.ms.wfc.ui.ListItem(personOrg.getPerson().getID(), -1, itemStrings);
            itemToApproverMap.put(newItem, curApprover);
            approverList.addItem(newItem);
        }
        this.show();
    }

    public override void dispose()
    {
        // The page is disposed first, then the component container made in the field initializer.
        base.dispose();
        components.dispose();
    }

    /// <summary>
    /// Places and wires every control. The handlers are bound by method-name strings, so renaming a
    /// handler method means changing the string here too.
    /// </summary>
    private void initForm()
    {
        this.setSize(new com.ms.wfc.ui.Point(288, 207));
        this.setText("");
        approvalTime.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_CMApprovalPage_351"));
        approvalTime.setWidth(68);
        approvalDate.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_CMApprovalPage_352"));
        approvalDate.setWidth(67);
        approvalRole.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_CMApprovalPage_353"));
        approvalRole.setWidth(68);
        approverID.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_APPROVERID"));
        approverID.setWidth(80);
        approverList.setControlID("approverList");
        approverList.setLocation(new com.ms.wfc.ui.Point(0, 8));
        approverList.setSize(new com.ms.wfc.ui.Point(284, 76));
        approverList.setTabIndex(1);
        approverList.setText("");
        approverList.setHeaderStyle(1);
        approverList.setFullRowSelect(true);
        approverList.setGridLines(false);
        approverList.setView(1);
        // Column order here sets the row layout used in updateListView: ID, role, date, time.
        approverList.setColumns(new com.ms.wfc.ui.ColumnHeader[] { approverID, approvalRole, approvalDate, approvalTime });
        approverList.addOnDoubleClick(new com.ms.wfc.core.EventHandler(this, "onDoubleClickApprover"));
        label3.setControlID("label3");
        label3.setLocation(new com.ms.wfc.ui.Point(48, 168));
        label3.setSize(new com.ms.wfc.ui.Point(32, 16));
        label3.setTabIndex(5);
        label3.setTabStop(false);
        label3.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_CMApprovalPage_354"));
        label1.setControlID("label1");
        label1.setLocation(new com.ms.wfc.ui.Point(8, 168));
        label1.setSize(new com.ms.wfc.ui.Point(32, 16));
        label1.setTabIndex(6);
        label1.setTabStop(false);
        label1.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_CMApprovalPage_355"));
        hourChange.setLocation(new com.ms.wfc.ui.Point(8, 184));
        hourChange.setSize(new com.ms.wfc.ui.Point(44, 21));
        hourChange.setTabIndex(12);
        hourChange.setText("");
        // The caption label links each time edit to its label: hours with label1, minutes with
        // label3, seconds with label6.
        hourChange.addOnValueChanged(new com.renvonix.design.app.CMTimeEdit.IntegerEventHandler(this, "onHourChanged"));
        hourChange.setCaptionLabel(label1);
        label2.setControlID("label2");
        label2.setLocation(new com.ms.wfc.ui.Point(168, 88));
        label2.setSize(new com.ms.wfc.ui.Point(64, 16));
        label2.setTabIndex(2);
        label2.setTabStop(false);
        label2.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_CMApprovalPage_356"));
        label2.setTextAlign(17);
        approvalStatus.setControlID("approvalStatus");
        approvalStatus.setLocation(new com.ms.wfc.ui.Point(168, 104));
        approvalStatus.setSize(new com.ms.wfc.ui.Point(112, 21));
        approvalStatus.setTabIndex(3);
        approvalStatus.setText("");
        approvalStatus.setStyle(2);
        approvalStatus.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onApprovalStatusChanged"));
        approvalStatus.setCaptionLabel(label2);
        dateTimePicker1.setControlID("dateTimePicker1");
        dateTimePicker1.setFont(com.ms.wfc.ui.Font.DEFAULT_GUI);
        dateTimePicker1.setLocation(new com.ms.wfc.ui.Point(8, 144));
        dateTimePicker1.setSize(new com.ms.wfc.ui.Point(188, 20));
        dateTimePicker1.setTabIndex(0);
        dateTimePicker1.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onDateChanged"));
        dateTimePicker1.setCaptionLable(label4);
        label4.setControlID("label4");
        label4.setLocation(new com.ms.wfc.ui.Point(8, 128));
        label4.setSize(new com.ms.wfc.ui.Point(32, 16));
        label4.setTabIndex(7);
        label4.setTabStop(false);
        // The date label uses the same localized key as the date column header.
        label4.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_CMApprovalPage_352"));
        approvalPurpose.setControlID("approvalPurpose");
        approvalPurpose.setLocation(new com.ms.wfc.ui.Point(8, 104));
        approvalPurpose.setSize(new com.ms.wfc.ui.Point(136, 20));
        approvalPurpose.setTabIndex(8);
        approvalPurpose.setText("");
        approvalPurpose.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onPurposeChanged"));
        approvalPurpose.setCaptionLabel(label5);
        label5.setControlID("label5");
        label5.setLocation(new com.ms.wfc.ui.Point(8, 88));
        label5.setSize(new com.ms.wfc.ui.Point(56, 16));
        label5.setTabIndex(9);
        label5.setTabStop(false);
        label5.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_CMApprovalPage_357"));
        label6.setControlID("label6");
        label6.setLocation(new com.ms.wfc.ui.Point(88, 168));
        label6.setSize(new com.ms.wfc.ui.Point(32, 16));
        label6.setTabIndex(4);
        label6.setTabStop(false);
        label6.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_CMApprovalPage_358"));
        minuteChange.setLocation(new com.ms.wfc.ui.Point(48, 184));
        minuteChange.setSize(new com.ms.wfc.ui.Point(44, 21));
        minuteChange.setTabIndex(11);
        minuteChange.setText("");
        minuteChange.addOnValueChanged(new com.renvonix.design.app.CMTimeEdit.IntegerEventHandler(this, "onMinuteChanged"));
        minuteChange.setCaptionLabel(label3);
        secondChange.setLocation(new com.ms.wfc.ui.Point(88, 184));
        secondChange.setSize(new com.ms.wfc.ui.Point(44, 21));
        secondChange.setTabIndex(10);
        secondChange.setText("");
        secondChange.addOnValueChanged(new com.renvonix.design.app.CMTimeEdit.IntegerEventHandler(this, "onSecondChanged"));
        secondChange.setCaptionLabel(label6);
        // Registers every control created above with the page.
        this.setNewControls(new com.ms.wfc.ui.Control[] { secondChange, minuteChange, label6, label3, label1, hourChange, label5, approvalPurpose, label4, dateTimePicker1, approvalStatus, label2, approverList });
    }
}
}
