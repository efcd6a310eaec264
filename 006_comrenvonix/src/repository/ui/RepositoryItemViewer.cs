/*
 * Shows one repository folder as a sortable, filterable item list, or the recycle bin as a
 * separate list, next to optional preview, properties and version history panes and a quick search
 * and where-used toolbar. A folder picked in the attached RepositoryFolderViewer reaches
 * updateCurrentFolder, which shows the matching list and rebuilds it. Repository observers later
 * deliver IItemViewerEvent objects to update, which runs them against this viewer; the public add,
 * update, rename and remove methods then apply changes to the rows. currentFolderReference is the
 * shared key: an incremental change is applied only when its folder matches it. The selection
 * drives updateProperties and updateVersionHistory, and most changes end in alert, which notifies
 * the optional Alerter. Icon indexes come from determineImageIndex, which adds cache and note
 * offsets to a base index in the per-viewer image list.
 */
using System;
using System.IO;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;
using com.renvonix.admin;
using com.renvonix.client;
using com.renvonix.executive.locale;
using com.renvonix.repository;
using com.renvonix.repository.app;
using com.renvonix.repository.client;
using com.renvonix.ui;
using com.renvonix.utils;
using Array = com.fenvovio.jgl.Array;
using Guid = com.renvonix.utils.Guid;
using Enumeration = java.util.Enumeration;
using Integer = java.lang.Integer;
using Throwable = java.lang.Throwable;
using ApplicationContext = com.renvonix.utils.ApplicationContext;
using EventHandler = com.ms.wfc.core.EventHandler;
using String = System.String;
using Object = System.Object;

namespace com.renvonix.repository.ui
{
    public partial class RepositoryItemViewer : StandardUserControl, IExtendedObserver, IRepositoryItemViewer
    {
        /// <summary>
        /// Checkbox-style state images shared by every viewer. A row gets state index 0 when its
        /// item has a lock user and 1 otherwise.
        /// </summary>
        private static ImageList stateImageList = LImageList.getLocalizedImageList("CHECKBOXES");
        /// <summary>
        /// Per-extension record of image list positions, built by getSystemIconIndex and searched
        /// linearly by getCachedIconIndex. Being static, it lives as long as the type does.
        /// </summary>
        private static Array iconIndexCache = new Array();
        /// <summary>
        /// Shared placeholder that setPreview shows when a profile has no snapshot. setPreview
        /// never disposes it, because any viewer may be showing the same bitmap.
        /// </summary>
        private static Bitmap previewUnavailable = null;
        /// <summary>
        /// Overlay images that getSystemIconIndex draws over a system file icon to build its cache,
        /// caching, cached and note variants.
        /// </summary>
        private static Icon cacheOverlayIcon = null;
        private static Icon cachingOverlayIcon = null;
        private static Icon cachedOverlayIcon = null;
        private static Icon noteOverlayIcon = null;

        private const int BITMAPS_PER_ICON = 7;
        private const int MAX_PATH = 260;
        /// <summary>
        /// Offsets added to a base icon index. The cache status adds 0 to 3 and notes add
        /// NOTE_ICON_OFFSET, so each base is followed by eight images in all: base, cache, caching,
        /// cached, note, and the three cache states each combined with a note. getSystemIconIndex
        /// lays them out in that order.
        /// </summary>
        private const int CACHE_ICON_OFFSET = 1;
        private const int CACHING_ICON_OFFSET = 2;
        private const int CACHED_ICON_OFFSET = 3;
        private const int NOTE_ICON_OFFSET = 4;

        /// <summary>
        /// NOT_IN_CACHE serves two roles: it is the cache status forced for local repositories, and
        /// it is the zero offset that determineCacheIconOffset returns.
        /// </summary>
        private const int NOT_IN_CACHE = 0;
        /// <summary>
        /// Bit values of the profile's secureObjectType. passFilter tests them against filterMask
        /// with a bitwise AND, so a mask of PART_OBJECT_TYPE | DRAWING_OBJECT_TYPE (6) admits parts
        /// and drawings.
        /// </summary>
        private const int PART_OBJECT_TYPE = 2;
        private const int DRAWING_OBJECT_TYPE = 4;
        private const int SYMBOL_OBJECT_TYPE = 8;
        private const int UNKNOWN_OBJECT_TYPE = 32;
        private const int BOM_OBJECT_TYPE = 64;
        /// <summary>
        /// Bit values of the profile's subType. determineImageIndex compares them by equality, and
        /// passFilter tests them by bitwise AND against subtypeFilterMask.
        /// </summary>
        private const int ASSEMBLY_SUBTYPE = 2;
        private const int SHEET_METAL_SUBTYPE = 4;
        private const int CF_PART_SUBTYPE = 8;
        private const int CF_SHEET_METAL_SUBTYPE = 16;

        /// <summary>
        /// Base positions of the built-in icons in the localized image list. determineImageIndex
        /// adds the cache and note offsets to one of these.
        /// </summary>
        private static readonly int PART_ICON_INDEX = LInteger.getLocalizedInteger("REPO_UI_PART_ICON");
        private static readonly int ASSEMBLY_ICON_INDEX = LInteger.getLocalizedInteger("REPO_UI_ASSEMBLY_ICON");
        private static readonly int SHEET_METAL_ICON_INDEX = LInteger.getLocalizedInteger("REPO_UI_SHEET_METAL_ICON");
        private static readonly int CF_PART_ICON_INDEX = LInteger.getLocalizedInteger("REPO_UI_CF_PART_ICON");
        private static readonly int CF_SHEET_METAL_ICON_INDEX = LInteger.getLocalizedInteger("REPO_UI_CF_SHEET_METAL_ICON");
        private static readonly int DRAWING_ICON_INDEX = LInteger.getLocalizedInteger("REPO_UI_DRAWING_ICON");
        private static readonly int SYMBOL_ICON_INDEX = LInteger.getLocalizedInteger("REPO_UI_SYMBOL_ICON");
        private static readonly int UNKNOWN_ICON_INDEX = LInteger.getLocalizedInteger("REPO_UI_UNKNOWN_ICON");
        private static readonly int BOM_ICON_INDEX = LInteger.getLocalizedInteger("REPO_UI_BOM_ICON");

        private static readonly int CACHE_PART_ICON_INDEX;
        private static readonly int CACHE_ASSEMBLY_ICON_INDEX;
        private static readonly int CACHE_DRAWING_ICON_INDEX;
        private static readonly int CACHE_SYMBOL_ICON_INDEX;
        private static readonly int CACHE_UNKNOWN_ICON_INDEX;

        private static readonly int CACHING_PART_ICON_INDEX;
        private static readonly int CACHING_ASSEMBLY_ICON_INDEX;
        private static readonly int CACHING_DRAWING_ICON_INDEX;
        private static readonly int CACHING_SYMBOL_ICON_INDEX;
        private static readonly int CACHING_UNKNOWN_ICON_INDEX;

        private static readonly int CACHED_PART_ICON_INDEX;
        private static readonly int CACHED_ASSEMBLY_ICON_INDEX;
        private static readonly int CACHED_DRAWING_ICON_INDEX;
        private static readonly int CACHED_SYMBOL_ICON_INDEX;
        private static readonly int CACHED_UNKNOWN_ICON_INDEX;

        private ItemListAndSearchPage listsAndSearchPage = null;
        private FlatListView folderItemList;
        private FlatListView recycleBinList;
        private RepositoryFolderViewer folderViewer;
        private SplitViewer primarySplitter;
        private SplitViewer secondarySplitter;
        private SplitViewer properties;
        private ItemDescriptionPage descriptionPage;
        private PropertiesPage propertiesPage;
        private VersionHistoryPage versionHistoryPage;
        private ImageViewer pictureBox;
        /// <summary>
        /// Reference of the folder that the visible list belongs to; every incremental change is
        /// compared against it. beforeRefresh and clearList set it to null, so the next folder
        /// selection always reloads.
        /// </summary>
        private String currentFolderReference = "";
        /// <summary>
        /// References saved by beforeRefresh and selected again by afterRefresh across a reload.
        /// </summary>
        private RepositoryReference[] selectedItems;
        /// <summary>
        /// The item whose history the version history page last showed or requested.
        /// updateVersionHistory skips a second fetch for it. clearVersionHistory resets it, and so
        /// does an empty history arriving in updateItem.
        /// </summary>
        private RepositoryReference currentVersionHistoryReference;
        private RepositoryContext repositoryContext;
        private IBusyBodyContextObject busyBodyContextObject;
        private Guid browserID;
        /// <summary>
        /// Per-viewer icon list used by both lists. getSystemIconIndex appends eight images to it
        /// for each new extension.
        /// </summary>
        private ImageList imageList = LImageList.getLocalizedImageList("REPOSITORY_ICONS");
        /// <summary>
        /// A zero mask turns type filtering off; see passFilter for how the two masks combine.
        /// </summary>
        private int filterMask;             // controls items that may be shown in the FolderItemList
        private int subtypeFilterMask;      // controls items that may be shown in the FolderItemList
        private Alerter alerter;
        private ChangeContext changeContext;
        /// <summary>
        /// Handlers that alertFolderItemRefreshHandlers calls, in registration order, after the
        /// folder list is rebuilt or re-sorted.
        /// </summary>
        private SList refreshEventHandlerList = new SList();
        /// <summary>
        /// Sort direction and column, shared by onColumnClick, insertIntoFolderItemList and
        /// BinaryPredicateHelper. They start as ascending on column 0, which matches the marker
        /// initForm puts on the first header.
        /// </summary>
        private bool ascending = true;
        private int folderItemListSelectedColumn;
        /// <summary>
        /// Headers of the five folder list columns, filled by initForm. onColumnClick rewrites
        /// their texts to move the sort marker.
        /// </summary>
        private ColumnHeader[] columns = new ColumnHeader[5];
        /// <summary>
        /// Kept as a single instance so that setDragAndDrop removes exactly the delegate it added.
        /// </summary>
        private ItemDragEventHandler onItemDragEventHandler;
        /// <summary>
        /// Combined delegate that selectAll invokes after it selects every row.
        /// </summary>
        private EventHandler selectAllHandler;
        /// <summary>
        /// Fixed at construction. It shows or hides the search toolbar and places the lists at the
        /// top or 40 pixels down.
        /// </summary>
        private bool showSearchGUI = false;

        private static readonly String COLUMN_0_TEXT = LString.getLocalizedString("DLG_ConfigurationPage_1003");
        private static readonly String COLUMN_1_TEXT = LString.getLocalizedString("DLG_RepositoryItemViewer_1331");
        private static readonly String COLUMN_2_TEXT = LString.getLocalizedString("DLG_RepositoryItemViewer_1332");
        private static readonly String COLUMN_3_TEXT = LString.getLocalizedString("DLG_RepositoryItemViewer_1337");
        private static readonly String COLUMN_TYPE_TEXT = LString.getLocalizedString("DLG_RepositoryFolderItemViewer_1401");

        /// <summary>
        /// Suffixes that onColumnClick appends to the header text of the sorted column.
        /// </summary>
        private const String SORTED_ASCENDING_COLUMN = " ^";
        private const String SORTED_DESCENDING_COLUMN = " v";

        /// <summary>
        /// Default viewer, without the search toolbar.
        /// </summary>
        public RepositoryItemViewer()
            : this( false )
        {
        }

        /// <summary>
        /// The drag delegate is created before buildAll, so it exists whenever setDragAndDrop is
        /// called. buildAll creates every child control, including both lists through
        /// ItemListAndSearchPage, before anything below uses them.
        /// </summary>
        public RepositoryItemViewer(bool showSearchGUI)
        {
            onItemDragEventHandler = new ItemDragEventHandler( this.onItemDrag );
            this.showSearchGUI = showSearchGUI;
            buildAll();
            repositoryContext = RepositoryContext.getSingleton();
            
            ApplicationContext.getSingleton();
            // DirectoryInfo.Create does nothing when the directory already exists, so each new
            // viewer can call it.
            String tempDirPath = ApplicationContext.getTempDirectoryPath();
            DirectoryInfo tempDir = new DirectoryInfo( tempDirPath );
            tempDir.Create();

            // Colors are reapplied through setColorScheme whenever the system reports a setting
            // change; dispose unsubscribes.
            com.ms.wfc.app.Application.addOnSettingChange( new EventHandler( this.refreshStyleSheetSettings ) );
        }

        /// <summary>
        /// Observer callback for item and cache notifications. Nothing happens until the window
        /// handle exists, so events that arrive before creation or after destruction are dropped.
        /// Item events run against this viewer first, and then the side panes are refreshed.
        /// Failures in that refresh are reported to the user, while failures of the icon refresh
        /// for cache events only go to the debug log.
        /// </summary>
        public virtual void  update( ExtendedObservable sender, Object argument )
        {
            if ( this.getHandleCreated() )
            {
                if ( argument is IItemViewerEvent )
                {
                    ((IItemViewerEvent) argument).execute( this );
                    try
                    {
                        updateProperties();
                        updateVersionHistory();
                    }
                    catch ( System.Exception t )
                    {
                        Throwable throwable = (Throwable) t;
                        ApplicationContext.report( throwable );
                    }
                }
                else if ( argument is RepositoryCacheEvent )
                {
                    try
                    {
                        refreshItemIcons();
                    }
                    catch ( System.Exception t )
                    {
                        Throwable throwable = (Throwable) t;
                        ApplicationContext.debug( "RepositoryItemViewer.update: exception=" + throwable );
                    }
                }
            }
        }

        /// <summary>
        /// Accepts every notification; update does the filtering.
        /// </summary>
        public virtual bool wantUpdate( ExtendedObservable sender, Object argument ) 
        {
            return true;
        }

        /// <summary>
        /// Applies only when the parent is the folder on display. A parent reference that contains
        /// the recycle bin folder name goes to the recycle bin list. Otherwise only ItemThumbnail
        /// objects that pass the type filter are inserted, at their sorted position, and other
        /// thumbnails in a normal folder are ignored.
        /// </summary>
        public virtual void  addItem( String parentReference, Thumbnail itemToAdd )
        {
            if ( parentReference.Equals( getCurrentFolderReference() ) )
            {
                if ( parentReference.IndexOf( IRepository.RECYCLE_BIN_FOLDER ) != -1 )
                {
                    addToRecycleBinList( itemToAdd );
                }
                else if ( itemToAdd is ItemThumbnail )
                {
                    ItemThumbnail thumbnail = (ItemThumbnail) itemToAdd;
                    if ( passFilter( thumbnail ) )
                    {
                        insertIntoFolderItemList( thumbnail );
                    }
                }
            }
        }
        
        public override void  addOnClick( com.ms.wfc.core.EventHandler handler )
        {
            folderItemList.addOnClick(handler);
        }
        
        /// <summary>
        /// Subscribes to double clicks in the folder list.
        /// </summary>
        public virtual void  addOnClickClick( EventHandler handler )
        {
            folderItemList.addOnDoubleClick(handler);
        }
        
        /// <summary>
        /// Handlers are kept in a list and called with an empty event by
        /// alertFolderItemRefreshHandlers; this class offers no way to remove them.
        /// </summary>
        public virtual void  addOnFolderItemRefresh( EventHandler handler )
        {
            refreshEventHandlerList.add( handler );
        }
        
        public virtual void  addOnItemGotFocus( EventHandler handler )
        {
            folderItemList.addOnGotFocus(handler);
        }
        
        /// <summary>
        /// Key-up handlers go to both lists, so they fire whichever list is shown.
        /// </summary>
        public virtual void  addOnKeyUpInList( KeyEventHandler handler )
        {
            folderItemList.addOnKeyUp(handler);
            recycleBinList.addOnKeyUp(handler);
        }
        
        public virtual void  addOnRecycleBinClick( EventHandler handler )
        {
            recycleBinList.addOnClick(handler);
        }
        
        public virtual void  addOnRecycleBinGotFocus( EventHandler handler )
        {
            recycleBinList.addOnGotFocus(handler);
        }
        
        /// <summary>
        /// Handlers are combined into one delegate, so several subscribers each run once per
        /// selectAll, in the order they were added.
        /// </summary>
        public virtual void  addOnSelectAll( EventHandler handler )
        {
            selectAllHandler = (EventHandler) com.ms.lang.Delegate.combine( selectAllHandler, handler );
        }
        
        /// <summary>
        /// The handler is attached to two sources: focus entering the description page's children,
        /// and the version history page's checked-changed event.
        /// </summary>
        public virtual void  addOnUnknownGotFocus( EventHandler handler )
        {
            descriptionPage.addOnChildrenGotFocus( handler );
            versionHistoryPage.addOnCheckedChanged( handler );
        }
        
        public virtual void  addOnVersionGotFocus( EventHandler handler )
        {
            versionHistoryPage.addOnVersionGotFocus( handler );
        }
        
        public virtual void  addOnVersionClick( EventHandler handler )
        {
            versionHistoryPage.addOnListClick( handler );
        }
        
        /// <summary>
        /// Second half of a reload bracket with beforeRefresh, and it relies on beforeRefresh
        /// having filled selectedItems. Each saved reference is selected again through
        /// setSelectedItem, which also refreshes the side panes once per match. It runs only while
        /// the folder list is shown.
        /// </summary>
        public virtual void  afterRefresh()
        {
            if ( isFolderItemListVisible() )
            {
                for ( int i = 0; i < selectedItems.Length; i++ )
                {
                    setSelectedItem( selectedItems[i] );
                }
            }
        }
        
        /// <summary>
        /// Clearing currentFolderReference has two effects: onSelectInFolderViewer treats the next
        /// selection as a new folder, and incremental updates are ignored until a folder is loaded
        /// again. The selected rows are saved as references rather than row objects, because the
        /// reload replaces the rows.
        /// </summary>
        public virtual void  beforeRefresh()
        {
            currentFolderReference = null;
            if ( isFolderItemListVisible() )
            {
                ListItem[] items = folderItemList.getSelectedItems();
                selectedItems = new RepositoryReference[items.Length];
                for ( int i = 0; i < items.Length; i++ )
                {
                    selectedItems[i] = ( (RepositoryListItem) items[i] ).getObject().getRepositoryReference();
                }
            }
        }
        
        /// <summary>
        /// Empties whichever list shows the current folder and then forgets that folder. With no
        /// current folder it does nothing.
        /// </summary>
        public virtual void  clearList()
        {
            if ( currentFolderReference != null )
            {
                removeAllItems( currentFolderReference );
                currentFolderReference = null;
            }
        }
        
        /// <summary>
        /// Cache notifications are stopped first; the item observer is removed in onDestroyHandle
        /// instead. The preview image is detached before the image viewer is disposed. The
        /// splitters and the list page are null-checked before disposal.
        /// </summary>
        public override void  dispose()
        {
            RepositoryCacheManager.getSingleton().deleteObserver( this );
            com.ms.wfc.app.Application.removeOnSettingChange( new EventHandler( this.refreshStyleSheetSettings ) );

            base.dispose();
            propertiesPage.dispose();
            descriptionPage.dispose();
            versionHistoryPage.dispose();
            pictureBox.setImage( null );
            pictureBox.dispose();
            if ( secondarySplitter != null )
            {
                secondarySplitter.dispose();
            }
            if ( properties != null )
            {
                properties.dispose();
            }
            if ( primarySplitter != null )
            {
                primarySplitter.dispose();
            }
            if ( listsAndSearchPage != null )
            {
                listsAndSearchPage.dispose();
                listsAndSearchPage = null;
            }
        }
        
        public virtual void  setEnableShowHistory( bool enabled )
        {
            versionHistoryPage.setEnableShowHistory( enabled );
        }
        
        public virtual void  setShowHistoryVisible( bool visible )
        {
            versionHistoryPage.setShowHistoryVisible( visible );
        }
        
        public virtual String getCurrentFolderReference()
        {
            return this.currentFolderReference;
        }
        
        public virtual int getFilterMask()
        {
            return this.filterMask;
        }
        
        /// <summary>
        /// Returns the thumbnail of the first selected row, or null when nothing is selected. With
        /// multiselect on, later selections are ignored.
        /// </summary>
        public virtual ItemThumbnail getSelectedItem()
        {
            ListItem[] items = folderItemList.getSelectedItems();
            ItemThumbnail thumbnail;
            if ( items.Length == 0 )
            {
                thumbnail = null;
            }
            else
            {
                RepositoryListItem item = (RepositoryListItem) items[0];
                thumbnail = item.getObject();
            }
            return thumbnail;
        }
        
        /// <summary>
        /// Returns the thumbnails of all selected rows in the list's selection order, or an empty
        /// array when nothing is selected.
        /// </summary>
        public virtual ItemThumbnail[] getSelectedItems()
        {
            ListItem[] items = folderItemList.getSelectedItems();
            ItemThumbnail[] thumbnails = new ItemThumbnail[items.Length];
            for ( int i = 0; i < items.Length; i++ )
            {
                thumbnails[i] = ((RepositoryListItem) items[i]).getObject();
            }
            return thumbnails;
        }

        /// <summary>
        /// Recycle bin rows hold either item or folder thumbnails, so the result is typed as the
        /// common Thumbnail.
        /// </summary>
        public virtual Thumbnail getSelectedRecycledItem()
        {
            ListItem[] items = recycleBinList.getSelectedItems();
            Thumbnail thumbnail;
            if ( items.Length > 0 )
            {
                GenericListItem item = (GenericListItem) items[0];
                thumbnail = (Thumbnail) item.getObject();
            }
            else
            {
                thumbnail = null;
            }
            return thumbnail;
        }
        
        public virtual Thumbnail[] getSelectedRecycledItems()
        {
            ListItem[] items = recycleBinList.getSelectedItems();
            Thumbnail[] thumbnails = new Thumbnail[items.Length];
            for ( int i = 0; i < items.Length; i++ )
            {
                thumbnails[i] = (Thumbnail) ((GenericListItem) items[i]).getObject();
            }
            return thumbnails;
        }

        public virtual HistoryThumbnail getSelectedVersion()
        {
            return versionHistoryPage.getSelectedVersion();
        }

        public virtual int getSubtypeFilterMask()
        {
            return this.subtypeFilterMask;
        }

        public virtual bool isFocusOnFolderItem()
        {
            return folderItemList.getFocused();
        }
        
        public virtual bool isFocusOnRecycleBin()
        {
            return recycleBinList.getFocused();
        }

        public virtual bool isFocusOnVersionHistory()
        {
            return versionHistoryPage.getVersionHistoryList().getFocused();
        }

        public virtual bool isFolderItemListVisible()
        {
            return folderItemList.getVisible();
        }

        public virtual bool isPropertiesVisible()
        {
            return propertiesPage.getVisible();
        }

        public virtual bool isRecycleBinListVisible()
        {
            return recycleBinList.getVisible();
        }

        public virtual bool isVersionHistoryVisible()
        {
            return versionHistoryPage.getVisible();
        }
        
        /// <summary>
        /// Clears a list only when the reference is the current folder. The recycle bin list is
        /// chosen when the reference contains the recycle bin folder name, and the folder list
        /// otherwise.
        /// </summary>
        public virtual void  removeAllItems( String reference )
        {
            if ( reference.Equals( getCurrentFolderReference() ) )
            {
                if ( reference.IndexOf( IRepository.RECYCLE_BIN_FOLDER ) != -1 )
                {
                    recycleBinList.removeAllItems();
                }
                else
                {
                    folderItemList.removeAllItems();
                }
            }
        }
        
        /// <summary>
        /// Works only while the recycle bin is shown. The names of the items to remove are gathered
        /// into a set. Each recycled item row is then matched by the item name parsed from its
        /// reference, and every row whose name is in the set is removed. beginUpdate and endUpdate
        /// bracket the removals, and the finally block ends the update even if parsing throws. An
        /// empty sequence changes nothing and sends no alert.
        /// </summary>
        public virtual void  removeRecycledItems( Sequence itemsToRemove )
        {
            if ( getCurrentFolderReference().IndexOf( IRepository.RECYCLE_BIN_FOLDER ) != -1 )
            {
                if ( !itemsToRemove.isEmpty() )
                {
                    HashSet namesToRemove = new HashSet();
                    Enumeration enumeration = itemsToRemove.elements();
                    while ( enumeration.hasMoreElements() )
                    {
                        RecycledItemThumbnail itemToRemove = (RecycledItemThumbnail) enumeration.nextElement();
                        namesToRemove.put( itemToRemove.getName() );
                    }

                    recycleBinList.beginUpdate();
                    try
                    {
                        foreach ( GenericListItem item in recycleBinList.getItems() )
                        {
                            Thumbnail thumbnail = (Thumbnail) item.getObject();
                            if ( thumbnail is RecycledItemThumbnail )
                            {
                                ReferenceParser parser = new ReferenceParser( thumbnail.getReference() );
                                String testName = parser.getItemName();
                                if ( namesToRemove.get( testName ) != null )          // not sufficient, file may have been restored before and deleted again - names won't be unique
                                {
                                    item.remove();
                                }
                            }
                        }
                    }
                    finally
                    {
                        recycleBinList.endUpdate();
                    }

                    alert( null );
                }
            }
        }

        /// <summary>
        /// Removes at most one row: the first recycled folder whose folder name, parsed from its
        /// reference, equals the given folder's name. It then alerts; when no row matches, nothing
        /// is alerted.
        /// </summary>
        public virtual void  removeRecycledFolder( RecycledFolderThumbnail folderToRemove )
        {
            if ( getCurrentFolderReference().IndexOf( IRepository.RECYCLE_BIN_FOLDER ) != -1 )
            {
                String nameToRemove = folderToRemove.getName();
                foreach ( GenericListItem item in recycleBinList.getItems() )
                {
                    Thumbnail thumbnail = (Thumbnail) item.getObject();
                    if ( thumbnail is RecycledFolderThumbnail )
                    {
                        ReferenceParser parser = new ReferenceParser( thumbnail.getReference() );
                        String testName = parser.getFolderName();
                        if ( nameToRemove.Equals( testName ) )
                        {
                            item.remove();
                            alert( null );
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only thumbnails whose parent folder equals the current folder are kept, so removals
        /// elsewhere leave the list untouched. A row is then removed when its thumbnail is
        /// contained in that array, which relies on ItemThumbnail equality rather than on reference
        /// strings. The alert is sent whenever at least one thumbnail belonged to the current
        /// folder, even if no row matched.
        /// </summary>
        public virtual void  removeFolderItems( Sequence itemsToRemove )
        {
            String currentFolder = getCurrentFolderReference();
            Array folderThumbs = new Array();
            Enumeration enumeration = itemsToRemove.elements();
            while ( enumeration.hasMoreElements() )
            {
                ItemThumbnail remThumb = (ItemThumbnail) enumeration.nextElement();
                ReferenceParser parser = new ReferenceParser( remThumb.getReference() );
                String folder = parser.getFolderReference();
                if ( folder.Equals( currentFolder ) )
                {
                    folderThumbs.add( remThumb );
                }
            }

            if ( !folderThumbs.isEmpty() )
            {
                folderItemList.beginUpdate();
                try
                {
                    foreach ( RepositoryListItem item in folderItemList.getItems() )
                    {
                        if ( folderThumbs.contains( item.getObject() ) )
                        {
                            item.remove();
                        }
                    }
                }
                finally
                {
                    folderItemList.endUpdate();
                }

                alert( null );
            }
        }
        
        /// <summary>
        /// Only the displayed label of the first row whose thumbnail equals the given one changes.
        /// The thumbnail itself and the sort order stay as they are.
        /// </summary>
        public virtual void  renameItem( ItemThumbnail itemToRename, String newName )
        {
            ReferenceParser parser = new ReferenceParser( itemToRename.getReference() );
            String folderReference = parser.getFolderReference();
            if ( folderReference.Equals( getCurrentFolderReference() ) )
            {
                foreach ( RepositoryListItem item in folderItemList.getItems() )
                {
                    if ( item.getObject().Equals( itemToRename ) )
                    {
                        item.setText( newName );
                        break;
                    }
                }
            }
        }
        
        /// <summary>
        /// Selects every row of whichever list is visible, checking the folder list first. If
        /// neither list is visible, nothing is selected and neither the select-all handlers nor the
        /// alerter are called.
        /// </summary>
        public virtual void  selectAll()
        {
            ListItem[] items = null;
            if ( isFolderItemListVisible() )
            {
                items = folderItemList.getItems();
            }
            else if ( isRecycleBinListVisible() )
            {
                items = recycleBinList.getItems();
            }
            if ( items != null )
            {
                for ( int i = 0; i < items.Length; i++ )
                {
                    items[i].setSelected(true);
                }
                if ( selectAllHandler != null )
                {
                    selectAllHandler.invoke( this, Event.EMPTY );
                }
                alert( null );
            }
        }
        
        /// <summary>
        /// The version history page is given the same alerter, so its own changes are reported to
        /// the same place.
        /// </summary>
        public virtual void  setAlerter( Alerter alerter )
        {
            this.alerter = alerter;
            if ( versionHistoryPage != null )
            {
                versionHistoryPage.setAlerter( alerter );
            }
        }
        
        public virtual void  setBrowserID( Guid browserID )
        {
            this.browserID = browserID;
        }
        
        public virtual void  setBusyBodyContextObject( IBusyBodyContextObject busyBodyContextObject )
        {
            this.busyBodyContextObject = busyBodyContextObject;
        }

        public virtual void  setChangeContext( ChangeContext changeContext )
        {
            this.changeContext = changeContext;
        }

        /// <summary>
        /// Reads the current style sheet colors on each call, so a call after a settings change
        /// picks up new values. Both image lists get the list background color. stateImageList is
        /// static, so this changes it for every viewer.
        /// </summary>
        public virtual void  setColorScheme()
        {
            Color colorButtonFace = StyleSheet.getSingleton().getRepositoryItemViewerColor();
            Color colorStandardText = StyleSheet.getSingleton().getStandardTextColor();
            Color colorSplitter = StyleSheet.getSingleton().getSplitterBackgroundColor();
            imageList.setBackColor(colorButtonFace);
            stateImageList.setBackColor(colorButtonFace);
            folderItemList.setBackColor(colorButtonFace);
            folderItemList.setForeColor(colorStandardText);
            recycleBinList.setForeColor(colorStandardText);
            recycleBinList.setBackColor(colorButtonFace);
            secondarySplitter.setBackColor(colorSplitter);
            descriptionPage.setColorScheme();
            propertiesPage.setColorScheme();
        }

        /// <summary>
        /// Uses the stored delegate, so a later disable removes the one that enable added.
        /// </summary>
        public virtual void  setDragAndDrop( bool allowDragDrop )
        {
            if ( allowDragDrop )
            {
                folderItemList.addOnItemDrag(this.onItemDragEventHandler);
            }
            else
            {
                folderItemList.removeOnItemDrag(this.onItemDragEventHandler);
            }
        }
        
        public virtual void  setFilterMask( int filterMask )
        {
            this.filterMask = filterMask;
        }
        
        public virtual void  setFolderItemContextMenu( ContextMenu menu )
        {
            folderItemList.setContextMenu(menu);
        }
        
        /// <summary>
        /// Subscribes to tree selection so that picking a folder loads it here; each call adds
        /// another subscription. showFolderItemList, updateFolderItemList, search and where-used
        /// all read this viewer without a null check, so it must be set before they run.
        /// </summary>
        public virtual void  setFolderViewer( RepositoryFolderViewer folderViewer )
        {
            this.folderViewer = folderViewer;
            folderViewer.addOnAfterSelect( new TreeViewEventHandler( this.onSelectInFolderViewer ) );
        }
        
        /// <summary>
        /// Fills the description page from the item's reference and profile. Name and folder path
        /// come from parsing the reference; if parsing throws RepositoryException, the name falls
        /// back to the thumbnail's own name and the folder stays unknown. Number and description
        /// are read from the profile as strings. Any missing value is shown as NOT_AVAILABLE. With
        /// a null item, the text fields are blanked but the version count and type keep their
        /// previous values.
        /// </summary>
        public virtual void  setItemDescription( ItemThumbnail item )
        {
            String itemName = null;
            String itemFolder = null;
            String number = null;
            String description = null;
            String NOT_AVAILABLE = "";
            if ( item != null )
            {
                try
                {
                    ReferenceParser parser = new ReferenceParser( item.getReference() );
                    itemName = parser.getItemName();
                    itemFolder = parser.getFolderPath();
                }
                catch ( RepositoryException )
                {
                    itemName = item.getName();
                }
                Profile profile = item.getProfile();
                number = (String) profile.getValue( "number" );
                description = (String) profile.getValue( "description" );
            }
            descriptionPage.setItemNameLocationNumberDescription( ( itemName == null ? NOT_AVAILABLE : itemName ), ( itemFolder == null ? NOT_AVAILABLE : itemFolder ), ( number == null ? NOT_AVAILABLE : number ), ( description == null ? NOT_AVAILABLE : description ) );
            if ( item != null )
            {
                descriptionPage.setNumberOfVersionsAndType( item.getCurrentVersionID(), RepositoryReference.getStringRepofItemType( item.getRepositoryReference().getItemType() ) );
            }
        }
        
        public virtual void  setLabelEdit( bool value )
        {
            folderItemList.setLabelEdit(value);
        }
        
        public virtual void  setMultiSelect( bool value )
        {
            folderItemList.setMultiSelect(value);
            recycleBinList.setMultiSelect(value);
        }
        
        /// <summary>
        /// A null profile clears the preview. Otherwise the placeholder is used, unless the
        /// profile's snapshot value is a byte array; in that case it is decoded as an image stream
        /// into a new bitmap. The previous image is disposed before replacement unless it is the
        /// shared placeholder, so repeated selections do not keep old bitmaps alive.
        /// </summary>
        public virtual void  setPreview( Profile properties )
        {
            Bitmap bitmap = null;
            if ( properties != null )
            {
                bitmap = previewUnavailable;
                Object snapshot = properties.getValue( "snapshot" );
                if ( snapshot is sbyte[] )
                {
                    Stream imgStream = new MemoryStream( (byte[])snapshot);
                    bitmap = new Bitmap( new System.Drawing.Bitmap( imgStream ) );
                }
            }
            Image image = pictureBox.getImage();
            if ( image != null && !image.Equals( previewUnavailable ) )
            {
                image.dispose();
            }
            pictureBox.setImage( bitmap );
        }
        
        public virtual void  setRecycleBinContextMenu( ContextMenu menu )
        {
            recycleBinList.setContextMenu(menu);
        }
        
        /// <summary>
        /// Selects by the item's reference without clearing other selections.
        /// </summary>
        public virtual void  setSelectedItem( ItemThumbnail item )
        {
            setSelectedItem( item.getRepositoryReference() );
        }
        
        public virtual void  setSelectedItem( RepositoryReference reference )
        {
            setSelectedItem( reference, false );
        }
        
        /// <summary>
        /// Acts only while the folder list is shown. The first row whose thumbnail has an equal
        /// reference is selected, focused and scrolled into view. onClickForFolderItemList then
        /// runs, so the properties, history and where-used buttons follow as if the user had
        /// clicked. With no match, nothing changes beyond the optional clearing.
        /// </summary>
        public virtual void  setSelectedItem( RepositoryReference reference, bool clearPreviousSelection )
        {
            if ( clearPreviousSelection )
            {
                this.resetSelectedItems();
            }
            if ( isFolderItemListVisible() )
            {
                foreach ( RepositoryListItem item in folderItemList.getItems() )
                {
                    ItemThumbnail thumbnail = item.getObject();
                    RepositoryReference tempReference = thumbnail.getRepositoryReference();
                    if ( tempReference.Equals( reference ) )
                    {
                        item.setSelected(true);
                        item.setFocused(true);
                        item.ensureVisible();
                        onClickForFolderItemList( null, null );
                        break;
                    }
                }
            }
        }
        
        /// <summary>
        /// Only the folder list is cleared; the recycle bin selection is left untouched.
        /// </summary>
        public virtual void  resetSelectedItems()
        {
            if ( isFolderItemListVisible() )
            {
                foreach ( RepositoryListItem item in folderItemList.getItems() )
                {
                    item.setSelected(false);
                }
            }
        }
        
        public virtual void  setShowVersionHistoryStatus( bool showHistory )
        {
            versionHistoryPage.setShowHistoryStatus( showHistory );
        }
        
        public virtual void  setSubtypeFilterMask( int mask )
        {
            subtypeFilterMask = mask;
        }
        
        public virtual void  setVersionHistoryContextMenu( ContextMenu menu )
        {
            versionHistoryPage.setVersionHistoryContextMenu( menu );
        }
        
        /// <summary>
        /// When the split layout is in use, the list page is put back as the splitter's explorer
        /// pane. The list is then sized to fill the page below its top edge: a 600 by 400 page with
        /// the list at top 40 gives 600 by 360. The alert is sent only when the folder tree has
        /// focus.
        /// </summary>
        public virtual void  showFolderItemList()
        {
            if ( primarySplitter.getVisible() )
            {
                primarySplitter.setExplorer( listsAndSearchPage );
            }
            folderItemList.setSize(listsAndSearchPage.getWidth(), listsAndSearchPage.getHeight() - folderItemList.getTop() );
            folderItemList.setVisible(true);
            recycleBinList.setVisible(false);
            if ( folderViewer.getFocused() )
            {
                alert( null );
            }
        }
        
        /// <summary>
        /// Three layouts are possible: the list page alone as a direct child; the list page plus
        /// one pane inside primarySplitter; or the list page plus secondarySplitter, which holds
        /// history and properties. Showing properties while history is visible nests both panes in
        /// secondarySplitter. Otherwise the list page moves from this control into primarySplitter
        /// beside the properties. Hiding reverses this: if history is still visible it takes
        /// primarySplitter's content, and otherwise primarySplitter is removed and the list page is
        /// added back directly. Focus first moves to the folder tree when one is set. Calls that
        /// match the current state do nothing.
        /// </summary>
        public virtual void  showProperties( bool showProperties )
        {
            bool propertiesVisible = propertiesPage.getVisible();
            if ( showProperties && !propertiesVisible )
            {
                if ( folderViewer != null )
                {
                    folderViewer.focus();
                }
                bool historyIsVisible = versionHistoryPage.getVisible();
                if ( historyIsVisible )
                {
                    secondarySplitter.setExplorer( versionHistoryPage );
                    secondarySplitter.setContents( propertiesPage );
                    propertiesPage.setVisible( true );
                    versionHistoryPage.setVisible( true );
                    secondarySplitter.setVisible( true );
                    primarySplitter.setContents( secondarySplitter );
                }
                else
                {
                    this.remove( listsAndSearchPage );
                    primarySplitter.setExplorer( listsAndSearchPage );
                    primarySplitter.setContents( propertiesPage );
                    primarySplitter.setVisible( true );
                    propertiesPage.setVisible( true );
                    this.add(primarySplitter);
                }
            }
            else if ( !showProperties )
            {
                if ( propertiesVisible )
                {
                    if ( folderViewer != null )
                    {
                        folderViewer.focus();
                    }
                    bool historyIsVisible = versionHistoryPage.getVisible();
                    if ( historyIsVisible )
                    {
                        primarySplitter.setContents( versionHistoryPage );
                        secondarySplitter.setVisible( false );
                        propertiesPage.setVisible( false );
                    }
                    else
                    {
                        this.remove( primarySplitter );
                        primarySplitter.setVisible( false );
                        propertiesPage.setVisible( false );
                        this.add(listsAndSearchPage);
                    }
                }
            }
        }
        
        /// <summary>
        /// Mirrors showFolderItemList for the recycle bin list, except that it always sends the
        /// alert.
        /// </summary>
        public virtual void  showRecycleBinList()
        {
            if ( primarySplitter.getVisible() )
            {
                primarySplitter.setExplorer( listsAndSearchPage );
            }
            recycleBinList.setSize(listsAndSearchPage.getWidth(), listsAndSearchPage.getHeight() - recycleBinList.getTop() );
            folderItemList.setVisible(false);
            recycleBinList.setVisible(true);
            alert( null );
        }
        
        /// <summary>
        /// Follows the same layout rules as showProperties, with the two panes' roles swapped. Once
        /// the history page becomes visible, updateVersionHistory fills it for the current
        /// selection, and exceptions from that fetch propagate to the caller. Hiding does not clear
        /// currentVersionHistoryReference.
        /// </summary>
        public virtual void  showVersionHistory( bool showVersionHistory )
        {
            bool historyIsVisible = versionHistoryPage.getVisible();
            if ( showVersionHistory && !historyIsVisible )
            {
                if ( folderViewer != null )
                {
                    folderViewer.focus();
                }
                bool propertiesVisible = propertiesPage.getVisible();
                if ( propertiesVisible )
                {
                    secondarySplitter.setExplorer( versionHistoryPage );
                    secondarySplitter.setContents( propertiesPage );
                    secondarySplitter.setVisible( true );
                    versionHistoryPage.setVisible( true );
                    primarySplitter.setContents( secondarySplitter );
                }
                else
                {
                    this.remove( listsAndSearchPage );
                    primarySplitter.setExplorer( listsAndSearchPage );
                    primarySplitter.setContents( versionHistoryPage );
                    primarySplitter.setVisible( true );
                    versionHistoryPage.setVisible( true );
                    this.add(primarySplitter);
                }

                updateVersionHistory();
            }
            else if ( !showVersionHistory )
            {
                if ( historyIsVisible )
                {
                    if ( folderViewer != null )
                    {
                        folderViewer.focus();
                    }
                    bool propertiesVisible = propertiesPage.getVisible();
                    if ( propertiesVisible )
                    {
                        primarySplitter.setContents( propertiesPage );
                        secondarySplitter.setVisible( false );
                        versionHistoryPage.setVisible( false );
                    }
                    else
                    {
                        this.remove( primarySplitter );
                        primarySplitter.setVisible( false );
                        versionHistoryPage.setVisible( false );
                        this.add(listsAndSearchPage);
                    }
                }
            }
        }
        
        /// <summary>
        /// Entry point for a folder selection: the recycle bin gets its own list and loader, and
        /// every other folder gets the item list.
        /// </summary>
        public virtual void  updateCurrentFolder( FolderThumbnail folder )
        {
            if ( folder.isRecycleBin() )
            {
                showRecycleBinList();
                updateRecycleBinList( folder );
            }
            else
            {
                showFolderItemList();
                updateFolderItemList( folder );
            }
        }

        /// <summary>
        /// Rebuilds the folder list from the folder's items. currentFolderReference is set first,
        /// so later events for this folder are accepted. Items that pass the filter become rows
        /// with image indexes; they are sorted by the current column and direction and replace all
        /// existing rows in one setItems call. The method ends by updating the where-used buttons,
        /// alerting when the folder tree has focus, and calling the refresh handlers.
        /// </summary>
        public virtual void  updateFolderItemList( FolderThumbnail folder )
        {
            ErrorHandling.assert( !folder.isRecycleBin() );
            currentFolderReference = folder.getReference();

            // Exceptions from these two calls propagate to the caller before the list is touched.
            updateProperties();
            updateVersionHistory();

            Array listItems = new Array();
            Enumeration enumeration = folder.getItems().elements();
            while ( enumeration.hasMoreElements() )
            {
                ItemThumbnail thumbnail = (ItemThumbnail) enumeration.nextElement();
                if ( passFilter( thumbnail ) )
                {
                    RepositoryListItem listItem = new RepositoryListItem( thumbnail );
                    setFolderItemImageIndexes( listItem );
                    listItems.add( listItem );
                }
            }
            sortFolderListItems( listItems );

            // The sorted jgl Array is copied into a plain array for setItems.
            RepositoryListItem[] arrayToSetItemList = new RepositoryListItem[listItems.size()];
            listItems.copyTo( arrayToSetItemList );
            folderItemList.removeAllItems();
            folderItemList.setItems( arrayToSetItemList );

            for ( int i = 0; i < arrayToSetItemList.Length; i++ )
            {
                RepositoryListItem listItem = arrayToSetItemList[i];
                // The lock state image is applied again once the rows are in the list: 0 for an
                // item with a lock user, 1 for one without.
                listItem.setStateImageIndex( arrayToSetItemList[i].getObject().getLockUser() != null ? 0 : 1 );
            }

            if ( listsAndSearchPage != null )
            {
                listsAndSearchPage.updateWhereUsedButtons();
            }
            if ( folderViewer.getFocused() )
            {
                alert( null );
            }
            alertFolderItemRefreshHandlers();
        }

        /// <summary>
        /// Acts only while the folder list is shown and the updated item belongs to the current
        /// folder. It finds the row whose thumbnail equals the updated one, stops at the first
        /// match, and alerts once.
        /// </summary>
        public virtual void  updateItem( ItemThumbnail updatedItem )
        {
            if ( isFolderItemListVisible() )
            {
                ReferenceParser parser = new ReferenceParser( updatedItem.getReference() );
                String updatedFolderReference = parser.getFolderReference();
                if ( updatedFolderReference.Equals( getCurrentFolderReference() ) )
                {
                    String updatedItemName = parser.getItemName();
                    foreach ( RepositoryListItem item in folderItemList.getItems() )
                    {
                        if ( updatedItem.Equals( item.getObject() ) )
                        {
                            // When this row is selected and its history is on display, a thumbnail
                            // that arrives with no history resets currentVersionHistoryReference,
                            // so the next updateVersionHistory fetches again. A thumbnail that
                            // does carry history is shown right away.
                            if ( item.getSelected() && currentVersionHistoryReference != null && updatedItem.getRepositoryReference().Equals( currentVersionHistoryReference ) )
                            {
                                Sequence history = updatedItem.getHistory();
                                if ( history.size() == 0 )
                                {
                                    currentVersionHistoryReference = null;
                                }
                                else
                                {
                                    versionHistoryPage.displayVersionHistory( updatedItem );
                                }
                            }
                            // The row takes the new thumbnail and its icons are recomputed, since
                            // its cache, note or lock state may have changed.
                            item.setThumbnail( updatedItem );
                            setFolderItemImageIndexes( item );

                            alert( null );
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears the list and the preview, description and history panes, then adds the recycled
        /// items followed by the recycled folders. The list control sorts them ascending itself, as
        /// set in initForm. A single alert is sent at the end.
        /// </summary>
        public virtual void  updateRecycleBinList( FolderThumbnail folder )
        {
            ErrorHandling.assert( folder.isRecycleBin() );
            currentFolderReference = folder.getReference();
            recycleBinList.removeAllItems();
            pictureBox.setImage( null );
            setItemDescription( null );
            versionHistoryPage.displayVersionHistory( null );
            
            Sequence itemsAndFolders = folder.getItems();
            Enumeration enumeration = itemsAndFolders.elements();
            while ( enumeration.hasMoreElements() )
            {
                addToRecycleBinList( (Thumbnail) enumeration.nextElement() );
            }
            itemsAndFolders = folder.getFolders();
            enumeration = itemsAndFolders.elements();
            while ( enumeration.hasMoreElements() )
            {
                addToRecycleBinList( (Thumbnail) enumeration.nextElement() );
            }
            alert( null );
        }

        public override void onCreateHandle( com.ms.wfc.core.Event @event )
        {
            base.onCreateHandle( @event );
            // Observers are attached once the handle exists, matching update's own check. The item
            // observer is removed in onDestroyHandle and the cache observer in dispose.
            repositoryContext.addItemObserver( this, new UIThreadBroker() );

            // listen for cache status changes that update item icons

            RepositoryCacheManager.getSingleton().addObserver( this, new UIThreadBroker(), true );

            // nothing selected in folder list, select first row and trigger events that fire when an item is selected

            ListItem[] items = folderItemList.getItems();
            // An existing selection is kept as it is and ends the method early. Otherwise the
            // first row is selected, and its description and preview are filled directly, even
            // when the properties pane is hidden.
            for ( int i = 0; i < items.Length; i++ )
            {
                RepositoryListItem item = (RepositoryListItem) items[i];
                if ( item.getSelected() )
                {
                    return;
                }
            }
            if ( items.Length > 0 )
            {
                RepositoryListItem item = (RepositoryListItem) items[0];
                item.setSelected(true);
                ItemThumbnail thumbnail = item.getObject();
                setItemDescription( thumbnail );
                setPreview( thumbnail.getProfile() );
                alert( null );
            }
        }

        /// <summary>
        /// Undoes the item observer registration made in onCreateHandle.
        /// </summary>
        public override void onDestroyHandle( com.ms.wfc.core.Event e )
        {
            base.onDestroyHandle( e );
            repositoryContext.deleteItemObserver( this );
        }

        /// <summary>
        /// Reloads only when a different folder is picked. After beforeRefresh or clearList has
        /// nulled currentFolderReference, the same folder reloads too. Any failure, including a
        /// node whose object is not a FolderThumbnail, is reported to the user instead of escaping
        /// the event.
        /// </summary>
        public virtual void  onSelectInFolderViewer( Object sender, TreeViewEvent @event )
        {
            try
            {
                GenericTreeNode selected = (GenericTreeNode) @event.node;
                FolderThumbnail folder = (FolderThumbnail)selected.getObject();
                if ( !folder.getReference().Equals( currentFolderReference ) )
                {
                    updateCurrentFolder( folder );
                }
            }
            catch ( System.Exception t )
            {
                Throwable throwable = (Throwable) t;
                ApplicationContext.getSingleton().getProblemReporter().report( throwable );
            }
        }

        /// <summary>
        /// Each paint refits the visible list to the list page, keeping its size in step with
        /// splitter and window changes.
        /// </summary>
        public override void onPaint(com.ms.wfc.ui.PaintEvent e)
        {
            if (listsAndSearchPage != null)
            {
                listsAndSearchPage.refreshLayout();
            }
        }

        /// <summary>
        /// Central notification point that every change path ends in. Every call in this class
        /// passes null.
        /// </summary>
        private void alert(Object @object)
        {
            if (alerter != null)
            {
                alerter.noteChanges(@object);
            }
        }

        /// <summary>
        /// Builds a four-column row: name, original location, deletion time and size in KB, with
        /// the first two parsed from the original location. Recycled items take an icon from
        /// determineImageIndex with cache status 0, so they can get a note overlay but never a
        /// cache overlay. Folders keep index 0. A missing deletion time shows a localized fallback
        /// text. Thumbnails of any other type are ignored.
        /// </summary>
        private void addToRecycleBinList(Thumbnail thumbnail)
        {
            int iconIndex = 0; // ICON_FOLDER
            String[] values = new String[4];
            if (thumbnail is RecycledItemThumbnail)
            {
                RecycledItemThumbnail item = (RecycledItemThumbnail)thumbnail;
                iconIndex = determineImageIndex(item.getOriginalName(), item.getProfile(), item.hasNotes(), 0);
                ReferenceParser parser = new ReferenceParser(item.getOriginalLocation());
                values[0] = parser.getItemName();
                values[1] = parser.getFolderPath();
                values[3] = ControlTextFormatter.getKBStringFromBytes(item.getTotalSizeInBytes());
                java.util.Date timeOfDeletion = item.getTimeOfDeletion();
                values[2] = (timeOfDeletion == null ? LString.getLocalizedString("DLG_ExceptionDialog_238") : TimeHelper.dateToTime(timeOfDeletion).ToString());
            }
            else if (thumbnail is RecycledFolderThumbnail)
            {
                RecycledFolderThumbnail item = (RecycledFolderThumbnail)thumbnail;
                ReferenceParser parser = new ReferenceParser(item.getOriginalLocation());
                values[0] = parser.getFolderName();
                values[1] = parser.getParentFolderPath();
                values[3] = ControlTextFormatter.getKBStringFromBytes(item.getSizeInBytes());
                java.util.Date timeOfDeletion = item.getTimeOfDeletion();
                values[2] = (timeOfDeletion == null ? LString.getLocalizedString("DLG_ExceptionDialog_238") : TimeHelper.dateToTime(timeOfDeletion).ToString());
            }
            else
            {
                return;
            }
            GenericListItem listItem = new GenericListItem(thumbnail, values);

            listItem.setImageIndex(iconIndex);
            recycleBinList.addItem(listItem);
        }

        /// <summary>
        /// Enumerates a snapshot of the handler list and invokes each handler with this viewer as
        /// sender.
        /// </summary>
        private void alertFolderItemRefreshHandlers()
        {
            Enumeration enumeration = refreshEventHandlerList.elements();
            while (enumeration.hasMoreElements())
            {
                EventHandler handler = (EventHandler)enumeration.nextElement();
                handler.invoke(this, Event.EMPTY);
            }
        }

        /// <summary>
        /// For a 400 by 300 group box, the properties splitter becomes 396 by 276 and the
        /// description page 276 pixels high.
        /// </summary>
        private void onGroupBoxResize( Object source, Event e )
        {
            // have to always keep the scroll bars on the properties page up to date ( or add a paint event )
            properties.setSize( propertiesPage.propertiesGroupBox.getSize().x - 4, propertiesPage.propertiesGroupBox.getSize().y - 24 );
            descriptionPage.setHeight( propertiesPage.propertiesGroupBox.getSize().y - 24 );
        }

        /// <summary>
        /// Order matters here. ItemListAndSearchPage creates folderItemList and recycleBinList and
        /// stores them on this viewer, so it must exist before setColorScheme and the splitters use
        /// them. The picture and description panes go into the properties splitter, which sits
        /// inside the group box of propertiesPage. History and properties form secondarySplitter,
        /// and the list page together with that forms primarySplitter, the control's initial child.
        /// </summary>
        private void buildAll()
        {

            listsAndSearchPage = new ItemListAndSearchPage( this );
            listsAndSearchPage.setDock(DockStyle.FILL);

            pictureBox = new ImageViewer();
            pictureBox.setFixedMode( true );
            pictureBox.setSize( 200, 600 );
            pictureBox.setLocation( 10, 10 );
            pictureBox.setAnchor( 15 );
            
            descriptionPage = new ItemDescriptionPage();
            descriptionPage.setSize( 590, 130 );
            descriptionPage.setLocation( 240, 6 );

            properties = new SplitViewer( pictureBox, descriptionPage, -25, 0 );
            properties.setBackColor(StyleSheet.getSingleton().getToolbarColor());
            properties.getExplorer().setDock( DockStyle.NONE );
            properties.getExplorer().setSize( 180, 585 );
            properties.getExplorer().setLocation( 10, 6 );
            properties.getExplorer().setAnchor( 15 );

            propertiesPage = new PropertiesPage();
            properties.setSize( propertiesPage.propertiesGroupBox.getSize().x - 4, propertiesPage.propertiesGroupBox.getSize().y - 18 );
            // Keeps the properties splitter and the description page sized to the group box as it
            // resizes.
            propertiesPage.propertiesGroupBox.addOnResize( new EventHandler( this.onGroupBoxResize ) );
            properties.setLocation( 2, 16 );
            properties.setDock( 0 );
            properties.setAnchor( ControlAnchor.ALL );
            propertiesPage.setBorderStyle(BorderStyle.FIXED_SINGLE);
            propertiesPage.propertiesGroupBox.add(properties);
            propertiesPage.setTabStop(false);
            
            versionHistoryPage = new VersionHistoryPage();
            versionHistoryPage.setDock(DockStyle.FILL);
            versionHistoryPage.setBorderStyle(BorderStyle.FIXED_SINGLE);
            // Toggling the history display on the page fetches or clears history through
            // onCheckedChanged.
            versionHistoryPage.addOnCheckedChanged( new EventHandler( this.onCheckedChanged ) );
            
            secondarySplitter = new SplitViewer( versionHistoryPage, propertiesPage, -50, 1 );

            primarySplitter = new SplitViewer( listsAndSearchPage, secondarySplitter, -55, 1 );
            this.add(primarySplitter);
            setColorScheme();
        }
        
        /// <summary>
        /// Picks the small-icon index for an item from its profile. The result is a base icon index
        /// plus the cache overlay offset (0–3), plus NOTE_ICON_OFFSET (4) when the item has notes.
        /// For example, a base at 40 that is cached and has notes gives 40 + 3 + 4 = 47.
        /// </summary>
        /// <summary>
        /// The cache overlay of an item from its cache status: cached (CACHED_ICON_OFFSET), being
        /// fetched (CACHING_ICON_OFFSET), only partly cached or requested (CACHE_ICON_OFFSET), or
        /// none.
        /// </summary>
        private int determineCacheIconOffset( int cacheStatus )
        {
            // The cached bit is tested first, so a status with both the cached and the requested
            // bits gives CACHED_ICON_OFFSET (3). A status with only the requested bit gives
            // CACHING_ICON_OFFSET (2), any other nonzero status gives CACHE_ICON_OFFSET (1), and
            // zero gives 0.
            if ( ( cacheStatus & RepositoryCacheManager.STATUS_ITEM_CACHED ) != 0 )
            {
                return CACHED_ICON_OFFSET;
            }
            if ( ( cacheStatus & RepositoryCacheManager.STATUS_ITEM_REQUESTED ) != 0 )
            {
                return CACHING_ICON_OFFSET;
            }
            return cacheStatus == NOT_IN_CACHE ? NOT_IN_CACHE : CACHE_ICON_OFFSET;
        }

        private int determineImageIndex( String filename, Profile profile, bool hasNotes, int cacheStatus )
        {
            // With no type in the profile, the part icon plus the cache offset is returned and
            // notes are not added. Drawing, symbol, BOM and unknown types return early with their
            // own base, and an unknown type whose file name has an extension uses the
            // per-extension system icon instead. Example: type 2, subtype 2, cached, with notes
            // gives ASSEMBLY_ICON_INDEX + 3 + 4.
            int cacheIconOffset = determineCacheIconOffset( cacheStatus );
            int iconIndex = PART_ICON_INDEX + cacheIconOffset;
            Object value = profile.getValue( "secureObjectType" );
            // A missing or non-Integer value counts as absent instead of causing a failed cast.
            Integer objectType = ((value is Integer) ? (Integer) value : null);
            value = profile.getValue( "subType" );
            Integer objectSubType = ((value is Integer) ? (Integer) value : null);
            if ( objectType != null )
            {
                int typeValue = objectType.intValue();
                switch ( typeValue )
                {
                    
                    case DRAWING_OBJECT_TYPE: 
                        
                        iconIndex = DRAWING_ICON_INDEX + cacheIconOffset;
                        if (hasNotes)
                        {
                            iconIndex += NOTE_ICON_OFFSET;
                        }
                        return iconIndex;

                    case SYMBOL_OBJECT_TYPE: 
                        
                        iconIndex = SYMBOL_ICON_INDEX + cacheIconOffset;
                        if (hasNotes)
                        {
                            iconIndex += NOTE_ICON_OFFSET;
                        }
                        return iconIndex;

                    case BOM_OBJECT_TYPE: 
                        
                        iconIndex = BOM_ICON_INDEX + cacheIconOffset;
                        if (hasNotes)
                        {
                            iconIndex += NOTE_ICON_OFFSET;
                        }
                        return iconIndex;

                    case UNKNOWN_OBJECT_TYPE: 
                        
                        iconIndex = UNKNOWN_ICON_INDEX + cacheIconOffset;
                        // Path.GetExtension includes the dot, as in ".txt", and returns an empty
                        // string for a name without one, in which case the unknown icon stays.
                        String extension = Path.GetExtension(filename);
                        if (extension != null && extension.Length > 0)
                        {
                            iconIndex = getSystemIconIndex(extension, cacheIconOffset);
                        }
                        if (hasNotes)
                        {
                            iconIndex += NOTE_ICON_OFFSET;
                        }
                        return iconIndex;
                }
                // Reached by every type not handled above, parts and unlisted codes alike. The
                // subtype picks assembly, sheet metal, CF part or CF sheet metal, and the part
                // icon stays for any other subtype.
                if (objectSubType != null && objectSubType.intValue() == ASSEMBLY_SUBTYPE)
                {
                    iconIndex = ASSEMBLY_ICON_INDEX + cacheIconOffset;
                }
                else if (objectSubType != null && objectSubType.intValue() == SHEET_METAL_SUBTYPE)
                {
                    iconIndex = SHEET_METAL_ICON_INDEX + cacheIconOffset;
                }
                else if (objectSubType != null && objectSubType.intValue() == CF_PART_SUBTYPE)
                {
                    iconIndex = CF_PART_ICON_INDEX + cacheIconOffset;
                }
                else if (objectSubType != null && objectSubType.intValue() == CF_SHEET_METAL_SUBTYPE)
                {
                    iconIndex = CF_SHEET_METAL_ICON_INDEX + cacheIconOffset;
                }
                if (hasNotes)
                {
                    iconIndex += NOTE_ICON_OFFSET;
                }
            }
            return iconIndex;
        }

        /// <summary>
        /// Linear, case-insensitive search, so ".DOC" and ".doc" share one entry. -1 means the
        /// extension has no images yet.
        /// </summary>
        private int getCachedIconIndex(String extension)
        {
            Enumeration enumeration = iconIndexCache.start();
            while (enumeration.hasMoreElements())
            {
                IconIndexHolder holder = (IconIndexHolder)enumeration.nextElement();
                if (holder.extension.Equals(extension, StringComparison.OrdinalIgnoreCase))
                {
                    return holder.index;
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns the base index of the extension's eight images plus the cache offset;
        /// determineImageIndex adds the note offset. The first time an extension is seen, the shell
        /// is asked for its small icon by name alone, so no such file has to exist. A zero result
        /// falls back to the unknown icon. Any exception while building the images returns the
        /// unknown icon index instead.
        /// </summary>
        private int getSystemIconIndex(String extension, int cacheIconOffset)
        {
            int iconIndex = getCachedIconIndex(extension);
            if (iconIndex > -1)
            {
                return iconIndex + cacheIconOffset;
            }
            {
                int iconID = 0;
                try
                {
                    // "temp" plus the extension forms a file name that only carries the extension
                    // to the shell.
                    String tempFilename = "temp" + extension;
                    com.ms.win32.SHFILEINFO fileinfo = new com.ms.win32.SHFILEINFO();
                    // FILE_ATTRIBUTE_NORMAL (0x80); SHGFI_ICON | SHGFI_USEFILEATTRIBUTES | SHGFI_SMALLICON (0x100 | 0x10 | 0x1).
                    int result = com.ms.win32.Shell32.SHGetFileInfo(tempFilename, 0x80, fileinfo, com.ms.dll.DllLib.sizeOf(fileinfo), 0x100 | 0x10 | 0x1);
                    if (result == 0)
                    {
                        return (UNKNOWN_ICON_INDEX + cacheIconOffset);
                    }
                    System.Drawing.Icon icon = (System.Drawing.Icon)System.Drawing.Icon.FromHandle(new System.IntPtr(fileinfo.hIcon)).Clone();
                    // The base icon's index is the image count before it is added, so the
                    // composites that follow land at iconID + 1 to iconID + 7.
                    iconID = imageList.getImageCount();
                    imageList.addImage(new Icon(icon));
                    // The record for this extension is stored as soon as the base image is added,
                    // before the composites.
                    iconIndexCache.add(new IconIndexHolder(iconID, extension, fileinfo.hIcon));

                    System.Drawing.Size size = icon.Size;
                    // Each composite is drawn on the folder list's background color, with the base
                    // icon first and the overlay on top.
                    System.Drawing.Color backColor = folderItemList.getBackColor().toSystem();
                    System.Drawing.Bitmap tmpBitmap = new System.Drawing.Bitmap(size.Width, size.Height);
                    System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(tmpBitmap);
                    g.Clear(backColor);
                    g.DrawImage(icon.ToBitmap(), 0, 0);
                    g.DrawImage(cacheOverlayIcon.toSystemIcon().ToBitmap(), 0, 0);

                    // A clone goes into the image list so that the temporary bitmap and its
                    // Graphics can be disposed right after.
                    imageList.addImage(new Bitmap((System.Drawing.Bitmap)tmpBitmap.Clone()));
                    g.Dispose();
                    tmpBitmap.Dispose();

                    tmpBitmap = new System.Drawing.Bitmap(size.Width, size.Height);
                    g = System.Drawing.Graphics.FromImage(tmpBitmap);
                    g.Clear(backColor);
                    g.DrawImage(icon.ToBitmap(), 0, 0);
                    g.DrawImage(cachingOverlayIcon.toSystemIcon().ToBitmap(), 0, 0);
                    imageList.addImage(new Bitmap((System.Drawing.Bitmap)tmpBitmap.Clone()));
                    g.Dispose();
                    tmpBitmap.Dispose();

                    tmpBitmap = new System.Drawing.Bitmap(size.Width, size.Height);
                    g = System.Drawing.Graphics.FromImage(tmpBitmap);
                    g.Clear(backColor);
                    g.DrawImage(icon.ToBitmap(), 0, 0);
                    g.DrawImage(cachedOverlayIcon.toSystemIcon().ToBitmap(), 0, 0);
                    imageList.addImage(new Bitmap((System.Drawing.Bitmap)tmpBitmap.Clone()));
                    g.Dispose();
                    tmpBitmap.Dispose();

                    tmpBitmap = new System.Drawing.Bitmap(size.Width, size.Height);
                    g = System.Drawing.Graphics.FromImage(tmpBitmap);
                    g.Clear(backColor);
                    g.DrawImage(icon.ToBitmap(), 0, 0);
                    g.DrawImage(noteOverlayIcon.toSystemIcon().ToBitmap(), 0, 0);
                    imageList.addImage(new Bitmap((System.Drawing.Bitmap)tmpBitmap.Clone()));
                    g.Dispose();
                    tmpBitmap.Dispose();

                    // The last three composites stack a cache overlay under the note overlay. They
                    // sit at offsets 5 to 7: cache, caching and cached, each plus
                    // NOTE_ICON_OFFSET.
                    tmpBitmap = new System.Drawing.Bitmap(size.Width, size.Height);
                    g = System.Drawing.Graphics.FromImage(tmpBitmap);
                    g.Clear(backColor);
                    g.DrawImage(icon.ToBitmap(), 0, 0);
                    g.DrawImage(cacheOverlayIcon.toSystemIcon().ToBitmap(), 0, 0);
                    g.DrawImage(noteOverlayIcon.toSystemIcon().ToBitmap(), 0, 0);
                    imageList.addImage(new Bitmap((System.Drawing.Bitmap)tmpBitmap.Clone()));
                    g.Dispose();
                    tmpBitmap.Dispose();

                    tmpBitmap = new System.Drawing.Bitmap(size.Width, size.Height);
                    g = System.Drawing.Graphics.FromImage(tmpBitmap);
                    g.Clear(backColor);
                    g.DrawImage(icon.ToBitmap(), 0, 0);
                    g.DrawImage(cachingOverlayIcon.toSystemIcon().ToBitmap(), 0, 0);
                    g.DrawImage(noteOverlayIcon.toSystemIcon().ToBitmap(), 0, 0);
                    imageList.addImage(new Bitmap((System.Drawing.Bitmap)tmpBitmap.Clone()));
                    g.Dispose();
                    tmpBitmap.Dispose();

                    tmpBitmap = new System.Drawing.Bitmap(size.Width, size.Height);
                    g = System.Drawing.Graphics.FromImage(tmpBitmap);
                    g.Clear(backColor);
                    g.DrawImage(icon.ToBitmap(), 0, 0);
                    g.DrawImage(cachedOverlayIcon.toSystemIcon().ToBitmap(), 0, 0);
                    g.DrawImage(noteOverlayIcon.toSystemIcon().ToBitmap(), 0, 0);
                    imageList.addImage(new Bitmap((System.Drawing.Bitmap)tmpBitmap.Clone()));
                    g.Dispose();
                    tmpBitmap.Dispose();

                    // The cloned icon has already been drawn, so the shell's icon handle is
                    // released.
                    com.ms.win32.User32.DestroyIcon(fileinfo.hIcon);
                }
                catch ( System.Exception )
                {
                    // The cache offset is added to the unknown icon's index on the return below.
                    iconID = UNKNOWN_ICON_INDEX;
                }
                return (iconID + cacheIconOffset);
            }
        }

        /// <summary>
        /// If a row with the same reference already exists, that row takes the thumbnail instead,
        /// and the returned row is never added.
        /// </summary>
        private RepositoryListItem insertIntoFolderItemList(ItemThumbnail thumbnail)
        {
            RepositoryListItem item = new RepositoryListItem(thumbnail);
            insertIntoFolderItemList(item);
            return item;
        }

        /// <summary>
        /// A row with an equal reference is updated in place, and the method returns at once
        /// without recomputing its icons. Otherwise the new row goes before the first existing row
        /// it sorts ahead of in the current direction, or is appended. Example, ascending by name:
        /// for rows A, C, E, a new D compares positive, positive, then negative, so it goes in at
        /// index 2; a new F never compares negative and is appended.
        /// </summary>
        private void insertIntoFolderItemList(RepositoryListItem itemToInsert)
        {
            ListItem[] items = folderItemList.getItems();
            for ( int i = 0; i < items.Length; i++ )
            {
                RepositoryListItem currentItem = (RepositoryListItem) items[i];
                ItemThumbnail currentThumbnail = currentItem.getObject();
                ItemThumbnail thumbnailToInsert = itemToInsert.getObject();
                if ( currentThumbnail.getRepositoryReference().Equals( thumbnailToInsert.getRepositoryReference() ) )
                {
                    currentItem.setThumbnail( thumbnailToInsert );
                    return;
                }
            }

            if (ascending)
            {
                bool inserted = false;
                // The loop condition stops at the first negative comparison, so insertItem runs at
                // most once.
                for ( int comparison = 0, j = 0; j < items.Length && comparison > -1; j++ )
                {
                    RepositoryListItem currentItem = (RepositoryListItem) items[j];
                    comparison = itemToInsert.compareTo( currentItem, folderItemListSelectedColumn );
                    if ( comparison < 0 )
                    {
                        folderItemList.insertItem( j, itemToInsert );
                        inserted = true;
                    }
                }
                if ( !inserted )
                {
                    folderItemList.addItem( itemToInsert );
                }
            }
            else
            {
                bool inserted = false;
                // Descending mirrors this: the first positive comparison inserts the row and ends
                // the loop.
                for ( int comparison = 0, j = 0; j < items.Length && comparison < 1; j++ )
                {
                    RepositoryListItem currentItem = (RepositoryListItem) items[j];
                    comparison = itemToInsert.compareTo( currentItem, folderItemListSelectedColumn );
                    if ( comparison > 0 )
                    {
                        folderItemList.insertItem( j, itemToInsert );
                        inserted = true;
                    }
                }
                if ( !inserted )
                {
                    folderItemList.addItem( itemToInsert );
                }
            }
            // Icons are set after placement, for both inserted and appended rows.
            setFolderItemImageIndexes( itemToInsert );
        }



        /// <summary>
        /// Shows the wait cursor while history is fetched or cleared, according to the page's
        /// show-history status. The old cursor is restored in finally even when the fetch fails,
        /// and failures are reported.
        /// </summary>
        private void onCheckedChanged( Object sender, Event e )
        {
            Cursor previousCursor = this.getCursor();
            try
            {
                this.setCursor(Cursor.WAIT);
                if ( versionHistoryPage.getShowHistoryStatus() )
                {
                    updateVersionHistory();
                }
                else
                {
                    clearVersionHistory();
                }
            }
            catch ( System.Exception t )
            {
                Throwable throwable = (Throwable) t;
                ApplicationContext.getSingleton().getProblemReporter().report( throwable );
            }
            finally
            {
                this.setCursor(previousCursor);
            }
        }

        /// <summary>
        /// A click (or keyboard move) in the folder list: the properties, the version history and
        /// the where-used buttons follow the selection, and the alerter is told.
        /// </summary>
        private void onClickForFolderItemList( Object @object, Event @event )
        {
            // History fetch failures are reported, and the alert still runs because it is outside
            // the try.
            try
            {
                updateProperties();
                updateVersionHistory();
                listsAndSearchPage.updateWhereUsedButtons();
            }
            catch ( System.Exception t )
            {
                ApplicationContext.getSingleton().getProblemReporter().report( com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable( t ) );
            }
            alert( null );
        }

        /// <summary>
        /// Recycle bin rows have no side panes to refresh, so a click only alerts.
        /// </summary>
        private void onClickForRecycleBinList( Object @object, Event @event )
        {
            alert( null );
        }

        /// <summary>
        /// Clicking the sorted column flips the direction. Clicking another column keeps the
        /// current direction and makes that column the sort key. All five headers are reset and the
        /// marker is appended to the clicked one; for example, a second click on column 0 gives its
        /// header the " v" suffix. The list is then re-sorted, and the side panes and refresh
        /// handlers are updated, all under a wait cursor that finally restores.
        /// </summary>
        private void onColumnClick( Object sender, ColumnClickEvent @event )
        {
            Cursor previousCursor = this.getCursor();
            try
            {
                this.setCursor(Cursor.WAIT);
                if ( folderItemListSelectedColumn == @event.column )
                {
                    ascending = !ascending;
                }
                columns[0].setText(COLUMN_0_TEXT);
                columns[1].setText(COLUMN_1_TEXT);
                columns[2].setText(COLUMN_2_TEXT);
                columns[3].setText(COLUMN_3_TEXT);
                columns[4].setText(COLUMN_TYPE_TEXT);
                columns[@event.column].setText(columns[@event.column].getText() + ( ascending == false ? SORTED_DESCENDING_COLUMN : SORTED_ASCENDING_COLUMN ));
                folderItemListSelectedColumn = @event.column;
                sortFolderItemList();
                updateProperties();
                updateVersionHistory();
                alertFolderItemRefreshHandlers();
            }
            catch ( System.Exception t )
            {
                Throwable throwable = (Throwable) t;
                ApplicationContext.getSingleton().getProblemReporter().report( throwable );
            }
            finally
            {
                this.setCursor(previousCursor);
            }
        }

        /// <summary>
        /// Drags all selected thumbnails. The effect is MOVE only when the modifier keys equal
        /// Control exactly; Control with Shift, or no modifier at all, gives COPY.
        /// </summary>
        private void onItemDrag( Object sender, ItemDragEvent @event )
        {
            ItemThumbnail[] items = getSelectedItems();
            if ( items.Length > 0 )
            {
                int modifierKeys = Control.getModifierKeys();
                int dropType = ( Keys.CONTROL != modifierKeys ? DragDropEffect.COPY : DragDropEffect.MOVE );
                folderItemList.doDragDrop( items, dropType );
            }
        }

        /// <summary>
        /// Renames the item in the repository once label editing ends, finding the repository from
        /// the identifier in the item's reference. If the command returns false or throws,
        /// cancelEdit makes the list keep the old label, and any error is also reported.
        /// </summary>
        private void onLabelEdit( Object sender, LabelEditEvent @event )
        {
            try
            {
                RepositoryListItem listItem = (RepositoryListItem) folderItemList.getItem(@event.item);
                ItemThumbnail itemToRename = listItem.getObject();
                ReferenceParser parser = new ReferenceParser( itemToRename.getReference() );
                RepositoryIdentifier repositoryIdentifier = parser.getRepositoryIdentifier();
                IRepository repository = repositoryContext.getRepository( repositoryIdentifier );
                if ( !SharedRepositoryCommand.renameItem( browserID, itemToRename, @event.label, repository, changeContext ) )
                {
                    @event.cancelEdit = true;
                }
            }
            catch ( System.Exception t )
            {
                Throwable throwable = (Throwable) t;
                @event.cancelEdit = true;
                ApplicationContext.getSingleton().getProblemReporter().report( throwable );
            }
        }

        /// <summary>
        /// A zero filterMask admits everything. Otherwise the profile's secureObjectType must share
        /// a bit with filterMask, and a missing type excludes the item. When filterMask includes
        /// the part bit and subtypeFilterMask is nonzero, the subtype must also share a bit with
        /// subtypeFilterMask. That test applies to every item whose type passed, not only to parts.
        /// Example: filterMask 2 with subtypeFilterMask 2 admits a part of subtype 2 but not one of
        /// subtype 4.
        /// </summary>
        private bool passFilter( ItemThumbnail thumbnail )
        {
            bool include = false;
            if ( filterMask == 0 )
            {
                include = true;
            }
            else
            {
                Profile profile = thumbnail.getProfile();
                Integer type = (Integer) profile.getValue( "secureObjectType" );
                if ( type != null && ( filterMask & type.intValue() ) > 0 )
                {
                    if ( ( filterMask & PART_OBJECT_TYPE ) > 0 )
                    {
                        if ( subtypeFilterMask == 0 )
                        {
                            include = true;
                        }
                        else
                        {
                            Integer subType = (Integer) profile.getValue( "subType" );
                            if ( ( subtypeFilterMask & subType.intValue() ) > 0 )
                            {
                                include = true;
                            }
                        }
                    }
                    else
                    {
                        include = true;
                    }
                }
            }
            return include;
        }

        /// <summary>
        /// Recomputes the icon of every folder row after a cache change. Items in a local
        /// repository are shown as not cached; if that check throws, the status from the cache
        /// manager is kept. The lock state image is not touched here.
        /// </summary>
        private void refreshItemIcons()
        {
            ListItem[] items = folderItemList.getItems();
            foreach ( RepositoryListItem item in items )
            {
                String extension = com.ms.wfc.io.File.getExtension( item.getObject().getName() );

                ItemThumbnail thumbnail = item.getObject();
                int cacheStatus = RepositoryCacheManager.getSingleton().getItemStatus(thumbnail);
                try
                {
                    if (RepositoryContext.getSingleton().isLocalRepository(thumbnail.getRepositoryReference().getRepositoryIdentifier()))
                    {
                        cacheStatus = NOT_IN_CACHE;
                    }
                }
                catch (System.Exception)
                {
                }
                int imageIndex = determineImageIndex(thumbnail.getName(), thumbnail.getProfile(), thumbnail.hasNotes(), cacheStatus);
                item.setImageIndex(imageIndex);
            }
        }

        private void refreshStyleSheetSettings( Object source, Event @event )
        {
            setColorScheme();
        }

        /// <summary>
        /// Applies the same icon logic as refreshItemIcons to one row, and also sets the lock state
        /// image: 0 with a lock user, 1 without.
        /// </summary>
        private void setFolderItemImageIndexes(RepositoryListItem listItem)
        {
            ItemThumbnail tnail = listItem.getObject();
            int cacheStatus = RepositoryCacheManager.getSingleton().getItemStatus(tnail);
            try
            {
                if (RepositoryContext.getSingleton().isLocalRepository(tnail.getRepositoryReference().getRepositoryIdentifier()))
                {
                    cacheStatus = NOT_IN_CACHE;
                }
            }
            catch (System.Exception)
            {
            }
            int imageIndex = determineImageIndex(tnail.getName(), tnail.getProfile(), tnail.hasNotes(), cacheStatus);
            listItem.setImageIndex(imageIndex);
            listItem.setStateImageIndex(tnail.getLockUser() != null ? 0 : 1);
        }

        /// <summary>
        /// Sorts the current rows without rebuilding them. They are copied into a jgl Array,
        /// sorted, written back into the same array, and the list is refilled from it.
        /// </summary>
        private void sortFolderItemList()
        {
            ListItem[] items = folderItemList.getItems();
            Array arrayToSort = new Array();
            for ( int i = 0; i < items.Length; i++ )
            {
                arrayToSort.add( items[i] );
            }
            sortFolderListItems( arrayToSort );
            arrayToSort.copyTo( items );
            folderItemList.removeAllItems();
            folderItemList.setItems( items );
        }

        /// <summary>
        /// Sorting.sort orders the rows with BinaryPredicateHelper, which reads the viewer's
        /// current column and direction on each comparison.
        /// </summary>
        private void sortFolderListItems( Sequence listItems )
        {
            Sorting.sort( listItems, new BinaryPredicateHelper( this ) );
        }
        
        /// <summary>
        /// Works only while both the properties pane and the folder list are visible. Exactly one
        /// selected item fills the preview and description; none or several clear them.
        /// </summary>
        private void updateProperties()
        {
            if ( isPropertiesVisible() && isFolderItemListVisible() )
            {
                ItemThumbnail[] thumbnails = getSelectedItems();
                if ( thumbnails.Length == 1 )
                {
                    Profile properties = thumbnails[0].getProfile();
                    setPreview( properties );
                    setItemDescription( thumbnails[0] );
                }
                else
                {
                    setPreview( null );
                    setItemDescription( null );
                }
            }
        }
        
        /// <summary>
        /// Runs only when the history pane is shown, its show-history status is on and the folder
        /// list is visible; otherwise it leaves the page as it is. With one selected item, history
        /// the thumbnail already carries is shown directly. History it lacks is fetched from the
        /// item's repository and passed to repositoryContext.updateItem rather than displayed here.
        /// Any failure clears the page and is rethrown as a RepositoryException. With zero or
        /// several selected items, the page is cleared.
        /// </summary>
        private void updateVersionHistory()
        {
            if ( isVersionHistoryVisible()
                 && versionHistoryPage.getShowHistoryStatus()
                 && isFolderItemListVisible() )
            {
                ItemThumbnail[] thumbnails = getSelectedItems();
                if ( thumbnails.Length == 1 )
                {
                    RepositoryReference reference = thumbnails[0].getRepositoryReference();
                    if ( thumbnails[0].getHistory().size() == 0 )
                    {
                        // Without this check, every click on the same item with no history would
                        // fetch again.
                        if ( currentVersionHistoryReference != null && reference.Equals( currentVersionHistoryReference ) )
                        {
                            return;
                        }
                        IRepository repository = repositoryContext.getRepository( reference.getRepositoryIdentifier() );
                        try
                        {
                            UserContext userContext = ClientContext.getSingleton().getUserContext();
                            ItemThumbnail thumbnail = repository.getHistory( userContext, thumbnails[0].getRepositoryReference() );
                            repositoryContext.updateItem( thumbnail );
                        }
                        catch ( RepositoryException )
                        {
                            clearVersionHistory();
                            throw;
                        }
                        catch ( System.Exception t )
                        {
                            Throwable throwable = (Throwable) t;
                            clearVersionHistory();
                            throw new RepositoryException( throwable.getMessage(), false );
                        }
                    }
                    else
                    {
                        versionHistoryPage.displayVersionHistory( thumbnails[0] );
                    }
                    // Recorded for fetched items too, so the early return above applies to them
                    // next time.
                    currentVersionHistoryReference = reference;
                }
                else
                {
                    clearVersionHistory();
                }
            }
        }

        /// <summary>
        /// Resetting the reference lets the next updateVersionHistory fetch again.
        /// </summary>
        private void clearVersionHistory()
        {
            versionHistoryPage.displayVersionHistory( null );
            currentVersionHistoryReference = null;
        }

        /// <summary>
        /// Page that holds the search toolbar and both lists. Its initForm creates the viewer's
        /// folderItemList and recycleBinList and wires their events back to the viewer, which is
        /// why buildAll builds this page first. It reads and writes the viewer's private fields
        /// directly.
        /// </summary>
        private class ItemListAndSearchPage : StandardPage
        {
            /// <summary>
            /// Codes that the four where-used buttons pass to RepositoryCommandFactory.whereUsed.
            /// </summary>
            private const int WHERE_USED_TOP_LEVEL_ASM = 1;
            private const int WHERE_USED_IMMEDIATE_ASM = 2;
            private const int WHERE_USED_DRAWING = 3;
            private const int WHERE_USED_BOM = 4;

            private FlatLabel quickSearchLabel;
            private FlatComboBox quickSearchCombo;
            private FlatCheckBox searchEverywhere;
            private ImageButton searchButton;
            private RenvonixToolTip quickSearchToolTip;
            private ImageButton advancedSearchButton;
            private RenvonixToolTip advancedSearchToolTip;
            private ImageButton lastSearchButton;
            private RenvonixToolTip lastSearchToolTip;
            private ImageButton whereUsedTopLevelAsmButton;
            private RenvonixToolTip whereUsedTopLevelAsmToolTip;
            private ImageButton whereUsedImmediateAsmButton;
            private RenvonixToolTip whereUsedImmediateAsmToolTip;
            private ImageButton whereUsedDrawingsButton;
            private RenvonixToolTip whereUsedDrawingsToolTip;
            private ImageButton whereUsedBomsButton;
            private RenvonixToolTip whereUsedBomsToolTip;

            /// <summary>
            /// Placeholder text shown in the empty combo. Every comparison in this page treats it
            /// as no search text.
            /// </summary>
            private readonly String ENTER_FILE_NAME = LString.getLocalizedString("DLG_RepositoryQuickSearch_ENTER_FILE_NAME");
            private readonly Color BUTTON_SEPARATOR_COLOR;
            private readonly Pen BUTTON_SEPARATOR_Pen;
            private readonly ImageList SearchIconList;
            private Sequence lastQuickSearchItems = new Array();
            private RepositoryItemViewer viewer;

            public ItemListAndSearchPage( RepositoryItemViewer viewer )
            {
                this.viewer = viewer;
                quickSearchLabel = new FlatLabel();
                quickSearchCombo = new FlatComboBox();
                searchEverywhere = new FlatCheckBox();
                searchButton = new ImageButton();
                quickSearchToolTip = new RenvonixToolTip();
                advancedSearchButton = new ImageButton();
                advancedSearchToolTip = new RenvonixToolTip();
                lastSearchButton = new ImageButton();
                lastSearchToolTip = new RenvonixToolTip();
                whereUsedTopLevelAsmButton = new ImageButton();
                whereUsedTopLevelAsmToolTip = new RenvonixToolTip();
                whereUsedImmediateAsmButton = new ImageButton();
                whereUsedImmediateAsmToolTip = new RenvonixToolTip();
                whereUsedDrawingsButton = new ImageButton();
                whereUsedDrawingsToolTip = new RenvonixToolTip();
                whereUsedBomsButton = new ImageButton();
                whereUsedBomsToolTip = new RenvonixToolTip();
                BUTTON_SEPARATOR_COLOR = StyleSheet.getSingleton().getToolbarSeparatorColor();
                BUTTON_SEPARATOR_Pen = new Pen(BUTTON_SEPARATOR_COLOR);
                SearchIconList = LImageList.getLocalizedImageList("REPOSITORY_SEARCH_ICONS");
                this.setLocalizationMode(2);
                this.setHelpID("ItemListAndSearchPage");
                initForm();
                this.setLayout( 0 );
            }

            /// <summary>
            /// Applies the same sizing as showFolderItemList and showRecycleBinList to whichever
            /// list is visible. The viewer calls it on every paint.
            /// </summary>
            public virtual void refreshLayout()
            {
                if (viewer.folderItemList.getVisible())
                {
                    viewer.folderItemList.setSize(viewer.listsAndSearchPage.getWidth(), viewer.listsAndSearchPage.getHeight() - viewer.folderItemList.getTop());
                }
                else if (viewer.recycleBinList.getVisible())
                {
                    viewer.recycleBinList.setSize(viewer.listsAndSearchPage.getWidth(), viewer.listsAndSearchPage.getHeight() - viewer.recycleBinList.getTop());
                }
            }

            /// <summary>
            /// All four buttons share one state: they are enabled only when the folder list is
            /// visible, exactly one item is selected, and RepositoryCommandFactory allows
            /// where-used for it. A call made while the recycle bin is shown disables them.
            /// </summary>
            public virtual void updateWhereUsedButtons()
            {
                ItemThumbnail[] itemThumbnails = null;
                bool havSelection = false;
                if (viewer.isFolderItemListVisible())
                {
                    itemThumbnails = viewer.getSelectedItems();
                    havSelection = (itemThumbnails != null && itemThumbnails.Length == 1);
                }
                bool enableWhereUsed = false;
                if (havSelection)
                {
                    ItemThumbnail thumbnail = itemThumbnails[0];
                    enableWhereUsed =
                        RepositoryCommandFactory.canEnableWhereUsed(thumbnail);
                }
                whereUsedBomsButton.setEnabled(( enableWhereUsed && havSelection ? true : false ));
                whereUsedDrawingsButton.setEnabled(( enableWhereUsed && havSelection ? true : false ));
                whereUsedImmediateAsmButton.setEnabled(( enableWhereUsed && havSelection ? true : false ));
                whereUsedTopLevelAsmButton.setEnabled(( enableWhereUsed && havSelection ? true : false ));
            }

            /// <summary>
            /// Draws two vertical separators in the search toolbar. Each x is the midpoint of a
            /// gap: search button right edge 415 and advanced search left edge 435 give 425, and
            /// last search right 482 with where-used left 499 gives 490. The lines run from half
            /// the search button's top (7 / 2 = 3 with integer division) to halfway between the
            /// button bottom 27 and the list top 40, which is 33.
            /// </summary>
            public override void onPaint(com.ms.wfc.ui.PaintEvent @event)
            {
                if ( viewer.showSearchGUI ) {
                    int x1 = 0, y1 = 0, x2 = 0, y2 = 0;

                    // draw left most separator
                    //
                    x1 = searchButton.getRight() + (advancedSearchButton.getLeft() - searchButton.getRight()) / 2;
                    y1 = 0 + searchButton.getTop() / 2;
                    x2 = x1;
                    y2 = searchButton.getBottom() + (viewer.folderItemList.getTop() - searchButton.getBottom()) / 2;
                    drawSeparator(@event, x1, y1, x2, y2);

                    // draw right most separator
                    //
                    x1 = lastSearchButton.getRight() + (whereUsedTopLevelAsmButton.getLeft() - lastSearchButton.getRight()) / 2;
                    x2 = x1;
                    drawSeparator(@event, x1, y1, x2, y2);
                }
            }

            /// <summary>
            /// Drawing errors are swallowed, so one failed separator does not stop the rest of the
            /// painting.
            /// </summary>
            private void drawSeparator(PaintEvent @event, int topx, int topy, int bottomx, int bottomy)
            {
                try
                {
                    @event.graphics.setPen(BUTTON_SEPARATOR_Pen);
                    @event.graphics.drawLine(new Point(topx, topy), new Point(bottomx, bottomy));
                }
                catch (System.Exception)
                {
                }
            }

            /// <summary>
            /// When the list gains focus, focus moves to the first selected row, or to the first
            /// row if none is selected, so keyboard navigation starts from a row. An empty list is
            /// left alone.
            /// </summary>
            private void onGotFocus( Object sender, Event e )
            {
                ListItem[] selectedItems = viewer.folderItemList.getSelectedItems();
                if ( selectedItems.Length > 0 )
                {
                    selectedItems[0].setFocused(true);
                }
                else
                {
                    selectedItems = viewer.folderItemList.getItems();
                    if ( selectedItems.Length > 0 )
                    {
                        selectedItems[0].setFocused(true);
                    }
                }
            }

            /// <summary>
            /// Opens the advanced search dialog, prefilled with the combo text as an item-name
            /// criterion unless the text is empty or the placeholder.
            /// </summary>
            private void onAdvancedSearchClicked( Object source, Event e )
            {
                advancedSearchButton.invalidate();
                String quickSearchItem = null;
                quickSearchItem = quickSearchCombo.getText();
                if ( quickSearchItem != null && quickSearchItem.Length > 0 && String.Compare( quickSearchItem, ENTER_FILE_NAME ) != 0 )
                {
                    RepositoryBrowser browser = viewer.folderViewer.getBrowser();
                    NameValuePair[] pairs = new NameValuePair[1];
                    pairs[0] = new NameValuePair( "__ItemName", quickSearchItem );
                    browser.showSearchDialog( new Array( pairs ) );
                }
                else
                {
                    viewer.folderViewer.getBrowser().showSearchDialog();
                }
            }

            /// <summary>
            /// Runs a quick item-name search. The search text moves to the top of the combo's
            /// history. With searchEverywhere checked, every active repository is searched;
            /// otherwise only the repository of the folder on display, which needs
            /// currentFolderReference to be set. A non-empty result opens a modal results page
            /// whose tab shows the count and, for a single repository, that repository's name.
            /// Otherwise a message box says that nothing was found.
            /// </summary>
            private void onSearchClicked( Object source, Event e )
            {
                Cursor previousCursor = this.getCursor();
                try
                {
                    this.setCursor(RepositorySearchPage.getSearchWaitCursor());

                    Object[] listItems = quickSearchCombo.getItems();
                    String searchString = quickSearchCombo.getText();
                    // Case-sensitive comparison; only the first identical entry is removed before
                    // the text is inserted at position 0.
                    for (int i = 0; i < listItems.Length; i++)
                    {
                        String listItem = (String)listItems[i];
                        if (String.Compare(listItem, searchString) == 0)
                        {
                            quickSearchCombo.removeItem(i);
                            break;
                        }
                    }
                    quickSearchCombo.insertItem(0, searchString);
                    quickSearchCombo.setText(searchString);

                    Sequence repositories = new Array();
                    if (searchEverywhere.getChecked())
                    {
                        repositories = RepositoryContext.getSingleton().getActiveRepositories(true);
                    }
                    else
                    {
                        FolderThumbnail
                        folderThumb =
                            RepositoryContext.getSingleton().getFolder( viewer.currentFolderReference );
                        IRepository repository =
                            RepositoryContext.getSingleton().getRepository( folderThumb.getRepositoryIdentifier() );
                        repositories.pushBack(repository);
                    }
                    {
                        Sequence results = RepositoryContext.getSingleton().searchRepositories(repositories, new Array(new NameValuePair[] { new NameValuePair("__ItemName", searchString) } ), null, viewer.browserID, -1, true, true);

                        bool noResults = true;
                        if (results != null && results.size() > 0)
                        {
                            try
                            {
                                String tabTitle = results.size() + " " + LString.getLocalizedString("DLG_RepositorySearchItemViewer_ResultsFound");
                                RepositorySearchItemViewer tempRepositorySearchResults =
                                    new RepositorySearchItemViewer(results, viewer.folderViewer.getBrowser(), tabTitle);
                                // Search lists may hold DesignRepositoryThumbnail wrappers or the
                                // repositories themselves, so each case is unwrapped to reach the
                                // identifier.
                                if (repositories.size() == 1)
                                {
                                    String tabText = null;
                                    tabText = LString.getLocalizedString("DLG_RepositorySearchItemViewer_Title_ForRepository");
                                    IRepository repository = null;
                                    Object repositoryObject = repositories.at(0);
                                    if (repositoryObject is DesignRepositoryThumbnail)
                                    {
                                        repository = ((DesignRepositoryThumbnail)repositoryObject).getDesignRepository();
                                    }
                                    else
                                    {
                                        repository = (IRepository)repositoryObject;
                                    }
                                    tabText = tabText + " " + repository.getRepositoryIdentifier().getLocalizedName();
                                    tempRepositorySearchResults.setText((tabText));
                                }
                                tempRepositorySearchResults.showPageModal();
                                // Set only after the page has been shown. If building or showing
                                // it throws, the error is reported and the no-results message
                                // follows.
                                noResults = false;
                            }
                            catch ( System.Exception t )
                            {
                                Throwable throwable = (Throwable) t;
                                ApplicationContext.report( throwable );
                            }
                        }
                        if ( noResults )
                        {
                            String noResultsFound = null;
                            if (repositories.size() == 1)
                            {
                                noResultsFound = LString.getLocalizedString("DLG_RepositorySearchPage_NoItemsFoundInRepository");
                                IRepository repository = null;
                                Object repositoryObject = repositories.at(0);
                                if (repositoryObject is DesignRepositoryThumbnail)
                                {
                                    repository = ((DesignRepositoryThumbnail)repositoryObject).getDesignRepository();
                                }
                                else
                                {
                                    repository = (IRepository)repositoryObject;
                                }
                                noResultsFound = noResultsFound + "\n                    " + repository.getRepositoryIdentifier().getLocalizedName();
                            }
                            else
                            {
                                noResultsFound = LString.getLocalizedString("DLG_RepositorySearchPage_NoItemsFound");
                            }
                            MessageBox.show( noResultsFound, LString.getLocalizedString( "DLG_RepositorySearchPage_NoItemsFound" ), MessageBox.OK );
                        }
                    }
                }
                catch ( System.Exception t )
                {
                    Throwable throwable = (Throwable) t;
                    ApplicationContext.getSingleton().getProblemReporter().report( throwable );
                }
                finally
                {
                    this.setCursor(previousCursor);
                }
            }

            /// <summary>
            /// A search needs real text: empty or placeholder text disables the search button,
            /// which is also the page's accept button.
            /// </summary>
            private void onQuickSearchComboTextChanged( Object source, Event e )
            {
                bool validSearchString = false;
                String searchString = null;
                searchString = quickSearchCombo.getText();
                if ( searchString != null && searchString.Length > 0 && String.Compare( searchString, ENTER_FILE_NAME ) != 0 )
                {
                    validSearchString = true;
                }
                searchButton.setEnabled(( validSearchString ? true : false ));
            }

            /// <summary>
            /// The placeholder is removed on focus, so typing starts from an empty box.
            /// </summary>
            private void onSearchComboGotFocus( Object source, Event e )
            {
                String searchString = null;
                searchString = quickSearchCombo.getText();
                if ( searchString != null && searchString.Length > 0 && String.Compare( searchString, ENTER_FILE_NAME ) == 0 )
                {
                    quickSearchCombo.setText(( "" ));
                }
            }

            /// <summary>
            /// Empty text on focus loss puts the placeholder back.
            /// </summary>
            private void onSearchComboLostFocus( Object source, Event e )
            {
                if ( quickSearchCombo.Text == null || quickSearchCombo.getText().Length <= 0 )
                {
                    quickSearchCombo.setText(( ENTER_FILE_NAME ));
                }
            }

            private void onLastSearchClicked( Object source, Event e )
            {
                RepositoryCommandFactory.doShowLastSearchResults(viewer.folderViewer.getBrowser());
            }

            private void onWhereUsedTopLevelClicked( Object source, Event e )
            {
                onWhereUsed(WHERE_USED_TOP_LEVEL_ASM);
            }

            private void onWhereUsedImmediateAsmClicked( Object source, Event e )
            {
                onWhereUsed(WHERE_USED_IMMEDIATE_ASM);
            }

            private void onWhereUsedDrawingsClicked( Object source, Event e )
            {
                onWhereUsed(WHERE_USED_DRAWING);
            }

            private void onWhereUsedBomsClicked( Object source, Event e )
            {
                onWhereUsed(WHERE_USED_BOM);
            }

            /// <summary>
            /// Where-used button state is checked again when the mouse leaves the list.
            /// </summary>
            private void onItemListMouseLeave( Object source, Event e )
            {
                updateWhereUsedButtons();
            }

            /// <summary>
            /// Focus moves to the visible list before the command runs. Errors from either step are
            /// reported.
            /// </summary>
            private void onWhereUsed(int whereUsedID)
            {
                RepositoryBrowser browser = viewer.folderViewer.getBrowser();
                try
                {
                    if (viewer.isFolderItemListVisible())
                    {
                        viewer.folderItemList.focus();
                    }
                    else if (viewer.isRecycleBinListVisible())
                    {
                        viewer.recycleBinList.focus();
                    }
                    RepositoryCommandFactory.whereUsed(browser, whereUsedID);
                }
                catch (System.Exception t)
                {
                    Throwable throwable = (Throwable)t;
                    ApplicationContext.getSingleton().getProblemReporter().report(throwable);
                }
            }

            /// <summary>
            /// Lays out the toolbar controls at fixed pixel positions, visible only with
            /// showSearchGUI, and creates both lists. The search and where-used buttons start
            /// disabled until text or a selection enables them. Tab order runs combo, checkbox,
            /// search, advanced search, last search, then the four where-used buttons.
            /// </summary>
            private void initForm()
            {
                this.setDock(DockStyle.FILL);
                quickSearchLabel.setControlID("quickSearchLabel");
                quickSearchLabel.setText((LString.getLocalizedString("DLG_RepositoryQuickSearch_QuickSearch")));
                quickSearchLabel.setLocation(new Point(10, 10));
                quickSearchLabel.setSize(88, 13);
                quickSearchLabel.setVisible((viewer.showSearchGUI));
                quickSearchLabel.setEnabled((true));
                quickSearchCombo.setControlID("quickSearchCombo");
                quickSearchCombo.setCaptionLabel(quickSearchLabel);
                quickSearchCombo.setText((ENTER_FILE_NAME));
                quickSearchCombo.setLocation(new Point(101, 6));
                quickSearchCombo.setSize(130, 21);
                quickSearchCombo.setTabIndex((0));
                quickSearchCombo.setAllowDrop(true);
                quickSearchCombo.setTabStop((true));
                quickSearchCombo.setMaxDropDownItems(20);
                quickSearchCombo.addOnGotFocus(new EventHandler(this.onSearchComboGotFocus));
                quickSearchCombo.addOnLostFocus(new EventHandler(this.onSearchComboLostFocus));
                quickSearchCombo.addOnTextChanged(new EventHandler(this.onQuickSearchComboTextChanged));
                quickSearchCombo.setVisible((viewer.showSearchGUI));
                searchEverywhere.setControlID("searchEverywhere");
                searchEverywhere.setText((LString.getLocalizedString("DLG_RepositoryQuickSearch_SearchEverywhere")));
                searchEverywhere.setLocation(new Point(237, 8));
                searchEverywhere.setSize(156, 17);
                searchEverywhere.setTabIndex((1));
                searchEverywhere.setTabStop((true));
                searchEverywhere.setEnabled((true));
                searchEverywhere.setVisible((viewer.showSearchGUI));
                searchEverywhere.setChecked(false);
                searchButton.setControlID("searchButton");
                searchButton.setLocation(new Point(395, 7));
                searchButton.setSize(20, 20);
                searchButton.setImageAlign(18);
                searchButton.setImageList(SearchIconList);
                searchButton.setImageIndex(LInteger.getLocalizedInteger("REPO_QUICK_SEARCH_ICON"));
                searchButton.setTabIndex((2));
                searchButton.setTabStop((true));
                searchButton.setVisible((viewer.showSearchGUI));
                searchButton.setEnabled((false));
                searchButton.addOnClick(new EventHandler(this.onSearchClicked));
                // Enter in the page triggers the quick search through the accept button.
                this.setAcceptButton(searchButton);
                quickSearchToolTip.setActivate(true);
                quickSearchToolTip.setShowAlways(true);
                quickSearchToolTip.setToolTip(searchButton, LString.getLocalizedString("DLG_RepositoryQuickSearch_Search_ToolTip"));
                advancedSearchButton.setControlID("advancedSearchButton");
                advancedSearchButton.setLocation(new Point(435, 7));
                advancedSearchButton.setSize(20, 20);
                advancedSearchButton.setImageAlign(18);
                advancedSearchButton.setImageList(SearchIconList);
                advancedSearchButton.setImageIndex(LInteger.getLocalizedInteger("REPO_ADVANCED_SEARCH_ICON"));
                advancedSearchButton.setTabIndex((3));
                advancedSearchButton.setTabStop((true));
                advancedSearchButton.setVisible((viewer.showSearchGUI));
                advancedSearchButton.setEnabled((true));
                advancedSearchButton.addOnClick(new EventHandler(this.onAdvancedSearchClicked));
                advancedSearchToolTip.setActivate(true);
                advancedSearchToolTip.setShowAlways(true);
                advancedSearchToolTip.setToolTip(advancedSearchButton, LString.getLocalizedString("DLG_RepositoryQuickSearch_AdvancedSearch_TootlTip"));
                lastSearchButton.setControlID("lastSearchButton");
                lastSearchButton.setLocation(new Point(462, 7));
                lastSearchButton.setSize(20, 20);
                lastSearchButton.setImageAlign(18);
                lastSearchButton.setImageList(SearchIconList);
                lastSearchButton.setImageIndex(LInteger.getLocalizedInteger("REPO_LAST_SEARCH_ICON"));
                lastSearchButton.setTabIndex((4));
                lastSearchButton.setTabStop((true));
                lastSearchButton.setVisible((viewer.showSearchGUI));
                lastSearchButton.setEnabled((true));
                lastSearchButton.addOnClick(new EventHandler(this.onLastSearchClicked));
                lastSearchToolTip.setActivate(true);
                lastSearchToolTip.setShowAlways(true);
                lastSearchToolTip.setToolTip(lastSearchButton, LString.getLocalizedString("RepositoryLastSearch_ToolTip"));
                whereUsedTopLevelAsmButton.setControlID("whereUsedTopLevelAsmButton");
                whereUsedTopLevelAsmButton.setLocation(new Point(499, 7));
                whereUsedTopLevelAsmButton.setSize(20, 20);
                whereUsedTopLevelAsmButton.setImageAlign(18);
                whereUsedTopLevelAsmButton.setImageList(SearchIconList);
                whereUsedTopLevelAsmButton.setImageIndex(LInteger.getLocalizedInteger("REPO_WHERE_USED_TOP_LEVEL_ASM_ICON"));
                whereUsedTopLevelAsmButton.setTabIndex((5));
                whereUsedTopLevelAsmButton.setTabStop((true));
                whereUsedTopLevelAsmButton.setVisible((viewer.showSearchGUI));
                whereUsedTopLevelAsmButton.setEnabled((false));
                whereUsedTopLevelAsmButton.addOnClick(new EventHandler(this.onWhereUsedTopLevelClicked));
                whereUsedTopLevelAsmToolTip.setActivate(true);
                whereUsedTopLevelAsmToolTip.setShowAlways(true);
                whereUsedTopLevelAsmToolTip.setToolTip(whereUsedTopLevelAsmButton, LString.getLocalizedString("RepositorySearch_WhereUsed_TopLevel_ToolTip"));
                whereUsedImmediateAsmButton.setControlID("whereUsedImmediateAsmButton");
                whereUsedImmediateAsmButton.setLocation(new Point(526, 7));
                whereUsedImmediateAsmButton.setSize(20, 20);
                whereUsedImmediateAsmButton.setImageAlign(18);
                whereUsedImmediateAsmButton.setImageList(SearchIconList);
                whereUsedImmediateAsmButton.setImageIndex(LInteger.getLocalizedInteger("REPO_WHERE_USED_IMMEDIATE_ASM_ICON"));
                whereUsedImmediateAsmButton.setTabIndex((6));
                whereUsedImmediateAsmButton.setTabStop((true));
                whereUsedImmediateAsmButton.setVisible((viewer.showSearchGUI));
                whereUsedImmediateAsmButton.setEnabled((false));
                whereUsedImmediateAsmButton.addOnClick(new EventHandler(this.onWhereUsedImmediateAsmClicked));
                whereUsedImmediateAsmToolTip.setActivate(true);
                whereUsedImmediateAsmToolTip.setShowAlways(true);
                whereUsedImmediateAsmToolTip.setToolTip(whereUsedImmediateAsmButton, LString.getLocalizedString("RepositorySearch_WhereUsed_ImmediateParent_ToolTip"));
                whereUsedDrawingsButton.setControlID("whereUsedDrawingsButton");
                whereUsedDrawingsButton.setLocation(new Point(553, 7));
                whereUsedDrawingsButton.setSize(20, 20);
                whereUsedDrawingsButton.setImageAlign(18);
                whereUsedDrawingsButton.setImageList(SearchIconList);
                whereUsedDrawingsButton.setImageIndex(LInteger.getLocalizedInteger("REPO_WHERE_USED_DRAWING_ICON"));
                whereUsedDrawingsButton.setTabIndex((7));
                whereUsedDrawingsButton.setTabStop((true));
                whereUsedDrawingsButton.setVisible((viewer.showSearchGUI));
                whereUsedDrawingsButton.setEnabled((false));
                whereUsedDrawingsButton.addOnClick(new EventHandler(this.onWhereUsedDrawingsClicked));
                whereUsedDrawingsToolTip.setActivate(true);
                whereUsedDrawingsToolTip.setShowAlways(true);
                whereUsedDrawingsToolTip.setToolTip(whereUsedDrawingsButton, LString.getLocalizedString("RepositorySearch_WhereUsed_Drawings_ToolTip"));
                whereUsedBomsButton.setControlID("whereUsedBomsButton");
                whereUsedBomsButton.setLocation(new Point(580, 7));
                whereUsedBomsButton.setSize(20, 20);
                whereUsedBomsButton.setImageAlign(18);
                whereUsedBomsButton.setImageList(SearchIconList);
                whereUsedBomsButton.setImageIndex(LInteger.getLocalizedInteger("REPO_WHERE_USED_BOM_ICON"));
                whereUsedBomsButton.setTabIndex((8));
                whereUsedBomsButton.setTabStop((true));
                whereUsedBomsButton.setVisible((viewer.showSearchGUI));
                whereUsedBomsButton.setEnabled((false));
                whereUsedBomsButton.addOnClick(new EventHandler(this.onWhereUsedBomsClicked));
                whereUsedBomsToolTip.setActivate(true);
                whereUsedBomsToolTip.setShowAlways(true);
                whereUsedBomsToolTip.setToolTip(whereUsedBomsButton, LString.getLocalizedString("RepositorySearch_WhereUsed_BOMs_ToolTip"));
                // The folder list uses the key-aware subclass, so arrow and paging keys refresh
                // the side panes. Both lists start at the top or 40 pixels down depending on the
                // toolbar, and their sizing elsewhere subtracts that top.
                viewer.folderItemList = new FolderItemListView(viewer);
                viewer.folderItemList.setLocation((!viewer.showSearchGUI) ? new Point(0, 0) : new Point(0, 40));
                viewer.folderItemList.setView(View.DETAILS);
                viewer.folderItemList.setFullRowSelect(true);
                viewer.folderItemList.setMultiSelect(false);
                viewer.folderItemList.setLabelEdit(true);
                viewer.folderItemList.setHideSelection(false);
                viewer.folderItemList.setBorderStyle((BorderStyle.FIXED_SINGLE));
                // Column 0 starts with the ascending marker, matching the viewer's initial sort
                // state.
                viewer.columns[0] = viewer.folderItemList.addColumn( COLUMN_0_TEXT + SORTED_ASCENDING_COLUMN, 150, HorizontalAlignment.LEFT );
                viewer.columns[1] = viewer.folderItemList.addColumn( COLUMN_1_TEXT, 150, HorizontalAlignment.LEFT );
                viewer.columns[2] = viewer.folderItemList.addColumn( COLUMN_2_TEXT, 150, HorizontalAlignment.LEFT );
                viewer.columns[3] = viewer.folderItemList.addColumn( COLUMN_3_TEXT, 60, HorizontalAlignment.RIGHT );
                viewer.columns[4] = viewer.folderItemList.addColumn( COLUMN_TYPE_TEXT, 60, HorizontalAlignment.LEFT );
                // Column clicks, clicks and label edits go to the viewer's handlers, while focus
                // and mouse-leave stay on this page.
                viewer.folderItemList.addOnColumnClick(new ColumnClickEventHandler(viewer.onColumnClick));
                viewer.folderItemList.addOnClick(new EventHandler(viewer.onClickForFolderItemList));
                viewer.folderItemList.addOnAfterLabelEdit(new LabelEditEventHandler(viewer.onLabelEdit));
                viewer.folderItemList.addOnGotFocus(new EventHandler(this.onGotFocus));
                viewer.folderItemList.addOnMouseLeave(new EventHandler(this.onItemListMouseLeave));
                viewer.folderItemList.setVisible((true));
                // The recycle bin list has four columns and lets the control sort itself, unlike
                // the folder list, which the viewer sorts.
                viewer.recycleBinList = new FlatListView();
                viewer.recycleBinList.setLocation((!viewer.showSearchGUI) ? new Point(0, 0) : new Point(0, 40));
                viewer.recycleBinList.setSorting(SortOrder.ASCENDING);
                viewer.recycleBinList.setView(View.DETAILS);
                viewer.recycleBinList.setBorderStyle((BorderStyle.FIXED_SINGLE));
                viewer.recycleBinList.setFullRowSelect(true);
                viewer.recycleBinList.setMultiSelect(false);
                viewer.recycleBinList.setHideSelection(false);
                viewer.recycleBinList.addOnClick(new EventHandler(viewer.onClickForRecycleBinList));
                viewer.recycleBinList.addColumn(LString.getLocalizedString("DLG_ConfigurationPage_1003"), 150, HorizontalAlignment.LEFT);
                viewer.recycleBinList.addColumn(LString.getLocalizedString("DLG_RepositoryItemViewer_1331"), 250, HorizontalAlignment.LEFT);
                viewer.recycleBinList.addColumn(LString.getLocalizedString("DLG_RepositoryItemViewer_1332"), 150, HorizontalAlignment.LEFT);
                viewer.recycleBinList.addColumn(LString.getLocalizedString("DLG_RepositoryItemViewer_1337"), 60, HorizontalAlignment.RIGHT);
                viewer.recycleBinList.setVisible((false));
                // Only the folder list gets the lock state images.
                viewer.folderItemList.setSmallImageList(viewer.imageList);
                viewer.folderItemList.setLargeImageList(viewer.imageList);
                viewer.folderItemList.setStateImageList(stateImageList);
                viewer.recycleBinList.setSmallImageList(viewer.imageList);
                viewer.recycleBinList.setLargeImageList(viewer.imageList);
                setNewControls( new Control[] { quickSearchLabel, quickSearchCombo, searchEverywhere, searchButton, advancedSearchButton, lastSearchButton, whereUsedBomsButton, whereUsedDrawingsButton, whereUsedImmediateAsmButton, whereUsedTopLevelAsmButton, viewer.folderItemList, viewer.recycleBinList } );
            }
        }

        public class ClassInfo : com.ms.wfc.ui.Panel.ClassInfo
        {
            public ClassInfo()
            {
            }
        }

        /// <summary>
        /// Record for one extension: index is the first of its eight images in the image list, and
        /// the third constructor argument stores the shell icon handle value.
        /// </summary>
        private class IconIndexHolder
        {
            public int iconID;
            public int index;
            public String extension;

            public IconIndexHolder(int index, String extension, int iconID)
            {
                this.index = index;
                this.extension = extension;
                this.iconID = iconID;
            }

        }

        /// <summary>
        /// After the base handling, navigation keys raise the list's click event. Moving the
        /// selection by keyboard therefore refreshes the side panes just as a mouse click does.
        /// </summary>
        private class FolderItemListView : FlatListView
        {
            private RepositoryItemViewer outer;

            public FolderItemListView( RepositoryItemViewer outer )
            {
                this.outer = outer;
            }

            public override void onKeyUp(KeyEvent @event)
            {
                base.onKeyUp(@event);

                switch ( @event.getKeyCode() )
                {
                    case Keys.UP:
                    case Keys.DOWN:
                    case Keys.HOME:
                    case Keys.END:
                    case Keys.PAGEUP:
                    case Keys.PAGEDOWN:

                        onClick(Event.EMPTY);
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Order predicate for jgl sorting that returns true when left should come before right.
        /// Ascending, left comes first when compareTo is negative. Descending, lessThan becomes
        /// compareTo &lt;= 0 and is then negated, so left comes first only when compareTo is
        /// positive: a compareTo of 1 yields true, while 0 or -1 yields false. Any exception, such
        /// as a non-RepositoryListItem argument, counts as not before.
        /// </summary>
        public class BinaryPredicateHelper : BinaryPredicate
        {
            private RepositoryItemViewer outer;

            public BinaryPredicateHelper( RepositoryItemViewer outer )
            {
                this.outer = outer;
            }

            public virtual bool execute( Object left, Object right )
            {
                try
                {
                    RepositoryListItem leftItem = (RepositoryListItem) left;
                    RepositoryListItem rightItem = (RepositoryListItem) right;
                    bool lessThan;
                    if ( outer.ascending )
                    {
                        lessThan = leftItem.compareTo( rightItem, outer.folderItemListSelectedColumn ) < 0;
                    }
                    else
                    {
                        lessThan = !( leftItem.compareTo( rightItem, outer.folderItemListSelectedColumn ) > 0 );
                    }
                    return !outer.ascending ? !lessThan : lessThan;
                }
                catch ( System.Exception )
                {
                    return false;
                }
            }
        }
    }
}
