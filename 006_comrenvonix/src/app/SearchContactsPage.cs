/*
 * Shows a single dialog page for searching other users by full name or email address, listing the
 * matches, and adding a selected match to the contact list. Clicking Search stores the trimmed
 * filters in volatile fields and hands the page, as a Runnable, to ApplicationContext. run
 * performs the query and posts the result or the error back through UIThreadBroker to
 * onSearchComplete, which fills and sorts the list. A 500 ms timer blinks the hint label while a
 * search is pending, and its enabled state doubles as the busy flag that onUpdateControls uses to
 * disable the Search button. The static activeDialog keeps one window open at a time and is also
 * the target for retitling, flashing and closing.
 */
namespace com.renvonix.app
{
    using System;
    using com.renvonix.admin;
    using com.renvonix.admin.client;
    using com.renvonix.admin.app;
    using com.renvonix.client;
    using com.renvonix.executive.locale;
    using com.renvonix.net;
    using com.renvonix.ui;
    using com.renvonix.utils;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using com.ms.vjsharp;
    using com.fenvovio.jgl.algorithms;
    using com.fenvovio.jgl;
    using com.ms.wfc.app;
    using com.ms.wfc.core;
    using com.ms.wfc.ui;
    using com.ms.win32;
    using java.util;
    using System.ComponentModel;
    using Array = com.fenvovio.jgl.Array;
    using EventHandler = com.ms.wfc.core.EventHandler;
    using Integer = java.lang.Integer;
    using Runnable = java.lang.Runnable;
    using Throwable = java.lang.Throwable;
    
	[JavaFlags(0)]
	[JavaInterfaces("2;java/lang/Runnable;com/renvonix/net/IOrbEventSubscriber;")]
	public class SearchContactsPage : StandardPage, Runnable, IOrbEventSubscriber
	{
		/// <summary>
		/// Holds the dialog opened by showPageDialog; it is cleared again in dispose, and onSearch,
		/// onSearchComplete and CloseDialogFunction all act on it rather than on the page.
		/// </summary>
		[JavaFlags(8)]
		private static StandardDialog activeDialog;
		
		private readonly FlatGroupBox searchGroup;
		
		private readonly FlatLabel directionsLabel;
		
		private readonly FlatLabel nameLabel;
		
		private readonly FlatEdit nameEdit;
		
		private readonly FlatLabel emailLabel;
		
		private readonly FlatEdit emailEdit;
		
		private readonly FlatButton searchButton;
		
		private readonly FlatLabel hintLabel;
		
		private readonly FlatGroupBox resultsGroup;
		
		private readonly ResultsListView resultsList;
		
		private readonly ColumnHeader nameColumn;
		
		private readonly ColumnHeader userColumn;
		
		private readonly ColumnHeader emailColumn;
		
		private readonly FlatButton moreInfoButton;
		
		private readonly FlatButton addToContactsButton;
		
		private readonly Timer timer;
		
		/// <summary>
		/// Column the results are sorted by: 0 is the username item text, and 1 and 2 map to sub
		/// items 0 and 1 (full name, email) in SortPredicate.
		/// </summary>
		private int currentSortColumnIndex;
		
		private bool sortDescending;

		/// <summary>
		/// Written by onSearch on the UI thread and read by run on the search thread, hence
		/// volatile; null means no name filter.
		/// </summary>
		[JavaFlags(66)]
		private volatile String fullNameFilter;
		
		/// <summary>
		/// Same handoff as fullNameFilter; null means no email filter.
		/// </summary>
		[JavaFlags(66)]
		private volatile String emailFilter;
		
		public SearchContactsPage()
		{
			SearchContactsPage _this = this;
			searchGroup = new FlatGroupBox();
			directionsLabel = new FlatLabel();
			nameLabel = new FlatLabel();
			nameEdit = new FlatEdit();
			emailLabel = new FlatLabel();
			emailEdit = new FlatEdit();
			searchButton = new FlatButton();
			hintLabel = new FlatLabel();
			resultsGroup = new FlatGroupBox();
			resultsList = new ResultsListView(this);
			nameColumn = new ColumnHeader();
			userColumn = new ColumnHeader();
			emailColumn = new ColumnHeader();
			moreInfoButton = new FlatButton();
			addToContactsButton = new FlatButton();
			timer = new Timer();
			// initForm must run before onUpdateControls, because the latter reads the edits, the
			// list and the timer; with empty edits and the timer still off, the Search button
			// starts disabled.
			setLocalizationMode(2);
			_this.initForm();
			timer.setInterval(500);
			timer.addOnTimer(new EventHandler(this, "onTimer"));
			_this.onUpdateControls(null, null);
			// The subscription uses the same event type, 16, that onOrbEvent handles; dispose
			// removes it.
			Orb.getSingleton().subscribeToEvents(this, 16, null);
			setLayout(0);
		}
		
		/// <summary>
		/// Reuses the open dialog if its window handle still exists; otherwise it builds a new page
		/// and dialog and records it in activeDialog before showing it, so a second call brings the
		/// existing window to the front instead of opening another.
		/// </summary>
		public static void showPageDialog(Form parent)
		{
            if (activeDialog != null && activeDialog.getHandleCreated())
            {
                activeDialog.bringToFront();
            }
            else
            {
                SearchContactsPage page = new SearchContactsPage();
                StandardDialog dialog = new StandardDialog(parent, page, 72);
                dialog.setCancelButtonText(LString.getLocalizedString("RENVONIX_CLOSE_1"));
                dialog.setShowInTaskbar(true);
                activeDialog = dialog;
                dialog.show();
            }
		}
		
		/// <summary>
		/// Runs off the UI thread. Exactly one of listingSequence and listingException is set when
		/// the broker call is made, and onSearchComplete branches on the exception being non-null.
		/// </summary>
		public virtual void run()
		{
			Sequence listingSequence = null;
			Throwable listingException = null;
            
			try
			{
				ClientContext client = ClientContext.getSingleton();
				listingSequence = client.getAdmin().searchUsers(client.getUserContext(), fullNameFilter, emailFilter);
			}
			catch (Exception __e)
			{
                Throwable throwable2;
                Throwable throwable = throwable2 = ThrowableWrapper.wrapThrowable(__e);
                listingException = throwable;
			}
            UIThreadBroker broker = new UIThreadBroker();
            // The page's controls must not be touched from this thread, so the result goes through
            // the broker, whose function object unpacks the two arguments into onSearchComplete.
            broker.executeAsync(null, new SearchCompleteFunction(this),
                listingSequence, listingException);
		}
		
		/// <summary>
		/// Only event type 16 while the Orb reports mode 0 closes the dialog, and the close is
		/// posted to the UI thread; all other events are ignored.
		/// </summary>
		public virtual void onOrbEvent(OrbEvent @event)
		{
			int num;
			switch (num = @event.type)
			{
				case 16:
					if (Orb.getSingleton().getMode() == 0)
					{
						UIThreadBroker broker = new UIThreadBroker();
						broker.executeAsync(activeDialog, new CloseDialogFunction(this), null, null);
					}
					break;
				default:
					break;
			}
		}
		
		/// <summary>
		/// Unsubscribes first, so no Orb event can reach a disposed page. Clearing activeDialog
		/// also makes a late onSearchComplete skip its work, and lets showPageDialog create a fresh
		/// dialog.
		/// </summary>
		public override void dispose()
		{
			Orb.getSingleton().unsubscribeToEvents(this, null);
			activeDialog = null;
			timer.dispose();
			base.dispose();
		}
		
        [JavaFlags(4)]
        private void initForm()
        {
            setText(LString.getLocalizedString("RENVONIX_SEARCH_CONTACTS"));
            setAutoScaleBaseSize(new Point(5, 13));
            setClientSize(new Point(440, 313));
            searchGroup.setControlID("searchGroup");
            searchGroup.setLocation(new Point(8, 8));
            searchGroup.setSize(new Point(424, 140));
            searchGroup.setTabIndex(0);
            searchGroup.setTabStop(false);
            searchGroup.setText(LString.getLocalizedString("RENVONIX_SEARCH"));
            directionsLabel.setControlID("directionsLabel");
            directionsLabel.setLocation(new Point(16, 16));
            directionsLabel.setSize(new Point(400, 32));
            directionsLabel.setTabStop(false);
            directionsLabel.setText(LString.getLocalizedString("RENVONIX_SEARCH_BY_NAME"));
            nameLabel.setControlID("nameLabel");
            nameLabel.setLocation(new Point(16, 72));
            nameLabel.setSize(new Point(100, 16));
            nameLabel.setTabStop(false);
            nameLabel.setText(LString.getLocalizedString("RENVONIX_NAME_1"));
            nameEdit.setControlID("nameEdit");
            nameEdit.setLocation(new Point(120, 68));
            nameEdit.setSize(new Point(184, 20));
            nameEdit.setTabIndex(0);
            nameEdit.setText("");
            nameEdit.addOnTextChanged(new EventHandler(this, "onUpdateControls"));
            nameEdit.setCaptionLabel(nameLabel);
            emailLabel.setControlID("emailLabel");
            emailLabel.setLocation(new Point(16, 95));
            emailLabel.setSize(new Point(100, 16));
            emailLabel.setTabStop(false);
            emailLabel.setText(LString.getLocalizedString("RENVONIX_EMAIL_ADDRESS"));
            emailEdit.setControlID("emailEdit");
            emailEdit.setLocation(new Point(120, 92));
            emailEdit.setSize(new Point(184, 20));
            emailEdit.setTabIndex(1);
            emailEdit.setText("");
            emailEdit.addOnTextChanged(new EventHandler(this, "onUpdateControls"));
            emailEdit.setCaptionLabel(emailLabel);
            searchButton.setControlID("searchButton");
            searchButton.setLocation(new Point(312, 71));
            searchButton.setSize(new Point(104, 24));
            searchButton.setTabIndex(2);
            searchButton.setText(LString.getLocalizedString("RENVONIX_SEARCH_1"));
            searchButton.addOnClick(new EventHandler(this, "onSearch"));
            hintLabel.setControlID("hintLabel");
            hintLabel.setLocation(new Point(16, 118));
            hintLabel.setSize(new Point(400, 16));
            hintLabel.setTabStop(false);
            hintLabel.setTextAlign(2);
            resultsGroup.setControlID("resultsGroup");
            resultsGroup.setLocation(new Point(8, 156));
            resultsGroup.setSize(new Point(424, 152));
            resultsGroup.setTabIndex(1);
            resultsGroup.setTabStop(false);
            resultsGroup.setText(LString.getLocalizedString("RENVONIX_RESULTS"));
            nameColumn.setText(LString.getLocalizedString("RENVONIX_NAME"));
            nameColumn.setWidth(116);
            userColumn.setText(LString.getLocalizedString("RENVONIX_USERNAME_1"));
            userColumn.setWidth(62);
            emailColumn.setText(LString.getLocalizedString("RENVONIX_EMAIL_ADDRESS_1"));
            emailColumn.setWidth(114);
            resultsList.setLocation(new Point(8, 16));
            resultsList.setSize(new Point(296, 128));
            resultsList.setTabIndex(0);
            resultsList.setView(1);
            resultsList.setFullRowSelect(true);
            resultsList.setMultiSelect(false);
            resultsList.setSorting(0);
            resultsList.setHideSelection(false);
            // The column order user, name, email must match ResultsListItem, where the item text
            // is the username and the sub items are the full name and the email, and it must match
            // SortPredicate's index mapping.
            resultsList.setColumns(new ColumnHeader[] {userColumn, nameColumn, emailColumn});
            resultsList.addOnColumnClick(new ColumnClickEventHandler(this, "onSortResults"));
            moreInfoButton.setControlID("moreInfoButton");
            moreInfoButton.setLocation(new Point(312, 16));
            moreInfoButton.setSize(new Point(104, 24));
            moreInfoButton.setTabIndex(1);
            moreInfoButton.setText(LString.getLocalizedString("RENVONIX_MORE_INFORMATIO"));
            moreInfoButton.addOnClick(new EventHandler(this, "onMoreInfo"));
            addToContactsButton.setControlID("addToContactsButton");
            addToContactsButton.setLocation(new Point(312, 48));
            addToContactsButton.setSize(new Point(104, 24));
            addToContactsButton.setTabIndex(2);
            addToContactsButton.setText(LString.getLocalizedString("RENVONIX_ADD_TO_CONTACTS"));
            addToContactsButton.addOnClick(new EventHandler(this, "onAddToContacts"));
            Control[] allControls;
            Control[] controlArray;
            (controlArray = allControls = new Control[2])[0] = resultsGroup;
            controlArray[1] = searchGroup;
            setNewControls(allControls);
            resultsGroup.setNewControls(new Control[] {addToContactsButton, resultsList, moreInfoButton});
            searchGroup.setNewControls(new Control[] {hintLabel, searchButton, emailEdit, nameEdit, emailLabel, nameLabel, directionsLabel});
        }
		
		/// <summary>
		/// Adds the single selected match to the contacts. It copies the current sequence into a
		/// new Array, appends the user and passes the whole list to setContacts instead of changing
		/// the existing sequence. If the user is already a contact, or the selection is not exactly
		/// one item, nothing happens. Failures are reported, not thrown.
		/// </summary>
		private void onAddToContacts(Object sender, Event __event)
		{
			try
			{
				ListItem[] selectedItems = resultsList.getSelectedItems();
				if (selectedItems.Length == 1)
				{
					ResultsListItem item = (ResultsListItem)selectedItems[0];
					UserStatusContext sc = UserStatusContext.getSingleton();
					Sequence existingContacts = sc.getContacts();
					if (!existingContacts.contains(item.user))
					{
						Array newContactsList = new Array();
						Enumeration contactEnum = existingContacts.elements();
                        while (contactEnum.hasMoreElements()) 
                        {
                            newContactsList.add(contactEnum.nextElement());
                        }
						newContactsList.add(item.user);
						sc.setContacts(newContactsList);
					}
				}
			}
			catch (Exception __e)
			{
                Throwable throwable2;
                Throwable throwable = throwable2 = ThrowableWrapper.wrapThrowable(__e);
                ApplicationContext.report(throwable, true, false);
			}
		}
		
		/// <summary>
		/// Opens a modal information dialog, with no parent form, for the one selected user; with
		/// zero or several items selected it does nothing.
		/// </summary>
		private void onMoreInfo(Object sender, Event __event)
		{
			ListItem[] selectedItems = resultsList.getSelectedItems();
			if (selectedItems.Length == 1)
			{
				ResultsListItem item = (ResultsListItem)selectedItems[0];
				StandardDialog dialog = new StandardDialog(null, new UserInformationPage(item.user), 72);
				dialog.showDialog();
			}
		}
		
		/// <summary>
		/// Blank or whitespace-only text becomes null. For example, a name of "  Ann " gives the
		/// filter "Ann", while an empty email box gives null, so the search is by name only.
		/// Enabling the timer before onUpdateControls is what disables the Search button until the
		/// results arrive. The page is then handed to ApplicationContext under the thread name
		/// "Search Contacts".
		/// </summary>
		private void onSearch(Object sender, Event __event)
		{
			SearchContactsPage _this = this;
			try
			{
				fullNameFilter = StringImpl.trim(nameEdit.getText());
                if (StringImpl.length(fullNameFilter) == 0)
                {
                    fullNameFilter = null;
                }
				emailFilter = StringImpl.trim(emailEdit.getText());
                if (StringImpl.length(emailFilter) == 0)
                {
                    emailFilter = null;
                }
				activeDialog.setText(LString.getLocalizedString("RENVONIX_SEARCHING", this.getText()));
				hintLabel.setText(LString.getLocalizedString("RENVONIX_SEARCHING_1"));
				timer.setEnabled(true);
				_this.onUpdateControls(null, null);
                ApplicationContext.getSingleton();
                ApplicationContext.assignThreadTo(this, "Search Contacts");
			}
			catch (Exception __e)
			{
                Throwable throwable2;
                Throwable throwable = throwable2 = ThrowableWrapper.wrapThrowable(__e);
                ApplicationContext.report(throwable, true, false);
			}
		}
		
		/// <summary>
		/// Does nothing if the dialog was closed or disposed while the search ran. Otherwise it
		/// restores the title, stops the blinking and shows either an error or the results.
		/// </summary>
		private void onSearchComplete(Sequence matches, Throwable searchException)
		{
			SearchContactsPage _this = this;
			if (activeDialog != null && activeDialog.getHandleCreated())
            {
				activeDialog.setText(this.getText());
				timer.setEnabled(false);
				if (searchException != null)
				{
					hintLabel.setText(LString.getLocalizedString("RENVONIX_AN_ERROR_OCCURRED"));
					ApplicationContext.report(searchException, true, false);
				}
				else
				{
					Array resultsArray = new Array();
					Enumeration matchesEnum = matches.elements();
					// The signed-in user is left out of the results. For example, 5 matches that
					// include the current user give 4 list items, and the hint reports 4.
					while (matchesEnum.hasMoreElements()) 
					{
						SearchUsersMatch match = (SearchUsersMatch)matchesEnum.nextElement();
						if (!ClientContext.getSingleton().getUserContext().getUser().Equals(match.user))
						{
							resultsArray.add(new ResultsListItem(this, match));
						}
					}
					hintLabel.setText(LString.getLocalizedString("RENVONIX_SEARCH_COMPLETE", new Integer(resultsArray.size())));
					// Each new result set starts sorted ascending by the username column, so a
					// later click on that column switches to descending.
					currentSortColumnIndex = 0;
					sortDescending = false;
					_this.sortListItems(resultsArray);
					int numSortedItems = resultsArray.size();
					ResultsListItem[] sortedItemArray = new ResultsListItem[numSortedItems];
					resultsArray.copyTo(sortedItemArray);
					resultsList.setItems(sortedItemArray);
					// Flashes the window only after a successful search. Both outcomes then fall
					// through to onUpdateControls, which enables Search again now that the timer
					// is off.
					activeDialog.flashWindowUntilActivated();
				}
				_this.onUpdateControls(null, null);
			}
		}
		
		/// <summary>
		/// Clicking the sorted column flips the direction, and clicking another column sorts by it
		/// ascending. For example, clicking Username twice after a search gives descending order.
		/// The list items are sorted in place through an Array and written back. The wait cursor is
		/// restored in finally even if sorting throws.
		/// </summary>
		private void onSortResults(Object sender, ColumnClickEvent __event)
		{
			bool descending = true;
			SearchContactsPage _this = this;
            Cursor currentCursor = this.getCursor();
            this.setCursor(Cursor.WAIT);
            try 
            {
                if (currentSortColumnIndex == __event.column)
				{
					sortDescending ^= descending;
				}
				else
				{
					currentSortColumnIndex = __event.column;
					sortDescending = false;
				}
				ListItem[] listItemArray = resultsList.getItems();
				Array resultsArray = new Array(listItemArray);
                _this.sortListItems(resultsArray);
				resultsArray.copyTo(listItemArray);
				resultsList.setItems(listItemArray);
            } 
            finally 
            {
                this.setCursor(currentCursor);
		    }
		}
		
		/// <summary>
		/// Alternates the hint between empty and the searching text on each 500 ms tick, producing
		/// a blink until onSearchComplete disables the timer and sets the final hint.
		/// </summary>
		private void onTimer(Object sender, Event __event)
		{
			hintLabel.setText((StringImpl.length(hintLabel.getText()) != 0) ? "" : LString.getLocalizedString("RENVONIX_SEARCHING_1"));
		}
		
		/// <summary>
		/// Recomputes every button state from the current controls, and is called after edits,
		/// clicks, searches and list messages. Search needs the timer off and at least one
		/// non-blank filter. More Information needs exactly one selected row. Add to Contacts needs
		/// exactly one row whose user is not yet a contact.
		/// </summary>
		private void onUpdateControls(Object sender, Event __event)
		{
			bool enabledState = true;
			String fullNameFilterResults = StringImpl.trim(nameEdit.getText());
			String emailFilterResults = StringImpl.trim(emailEdit.getText());
			searchButton.setEnabled(!timer.getEnabled() && (StringImpl.length(fullNameFilterResults) > 0 || StringImpl.length(emailFilterResults) > 0));
			ListItem[] selectedItems = resultsList.getSelectedItems();
			bool singleSelected = (selectedItems.Length == 1) ? true : false;
			moreInfoButton.setEnabled(singleSelected);
			if (!singleSelected)
			{
				addToContactsButton.setEnabled(false);
			}
			else
			{
				ResultsListItem item = (ResultsListItem)selectedItems[0];
				bool isContact = UserStatusContext.getSingleton().getContacts().contains(item.user);
				// XOR with true negates: an existing contact gives false and disables the button,
				// and a non-contact gives true.
				addToContactsButton.setEnabled(isContact ^ enabledState);
			}
		}
		
		/// <summary>
		/// Sorts in place with the predicate reading currentSortColumnIndex and sortDescending, so
		/// both must be set before this call.
		/// </summary>
		private void sortListItems(Array listItemArray)
		{
			Sorting.sort(listItemArray, new SortPredicate(this));
		}
		
		[JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;")]
		[Inner]
		[JavaFlags(32)]
		public class SearchCompleteFunction : BinaryFunction
		{
			public virtual Object execute(Object resultsObject, Object exceptionObject)
			{
				this.page.onSearchComplete((Sequence)resultsObject, (Throwable)exceptionObject);
				return null;
			}
			
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SearchContactsPage page;
			
			public SearchCompleteFunction(SearchContactsPage paramSearchContactsPage)
			{
				this.page = paramSearchContactsPage;
				if (paramSearchContactsPage == null)
				{
					ObjectImpl.getClass(paramSearchContactsPage);
				}
			}
			
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		
		[Inner]
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;")]
		public class CloseDialogFunction : BinaryFunction
		{
			public virtual Object execute(Object dummy1, Object dummy2)
			{
				activeDialog.close();
				return null;
			}
			
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private SearchContactsPage page;
			
			public CloseDialogFunction(SearchContactsPage paramSearchContactsPage)
			{
				this.page = paramSearchContactsPage;
				if (paramSearchContactsPage == null)
				{
					ObjectImpl.getClass(paramSearchContactsPage);
				}
			}
			
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/BinaryPredicate;")]
		[Inner]
		public class SortPredicate : BinaryPredicate
		{
			public virtual bool execute(Object left, Object right)
			{
				ListItem leftItem = (ListItem)left;
				ListItem rightItem = (ListItem)right;
				// Column 0 reads the item text and column n reads sub item n-1. For example,
				// column 2 (email) reads sub item 1.
				String leftValue = this.page.currentSortColumnIndex != 0 ? leftItem.getSubItem(this.page.currentSortColumnIndex - 1) : leftItem.getText();
				String rightValue = this.page.currentSortColumnIndex != 0 ? rightItem.getSubItem(this.page.currentSortColumnIndex - 1) : rightItem.getText();
				bool ascending = (StringImpl.compareTo(leftValue, rightValue) < 0) ? true : false;
				// Ascending order returns left < right. Descending order returns the negation,
				// left >= right by string comparison.
				return !this.page.sortDescending ? ascending ? true : false : ascending ^ true ? true : false;
			}
			
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SearchContactsPage page;
			
			public SortPredicate(SearchContactsPage paramSearchContactsPage)
			{
				this.page = paramSearchContactsPage;
				if (paramSearchContactsPage == null)
				{
					ObjectImpl.getClass(paramSearchContactsPage);
				}
			}
			
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		
		[JavaFlags(34)]
		[Inner]
		private class ResultsListView : FlatListView
		{
			[JavaFlags(4)]
			public override void defWndProc(Message message)
			{
				base.defWndProc(message);
				// The default processing runs first, so onUpdateControls sees the selection state
				// that results from this message.
				if (message.msg == LVS_EX_FLATSB)
				{
					page.onUpdateControls(null, null);
				}
			}
			
			[JavaFlags(4)]
			public override void onClick(Event __event)
			{
				base.onClick(__event);
				page.onUpdateControls(null, null);
			}
			
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private SearchContactsPage page;
			
			[JavaFlags(2)]
			public ResultsListView(SearchContactsPage _page)
			{
				this.page = _page;
				if (_page == null)
				{
					ObjectImpl.getClass(_page);
				}
			}
		}
		
		[Inner]
		[JavaFlags(34)]
		private class ResultsListItem : ListItem
		{
			[JavaFlags(16)]
			public readonly BoundUser user;
			
			[JavaFlags(0)]
			public ResultsListItem(SearchContactsPage _page, SearchUsersMatch match) : base()
			{
				this.page = _page;
				if (_page == null)
				{
					ObjectImpl.getClass(_page);
				}
				this.user = match.user;
				// The item text fills the username column, and the two sub items fill the name and
				// email columns in the order set in initForm.
				setText(user.toShortestString());
                String[] subItemsToSet = new String[2];
				subItemsToSet[0] = match.fullName;
				subItemsToSet[1] = match.emailAddress;
				setSubItems(subItemsToSet);
			}
			
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private SearchContactsPage page;
		}
	}
}
