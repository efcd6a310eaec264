/*
 * Shows the files of one folder in a detail list with columns for name, size, type, modification
 * time and attributes. A file is listed only if the repository maps its extension to a non-zero
 * file type and that type passes the filter masks. loadFilesInPath enumerates the folder and
 * builds one FileListItem per accepted file, with its icon, shell type name and formatted column
 * texts, then sorts the list. Sorting reads the isAscending and fileListSelectedColumn fields,
 * which onColumnClick changes before it sorts again through FileListItemComparator. Column widths
 * come from the user profile in initForm and are written back in dispose.
 */
using System;
using System.Runtime.InteropServices;
using com.renvonix.executive.locale;
using com.renvonix.client;
using com.renvonix.os;
using com.renvonix.repository;
using com.renvonix.utils;
using com.ms.wfc.app;
using com.ms.wfc.io;
using com.ms.win32;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;
using com.ms.wfc.ui;

namespace com.renvonix.ui
{
  /// <summary>
  /// Callers set the file filter and the masks before calling loadFilesInPath, because the filters
  /// are read only during enumeration. A repeated call for the same path returns without reading
  /// the folder again, so call clear() first to apply changed filters to the folder already shown.
  /// </summary>
  public class FileListPage 
    : ResourceControl
  {
    // Public static fields
    public static readonly com.ms.wfc.ui.Font NORMAL_FONT;
    public static readonly com.ms.wfc.ui.Font BOLD_FONT;

    // Public member variables
    public readonly int PART_ICON_INDEX = LInteger.getLocalizedInteger("REPO_UI_PART_ICON");
    public readonly int PART_ASSEMBLY_INDEX = LInteger.getLocalizedInteger("REPO_UI_ASSEMBLY_ICON");
    public readonly int SHEET_METAL_ICON_INDEX = LInteger.getLocalizedInteger("REPO_UI_SHEET_METAL_ICON");
    public readonly int CF_PART_ICON_INDEX = LInteger.getLocalizedInteger("REPO_UI_CF_PART_ICON");
    public readonly int CF_SHEET_METAL_ICON_INDEX = LInteger.getLocalizedInteger("REPO_UI_CF_SHEET_METAL_ICON");
    public readonly int DRAWING_ICON_INDEX = LInteger.getLocalizedInteger("REPO_UI_DRAWING_ICON");
    public readonly int SYMBOL_ICON_INDEX = LInteger.getLocalizedInteger("REPO_UI_SYMBOL_ICON");
    public readonly int UNKNOWN_ICON_INDEX = LInteger.getLocalizedInteger("REPO_UI_UNKNOWN_ICON");
    public readonly int BOM_ICON_INDEX = LInteger.getLocalizedInteger("REPO_UI_BOM_ICON");
    private readonly string SORTED_COLUMN = LString.getLocalizedString("DLG_FileListPage_SORTED_COLUMN");
    /// <summary>
    /// onColumnClick appends one of these markers to the header of the sorted column. initForm
    /// gives the name header the ascending marker, matching the initial sort state of ascending by
    /// name.
    /// </summary>
    private const string SORTED_ASCENDING_COLUMN  = " ^";
    private const string SORTED_DESCENDING_COLUMN = " v";
    /// <summary>
    /// Each attribute has one localized text for set and one for cleared; createAttributeString
    /// concatenates one text from each pair.
    /// </summary>
    private readonly string ARCHIVE_PLUS = LString.getLocalizedString("DLG_FileListPage_ARCHIVE_PLUS");
    private readonly string ARCHIVE_MINUS = LString.getLocalizedString("DLG_FileListPage_ARCHIVE_MINUS");
    private readonly string SYSTEM_PLUS = LString.getLocalizedString("DLG_FileListPage_SYSTEM_PLUS");
    private readonly string SYSTEM_MINUS = LString.getLocalizedString("DLG_FileListPage_SYSTEM_MINUS");
    private readonly string HIDDEN_PLUS = LString.getLocalizedString("DLG_FileListPage_HIDDEN_PLUS");
    private readonly string HIDDEN_MINUS = LString.getLocalizedString("DLG_FileListPage_HIDDEN_MINUS");
    private readonly string READONLY_PLUS = LString.getLocalizedString("DLG_FileListPage_READONLY_PLUS");
    private readonly string READONLY_MINUS = LString.getLocalizedString("DLG_FileListPage_READONLY_MINUS");

    /// <summary>
    /// Suffix placed after the whole-kilobyte number in the Size column.
    /// </summary>
    private readonly string KB_STRING = LString.getLocalizedString("DLG_FileListPage_KB_STRING");
    private readonly string NAME_COLUMN = LString.getLocalizedString("DLG_FileListPage_NAME_COLUMN");
    private readonly string SIZE_COLUMN = LString.getLocalizedString("DLG_FileListPage_SIZE_COLUMN");
    private readonly string TIME_COLUMN = LString.getLocalizedString("DLG_FileListPage_TIME_COLUMN");
    private readonly string ATTRIBUTE_COLUMN = LString.getLocalizedString("DLG_FileListPage_ATTRIBUTE_COLUMN");
    private readonly string TYPE_COLUMN = LString.getLocalizedString("COLUMN_TYPE_TEXT");
    /// <summary>
    /// Default file filter, set in the constructor and combined with the folder path to form the
    /// search pattern.
    /// </summary>
    private const string ALL_FILES_WILDCARD = "*.*";
    /// <summary>
    /// Enumeration entries with these names are skipped and never listed.
    /// </summary>
    private const string CURRENT_DIRECTORY = ".";
    private const string PARENT_DIRECTORY  = "..";

    /// <summary>
    /// Bit values passed to the shell calls; getShowHiddenObjects asks SHGetSettings for the
    /// SSF_SHOWALLOBJECTS bit only.
    /// </summary>
    private const int SSF_SHOWALLOBJECTS = 1;
    private const int SSF_SHOWEXTENSIONS = 2;
    private const int SSF_SHOWCOMPCOLOR = 8;
    private const int SSF_SHOWSYSFILES = 32;
    private const int SSF_DOUBLECLICKINWEBVIEW = 128;
    private const int SSF_SHOWATTRIBCOL = 256;
    private const int SSF_DESKTOPHTML = 512;
    private const int SSF_WIN95CLASSIC = 1024;
    private const int SSF_DONTPRETTYPATH = 2048;
    private const int SSF_SHOWINFOTIP = 8192;
    private const int SSF_MAPNETDRVBUTTON = 4096;
    private const int SSF_NOCONFIRMRECYCLE = 32768;
    private const int SSF_HIDEICONS = 16384;

    /// <summary>
    /// Fills the given SHELLFLAGSTATE with the shell settings selected by dwMask. The structure is
    /// marshalled In and Out, so its prefilled values go in and come back with whatever the call
    /// wrote.
    /// </summary>
    [DllImport("shell32", EntryPoint="SHGetSettings", CharSet=CharSet.Auto)]
    public static extern void SHGetSettings([In, Out] SHELLFLAGSTATE flagState, int dwMask);

    /// <summary>
    /// The order matters: initForm creates fileList, and both initImages and the back color copy
    /// dereference it. The image list takes the list's background color so icon backgrounds match
    /// the rows.
    /// </summary>
    public FileListPage()
    {
      initUIScheme();

      initForm();
      initImages();

      fileFilter = ALL_FILES_WILDCARD;

      Color backColor = fileList.getBackColor();
      images.setBackColor(backColor);
    }

    /// <summary>
    /// This and the three registration methods below do nothing while fileList is null, so a
    /// handler added then is never attached later.
    /// </summary>
    public virtual void addOnListViewClick(com.ms.wfc.core.EventHandler handler)
    {
      if (null != fileList)
        fileList.addOnClick(handler);
    }

    public virtual void addOnListViewKeyPress(KeyPressEventHandler handler)
    {
      if (null != fileList)
        fileList.addOnKeyPress(handler);
    }

    public virtual void addOnListViewKeyUp(KeyEventHandler handler)
    {
      if (null != fileList)
        fileList.addOnKeyUp(handler);
    }

    public virtual void addOnListViewDoubleClick(com.ms.wfc.core.EventHandler handler)
    {
      if (null != fileList)
        fileList.addOnDoubleClick(handler);
    }

    /// <summary>
    /// Clearing currentPath makes the next loadFilesInPath read the folder again, even when it is
    /// the same path, for example after the filters change.
    /// </summary>
    public virtual void clear()
    {
      fileList.removeAllItems();
      currentPath = null;
    }
  
    public virtual FlatListView getFileListView()
    {
      FlatListView _list;
      _list = fileList;
      return _list;
    }

    public virtual ListItem[] getSelectedListItems()
    {
      ListItem[] _selectedItems;
      _selectedItems = fileList.getSelectedItems();
      return _selectedItems;
    }

    /// <summary>
    /// Only the selection flags change; every item stays in the list.
    /// </summary>
    public virtual void resetSelectedItems()
    {
      foreach (ListItem item in fileList.getItems())
        item.setSelected(false);
    }
    /// <summary>
    /// excludeFlags holds file attribute bits; a file with any of those bits set is left out.
    /// </summary>
    public virtual void loadFilesInPath(string inputPath, int excludeFlags)
    {
      // The comparison ignores case, so after loading "C:\Parts" a call for "c:\parts" returns at
      // once and keeps the current items.
      if ((null != currentPath) && (string.Equals(currentPath, inputPath, StringComparison.OrdinalIgnoreCase)))
      {
        return;
      }
      // The shell setting decides hidden files, not the caller. When hidden files are shown the
      // hidden bit is removed from the mask, otherwise it is added. For example HIDDEN|SYSTEM
      // becomes SYSTEM alone when hidden files are shown.
      bool _showHiddenObjects = getShowHiddenObjects();
      if (_showHiddenObjects)
      {
        if ((excludeFlags & (com.ms.win32.Constants.FILE_ATTRIBUTE_HIDDEN)) != 0)
          excludeFlags ^= com.ms.win32.Constants.FILE_ATTRIBUTE_HIDDEN;
      }
      else
      {
        excludeFlags |= com.ms.win32.Constants.FILE_ATTRIBUTE_HIDDEN;
      }
      // The finally block undoes the wait cursor and beginUpdate, also after an exception.
      Cursor _oldCursor = getCursor();
      setCursor(Cursor.WAIT);
      fileList.beginUpdate();
      try
      {
        // This is set before enumeration and cleared again if the listing fails part-way, so
        // that folder is read again next time.
        currentPath = inputPath;
        // For example "C:\Parts" with the default filter gives the search pattern "C:\Parts\*.*".
        string _searchPath = File.combine(inputPath, fileFilter);

        fileList.removeAllItems();
        FileEnumerator _enumerator = new FileEnumerator(_searchPath);
        while (_enumerator.hasMoreFiles())
        {
          string _fileName = _enumerator.getName();
          // Skipped entries must still call getNextFile, or the loop would stay on the same entry.
          if (_fileName.Equals(CURRENT_DIRECTORY) || _fileName.Equals(PARENT_DIRECTORY))
          {
            _enumerator.getNextFile();
            continue;
          }
          Time _time = _enumerator.getLastWriteTime();
          long _size = _enumerator.getSize();
          int _attributes = _enumerator.getAttributes();
          string filePath = File.combine(inputPath, _fileName);
          // A file is kept only if it is not a directory, has no excluded attribute, has a known
          // repository type, and passes the masks in confirmsToFilter.
          if (false == File.isDirectory(filePath) && (_attributes & excludeFlags) == 0 && isRenvonixExtension(filePath) && confirmsToFilter(filePath))
          {
            SHFILEINFO _sfi = new SHFILEINFO();
            // Only _sfi.szTypeName is used below, as the Type column text; the icon comes from the
            // repository image list instead of the shell.
            int _nRet = Shell32.SHGetFileInfo(filePath, SSF_DOUBLECLICKINWEBVIEW, _sfi, com.ms.dll.DllLib.sizeOf(java.lang.Class.FromType(typeof(SHFILEINFO))), SSF_WIN95CLASSIC);
            int _iImage;
            _iImage = getImageIndexForFile(filePath);
            ListItem _listItem = getListItemForFile(_fileName, _time, _size, _attributes, _iImage, _sfi.szTypeName);
            fileList.addItem(_listItem);
          }
          _enumerator.getNextFile();
        }
      }
      catch (com.ms.wfc.io.WinIOException e)
      {
        // Only WinIOException is caught here. Items added before the failure stay in the list and
        // are still sorted in the finally block.
        currentPath = null;
        ApplicationContext.getSingleton().getProblemReporter().report(e);
      }
      finally
      {
        fileList.endUpdate();
        // Sorting after endUpdate puts the new items into the current sort column and direction.
        sortFolderItemList();
        setCursor(_oldCursor);
      }
    }

    /// <summary>
    /// The filter is read only when a folder is enumerated, so it takes effect at the next load of
    /// a different path or after clear().
    /// </summary>
    public virtual void setFileFilter(string inputString)
    {
      fileFilter = inputString;
    }

    /// <summary>
    /// confirmsToFilter tests these bits; zero accepts every known file type.
    /// </summary>
    public virtual void setFilterMask(int filterMask)
    {
      this.filterMask = filterMask;
    }

    public virtual void setMultiSelect(bool inputSelectFlag)
    {
      if (null != fileList)
      {
        fileList.setMultiSelect(inputSelectFlag);
      }
    }

    /// <summary>
    /// These bits narrow filterMask bits 16 and 2 to single types; zero accepts every type in those
    /// groups.
    /// </summary>
    public virtual void setSubTypeFilterMask(int subTypeFilterMask)
    {
      this.subTypeFilterMask = subTypeFilterMask;
    }

    /// <summary>
    /// Maps the extension to a repository type number and tests it against both masks. For example
    /// filterMask 2 with subTypeFilterMask 0 accepts type 7. filterMask 2 with subTypeFilterMask 4
    /// rejects type 1, because subtype bit 1 is not set.
    /// </summary>
    private bool confirmsToFilter(string inputPath)
    {
      string _extension = File.getExtension(inputPath);
      int _fileType = RepositoryReference.getRenvonixFileTypeFromExtension(_extension);

      if (filterMask == 0)
        return true;
      else if ((filterMask & 64) != 0 && _fileType == 6)
        return true;
      else if ((filterMask & 8) != 0 && _fileType == 4)
        return true;
      else if ((filterMask & 4) != 0 && _fileType == 3)
        return true;
      else if ((filterMask & 16) != 0)
      {
        // When bit 16 accepts nothing, control falls through to the bit 2 check instead of
        // returning false. So filterMask 18 with subTypeFilterMask 0 still accepts type 1.
        if (subTypeFilterMask == 0)
        {
          if (_fileType == 8 || _fileType == 9)
            return true;
        }

        if ((subTypeFilterMask & 8) != 0 && _fileType == 8)
          return true;
        if ((subTypeFilterMask & 16) != 0 && _fileType == 9)
          return true;
      }

      // With subTypeFilterMask zero, types 1, 2, 7, 8 and 9 all pass. Otherwise each set subtype
      // bit admits one type: 2 admits 2, 1 admits 1, 4 admits 7, 8 admits 8 and 16 admits 9.
      if ((filterMask & 2) != 0)
      {
        if (subTypeFilterMask == 0)
        {
          if (_fileType == 2 || _fileType == 1 || _fileType == 7 ||
            _fileType == 8 || _fileType == 9)
            return true;
        }

        if ((subTypeFilterMask & 2) != 0 && _fileType == 2)
          return true;
        if ((subTypeFilterMask & 1) != 0 && _fileType == 1)
          return true;
        if ((subTypeFilterMask & 4) != 0 && _fileType == 7)
          return true;
        if ((subTypeFilterMask & 8) != 0 && _fileType == 8)
          return true;
        if ((subTypeFilterMask & 16) != 0 && _fileType == 9)
          return true;
      }

      return false;
    }

    /// <summary>
    /// Builds the markers in the fixed order archive, hidden, read-only, system, adding one
    /// localized text per attribute whether it is set or cleared. The attribute column sorts on
    /// this string.
    /// </summary>
    private string createAttributeString(int attributes)
    {
      string _attributeString = "";
      if ((attributes & (com.ms.win32.Constants.FILE_ATTRIBUTE_ARCHIVE)) != 0) _attributeString += ARCHIVE_PLUS; else _attributeString += ARCHIVE_MINUS;
      if ((attributes & (com.ms.win32.Constants.FILE_ATTRIBUTE_HIDDEN)) != 0) _attributeString += HIDDEN_PLUS; else _attributeString += HIDDEN_MINUS;
      if ((attributes & (com.ms.win32.Constants.FILE_ATTRIBUTE_READONLY)) != 0) _attributeString += READONLY_PLUS; else _attributeString += READONLY_MINUS;
      if ((attributes & (com.ms.win32.Constants.FILE_ATTRIBUTE_SYSTEM)) != 0) _attributeString += SYSTEM_PLUS; else _attributeString += SYSTEM_MINUS; 
      return _attributeString;
    }

    /// <summary>
    /// The sub-item texts follow the name column in the order size, type, time, attributes, the
    /// same order the columns are added in initForm.
    /// </summary>
    private ListItem getListItemForFile(string inputFileName, Time fileTime, long fileSize, int attributes, int iconIndex, string type)
    {
      string _timeString = fileTime.formatShortDate();
      string _timeString2 = fileTime.formatShortTime();
      _timeString = _timeString + " " + _timeString2;
      // The size is shown in whole kilobytes, rounded down, with the cast applied to fileSize
      // before the division; 5000 bytes shows as 4.
      int kbSize = (int)fileSize / 1024;
      string _stringInK = java.lang.Integer.toString(kbSize);
      _stringInK = _stringInK + KB_STRING;
      string _attributeString = createAttributeString(attributes);
      String[] _propsString = new String[4];
      _propsString[0] = _stringInK;
      _propsString[1] = type;
      _propsString[2] = _timeString;
      _propsString[3] = _attributeString;

      // FileListItem also keeps the raw time, attributes and size, so sorting compares values
      // rather than display texts.
      return new FileListItem(this, inputFileName, iconIndex, fileTime, attributes, fileSize, _propsString, type);
    }

    /// <summary>
    /// Returns UNKNOWN_ICON_INDEX for a path with no extension and for any type without its own
    /// icon.
    /// </summary>
    private int getImageIndexForFile(string inputPath)
    {
      string _extension = File.getExtension(inputPath);
      int _iPath;
      if (null == _extension)
      {
        _iPath = UNKNOWN_ICON_INDEX;
        return _iPath;
      }
      int _fileType = RepositoryReference.getRenvonixFileTypeFromExtension(_extension);
      if (_fileType == 2)
        _iPath = PART_ASSEMBLY_INDEX;
      else if (_fileType == 1)
        _iPath = PART_ICON_INDEX;
      else if (_fileType == 3)
        _iPath = DRAWING_ICON_INDEX;
      else if (_fileType == 6)
        _iPath = BOM_ICON_INDEX;
      else if (_fileType == 7)
        _iPath = SHEET_METAL_ICON_INDEX;
      else if (_fileType == 8)
        _iPath = CF_PART_ICON_INDEX;
      else if (_fileType == 9)
        _iPath = CF_SHEET_METAL_ICON_INDEX;
      else if (_fileType == 4)
        _iPath = SYMBOL_ICON_INDEX;
      else
        _iPath = UNKNOWN_ICON_INDEX;
      return _iPath;
    }

    /// <summary>
    /// Returns true on Windows NT; elsewhere it reads the shell's show-all-objects setting. Any
    /// exception also gives true, so files are shown rather than hidden.
    /// </summary>
    private bool getShowHiddenObjects()
    {
      try
      {
        OSAdapter _adapter = OSAdapter.getSingleton();
        if (_adapter.isWindowsNT())
          return true;

        // The constructor prefills every field with 1, so if the call leaves fShowAllObjects
        // unwritten it reads as show all.
        SHELLFLAGSTATE _stateFlag = new SHELLFLAGSTATE();
        SHGetSettings(_stateFlag, SSF_SHOWALLOBJECTS);
        System.Boolean tempBoolean;
        tempBoolean = _stateFlag.fShowAllObjects != 0;
        return true == tempBoolean;
      } 
      catch(System.Exception e)
      {
        return true;
      }
    }

    private void initUIScheme()
    {
      setBackColor(DIALOG_BACKGROUND);
    }
    
    private void initImages()
    {
      // The same list serves both the small and the large icon views, so one index is valid in
      // either.
      images = LImageList.getLocalizedImageList("REPOSITORY_ICONS");
      fileList.setSmallImageList(images);
      fileList.setLargeImageList(images);
    }
    
    /// <summary>
    /// Type 0 means the repository does not recognise the extension, and such files are never
    /// listed.
    /// </summary>
    private bool isRenvonixExtension(string inputPath)
    {
      string _extension = File.getExtension(inputPath);
      System.Boolean tempBoolean;
      tempBoolean = 0 != RepositoryReference.getRenvonixFileTypeFromExtension(_extension);
      return true == tempBoolean;
    }

    /// <summary>
    /// Clicking the sorted column again flips the direction; clicking another column keeps the
    /// current direction and only moves the sort. For example, while sorted ascending by name,
    /// clicking Size sorts ascending by size, and clicking Size again sorts descending.
    /// </summary>
    private void onColumnClick(object source, ColumnClickEvent _event)
    {
      const bool TRUE = true;
      
      Cursor _oldCursor = getCursor();
      try
      {
        setCursor(Cursor.WAIT);
        if (fileListSelectedColumn == _event.column)
        {
          isAscending = isAscending ^ TRUE;
        }

        // First reset columns
        columns[NAME_COLUMN_INDEX]. setText(NAME_COLUMN);
        columns[SIZE_COLUMN_INDEX]. setText(SIZE_COLUMN);
        columns[TIME_COLUMN_INDEX]. setText(TIME_COLUMN);
        columns[ATTRIBUTE_COLUMN_INDEX]. setText(ATTRIBUTE_COLUMN);
        columns[TYPE_COLUMN_INDEX]. setText(TYPE_COLUMN);
        // This works because the clicked header was just reset to its plain title, so the marker
        // is added only once.
        columns[_event.column]. setText(columns[_event.column].getText() +
          (isAscending ? SORTED_ASCENDING_COLUMN : SORTED_DESCENDING_COLUMN));

        // Stored after the direction check, so the next click is compared against this column.
        fileListSelectedColumn = _event.column;
        sortFolderItemList();
      }
      catch (System.Exception _exception) 
      {
        ApplicationContext.getSingleton().getProblemReporter().report(_exception);
      }
      finally
      {
        setCursor(_oldCursor);
      }
    }

    /*
     Class:   FileListItem
     Purpose: This class is used to store the extra members with a list-item.
              This is used to sort individual list items
    */
    private class FileListItem : ListItem
    {
      /// <summary>
      /// The raw values are kept beside the display texts; compareTo sorts on them.
      /// </summary>
      private Time fileTime;
      private int attributes;
      private long fileSize;
      private string fileType;
      /// <summary>
      /// The owning page, used to build attribute strings from its localized texts.
      /// </summary>
      private FileListPage outer;

      public FileListItem(FileListPage outer, string inputFileName, int iconIndex,
        Time fileTime, int attributes, long fileSize, String[] propsString, string fileType) 
        : base(inputFileName, iconIndex, propsString)
      {
        this.outer = outer;
        this.fileTime = fileTime;
        this.attributes = attributes;
        this.fileSize = fileSize;
        this.fileType = fileType;
      }

      /// <summary>
      /// Returns a three-way result for the given column index. An unknown index or any exception
      /// gives 0, which treats the items as equal. Names use StringUtil.compare on the item text,
      /// and types are compared upper-cased.
      /// </summary>
      public virtual int compareTo(FileListItem other, int selectedColumn)
      {
        try
        {
          int rightCol;

          rightCol = selectedColumn;
          switch (rightCol)
          {
            case NAME_COLUMN_INDEX:
              return com.renvonix.utils.StringUtil.compare(getText(), other.getText());
            case SIZE_COLUMN_INDEX:
              // For example sizes 2048 and 500 give 1.
              if (fileSize > other.getFileSize())
                return 1;
              else if (fileSize == other.getFileSize())
                return 0;
              else
                return -1;
            case TIME_COLUMN_INDEX:
              return fileTime.compareTo(other.getFileTime());
            case ATTRIBUTE_COLUMN_INDEX:
              {
                String thisAttribute = getAttributeString();
                String otherAttribute = other.getAttributeString();
                return com.renvonix.utils.StringUtil.compare(thisAttribute, otherAttribute);
              }
            case TYPE_COLUMN_INDEX:
              String thisType = fileType.ToUpper();
              String thatType = other.fileType.ToUpper();
              return com.renvonix.utils.StringUtil.compare(thisType, thatType);
            default:
              break;
          }
        }
        catch (System.Exception e)
        {}
        return 0;
      }

      public virtual Time getFileTime()
      {
        Time _time;
        _time = fileTime;
        return _time;
      }

      public virtual int getAttributes()
      {
        int _attributes;
        _attributes = attributes;
        return _attributes;
      }

      /// <summary>
      /// The string is rebuilt on each call from the raw attributes, using the owning page's
      /// localized texts.
      /// </summary>
      public virtual String getAttributeString()
      {
        String _attributeString;
        _attributeString = outer.createAttributeString(attributes);
        return _attributeString;
      }

      public virtual long getFileSize()
      {
        long _fileSize;
        _fileSize = fileSize;
        return _fileSize;
      }

      public virtual String getFileType()
      {
        String _fileType;
        _fileType = fileType;
        return _fileType;
      }
    }

    /*
     Class:   FileListItemComparator
     Purpose: This class implements the compare method.
    */
    public class FileListItemComparator : BinaryPredicate
    {
      /// <summary>
      /// isAscending and fileListSelectedColumn are read from the page on every call, so the
      /// comparator follows the page's current sort state.
      /// </summary>
      private FileListPage outer;

      /// <summary>
      /// Returns whether left goes before right. Ascending means compareTo is below 0. When
      /// descending, the inner branch gives true for a result of 0 or less, and the final XOR
      /// inverts that, so the result means compareTo is above 0. For example, descending sizes 2048
      /// and 500 compare as 1, the branch gives false, the XOR gives true, and the larger file
      /// comes first. Equal items and any exception, such as a failed cast, give false.
      /// </summary>
      public virtual bool execute(object left, object right)
      {
        const bool TRUE  = true;

        System.Boolean tempBoolean;

        try
        {
          FileListItem _leftItem = (FileListItem)left;
          FileListItem _rightItem = (FileListItem)right;
          if (outer.isAscending)
            tempBoolean = _leftItem.compareTo(_rightItem, outer.fileListSelectedColumn) < 0;
          else
          {
            if (_leftItem.compareTo(_rightItem, outer.fileListSelectedColumn) > 0)
            {
              tempBoolean = false;
            }
            else
              tempBoolean = true;
          }
          bool _retVal = true == tempBoolean;
          return (!outer.isAscending) ? _retVal ^ TRUE : _retVal;
        }
        catch (System.Exception e)
        {
        }
        return false;
      }

      public FileListItemComparator(FileListPage page)
      {
        outer = page;
      }
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Sequential layout of 4-byte int fields that SHGetSettings fills. The constructor's values
    /// stay in any field the call does not write.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class SHELLFLAGSTATE
    {
      [MarshalAs(UnmanagedType.I4)]
      public int fShowAllObjects;
      [MarshalAs(UnmanagedType.I4)]
      public int fShowExtensions;
      [MarshalAs(UnmanagedType.I4)]
      public int fNoConfirmRecycle;
      [MarshalAs(UnmanagedType.I4)]
      public int fShowSysFiles;
      [MarshalAs(UnmanagedType.I4)]
      public int fShowCompColor;
      [MarshalAs(UnmanagedType.I4)]
      public int fDoubleClickInWebView;
      [MarshalAs(UnmanagedType.I4)]
      public int fDesktopHTML;
      [MarshalAs(UnmanagedType.I4)]
      public int fWin95Classic;
      [MarshalAs(UnmanagedType.I4)]
      public int fDontPrettyPath;
      [MarshalAs(UnmanagedType.I4)]
      public int fShowAttribCol;
      [MarshalAs(UnmanagedType.I4)]
      public int fMapNetDrvBtn;
      [MarshalAs(UnmanagedType.I4)]
      public int fShowInfoTip;
      [MarshalAs(UnmanagedType.I4)]
      public int fHideIcons;
      [MarshalAs(UnmanagedType.I4)]
      public int fRestFlags;
      public SHELLFLAGSTATE()
      {
        fShowAllObjects = 1;
        fShowExtensions = 1;
        fNoConfirmRecycle = 1;
        fShowSysFiles = 1;
        fShowCompColor = 1;
        fDoubleClickInWebView = 1;
        fDesktopHTML = 1;
        fWin95Classic = 1;
        fDontPrettyPath = 1;
        fShowAttribCol = 1;
        fMapNetDrvBtn = 1;
        fShowInfoTip = 1;
        fHideIcons = 1;
        fRestFlags = 3;
      }
    }

    // NOTE: The following procedure is required by the Windows Form Designer

    public virtual void initForm()
    {
      // Builds the list and its five columns. Widths come from the profile only when
      // "fileListColumnWidths" holds exactly five ints; otherwise the name column is 240 wide and
      // the others 80.
      fileList = new FlatListView();
      fileList.setDock(DockStyle.FILL);
      fileList.setView(View.DETAIL);
      fileList.setAlignment(ListViewAlignment.DEFAULT);
      fileList.setMultiSelect(false);
      int[] _columnWidths = {240, 80, 80, 80, 80};

      Profile _profile;
      if (ClientContext.isClassInitialized())
      {
        _profile = ClientContext.getSingleton().getUserProfile();
        if (null != _profile)
        {
          int[] _columnWidthsInProfile = (int[])_profile.getValue("fileListColumnWidths");
          if (null != _columnWidthsInProfile && _columnWidthsInProfile.Length == _columnWidths.Length)
            _columnWidths = _columnWidthsInProfile;
        }
      }
      columns = new ColumnHeader[5];

      // Columns are added in index order, so each position matches the *_COLUMN_INDEX constants
      // used for sub-item texts and sorting.
      columns[NAME_COLUMN_INDEX]      = fileList.addColumn(NAME_COLUMN + SORTED_ASCENDING_COLUMN, _columnWidths[NAME_COLUMN_INDEX], HorizontalAlignment.LEFT);
      columns[SIZE_COLUMN_INDEX]      = fileList.addColumn(SIZE_COLUMN, _columnWidths[SIZE_COLUMN_INDEX], HorizontalAlignment.LEFT);
      columns[TYPE_COLUMN_INDEX]      = fileList.addColumn(TYPE_COLUMN, _columnWidths[TYPE_COLUMN_INDEX], HorizontalAlignment.LEFT);
      columns[TIME_COLUMN_INDEX]      = fileList.addColumn(TIME_COLUMN, _columnWidths[TIME_COLUMN_INDEX], HorizontalAlignment.LEFT);
      columns[ATTRIBUTE_COLUMN_INDEX] = fileList.addColumn(ATTRIBUTE_COLUMN, _columnWidths[ATTRIBUTE_COLUMN_INDEX], HorizontalAlignment.LEFT);

      fileList.addOnColumnClick(new ColumnClickEventHandler(this.onColumnClick));
      fileList.addOnGotFocus(new com.ms.wfc.core.EventHandler(this.onGotFocus));
      
      setNewControls(new Control[] {fileList});
    }
    
    /// <summary>
    /// Saves the current header widths to the profile in column order, so initForm restores them
    /// next time; columns must already exist, which initForm ensures.
    /// </summary>
    public override void dispose()
    {
      if (ClientContext.isClassInitialized())
      {
        Profile _profile = ClientContext.getSingleton().getUserProfile();
        if (null != _profile)
        {
            int[] columnWidths = new int[columns.Length];
            for(int i = 0; i < columnWidths.Length; i++)
              columnWidths[i] = columns[i].getWidth();
            _profile.setValue("fileListColumnWidths", columnWidths);
        }
      }
      
      base.dispose();
      components.dispose();
    }
    
    /// <summary>
    /// Gives focus to the first selected item or, if nothing is selected, to the first item; an
    /// empty list is left as it is.
    /// </summary>
    private void onGotFocus(object sender, com.ms.wfc.core.Event e)
    {
      ListItem[] selectedItems = fileList.getSelectedItems();
      if (selectedItems.Length > 0)
      {
        selectedItems[0].setFocused(true);
      }
      else
      {
        ListItem[] items = fileList.getItems();
        if (items.Length > 0)
        {
          items[0].setFocused(true);
        }
      }
    }

    /// <summary>
    /// Copies the items into a jgl Array because Sorting.sort works on a Sequence, then writes the
    /// sorted order back and replaces the list's contents.
    /// </summary>
    private void sortFolderItemList()
    {
      ListItem[] _items = fileList.getItems();
      com.fenvovio.jgl.Array _array = new com.fenvovio.jgl.Array();
      for(int i = 0; i < _items.Length; i++)
      {
        _array.add(_items[i]);
      }
      sortFolderListItems(_array);
      _array.copyTo(_items);
      fileList.setItems(_items);
    }

    private void sortFolderListItems(Sequence listItems)
    {
      Sorting.sort(listItems, new FileListPage.FileListItemComparator(this));
    }



    #endregion

    private Sequence fileFilterSequence = new com.fenvovio.jgl.Array();

    /// <summary>
    /// Path of the last load; null forces the next loadFilesInPath to read the folder.
    /// </summary>
    private string currentPath = null;
    private int filterMask = 0;
    private int subTypeFilterMask = 0;
    private string fileFilter;
    /// <summary>
    /// The sort state shared by onColumnClick and FileListItemComparator; it starts ascending by
    /// name.
    /// </summary>
    private bool isAscending = true;
    private int fileListSelectedColumn = NAME_COLUMN_INDEX;
    private new string path;
    private bool isEditing = false;
    private ImageList images;
    private int excludeFlags = com.ms.win32.Constants.FILE_ATTRIBUTE_SYSTEM;
    private FlatListView fileList;
    
    public com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
    
    /// <summary>
    /// These indices must match the addColumn order in initForm, the sub-item order in
    /// getListItemForFile and the cases in compareTo.
    /// </summary>
    private const int NAME_COLUMN_INDEX = 0;
    private const int SIZE_COLUMN_INDEX = 1;
    private const int TYPE_COLUMN_INDEX = 2;
    private const int TIME_COLUMN_INDEX = 3;
    private const int ATTRIBUTE_COLUMN_INDEX = 4;
    private const int COLUMN_COUNT = 5; // update this whenever you add or delete a column
    
    private ColumnHeader[] columns;
    // Colors
    private static com.ms.wfc.ui.Color DIALOG_BACKGROUND = StyleSheet.getSingleton().getDialogBackgroundColor();

  }
}
