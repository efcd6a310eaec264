/*
 * Shows repository search or where-used results as a six-column list with one row per item
 * version, and lets the user open, locate, inspect or run where-used on the selected row. Rows
 * come either from existing GenericListItem objects or from ItemThumbnail histories. Each row is
 * added to the list view, given an icon and kept in genericSearchListItems, which is sorted and
 * pushed back to the view whenever a column header is clicked. A context menu and the nested
 * dialog, command and comparator classes call back into the viewer's private handlers. A
 * where-used run opens another viewer of the same kind, offset from the current dialog.
 */
namespace com.renvonix.repository.ui
{
    using System;
    using com.ms.win32;
    using com.ms.dll;
    using com.ms.wfc.app;
    using com.ms.wfc.core;
    using com.ms.wfc.ui;
    using com.ms.wfc.io;
    using com.ms.vjsharp.lang;

    using com.renvonix.repository;
    using com.renvonix.repository.app;
    using com.renvonix.repository.client;
    using com.renvonix.client;
    using com.renvonix.ui;
    using com.renvonix.utils;
    using com.renvonix.executive;
    using com.renvonix.executive.locale;
    using com.renvonix.admin;
    using com.renvonix.repository.ui;
    using com.fenvovio.jgl;

    using Array = com.fenvovio.jgl.Array;
    using EventHandler = com.ms.wfc.core.EventHandler;

    /// <summary>
    /// Page that showPageModal hosts in a StandardDialog; it also implements
    /// IRepositoryProfileKeys.
    /// </summary>
    public class RepositorySearchItemViewer : StandardPage, IRepositoryProfileKeys
    {
        /// <summary>
        /// Number of list columns. It sizes both the header array and the per-row string array
        /// built in addItem, whose element 0 is the item name.
        /// </summary>
        private const int TOTAL_NUMBER_OF_COLUMNS = 6;

        /// <summary>
        /// Set by showPageModal and later used as the target for the wait cursor and as the anchor
        /// for placing nested where-used dialogs. It stays null when the page is shown some other
        /// way, and the handlers then fall back to this page.
        /// </summary>
        private StandardDialog searchDialog = null;
        private RepositoryBrowser repositoryBrowser = null;
        /// <summary>
        /// Report-style list the user sees. sortListItems replaces its whole contents from
        /// genericSearchListItems.
        /// </summary>
        private FlatListView searchItemList = new FlatListView();
        /// <summary>
        /// Header objects indexed by the column constants below, so onColumnClick can rewrite each
        /// header's text with or without a sort marker.
        /// </summary>
        private ColumnHeader[] columns = new ColumnHeader[TOTAL_NUMBER_OF_COLUMNS];
        /// <summary>
        /// Every row added so far, in the order left by the last sort; null until the first row
        /// arrives. It is the source for sorting and for getSearchListItems, and so for the results
        /// cached when the dialog closes.
        /// </summary>
        private Array genericSearchListItems = null;
        private readonly ImageList searchItemImageList = 
            LImageList.getLocalizedImageList("REPOSITORY_ICONS");		
		/// <summary>
		/// Version a where-used search was run against; only the four-argument constructor sets it.
		/// </summary>
		private RepositoryVersionReference whereUsedItemRvr = null;
        private FlatLabel searchResultsLabel = new FlatLabel();

        /// <summary>
        /// Current sort direction and column. They start as name ascending, which matches the sort
        /// each constructor performs and the marker initForm puts on the name header.
        /// </summary>
        private bool ascending = true;
        private int selectedColumn = 0;
        /// <summary>
        /// Maps each file extension to the image-list index of a shell icon already added for
        /// deposited files, so each extension's icon is fetched and added at most once per viewer.
        /// </summary>
        private HashMap extensionToImageIndexMap = new HashMap();
        /// <summary>
        /// Summary text shown under the list. It must be assigned before initForm runs, because
        /// initForm uses it to decide whether the label is shown and how wide it is.
        /// </summary>
        private string searchResultsText = null;

        /// <summary>
        /// Plain header texts; onColumnClick restores all of these before adding the sort marker to
        /// one of them.
        /// </summary>
        private static readonly string ITEM_NAME_COLUMN_TEXT = LString.getLocalizedString("REPO_SEARCH_COLUMN_NAME"); 
		private static readonly string ITEM_VERSION_NUMBER_COLUMN_TEXT = LString.getLocalizedString("REPO_SEARCH_COLUMN_VERSION"); 
		private static readonly string CHECKED_OUT_BY_COLUMN_TEXT = LString.getLocalizedString("REPO_SEARCH_COLUMN_CHKOUT_BY"); 
		private static readonly string CHECKED_OUT_ON_COLUMN_TEXT = LString.getLocalizedString("REPO_SEARCH_COLUMN_CHKOUT_ON"); 
		private static readonly string ITEM_SIZE_COLUMN_TEXT = LString.getLocalizedString("REPO_SEARCH_COLUMN_SIZE"); 
		private static readonly string ITEM_TYPE_COLUMN_TEXT = LString.getLocalizedString("REPO_SEARCH_COLUMN_ITEM_TYPE"); 
		
		/// <summary>
		/// Column positions, in the same order initForm adds the columns. Each value is at once an
		/// index into columns, into the row array built by addItem, and into the list view's column
		/// numbering reported by ColumnClickEvent. Subitem reads use the constant minus one because
		/// element 0 of the row array is the item text.
		/// </summary>
		private const int ITEM_NAME_COLUMN_NUMBER = 0; 
		private const int ITEM_TYPE_COLUMN_NUMBER = 1; 
		private const int ITEM_VERSION_NUMBER_COLUMN_NUMBER = 2; 
		private const int CHECKED_OUT_BY_COLUMN_NUMBER = 3; 
		private const int CHECKED_OUT_ON_COLUMN_NUMBER = 4; 
		private const int ITEM_SIZE_COLUMN_NUMBER = 5; 
		
		/// <summary>
		/// Suffixes appended to the header text of the sorted column.
		/// </summary>
		private const string SORTED_ASCENDING_COLUMN = " ^"; 
		private const string SORTED_DESCENDING_COLUMN = " v"; 
		
		private static readonly string KB = LString.getLocalizedString("KB"); 
      

        /// <summary>
        /// Pixel offset of a nested where-used result dialog from the current dialog, so each new
        /// one cascades down and to the right.
        /// </summary>
        private const int NEW_SEARCH_DIALOG_LOCATION_OFFSET_X = 30;
        private const int NEW_SEARCH_DIALOG_LOCATION_OFFSET_Y = 30;
        
		/// <summary>
		/// Rebuilds rows from existing list items, such as cached results. Each source item's text
		/// is placed in front of its subitems so the array has the same layout as in addItem, and
		/// the ItemThumbnail object is carried over. Null entries are skipped. This path never
		/// shows the summary label, since searchResultsText is still null when initForm runs.
		/// </summary>
		public RepositorySearchItemViewer(GenericListItem[] listItems, 
			RepositoryBrowser repositoryBrowser) : base()
		{
			this.repositoryBrowser = repositoryBrowser;
			
			this.setLocalizationMode(2);
			
			initForm();
			this.setHelpID("RepositorySearchItemViewer");
			this.setLayout(0);
			
			if(listItems != null && listItems.Length > 0)
			{
		        // The view starts empty, and only non-null source items become rows.
		        searchItemList.removeAllItems();
		
		        for(int v = 0 ; v < listItems.Length ; v++)
		        {
		            if(listItems[v] == null)
		                continue;
		            
		            // The row object is taken as an ItemThumbnail; the cast fails for any other
		            // object type.
		            ItemThumbnail itemThumbnail = (ItemThumbnail)listItems[v].getObject();
		            String itemName = listItems[v].getText();
			        String[] subItems = listItems[v].getSubItems();
			
			        // Example: text "Bracket" with five subitems [Part, 3, ...] becomes the
			        // six-element array [Bracket, Part, 3, ...], the same layout addItem produces.
			        String[] subItemsWithName = new String[subItems.Length + 1];
			        subItemsWithName[0] = itemName;
			        for(int i = 1 ; i <= subItems.Length ; i++)
			        {
				        subItemsWithName[i] = subItems[i-1];
			        }
			
			        GenericListItem gli = new GenericListItem(itemThumbnail, subItemsWithName);
			        searchItemList.addItem(gli);			
			        
			        // The icon is chosen from the thumbnail's item type, the same way as for rows
			        // built by addItem.
			        setImageForItem(gli);
			            
		            if(genericSearchListItems == null)
			            genericSearchListItems = new Array();
			           
			        genericSearchListItems.pushBack(gli);
		        }
		
				// Orders the rows by name ascending and pushes them into the list view, matching
				// the ascending marker initForm puts on the name header.
				sortListItems(RepositorySearchItemViewer.ITEM_NAME_COLUMN_NUMBER, true);
			}
            
			setContextMenuForSearchResultsList();
		}
		
		/// <summary>
		/// Search results without a where-used reference.
		/// </summary>
		public RepositorySearchItemViewer(Sequence searchedItems,
			RepositoryBrowser repositoryBrowser, String searchResultsText) : 
			this(searchedItems, repositoryBrowser, searchResultsText, null)
		{
		}
		
		/// <summary>
		/// Builds one row per version from each ItemThumbnail in searchedItems. searchResultsText
		/// is stored before initForm so the summary label can be sized and shown.
		/// </summary>
		public RepositorySearchItemViewer(Sequence searchedItems,
			RepositoryBrowser repositoryBrowser, String searchResultsText, 
			RepositoryVersionReference whereUsedItemRvr) : base()
		{
			this.searchResultsText = searchResultsText;
			this.repositoryBrowser = repositoryBrowser;
			
			this.setLocalizationMode(2);
			
			initForm();
			this.setHelpID("RepositorySearchItemViewer");
			this.setLayout(0);
			
            searchItemList.removeAllItems();
            if(searchedItems != null && searchedItems.size() > 0)
            {
	            ForwardIterator i1 = searchedItems.start();  
	            while(i1.atEnd() == false)
	            {
		            // Elements must be ItemThumbnail. The cast sits outside the try below, so any
		            // other type ends the constructor with an exception.
		            ItemThumbnail itemThumbnail = (ItemThumbnail)i1.nextElement();
			            
				    // A failure while adding one item is swallowed so the remaining items still
				    // load; any rows already added for that item stay in the list.
				    try
				    {
					    addItem(itemThumbnail);
				    }
				    catch(System.Exception e)
				    {
				    }			    
			    }
			  }          
			  
            this.whereUsedItemRvr = whereUsedItemRvr;
            
            // Sorting also copies genericSearchListItems into the view; with no rows the list
            // stays empty.
            sortListItems(RepositorySearchItemViewer.ITEM_NAME_COLUMN_NUMBER, true);
            
            setContextMenuForSearchResultsList();
		}
		
		/// <summary>
		/// Plain search results with no summary text.
		/// </summary>
		public RepositorySearchItemViewer(Sequence searchedItems,
			RepositoryBrowser repositoryBrowser) : this(searchedItems, repositoryBrowser, null)
		{
		}
		
		/// <summary>
		/// Adds the caller's handler to the list's double-click event, alongside the
		/// onItemDoubleClick handler wired in initForm, so both receive the event.
		/// </summary>
		public virtual void addOnClickClick(EventHandler handler)
		{
		    searchItemList.addOnDoubleClick(handler);
		}
		
		/// <summary>
		/// Copies the stored rows into a new array in their current order. It returns null rather
		/// than an empty array when there are no rows, and SearchResultsDialogResultHandler caches
		/// whatever it returns.
		/// </summary>
		public virtual GenericListItem[] getSearchListItems()
		{
		    GenericListItem[] result = null;
		    if(genericSearchListItems != null && genericSearchListItems.size() > 0)
		    {
		        result = new GenericListItem[genericSearchListItems.size()] ;
		        
		        int index = 0 ;
		        ForwardIterator i1 = genericSearchListItems.start();
		        while(i1.atEnd() == false)
                {
                	GenericListItem genericListItem = (GenericListItem)i1.nextElement();
                	
                	result[index] = genericListItem;
                	index ++;
                }
		    }
		    
		    return result;
		}
		
		/// <summary>
		/// Adds one row per VersionThumbnail in the item's history; other history entries are
		/// skipped. Name, checked-out-by, checked-out-on and type come from the item and repeat on
		/// every version row, while version number and size come from each version. The row object
		/// is the ItemThumbnail, so later lookups return to the item and find the version by
		/// parsing the version column.
		/// </summary>
		public virtual void addItem(ItemThumbnail itemToAdd) 
		{
		    Sequence history = itemToAdd.getHistory();
            // A null or empty history returns early and adds no row.
            if(history == null || history.size() <= 0)
                return;
          
	        ForwardIterator i1 = history.start();
	        while(i1.atEnd() == false)
	        {
	            Object o = i1.nextElement();
	            if(o is VersionThumbnail == false)
	                continue;
	            
			    // A fresh array for each version, indexed by the column constants.
			    String[] subItems = new String[TOTAL_NUMBER_OF_COLUMNS];

               subItems[RepositorySearchItemViewer.ITEM_NAME_COLUMN_NUMBER] = itemToAdd.getName();
				    
               BoundUser lockUser = itemToAdd.getLockUser();
               // An empty string when the item is not checked out, so the comparator sees an empty
               // value instead of null.
               subItems[RepositorySearchItemViewer.CHECKED_OUT_BY_COLUMN_NUMBER] = 
                   lockUser == null ? "" : lockUser.toShortestString();
                   
			    Time checkOutTime = null;

			    // The lock time is converted to Time and stored as its ToString text.
			    // compareListItems later parses that text back with new Time, so the two formats
			    // must stay in step.
			    java.util.Date lockTimestamp = itemToAdd.getLockTimestamp();
				if(lockTimestamp != null) 
				{
					checkOutTime = TimeHelper.dateToTime(lockTimestamp);
				}
				
				subItems[RepositorySearchItemViewer.CHECKED_OUT_ON_COLUMN_NUMBER] = checkOutTime == null ? "" : checkOutTime.ToString();

			    // The type column shows a localized label for each item type; unknown types get
			    // the generic unknown-file label.
			    switch(itemToAdd.getItemType())
			    {
			    case RepositoryReference.TYPE_PART :
				    subItems[RepositorySearchItemViewer.ITEM_TYPE_COLUMN_NUMBER] = LString.getLocalizedString("FILETYPE_RENVONIX_DESIGN_PART"); 
				    break;
			    case RepositoryReference.TYPE_ASSEMBLY :
				    subItems[RepositorySearchItemViewer.ITEM_TYPE_COLUMN_NUMBER] = LString.getLocalizedString("FILETYPE_RENVONIX_DESIGN_ASSEMBLY"); 
			        break;
			    case RepositoryReference.TYPE_DRAWING :
				   subItems[RepositorySearchItemViewer.ITEM_TYPE_COLUMN_NUMBER]  = LString.getLocalizedString("FILETYPE_RENVONIX_DESIGN_DRAWING"); 
				    break;
			    case RepositoryReference.TYPE_SYMBOL :
				   subItems[RepositorySearchItemViewer.ITEM_TYPE_COLUMN_NUMBER]  = LString.getLocalizedString("FILETYPE_RENVONIX_DESIGN_CUSTOM_SYMBOL"); 
				    break;
			    case RepositoryReference.TYPE_EXTERNAL :
				   subItems[RepositorySearchItemViewer.ITEM_TYPE_COLUMN_NUMBER]  = LString.getLocalizedString("FILETYPE_RENVONIX_DESIGN_DEPOSITED_FILE"); 
				    break;				
			    case RepositoryReference.TYPE_BOM :
				   subItems[RepositorySearchItemViewer.ITEM_TYPE_COLUMN_NUMBER]  = LString.getLocalizedString("FILETYPE_RENVONIX_DESIGN_BILL_OF_MATERIALS"); 
				    break;				
			    case RepositoryReference.TYPE_SHEET_METAL :
				   subItems[RepositorySearchItemViewer.ITEM_TYPE_COLUMN_NUMBER]  = LString.getLocalizedString("FILETYPE_RENVONIX_DESIGN_SHEET_METAL_PART"); 
				    break;				
			    case RepositoryReference.TYPE_CATALOG_FEATURE :
				   subItems[RepositorySearchItemViewer.ITEM_TYPE_COLUMN_NUMBER]  = LString.getLocalizedString("FILETYPE_RENVONIX_DESIGN_PART_FEATURE"); 
				    break;				
			    case RepositoryReference.TYPE_SHEET_METAL_CATALOG_FEATURE :
				   subItems[RepositorySearchItemViewer.ITEM_TYPE_COLUMN_NUMBER]  = LString.getLocalizedString("FILETYPE_RENVONIX_DESIGN_SHEET_METAL_FEATURE"); 
				    break;				
			    default : 
				   subItems[RepositorySearchItemViewer.ITEM_TYPE_COLUMN_NUMBER]  = LString.getLocalizedString("FILETYPE_UNKNOWN"); 
				    break;
			    }
			    
			    long sizeInBytes = 0 ;
			    // The version ID is stored as text. getSelectedItem and the version and size
			    // comparisons parse it back with int.Parse.
			    subItems[RepositorySearchItemViewer.ITEM_VERSION_NUMBER_COLUMN_NUMBER] = 
				    ((VersionThumbnail)o).getVersionID().ToString(); 
                sizeInBytes = ((VersionThumbnail)o).getTotalSizeInBytes();
			    // The displayed size is formatted text from ControlTextFormatter, so the size sort
			    // does not use it and reloads the byte count instead.
			    subItems[RepositorySearchItemViewer.ITEM_SIZE_COLUMN_NUMBER] = 
				    ControlTextFormatter.getKBStringFromBytes(sizeInBytes); 


                GenericListItem genericListItem = new GenericListItem(itemToAdd, subItems);
                searchItemList.addItem(genericListItem);
                setImageForItem(genericListItem);
                // Created on the first row. Every row is kept here as well as in the view so it
                // can be re-sorted.
                if(genericSearchListItems == null)
                    genericSearchListItems = new Array();
                    
                genericSearchListItems.pushBack(genericListItem);
	        }		
		}

        /// <summary>
        /// Returns the thumbnail of the first selected row and writes that row's version number
        /// into versionNumber[0], so the caller must allocate at least one slot. It returns null
        /// and leaves versionNumber untouched when nothing is selected. The list is single-select,
        /// so the first selected row is the only one.
        /// </summary>
        public virtual ItemThumbnail getSelectedItem(int[] versionNumber)
        {
            ListItem[] selectedItems = searchItemList.getSelectedItems();
            if(selectedItems == null || selectedItems.Length <= 0)
                return null;

            GenericListItem glItem = (GenericListItem)selectedItems[0];

            // The version is read from the version column's subitem; the minus one skips the item
            // text held at element 0.
            versionNumber[0] = Int32.Parse(
                glItem.getSubItem(RepositorySearchItemViewer.ITEM_VERSION_NUMBER_COLUMN_NUMBER - 1));
            return (ItemThumbnail)glItem.getObject();
        }
		
		/// <summary>
		/// Shows this page in a modal dialog with a close button. With a location,
		/// LocatedSearchDialog moves itself to that point once its window handle exists; with null,
		/// a plain StandardDialog is used with no set position.
		/// </summary>
		public virtual void showPageModal(Point location)
		{
	        if(location != null) 
		    {
			    // searchDialog must be assigned before showDialog runs, because
			    // LocatedSearchDialog.onCreateHandle reaches the dialog through the viewer's
			    // field.
			    searchDialog = new LocatedSearchDialog(this, null, this, StandardDialog.CLOSE, location) ;
		    }
		    else 
		    {
			    searchDialog = new StandardDialog(null, this, StandardDialog.CLOSE);
		    }
		    
            // The result handler caches the current rows whether the dialog closes by OK or by
            // cancel.
            searchDialog.showDialog(repositoryBrowser, 
			    new SearchResultsDialogResultHandler(this));
            
        }
        
        public virtual void showPageModal()
        {
            showPageModal(null);
        }
        
        /// <summary>
        /// Context menu whose items call back into this viewer's private handlers by method name.
        /// </summary>
        private void setContextMenuForSearchResultsList()
        {
            SearchContextMenu contextMenu = new SearchContextMenu(this);
            searchItemList.setContextMenu(contextMenu);
        }

        /// <summary>
        /// Moves the repository browser to the selected row's folder and item. It first checks, in
        /// turn, that the hosting repository, the containing folder and the item still exist, and
        /// stops with a message at the first one that is missing. The wait cursor goes on the
        /// dialog when there is one and on the page otherwise, and finally restores it on the same
        /// target.
        /// </summary>
        private void onShowInRepository(object source, Event e) 
        {
            Cursor oldCursor = null ;

            // Saving the old cursor from the same target the wait cursor goes on lets finally put
            // it back there.
            if(searchDialog != null) 
            {
                oldCursor = searchDialog.getCursor();
                searchDialog.setCursor(Cursor.WAIT);
            }
            else 
            {
                oldCursor = this.getCursor();
                this.setCursor(Cursor.WAIT);
            }
            
            try
            {

                int[] versionNumber = new int[1];
                ItemThumbnail itemThumbnail = getSelectedItem(versionNumber);
                
                if(itemThumbnail != null)
                {
                    Thumbnail parentThumbnail = itemThumbnail.getParent() ;
                    String containingFolderReference = null;
                    // The containing folder is the parent's reference; an item without a parent
                    // uses its own reference.
                    if(parentThumbnail != null) 
                        containingFolderReference = parentThumbnail.getReference();
                    else
                        containingFolderReference = itemThumbnail.getReference();
                    // The repository identifier is taken from the item's own reference and used to
                    // find the hosting repository.
                    RepositoryReference repositoryReference = itemThumbnail.getRepositoryReference();
                    RepositoryIdentifier repositoryIdentifier = repositoryReference.getRepositoryIdentifier();
                    
                    RepositoryContext ctx = RepositoryContext.getSingleton();
                    
                    DesignRepositoryThumbnail repoHosting = 
                        ctx.getRepositoryThumbnail(repositoryIdentifier);
                    if(repoHosting == null) 
                    {
                         MessageBox.show(LString.getLocalizedString(
                             "DLG_RepositorySearchItemViewer_RepositoryNoLongerExists"));
                        return;
                    }
                    
                    FolderThumbnail folderThumbnail = ctx.getFolder(containingFolderReference);
                    if(folderThumbnail == null) 
                    {
                        MessageBox.show(LString.getLocalizedString(
                            "DLG_RepositorySearchItemViewer_FolderNoLongerExists"));
                        return;
                    }
                    
                    ItemThumbnail existingItem = ctx.getItemFromRepo(repositoryReference);
                    if(existingItem == null) 
                    {
                        MessageBox.show(LString.getLocalizedString(
                            "DLG_RepositorySearchItemViewer_ItemNoLongerExists"));
                        return;
                    }
                      
                    repositoryBrowser.setSelectedFolder(containingFolderReference);
                    repositoryBrowser.setSelectedItem(repositoryReference, true);
                }
            }
            catch(System.Exception ex)
            {
                // Any failure goes to the application's problem reporter, and finally still
                // restores the cursor.
                ApplicationContext.getSingleton().getProblemReporter().report(ThrowableWrapper.wrapThrowable(ex));
            }
            finally
            {
                if(searchDialog != null) 
                    searchDialog.setCursor(oldCursor);
                else
                    this.setCursor(oldCursor);
            }
        }
        
        /// <summary>
        /// True only when exactly one row is selected; this decides which context-menu items are
        /// enabled.
        /// </summary>
        private bool isSingleItemSelected()
        {
            ListItem[] selectedItems = searchItemList.getSelectedItems();
            bool result = 
                (selectedItems != null && selectedItems.Length == 1) ? true : false;
                
            return result;
        }
        
        /// <summary>
        /// Each where-used menu handler passes its own search type to onWhereUsed.
        /// </summary>
        private void onWhereUsedImmediateParentAsm(object source, Event e) 
        {
            onWhereUsed(RepositorySearchPage.SEARCH_TYPE_CF_IMMEDIATE_PARENT_ASM);
        }
        private void onWhereUsedTopLevelAsm(object source, Event e) 
        {
            onWhereUsed(RepositorySearchPage.SEARCH_TYPE_CF_TOP_LEVEL_ASM);
        }
        private void onWhereUsedDrawings(object source, Event e) 
        {
            onWhereUsed(RepositorySearchPage.SEARCH_TYPE_CF_DRAWINGS); 
        }
        private void onWhereUsedBoms(object source, Event e) 
        {
            onWhereUsed(RepositorySearchPage.SEARCH_TYPE_CF_BOMS); 
        }

        /// <summary>
        /// Runs a where-used search for the selected row's version. The user first picks
        /// repositories in a modal RepositorySearchPage dialog, whose result handler writes the
        /// choice into repositoryToSearch[0]; cancel or an empty choice ends the search here.
        /// Results open in a new viewer titled with the item name; otherwise a type-specific error
        /// box is shown. Finally restores the cursor saved from this page on both the page and the
        /// browser.
        /// </summary>
        private void onWhereUsed(int whereUsedID) 
        {
            Cursor oldCursor = this.getCursor();
            
            try
            {

                int[] selectedVersionID = new int[1];
                ItemThumbnail selectedItem = getSelectedItem(selectedVersionID);
                if(selectedItem != null)
                {
                    // Reference to the exact version on the selected row, built from the item's
                    // repository reference and the parsed version number.
                    RepositoryVersionReference selectedVersion = 
                        new RepositoryVersionReference(
                            selectedItem.getRepositoryReference(), selectedVersionID[0]);
               
                    // A one-element array lets the dialog result handler hand the chosen
                    // repositories back to this method.
                    Sequence[] repositoryToSearch = new Sequence[1] ;
                    RepositorySearchPage searchPage = new RepositorySearchPage(null, true);
                    StandardDialog selectRepositoryDialog = new StandardDialog(this.getForm(), searchPage);
                
                    repositoryToSearch[0] = null;
                    searchPage.setParentDialog(selectRepositoryDialog);
				    // showDialog is modal, so repositoryToSearch[0] has been filled in by the time
				    // it returns.
				    selectRepositoryDialog.showDialog(this.getForm(), 
					    new RepositorySelectionDialogResultHandler(this, repositoryToSearch, searchPage));
            
				    // Null means the dialog was cancelled and an empty sequence means nothing was
				    // chosen; both end the search without a message.
				    if(repositoryToSearch[0] == null || repositoryToSearch[0].size() <= 0)
					    return;
		
                    // The wait cursor is set only after the repository dialog closes, so it does
                    // not show while the user is choosing.
                    Cursor waitCursor = RepositorySearchPage.getSearchWaitCursor();
                    this.setCursor(waitCursor);
                    repositoryBrowser.setCursor(waitCursor);
                    
                    Sequence searchedItems = RepositoryContext.getSingleton().
                        whereUsed(repositoryToSearch[0], 
                            selectedVersion, -1, true, true,
                            whereUsedID) ;               


                    // Null or empty results go to the error branch below.
                    if(searchedItems != null && searchedItems.size() > 0) 
                    {
                        // Builds the summary label as count, phrase, name. Example: three BOM hits
                        // on an item named Bracket give "3 " plus the plural BOMs phrase plus "
                        // Bracket", and a single hit uses the singular phrase.
                        // searchThumbnailName, the item name followed by a used-in phrase, becomes
                        // the new window title.
                        String foundCount = searchedItems.size() + " ";
					    String searchThumbnailName = selectedItem.getName() + " ";

                        bool foundMany = searchedItems.size() > 1 ? true : false;
                        
                        switch(whereUsedID) 
                        {
                            case RepositorySearchPage.SEARCH_TYPE_CF_BOMS :
					        {			
						        searchThumbnailName += 
						            LString.getLocalizedString("RepositorySearch_WhereUsed_IsUsedInFollowing_BOMs");
                                foundCount += foundMany ? 
                                    LString.getLocalizedString("DLG_RepositorySearchItemViewer_WhereUsed_BOMs_Contain") :
                                    LString.getLocalizedString("DLG_RepositorySearchItemViewer_WhereUsed_BOM_Contains");                                    
					            break;
					        }
                            case RepositorySearchPage.SEARCH_TYPE_CF_DRAWINGS :
					        { 			
						        searchThumbnailName += 
						            LString.getLocalizedString("RepositorySearch_WhereUsed_IsUsedInFollowing_Drawings");
                                foundCount += foundMany ? 
                                    LString.getLocalizedString("DLG_RepositorySearchItemViewer_WhereUsed_Drawings_Contain") :
                                    LString.getLocalizedString("DLG_RepositorySearchItemViewer_WhereUsed_Drawing_Contains");                                    
            				    break;
				            }
                            case RepositorySearchPage.SEARCH_TYPE_CF_IMMEDIATE_PARENT_ASM :
					        {
						        searchThumbnailName += 
						            LString.getLocalizedString("RepositorySearch_WhereUsed_IsUsedInFollowing_ImmediateAsm");
                                foundCount += foundMany ?
                                    LString.getLocalizedString("DLG_RepositorySearchItemViewer_WhereUsed_PrimaryParentAssemblies_Contain") :
                                    LString.getLocalizedString("DLG_RepositorySearchItemViewer_WhereUsed_PrimaryParentAssembly_Contains");                                    
            					break;
            				}
                            case RepositorySearchPage.SEARCH_TYPE_CF_TOP_LEVEL_ASM :
					        { 			
						        searchThumbnailName += 
						            LString.getLocalizedString("RepositorySearch_WhereUsed_IsUsedInFollowing_TopLevel");
                                foundCount += foundMany ?
                                    LString.getLocalizedString("DLG_RepositorySearchItemViewer_WhereUsed_TopLevelAsms_Contain") :
                                    LString.getLocalizedString("DLG_RepositorySearchItemViewer_WhereUsed_TopLevelAsm_Contains");                                    
            					break;
				            }
                            // Other search types leave both strings as just the count or the name
                            // plus a trailing space.
                            default :
	                            break;
                        }

                        foundCount += " " + selectedItem.getName(); 
                        
                        // The nested viewer keeps the selected version as its where-used reference
                        // and shares this viewer's browser.
                        RepositorySearchItemViewer searchItemViewer = 
                            new RepositorySearchItemViewer(
                                searchedItems, repositoryBrowser, foundCount, 
                                selectedVersion);
                        searchItemViewer.setText(searchThumbnailName);
                        searchItemViewer.setIgnorePlacement(false);
                        Point newLocation = null ;
                        // The new dialog is offset 30 pixels right and down from the current
                        // dialog. With no current dialog, the location stays null and
                        // showPageModal uses a plain dialog.
                        if(searchDialog != null) 
					    {
						    Point currentLocation = searchDialog.getLocation();
						    newLocation = 
							    new Point(
								    currentLocation.x + NEW_SEARCH_DIALOG_LOCATION_OFFSET_X, 
								    currentLocation.y + NEW_SEARCH_DIALOG_LOCATION_OFFSET_Y);
					    }

                        // Modal, so the finally block below runs only after the nested dialog
                        // closes.
                        searchItemViewer.showPageModal(newLocation);
                    }
                    else
                    {
                        // No results: the message text is chosen by search type.
                        String errMsg = null ;
                        switch(whereUsedID) 
                        {
                            case RepositorySearchPage.SEARCH_TYPE_CF_BOMS :
					        {
                                errMsg = LString.getLocalizedString("DLG_RepositorySearchItemViewer_WhereUsed_Boms_Error");
					            break ;
					        }
                            case RepositorySearchPage.SEARCH_TYPE_CF_DRAWINGS :
					        {
                                errMsg = LString.getLocalizedString("DLG_RepositorySearchItemViewer_WhereUsed_Drawings_Error");
					            break ;
					        }
                            case RepositorySearchPage.SEARCH_TYPE_CF_IMMEDIATE_PARENT_ASM :
					        {
                                errMsg = LString.getLocalizedString("DLG_RepositorySearchItemViewer_WhereUsed_ImmediateParents_Error");
					            break ;
					        }
                            case RepositorySearchPage.SEARCH_TYPE_CF_TOP_LEVEL_ASM:
					        {
                                errMsg = LString.getLocalizedString("DLG_RepositorySearchItemViewer_WhereUsed_TopLevel_Error");
					            break ;
					        }
                            default :
	                            break;
                        }

                        MessageBox.show(errMsg, 
                            LString.getLocalizedString("DLG_RepositorySearchItemViewer_WhereUsed_Error_Title"),
                            MessageBox.OK);
                    }
                }
            }
            catch(System.Exception e)
            {
                // Failures are reported through ApplicationContext.report, and finally restores
                // the cursor.
                ApplicationContext.report(ThrowableWrapper.wrapThrowable(e));
            }
            finally
            {
                // The browser also gets the page's saved cursor back, since both were set to the
                // wait cursor.
                this.setCursor(oldCursor);
                repositoryBrowser.setCursor(oldCursor);
            }
        }
        
        /// <summary>
        /// Opens a ConstituentsPage for the selected item over the browser. It does nothing with no
        /// selection and reports any exception.
        /// </summary>
        private void onShowConstituents(object source, Event e) 
        {
            try
            {

                int[] versionNumber = new int[1];
                ItemThumbnail itemThumbnail = getSelectedItem(versionNumber);
                
                if(itemThumbnail != null)
                {
                    ConstituentsPage constituentsPage = 
                        new ConstituentsPage(
                            ClientContext.getSingleton().getUserContext(), itemThumbnail);
                    constituentsPage.showPage(repositoryBrowser);
                }
            }
            catch(System.Exception ex)
            {
                ApplicationContext.getSingleton();
                ApplicationContext.report(ThrowableWrapper.wrapThrowable(ex));
            }
        }
        
         /// <summary>
         /// Looks up the repository that holds the selected item and asks RepositoryCommandFactory
         /// to show the item's notes.
         /// </summary>
         private void onViewNotes(object source, Event e) 
        {
            try
            {

                int[] versionNumber = new int[1];
                ItemThumbnail itemThumbnail = getSelectedItem(versionNumber);
                
                if(itemThumbnail != null)
                {
                    IRepository repository = 
                        RepositoryContext.getSingleton().getRepository(
                            itemThumbnail.getRepositoryReference().getRepositoryIdentifier());

                    RepositoryCommandFactory.doViewNotes(itemThumbnail, repository, repositoryBrowser, true);
                }
            }
            catch(System.Exception ex)
            {
                ApplicationContext.getSingleton();
                ApplicationContext.report(ThrowableWrapper.wrapThrowable(ex));
            }
        }
        
        /// <summary>
        /// Shows item-level properties; the version number from the row is not used here.
        /// </summary>
        private void onItemProperties(object source, Event e) 
        {
            try
            {

                int[] versionNumber = new int[1];
                ItemThumbnail itemThumbnail = getSelectedItem(versionNumber);
                
                if(itemThumbnail != null)
                {
                    RepositoryCommandFactory.showPropertiesForItemThumbnail(
                        itemThumbnail, repositoryBrowser, true);
                }
            }
            catch(System.Exception ex)
            {
                ApplicationContext.getSingleton();
                ApplicationContext.report(ThrowableWrapper.wrapThrowable(ex));
            }
        }
        
        /// <summary>
        /// Shows properties for the version on the selected row, found on the item by its ID.
        /// Nothing happens if that version is not found.
        /// </summary>
        private void onVersionProperties(object source, Event e) 
        {
            try
            {

                int[] versionNumber = new int[1];
                ItemThumbnail itemThumbnail = getSelectedItem(versionNumber);
                
                if(itemThumbnail != null)
                {
                    // The version comes from the row's version column, so the properties match the
                    // row clicked even when the item has several versions listed.
                    VersionThumbnail versionThumbnail = itemThumbnail.getVersionForID(versionNumber[0]);
                    if(itemThumbnail != null && versionThumbnail != null)
                    {
                        RepositoryCommandFactory.showPropertiesForVersionThumbnail(
                            itemThumbnail, versionThumbnail, repositoryBrowser, true);
                    }
                }
            }
            catch(System.Exception ex)
            {
                ApplicationContext.getSingleton();
                ApplicationContext.report(ThrowableWrapper.wrapThrowable(ex));
            }
        }
        
        /// <summary>
        /// Sorts by the clicked column. Clicking the column already sorted flips the direction,
        /// while a different column keeps the current direction. Every header is reset to plain
        /// text and only the sorted one gets the ^ or v suffix. Example: with name sorted
        /// ascending, clicking name again sorts descending and the header ends in " v". Exceptions
        /// are ignored and the cursor is restored.
        /// </summary>
        private void onColumnClick(object source, ColumnClickEvent e) 
        {
            Cursor me = this.getCursor();
            try
            {
                this.setCursor(Cursor.WAIT);
                
                // selectedColumn starts at 0 with ascending true, so the first click on the name
                // header flips to descending.
                if(selectedColumn == e.column)
                    ascending = !ascending;
                        
	            sortListItems(e.column, ascending);
	            selectedColumn = e.column;
	            
	            // Resetting every header removes the marker from the previously sorted column.
	            columns[RepositorySearchItemViewer.ITEM_NAME_COLUMN_NUMBER].setText(RepositorySearchItemViewer.ITEM_NAME_COLUMN_TEXT);
		        columns[RepositorySearchItemViewer.ITEM_VERSION_NUMBER_COLUMN_NUMBER].setText(RepositorySearchItemViewer.ITEM_VERSION_NUMBER_COLUMN_TEXT);
		        columns[RepositorySearchItemViewer.CHECKED_OUT_BY_COLUMN_NUMBER].setText(RepositorySearchItemViewer.CHECKED_OUT_BY_COLUMN_TEXT);
		        columns[RepositorySearchItemViewer.CHECKED_OUT_ON_COLUMN_NUMBER].setText(RepositorySearchItemViewer.CHECKED_OUT_ON_COLUMN_TEXT);
		        columns[RepositorySearchItemViewer.ITEM_SIZE_COLUMN_NUMBER].setText(RepositorySearchItemViewer.ITEM_SIZE_COLUMN_TEXT);
		        columns[RepositorySearchItemViewer.ITEM_TYPE_COLUMN_NUMBER].setText(RepositorySearchItemViewer.ITEM_TYPE_COLUMN_TEXT);

	            // The marker reflects ascending after any flip above.
	            columns[e.column].setText(columns[e.column].getText() + 
		            (ascending ? 
			            RepositorySearchItemViewer.SORTED_ASCENDING_COLUMN : 
			            RepositorySearchItemViewer.SORTED_DESCENDING_COLUMN));
            }
            catch(Exception ex)
            {
            }
            finally
            {
                this.setCursor(me);
            }
        }


        /// <summary>
        /// The open read-only menu item and a double-click both go through openSelectedItem.
        /// </summary>
        private void onOpenReadOnly(object source, Event e) 
        {
            openSelectedItem();
        }

        private void onItemDoubleClick(object sender, Event e) 
        {
            openSelectedItem();
        }
        
        
        /// <summary>
        /// Runs OpenSelectedItemCommand, which launches an editor for the selected row's version;
        /// its isAvailable always returns true.
        /// </summary>
        private void openSelectedItem()
        {
            RepositoryBrowser bBrowser = repositoryBrowser;
            MenuCommand command = new OpenSelectedItemCommand(this, bBrowser);
            
            if(command.isAvailable())
                command.execute();
        }
        
       /// <summary>
       /// Returns a negative value, zero or a positive value when left comes before, equals or
       /// comes after right in ascending order on the given column. Text columns compare
       /// upper-cased strings, version and date columns put empty values first and then compare
       /// parsed values, and size compares stored byte counts. Parse failures and unknown columns
       /// throw, and ListItemComparator turns any throw into false.
       /// </summary>
       private int compareListItems(
            GenericListItem left, GenericListItem right, int column)
        {
            int result = 0;

            switch(column)
            {
	        // The name is the item text, not a subitem.
	        case ITEM_NAME_COLUMN_NUMBER : 
		        String name1 = left.getText().ToUpper();
		        String rightName = right.getText().ToUpper();
		        result = StringUtil.compare(name1, rightName);
		        break;
	        case ITEM_VERSION_NUMBER_COLUMN_NUMBER : 
		        String version1 = left.getSubItem(RepositorySearchItemViewer.ITEM_VERSION_NUMBER_COLUMN_NUMBER - 1);
		        String version2 = right.getSubItem(RepositorySearchItemViewer.ITEM_VERSION_NUMBER_COLUMN_NUMBER - 1);
		
		        // Empty version strings: two empty values are equal, and an empty value sorts
		        // before a non-empty one. Example: "" against "4" returns -1, and "4" against ""
		        // returns 1.
		        if(version1 == null || version1.Length <= 0)
		        { 
			        if(version2 == null || version2.Length <= 0)
				        return 0;
		        }

		        if(version1 == null || version1.Length <= 0)
			        return -1;
		        if(version2 == null || version2.Length <= 0)
			        return 1; 
		
		        // Compared as numbers so version 10 sorts after 9, which a plain string comparison
		        // would not do.
		        int version1Int = int.Parse(version1) ;
		        int version2Int = int.Parse(version2) ;
		        result = (version1Int < version2Int ? -1 : (version1Int == version2Int ? 0 : 1));
		
		        break;
	        case CHECKED_OUT_BY_COLUMN_NUMBER :
		        String checkOutBy1 = 
			        left.getSubItem(RepositorySearchItemViewer.CHECKED_OUT_BY_COLUMN_NUMBER - 1).ToUpper();
		        String checkOutBy2 = 
			        right.getSubItem(RepositorySearchItemViewer.CHECKED_OUT_BY_COLUMN_NUMBER - 1).ToUpper();
		        result = StringUtil.compare(checkOutBy1, checkOutBy2);
		        break;
	        case CHECKED_OUT_ON_COLUMN_NUMBER:
		        String checkOutOn1 = left.getSubItem(RepositorySearchItemViewer.CHECKED_OUT_ON_COLUMN_NUMBER - 1);
		        String checkOutOn2 = right.getSubItem(RepositorySearchItemViewer.CHECKED_OUT_ON_COLUMN_NUMBER - 1);
		
		        // The same empty-first rule as the version column.
		        if(checkOutOn1 == null || checkOutOn1.Length <= 0)
		        { 
			        if(checkOutOn2 == null || checkOutOn2.Length <= 0)
				        return 0;
		        }
		
		        if(checkOutOn1 == null || checkOutOn1.Length <= 0)
			        return -1;
		        if(checkOutOn2 == null || checkOutOn2.Length <= 0)
			        return 1; 

                // Rebuilds Time values from the text written by addItem and compares them as times
                // rather than as strings.
                Time locktime1 = new Time(checkOutOn1);
                Time locktime2 = new Time(checkOutOn2);
                result = locktime1.compareTo(locktime2);
		        break;

	        // Size uses the byte count of the version found by the row's version ID, not the
	        // formatted KB text, so the order follows actual bytes rather than the displayed
	        // string.
	        case ITEM_SIZE_COLUMN_NUMBER:
		        int version1ID = int.Parse(
			        left.getSubItem(RepositorySearchItemViewer.ITEM_VERSION_NUMBER_COLUMN_NUMBER - 1));
		        int version2ID = int.Parse(
			        right.getSubItem(RepositorySearchItemViewer.ITEM_VERSION_NUMBER_COLUMN_NUMBER - 1));
		        ItemThumbnail item1thumbnail = (ItemThumbnail)left.getObject();
		        ItemThumbnail item2thumbnail = (ItemThumbnail)right.getObject();
		        VersionThumbnail version1thumbnail = item1thumbnail.getVersionForID(version1ID);
		        VersionThumbnail version2thumbnail = item2thumbnail.getVersionForID(version2ID);
                long version1Size = version1thumbnail.getTotalSizeInBytes();
                long version2Size = version2thumbnail.getTotalSizeInBytes();
		        result = (version1Size < version2Size ? -1 : (version1Size == version2Size ? 0 : 1));
		
		        break;

	        case ITEM_TYPE_COLUMN_NUMBER:
		        String item1Type = left.getSubItem(RepositorySearchItemViewer.ITEM_TYPE_COLUMN_NUMBER - 1).ToUpper();
		        String item2Type = right.getSubItem(RepositorySearchItemViewer.ITEM_TYPE_COLUMN_NUMBER - 1).ToUpper();
		        result = StringUtil.compare(item1Type, item2Type);
		        break;

 		        default : 
		        // A column outside the six known positions.
		        throw new RepositoryException("ERR_REPO_INVALID_COLUMN_NUMBER", new java.lang.Integer(column));
            }
            
            return result;
        }
        
        /// <summary>
        /// Sets the row's image index from its item type. Most types map to a localized icon index;
        /// deposited files use the shell icon for their extension, cached in
        /// extensionToImageIndexMap. Unmatched types, a failed icon lookup and any exception fall
        /// back to the unknown icon. The index is applied in finally whenever the row is non-null;
        /// a row whose object is null gets -1.
        /// </summary>
        private void setImageForItem(GenericListItem item)
        {
            int imageIndex = -1;
	        try 
	        {
		        if(item != null)
		        {
			        ItemThumbnail itemThumbnail = (ItemThumbnail)item.getObject();
			        if(itemThumbnail != null) 
			        {
				        switch(itemThumbnail.getItemType()) 
				        {
				        case RepositoryReference.TYPE_ASSEMBLY :
					        imageIndex = LInteger.getLocalizedInteger("REPO_UI_ASSEMBLY_ICON");
					        break;
				        case RepositoryReference.TYPE_BOM :
					        imageIndex = LInteger.getLocalizedInteger("REPO_UI_BOM_ICON");
					        break;
				        case RepositoryReference.TYPE_CATALOG_FEATURE :
					        imageIndex = LInteger.getLocalizedInteger("REPO_UI_CF_PART_ICON");
					        break;
				        case RepositoryReference.TYPE_DRAWING :
					        imageIndex = LInteger.getLocalizedInteger("REPO_UI_DRAWING_ICON");
					        break;
				        case RepositoryReference.TYPE_EXTERNAL :
				        {
					        String itemName = itemThumbnail.getName();
					        // The extension comes from the item name. A name without one skips the
					        // shell lookup and ends with the unknown icon.
					        String itemExtension  = com.ms.wfc.io.File.getExtension(itemName);

					        if(itemExtension != null && itemExtension.Length > 0) 
					        {
						        // A cache hit reuses the index of the icon already added for this
						        // extension.
						        java.lang.Integer iconIndex = (java.lang.Integer)extensionToImageIndexMap.get(itemExtension);
						        if(iconIndex == null) 
						        {
							        // The shell is asked about a made-up file name with the same
							        // extension; with SHGFI_USEFILEATTRIBUTES no real file has to
							        // exist.
							        String tempFileName = "temp" + itemExtension;
							        SHFILEINFO rShellInfo = new SHFILEINFO();

                                    // SHGFI_ICON | SHGFI_SMALLICON | SHGFI_USEFILEATTRIBUTES
                                    int iconSize = 0x100 | 0x1 | 0x10;
                                    int result = Shell32.SHGetFileInfo(
                                        tempFileName,
                                        0x80 /* FILE_ATTRIBUTE_NORMAL */,
                                        rShellInfo, 
                                        DllLib.sizeOf(java.lang.Class.FromType(typeof(SHFILEINFO))),
                                        iconSize);

							        // Nonzero means the shell returned an icon, which is appended
							        // to the image list and its new index cached. On zero,
							        // imageIndex stays -1 and the unknown icon is used below;
							        // nothing is cached, so the next item with that extension
							        // tries again.
							        if(result != 0) 
							        {
                                        Icon iconImage = new Icon(rShellInfo.hIcon);
								        imageIndex = searchItemImageList.addImage(iconImage) ;
								        extensionToImageIndexMap.put(itemExtension,
									        new java.lang.Integer(imageIndex));
							        }
						        }
						        else 
						        {
							        imageIndex = iconIndex.intValue();
						        }
					        }

					        break;
				        }
				        case RepositoryReference.TYPE_PART :
					        imageIndex = LInteger.getLocalizedInteger("REPO_UI_PART_ICON");
					        break;
				        case RepositoryReference.TYPE_SHEET_METAL :
					        imageIndex = LInteger.getLocalizedInteger("REPO_UI_CF_SHEET_METAL_ICON");
					        break;
				        // Sheet-metal parts and sheet-metal catalog features share one icon key.
				        case RepositoryReference.TYPE_SHEET_METAL_CATALOG_FEATURE :
					        imageIndex = LInteger.getLocalizedInteger("REPO_UI_CF_SHEET_METAL_ICON");
					        break;
				        case RepositoryReference.TYPE_SYMBOL :
					        imageIndex = LInteger.getLocalizedInteger("REPO_UI_SYMBOL_ICON");

					        break;
				        }
                    

				        // Covers types not in the switch, and deposited files with no extension or
				        // no shell icon.
				        if(imageIndex == -1)
					        imageIndex = LInteger.getLocalizedInteger("REPO_UI_UNKNOWN_ICON");
			        }
		        }
	        }
	        catch(Exception e) 
	        {
		        imageIndex = LInteger.getLocalizedInteger("REPO_UI_UNKNOWN_ICON");
	        }
	        finally
	        {
			    if(item != null)
				    item.setImageIndex(imageIndex);
		    }
        }
        
        /// <summary>
        /// Sorts genericSearchListItems in place with ListItemComparator, then replaces the view's
        /// items with a copy of it. A sort exception is ignored, but finally still refreshes the
        /// view with whatever order the array is in. Does nothing when there are no rows.
        /// </summary>
        private void sortListItems(int column, bool ascendingLocal)
        {
            if(genericSearchListItems != null && genericSearchListItems.size() > 0) 
            {
		        try
		        {
			        // The JGL sort takes the predicate as a less-than test, which
			        // ListItemComparator provides for the chosen column and direction.
			        com.fenvovio.jgl.algorithms.Sorting.sort(genericSearchListItems, new ListItemComparator(this, ascendingLocal, column));
		        }
		        catch(Exception e) 
		        {
		        }
		        finally
		        {
			        // A copy is needed because setItems takes a GenericListItem array while the
			        // rows live in the JGL Array.
			        GenericListItem[] arrayGenericSearchListItems = 
				        new GenericListItem[genericSearchListItems.size()];
			        genericSearchListItems.copyTo(arrayGenericSearchListItems); 
			        searchItemList.setItems(arrayGenericSearchListItems);
			    }
            }
        }
		
		/// <summary>
		/// Builds the page: title and size, the report-style single-select list with its image
		/// lists and six columns, the event handlers, and the summary label below the list.
		/// </summary>
		private void initForm()
		{
			this.setText(LString.getLocalizedString("DLG_RepositorySearchItemViewer_Title")); 
			this.setSize(new Point(675,230));
			this.setStartPosition(FormStartPosition.CENTER_SCREEN);

			// searchItemList   
			searchItemList.setControlID("Search Results");
			searchItemList.setSize(new Point(675, 200));
			searchItemList.setView(com.ms.wfc.ui.View.REPORT);
			searchItemList.setFullRowSelect(true);
			// Single selection keeps getSelectedItem's use of the first selected row unambiguous.
			searchItemList.setMultiSelect(false);
			searchItemList.setLabelEdit(false);
			searchItemList.setHideSelection(false);
			searchItemList.setBorderStyle(BorderStyle.FIXED_SINGLE);
			// Both image lists are the localized repository icon list, which setImageForItem also
			// extends with shell icons.
			searchItemList.setSmallImageList(searchItemImageList);
	        searchItemList.setLargeImageList(searchItemImageList);
			

	        // Columns are added in the same order as the column constants; changing the order
	        // would make e.column, the columns array and the row arrays disagree. The name header
	        // starts with the ascending marker because the constructors sort by name first.
	        columns[RepositorySearchItemViewer.ITEM_NAME_COLUMN_NUMBER] =
		        searchItemList.addColumn(
		            RepositorySearchItemViewer.ITEM_NAME_COLUMN_TEXT + RepositorySearchItemViewer.SORTED_ASCENDING_COLUMN, 
			        150, HorizontalAlignment.LEFT);
	        columns[RepositorySearchItemViewer.ITEM_TYPE_COLUMN_NUMBER] =
		        searchItemList.addColumn(
		            RepositorySearchItemViewer.ITEM_TYPE_COLUMN_TEXT, 
			        160, HorizontalAlignment.LEFT);
	        columns[RepositorySearchItemViewer.ITEM_VERSION_NUMBER_COLUMN_NUMBER] = 
		        searchItemList.addColumn(
		            RepositorySearchItemViewer.ITEM_VERSION_NUMBER_COLUMN_TEXT, 
			        80, HorizontalAlignment.CENTER);
	        columns[RepositorySearchItemViewer.CHECKED_OUT_BY_COLUMN_NUMBER] =
		        searchItemList.addColumn(
		            RepositorySearchItemViewer.CHECKED_OUT_BY_COLUMN_TEXT, 
			        100, HorizontalAlignment.LEFT);
	        columns[RepositorySearchItemViewer.CHECKED_OUT_ON_COLUMN_NUMBER] = 
		        searchItemList.addColumn(
		            RepositorySearchItemViewer.CHECKED_OUT_ON_COLUMN_TEXT, 
			        100, HorizontalAlignment.LEFT);
	        columns[RepositorySearchItemViewer.ITEM_SIZE_COLUMN_NUMBER] =
		        searchItemList.addColumn(
		            RepositorySearchItemViewer.ITEM_SIZE_COLUMN_TEXT, 
			        60, HorizontalAlignment.RIGHT); 

	        // Handlers are bound by method name, so renaming onColumnClick or onItemDoubleClick
	        // breaks these bindings.
	        searchItemList.addOnColumnClick(new ColumnClickEventHandler(this, "onColumnClick"));
	        searchItemList.addOnDoubleClick(new EventHandler(this, "onItemDoubleClick"));
			
			searchResultsLabel.setControlID("searchResultsLabel");
			
			// The label sits 10 pixels below the list.
			searchResultsLabel.setLocation(searchItemList.getLeft(), 
			    searchItemList.getBottom() + 10);
			
            int labelWidth = 30 ;
            if(searchResultsText != null && searchResultsText.Length > 0) 
            {
                searchResultsLabel.setText(searchResultsText);
            
                // The width is a rough estimate of font size times character count; for example,
                // 40 characters in an 8-point font give 320. Without text, the label keeps a width
                // of 30 and is hidden.
                labelWidth = 
                    (int)searchResultsLabel.getFont().getSize() * searchResultsText.Length; 
                searchResultsLabel.setEnabled(true);
                searchResultsLabel.setVisible(true);
            }
            else 
            {
            	searchResultsLabel.setVisible(false);
            	searchResultsLabel.setEnabled(false);
            }
            searchResultsLabel.setSize(labelWidth, 17);
            
            this.setNewControls(new Control[] { searchItemList, searchResultsLabel 
		    });
        }
		

        /// <summary>
        /// Right-click menu for the result list. Its items are created once, and onPopup re-enables
        /// them from the current selection each time the menu opens.
        /// </summary>
        private class SearchContextMenu : ContextMenu
        {
		    private MenuItem openReadOnlyMenu = null ;
		    private MenuItem showInRepositoryMenu = null ;
		    private MenuItem whereUsedMenu = null ;
		    private MenuItem whereUsedTopLevelAsmMenu = null ;
		    private MenuItem whereUsedImmediateParentAsmMenu = null ;
		    private MenuItem whereUsedDrawings = null ;
		    private MenuItem whereUsedBoms = null ;
		    private MenuItem separator1 = null ;
		    private MenuItem separator2 = null ;
		    private MenuItem showConstituentsMenu = null ;
		    private MenuItem viewNotesMenu = null ;
		    private MenuItem itemPropertiesMenu = null ;
		    private MenuItem versionPropertiesMenu = null ;
            
		    /// <summary>
		    /// Viewer whose selection and handlers the menu uses.
		    /// </summary>
		    private RepositorySearchItemViewer externalForm;
		    
		    public SearchContextMenu(RepositorySearchItemViewer externalForm)
            {
                this.externalForm = externalForm;
                this.initialize();
            }
            
		    /// <summary>
		    /// Each action needs exactly one selected row. The where-used parent and its four
		    /// entries also need RepositoryCommandFactory.canEnableWhereUsed to accept the selected
		    /// thumbnail, which is null when nothing is selected.
		    /// </summary>
		    public override void onPopup(Event @event)
		    {
                bool isSingleItemSelected = externalForm.isSingleItemSelected();
                int[] versionNumber = new int[1];
                ItemThumbnail itemThumbnail = externalForm.getSelectedItem(versionNumber);
                bool canEnableWhereUsed = false ;
		        canEnableWhereUsed = RepositoryCommandFactory.canEnableWhereUsed(itemThumbnail);

                this.showInRepositoryMenu.setEnabled(isSingleItemSelected);
                this.whereUsedMenu.setEnabled((isSingleItemSelected && canEnableWhereUsed) ? true : false);
                this.whereUsedTopLevelAsmMenu.setEnabled((isSingleItemSelected && canEnableWhereUsed) ? true : false);
                this.whereUsedImmediateParentAsmMenu.setEnabled((isSingleItemSelected && canEnableWhereUsed) ? true : false);
                this.whereUsedDrawings.setEnabled((isSingleItemSelected && canEnableWhereUsed) ? true : false);
                this.whereUsedBoms.setEnabled((isSingleItemSelected && canEnableWhereUsed) ? true : false);
                this.openReadOnlyMenu.setEnabled(isSingleItemSelected);
                this.showConstituentsMenu.setEnabled(isSingleItemSelected);
                this.viewNotesMenu.setEnabled(isSingleItemSelected);
                this.itemPropertiesMenu.setEnabled(isSingleItemSelected);
                this.versionPropertiesMenu.setEnabled(isSingleItemSelected);
		        base.onPopup(@event);
		    }
		    
		    /// <summary>
		    /// The handlers name private methods on the viewer, so they run with the viewer as
		    /// their target. The where-used entry has no handler of its own and serves as the
		    /// submenu for the four search types.
		    /// </summary>
		    private void initialize()
		    {
		        openReadOnlyMenu = new MenuItem(
			        LString.getLocalizedString("DLG_RepositorySearchItemViewer_OpenReadOnly"), 
			        new EventHandler(this.externalForm, "onOpenReadOnly"));
			     separator1 = new MenuItem("-");
			     showInRepositoryMenu = new MenuItem( 
			        LString.getLocalizedString("DLG_RepositorySearchItemViewer_ShowInRepo"), 
			        new EventHandler(this.externalForm, "onShowInRepository"));
                whereUsedMenu = new MenuItem( 
			        LString.getLocalizedString("DLG_RepositorySearchItemViewer_WhereUsed"));
                whereUsedTopLevelAsmMenu = new MenuItem(
				    LString.getLocalizedString(
					    "DLG_RepositorySearchItemViewer_WhereUsed_TopLevel"), 
				    new EventHandler(this.externalForm, 
				            "onWhereUsedTopLevelAsm"));
                whereUsedImmediateParentAsmMenu = new MenuItem(
				    LString.getLocalizedString(
					    "DLG_RepositorySearchItemViewer_WhereUsed_ImmediateParents"), 
				    new EventHandler(this.externalForm, 
				            "onWhereUsedImmediateParentAsm"));
                whereUsedDrawings = new MenuItem(
				    LString.getLocalizedString(
					    "DLG_RepositorySearchItemViewer_WhereUsed_Drawings"), 
				    new EventHandler(this.externalForm, 
				            "onWhereUsedDrawings"));
                whereUsedBoms = new MenuItem(
				    LString.getLocalizedString(
					    "DLG_RepositorySearchItemViewer_WhereUsed_Boms"), 
				    new EventHandler(this.externalForm, 
				            "onWhereUsedBoms"));
                whereUsedMenu.setMenuItems(new MenuItem[] { 
				        whereUsedTopLevelAsmMenu, 
				        whereUsedImmediateParentAsmMenu, 
				        whereUsedDrawings, 
				        whereUsedBoms
			        });
                separator2 = new MenuItem("-");
                showConstituentsMenu = new MenuItem(
			        LString.getLocalizedString("DLG_RepositorySearchItemViewer_ShowConstituents"), 
			        new EventHandler(this.externalForm, "onShowConstituents"));
                viewNotesMenu = new MenuItem(
			        LString.getLocalizedString("DLG_RepositorySearchItemViewer_ViewNotes"), 
			        new EventHandler(this.externalForm, "onViewNotes"));
                itemPropertiesMenu = new MenuItem(
			        LString.getLocalizedString("DLG_RepositorySearchItemViewer_ItemProps"), 
			        new EventHandler(this.externalForm, "onItemProperties"));
                versionPropertiesMenu = new MenuItem(
			        LString.getLocalizedString("DLG_RepositorySearchItemViewer_VersionProps"), 
			        new EventHandler(this.externalForm, "onVersionProperties"));
                // Display order: open read-only, separator, show in repository, the where-used
                // submenu, separator, then constituents, notes and the two property pages.
                this.setMenuItems(new MenuItem[] { 
			         openReadOnlyMenu, 
			         separator1, 
			         showInRepositoryMenu,
			         whereUsedMenu,
			         separator2,
			         showConstituentsMenu,
			         viewNotesMenu,
			         itemPropertiesMenu,
			         versionPropertiesMenu
		        });
            }
	    }

        /// <summary>
        /// Dialog that moves itself to a given point once its window exists.
        /// </summary>
        public class LocatedSearchDialog : StandardDialog
        {
            private RepositorySearchItemViewer viewer;

            public readonly Point dialogLocation;
            
            /// <summary>
            /// The location is applied after base handle creation and goes through
            /// viewer.searchDialog, which showPageModal sets to this dialog before showing it.
            /// </summary>
            public override void onCreateHandle(Event @event)
            {
	            base.onCreateHandle(@event);
	
	            if(dialogLocation != null)
	            {
                    viewer.searchDialog.setLocation(dialogLocation);
	            }
            }
            public LocatedSearchDialog(RepositorySearchItemViewer viewer, Form parentForm, StandardPage page, int dialogType, 
                Point dialogLocation) : base(parentForm, page, dialogType)
            {
                this.viewer = viewer;
                this.dialogLocation = dialogLocation;
            }
        }

        /// <summary>
        /// Caches the viewer's current rows in RepositoryContext whichever way the dialog closes,
        /// so null is cached when there are no rows.
        /// </summary>
        public class SearchResultsDialogResultHandler : DialogResultHandler
        {
            private RepositorySearchItemViewer viewer;
            public override void onOk()
            {
                RepositoryContext.getSingleton().cacheLastSearchResults(
                    viewer.getSearchListItems());
            }
            public override void onCancel()
            {
                RepositoryContext.getSingleton().cacheLastSearchResults(
                    viewer.getSearchListItems());
            }

            public SearchResultsDialogResultHandler(RepositorySearchItemViewer viewer)
            {
                this.viewer = viewer;
            }
        }

        /// <summary>
        /// Passes the repositories chosen on the RepositorySearchPage back through the shared
        /// one-element array; cancel writes null so onWhereUsed stops.
        /// </summary>
        public class RepositorySelectionDialogResultHandler : DialogResultHandler
        {
            private RepositorySearchItemViewer viewer;

            public readonly RepositorySearchPage searchPage;

            public readonly Sequence[] repositoryToSearch;
            
            public override void onOk()
            {
		        // Read on OK only, from the page shown in the dialog.
		        repositoryToSearch[0] = searchPage.getSelectedRepositories();
            }
            public override void onCancel()
            {
		        repositoryToSearch[0] = null;
            }

            public RepositorySelectionDialogResultHandler(RepositorySearchItemViewer viewer, Sequence[] repositoryToSearch, 
                RepositorySearchPage searchPage)
            {
                this.viewer = viewer;
	            this.repositoryToSearch = repositoryToSearch;
	            this.searchPage = searchPage;
            }
        }

        /// <summary>
        /// Menu command that opens the selected row's item in an editor at that row's version, with
        /// a wait cursor on the browser.
        /// </summary>
        public class OpenSelectedItemCommand : MenuCommand
        {
            private RepositorySearchItemViewer viewer;

            public readonly RepositoryBrowser browser;

            public override void execute()
            {
		        Cursor oldCursor = browser.getCursor();
		        try
		        {
				    browser.setCursor(Cursor.WAIT);
				    int[] versionNumber = new int[1];
				    // When nothing is selected, itemThumbnail is null and versionNumber[0] stays
				    // 0.
				    ItemThumbnail itemThumbnail = viewer.getSelectedItem(versionNumber);
				    RepositoryCommandFactory.launchEditorForItem(
					    itemThumbnail, 
					    versionNumber[0], null, 
					    browser.getBusyBodyContextObject(), browser, true);
			    }
			    catch(Exception ex)
			    {
				    // Exceptions go to the problem reporter, and finally restores the browser's
				    // cursor.
				    ApplicationContext.getSingleton().getProblemReporter().report(ThrowableWrapper.wrapThrowable(ex));	
			    }
			    finally
			    {
			        browser.setCursor(oldCursor);
			    }
            }
            public override Alerter getAlerter()
            {
                return browser.getAlerter() ;
            }
            public override bool isAvailable()
            {
                // Always reports available, so openSelectedItem always calls execute.
                return true;
            }
            public OpenSelectedItemCommand(RepositorySearchItemViewer viewer, RepositoryBrowser browser)
            {
                this.viewer = viewer;
                this.browser = browser;
            }
        }

        /// <summary>
        /// Less-than predicate for the JGL sort, built on compareListItems.
        /// </summary>
        public class ListItemComparator : BinaryPredicate
        {
            private RepositorySearchItemViewer viewer;

            public readonly bool ascendingLocal;

            public readonly int column;
            public virtual bool execute(Object left, Object right)
            {
                bool result = false ;
                try 
                {
			        GenericListItem leftGenericItem = (GenericListItem)left ;
			        GenericListItem rightGenericItem = (GenericListItem)right;
				
			        // Ascending returns compare < 0. Descending computes compare <= 0 and negates
			        // it at the end, which amounts to compare > 0. Examples: a compare of -1 gives
			        // true ascending and false descending, and a compare of 1 gives false then
			        // true. Equal rows give false both ways, so neither direction reports an equal
			        // pair as ordered.
			        result = (ascendingLocal ? 
                        (viewer.compareListItems(leftGenericItem, rightGenericItem, column) < 0 ? true : false) : 
                        (viewer.compareListItems(leftGenericItem, rightGenericItem, column) <= 0 ? true : false)) ;
		        }
		        catch(Exception e)
		        {
		            // Any exception, such as an unparsable version, counts as not less, so the
		            // sort continues instead of failing.
		            return false;
		        }
		
                return ascendingLocal ? result : !result;
            }
            public ListItemComparator(RepositorySearchItemViewer viewer, bool ascendingLocal, int column)
            {
                this.viewer = viewer;
                this.ascendingLocal = ascendingLocal;
                this.column = column;
            }
        }
    }
}
