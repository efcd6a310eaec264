/*
 * A settings page for a date, a time and a role, all edited in place. The constructor takes the
 * Date and Time objects from the given DateTime and seeds the date picker and the three time edits
 * from them. It then fills the activity combo from the role list. Each value-changed handler
 * writes one user edit straight back into those Date and Time objects or into the Role. The page
 * therefore has no separate apply step. Callers read the results through the objects they passed
 * in.
 */
using System;
using com.renvonix.ui;
using com.renvonix.executive.locale;
using com.ms.wfc.ui;
using com.ms.wfc.core;

using com.renvonix.design.StepPDM;

using DateTime = com.renvonix.design.StepPDM.DateTime;
using EventHandler = com.ms.wfc.core.EventHandler;

namespace com.renvonix.design.app
{
	public class CMDateTimePage : StandardPage
	{
		/// <summary>
		/// May be null; in that case the activity combo is disabled and selection changes never
		/// touch a role.
		/// </summary>
		private Role role;
		/// <summary>
		/// Fetched once in the constructor; onDateChanged updates its day, month and year in place.
		/// </summary>
		private Date theDate;
		/// <summary>
		/// Fetched once in the constructor; each time edit's handler sets one field of it in place.
		/// </summary>
		private Time theTime;
		private DateTime dateTime;
		/// <summary>
		/// Internal role names; each becomes a combo entry whose helper object is the raw name and
		/// whose display text is the mapped client name.
		/// </summary>
		private String[] dateTimeRoles;

		public Container components = new Container();
		private FlatGroupBox dategroupBox = new FlatGroupBox();
		private com.renvonix.ui.DateTimePicker date = new com.renvonix.ui.DateTimePicker();
		private FlatComboBox activityBox = new FlatComboBox();
		private FlatLabel label1 = new FlatLabel();
		private FlatLabel timeLabel = new FlatLabel();
		private FlatLabel label3 = new FlatLabel();
		private FlatLabel flatLabel1 = new FlatLabel();
		private FlatLabel flatLabel2 = new FlatLabel();
		private CMTimeEdit hourChange = new CMTimeEdit();
		private CMTimeEdit minuteChange = new CMTimeEdit();
		private CMTimeEdit secondChange = new CMTimeEdit();

		/// <summary>
		/// theDate and theTime must be assigned before initResources runs, because it reads them to
		/// seed the controls.
		/// </summary>
		public CMDateTimePage(Role role,String[] dateTimeRoles, DateTime dateTime)
		{
			setLocalizationMode(2);

			this.role = role;
			this.dateTimeRoles = dateTimeRoles;
			this.dateTime = dateTime;

			theDate = dateTime.getDate();
			theTime = dateTime.getTime();

			// This call is required by the Win Form Designer.
			initForm();

			initResources();

			setHelpID("Action_details");

			// Update the list of roles
			activityBox.removeAll();
			// Display text and stored helper differ, so selection handling reads the helper object
			// to recover the internal name.
			for (int i = 0; i < dateTimeRoles.Length; i++)
			{
				String roleName = Product.mapSTEPToClientRoleName(dateTimeRoles[i]);
				activityBox.addHelperEntry(roleName, dateTimeRoles[i], null);
			}

			if (null != role)
			{
				// A -1 result means the role's current name is not among the listed roles. For
				// example, a role named "X" that is absent from dateTimeRoles gets appended as an
				// entry with "X" as both text and helper, then selected. The role's existing value
				// stays visible and selectable this way.
				if (-1 == activityBox.setSelectedHelper(role.getRoleName()))
				{
					activityBox.addHelperEntry(role.getRoleName(),role.getRoleName(), null);
					activityBox.setSelectedHelper(role.getRoleName());
				}
			}
			else
			{
				activityBox.setEnabled(false);
			}

			setLayout(0);
		}

		private void initResources()
		{
			int second = theTime.getSecond();
			int minute = theTime.getMinute();
			int hour = theTime.getHour();
			int day = theDate.getDay();
			int month = theDate.getMonth();
			int year = theDate.getYear();

			// Combines the stored date and time into one value for the picker; only its day, month
			// and year are read back in onDateChanged.
			com.ms.wfc.app.Time aTime = new com.ms.wfc.app.Time(year,month,day,hour,minute,second);
			date.setValue(aTime);

			hourChange.setMaxInt(24);
			minuteChange.setMaxInt(60);
			secondChange.setMaxInt(60);

			// Values are set after the maxima above.
			hourChange.setValue(hour);
			minuteChange.setValue(minute);
			secondChange.setValue(second);
		}

		/// <summary>
		/// Stores the internal name of the chosen entry into the role. If the entry has no helper
		/// object, it falls back to the item itself when that is a String. Otherwise setRoleName
		/// receives null.
		/// </summary>
		private void onActivitySelectionChanged(Object source, Event e)
		{
			if (null != role)
			{
				String newRole = (String)activityBox.getSelectedHelperObject();
				if (null == newRole && activityBox.getSelectedItem() is String)
					newRole = (String)activityBox.getSelectedItem();

				role.setRoleName(newRole);
			}
		}

		private void onDateChanged(Object source, Event e)
		{
			// The picker's time-of-day part is ignored here; hours, minutes and seconds come only
			// from the three time edits.
			theDate.setDay(date.getValue().getDay());
			theDate.setMonth(date.getValue().getMonth());
			theDate.setYear(date.getValue().getYear());
		}

		/// <summary>
		/// The hour, minute and second handlers each copy the event's integer into the matching
		/// field of theTime.
		/// </summary>
		private void onHourChanged(Object sender, CMTimeEdit.IntegerEvent e)
		{
			theTime.setHour(e.getValue());
		}

		private void onMinuteChanged(Object sender, CMTimeEdit.IntegerEvent e)
		{
			theTime.setMinute(e.getValue());
		}

		private void onSecondChanged(Object sender, CMTimeEdit.IntegerEvent e)
		{
			theTime.setSecond(e.getValue());
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		public override void dispose()
		{
			// Releases the base page first, then the designer component container.
			base.dispose();
			components.dispose();
		}

		#region initForm

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void initForm()
		{
			this.setSize(new Point(394, 106));
			this.setText(LString.getLocalizedString("Action_details"));
			dategroupBox.setControlID("dategroupBox");
			dategroupBox.setSize(new Point(392, 105));
			dategroupBox.setTabIndex(0);
			dategroupBox.setTabStop(false);
			dategroupBox.setText(LString.getLocalizedString("DLG_CMDateTimePage_359"));
			date.setControlID("date");
			date.setLocation(new Point(10, 35));
			date.setSize(new Point(188, 20));
			date.setTabIndex(0);
			// Links the picker to its caption label; the combo and the time edits are linked to
			// their labels in the same way below.
			date.setCaptionLable(label1);
			date.addOnValueChanged(new EventHandler(this, "onDateChanged"));
			activityBox.setControlID("activityBox");
			activityBox.setFont(Font.DEFAULT_GUI);
			activityBox.setLocation(new Point(210, 35));
			activityBox.setSize(new Point(160, 21));
			activityBox.setTabIndex(1);
			activityBox.setText("");
			activityBox.setStyle(2);
			activityBox.addOnSelectedIndexChanged(new EventHandler(this, "onActivitySelectionChanged"));
			activityBox.setCaptionLabel(label3);
			label1.setControlID("label1");
			label1.setLocation(new Point(10, 20));
			label1.setSize(new Point(60, 15));
			label1.setTabIndex(2);
			label1.setTabStop(false);
			label1.setText(LString.getLocalizedString("DLG_CMDateTimePage_360"));
			label1.setTextAlign(17);
			timeLabel.setControlID("timeLabel");
			timeLabel.setLocation(new Point(10, 60));
			timeLabel.setSize(new Point(24, 16));
			timeLabel.setTabIndex(9);
			timeLabel.setTabStop(false);
			timeLabel.setText(LString.getLocalizedString("DLG_CMApprovalPage_355"));
			timeLabel.setTextAlign(17);
			label3.setControlID("label3");
			label3.setLocation(new Point(210, 20));
			label3.setSize(new Point(108, 15));
			label3.setTabIndex(5);
			label3.setTabStop(false);
			label3.setText(LString.getLocalizedString("DLG_CMDateTimePage_361"));
			label3.setTextAlign(17);
			flatLabel1.setControlID("flatLabel1");
			flatLabel1.setLocation(new Point(50, 60));
			flatLabel1.setSize(new Point(24, 16));
			flatLabel1.setTabIndex(4);
			flatLabel1.setTabStop(false);
			flatLabel1.setText(LString.getLocalizedString("DLG_CMApprovalPage_354"));
			flatLabel1.setTextAlign(17);
			flatLabel2.setControlID("flatLabel2");
			flatLabel2.setLocation(new Point(90, 60));
			flatLabel2.setSize(new Point(24, 16));
			flatLabel2.setTabIndex(3);
			flatLabel2.setTabStop(false);
			flatLabel2.setText(LString.getLocalizedString("DLG_CMApprovalPage_358"));
			flatLabel2.setTextAlign(17);
			hourChange.setLocation(new Point(10, 75));
			hourChange.setSize(new Point(40, 20));
			hourChange.setTabIndex(7);
			hourChange.setText("");
			hourChange.addOnValueChanged(new CMTimeEdit.IntegerEventHandler(this, "onHourChanged"));
			hourChange.setCaptionLabel(timeLabel);
			minuteChange.setLocation(new Point(50, 75));
			minuteChange.setSize(new Point(40, 20));
			minuteChange.setTabIndex(8);
			minuteChange.setText("");
			minuteChange.addOnValueChanged(new CMTimeEdit.IntegerEventHandler(this, "onMinuteChanged"));
			minuteChange.setCaptionLabel(flatLabel1);
			secondChange.setLocation(new Point(90, 75));
			secondChange.setSize(new Point(40, 20));
			secondChange.setTabIndex(6);
			secondChange.setText("");
			secondChange.addOnValueChanged(new CMTimeEdit.IntegerEventHandler(this, "onSecondChanged"));
			secondChange.setCaptionLabel(flatLabel2);
            // The page holds only the group box; every other control is a child of the group box,
            // so positions above are relative to it.
            this.setNewControls(new Control[] {
                this.dategroupBox});

            this.dategroupBox.setNewControls(new Control[] {
                this.hourChange,
                this.secondChange,
                this.minuteChange,
                this.flatLabel2,
                this.flatLabel1,
                this.label3,
                this.timeLabel,
                this.label1,
                this.activityBox,
                this.date});

		}
		#endregion
    }
}
