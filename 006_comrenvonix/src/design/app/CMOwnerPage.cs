/*
 * Lists a Sequence of STEP person-organization assignments as person ID, organization and role
 * rows. It also lets the user add or edit assignments through a CMPersonPage dialog.
 * setOwnershipInfo stores the caller's sequence and role names and rebuilds the list. A
 * double-click on empty space creates a new assignment, and a double-click on a row edits that
 * row's assignment. Only an OK result writes the edited copies back, appends a new assignment to
 * the caller's sequence, and refreshes the list.
 */
using System;
using com.renvonix.ui;
using com.fenvovio.jgl;

namespace com.renvonix.design.app
{
	/// <summary>
	/// Summary description for CMOwner.
	/// </summary>
	public class CMOwnerPage : StandardPage
	{
		/// <summary>
		/// This is the caller's sequence. Confirmed new assignments are added to it directly.
		/// </summary>
		private Sequence ownership;
		private String[] roleNames;

		private DesignEditor parent;

		// HashMap from ListItem objects to StepPDM.PersonOrganizationAssignment objects
		private HashMap itemToPersonMap;

		// indicates whether a PersonOrganizationAssignment was added (true) 
		// or changed (false)
		private bool isNewRecord;
		public com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
		private com.renvonix.ui.FlatListView ownerList = new com.renvonix.ui.FlatListView();
		private com.ms.wfc.ui.ColumnHeader role = new com.ms.wfc.ui.ColumnHeader();
		private com.ms.wfc.ui.ColumnHeader organization = new com.ms.wfc.ui.ColumnHeader();
		private com.ms.wfc.ui.ColumnHeader personID = new com.ms.wfc.ui.ColumnHeader();

		public CMOwnerPage(DesignEditor parent) 
		{
			setLocalizationMode(2);

			this.parent = parent;
			initForm();

			setLayout(0);
		}

		/// <summary>
		/// Must run before any double-click, because itemToPersonMap is first created by
		/// updateListView.
		/// </summary>
		public virtual void setOwnershipInfo(Sequence ownership, String[] roleNames)
		{
			this.ownership = ownership;
			this.roleNames = roleNames;
			updateListView();
		}


		private void onOwnerDoubleClick(Object source, com.ms.wfc.core.Event e)
		{
			// check if new is being added
			// if so create a new PersonOrganizationAssignment
			// if not get the double clicked PersonOrganizationAssignment
			com.ms.wfc.ui.ListItem[] selectedItems = ownerList.getSelectedItems();
			StepPDM.PersonOrganizationAssignment selectedPOA = null;
			// With single selection turned off, an empty selection can only mean the user
			// double-clicked outside any row. That case creates a new assignment.
			if(0 == selectedItems.Length)
			{
				selectedPOA = StepPDM.PersonOrganizationAssignment.newPersonOrganizationAssignment();
				isNewRecord = true;
			}
			else
			{
				com.ms.wfc.ui.ListItem item = ownerList.getSelectedItems()[0];
				// The selected row maps back to its assignment through the map filled on the last
				// refresh.
				selectedPOA = (StepPDM.PersonOrganizationAssignment)(itemToPersonMap.get(item));
				isNewRecord = false;
			}

			// pass initial data to the person page
			StepPDM.PersonOrganization personOrg = 
				(StepPDM.PersonOrganization)(selectedPOA.getPersonOrg().MemberwiseClone());
			// The role is copied, so edits made by the person page only reach the assignment
			// when the dialog is confirmed.
			StepPDM.PersonOrganizationRole role = 
				(StepPDM.PersonOrganizationRole)(selectedPOA.getRole().MemberwiseClone());
			CMPersonPage personOrgPage = new CMPersonPage(role, 
				                                          roleNames, false, 
														  personOrg.getPerson(), personOrg.getOrganization());
			// The same key serves as both the localized page caption and the help ID.
			personOrgPage.setText(com.renvonix.executive.locale.LString.getLocalizedString("Person_details"));
			personOrgPage.setHelpID( "Person_details" );
			StandardDialog dialog = new StandardDialog(parent, personOrgPage);
			dialog.checkOk();
			int btnResult = dialog.showDialog();

			if(com.ms.wfc.ui.DialogResult.OK == btnResult)
			{
				// update list view, add if new PersonOrganizationAssignment
				selectedPOA.setRole(role);
				selectedPOA.setPersonOrganization(personOrg);
				// Only a new assignment is appended. An existing one is already in the sequence,
				// and the setters above change it in place.
				if(isNewRecord) ownership.add(selectedPOA);
				updateListView();
			}

			// The dialog is closed after both OK and Cancel.
			dialog.close();
		}


		private void updateListView()
		{
			// Rebuilding the map together with the list keeps each visible row paired with its
			// current assignment.
			itemToPersonMap = new HashMap();
			ownerList.removeAllItems();

			ForwardIterator iter = ownership.start();
			while(!iter.atEnd())
			{
				StepPDM.PersonOrganizationAssignment pOA = 
					(StepPDM.PersonOrganizationAssignment)(iter.nextElement());
				// The subitems fill the organization and role columns, in that order, and the item
				// text fills the person ID column. This matches the column order set in initForm.
				String[] subitems = { pOA.getPersonOrg().getOrganization().getName(),
										  StepPDM.Product.mapSTEPToClientRoleName(pOA.getRole().getRoleName()) };
				com.ms.wfc.ui.ListItem item = 
					new com.ms.wfc.ui.ListItem(pOA.getPersonOrg().getPerson().getID(),
					                           -1, subitems);
				itemToPersonMap.put(item, pOA);
				ownerList.addItem(item);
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
			this.setSize(new com.ms.wfc.ui.Point(285, 160));
			this.setText("CMOwnerPage");
		
			role.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_CMApprovalPage_353"));
            role.setWidth(87);

            organization.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_CMOwnerPage_384"));
            organization.setWidth(96);

            personID.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_PERSONID"));
            personID.setWidth(100);

			ownerList.setControlID("ownerList");
			this.ownerList.setLocation(new com.ms.wfc.ui.Point(0, 16));
			this.ownerList.setSize(new com.ms.wfc.ui.Point(284, 104));
			this.ownerList.setTabIndex(0);
			this.ownerList.setText("");
			this.ownerList.setHeaderStyle(com.ms.wfc.ui.ColumnHeaderStyle.NONCLICKABLE);
			this.ownerList.setFullRowSelect(true);
			this.ownerList.setGridLines(false);
			this.ownerList.setMultiSelect(false);
			this.ownerList.setView(com.ms.wfc.ui.View.REPORT);
			// The display order is person ID, organization, role, which differs from the order the
			// headers are set up above.
			this.ownerList.setColumns(new com.ms.wfc.ui.ColumnHeader[] { personID, organization, this.role });
			ownerList.addOnDoubleClick(new com.ms.wfc.core.EventHandler(this, "onOwnerDoubleClick"));

			this.setNewControls(new com.ms.wfc.ui.Control[] { ownerList });
		}
	}
}
