/*
 * Implements the repository search dialog page. It collects item criteria (name, size range, user
 * access and dates, notes and description, custom properties) and the repositories to search, then
 * runs the search through RepositoryContext and shows the results in a modal
 * RepositorySearchItemViewer. Every criterion lives as a NameValuePair in the ordered
 * searchCriteria sequence, indexed by name through searchParameterKeyToSearchCriteriaIndex, and
 * updateSearchCriteria is the one routine that keeps the two in step. Three nested criteria pages,
 * opened from the "Set" buttons, write into the outer page's searchCriteria and isInputValid and
 * then put a readable summary into a read-only box on the outer page. processOk calls
 * collectSearchInformation to validate the basic fields before searching and resets isInputValid
 * afterwards. In repository-list-only mode the criteria controls are hidden and OK just records
 * the checked repositories for later searches.
 */
using System;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.ui.grid;
using com.renvonix.utils;
using com.renvonix.repository.client;
using com.renvonix.repository.app;
using DateTimePicker = com.renvonix.ui.DateTimePicker;
namespace com.renvonix.repository.ui
{
	/// <summary>
	/// Serves both as the page and as the IDialogObserver of the dialog hosting it: canEnableOk
	/// decides whether OK is available, processOk runs the search or caches the repository choice,
	/// and processCancel does nothing. All criteria state stays on this instance, so values set
	/// through the nested pages persist across repeated OK presses until reset.
	/// </summary>
	public class RepositorySearchPage : StandardPage, IDialogObserver
	{
    /// <summary>
    /// The where-used searches (RepositoryCommandFactory.whereUsed, RepositoryContext.whereUsed):
    /// top-level assemblies, immediate parent assemblies, drawings, bills of materials.
    /// </summary>
    public const int SEARCH_TYPE_CF_TOP_LEVEL_ASM = 1;
    public const int SEARCH_TYPE_CF_IMMEDIATE_PARENT_ASM = 2;
    public const int SEARCH_TYPE_CF_DRAWINGS = 3;
    public const int SEARCH_TYPE_CF_BOMS = 4;

		// GUI states..
		private RepositorySearchItemViewer searchItemViewer = null; // for viewing search results
		/// <summary>
		/// Provides the browser whose ID is passed to searchRepositories and that hosts the result
		/// viewer; when it is null the search still runs but the results viewer is not opened.
		/// </summary>
		private RepositoryFolderViewer folderViewer = null;
		private RepositoryItemViewer repoItemViewer = null; // the currently relevant repo item viewer
		private VersionHistoryPage versionPage = null;

		/// <summary>
		/// Holds one NameValuePair per parameter name, in insertion order, and is passed unchanged
		/// to searchRepositories. Values are strings for text criteria, java.lang.Double byte
		/// counts for sizes and SerializableTime for dates.
		/// </summary>
		private com.fenvovio.jgl.Sequence searchCriteria = new com.fenvovio.jgl.Array();
		/// <summary>
		/// A validation flag shared with the nested pages: collectSearchInformation and each
		/// collectSearchCriteria clear it on bad input, processOk only searches while it is true,
		/// and processOk's finally block sets it back to true.
		/// </summary>
		private bool isInputValid = true;
		private com.renvonix.ui.StandardDialog parentDialog = null;
		/// <summary>
		/// Becomes true when every stored criterion value is a string containing '*'; it is only
		/// recomputed when validation succeeds, so otherwise it keeps its previous value.
		/// </summary>
		private bool onlyWildCardSearchParametersSelected = false;
		// if called by launch search in one of the versionpages
		private bool showOnlyRepositoryList = false;

		// to remember which relevant search parameter is at what index of the searchCriteria array..
		// so that if they are to be looked up, they can be looked up in the array quickly..
		private com.fenvovio.jgl.HashMap searchParameterKeyToSearchCriteriaIndex = new com.fenvovio.jgl.HashMap();

		// to identify whether the external search app needs to be run for search or not..
		// This value is expected to come from the launch search module.. 
		// AFAIK... currently the external search cannot be launched for multiple checked out..
		// so -1
		private readonly int EXTERNAL_SEARCH_APP_ID = -1;


		/// <summary>
		/// Maps an author parameter name to a java.lang.Boolean: true when the user typed the
		/// trailing '*' and false when the criteria page appended it. initializeFields uses a false
		/// flag to strip the appended '*' before showing the value again.
		/// </summary>
		private com.fenvovio.jgl.HashMap searchParameterToWildCardByUserFlagMap = new com.fenvovio.jgl.HashMap();

        private FlatGroupBox basicPropsGroupBox = new FlatGroupBox();
        private FlatLabel itemNameLabel = new FlatLabel();
        private FlatEdit itemNameEdit = new FlatEdit();
        private FlatLabel itemSizeLabel = new FlatLabel();
        private FlatComboBox itemSizeSelectionComboBox = new FlatComboBox();
        /// <summary>
        /// Lower bound of the size range in KB; collectSearchInformation reads it only when the
        /// combo shows "between" or "greater than".
        /// </summary>
        private FlatEdit itemSizeGreaterThanEqualToEdit = new FlatEdit();
        private FlatLabel KB1Label = new FlatLabel();
        private FlatLabel andLabel = new FlatLabel();
        /// <summary>
        /// Upper bound in KB; onItemSizeComboSelectionChanged moves it into the lower-bound slot
        /// when "less than" is chosen.
        /// </summary>
        private FlatEdit itemSizeLessThanEdit = new FlatEdit();
        private FlatLabel KB2Label = new FlatLabel();
        public FlatGroupBox advancedPropsGroupBox = new FlatGroupBox();
        private FlatLabel otherCriteriaLabel = new FlatLabel();
        private FlatLabel userAccessLabel = new FlatLabel();
        private FlatButton userAccessButton = new FlatButton();
        private FlatEdit userAccessEdit = new FlatEdit();
        private FlatLabel notesDescriptionLabel = new FlatLabel();
        private FlatButton notesDescriptionButton = new FlatButton();
        private FlatEdit notesDescriptionEdit = new FlatEdit();
        private FlatLabel customPropertiesLabel = new FlatLabel();
        private FlatButton customPropertiesButton = new FlatButton();
        private FlatEdit customPropertiesEdit = new FlatEdit();
        private FlatButton searchButton = new FlatButton();
        private FlatButton closeButton = new FlatButton();
        private FlatCheckBox searchAllVersionsCheckBox = new FlatCheckBox();
        /// <summary>
        /// processOk sets this to false before each search and passes its negation to
        /// searchRepositories.
        /// </summary>
        public bool isExternalSearchAppAvailableForSearch = false;
        private FlatButton resetSearchParametersButton = new FlatButton();


    /// <summary>
    /// Builds a full search page with nothing prefilled.
    /// </summary>
    public RepositorySearchPage():this(null,false)
    {
    }

    /// <summary>
    /// The mode is stored before initForm because initForm reads it for sizes and visibility.
    /// Prefilling runs last because it writes into itemNameEdit, which must already exist; its
    /// text-changed handler then does nothing because parentDialog is still null.
    /// </summary>
    public RepositorySearchPage(com.fenvovio.jgl.Sequence parametersToPrepopulate,bool showOnlyRepositoryList)
    {
      this.showOnlyRepositoryList = showOnlyRepositoryList;
      this.setLocalizationMode(2);
      initForm();
      // Uses a different help topic for the list-only mode than for the full search page.
      this.setHelpID((showOnlyRepositoryList?"RepositoryListPage":"RepositorySearchPage"));
      setLayout((showOnlyRepositoryList?1:0));
      // Only an "__ItemName" entry is used, and it fills the edit box only; it reaches
      // searchCriteria when collectSearchInformation runs at OK.
      prePopulateSearchParams(parametersToPrepopulate);
    }
    /// <summary>
    /// The browser of this viewer is what processOk uses to identify the search source and to show
    /// results.
    /// </summary>
    public virtual void  setFolderViewer(RepositoryFolderViewer folderViewer)
    {
      this.folderViewer = folderViewer;
    }
    public virtual void  setItemViewer(RepositoryItemViewer repoItemViewer)
    {
      this.repoItemViewer = repoItemViewer;
    }
    /// <summary>
    /// Inserts, replaces or removes the criterion named searchParameter. Absent with remove false:
    /// appended at the end and its index recorded. Absent with remove true: nothing happens.
    /// Present with remove false: replaced at the same position, so no index changes. Present with
    /// remove true: removed and the index map rebuilt. Example: with criteria [A, B, C] at 0, 1 and
    /// 2, removing A leaves [B, C] and syncMap rewrites B to 0 and C to 1.
    /// </summary>
    public virtual void  updateSearchCriteria(System.String searchParameter,System.Object value,bool remove)
    {
      int indexForParameter = - 1;
      // The lookup is skipped for an empty list, so the index stays -1 and any leftover map
      // entries cannot point into an empty sequence.
      if (!(searchCriteria == null) && searchCriteria.size() > 0)
      {
        indexForParameter = getIndexForSearchParameter(searchParameter);
      }
      // Built for every call but only stored by the insert and replace branches.
      com.renvonix.utils.NameValuePair parameter = new com.renvonix.utils.NameValuePair(searchParameter, value);
      if (indexForParameter == - 1)
      {
        if (!remove)
        {
          searchCriteria.pushBack(parameter);
          // After pushBack the new entry is the last one, so its index is size - 1; for example
          // the third criterion added gets index 2.
          searchParameterKeyToSearchCriteriaIndex.add(searchParameter, new java.lang.Integer(searchCriteria.size() - 1));
        }
      }
      else
      {
        if (!remove)
        {
          // Replacing at the same index keeps every other recorded index valid, so no resync is
          // needed here.
          searchCriteria.put(indexForParameter, parameter);
        }
        else
        {
          // Every entry after this one moves down one place, so the recorded indices for those
          // names become stale until syncMap runs below.
          searchCriteria.remove(searchCriteria.at(indexForParameter));
          searchParameterKeyToSearchCriteriaIndex.remove(searchParameter);
          // The key was already dropped above; syncMap only renumbers the names still in the list.
          syncMap();
        }
      }
    }
    /// <summary>
    /// Copies a prefilled item name into the name box. Only an entry named exactly "__ItemName"
    /// (ordinal, case-sensitive) with a non-empty-named string value is used; others are skipped.
    /// Any exception, such as an element that is not a NameValuePair, ends the loop and leaves the
    /// page as initForm built it.
    /// </summary>
    private void  prePopulateSearchParams(com.fenvovio.jgl.Sequence parametersToPrepopulate)
    {
      try
      {
        if (!(parametersToPrepopulate == null) && parametersToPrepopulate.size() > 0)
        {
          // The iterator is advanced by nextElement inside the body, not in the for header.
          for (com.fenvovio.jgl.ForwardIterator iterator = parametersToPrepopulate.start(); !iterator.atEnd();)
          {
            NameValuePair parameter = (NameValuePair) iterator.nextElement();
            if (parameter != null)
            {
              System.String name = parameter.getName();
              System.Object value = parameter.getValue();
              if (!(name == null) && name.Length > 0 && !(value == null) && string.CompareOrdinal(name, "__ItemName") == 0 && value is string)
              {
                itemNameEdit.setText((System.String) value);
              }
            }
          }
        }
      }
      catch (System.Exception)
      {
      }
    }
    /// <summary>
    /// Rebuilds the name-to-index map from searchCriteria: each name is set to its current
    /// position, being added if absent. An empty or null list clears the map. Names no longer in
    /// the list are not removed here; updateSearchCriteria removes the key before calling this.
    /// </summary>
    private void  syncMap()
    {
      if (searchCriteria == null || searchCriteria.size() <= 0)
      {
        searchParameterKeyToSearchCriteriaIndex.clear();
      }
      else
      {
        int counter = 0;
        for (com.fenvovio.jgl.ForwardIterator iterator = searchCriteria.start(); !iterator.atEnd();)
        {
          com.renvonix.utils.NameValuePair parameter = (com.renvonix.utils.NameValuePair) iterator.nextElement();
          System.String parameterKey = parameter.getName();
          // A null or at-end iterator means the name has no entry yet.
          com.fenvovio.jgl.HashMapIterator searchIterator = searchParameterKeyToSearchCriteriaIndex.find(parameterKey);
          if (searchIterator == null || searchIterator.atEnd())
          {
            searchParameterKeyToSearchCriteriaIndex.add(parameterKey, new java.lang.Integer(counter));
          }
          else
          {
            // Overwrites the stored index in place through the iterator instead of removing and
            // re-adding the key.
            searchIterator.value(new java.lang.Integer(counter));
          }
          counter++;
        }
      }
    }
    /// <summary>
    /// Returns the value stored for a criterion name, or null when the list is empty, the name is
    /// unknown or its recorded index is out of range. A stored null value also yields null, so
    /// callers cannot tell it from an absent name.
    /// </summary>
    public virtual System.Object getStoredValueForSearchParameter(System.String searchParameter)
    {
      System.Object value = null;
      if (!(searchCriteria == null) && searchCriteria.size() > 0)
      {
        com.fenvovio.jgl.HashMapIterator searchIterator = null;
        searchIterator = searchParameterKeyToSearchCriteriaIndex.find(searchParameter);
        if (!(searchIterator == null) && !searchIterator.atEnd())
        {
          int indexInSearchCriteria = ((java.lang.Integer) searchIterator.value()).intValue();
          // Guards against an index that no longer fits the list before it is dereferenced.
          if (indexInSearchCriteria >= 0 && indexInSearchCriteria < searchCriteria.size())
          {
            com.renvonix.utils.NameValuePair parameter = (com.renvonix.utils.NameValuePair) searchCriteria.at(indexInSearchCriteria);
            value = parameter.getValue();
          }
        }
      }
      return value;
    }
    /// <summary>
    /// Returns the recorded position of a name, or -1 when the map is empty or lacks the name. The
    /// index is not range-checked here; updateSearchCriteria is the only caller.
    /// </summary>
    private int  getIndexForSearchParameter(System.String searchParameter)
    {
      int index = - 1;
      if (!(searchParameterKeyToSearchCriteriaIndex == null) && searchParameterKeyToSearchCriteriaIndex.size() > 0)
      {
        com.fenvovio.jgl.HashMapIterator searchIterator = null;
        searchIterator = searchParameterKeyToSearchCriteriaIndex.find(searchParameter);
        if (!(searchIterator == null) && !searchIterator.atEnd())
        {
          index = ((java.lang.Integer) searchIterator.value()).intValue();
        }
      }
      return index;
    }
    /// <summary>
    /// The dialog hosting this page; several handlers call its checkOk to re-evaluate OK, and do
    /// nothing while this is null.
    /// </summary>
    public virtual void  setParentDialog(com.renvonix.ui.StandardDialog dialog)
    {
      this.parentDialog = dialog;
    }
    /// <summary>
    /// In list mode OK needs at least one checked repository. In search mode with no stored
    /// criteria, OK is enabled once any basic field has text or any summary box differs from
    /// NONE_SET_STRING; the text is not validated here. Example: typing "abc" into a size box
    /// enables OK, and the error appears only at OK. Once searchCriteria holds anything, OK stays
    /// enabled.
    /// </summary>
    public virtual bool canEnableOk(com.renvonix.ui.StandardDialog dialog)
    {
      if (showOnlyRepositoryList)
      {
        com.fenvovio.jgl.Sequence selectedReps = getSelectedRepositories();
        return (!(selectedReps == null) && selectedReps.size() > 0 ? true : false);
      }
      else if (searchCriteria == null || searchCriteria.size() <= 0)
      {
        System.String itemName = itemNameEdit.getText();
        if (!(itemName == null) && itemName.Length > 0)
        {
          return true;
        }
        System.String itemSizeGreater = itemSizeGreaterThanEqualToEdit.getText();
        if (!(itemSizeGreater == null) && itemSizeGreater.Length > 0)
        {
          return true;
        }
        System.String itemSizeLess = itemSizeLessThanEdit.getText();
        if (!(itemSizeLess == null) && itemSizeLess.Length > 0)
        {
          return true;
        }
        System.String userAccess = userAccessEdit.getText();
        // The summary boxes always hold text, so NONE_SET_STRING is treated as empty.
        if (!(userAccess == null) && userAccess.Length > 0 && string.CompareOrdinal(userAccess, NONE_SET_STRING) != 0)
        {
          return true;
        }
        System.String notesDescription = notesDescriptionEdit.getText();
        if (!(notesDescription == null) && notesDescription.Length > 0 && string.CompareOrdinal(notesDescription, NONE_SET_STRING) != 0)
        {
          return true;
        }
        System.String customProps = customPropertiesEdit.getText();
        if (!(customProps == null) && customProps.Length > 0 && string.CompareOrdinal(customProps, NONE_SET_STRING) != 0)
        {
          return true;
        }
        return false;
      }
      else
      {
        return true;
      }
    }
    /// <summary>
    /// Nothing to undo: criteria entered so far stay in searchCriteria for the next time OK is
    /// pressed.
    /// </summary>
    public virtual void  processCancel(com.renvonix.ui.StandardDialog dialog)
    {
    }
    /// <summary>
    /// Always returns the standard wait cursor; processOk shows it for the length of a search.
    /// </summary>
    public static Cursor getSearchWaitCursor()
    {
      return Cursor.WAIT;
    }
    /// <summary>
    /// Runs one search, or in list mode records the checked repositories. It returns true only for
    /// a successful list-mode OK; search mode returns false after showing results or a message. Any
    /// exception is reported through ApplicationContext, and the cursor and isInputValid are
    /// restored in finally.
    /// </summary>
    public virtual bool  processOk(com.renvonix.ui.StandardDialog stdDialog)
    {
      Cursor defaultCursor = stdDialog.getCursor();
      // The original cursor is saved first so finally can restore it even after an exception.
      stdDialog.setCursor(getSearchWaitCursor());
      try
      {
        // Only search mode validates the basic fields. A false value left over from earlier, such
        // as one set by a criteria page, skips both validation and the search for this press.
        if (isInputValid && !showOnlyRepositoryList)
        {
          collectSearchInformation();
        }
        if (isInputValid)
        {
          System.String itemName = itemNameEdit.getText();
          com.fenvovio.jgl.Sequence selectedReps = null;
          selectedReps = getSelectedRepositories();
          // getSelectedRepositories returns null rather than an empty sequence when nothing is
          // checked, so both cases are tested.
          if (selectedReps == null || selectedReps.size() <= 0)
          {
            MessageBox.show(LString.getLocalizedString("DLG_RepositorySearchPage_SelectAtLeastOneRepo"));
          }
          else if (showOnlyRepositoryList)
          {
            // In list mode the checked items are cached for the next search page and OK reports
            // success without searching.
            cacheSelectedRepositories();
            return true;
          }
          else
          {
            // we don't have to do this strange dance now as we know the browser that the search came from
            // so we can figure out where the search came from with no doubt and only give the result back to that
            // but we still have to report the search back to all repositories..
            RepositoryBrowser browser = (folderViewer != null?folderViewer.getBrowser():null);
            com.fenvovio.jgl.Sequence sequence = null;
            com.fenvovio.jgl.Sequence searchTypeSequence = null;
            // Cleared before every search, so the argument built from its negation below is true.
            isExternalSearchAppAvailableForSearch = false;
            sequence = searchCriteria;
            // Sends the checked repositories, all stored criteria, a null search-type sequence,
            // the browser ID or null, the external app ID and two flags. The last flag is true
            // when the "search all versions" box is unchecked.
            com.fenvovio.jgl.Sequence searchResults = RepositoryContext.getSingleton().searchRepositories(selectedReps, sequence, searchTypeSequence, (browser != null?browser.getBrowserID():null), EXTERNAL_SEARCH_APP_ID, !isExternalSearchAppAvailableForSearch, !searchAllVersionsCheckBox.getChecked());
            // The checked repositories are cached whether or not anything was found, so the next
            // page opens with the same boxes ticked.
            cacheSelectedRepositories();
            // The viewer needs a non-empty result and a folder viewer; every other case falls to
            // the "no items found" message.
            if (searchResults != null && searchResults.size() > 0 && !(folderViewer == null))
            {
              try
              {
                // The header starts with the result count; 7 results gives "7 " followed by the
                // localized suffix.
                System.String viewerHeaderString = searchResults.size() + " " + LString.getLocalizedString("DLG_RepositorySearchItemViewer_ResultsFound");
                searchItemViewer = new RepositorySearchItemViewer(searchResults, folderViewer.getBrowser(), viewerHeaderString);
                searchItemViewer.showPageModal();
              }
              catch (System.Exception similarSearchUIException)
              {
                // A failure while building or showing the viewer is reported here, so the outer
                // handler and the cursor reset still run normally.
                ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(similarSearchUIException));
              }
            }
            else
            {
              MessageBox.show(LString.getLocalizedString("DLG_RepositorySearchPage_NoItemsFound"));
            }
          }
        }
      }
      catch (System.Exception repositoryException)
      {
        ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(repositoryException));
      }
      finally
      {
        stdDialog.setCursor(defaultCursor);
        // Clearing the flag lets the next OK validate from scratch after a failed attempt.
        isInputValid = true;
      }
      return false;
    }
    /// <summary>
    /// Stores the checked RepositoryCheckListItem wrappers, not the repositories inside them, in
    /// RepositoryContext, or null when none are checked. initForm reads them back and
    /// populateRepositoriesList matches them against fresh wrappers.
    /// </summary>
    private void  cacheSelectedRepositories()
    {
      int[] repoIndices = repositoriesCheckedListBox.getCheckedIndices();
      System.Object[] reposChecked = null;
      if (repoIndices != null && repoIndices.Length > 0)
      {
        reposChecked = new System.Object[repoIndices.Length];
        for (int i = 0; i < repoIndices.Length; i++)
        {
          reposChecked[i] = repositoriesCheckedListBox.getItem(repoIndices[i]);


        }
      }
      RepositoryContext.getSingleton().cacheLastSearchRepositories(reposChecked);
    }



    /// <summary>
    /// The page's Reset button; it clears every criterion, including those set through the nested
    /// pages.
    /// </summary>
    private void  onResetSearchParamsClicked(System.Object source, com.ms.wfc.core.Event e)
    {
      cleanupSearch();
    }
    /// <summary>
    /// Empties both the criteria list and its index map together so no stale index survives, marks
    /// input valid and blanks every field. Each summary box is made writable only for its setText
    /// and then locked again, the same pattern fillEditBox uses. The wildcard flag map, size combo
    /// and all-versions box keep their current state.
    /// </summary>
    private void  cleanupSearch()
    {
      searchCriteria.clear();
      searchParameterKeyToSearchCriteriaIndex.clear();
      isInputValid = true;
      itemNameEdit.setText("");
      itemSizeGreaterThanEqualToEdit.setText("");
      itemSizeLessThanEdit.setText("");
      userAccessEdit.setReadOnly(false);
      userAccessEdit.setText(NONE_SET_STRING);
      userAccessEdit.setReadOnly(true);
      notesDescriptionEdit.setReadOnly(false);
      notesDescriptionEdit.setText(NONE_SET_STRING);
      notesDescriptionEdit.setReadOnly(true);
      customPropertiesEdit.setReadOnly(false);
      customPropertiesEdit.setText(NONE_SET_STRING);
      customPropertiesEdit.setReadOnly(true);
    }
    /// <summary>
    /// Parses enteredText as a non-negative number and returns it through the one-element array
    /// doubleVal. Empty or null text returns false silently with doubleVal[0] null. Unparsable or
    /// negative text shows a message and returns false. Example: "2.5" gives true and 2.5, "-1"
    /// gives false with a message, "" gives false with no message. Callers tell the silent case
    /// apart by checking the text length themselves.
    /// </summary>
    private bool  checkDoubleValue(System.String enteredText,java.lang.Double[] doubleVal)
    {
      bool returnVal = false;
      doubleVal[0] = null;
      if (!(enteredText == null) && enteredText.Length > 0)
      {
        java.lang.Double value = null;
        try
        {
          // Parsing goes through java.lang.Double.valueOf; any exception it throws is caught below
          // and treated as non-numeric input.
          value = java.lang.Double.valueOf(enteredText);
        }
        catch (System.Exception)
        {
          MessageBox.show(LString.getLocalizedString("DLG_RepositorySearchPage_NumericValForItemSize"));
          returnVal = false;
          value = null;
        }
        if (value != null)
        {
          if (value.doubleValue() < 0)
          {
            returnVal = false;
            MessageBox.show(LString.getLocalizedString("DLG_RepositorySearchPage_EnterNonNegativeNumber"));
          }
          else
          {
            returnVal = true;
            doubleVal[0] = value;
          }
        }
        else
        {
          returnVal = false;
        }
      }
      return returnVal;
    }
    /// <summary>
    /// Validates and stores the basic fields: the item name, then the size bounds selected by the
    /// combo, then the bound ordering. It then requires at least one criterion and finally computes
    /// onlyWildCardSearchParametersSelected. Each failure shows a message and clears isInputValid.
    /// Criteria from the nested pages are already in searchCriteria and count toward the "at least
    /// one" rule.
    /// </summary>
    private void  collectSearchInformation()
    {
      if (!isInputValid)
      {
        return ;
      }
      System.String itemName = null;
      itemName = itemNameEdit.getText();
      if (!(itemName == null) && itemName.Length > 0)
      {
        // An item name is stored as typed, with no '*' appended, unlike the author fields on the
        // user access page.
        updateSearchCriteria("__ItemName", itemName, false);
      }
      else
      {
        updateSearchCriteria("__ItemName", null, true);
      }
      System.String itemSizeGreaterThanEqualText = null;
      int sizeSelectionIndex = itemSizeSelectionComboBox.getSelectedIndex();
      // Indices 0 ("between") and 1 ("greater than") are the ones that show the lower-bound box;
      // for index 2 the text stays null and the bound is removed below.
      if (sizeSelectionIndex == 1 || sizeSelectionIndex == 0)
      {
        itemSizeGreaterThanEqualText = itemSizeGreaterThanEqualToEdit.getText();
      }
      java.lang.Double[] isGreaterThanEqual = new java.lang.Double[1];
      isGreaterThanEqual[0] = null;
      // checkDoubleValue returns false for empty input as well as for bad input, so the else
      // branch must check the text to tell the two apart.
      if (checkDoubleValue(itemSizeGreaterThanEqualText, isGreaterThanEqual))
      {
        if (!(isGreaterThanEqual[0] == null))
        {
          // Converts KB to bytes; for example 1.5 KB is stored as 1536.0.
          updateSearchCriteria("ITEM_SIZE_GREATER_THAN_EQUAL_TO", new java.lang.Double(isGreaterThanEqual[0].doubleValue() * KB_TO_BYTES), false);
        }
      }
      else
      {
        if (itemSizeGreaterThanEqualText != null && itemSizeGreaterThanEqualText.Length > 0)
        {
          // The input was non-empty but rejected, and checkDoubleValue has already shown the
          // reason.
          isInputValid = false;
        }
        else
        {
          if (itemSizeGreaterThanEqualText == null || itemSizeGreaterThanEqualText.Length <= 0)
          {
            // An empty or hidden box drops any lower bound stored by an earlier OK.
            updateSearchCriteria("ITEM_SIZE_GREATER_THAN_EQUAL_TO", null, true);
          }
        }
      }
      System.String itemSizeLessThanText = null;
      // Indices 0 and 2 show the upper-bound box; "greater than" leaves this text null, so any old
      // upper bound is removed.
      if (sizeSelectionIndex == 2 || sizeSelectionIndex == 0)
      {
        itemSizeLessThanText = itemSizeLessThanEdit.getText();
      }
      java.lang.Double[] isLessThanEqual = new java.lang.Double[1];
      isLessThanEqual[0] = null;
      // Skipped when the lower bound already failed, so the user sees only one message.
      if (isInputValid)
      {
        if (checkDoubleValue(itemSizeLessThanText, isLessThanEqual))
        {
          if (!(isLessThanEqual[0] == null))
          {
            // The upper bound is converted the same way: 4 KB becomes 4096.0 bytes.
            updateSearchCriteria("ITEM_SIZE_LESS_THAN", new java.lang.Double(isLessThanEqual[0].doubleValue() * KB_TO_BYTES), false);
          }
        }
        else
        {
          if (itemSizeLessThanText != null && itemSizeLessThanText.Length > 0)
          {
            isInputValid = false;
          }
          else
          {
            if (itemSizeLessThanText == null || itemSizeLessThanText.Length <= 0)
            {
              updateSearchCriteria("ITEM_SIZE_LESS_THAN", null, true);
            }
          }
        }
      }
      // Compares the entered KB values before conversion, which gives the same order as bytes.
      // Example: at least 10 and less than 5 fails; 5 and 10 passes.
      if (!(isGreaterThanEqual[0] == null) && !(isLessThanEqual[0] == null) && isInputValid)
      {
        if (isGreaterThanEqual[0].doubleValue() > isLessThanEqual[0].doubleValue())
        {
          MessageBox.show(LString.getLocalizedString("DLG_RepositorySearchPage_LessThanSizeError"));
          isInputValid = false;
        }
      }
      // do further parameter validation if the size validation succeeds..
      if (searchCriteria == null || (searchCriteria.size() == 0 && isInputValid))
      {
        MessageBox.show(LString.getLocalizedString("DLG_RepositorySearchPage_AtLeastOneSearchParamRequired"));
        isInputValid = false;
      }
      // so that its not done later by each of the child pages... this page being the parent..
      if (isInputValid)
      {
        onlyWildCardSearchParametersSelected = true;
        // Any value that is not a string (a size Double or a SerializableTime) or a string without
        // '*' clears the flag. Example: only Creation_Author "smi*" gives true, and author fields
        // always end in '*' here; adding "__ItemName" "part" gives false.
        for (com.fenvovio.jgl.ForwardIterator iterator = searchCriteria.start(); !iterator.atEnd();)
        {
          System.Object searchParameter = ((com.renvonix.utils.NameValuePair) iterator.nextElement()).getValue();
          // only search criteria I can think are not wildcard specific are size and time
          if (searchParameter is string)
          {
            if (((System.String)  searchParameter).IndexOf('*') == - 1)
            {
              onlyWildCardSearchParametersSelected = false;
              break;
            }
          }
          else
          {
            onlyWildCardSearchParametersSelected = false;
            break;
          }
        }
      }
    }
    /// <summary>
    /// Each click builds a new criteria page. Its constructor refills the fields from the stored
    /// criteria, and its processOk writes the edited values back into this page's searchCriteria
    /// and summary box.
    /// </summary>
    private void  onUserAccessClicked(System.Object source, com.ms.wfc.core.Event e)
    {
      RepositorySearchPage.UserAccessCriteriaPage userCriteriaPage = new RepositorySearchPage.UserAccessCriteriaPage(this);
      com.renvonix.ui.StandardDialog userCriteriaDialog = new com.renvonix.ui.StandardDialog(this.getForm(), userCriteriaPage);
      userCriteriaDialog.showDialog();
    }
    private void  onNotesDescriptionButtonClicked(System.Object source, com.ms.wfc.core.Event e)
    {
      RepositorySearchPage.NoteDescriptionCriteriaPage noteDescCriteriaPage = new RepositorySearchPage.NoteDescriptionCriteriaPage(this);
      com.renvonix.ui.StandardDialog noteDescCriteriaDialog = new com.renvonix.ui.StandardDialog(this.getForm(), noteDescCriteriaPage);
      noteDescCriteriaDialog.showDialog();
    }
    private void  onCustomPropertiesButtonClicked(System.Object source, com.ms.wfc.core.Event e)
    {
      RepositorySearchPage.CustomPropertiesCriteriaPage customPropsCriteriaPage = new RepositorySearchPage.CustomPropertiesCriteriaPage(this);
      com.renvonix.ui.StandardDialog customPropsCriteriaDialog = new com.renvonix.ui.StandardDialog(this.getForm(), customPropsCriteriaPage);
      customPropsCriteriaDialog.showDialog();
    }
    /// <summary>
    /// Every criteria edit box calls this on text change so the hosting dialog re-evaluates OK;
    /// nothing happens before setParentDialog.
    /// </summary>
    private void  onSearchParamsChanged(System.Object source, com.ms.wfc.core.Event e)
    {
      if (!(parentDialog == null))
      {
        parentDialog.checkOk();
      }
    }
    /// <summary>
    /// Shows only the size boxes the combo selection needs. Index 0 ("between") shows both boxes
    /// joined by "and"; index 1 shows the lower box; index 2 shows the upper box, moved into the
    /// lower box's position so it sits right after the combo.
    /// </summary>
    private void  onItemSizeComboSelectionChanged(System.Object source, com.ms.wfc.core.Event e)
    {
      bool betweenSelected = (itemSizeSelectionComboBox.getSelectedIndex() == 0?true:false);
      bool lessThanSelected = (itemSizeSelectionComboBox.getSelectedIndex() == 2?true:false);
      bool greaterThanSelected = (itemSizeSelectionComboBox.getSelectedIndex() == 1?true:false);


      itemSizeGreaterThanEqualToEdit.setVisible((betweenSelected || greaterThanSelected?true:false));
      itemSizeGreaterThanEqualToEdit.setEnabled((betweenSelected || greaterThanSelected?true:false));
      if (lessThanSelected)
      {
        // Takes the positions the lower-bound box and its KB label occupy, which are hidden in
        // this mode.
        itemSizeLessThanEdit.setLocation(itemSizeGreaterThanEqualToEdit.getLocation());
        KB2Label.setLocation(KB1Label.getLocation());
      }
      else
      {
        // Restores the fixed "between" positions so switching back from "less than" does not leave
        // the box overlapping.
        itemSizeLessThanEdit.setLocation(LESS_THAN_EDIT_LOCATION);
        KB2Label.setLocation(KB2_LABEL_LOCATION);
      }
      itemSizeLessThanEdit.setVisible((betweenSelected || lessThanSelected?true:false));
      itemSizeLessThanEdit.setEnabled((betweenSelected || lessThanSelected?true:false));
      KB1Label.setVisible((betweenSelected || greaterThanSelected?true:false));
      KB1Label.setEnabled((betweenSelected || greaterThanSelected?true:false));
      KB2Label.setVisible((betweenSelected || lessThanSelected?true:false));
      KB2Label.setEnabled((betweenSelected || lessThanSelected?true:false));
      andLabel.setVisible(betweenSelected);
      andLabel.setEnabled(betweenSelected);
    }
    /// <summary>
    /// Unwraps the DesignRepositoryThumbnail from each checked list item into a new jgl Array, in
    /// checked-index order; returns null, not an empty array, when nothing is checked.
    /// </summary>
    public virtual com.fenvovio.jgl.Sequence getSelectedRepositories()
    {
      com.fenvovio.jgl.Sequence selectedRepositories = null;
      int[] selectedIndices = null;
      selectedIndices = repositoriesCheckedListBox.getCheckedIndices();
      if (selectedIndices != null && selectedIndices.Length > 0)
      {
        System.Object[] selectedRepos = new System.Object[selectedIndices.Length];
        for (int i = 0; i < selectedIndices.Length; i++)
        {
          selectedRepos[i] = ((RepositoryCheckListItem) repositoriesCheckedListBox.getItem(selectedIndices[i])).getRepository();
        }
        selectedRepositories = new com.fenvovio.jgl.Array(selectedRepos);
      }
      return selectedRepositories;
    }
    /// <summary>
    /// Bound to selection changes of the checked list; with check-on-click enabled, toggling an
    /// item passes through here. OK is re-evaluated only in list mode, because in search mode OK
    /// depends on the criteria and not on the repositories.
    /// </summary>
    private void  onItemChecked(System.Object source, com.ms.wfc.core.Event e)
    {
      updateSelectDeselectButtons();
      if (showOnlyRepositoryList && !(parentDialog == null))
      {
        parentDialog.checkOk();
      }
    }
    /// <summary>
    /// Fills the list with every repository returned by getActiveRepositories(true), ticking those
    /// found in selectedRepositories. The cached entries are earlier RepositoryCheckListItem
    /// objects; Equals compares their repositories' identifiers, which lets a new wrapper match an
    /// old one.
    /// </summary>
    private void  populateRepositoriesList(com.fenvovio.jgl.Sequence selectedRepositories)
    {
      repositoriesCheckedListBox.removeAll();
      com.fenvovio.jgl.Sequence repositories = RepositoryContext.getSingleton().getActiveRepositories(true);
      if (repositories != null && repositories.size() > 0)
      {
        for (int i = 0; i < repositories.size(); i++)
        {
          DesignRepositoryThumbnail repository = (DesignRepositoryThumbnail) repositories.at(i);
          RepositorySearchPage.RepositoryCheckListItem repoItem = new RepositorySearchPage.RepositoryCheckListItem(this, repository);
          bool itemChecked = false;
          if (!(selectedRepositories == null) && selectedRepositories.size() > 0)
          {
            itemChecked = selectedRepositories.contains(repoItem);
          }
          repositoriesCheckedListBox.addItem(repoItem, itemChecked);
        }
      }
      // Button state is refreshed after the list has been refilled.
      updateSelectDeselectButtons();
    }
    /// <summary>
    /// Enables "select all" only when some item is unchecked and "deselect all" only when at least
    /// one is checked. Example with 3 items: 1 checked enables both, 3 checked enables only
    /// deselect, 0 checked enables only select. A null index array disables both. The
    /// updatingSelectDeselect flag is raised for the duration so the click handlers ignore events
    /// fired during the update.
    /// </summary>
    private void  updateSelectDeselectButtons()
    {
      updatingSelectDeselect = true;
      int[] checkedIndices = null;
      checkedIndices = repositoriesCheckedListBox.getCheckedIndices();
      bool enableSelectButton = false;
      bool enableDeselectButton = false;
      if (!(checkedIndices == null))
      {
        enableSelectButton = (checkedIndices.Length < repositoriesCheckedListBox.getItemCount()?true:false);
        enableDeselectButton = (checkedIndices.Length == 0?false:true);
      }
      else
      {
        enableDeselectButton = false;
      }
      selectAllButton.setEnabled(enableSelectButton);
      deselectAllButton.setEnabled(enableDeselectButton);
      updatingSelectDeselect = false;
    }
    private void  onSelectAllClicked(System.Object source, com.ms.wfc.core.Event e)
    {
      // Ignores events raised while the buttons are being updated.
      if (updatingSelectDeselect)
      {
        return ;
      }
      selectOrDeselectAll(true);
      if (!(parentDialog == null))
      {
        parentDialog.checkOk();
      }
    }
    private void  onDeselectAllClicked(System.Object source, com.ms.wfc.core.Event e)
    {
      if (updatingSelectDeselect)
      {
        return ;
      }
      selectOrDeselectAll(false);
      if (!(parentDialog == null))
      {
        parentDialog.checkOk();
      }
    }
    /// <summary>
    /// Sets every item to the same checked state and then recomputes which of the two buttons
    /// apply.
    /// </summary>
    private void  selectOrDeselectAll(bool select)
    {
      for (int i = 0; i < repositoriesCheckedListBox.getItemCount(); i++)
      {
        repositoriesCheckedListBox.setItemChecked(i, select);
      }
      updateSelectDeselectButtons();
    }
        private FlatButton selectAllButton = new FlatButton();
        private FlatButton deselectAllButton = new FlatButton();
        private FlatLabel searchInLabel = new FlatLabel();

    /// <summary>
    /// Builds and places every control for the current mode. In list mode all criteria controls are
    /// hidden and disabled and the page shrinks, while the repository list, its label and the
    /// select buttons move to the top left. The repository list is filled from the cached selection
    /// here. Handlers are bound by method-name strings, so renaming a handler method also needs its
    /// string changed.
    /// </summary>
    private void  initForm()
    {
      this.setSize((!showOnlyRepositoryList?new Point(671,270):new Point(200,250)));
      this.setText(LString.getLocalizedString("DLG_RepositorySearchPage_Title"));
      // basicPropsGroupBox
      this.basicPropsGroupBox.setControlID("basicPropsGroupBox");
      this.basicPropsGroupBox.setText(LString.getLocalizedString("DLG_RepositorySearchPage_BasicProperties"));
      this.basicPropsGroupBox.setSize(new Point(438, 79));
      this.basicPropsGroupBox.setLocation(new Point(12, 21));
      this.basicPropsGroupBox.setEnabled((showOnlyRepositoryList?false:true));
      this.basicPropsGroupBox.setVisible((showOnlyRepositoryList?false:true));
      // itemName
      this.itemNameLabel.setControlID("itemNameLabel");
      this.itemNameLabel.setText(LString.getLocalizedString("DLG_RepositorySearchPage_ItemName"));
      this.itemNameLabel.setSize(96, 13);
      this.itemNameLabel.setLocation(6, 23);
      this.itemNameLabel.setVisible((showOnlyRepositoryList?false:true));
      this.itemNameLabel.setEnabled((showOnlyRepositoryList?false:true));
      this.itemNameEdit.setControlID("itemNameEdit");
      this.itemNameEdit.focus();
      this.itemNameEdit.setCaptionLabel(this.itemNameLabel);
      this.itemNameEdit.setTabStop(true);
      this.itemNameEdit.setTabIndex(0);
      this.itemNameEdit.setText("");
      this.itemNameEdit.setSize(290, 21);
      this.itemNameEdit.setLocation(138, 19);
      this.itemNameEdit.setVisible((showOnlyRepositoryList?false:true));
      this.itemNameEdit.setEnabled((showOnlyRepositoryList?false:true));
      // Typing in the name box re-evaluates OK through onSearchParamsChanged.
      this.itemNameEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onSearchParamsChanged"));
      // item size
      this.itemSizeLabel.setControlID("itemSizeLabel");
      this.itemSizeLabel.setText(LString.getLocalizedString("DLG_RepositorySearchPage_ItemSize"));
      this.itemSizeLabel.setSize(72, 13);
      this.itemSizeLabel.setLocation(6, 54);
      this.itemSizeLabel.setVisible((showOnlyRepositoryList?false:true));
      this.itemSizeLabel.setEnabled((showOnlyRepositoryList?false:true));
      this.itemSizeSelectionComboBox.setControlID("itemSizeSelectionComboBox");
      this.itemSizeSelectionComboBox.setEnabled((showOnlyRepositoryList?false:true));
      this.itemSizeSelectionComboBox.setLocation(new Point(138, 50));
      this.itemSizeSelectionComboBox.setSize(new Point(90, 21));
      this.itemSizeSelectionComboBox.setTabIndex(1);
      this.itemSizeSelectionComboBox.setTabStop(true);
      this.itemSizeSelectionComboBox.setVisible((showOnlyRepositoryList?false:true));
      this.itemSizeSelectionComboBox.setStyle(2);
      // The item order fixes the indices used elsewhere: 0 is "between", 1 "greater than" and 2
      // "less than", matching ITEM_SIZE_BETWEEN, ITEM_SIZE_GREATER_THAN and ITEM_SIZE_LESS_THAN.
      this.itemSizeSelectionComboBox.setItems(new System.Object[]{LString.getLocalizedString("DLG_RepositorySearchPage_ItemSize_Between"), LString.getLocalizedString("DLG_RepositorySearchPage_ItemSize_GreaterThan"), LString.getLocalizedString("DLG_RepositorySearchPage_ItemSize_LessThan")});
      // Starts on "between", which matches the initial visibility with both size boxes shown.
      this.itemSizeSelectionComboBox.setSelectedIndex(0);
      this.itemSizeSelectionComboBox.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onItemSizeComboSelectionChanged"));
      this.itemSizeGreaterThanEqualToEdit.setControlID("itemSizeGreaterThanEqualToEdit");
      this.itemSizeGreaterThanEqualToEdit.setCaptionLabel(this.itemSizeLabel);
      this.itemSizeGreaterThanEqualToEdit.setTabStop(true);
      this.itemSizeGreaterThanEqualToEdit.setTabIndex(2);
      this.itemSizeGreaterThanEqualToEdit.setText("");
      this.itemSizeGreaterThanEqualToEdit.setSize(44, 20);
      this.itemSizeGreaterThanEqualToEdit.setLocation(242, 50);
      this.itemSizeGreaterThanEqualToEdit.setVisible((showOnlyRepositoryList?false:true));
      this.itemSizeGreaterThanEqualToEdit.setEnabled((showOnlyRepositoryList?false:true));
      this.itemSizeGreaterThanEqualToEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onSearchParamsChanged"));
      this.KB1Label.setControlID("KB1Label");
      this.KB1Label.setText(LString.getLocalizedString("DLG_RepositorySearchPage_KB"));
      this.KB1Label.setSize(23, 13);
      this.KB1Label.setLocation(292, 54);
      this.KB1Label.setVisible((showOnlyRepositoryList?false:true));
      this.KB1Label.setEnabled((showOnlyRepositoryList?false:true));
      this.andLabel.setControlID("andLabel");
      this.andLabel.setText(LString.getLocalizedString("DLG_RepositorySearchPage_And"));
      this.andLabel.setSize(22, 13);
      this.andLabel.setLocation(321, 54);
      this.andLabel.setVisible((showOnlyRepositoryList?false:true));
      this.andLabel.setEnabled((showOnlyRepositoryList?false:true));
      this.itemSizeLessThanEdit.setControlID("itemSizeLessThanEdit");
      this.itemSizeLessThanEdit.setCaptionLabel(this.itemSizeLabel);
      this.itemSizeLessThanEdit.setTabStop(true);
      this.itemSizeLessThanEdit.setTabIndex(3);
      this.itemSizeLessThanEdit.setText("");
      this.itemSizeLessThanEdit.setSize(44, 20);
      // Uses the shared constant so onItemSizeComboSelectionChanged can move the box back to
      // exactly this spot.
      this.itemSizeLessThanEdit.setLocation(LESS_THAN_EDIT_LOCATION);
      this.itemSizeLessThanEdit.setVisible((showOnlyRepositoryList?false:true));
      this.itemSizeLessThanEdit.setEnabled((showOnlyRepositoryList?false:true));
      this.itemSizeLessThanEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onSearchParamsChanged"));
      this.KB2Label.setControlID("KB2Label");
      this.KB2Label.setText(LString.getLocalizedString("DLG_RepositorySearchPage_KB"));
      this.KB2Label.setSize(23, 13);
      this.KB2Label.setLocation(KB2_LABEL_LOCATION);
      this.KB2Label.setVisible((showOnlyRepositoryList?false:true));
      this.KB2Label.setEnabled((showOnlyRepositoryList?false:true));
      this.basicPropsGroupBox.setNewControls(new Control[]{this.itemNameLabel, this.itemNameEdit, this.itemSizeLabel, this.itemSizeSelectionComboBox, this.itemSizeGreaterThanEqualToEdit, this.KB1Label, this.andLabel, this.itemSizeLessThanEdit, this.KB2Label});
      // advanced properties
      this.advancedPropsGroupBox.setControlID("advancedPropsGroupBox");
      this.advancedPropsGroupBox.setText(LString.getLocalizedString("DLG_RepositorySearchPage_AdvancedProperties"));
      this.advancedPropsGroupBox.setSize(new Point(438, 124));
      this.advancedPropsGroupBox.setLocation(new Point(12, 106));
      this.advancedPropsGroupBox.setEnabled((showOnlyRepositoryList?false:true));
      this.advancedPropsGroupBox.setVisible((showOnlyRepositoryList?false:true));
      // user access
      this.userAccessLabel.setControlID("userAccessLabel");
      this.userAccessLabel.setText(LString.getLocalizedString("DLG_RepositorySearchPage_UserAccess"));
      this.userAccessLabel.setLocation(new Point(6, 63));
      this.userAccessLabel.setSize(new Point(105, 13));
      this.userAccessLabel.setVisible((showOnlyRepositoryList?false:true));
      this.userAccessLabel.setEnabled((showOnlyRepositoryList?false:true));
      this.userAccessButton.setControlID("userAccessButton");
      this.userAccessButton.setTabStop(true);
      this.userAccessButton.setTabIndex(7);
      this.userAccessButton.setText(LString.getLocalizedString("DLG_RepositorySearchPage_Set"));
      this.userAccessButton.setEnabled((showOnlyRepositoryList?false:true));
      this.userAccessButton.setVisible((showOnlyRepositoryList?false:true));
      this.userAccessButton.setSize(new Point(45, 21));
      this.userAccessButton.setLocation(new Point(383, 59));
      this.userAccessButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onUserAccessClicked"));
      this.userAccessEdit.setControlID("userAccessEdit");
      this.userAccessEdit.setContextMenu(new ContextMenu());
      this.userAccessEdit.setCaptionLabel(this.userAccessLabel);
      this.userAccessEdit.setTabStop(true);
      this.userAccessEdit.setTabIndex(6);
      this.userAccessEdit.setTextAlign(HorizontalAlignment.CENTER);
      // The summary boxes start at NONE_SET_STRING, which canEnableOk treats as no criterion.
      this.userAccessEdit.setText(NONE_SET_STRING);
      this.userAccessEdit.setForeColor(NON_EDITABLE_TEXT_COLOR);
      this.userAccessEdit.setEnabled((showOnlyRepositoryList?false:true));
      this.userAccessEdit.setVisible((showOnlyRepositoryList?false:true));
      this.userAccessEdit.setSize(new Point(235, 21));
      // Read-only, so the text can only change through the Set dialog and fillEditBox or through
      // cleanupSearch.
      this.userAccessEdit.setReadOnly(true);
      this.userAccessEdit.setLocation(new Point(138, 60));
      this.userAccessEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onSearchParamsChanged"));
      // notes description
      this.notesDescriptionLabel.setControlID("notesDescriptionLabel");
      this.notesDescriptionLabel.setText(LString.getLocalizedString("DLG_RepositorySearchPage_NotesDescription"));
      this.notesDescriptionLabel.setLocation(new Point(6, 31));
      this.notesDescriptionLabel.setSize(new Point(122, 13));
      this.notesDescriptionLabel.setVisible((showOnlyRepositoryList?false:true));
      this.notesDescriptionLabel.setEnabled((showOnlyRepositoryList?false:true));
      this.notesDescriptionButton.setControlID("notesDescriptionButton");
      this.notesDescriptionButton.setTabStop(true);
      this.notesDescriptionButton.setTabIndex(5);
      this.notesDescriptionButton.setText(LString.getLocalizedString("DLG_RepositorySearchPage_Set"));
      this.notesDescriptionButton.setEnabled((showOnlyRepositoryList?false:true));
      this.notesDescriptionButton.setVisible((showOnlyRepositoryList?false:true));
      this.notesDescriptionButton.setSize(new Point(45, 21));
      this.notesDescriptionButton.setLocation(new Point(383, 28));
      this.notesDescriptionButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onNotesDescriptionButtonClicked"));
      this.notesDescriptionEdit.setControlID("notesDescriptionEdit");
      this.notesDescriptionEdit.setContextMenu(new ContextMenu());
      this.notesDescriptionEdit.setCaptionLabel(this.notesDescriptionLabel);
      this.notesDescriptionEdit.setTabStop(true);
      this.notesDescriptionEdit.setTabIndex(4);
      this.notesDescriptionEdit.setTextAlign(HorizontalAlignment.CENTER);
      this.notesDescriptionEdit.setText(NONE_SET_STRING);
      this.notesDescriptionEdit.setForeColor(NON_EDITABLE_TEXT_COLOR);
      this.notesDescriptionEdit.setEnabled((showOnlyRepositoryList?false:true));
      this.notesDescriptionEdit.setVisible((showOnlyRepositoryList?false:true));
      this.notesDescriptionEdit.setReadOnly(true);
      this.notesDescriptionEdit.setSize(new Point(235, 21));
      this.notesDescriptionEdit.setLocation(new Point(138, 28));
      this.notesDescriptionEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onSearchParamsChanged"));
      // custom properties
      this.customPropertiesLabel.setControlID("customPropertiesLabel");
      this.customPropertiesLabel.setText(LString.getLocalizedString("DLG_RepositorySearchPage_CustomProperties"));
      this.customPropertiesLabel.setLocation(new Point(6, 92));
      this.customPropertiesLabel.setSize(new Point(113, 13));
      this.customPropertiesLabel.setVisible((showOnlyRepositoryList?false:true));
      this.customPropertiesLabel.setEnabled((showOnlyRepositoryList?false:true));
      this.customPropertiesButton.setControlID("customPropertiesButton");
      this.customPropertiesButton.setTabStop(true);
      this.customPropertiesButton.setTabIndex(9);
      this.customPropertiesButton.setText(LString.getLocalizedString("DLG_RepositorySearchPage_Set"));
      this.customPropertiesButton.setEnabled((showOnlyRepositoryList?false:true));
      this.customPropertiesButton.setVisible((showOnlyRepositoryList?false:true));
      this.customPropertiesButton.setSize(new Point(45, 21));
      this.customPropertiesButton.setLocation(new Point(383, 92));
      this.customPropertiesButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onCustomPropertiesButtonClicked"));
      this.customPropertiesEdit.setControlID("customPropertiesEdit");
      this.customPropertiesEdit.setCaptionLabel(this.customPropertiesLabel);
      this.customPropertiesEdit.setContextMenu(new ContextMenu());
      this.customPropertiesEdit.setTabStop(true);
      this.customPropertiesEdit.setTabIndex(8);
      this.customPropertiesEdit.setTextAlign(HorizontalAlignment.CENTER);
      this.customPropertiesEdit.setText(NONE_SET_STRING);
      this.customPropertiesEdit.setForeColor(NON_EDITABLE_TEXT_COLOR);
      this.customPropertiesEdit.setEnabled((showOnlyRepositoryList?false:true));
      this.customPropertiesEdit.setVisible((showOnlyRepositoryList?false:true));
      this.customPropertiesEdit.setReadOnly(true);
      this.customPropertiesEdit.setSize(new Point(235, 21));
      this.customPropertiesEdit.setLocation(new Point(138, 92));
      this.customPropertiesEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onSearchParamsChanged"));
      this.advancedPropsGroupBox.setNewControls(new Control[]{this.userAccessLabel, this.userAccessButton, this.userAccessEdit, this.notesDescriptionLabel, this.notesDescriptionButton, this.notesDescriptionEdit, this.customPropertiesLabel, this.customPropertiesButton, this.customPropertiesEdit});
      // search all versions
      this.searchAllVersionsCheckBox.setControlID("searchAllVersionsCheckBox");
      this.searchAllVersionsCheckBox.setTabStop(true);
      this.searchAllVersionsCheckBox.setTabIndex(11);
      this.searchAllVersionsCheckBox.setText(LString.getLocalizedString("DLG_RepositorySearchPage_SearchAllVersions"));
      this.searchAllVersionsCheckBox.setLocation(new Point(117, 246));
      this.searchAllVersionsCheckBox.setSize(new Point(131, 17));
      this.searchAllVersionsCheckBox.setEnabled((showOnlyRepositoryList?false:true));
      this.searchAllVersionsCheckBox.setVisible((showOnlyRepositoryList?false:true));
      // Starts unchecked, so by default the last searchRepositories argument is true.
      this.searchAllVersionsCheckBox.setChecked(false);
      // reset button
      this.resetSearchParametersButton.setControlID("resetSearchParametersButton");
      this.resetSearchParametersButton.setTabStop(true);
      this.resetSearchParametersButton.setTabIndex(10);
      this.resetSearchParametersButton.setText(LString.getLocalizedString("DLG_RepositorySearchPage_Reset"));
      this.resetSearchParametersButton.setEnabled((showOnlyRepositoryList?false:true));
      this.resetSearchParametersButton.setVisible((showOnlyRepositoryList?false:true));
      this.resetSearchParametersButton.setSize(new Point(87, 27));
      this.resetSearchParametersButton.setLocation(new Point(12, 241));
      this.resetSearchParametersButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onResetSearchParamsClicked"));
      // search in label..
      this.searchInLabel.setControlID("searchInLabel");
      this.searchInLabel.setText(LString.getLocalizedString("DLG_RepositorySearchPage_SearchIn"));
      this.searchInLabel.setLocation((!showOnlyRepositoryList?new Point(527,9):new Point(65,6)));
      this.searchInLabel.setSize(new Point(66, 13));
      this.searchInLabel.setEnabled(true);
      this.searchInLabel.setVisible(true);
      // repositories checked list box
      this.repositoriesCheckedListBox.setControlID("repositoriesCheckedListBox");
      // Items are sorted by their ToString text, the localized repository name; checked indices
      // and getItem both refer to this sorted order.
      this.repositoriesCheckedListBox.setSorted(true);
      this.repositoriesCheckedListBox.setThreeDCheckBoxes(true);
      // One click toggles an item's check box.
      this.repositoriesCheckedListBox.setCheckOnClick(true);
      this.repositoriesCheckedListBox.setEnabled(true);
      this.repositoriesCheckedListBox.setLocation((!showOnlyRepositoryList?new Point(469,61):new Point(12,60)));
      this.repositoriesCheckedListBox.setSelectedIndex(-1);
      this.repositoriesCheckedListBox.setSize((!showOnlyRepositoryList?new Point(181,179):new Point(181,185)));
      this.repositoriesCheckedListBox.setTabIndex(14);
      this.repositoriesCheckedListBox.setTabStop(true);
      this.repositoriesCheckedListBox.setVisible(true);
      this.repositoriesCheckedListBox.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onItemChecked"));
      // Reopens with the repositories checked during the last search or list-mode OK, as cached by
      // cacheSelectedRepositories.
      System.Object[] selectedRepos = RepositoryContext.getSingleton().getCachedSearchRepositories();
      if (selectedRepos != null && selectedRepos.Length > 0)
      {
        populateRepositoriesList(new com.fenvovio.jgl.Array(selectedRepos));
      }
      else
      {
          populateRepositoriesList(null);
      }
      // select all
      this.selectAllButton.setControlID("selectAllButton");
      // Both buttons are enabled here after populateRepositoriesList computed their state, so they
      // start enabled until the next check change.
      this.selectAllButton.setEnabled(true);
      this.selectAllButton.setLocation((!showOnlyRepositoryList?new Point(467,29):new Point(12,25)));
      this.selectAllButton.setSize(new Point(79, 25));
      this.selectAllButton.setTabIndex(12);
      this.selectAllButton.setTabStop(true);
      this.selectAllButton.setText(LString.getLocalizedString("DLG_RepositorySearchPage_SelectAll"));
      this.selectAllButton.setVisible(true);
      this.selectAllButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onSelectAllClicked"));
      // deselect all
      this.deselectAllButton.setControlID("deselectAllButton");
      this.deselectAllButton.setEnabled(true);
      this.deselectAllButton.setLocation((!showOnlyRepositoryList?new Point(572,29):new Point(112,25)));
      this.deselectAllButton.setSize(new Point(79, 25));
      this.deselectAllButton.setTabIndex(13);
      this.deselectAllButton.setTabStop(true);
      this.deselectAllButton.setText(LString.getLocalizedString("DLG_RepositorySearchPage_DeselectAll"));
      this.deselectAllButton.setVisible(true);
      this.deselectAllButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onDeselectAllClicked"));
            this.setNewControls(new Control[]{this.basicPropsGroupBox, this.advancedPropsGroupBox, this.searchAllVersionsCheckBox, this.resetSearchParametersButton, this.searchInLabel, this.repositoriesCheckedListBox, this.selectAllButton, this.deselectAllButton});
    }
        /// <summary>
        /// Field initializers run before the constructor body, so this list box exists when
        /// initForm uses it even though it is declared later.
        /// </summary>
        private FlatCheckedListBox repositoriesCheckedListBox = new FlatCheckedListBox();
        /// <summary>
        /// A re-entrancy guard raised only while updateSelectDeselectButtons runs.
        /// </summary>
        private bool updatingSelectDeselect = false;

    /// <summary>
    /// Read from the style sheet singleton once, when the type is initialized, and shared by every
    /// page and nested page.
    /// </summary>
    static private readonly Color NON_EDITABLE_TEXT_COLOR = StyleSheet.getSingleton().getDisabledTextColor();
    /// <summary>
    /// Mirrors combo item order; the size logic compares against the literal indices 0, 1 and 2.
    /// </summary>
    static private readonly int ITEM_SIZE_BETWEEN = 0;
    static private readonly int ITEM_SIZE_GREATER_THAN = 1;
    static private readonly int ITEM_SIZE_LESS_THAN = 2;
    /// <summary>
    /// Position of the upper-bound box in the "between" layout; it is restored whenever the combo
    /// leaves "less than".
    /// </summary>
    static private readonly Point LESS_THAN_EDIT_LOCATION = new Point(321,50);
    static private readonly Point KB2_LABEL_LOCATION = new Point(369,54);
    /// <summary>
    /// Localized once at type initialization; it marks a summary box with no criteria, and
    /// canEnableOk compares against it.
    /// </summary>
    static private readonly System.String NONE_SET_STRING = LString.getLocalizedString("DLG_RepositorySearchPage_NONE_SET");
    /// <summary>
    /// Multiplier from the KB shown in the size boxes to the byte values stored in the criteria.
    /// </summary>
    static private readonly int KB_TO_BYTES = 1024;
    /// <summary>
    /// Shared base of the three nested criteria pages. A subclass's collectSearchCriteria writes
    /// directly into the outer page's searchCriteria, sets the outer isInputValid and returns a
    /// summary string. It names the outer summary box through a one-element array, and processOk
    /// then fills that box only when validation passed.
    /// </summary>
    abstract private class BaseSearchCriteriaPage : StandardPage, IDialogObserver
    {
      /// <summary>
      /// Same text the subclasses write literally between a label and its value.
      /// </summary>
      public readonly System.String INTRA_PARAMETER_SEPARATOR = " : ";
      /// <summary>
      /// Same text the subclasses write literally after each summary entry.
      /// </summary>
      public readonly System.String INTER_PARAMETER_SEPARATOR = "; ";
      /// <summary>
      /// Maps a criterion name to the control that shows it. The "Custom_Property_" key stands for
      /// every custom property and maps to the grid. Subclasses fill it in initForm, which must run
      /// before initializeFields.
      /// </summary>
      public com.fenvovio.jgl.HashMap relevantSearchKeysToControlsMap = new com.fenvovio.jgl.HashMap();
      protected RepositorySearchPage outer;

      /// <summary>
      /// Implementations set outer.isInputValid, set editBox[0] to an outer summary box only when
      /// every field passed, and return the summary built so far. Criteria updated before a failure
      /// stay in the outer page's searchCriteria.
      /// </summary>
      abstract public System.String collectSearchCriteria(FlatEdit[] editBox);
      /// <summary>
      /// OK is always available on the criteria pages; checks happen in processOk.
      /// </summary>
      public virtual bool canEnableOk(com.renvonix.ui.StandardDialog dialog)
      {
        return true;
      }
      /// <summary>
      /// Returns the validity set by collectSearchCriteria. The summary box is filled only on
      /// success; on failure editBox[0] is still null.
      /// </summary>
      public virtual bool processOk(com.renvonix.ui.StandardDialog dialog)
      {
        FlatEdit[] editBox = new FlatEdit[1];
        editBox[0] = null;
        System.String searchCriteria = collectSearchCriteria(editBox);
        if (this.outer.isInputValid)
        {
          fillEditBox(editBox[0], searchCriteria);
        }
        return this.outer.isInputValid;
      }
      public virtual void  processCancel(com.renvonix.ui.StandardDialog dialog)
      {
      }
      public virtual void  setHelpIdentifier(System.String helpID)
      {
        this.setHelpID(helpID);
      }
      /// <summary>
      /// The default Reset does nothing; the subclasses override it and bind it to their reset
      /// buttons by name.
      /// </summary>
      public virtual void  onResetClicked(System.Object source, com.ms.wfc.core.Event e)
      {
      }

      /// <summary>
      /// Shows previously stored criteria in this page's controls. Each criterion is routed by name
      /// through relevantSearchKeysToControlsMap, or to the grid when the name contains
      /// "Custom_Property_"; names with no mapped control are skipped. Example: Creation_Author
      /// "smi*" with a false wildcard flag is shown as "smi".
      /// </summary>
      public virtual void  initializeFields()
      {
        if (!(relevantSearchKeysToControlsMap == null) && relevantSearchKeysToControlsMap.size() > 0 && !(this.outer.searchCriteria == null) && this.outer.searchCriteria.size() > 0)
        {
          for (com.fenvovio.jgl.ForwardIterator iterator = this.outer.searchCriteria.start(); !iterator.atEnd();)
          {
            com.renvonix.utils.NameValuePair parameter = (com.renvonix.utils.NameValuePair) iterator.nextElement();
            System.String name = parameter.getName();
            System.Object value = parameter.getValue();
            if (!(value == null) && value is string && ((System.String)  value).Length > 0)
            {
              System.Object wildCardFlag = this.outer.searchParameterToWildCardByUserFlagMap.get(name);
              if (!(wildCardFlag == null) && wildCardFlag is java.lang.Boolean && !((java.lang.Boolean)  wildCardFlag).booleanValue())
              {
                // Removes the last character, which is the '*' the page appended when collecting.
                value = ((System.String)  value).Substring(0, ((System.String)  value).Length - 1);
              }
            }
            com.fenvovio.jgl.HashMapIterator controlIterator = null;
            if (name.IndexOf("Custom_Property_", StringComparison.Ordinal) == - 1)
            {
              controlIterator = relevantSearchKeysToControlsMap.find(name);
            }
            else
            {
              controlIterator = relevantSearchKeysToControlsMap.find("Custom_Property_");
            }
            if (!(controlIterator == null) && !controlIterator.atEnd())
            {
              Control control = (Control) controlIterator.value();
              // The date criteria map to their FlatEdit boxes rather than to the pickers, so a
              // SerializableTime arrives as its string form; UserAccessCriteriaPage then parses
              // that text in populateTimePicker.
              if (control is FlatEdit)
              {
                ((FlatEdit) control).setText(value.ToString());
              }
              else if (control is DateTimePicker)
              {
                ((DateTimePicker) control).setValue(((SerializableTime)  value).getTime());
              }
              else if (control is FlatGrid)
              {
                FlatGrid grid = (FlatGrid) control;
                int rowCount = grid.getRowCount();
                // Scans every row for the one whose name cell matches, then writes the value into
                // column 1 of that row.
                for (int counter = 0; counter < rowCount; counter++)
                {
                  com.renvonix.ui.grid.Cell propNameCell = grid.getCell(counter, 0);
                  System.String propName = propNameCell.getText();
                  System.String paramName = "Custom_Property_" + propName;
                  if (string.CompareOrdinal(name, paramName) == 0)
                  {
                    com.renvonix.ui.grid.Cell cell = grid.getCell(counter, 1);
                    cell.setText(value.ToString());
                    break;
                  }
                }
              }
            }
          }
        }
      }

      /// <summary>
      /// Puts the summary into an outer read-only box, or NONE_SET_STRING when the summary is
      /// empty, so canEnableOk counts an empty result as unset. The box is unlocked only for the
      /// write. A null box means validation failed and is skipped.
      /// </summary>
      public virtual void  fillEditBox(FlatEdit editBoxToBeFilled,System.String searchCriteria)
      {
        if (!(editBoxToBeFilled == null))
        {
          editBoxToBeFilled.setReadOnly(false);
          editBoxToBeFilled.setForeColor(NON_EDITABLE_TEXT_COLOR);
          if (!(searchCriteria == null) && searchCriteria.Length > 0)
          {
            editBoxToBeFilled.setText(searchCriteria);
          }
          else
          {
            editBoxToBeFilled.setText(NONE_SET_STRING);
          }
          editBoxToBeFilled.setReadOnly(true);
        }
      }

      /// <summary>
      /// Keeps the outer page so collected criteria and validity go straight into its shared state.
      /// </summary>
      public BaseSearchCriteriaPage(RepositorySearchPage outer)
      {
        this.outer = outer;
      }
    }
    /// <summary>
    /// Criteria page with four groups: creation, last modification, last access and check-out. Each
    /// group has an author box and a from/to date pair, where a read-only edit shows the date
    /// chosen in the small picker next to it. It produces Creation_Author,
    /// Last_Modification_Author, Last_Accessed_Author and LockUserID plus an ITEM_*_TIME_FROM and
    /// ITEM_*_TIME_TO per group.
    /// </summary>
    private class UserAccessCriteriaPage : BaseSearchCriteriaPage
    {
      public UserAccessCriteriaPage(RepositorySearchPage outer) : base(outer)
      {
        this.titleLabel = new FlatLabel();
        this.byUserLabel = new FlatLabel();
        this.timeFromLabel = new FlatLabel();
        this.timeToLabel = new FlatLabel();
        this.createdByLabel = new FlatLabel();
        this.createdByEdit = new FlatEdit();
        this.createdTimeFromPicker = new DateTimePicker();
        this.createdTimeToPicker = new DateTimePicker();
        this.createdTimeFromEdit = new FlatEdit();
        this.createdTimeToEdit = new FlatEdit();
        this.lastModifiedByLabel = new FlatLabel();
        this.lastModifiedByEdit = new FlatEdit();
        this.lastModifiedTimeFromPicker = new DateTimePicker();
        this.lastModifiedTimeToPicker = new DateTimePicker();
        this.lastModifiedTimeFromEdit = new FlatEdit();
        this.lastModifiedTimeToEdit = new FlatEdit();
        this.lastAccessedByLabel = new FlatLabel();
        this.lastAccessedByEdit = new FlatEdit();
        this.lastAccessedTimeFromPicker = new DateTimePicker();
        this.lastAccessedTimeToPicker = new DateTimePicker();
        this.lastAccessedTimeFromEdit = new FlatEdit();
        this.lastAccessedTimeToEdit = new FlatEdit();
        this.checkedOutByLabel = new FlatLabel();
        this.checkedOutByEdit = new FlatEdit();
        this.checkedOutTimeFromPicker = new DateTimePicker();
        this.checkedOutTimeToPicker = new DateTimePicker();
        this.checkedOutTimeFromEdit = new FlatEdit();
        this.checkedOutTimeToEdit = new FlatEdit();
        this.resetButton = new FlatButton();
        // Both strings are read by initForm, so they are set before it runs.
        this.TITLE = LString.getLocalizedString("DLG_RepositorySearchPage_UserAccessPage_Title2");
        this.NOT_SELECTED_STRING = LString.getLocalizedString("DLG_RepositorySearchPage_UserAccessPage_NOT_SELECTED");
        this.setLocalizationMode(2);
        this.setHelpIdentifier("UserAccessCriteriaPage");
        initForm();
        this.setLayout(0);
        // initializeFields needs the map filled by initForm; it writes stored values into the
        // author and date edit boxes.
        initializeFields();
        // Runs after initializeFields so each picker is set from the date text just restored into
        // its edit box.
        this.populateTimePicker(this.createdTimeFromPicker, this.createdTimeFromEdit);
        this.populateTimePicker(this.createdTimeToPicker, this.createdTimeToEdit);
        this.populateTimePicker(this.lastModifiedTimeFromPicker, this.lastModifiedTimeFromEdit);
        this.populateTimePicker(this.lastModifiedTimeToPicker, this.lastModifiedTimeToEdit);
        this.populateTimePicker(this.lastAccessedTimeFromPicker, this.lastAccessedTimeFromEdit);
        this.populateTimePicker(this.lastAccessedTimeToPicker, this.lastAccessedTimeToEdit);
        this.populateTimePicker(this.checkedOutTimeFromPicker, this.checkedOutTimeFromEdit);
        this.populateTimePicker(this.checkedOutTimeToPicker, this.checkedOutTimeToEdit);
      }
      /// <summary>
      /// Processes the groups in this order: creation, last access, last modification, check-out.
      /// An author without a trailing '*' gets one appended and its wildcard flag set to false,
      /// while the summary shows the text as typed. A date counts only when the picker is enabled,
      /// has a value and its edit box does not show NOT_SELECTED_STRING. A date after today or a
      /// from later than its to returns early with input invalid, leaving later groups unchanged.
      /// </summary>
      public override System.String collectSearchCriteria(FlatEdit[] editBox)
      {
        this.outer.isInputValid = true;
        editBox[0] = null;
        System.String stringCriteria = "";
        System.String createdBy = null;
        createdBy = this.createdByEdit.getText();
        if (!(createdBy == null) && createdBy.Length > 0)
        {
          System.String createdBy_original = createdBy;
          if (!createdBy.EndsWith("*", StringComparison.Ordinal))
          {
            this.outer.searchParameterToWildCardByUserFlagMap.put("Creation_Author", new java.lang.Boolean(false));
            // Example: "smith" is stored as "smith*" and the summary reads the label, " : smith"
            // and "; ".
            createdBy = createdBy + "*";
          }
          else
          {
            this.outer.searchParameterToWildCardByUserFlagMap.put("Creation_Author", new java.lang.Boolean(true));
          }
          this.outer.updateSearchCriteria("Creation_Author", createdBy, false);
          stringCriteria = stringCriteria + this.createdByLabel.getText() + " : " + createdBy_original + "; ";
          this.outer.isInputValid = true;
        }
        else
        {
          this.outer.updateSearchCriteria("Creation_Author", null, true);
        }
        // Today's date for the future-date checks of all eight pickers.
        Time todaysDate = new Time();
        Time createdTimeFrom = null;
        createdTimeFrom = this.createdTimeFromPicker.getValue();
        if (!(createdTimeFrom == null) && this.createdTimeFromPicker.getEnabled() && string.CompareOrdinal(this.createdTimeFromEdit.getText(), this.NOT_SELECTED_STRING) != 0)
        {
          // A compareTo result of 1 is treated as a date later than today, which is rejected with
          // a message.
          if (createdTimeFrom.getDate().compareTo(todaysDate.getDate()) == 1)
          {
            MessageBox.show(LString.getLocalizedString("DLG_RepositorySearchPage_DateInvalid"));
            this.outer.isInputValid = false;
            return stringCriteria;
          }
          else
          {
            // Dates are stored wrapped in SerializableTime.
            this.outer.updateSearchCriteria("ITEM_CREATION_TIME_FROM", new SerializableTime(createdTimeFrom), false);
            stringCriteria = stringCriteria + LString.getLocalizedString("DLG_RepositorySearchPage_UserAccessPage_CreationTimeFrom") + " : " + createdTimeFrom.getDate().formatLongDate() + "; ";
          }
        }
        else
        {
          // Nulled so the from/to ordering check below ignores an unselected date.
          createdTimeFrom = null;
          this.outer.updateSearchCriteria("ITEM_CREATION_TIME_FROM", null, true);
        }
        Time createdTimeTo = null;
        createdTimeTo = this.createdTimeToPicker.getValue();
        if (!(createdTimeTo == null) && this.createdTimeToPicker.getEnabled() && string.CompareOrdinal(this.createdTimeToEdit.getText(), this.NOT_SELECTED_STRING) != 0)
        {
          if (createdTimeTo.getDate().compareTo(todaysDate.getDate()) == 1)
          {
            MessageBox.show(LString.getLocalizedString("DLG_RepositorySearchPage_DateInvalid"));
            this.outer.isInputValid = false;
            return stringCriteria;
          }
          else
          {
            this.outer.updateSearchCriteria("ITEM_CREATION_TIME_TO", new SerializableTime(createdTimeTo), false);
            stringCriteria = stringCriteria + LString.getLocalizedString("DLG_RepositorySearchPage_UserAccessPage_CreationTimeTo") + " : " + createdTimeTo.getDate().formatLongDate() + "; ";
          }
        }
        else
        {
          createdTimeTo = null;
          this.outer.updateSearchCriteria("ITEM_CREATION_TIME_TO", null, true);
        }
        // A from later than to is rejected without a message of its own.
        if (!(createdTimeFrom == null) && !(createdTimeTo == null) && createdTimeFrom.toLong() > createdTimeTo.toLong())
        {
          this.outer.isInputValid = false;
          return stringCriteria;
        }
        // Last accessed author
        System.String lastAccessedBy = null;
        lastAccessedBy = this.lastAccessedByEdit.getText();
        if (!(lastAccessedBy == null) && lastAccessedBy.Length > 0)
        {
          System.String lastAccessedBy_original = lastAccessedBy;
          if (!lastAccessedBy.EndsWith("*", StringComparison.Ordinal))
          {
            this.outer.searchParameterToWildCardByUserFlagMap.put("Last_Accessed_Author", new java.lang.Boolean(false));
            lastAccessedBy = lastAccessedBy + "*";
          }
          else
          {
            this.outer.searchParameterToWildCardByUserFlagMap.put("Last_Accessed_Author", new java.lang.Boolean(true));
          }
          this.outer.updateSearchCriteria("Last_Accessed_Author", lastAccessedBy, false);
          stringCriteria = stringCriteria + this.lastAccessedByLabel.getText() + " : " + lastAccessedBy_original + "; ";
          this.outer.isInputValid = true;
        }
        else
        {
          this.outer.updateSearchCriteria("Last_Accessed_Author", null, true);
        }
        Time lastAccessedTimeFrom = null;
        lastAccessedTimeFrom = this.lastAccessedTimeFromPicker.getValue();
        if (!(lastAccessedTimeFrom == null) && this.lastAccessedTimeFromPicker.getEnabled() && string.CompareOrdinal(this.lastAccessedTimeFromEdit.getText(), this.NOT_SELECTED_STRING) != 0)
        {
          if (lastAccessedTimeFrom.getDate().compareTo(todaysDate.getDate()) == 1)
          {
            MessageBox.show(LString.getLocalizedString("DLG_RepositorySearchPage_DateInvalid"));
            this.outer.isInputValid = false;
            return stringCriteria;
          }
          else
          {
            this.outer.updateSearchCriteria("ITEM_LAST_ACCESSED_TIME_FROM", new SerializableTime(lastAccessedTimeFrom), false);
            stringCriteria = stringCriteria + LString.getLocalizedString("DLG_RepositorySearchPage_UserAccessPage_LastAccessedTimeFrom") + " : " + lastAccessedTimeFrom.getDate().formatLongDate() + "; ";
          }
        }
        else
        {
          lastAccessedTimeFrom = null;
          this.outer.updateSearchCriteria("ITEM_LAST_ACCESSED_TIME_FROM", null, true);
        }
        Time lastAccessedTimeTo = null;
        lastAccessedTimeTo = this.lastAccessedTimeToPicker.getValue();
        if (!(lastAccessedTimeTo == null) && this.lastAccessedTimeToPicker.getEnabled() && string.CompareOrdinal(this.lastAccessedTimeToEdit.getText(), this.NOT_SELECTED_STRING) != 0)
        {
          if (lastAccessedTimeTo.getDate().compareTo(todaysDate.getDate()) == 1)
          {
            MessageBox.show(LString.getLocalizedString("DLG_RepositorySearchPage_DateInvalid"));
            this.outer.isInputValid = false;
            return stringCriteria;
          }
          else
          {
            this.outer.updateSearchCriteria("ITEM_LAST_ACCESSED_TIME_TO", new SerializableTime(lastAccessedTimeTo), false);
            stringCriteria = stringCriteria + LString.getLocalizedString("DLG_RepositorySearchPage_UserAccessPage_LastAccessedTo") + " : " + lastAccessedTimeTo.getDate().formatLongDate() + "; ";
          }
        }
        else
        {
          lastAccessedTimeTo = null;
          this.outer.updateSearchCriteria("ITEM_LAST_ACCESSED_TIME_TO", null, true);
        }
        if (!(lastAccessedTimeFrom == null) && !(lastAccessedTimeTo == null) && lastAccessedTimeFrom.toLong() > lastAccessedTimeTo.toLong())
        {
          this.outer.isInputValid = false;
          return stringCriteria;
        }
        // Last Modified
        System.String lastModifiedBy = null;
        lastModifiedBy = this.lastModifiedByEdit.getText();
        if (!(lastModifiedBy == null) && lastModifiedBy.Length > 0)
        {
          System.String lastModifiedBy_original = lastModifiedBy;
          if (!lastModifiedBy.EndsWith("*", StringComparison.Ordinal))
          {
            this.outer.searchParameterToWildCardByUserFlagMap.put("Last_Modification_Author", new java.lang.Boolean(false));
            lastModifiedBy = lastModifiedBy + "*";
          }
          else
          {
            this.outer.searchParameterToWildCardByUserFlagMap.put("Last_Modification_Author", new java.lang.Boolean(true));
          }
          this.outer.updateSearchCriteria("Last_Modification_Author", lastModifiedBy, false);
          stringCriteria = stringCriteria + this.lastModifiedByLabel.getText() + " : " + lastModifiedBy_original + "; ";
        }
        else
        {
          this.outer.updateSearchCriteria("Last_Modification_Author", null, true);
        }
        Time lastModifiedTimeFrom = null;
        lastModifiedTimeFrom = this.lastModifiedTimeFromPicker.getValue();
        if (!(lastModifiedTimeFrom == null) && this.lastModifiedTimeFromPicker.getEnabled() && string.CompareOrdinal(this.lastModifiedTimeFromEdit.getText(), this.NOT_SELECTED_STRING) != 0)
        {
          if (lastModifiedTimeFrom.getDate().compareTo(todaysDate.getDate()) == 1)
          {
            MessageBox.show(LString.getLocalizedString("DLG_RepositorySearchPage_DateInvalid"));
            this.outer.isInputValid = false;
            return stringCriteria;
          }
          else
          {
            this.outer.updateSearchCriteria("ITEM_LAST_MODIFIED_TIME_FROM", new SerializableTime(lastModifiedTimeFrom), false);
            stringCriteria = stringCriteria + LString.getLocalizedString("DLG_RepositorySearchPage_UserAccessPage_LastModifiedTimeFrom") + " : " + lastModifiedTimeFrom.getDate().formatLongDate() + "; ";
          }
        }
        else
        {
          lastModifiedTimeFrom = null;
          this.outer.updateSearchCriteria("ITEM_LAST_MODIFIED_TIME_FROM", null, true);
        }
        Time lastModifiedTimeTo = null;
        lastModifiedTimeTo = this.lastModifiedTimeToPicker.getValue();
        if (!(lastModifiedTimeTo == null) && this.lastModifiedTimeToPicker.getEnabled() && string.CompareOrdinal(this.lastModifiedTimeToEdit.getText(), this.NOT_SELECTED_STRING) != 0)
        {
          if (lastModifiedTimeTo.getDate().compareTo(todaysDate.getDate()) == 1)
          {
            MessageBox.show(LString.getLocalizedString("DLG_RepositorySearchPage_DateInvalid"));
            this.outer.isInputValid = false;
            return stringCriteria;
          }
          else
          {
            this.outer.updateSearchCriteria("ITEM_LAST_MODIFIED_TIME_TO", new SerializableTime(lastModifiedTimeTo), false);
            stringCriteria = stringCriteria + LString.getLocalizedString("DLG_RepositorySearchPage_UserAccessPage_LastModifiedTimeTo") + " : " + lastModifiedTimeTo.getDate().formatLongDate() + "; ";
          }
        }
        else
        {
          lastModifiedTimeTo = null;
          this.outer.updateSearchCriteria("ITEM_LAST_MODIFIED_TIME_TO", null, true);
        }
        if (!(lastModifiedTimeFrom == null) && !(lastModifiedTimeTo == null) && lastModifiedTimeFrom.toLong() > lastModifiedTimeTo.toLong())
        {
          this.outer.isInputValid = false;
          return stringCriteria;
        }
        // Checked out
        System.String checkedOutBy = null;
        checkedOutBy = this.checkedOutByEdit.getText();
        if (!(checkedOutBy == null) && checkedOutBy.Length > 0)
        {
          System.String checkedOut_original = checkedOutBy;
          if (!checkedOutBy.EndsWith("*", StringComparison.Ordinal))
          {
            this.outer.searchParameterToWildCardByUserFlagMap.put("LockUserID", new java.lang.Boolean(false));
            checkedOutBy = checkedOutBy + "*";
          }
          else
          {
            this.outer.searchParameterToWildCardByUserFlagMap.put("LockUserID", new java.lang.Boolean(true));
          }
          this.outer.updateSearchCriteria("LockUserID", checkedOutBy, false);
          stringCriteria = stringCriteria + this.checkedOutByLabel.getText() + " : " + checkedOut_original;
          this.outer.isInputValid = true;
        }
        else
        {
          this.outer.updateSearchCriteria("LockUserID", null, true);
        }
        Time checkedOutTimeFrom = null;
        checkedOutTimeFrom = this.checkedOutTimeFromPicker.getValue();
        if (!(checkedOutTimeFrom == null) && this.checkedOutTimeFromPicker.getEnabled() && string.CompareOrdinal(this.checkedOutTimeFromEdit.getText(), this.NOT_SELECTED_STRING) != 0)
        {
          if (checkedOutTimeFrom.getDate().compareTo(todaysDate.getDate()) == 1)
          {
            MessageBox.show(LString.getLocalizedString("DLG_RepositorySearchPage_DateInvalid"));
            this.outer.isInputValid = false;
            return stringCriteria;
          }
          else
          {
            this.outer.updateSearchCriteria("ITEM_CHECKED_OUT_TIME_FROM", new SerializableTime(checkedOutTimeFrom), false);
            stringCriteria = stringCriteria + LString.getLocalizedString("DLG_RepositorySearchPage_UserAccessPage_CheckedOutTimeFrom") + " : " + checkedOutTimeFrom.getDate().formatLongDate() + "; ";
          }
        }
        else
        {
          checkedOutTimeFrom = null;
          this.outer.updateSearchCriteria("ITEM_CHECKED_OUT_TIME_FROM", null, true);
        }
        Time checkedOutTimeTo = null;
        checkedOutTimeTo = this.checkedOutTimeToPicker.getValue();
        if (!(checkedOutTimeTo == null) && this.checkedOutTimeToPicker.getEnabled() && string.CompareOrdinal(this.checkedOutTimeToEdit.getText(), this.NOT_SELECTED_STRING) != 0)
        {
          if (checkedOutTimeTo.getDate().compareTo(todaysDate.getDate()) == 1)
          {
            MessageBox.show(LString.getLocalizedString("DLG_RepositorySearchPage_DateInvalid"));
            this.outer.isInputValid = false;
            return stringCriteria;
          }
          else
          {
            this.outer.updateSearchCriteria("ITEM_CHECKED_OUT_TIME_TO", new SerializableTime(checkedOutTimeTo), false);
            stringCriteria = stringCriteria + LString.getLocalizedString("DLG_RepositorySearchPage_UserAccessPage_CheckedOutTimeTo") + " : " + checkedOutTimeTo.getDate().formatLongDate() + "; ";
          }
        }
        else
        {
          checkedOutTimeTo = null;
          this.outer.updateSearchCriteria("ITEM_CHECKED_OUT_TIME_TO", null, true);
        }
        if (!(checkedOutTimeFrom == null) && !(checkedOutTimeTo == null) && checkedOutTimeFrom.toLong() > checkedOutTimeTo.toLong())
        {
          this.outer.isInputValid = false;
          return stringCriteria;
        }
        // Reached only when every group passed, so the outer user access box is filled only on
        // success.
        editBox[0] = this.outer.userAccessEdit;
        // we already fired the parent dialog check for OK key... does it need to be notified again?
        return stringCriteria;
      }
      /// <summary>
      /// Removes every user-access criterion from the outer page immediately, not at OK, and clears
      /// the controls, so the removal holds even if the dialog is then cancelled.
      /// </summary>
      public override void  onResetClicked(System.Object source, com.ms.wfc.core.Event e)
      {
        this.outer.updateSearchCriteria("Creation_Author", null, true);
        this.createdByEdit.clear();
        this.outer.updateSearchCriteria("ITEM_CREATION_TIME_FROM", null, true);
        this.resetTimePicker(this.createdTimeFromPicker);
        this.createdTimeFromEdit.setText(this.NOT_SELECTED_STRING);
        this.outer.updateSearchCriteria("ITEM_CREATION_TIME_TO", null, true);
        this.resetTimePicker(this.createdTimeToPicker);
        this.createdTimeToEdit.setText(this.NOT_SELECTED_STRING);
        this.outer.updateSearchCriteria("Last_Accessed_Author", null, true);
        this.lastAccessedByEdit.clear();
        this.outer.updateSearchCriteria("ITEM_LAST_ACCESSED_TIME_FROM", null, true);
        this.resetTimePicker(this.lastAccessedTimeFromPicker);
        this.lastAccessedTimeFromEdit.setText(this.NOT_SELECTED_STRING);
        this.outer.updateSearchCriteria("ITEM_LAST_ACCESSED_TIME_TO", null, true);
        this.resetTimePicker(this.lastAccessedTimeToPicker);
        this.lastAccessedTimeToEdit.setText(this.NOT_SELECTED_STRING);
        this.outer.updateSearchCriteria("Last_Modification_Author", null, true);
        this.lastModifiedByEdit.clear();
        this.outer.updateSearchCriteria("ITEM_LAST_MODIFIED_TIME_FROM", null, true);
        this.resetTimePicker(this.lastModifiedTimeFromPicker);
        this.lastModifiedTimeFromEdit.setText(this.NOT_SELECTED_STRING);
        this.outer.updateSearchCriteria("ITEM_LAST_MODIFIED_TIME_TO", null, true);
        this.resetTimePicker(this.lastModifiedTimeToPicker);
        this.lastModifiedTimeToEdit.setText(this.NOT_SELECTED_STRING);
        this.outer.updateSearchCriteria("LockUserID", null, true);
        this.checkedOutByEdit.clear();
        this.outer.updateSearchCriteria("ITEM_CHECKED_OUT_TIME_FROM", null, true);
        this.resetTimePicker(this.checkedOutTimeFromPicker);
        this.checkedOutTimeFromEdit.setText(this.NOT_SELECTED_STRING);
        this.outer.updateSearchCriteria("ITEM_CHECKED_OUT_TIME_TO", null, true);
        this.resetTimePicker(this.checkedOutTimeToPicker);
        this.checkedOutTimeToEdit.setText(this.NOT_SELECTED_STRING);
      }
      /// <summary>
      /// Clears the picker's value, caps it at today and drops any minimum set by
      /// changeMinMaxDateForTimePicker.
      /// </summary>
      private void  resetTimePicker(DateTimePicker timePicker)
      {
        Time todaysDate = new Time().getDate();
        timePicker.resetValue();
        timePicker.setMaxDate(todaysDate);
        // if we dont want to constrain by today's date as the default min value... disable this line
        timePicker.resetMinDate();
      }
      /// <summary>
      /// Sets the picker from its edit box text when a date is shown; empty text or
      /// NOT_SELECTED_STRING leaves the picker as initForm left it.
      /// </summary>
      private void  populateTimePicker(DateTimePicker timePicker,FlatEdit timeEdit)
      {
        System.String time = timeEdit.getText();
        if (!(time == null) && time.Length > 0 && string.CompareOrdinal(time, this.NOT_SELECTED_STRING) != 0)
        {
          Time value = new Time(time);
          timePicker.setValue(value);
        }
      }
      /// <summary>
      /// Choosing a creation "from" date makes it the minimum of the "to" picker and shows it as a
      /// long date in the edit box. Example: picking the 10th stops the "to" picker from going
      /// before the 10th.
      /// </summary>
      private void  onCreatedTimeFromChanged(System.Object source, com.ms.wfc.core.Event e)
      {
        this.changeMinMaxDateForTimePicker(this.createdTimeFromPicker, this.createdTimeToPicker, true);
        this.createdTimeFromEdit.setText(this.createdTimeFromPicker.getValue().formatLongDate());
      }
      /// <summary>
      /// Choosing a "to" date makes it the maximum of the "from" picker, the mirror of the handler
      /// above.
      /// </summary>
      private void  onCreatedTimeToChanged(System.Object source, com.ms.wfc.core.Event e)
      {
        this.changeMinMaxDateForTimePicker(this.createdTimeFromPicker, this.createdTimeToPicker, false);
        this.createdTimeToEdit.setText(this.createdTimeToPicker.getValue().formatLongDate());
      }
      private void  onLastModifiedTimeFromChanged(System.Object source, com.ms.wfc.core.Event e)
      {
        this.changeMinMaxDateForTimePicker(this.lastModifiedTimeFromPicker, this.lastModifiedTimeToPicker, true);
        this.lastModifiedTimeFromEdit.setText(this.lastModifiedTimeFromPicker.getValue().formatLongDate());
      }
      private void  onLastModifiedTimeToChanged(System.Object source, com.ms.wfc.core.Event e)
      {
        this.changeMinMaxDateForTimePicker(this.lastModifiedTimeFromPicker, this.lastModifiedTimeToPicker, false);
        this.lastModifiedTimeToEdit.setText(this.lastModifiedTimeToPicker.getValue().formatLongDate());
      }
      private void  onLastAccessedTimeFromChanged(System.Object source, com.ms.wfc.core.Event e)
      {
        this.changeMinMaxDateForTimePicker(this.lastAccessedTimeFromPicker, this.lastAccessedTimeToPicker, true);
        this.lastAccessedTimeFromEdit.setText(this.lastAccessedTimeFromPicker.getValue().formatLongDate());
      }
      private void  onLastAccessedTimeToChanged(System.Object source, com.ms.wfc.core.Event e)
      {
        this.changeMinMaxDateForTimePicker(this.lastAccessedTimeFromPicker, this.lastAccessedTimeToPicker, false);
        this.lastAccessedTimeToEdit.setText(this.lastAccessedTimeToPicker.getValue().formatLongDate());
      }
      private void  onCheckedOutTimeFromChanged(System.Object source, com.ms.wfc.core.Event e)
      {
        this.changeMinMaxDateForTimePicker(this.checkedOutTimeFromPicker, this.checkedOutTimeToPicker, true);
        this.checkedOutTimeFromEdit.setText(this.checkedOutTimeFromPicker.getValue().formatLongDate());
      }
      private void  onCheckedOutTimeToChanged(System.Object source, com.ms.wfc.core.Event e)
      {
        this.changeMinMaxDateForTimePicker(this.checkedOutTimeFromPicker, this.checkedOutTimeToPicker, false);
        this.checkedOutTimeToEdit.setText(this.checkedOutTimeToPicker.getValue().formatLongDate());
      }
      /// <summary>
      /// With changeToPicker true the from value becomes the to picker's minimum; otherwise the to
      /// value becomes the from picker's maximum.
      /// </summary>
      private void  changeMinMaxDateForTimePicker(DateTimePicker fromPicker,DateTimePicker toPicker,bool changeToPicker)
      {
        // We need to keep the minimum and maximum dates for the datepicker updated, but only
        // if the two pickers are enabled...
        // If they are not allowed to be what we think they are... it can cause an exception
        // due to
        // if from picker max date = today... and to picker min date = today + 2...
        // that wont work
        if (fromPicker.getEnabled() && toPicker.getEnabled())
        {
          if (changeToPicker)
          {
            Time newMinDate = fromPicker.getValue();
            toPicker.setMinDate(newMinDate);
          }
          else
          {
            Time newMaxDate = toPicker.getValue();
            fromPicker.setMaxDate(newMaxDate);
          }
        }
      }
      /// <summary>
      /// Lays out four rows of author box, from edit plus picker and to edit plus picker, with
      /// column headings above. Each author and date edit box is registered under the criterion
      /// name collectSearchCriteria uses, so initializeFields can restore it. Every picker is
      /// capped at today, and each picker's change handler is bound by name.
      /// </summary>
      private void  initForm()
      {
        this.setText(LString.getLocalizedString("DLG_RepositorySearchPage_UserAccessPage_Title1"));
        this.setSize(new Point(650, 265));
        this.titleLabel.setControlID("titleLabel");
        this.titleLabel.setText(this.TITLE);
        this.titleLabel.setSize(350, 20);
        this.titleLabel.setLocation(200, 6);
        this.titleLabel.setVisible(true);
        this.titleLabel.setEnabled(true);
        this.byUserLabel.setControlID("byUserLabel");
        this.byUserLabel.setBold(true);
        this.byUserLabel.setText(LString.getLocalizedString("DLG_RepositorySearchPage_UserAccessPage_ByUser"));
        this.byUserLabel.setBold(true);
        this.byUserLabel.setSize(50, 20);
        this.byUserLabel.setLocation(150, 37);
        this.byUserLabel.setVisible(true);
        this.byUserLabel.setEnabled(true);
        // Captured once and used as the maximum date for all eight pickers.
        Time todaysDate = new Time().getDate();
        this.timeFromLabel.setControlID("timeFromLabel");
        this.timeFromLabel.setText(LString.getLocalizedString("DLG_RepositorySearchPage_UserAccessPage_TimeFrom"));
        this.timeFromLabel.setBold(true);
        this.timeFromLabel.setSize(34, 13);
        this.timeFromLabel.setLocation(308, 37);
        this.timeFromLabel.setVisible(true);
        this.timeFromLabel.setEnabled(true);
        this.timeToLabel.setControlID("timeToLabel");
        this.timeToLabel.setText(LString.getLocalizedString("DLG_RepositorySearchPage_UserAccessPage_TimeTo"));
        this.timeToLabel.setBold(true);
        this.timeToLabel.setSize(22, 13);
        this.timeToLabel.setLocation(528, 37);
        this.timeToLabel.setVisible(true);
        this.timeToLabel.setEnabled(true);
        this.createdByLabel.setControlID("createdByLabel");
        this.createdByLabel.setText(LString.getLocalizedString("DLG_RepositorySearchPage_UserAccessPage_CreatedBy"));
        this.createdByLabel.setSize(77, 13);
        this.createdByLabel.setLocation(10, 62);
        this.createdByLabel.setVisible(true);
        this.createdByLabel.setEnabled(true);
        this.createdByEdit.setControlID("createdByEdit");
        this.createdByEdit.setTabStop(true);
        this.createdByEdit.setTabIndex(0);
        this.createdByEdit.setCaptionLabel(this.createdByLabel);
        this.createdByEdit.setText("");
        this.createdByEdit.setSize(99, 20);
        this.createdByEdit.setLocation(125, 58);
        this.createdByEdit.setVisible(true);
        this.createdByEdit.setEnabled(true);
        // This key ties the stored Creation_Author criterion to this box when initializeFields
        // runs.
        this.relevantSearchKeysToControlsMap.put("Creation_Author", this.createdByEdit);
        this.lastModifiedByLabel.setControlID("lastModifiedByLabel");
        this.lastModifiedByLabel.setText(LString.getLocalizedString("DLG_RepositorySearchPage_UserAccessPage_LastModifiedBy"));
        this.lastModifiedByLabel.setSize(101, 13);
        this.lastModifiedByLabel.setLocation(10, 106);
        this.lastModifiedByLabel.setVisible(true);
        this.lastModifiedByLabel.setEnabled(true);
        this.lastModifiedByEdit.setControlID("lastModifiedByEdit");
        this.lastModifiedByEdit.setTabStop(true);
        this.lastModifiedByEdit.setTabIndex(5);
        this.lastModifiedByEdit.setCaptionLabel(this.lastModifiedByLabel);
        this.lastModifiedByEdit.setText("");
        this.lastModifiedByEdit.setSize(99, 20);
        this.lastModifiedByEdit.setLocation(125, 102);
        this.lastModifiedByEdit.setVisible(true);
        this.lastModifiedByEdit.setEnabled(true);
        this.relevantSearchKeysToControlsMap.put("Last_Modification_Author", this.lastModifiedByEdit);
        this.lastAccessedByLabel.setControlID("lastAccessedByLabel");
        this.lastAccessedByLabel.setText(LString.getLocalizedString("DLG_RepositorySearchPage_UserAccessPage_LastAccessedBy"));
        this.lastAccessedByLabel.setSize(108, 13);
        this.lastAccessedByLabel.setLocation(10, 149);
        this.lastAccessedByLabel.setVisible(true);
        this.lastAccessedByLabel.setEnabled(true);
        this.lastAccessedByEdit.setControlID("lastAccessedByEdit");
        this.lastAccessedByEdit.setTabStop(true);
        this.lastAccessedByEdit.setTabIndex(10);
        this.lastAccessedByEdit.setCaptionLabel(this.lastAccessedByLabel);
        this.lastAccessedByEdit.setText("");
        this.lastAccessedByEdit.setSize(99, 20);
        this.lastAccessedByEdit.setLocation(125, 145);
        this.lastAccessedByEdit.setVisible(true);
        this.lastAccessedByEdit.setEnabled(true);
        this.relevantSearchKeysToControlsMap.put("Last_Accessed_Author", this.lastAccessedByEdit);
        this.createdTimeFromEdit.setControlID("createdTimeFromEdit");
        this.createdTimeFromEdit.setTabStop(true);
        this.createdTimeFromEdit.setTabIndex(1);
        this.createdTimeFromEdit.setTextAlign(HorizontalAlignment.CENTER);
        this.createdTimeFromEdit.setForeColor(NON_EDITABLE_TEXT_COLOR);
        // The placeholder that collectSearchCriteria and populateTimePicker treat as "no date
        // chosen".
        this.createdTimeFromEdit.setText(NOT_SELECTED_STRING);
        this.createdTimeFromEdit.setSize(172, 20);
        this.createdTimeFromEdit.setLocation(240, 58);
        this.createdTimeFromEdit.setVisible(true);
        this.createdTimeFromEdit.setEnabled(true);
        // Read-only, so the text changes only through the picker's change handler or Reset.
        this.createdTimeFromEdit.setReadOnly(true);
        this.relevantSearchKeysToControlsMap.put("ITEM_CREATION_TIME_FROM", this.createdTimeFromEdit);
        this.createdTimeFromPicker.setControlID("createdTimeFromPicker");
        this.createdTimeFromPicker.setTabStop(true);
        this.createdTimeFromPicker.setTabIndex(2);
        this.createdTimeFromPicker.setSize(20, 20);
        this.createdTimeFromPicker.setLocation(415, 58);
        this.createdTimeFromPicker.setVisible(true);
        this.createdTimeFromPicker.setEnabled(true);
        // Pickers cannot go past today; collectSearchCriteria checks the same rule again.
        this.createdTimeFromPicker.setMaxDate(todaysDate);
        this.createdTimeFromPicker.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onCreatedTimeFromChanged"));
        this.createdTimeFromPicker.resetValue();
        this.createdTimeToEdit.setControlID("createdTimeToEdit");
        this.createdTimeToEdit.setTabStop(true);
        this.createdTimeToEdit.setTabIndex(3);
        this.createdTimeToEdit.setTextAlign(HorizontalAlignment.CENTER);
        this.createdTimeToEdit.setForeColor(NON_EDITABLE_TEXT_COLOR);
        this.createdTimeToEdit.setText(NOT_SELECTED_STRING);
        this.createdTimeToEdit.setSize(172, 20);
        this.createdTimeToEdit.setLocation(453, 58);
        this.createdTimeToEdit.setVisible(true);
        this.createdTimeToEdit.setEnabled(true);
        this.createdTimeToEdit.setReadOnly(true);
        this.relevantSearchKeysToControlsMap.put("ITEM_CREATION_TIME_TO", this.createdTimeToEdit);
        this.createdTimeToPicker.setControlID("createdTimeToPicker");
        this.createdTimeToPicker.setTabStop(true);
        this.createdTimeToPicker.setTabIndex(4);
        this.createdTimeToPicker.setSize(20, 20);
        this.createdTimeToPicker.setLocation(628, 58);
        this.createdTimeToPicker.setVisible(true);
        this.createdTimeToPicker.setEnabled(true);
        this.createdTimeToPicker.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onCreatedTimeToChanged"));
        this.createdTimeToPicker.setMaxDate(todaysDate);
        this.lastModifiedTimeFromEdit.setControlID("lastModifiedTimeFromEdit");
        this.lastModifiedTimeFromEdit.setTabStop(true);
        this.lastModifiedTimeFromEdit.setTabIndex(6);
        this.lastModifiedTimeFromEdit.setTextAlign(HorizontalAlignment.CENTER);
        this.lastModifiedTimeFromEdit.setForeColor(NON_EDITABLE_TEXT_COLOR);
        this.lastModifiedTimeFromEdit.setText(NOT_SELECTED_STRING);
        this.lastModifiedTimeFromEdit.setSize(172, 20);
        this.lastModifiedTimeFromEdit.setLocation(240, 102);
        this.lastModifiedTimeFromEdit.setVisible(true);
        this.lastModifiedTimeFromEdit.setEnabled(true);
        this.lastModifiedTimeFromEdit.setReadOnly(true);
        this.relevantSearchKeysToControlsMap.put("ITEM_LAST_MODIFIED_TIME_FROM", this.lastModifiedTimeFromEdit);
        this.lastModifiedTimeFromPicker.setControlID("lastModifiedTimeFromPicker");
        this.lastModifiedTimeFromPicker.setTabStop(true);
        this.lastModifiedTimeFromPicker.setTabIndex(7);
        this.lastModifiedTimeFromPicker.setSize(20, 20);
        this.lastModifiedTimeFromPicker.setLocation(415, 102);
        this.lastModifiedTimeFromPicker.setVisible(true);
        this.lastModifiedTimeFromPicker.setEnabled(true);
        this.lastModifiedTimeFromPicker.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onLastModifiedTimeFromChanged"));
        this.lastModifiedTimeFromPicker.setMaxDate(todaysDate);
        this.lastModifiedTimeToEdit.setControlID("lastModifiedTimeToEdit");
        this.lastModifiedTimeToEdit.setTabStop(true);
        this.lastModifiedTimeToEdit.setTabIndex(8);
        this.lastModifiedTimeToEdit.setTextAlign(HorizontalAlignment.CENTER);
        this.lastModifiedTimeToEdit.setForeColor(NON_EDITABLE_TEXT_COLOR);
        this.lastModifiedTimeToEdit.setText(NOT_SELECTED_STRING);
        this.lastModifiedTimeToEdit.setSize(172, 20);
        this.lastModifiedTimeToEdit.setLocation(453, 102);
        this.lastModifiedTimeToEdit.setVisible(true);
        this.lastModifiedTimeToEdit.setEnabled(true);
        this.lastModifiedTimeToEdit.setReadOnly(true);
        this.relevantSearchKeysToControlsMap.put("ITEM_LAST_MODIFIED_TIME_TO", this.lastModifiedTimeToEdit);
        this.lastModifiedTimeToPicker.setControlID("lastModifiedTimeToPicker");
        this.lastModifiedTimeToPicker.setTabStop(true);
        this.lastModifiedTimeToPicker.setTabIndex(9);
        this.lastModifiedTimeToPicker.setSize(20, 20);
        this.lastModifiedTimeToPicker.setLocation(628, 102);
        this.lastModifiedTimeToPicker.setVisible(true);
        this.lastModifiedTimeToPicker.setEnabled(true);
        this.lastModifiedTimeToPicker.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onLastModifiedTimeToChanged"));
        this.lastModifiedTimeToPicker.setMaxDate(todaysDate);
        this.lastAccessedTimeFromEdit.setControlID("lastAccessedTimeFromEdit");
        this.lastAccessedTimeFromEdit.setTabStop(true);
        this.lastAccessedTimeFromEdit.setTabIndex(11);
        this.lastAccessedTimeFromEdit.setTextAlign(HorizontalAlignment.CENTER);
        this.lastAccessedTimeFromEdit.setForeColor(NON_EDITABLE_TEXT_COLOR);
        this.lastAccessedTimeFromEdit.setText(NOT_SELECTED_STRING);
        this.lastAccessedTimeFromEdit.setSize(172, 20);
        this.lastAccessedTimeFromEdit.setLocation(240, 145);
        this.lastAccessedTimeFromEdit.setVisible(true);
        this.lastAccessedTimeFromEdit.setEnabled(true);
        this.lastAccessedTimeFromEdit.setReadOnly(true);
        this.relevantSearchKeysToControlsMap.put("ITEM_LAST_ACCESSED_TIME_FROM", this.lastAccessedTimeFromEdit);
        this.lastAccessedTimeFromPicker.setControlID("lastAccessedTimeFromPicker");
        this.lastAccessedTimeFromPicker.setTabStop(true);
        this.lastAccessedTimeFromPicker.setTabIndex(12);
        this.lastAccessedTimeFromPicker.setSize(20, 20);
        this.lastAccessedTimeFromPicker.setLocation(415, 145);
        this.lastAccessedTimeFromPicker.setVisible(true);
        this.lastAccessedTimeFromPicker.setEnabled(true);
        this.lastAccessedTimeFromPicker.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onLastAccessedTimeFromChanged"));
        this.lastAccessedTimeFromPicker.setMaxDate(todaysDate);
        this.lastAccessedTimeToEdit.setControlID("lastAccessedTimeToEdit");
        this.lastAccessedTimeToEdit.setTabStop(true);
        this.lastAccessedTimeToEdit.setTabIndex(13);
        this.lastAccessedTimeToEdit.setTextAlign(HorizontalAlignment.CENTER);
        this.lastAccessedTimeToEdit.setForeColor(NON_EDITABLE_TEXT_COLOR);
        this.lastAccessedTimeToEdit.setText(NOT_SELECTED_STRING);
        this.lastAccessedTimeToEdit.setSize(172, 20);
        this.lastAccessedTimeToEdit.setLocation(453, 145);
        this.lastAccessedTimeToEdit.setVisible(true);
        this.lastAccessedTimeToEdit.setEnabled(true);
        this.lastAccessedTimeToEdit.setReadOnly(true);
        this.relevantSearchKeysToControlsMap.put("ITEM_LAST_ACCESSED_TIME_TO", this.lastAccessedTimeToEdit);
        this.lastAccessedTimeToPicker.setControlID("lastAccessedTimeToPicker");
        this.lastAccessedTimeToPicker.setTabStop(true);
        this.lastAccessedTimeToPicker.setTabIndex(14);
        this.lastAccessedTimeToPicker.setSize(20, 20);
        this.lastAccessedTimeToPicker.setLocation(628, 145);
        this.lastAccessedTimeToPicker.setVisible(true);
        this.lastAccessedTimeToPicker.setEnabled(true);
        this.lastAccessedTimeToPicker.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onLastAccessedTimeToChanged"));
        this.lastAccessedTimeToPicker.setMaxDate(todaysDate);
        this.checkedOutByLabel.setControlID("checkedOutByLabel");
        this.checkedOutByLabel.setText(LString.getLocalizedString("DLG_RepositorySearchPage_UserAccessPage_CheckedOutBy"));
        this.checkedOutByLabel.setLocation(new Point(10, 188));
        this.checkedOutByLabel.setSize(new Point(97, 13));
        this.checkedOutByLabel.setVisible(true);
        this.checkedOutByLabel.setEnabled(true);
        this.checkedOutByEdit.setControlID("checkedOutByEdit");
        this.checkedOutByEdit.setCaptionLabel(this.checkedOutByLabel);
        this.checkedOutByEdit.setTabStop(true);
        this.checkedOutByEdit.setTabIndex(15);
        this.checkedOutByEdit.setText("");
        this.checkedOutByEdit.setLocation(new Point(125, 185));
        this.checkedOutByEdit.setSize(new Point(99, 20));
        this.checkedOutByEdit.setVisible(true);
        this.checkedOutByEdit.setEnabled(true);
        this.relevantSearchKeysToControlsMap.put("LockUserID", this.checkedOutByEdit);
        this.checkedOutTimeFromEdit.setControlID("checkedOutTimeFromEdit");
        this.checkedOutTimeFromEdit.setTabStop(true);
        this.checkedOutTimeFromEdit.setTabIndex(16);
        this.checkedOutTimeFromEdit.setTextAlign(HorizontalAlignment.CENTER);
        this.checkedOutTimeFromEdit.setForeColor(NON_EDITABLE_TEXT_COLOR);
        this.checkedOutTimeFromEdit.setText(NOT_SELECTED_STRING);
        this.checkedOutTimeFromEdit.setSize(172, 20);
        this.checkedOutTimeFromEdit.setLocation(240, 185);
        this.checkedOutTimeFromEdit.setVisible(true);
        this.checkedOutTimeFromEdit.setEnabled(true);
        this.checkedOutTimeFromEdit.setReadOnly(true);
        this.relevantSearchKeysToControlsMap.put("ITEM_CHECKED_OUT_TIME_FROM", this.checkedOutTimeFromEdit);
        this.checkedOutTimeFromPicker.setControlID("checkedOutTimeFromPicker");
        this.checkedOutTimeFromPicker.setTabStop(true);
        this.checkedOutTimeFromPicker.setTabIndex(17);
        this.checkedOutTimeFromPicker.setSize(20, 20);
        this.checkedOutTimeFromPicker.setLocation(415, 185);
        this.checkedOutTimeFromPicker.setVisible(true);
        this.checkedOutTimeFromPicker.setEnabled(true);
        this.checkedOutTimeFromPicker.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onCheckedOutTimeFromChanged"));
        this.checkedOutTimeFromPicker.setMaxDate(todaysDate);
        this.checkedOutTimeToEdit.setControlID("checkedOutTimeToEdit");
        this.checkedOutTimeToEdit.setTabStop(true);
        this.checkedOutTimeToEdit.setTabIndex(18);
        this.checkedOutTimeToEdit.setTextAlign(HorizontalAlignment.CENTER);
        this.checkedOutTimeToEdit.setForeColor(NON_EDITABLE_TEXT_COLOR);
        this.checkedOutTimeToEdit.setText(NOT_SELECTED_STRING);
        this.checkedOutTimeToEdit.setSize(172, 20);
        this.checkedOutTimeToEdit.setLocation(453, 185);
        this.checkedOutTimeToEdit.setVisible(true);
        this.checkedOutTimeToEdit.setEnabled(true);
        this.checkedOutTimeToEdit.setReadOnly(true);
        this.relevantSearchKeysToControlsMap.put("ITEM_CHECKED_OUT_TIME_TO", this.checkedOutTimeToEdit);
        this.checkedOutTimeToPicker.setControlID("checkedOutTimeToPicker");
        this.checkedOutTimeToPicker.setTabStop(true);
        this.checkedOutTimeToPicker.setTabIndex(19);
        this.checkedOutTimeToPicker.setSize(20, 20);
        this.checkedOutTimeToPicker.setLocation(628, 185);
        this.checkedOutTimeToPicker.setVisible(true);
        this.checkedOutTimeToPicker.setEnabled(true);
        this.checkedOutTimeToPicker.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onCheckedOutTimeToChanged"));
        this.checkedOutTimeToPicker.setMaxDate(todaysDate);
        this.resetButton.setControlID("resetButton");
        this.resetButton.setText(LString.getLocalizedString("DLG_RepositorySearchPage_Reset"));
        this.resetButton.setTabStop(true);
        this.resetButton.setTabIndex(20);
        this.resetButton.setSize(70, 23);
        this.resetButton.setLocation(578, 220);
        this.resetButton.setVisible(true);
        this.resetButton.setEnabled(true);
        this.resetButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onResetClicked"));
        this.setNewControls(new Control[]{this.titleLabel, this.byUserLabel, this.timeFromLabel, this.timeToLabel, this.createdByLabel, this.createdByEdit, this.createdTimeFromPicker, this.createdTimeToPicker, this.createdTimeFromEdit, this.createdTimeToEdit, this.lastAccessedByLabel, this.lastAccessedByEdit, this.lastAccessedTimeFromPicker, this.lastAccessedTimeToPicker, this.lastAccessedTimeFromEdit, this.lastAccessedTimeToEdit, this.lastModifiedByLabel, this.lastModifiedByEdit, this.lastModifiedTimeFromPicker, this.lastModifiedTimeToPicker, this.lastModifiedTimeFromEdit, this.lastModifiedTimeToEdit, this.checkedOutByLabel, this.checkedOutByEdit, this.checkedOutTimeFromPicker, this.checkedOutTimeToPicker, this.checkedOutTimeFromEdit, this.checkedOutTimeToEdit, this.resetButton});
      }
      private FlatLabel titleLabel;
      private FlatLabel byUserLabel;
      private FlatLabel timeFromLabel;
      private FlatLabel timeToLabel;
      private FlatLabel createdByLabel;
      private FlatEdit createdByEdit;
      private DateTimePicker createdTimeFromPicker;
      private DateTimePicker createdTimeToPicker;
      private FlatEdit createdTimeFromEdit;
      private FlatEdit createdTimeToEdit;
      private FlatLabel lastModifiedByLabel;
      private FlatEdit lastModifiedByEdit;
      private DateTimePicker lastModifiedTimeFromPicker;
      private DateTimePicker lastModifiedTimeToPicker;
      private FlatEdit lastModifiedTimeFromEdit;
      private FlatEdit lastModifiedTimeToEdit;
      private FlatLabel lastAccessedByLabel;
      private FlatEdit lastAccessedByEdit;
      private DateTimePicker lastAccessedTimeFromPicker;
      private DateTimePicker lastAccessedTimeToPicker;
      private FlatEdit lastAccessedTimeFromEdit;
      private FlatEdit lastAccessedTimeToEdit;
      private FlatLabel checkedOutByLabel;
      private FlatEdit checkedOutByEdit;
      private DateTimePicker checkedOutTimeFromPicker;
      private DateTimePicker checkedOutTimeToPicker;
      private FlatEdit checkedOutTimeFromEdit;
      private FlatEdit checkedOutTimeToEdit;
      private FlatButton resetButton;
      /// <summary>
      /// Heading text localized per instance; set in the constructor before initForm reads it.
      /// </summary>
      private readonly System.String TITLE;
      /// <summary>
      /// The placeholder text for date boxes with no date chosen.
      /// </summary>
      private readonly System.String NOT_SELECTED_STRING;
    }
    /// <summary>
    /// Criteria page for item number, description, note subject, note text and version comment,
    /// stored as "number", "description", "Note_Subject", "Note_Text" and "Version_Comment".
    /// </summary>
    private class NoteDescriptionCriteriaPage : BaseSearchCriteriaPage
    {
      public NoteDescriptionCriteriaPage(RepositorySearchPage outer) : base(outer)
      {
        this.titleLabel = new FlatLabel();
        this.itemNumberLabel = new FlatLabel();
        this.itemNumberEdit = new FlatEdit();
        this.descriptionHasWordsLabel = new FlatLabel();
        this.descriptionHasWordsEdit = new FlatEdit();
        this.noteHasWordsLabel = new FlatLabel();
        this.noteHasWordsEdit = new FlatEdit();
        this.noteSubjectLabel = new FlatLabel();
        this.noteSubjectEdit = new FlatEdit();
        this.versionCommentLabel = new FlatLabel();
        this.versionCommentEdit = new FlatEdit();
        this.resetButton = new FlatButton();
        this.TITLE = LString.getLocalizedString("DLG_RepositorySearchPage_NotesDescriptionPage_Title2");
        this.setLocalizationMode(2);
        this.setHelpIdentifier("NoteDescriptionCriteriaPage");
        initForm();
        this.setLayout(0);
        // Runs after initForm has registered every box under its criterion name.
        initializeFields();
      }
      /// <summary>
      /// Collects the fields in the order number, description, note subject, note text, version
      /// comment. The number is stored as typed and may contain '*'. Each of the other fields is
      /// rejected with a message when it contains '*'; its stored value is removed first and the
      /// method returns with input invalid. Example: description "bolt*" removes "description",
      /// shows the message and stops before the note subject.
      /// </summary>
      public override System.String collectSearchCriteria(FlatEdit[] editBox)
      {
        this.outer.isInputValid = true;
        editBox[0] = null;
        System.String stringCriteria = "";
        // number is acting funny so got to use the old method...
        System.String itemNumber = null;
        itemNumber = this.itemNumberEdit.getText();
        if (!(itemNumber == null) && itemNumber.Length > 0)
        {
          this.outer.updateSearchCriteria("number", itemNumber, false);
          stringCriteria = stringCriteria + this.itemNumberLabel.getText() + " : " + itemNumber + "; ";
        }
        else
        {
          this.outer.updateSearchCriteria("number", null, true);
        }
        System.String itemDescription = null;
        itemDescription = this.descriptionHasWordsEdit.getText();
        if (!(itemDescription == null) && itemDescription.Length > 0 && itemDescription.IndexOf('*') == - 1)
        {
          this.outer.updateSearchCriteria("description", itemDescription, false);
          stringCriteria = stringCriteria + this.descriptionHasWordsLabel.getText() + " : " + itemDescription + "; ";
        }
        else
        {
          this.outer.updateSearchCriteria("description", null, true);
          // Reached for empty text too; only text containing '*' is an error.
          if (!(itemDescription == null) && itemDescription.IndexOf('*') != - 1)
          {
            MessageBox.show((LString.getLocalizedString("DLG_RepositorySearchPage_ItemDesciptionNoWildCard")));
            this.outer.isInputValid = false;
            return stringCriteria;
          }
        }
        System.String noteSubject = null;
        noteSubject = this.noteSubjectEdit.getText();
        if (!(noteSubject == null) && noteSubject.Length > 0 && noteSubject.IndexOf('*') == - 1)
        {
          this.outer.updateSearchCriteria("Note_Subject", noteSubject, false);
          stringCriteria = stringCriteria + this.noteSubjectLabel.getText() + " : " + noteSubject + "; ";
        }
        else
        {
          this.outer.updateSearchCriteria("Note_Subject", null, true);
          if (!(noteSubject == null) && noteSubject.IndexOf('*') != - 1)
          {
            MessageBox.show((LString.getLocalizedString("DLG_RepositorySearchPage_NoteSubjectNoWildCard")));
            this.outer.isInputValid = false;
            return stringCriteria;
          }
        }
        System.String noteText = null;
        noteText = this.noteHasWordsEdit.getText();
        if (!(noteText == null) && noteText.Length > 0 && noteText.IndexOf('*') == - 1)
        {
          this.outer.updateSearchCriteria("Note_Text", noteText, false);
          stringCriteria = stringCriteria + this.noteHasWordsLabel.getText() + " : " + noteText + "; ";
        }
        else
        {
          this.outer.updateSearchCriteria("Note_Text", null, true);
          if (!(noteText == null) && noteText.IndexOf('*') != - 1)
          {
            MessageBox.show((LString.getLocalizedString("DLG_RepositorySearchPage_NoteContentNoWildCard")));
            this.outer.isInputValid = false;
            return stringCriteria;
          }
        }
        System.String versionComment = null;
        versionComment = this.versionCommentEdit.getText();
        if (!(versionComment == null) && versionComment.Length > 0 && versionComment.IndexOf('*') == - 1)
        {
          this.outer.updateSearchCriteria("Version_Comment", versionComment, false);
          stringCriteria = stringCriteria + this.versionCommentLabel.getText() + " : " + versionComment;
        }
        else
        {
          this.outer.updateSearchCriteria("Version_Comment", null, true);
          if (!(versionComment == null) && versionComment.IndexOf('*') != - 1)
          {
            MessageBox.show((LString.getLocalizedString("DLG_RepositorySearchPage_VersionCommentNoWildCard")));
            this.outer.isInputValid = false;
            return stringCriteria;
          }
        }
        // Reached only when no field was rejected, so the outer notes box is updated only on
        // success.
        editBox[0] = this.outer.notesDescriptionEdit;
        return stringCriteria;
      }
      /// <summary>
      /// Removes these five criteria from the outer page immediately and clears the boxes, so the
      /// removal holds even if the dialog is cancelled.
      /// </summary>
      public override void  onResetClicked(System.Object source, com.ms.wfc.core.Event e)
      {
        // number is acting funny so got to use the old method...
        this.outer.updateSearchCriteria("number", null, true);
        this.itemNumberEdit.clear();
        this.outer.updateSearchCriteria("Note_Subject", null, true);
        this.noteSubjectEdit.clear();
        this.outer.updateSearchCriteria("Note_Text", null, true);
        this.noteHasWordsEdit.clear();
        this.outer.updateSearchCriteria("description", null, true);
        this.descriptionHasWordsEdit.clear();
        this.outer.updateSearchCriteria("Version_Comment", null, true);
        this.versionCommentEdit.clear();
      }
      /// <summary>
      /// Places the boxes top to bottom as note subject, note text, description, number, version
      /// comment, with tab order following that layout. Each box is registered under its criterion
      /// name for initializeFields.
      /// </summary>
      private void  initForm()
      {
        this.setText(LString.getLocalizedString("DLG_RepositorySearchPage_NotesDescriptionPage_Title1"));
        this.setSize(new Point(300, 240));
        this.titleLabel.setControlID("titleLabel");
        this.titleLabel.setText(this.TITLE);
        this.titleLabel.setSize(250, 20);
        this.titleLabel.setLocation(6, 6);
        this.titleLabel.setVisible(true);
        this.titleLabel.setEnabled(true);
        this.itemNumberLabel.setControlID("itemNumberLabel");
        this.itemNumberLabel.setText(LString.getLocalizedString("DLG_RepositorySearchPage_NotesDescriptionPage_ItemNumber"));
        this.itemNumberLabel.setSize(58, 13);
        this.itemNumberLabel.setLocation(6, 148);
        this.itemNumberLabel.setVisible(true);
        this.itemNumberLabel.setEnabled(true);
        this.itemNumberEdit.setControlID("itemNumberEdit");
        this.itemNumberEdit.setCaptionLabel(this.itemNumberLabel);
        this.itemNumberEdit.setTabStop(true);
        this.itemNumberEdit.setTabIndex(3);
        this.itemNumberEdit.setText("");
        this.itemNumberEdit.setSize(170, 20);
        this.itemNumberEdit.setLocation(130, 144);
        this.itemNumberEdit.setVisible(true);
        this.itemNumberEdit.setEnabled(true);
        this.relevantSearchKeysToControlsMap.put("number", this.itemNumberEdit);
        this.descriptionHasWordsLabel.setControlID("descriptionHasWordsLabel");
        this.descriptionHasWordsLabel.setText(LString.getLocalizedString("DLG_RepositorySearchPage_NotesDescriptionPage_Description"));
        this.descriptionHasWordsLabel.setSize(124, 13);
        this.descriptionHasWordsLabel.setLocation(6, 111);
        this.descriptionHasWordsLabel.setVisible(true);
        this.descriptionHasWordsLabel.setEnabled(true);
        this.descriptionHasWordsEdit.setControlID("descriptionHasWordsEdit");
        this.descriptionHasWordsEdit.setCaptionLabel(this.descriptionHasWordsLabel);
        this.descriptionHasWordsEdit.setTabStop(true);
        this.descriptionHasWordsEdit.setTabIndex(2);
        this.descriptionHasWordsEdit.setText("");
        this.descriptionHasWordsEdit.setSize(170, 20);
        this.descriptionHasWordsEdit.setLocation(130, 107);
        this.descriptionHasWordsEdit.setVisible(true);
        this.descriptionHasWordsEdit.setEnabled(true);
        this.relevantSearchKeysToControlsMap.put("description", this.descriptionHasWordsEdit);
        this.noteSubjectLabel.setControlID("notesSubjectLabel");
        this.noteSubjectLabel.setText(LString.getLocalizedString("DLG_RepositorySearchPage_NotesDescriptionPage_NoteSubject"));
        this.noteSubjectLabel.setSize(89, 13);
        this.noteSubjectLabel.setLocation(6, 37);
        this.noteSubjectLabel.setVisible(true);
        this.noteSubjectLabel.setEnabled(true);
        this.noteSubjectEdit.setControlID("notesSubjectEdit");
        this.noteSubjectEdit.setCaptionLabel(this.noteSubjectLabel);
        this.noteSubjectEdit.setTabStop(true);
        this.noteSubjectEdit.setTabIndex(0);
        this.noteSubjectEdit.setText("");
        this.noteSubjectEdit.setSize(170, 20);
        this.noteSubjectEdit.setLocation(130, 33);
        this.noteSubjectEdit.setVisible(true);
        this.noteSubjectEdit.setEnabled(true);
        this.relevantSearchKeysToControlsMap.put("Note_Subject", this.noteSubjectEdit);
        this.noteHasWordsLabel.setControlID("noteHasWordsLabel");
        this.noteHasWordsLabel.setText(LString.getLocalizedString("DLG_RepositorySearchPage_NotesDescriptionPage_NoteContains"));
        this.noteHasWordsLabel.setSize(109, 13);
        this.noteHasWordsLabel.setLocation(6, 74);
        this.noteHasWordsLabel.setVisible(true);
        this.noteHasWordsLabel.setEnabled(true);
        this.noteHasWordsEdit.setControlID("noteHasWordsEdit");
        this.noteHasWordsEdit.setCaptionLabel(this.noteHasWordsLabel);
        this.noteHasWordsEdit.setTabStop(true);
        this.noteHasWordsEdit.setTabIndex(1);
        this.noteHasWordsEdit.setText("");
        this.noteHasWordsEdit.setSize(170, 20);
        this.noteHasWordsEdit.setLocation(130, 70);
        this.noteHasWordsEdit.setVisible(true);
        this.noteHasWordsEdit.setEnabled(true);
        this.relevantSearchKeysToControlsMap.put("Note_Text", this.noteHasWordsEdit);
        this.versionCommentLabel.setControlID("versionCommentLabel");
        this.versionCommentLabel.setText(LString.getLocalizedString("DLG_RepositorySearchPage_NotesDescriptionPage_CommentContains"));
        this.versionCommentLabel.setSize(115, 13);
        this.versionCommentLabel.setLocation(6, 185);
        this.versionCommentLabel.setVisible(true);
        this.versionCommentLabel.setEnabled(true);
        this.versionCommentEdit.setControlID("versionCommentEdit");
        this.versionCommentEdit.setCaptionLabel(this.versionCommentLabel);
        this.versionCommentEdit.setTabStop(true);
        this.versionCommentEdit.setTabIndex(4);
        this.versionCommentEdit.setText("");
        this.versionCommentEdit.setSize(170, 20);
        this.versionCommentEdit.setLocation(130, 179);
        this.versionCommentEdit.setVisible(true);
        this.versionCommentEdit.setEnabled(true);
        this.relevantSearchKeysToControlsMap.put("Version_Comment", this.versionCommentEdit);
        this.resetButton.setControlID("resetButton");
        this.resetButton.setText(LString.getLocalizedString("DLG_RepositorySearchPage_Reset"));
        this.resetButton.setTabStop(true);
        this.resetButton.setTabIndex(5);
        this.resetButton.setSize(70, 23);
        this.resetButton.setLocation(230, 210);
        this.resetButton.setVisible(true);
        this.resetButton.setEnabled(true);
        this.resetButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onResetClicked"));
        this.setNewControls(new Control[]{this.titleLabel, this.itemNumberLabel, this.itemNumberEdit, this.descriptionHasWordsLabel, this.descriptionHasWordsEdit, this.noteSubjectLabel, this.noteSubjectEdit, this.noteHasWordsLabel, this.noteHasWordsEdit, this.versionCommentLabel, this.versionCommentEdit, this.resetButton});
      }
      private FlatLabel titleLabel;
      private FlatLabel itemNumberLabel;
      private FlatEdit itemNumberEdit;
      private FlatLabel descriptionHasWordsLabel;
      private FlatEdit descriptionHasWordsEdit;
      private FlatLabel noteHasWordsLabel;
      private FlatEdit noteHasWordsEdit;
      private FlatLabel noteSubjectLabel;
      private FlatEdit noteSubjectEdit;
      private FlatLabel versionCommentLabel;
      private FlatEdit versionCommentEdit;
      private FlatButton resetButton;
      private readonly System.String TITLE;
    }
    /// <summary>
    /// Criteria page with one grid row per custom property configured in RepositoryOptions: column
    /// 0 holds the read-only name and column 1 the editable value. Each filled value is stored as
    /// "Custom_Property_" followed by the property name.
    /// </summary>
    private class CustomPropertiesCriteriaPage : BaseSearchCriteriaPage
    {
      /// <summary>
      /// The grid must get its columns and rows in initializeCustomPropertiesGrid before
      /// initializeFields writes stored values into it.
      /// </summary>
      public CustomPropertiesCriteriaPage(RepositorySearchPage outer) : base(outer)
      {
        this.customPropertiesGrid = new FlatGrid();
        this.customPropsHelpLabel = new FlatLabel();
        this.CUSTOM_PROPS_HELP_STRING = LString.getLocalizedString("DLG_RepositorySearchPage_CustomPropertiesPage_CUSTOM_PROPS_HELP_STRING");
        // 20 logical units scaled by Strip.LOGICAL_SIZE_Y and truncated to an int.
        this.GRID_ROW_HEIGHT = (int) (Strip.LOGICAL_SIZE_Y * 20d);
        this.setLocalizationMode(2);
        this.setHelpIdentifier("CustomPropertiesCriteriaPage");
        initForm();
        this.initializeCustomPropertiesGrid();
        this.setLayout(0);
        initializeFields();
      }
      /// <summary>
      /// Commits a cell still being edited, then walks rows 1 to rowCount - 1. A row with a name
      /// and a value without '*' is stored; any other row has its criterion removed, and a value
      /// containing '*' shows a message and stops with input invalid. Example: row "Material" with
      /// "Steel" stores "Custom_Property_Material" = "Steel" and adds "Material : Steel; " to the
      /// summary.
      /// </summary>
      public override System.String collectSearchCriteria(FlatEdit[] editBox)
      {
        this.outer.isInputValid = true;
        editBox[0] = null;
        System.String stringCriteria = "";
        // Without this, the text in the active cell editor would not yet be in the cell and would
        // be missed.
        if (this.customPropertiesGrid.getIsEditingCell())
        {
          // We still havent completed editing the grid.. so the last edited text wont be reflected
          // so get hold of the actual cell and set the text over there and then form the string...
          com.renvonix.ui.grid.Cell curCell = this.customPropertiesGrid.getCurCell();
          Edit gridEdit = (Edit) curCell.getEditor();
          curCell.setText(gridEdit.getText());
        }
        // Starts at row 1, because initializeCustomPropertiesGrid writes property names into rows
        // 1 to n.
        for (int counter = 1; counter < this.customPropertiesGrid.getRowCount(); counter++)
        {
          com.renvonix.ui.grid.Cell propNameCell = this.customPropertiesGrid.getCell(counter, 0);
          System.String propName = propNameCell.getText();
          com.renvonix.ui.grid.Cell propValueCell = this.customPropertiesGrid.getCell(counter, 1);
          System.String propValue = propValueCell.getText();
          if (!(propName == null) && propName.Length > 0 && !(propValue == null) && propValue.Length > 0 && propValue.IndexOf('*') == - 1)
          {
            this.outer.updateSearchCriteria("Custom_Property_" + propName, propValue, false);
            stringCriteria = stringCriteria + propName + " : " + propValue + "; ";
          }
          else
          {
            this.outer.updateSearchCriteria("Custom_Property_" + propName, null, true);
            if (!(propValue == null) && propValue.IndexOf('*') != - 1)
            {
              MessageBox.show((LString.getLocalizedString("DLG_RepositorySearchPage_CustomPropertiesNoWildCard")));
              this.outer.isInputValid = false;
              return stringCriteria;
            }
          }
        }
        // Reached only when no value was rejected.
        editBox[0] = this.outer.customPropertiesEdit;
        return stringCriteria;
      }
      /// <summary>
      /// Defines two columns, each half the grid width scaled by Strip.LOGICAL_SIZE_X, minus one.
      /// With no configured properties the grid keeps one row, is disabled and the help label is
      /// shown instead. Otherwise it gets n + 1 rows, with names in rows 1 to n; for example 3
      /// properties give 4 rows with names at rows 1, 2 and 3.
      /// </summary>
      private void  initializeCustomPropertiesGrid()
      {
        try
        {
          int columnWidth = (int) (Strip.LOGICAL_SIZE_X * this.customPropertiesGrid.getWidth() / 2d);
          com.renvonix.ui.grid.Column custPropNameColumn = new com.renvonix.ui.grid.Column();
          custPropNameColumn.setAllowResizing(false);
          custPropNameColumn.setAllowSorting(false);
          custPropNameColumn.setCanEdit(false);
          custPropNameColumn.setText(LString.getLocalizedString("DLG_RepositorySearchPage_CustomPropertiesPage_PropertyName"));
          custPropNameColumn.setTextAlignment(0);
          custPropNameColumn.setSize(columnWidth - 1);
          com.renvonix.ui.grid.Column custPropValueColumn = new com.renvonix.ui.grid.Column();
          custPropValueColumn.setAllowResizing(true);
          custPropValueColumn.setAllowSorting(false);
          custPropValueColumn.setCanEdit(true);
          custPropValueColumn.setText(LString.getLocalizedString("DLG_RepositorySearchPage_CustomPropertiesPage_PropertyValue"));
          custPropValueColumn.setTextAlignment(2);
          custPropValueColumn.setSize(columnWidth - 1);
          this.customPropertiesGrid.setRowSize(this.GRID_ROW_HEIGHT);
          this.customPropertiesGrid.setColumns(new com.renvonix.ui.grid.Column[]{custPropNameColumn, custPropValueColumn});
          this.customPropertiesGrid.setTextAlignment(2);
          // Each element is cast to a string property name.
          com.fenvovio.jgl.Sequence customProps = RepositoryOptions.getRepositoryCustomProperties();
          if (customProps == null || customProps.size() <= 0)
          {
            this.customPropertiesGrid.setRowCount(1);
            // Disable the grid
            this.customPropertiesGrid.setEnabled(false);
            this.customPropsHelpLabel.setVisible(true);
            this.customPropsHelpLabel.setEnabled(true);
          }
          else
          {
            this.customPropertiesGrid.insertRows(0, customProps.size());
            this.customPropertiesGrid.setRowCount(customProps.size() + 1);
            this.customPropertiesGrid.setEnabled(true);
            int counter = 1;
            for (com.fenvovio.jgl.ForwardIterator iterator = customProps.start(); !iterator.atEnd();)
            {
              System.String propertyName = (System.String)  iterator.nextElement();
              com.renvonix.ui.grid.Cell propertyNameCell = this.customPropertiesGrid.getCell(counter, 0);
              propertyNameCell.setText(propertyName);
              counter++;
            }
          }
        }
        catch (System.Exception initException)
        {
          ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(initException));
        }
      }
      /// <summary>
      /// Sets up the grid and the help label. The grid is registered under the bare
      /// "Custom_Property_" key so initializeFields sends every custom-property criterion to it.
      /// </summary>
      private void  initForm()
      {
        this.setText(LString.getLocalizedString("DLG_RepositorySearchPage_CustomPropertiesPage_Title1"));
        this.setSize(275, 210);
        this.customPropertiesGrid.setControlID("customPropertiesGrid");
        this.customPropertiesGrid.setAllowColMoving(false);
        this.customPropertiesGrid.setAllowColResizing(true);
        this.customPropertiesGrid.setAllowDrop(false);
        this.customPropertiesGrid.setAllowRowResizing(false);
        this.customPropertiesGrid.setAllowSorting(false);
        this.customPropertiesGrid.setEnabled(true);
        this.customPropertiesGrid.setLocation(new Point(8, 8));
        this.customPropertiesGrid.setSize(new Point(250, 200));
        this.customPropertiesGrid.setVisible(true);
        this.customPropertiesGrid.setScrollBars(ScrollBars.VERTICAL);
        this.customPropertiesGrid.setDeadBackColor(Color.CONTROL);
        this.customPropertiesGrid.setAutoScroll(true);

        this.relevantSearchKeysToControlsMap.put("Custom_Property_", this.customPropertiesGrid);
        this.customPropsHelpLabel.setControlID("customPropsHelpLabel");
        this.customPropsHelpLabel.setText(CUSTOM_PROPS_HELP_STRING);
        // Placed over the grid area and hidden until initializeCustomPropertiesGrid finds no
        // configured properties.
        this.customPropsHelpLabel.setLocation(8, 100);
        this.customPropsHelpLabel.setSize(250, 50);
        this.customPropsHelpLabel.setVisible(false);
        this.customPropsHelpLabel.setEnabled(false);
        this.customPropsHelpLabel.setBorderStyle(1);
        this.customPropsHelpLabel.setBackColor(Color.WHITE);
        this.setNewControls(new Control[]{this.customPropertiesGrid, this.customPropsHelpLabel});
      }
      private FlatGrid customPropertiesGrid;
      private FlatLabel customPropsHelpLabel;
      private readonly System.String CUSTOM_PROPS_HELP_STRING;
      private readonly int GRID_ROW_HEIGHT;
    }
    /// <summary>
    /// Wraps a repository for the checked list box. ToString supplies the displayed and sorted
    /// localized name, and Equals compares identifiers so cached wrappers match new ones.
    /// </summary>
    private class RepositoryCheckListItem
    {
      public RepositoryCheckListItem(RepositorySearchPage outer, DesignRepositoryThumbnail repository)
      {
        this.repository = null;
        this.repository = repository;
      }
      /// <summary>
      /// False for null, for other types and for a wrapper without a repository; otherwise the two
      /// repositories' identifiers are compared with Equals.
      /// </summary>
      public override bool Equals(System.Object that)
      {
        if (that == null)
        {
          return false;
        }
        if (!(that is RepositorySearchPage.RepositoryCheckListItem))
        {
          return false;
        }
        DesignRepositoryThumbnail repositoryToCompare = ((RepositorySearchPage.RepositoryCheckListItem) that).getRepository();
        if (repositoryToCompare == null)
        {
          return false;
        }
        return repositoryToCompare.getIdentifier().Equals(this.repository.getIdentifier());
      }
      /// <summary>
      /// The localized name of the repository's identifier, or null when the wrapper holds no
      /// repository.
      /// </summary>
      public override System.String ToString()
      {
        return (this.repository == null?null:this.repository.getIdentifier().getLocalizedName());
      }
      public virtual DesignRepositoryThumbnail getRepository()
      {
        return this.repository;
      }
      private DesignRepositoryThumbnail repository;
    }
  }
}
