/*
 * Lists a Sequence of STEP date-time assignments as activity, date and time rows, and lets the
 * user add or edit them through a CMDateTimePage dialog. setHistoryInfo stores the caller's
 * sequence and role names, then rebuilds the list. Double-clicking with nothing selected starts a
 * new assignment; double-clicking a row edits the assignment mapped to that row. The dialog works
 * on copies of the role and date-time. Only an OK result writes them back, appends a new
 * assignment to the caller's own sequence, and rebuilds the list.
 */
using System;
using com.renvonix.ui;
using com.fenvovio.jgl;

namespace com.renvonix.design.app
{
	/// <summary>
	/// Summary description for CMHistoryPage.
	/// </summary>
	public class CMHistoryPage : StandardPage
	{
		/// <summary>
		/// This is the caller's sequence itself. New assignments are added to it directly, so the
		/// caller sees them without any further call.
		/// </summary>
		private Sequence dateTimeAssignments;
		private String[] dateTimeRoleNames;

		// HashMap from ListItem objects to StepPDM.DateTimeAssignment objects
		private HashMap itemToHistoryMap;

		// indicates whether a DateTimeAssignment was added (true)
		// or changed (false)
		private bool isNewRecord;

		private DesignEditor parent;
		public com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
		/// <summary>
		/// The list is single-select. Because of that, the double-click handler only ever reads the
		/// first selected item.
		/// </summary>
		private com.renvonix.ui.FlatListView activityList = new com.renvonix.ui.FlatListView();
		private com.ms.wfc.ui.ColumnHeader time = new com.ms.wfc.ui.ColumnHeader();
		private com.ms.wfc.ui.ColumnHeader date = new com.ms.wfc.ui.ColumnHeader();
		private com.ms.wfc.ui.ColumnHeader activity = new com.ms.wfc.ui.ColumnHeader();

		public CMHistoryPage(DesignEditor parent) 
		{
			setLocalizationMode(2);

			this.parent = parent;
			initForm();

			setLayout(0);
		}

		/// <summary>
		/// Must be called before any double-click, because the item map is created only by
		/// updateListView.
		/// </summary>
		public virtual void setHistoryInfo(Sequence dateTimeAssignments, String[] dateTimeRoleNames)
		{
			this.dateTimeAssignments = dateTimeAssignments;
			this.dateTimeRoleNames = dateTimeRoleNames;
			updateListView();
		}

		private void activityList_doubleClicked(Object source, com.ms.wfc.core.Event e)
		{
			// check if new is being added
			// if so create a new DateTimeAssignment
			// if not get the double clicked DateTimeAssignment
			com.ms.wfc.ui.ListItem[] selectedItems = activityList.getSelectedItems();
			StepPDM.DateTimeAssignment selectedDateTimeAssignment = null;
			// An empty selection, such as a double-click on blank list space, means a new
			// assignment is being created rather than an existing one edited.
			if(0 == selectedItems.Length)
			{
				selectedDateTimeAssignment = StepPDM.DateTimeAssignment.newDateTimeAssignment();
				isNewRecord = true;
			}
			else
			{
				com.ms.wfc.ui.ListItem item = activityList.getSelectedItems()[0];
				// Rows map back to their assignments through the table that updateListView
				// rebuilds on every refresh.
				selectedDateTimeAssignment = (StepPDM.DateTimeAssignment)(itemToHistoryMap.get(item));
				isNewRecord = false;
			}

			// pass initial data to the date-time page
			StepPDM.DateTimeRole dateTimeRole = (StepPDM.DateTimeRole)(selectedDateTimeAssignment.getRole().MemberwiseClone());
			StepPDM.DateTime dateTime = (StepPDM.DateTime)(selectedDateTimeAssignment.getDateTime().MemberwiseClone());
			CMDateTimePage datePage = new CMDateTimePage(dateTimeRole, 
				                                         dateTimeRoleNames, dateTime);
			StandardDialog dialog = new StandardDialog(parent,datePage);
			dialog.checkOk();
			int btnResult = dialog.showDialog();

			if(com.ms.wfc.ui.DialogResult.OK == btnResult)
			{
				// update list view, add if new DateTimeAssignment
				selectedDateTimeAssignment.setRole(dateTimeRole);
				selectedDateTimeAssignment.setDateTime(dateTime);
				// Only new assignments are appended. Edited ones are already in the sequence and
				// were changed in place by the two setters above.
				if(isNewRecord) dateTimeAssignments.add(selectedDateTimeAssignment);
				updateListView();
			}

			// The dialog is closed whatever button ended it.
			dialog.close();
		}

		private void updateListView()
		{
			// Both the map and the list are rebuilt from scratch. Item objects from earlier
			// refreshes are dropped, so old rows cannot point at the wrong assignment.
			itemToHistoryMap = new HashMap();
			activityList.removeAllItems();

			ForwardIterator iter = dateTimeAssignments.start();
			while(!iter.atEnd())
			{
				StepPDM.DateTimeAssignment dateTimeAssignment = 
					(StepPDM.DateTimeAssignment)(iter.nextElement());
				StepPDM.Role activityRole = dateTimeAssignment.getRole();
				StepPDM.Date stepDate = dateTimeAssignment.getDateTime().getDate();
				StepPDM.Time stepTime = dateTimeAssignment.getDateTime().getTime();
				// Builds a framework Time from the STEP year, month, day, hour, minute and second,
				// used only to format the two date and time columns.
				com.ms.wfc.app.Time dateAndTime = 
						new com.ms.wfc.app.Time(stepDate.getYear(), stepDate.getMonth(), stepDate.getDay(),
						                        stepTime.getHour(), stepTime.getMinute(), stepTime.getSecond());
				String[] subitems = { dateAndTime.formatShortDate(), 
					dateAndTime.formatLongTime() };

				// The item text fills the first column (activity, shown as the mapped role name),
				// and the subitems fill the date and time columns, matching the column order set
				// in initForm.
				com.ms.wfc.ui.ListItem item = new com.ms.wfc.ui.ListItem(StepPDM.Product.mapSTEPToClientRoleName(activityRole.getRoleName()), -1, subitems);
				itemToHistoryMap.put(item, dateTimeAssignment);
				activityList.addItem(item);
			}
		}

		public override void dispose()
		{
			base.dispose();
			components.dispose();
		}

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void initForm()
		{
			this.setSize(new com.ms.wfc.ui.Point(284, 160));
			this.setText("CMHistoryPage");

			time.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_CMApprovalPage_351"));
			time.setWidth(88);

			date.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_CMApprovalPage_352"));
			date.setWidth(94);

			activity.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_CMHistoryPage_382"));
			activity.setWidth(101);
			
			activityList.setControlID("activityList");
			this.activityList.setLocation(new com.ms.wfc.ui.Point(0, 16));
			this.activityList.setSize(new com.ms.wfc.ui.Point(284, 104));
			this.activityList.setTabIndex(0);
			this.activityList.setText("");
			this.activityList.setHeaderStyle(com.ms.wfc.ui.ColumnHeaderStyle.NONCLICKABLE);
			this.activityList.setFullRowSelect(true);
			this.activityList.setGridLines(false);
			this.activityList.setMultiSelect(false);
			this.activityList.setView(com.ms.wfc.ui.View.REPORT);
			// Columns are ordered activity, date, time. The header objects are given this order
			// here, not in the order they were set up above.
			this.activityList.setColumns(new com.ms.wfc.ui.ColumnHeader[] { activity, date, time });
			activityList.addOnDoubleClick(new com.ms.wfc.core.EventHandler(this, "activityList_doubleClicked"));

			this.setNewControls(new com.ms.wfc.ui.Control[] { activityList });
		}
	}
}
