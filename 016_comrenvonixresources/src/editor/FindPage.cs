/*
 * A find dialog for the string editor: it searches the editor's string records for text in the
 * source language, destination language or resource ID, and selects each match in the editor's
 * grid. `display` keeps at most one dialog open through the static `dialog` field, and `dispose`
 * clears that field. The Find button calls `processOk`, which runs `searchRecords`. That method
 * walks the records from the current position and wraps around, testing each one with
 * `isStringPresent` and handing the first match to `selectRow`. Grid row numbers run one higher
 * than record indices. Checkbox states and the last search text are kept in static fields, so they
 * survive closing and reopening the dialog.
 */
namespace com.renvonix.resources.editor {
    using System.Text;
    using System.Runtime.CompilerServices;
    using com.ms.wfc.core;
    using com.ms.wfc.ui;
    using com.renvonix.ui;
    using com.renvonix.ui.grid;
    using com.fenvovio.jgl;

    public class FindPage : StandardPage, IDialogObserver
    {
        /// <summary>
        /// The one open find dialog, or null when none is open; `display` sets it and `dispose`
        /// clears it, and the change handlers call `checkOk` on it.
        /// </summary>
        private static StandardDialog dialog;
        
        /// <summary>
        /// Bit flags that `searchRecords` combines from the checkboxes and `isStringPresent` tests;
        /// for example, source plus match case gives 1 | 8 = 9.
        /// </summary>
        private const int FLAG_SOURCE_LANG = 1;
        
        private const int FLAG_DESTINATION_LANG = 2;
        
        private const int FLAG_RESOURCE_ID = 4;
        
        private const int FLAG_MATCH_CASE = 8;
        
        private const int FLAG_MATCH_WORD = 16;
        
        /// <summary>
        /// The static checkbox states below are written by `onSearchCriteriaChanged` and read back
        /// by `initForm`, so the next dialog opens with the same settings.
        /// </summary>
        private static bool sourceChecked;
        
        private static bool destinationChecked;
        
        private static bool constantsChecked;
        
        private static bool caseChecked;
        
        private static bool wholeWordChecked;
        
        private static bool reverseSearchChecked;
        
        /// <summary>
        /// The text last typed in the find box; `canEnableOk` needs it non-empty, and `initForm`
        /// uses it to prefill the box.
        /// </summary>
        private static string lastSearchString;
        
        private readonly StringEditor editor;
        
        private readonly StringTable table;
        
        private readonly StringGrid grid;
        
        /// <summary>
        /// False until the first search after the text changes; while false, `searchRecords` starts
        /// from the grid's current row instead of `searchIndex`.
        /// </summary>
        private bool isSearching;
        
        /// <summary>
        /// Set by the first match of a search text, which then becomes `searchStartIndex`; cleared
        /// when the text changes.
        /// </summary>
        private bool foundFirst;
        
        /// <summary>
        /// Set once a search has wrapped past the end (or start) of the records, so `selectRow` can
        /// report a full pass.
        /// </summary>
        private bool hasTraversedAllRows;
        
        /// <summary>
        /// A grid row number, so a record index plus one; `searchRecords` subtracts one to get the
        /// record where the next search begins.
        /// </summary>
        private int searchIndex;
        
        /// <summary>
        /// Grid row of the first match of the current search text; landing on it again after a wrap
        /// means every record has been searched.
        /// </summary>
        private int searchStartIndex;
        
        private com.renvonix.ui.FlatLabel findLabel;
        
        private com.renvonix.ui.FlatEdit findEdit;
        
        private com.renvonix.ui.FlatButton findButton;
        
        private com.renvonix.ui.FlatGroupBox searchGroupBox;
        
        private com.renvonix.ui.FlatCheckBox sourceCheck;
        
        private com.renvonix.ui.FlatCheckBox destinationCheck;
        
        private com.renvonix.ui.FlatCheckBox constantsCheck;
        
        private com.renvonix.ui.FlatCheckBox caseCheck;
        
        private com.renvonix.ui.FlatCheckBox wholeWordCheck;
        
        private com.renvonix.ui.FlatCheckBox reverseSearchCheck;
        
        private com.renvonix.ui.FlatLabel hintLabel;
        
        /// <summary>
        /// Hooks the grid's cell-enter and before-edit events so `searchIndex` follows the user's
        /// own moves in the grid. The next Find then starts from where the user is.
        /// </summary>
        public FindPage(StringEditor editor)
        {
            this.hasTraversedAllRows = false;
            this.searchStartIndex = 1;
            this.findLabel = new com.renvonix.ui.FlatLabel();
            this.findEdit = new com.renvonix.ui.FlatEdit();
            this.findButton = new com.renvonix.ui.FlatButton();
            this.searchGroupBox = new com.renvonix.ui.FlatGroupBox();
            this.sourceCheck = new com.renvonix.ui.FlatCheckBox();
            this.destinationCheck = new com.renvonix.ui.FlatCheckBox();
            this.constantsCheck = new com.renvonix.ui.FlatCheckBox();
            this.caseCheck = new com.renvonix.ui.FlatCheckBox();
            this.wholeWordCheck = new com.renvonix.ui.FlatCheckBox();
            this.reverseSearchCheck = new com.renvonix.ui.FlatCheckBox();
            this.hintLabel = new com.renvonix.ui.FlatLabel();
            this.editor = editor;
            this.table = editor.getTable();
            this.grid = editor.getGrid();
            this.grid.addOnEnterCell(new EnterCellEventHandler(this, "onCellEnter"));
            this.grid.addOnBeforeEdit(new BeforeEditEventHandler(this, "onBeforeEdit"));
            this.initForm();
        }
        
        public virtual bool processOk(StandardDialog dialog)
        {
            // `onBeforeEdit` left `searchIndex` on the row being edited. Stepping one row in the
            // search direction stops the next search from finding that same record again.
            if (this.grid.getIsEditingCell())
            {
                this.grid.stopEdit(true);
                if (this.reverseSearchCheck.getChecked())
                {
                    this.searchIndex += -1;
                }
                else
                {
                    this.searchIndex++;
                }
            }
            this.hintLabel.setText("Status: Searching...");
            string s = this.findEdit.getText();
            bool b;
            // Either branch returns false. A failed search also shows a message box naming the
            // text that was not found.
            if (this.searchRecords(this.table.getRecords(), s))
            {
                b = false;
            }
            else
            {
                this.hintLabel.setText("Status: Search Complete.");
                FlatMessageBox.show(dialog, "Finished searching the resources. Could not find '" + s + "'.", "Resource Editor", 64);
                b = false;
            }
            return b;
        }
        
        public virtual bool canEnableOk(StandardDialog dialog)
        {
            int n;
            // Find is enabled only when at least one of the three field checkboxes is on and the
            // search text is non-empty. The static copies are read here, and the change handlers
            // update them just before calling `checkOk`.
            if (!FindPage.sourceChecked && !FindPage.destinationChecked && !FindPage.constantsChecked || (FindPage.lastSearchString == null || FindPage.lastSearchString.Length <= 0))
            {
                n = 0;
            }
            else
            {
                n = 1;
            }
            return n != 0;
        }
        
        public virtual void processCancel(StandardDialog dialog)
        {
            // A null dialog is ignored.
            if (dialog != null)
            {
                dialog.close();
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void display(StringEditor editor)
        {
            // Both the synchronized attribute and this lock use the `FindPage` type. `dispose`
            // takes the same lock when it clears the field, so a second call either raises the
            // open dialog or creates a new one, never both.
            lock (typeof(FindPage))
            {
                if (FindPage.dialog != null)
                {
                    FindPage.dialog.bringToFront();
                }
                else
                {
                    // The new page is passed twice, since it is both the dialog's page and an
                    // `IDialogObserver`.
                    FindPage page = new FindPage(editor);
                    FindPage.dialog = new StandardDialog(editor, page, page, 76);
                    FindPage.dialog.setOKButtonText("&Find");
                    FindPage.dialog.showThreadedModelessDialog();
                }
            }
        }
        
        public override void dispose()
        {
            base.dispose();
            // For a `FindPage`, `GetType()` is the same type object that `display` locks on.
            // Clearing the field lets the next `display` build a fresh dialog.
            lock (this.GetType())
            {
                FindPage.dialog = null;
            }
        }
        
        /// <summary>
        /// Returns the text with every '&amp;' removed; for example "Save &amp;As" becomes "Save
        /// As". A string with no '&amp;' comes back unchanged.
        /// </summary>
        private string formatString(string source)
        {
            StringBuilder stringBuffer = new StringBuilder();
            char[] charArray = source.ToCharArray();
            int i = 0;
            for (int length = charArray.Length; i < length; i++)
            {
                char c = charArray[i];
                if (c == '&')
                {
                    continue;
                }
                stringBuffer.Append(c);
            }
            return stringBuffer.ToString();
        }
        
        /// <summary>
        /// True when some occurrence of `searchString` in `candidate` has no letter or digit
        /// directly before or after it. This is checked with ordinal comparison, so callers
        /// lowercase both strings first for a case-insensitive test. Either argument being null
        /// gives false.
        /// </summary>
        private bool hasWholeWord(string candidate, string searchString)
        {
            bool invert = true;
            bool b;
            if (candidate == null || searchString == null)
            {
                b = false;
            }
            else
            {
                int matchIndex = candidate.IndexOf(searchString, System.StringComparison.Ordinal);
                if (matchIndex == -1)
                {
                    b = false;
                }
                else if (candidate.Length == searchString.Length)
                {
                    b = true;
                }
                else
                {
                    b = false;
                    // Tries each occurrence in turn until one has word boundaries on both sides.
                    // For example, "concat cats" with "cat" fails at index 3 ('n' before), then at
                    // index 7 ('s' after), and then returns false.
                    while (matchIndex != -1 && !b)
                    {
                        bool hasCharBefore = matchIndex > 0;
                        bool hasCharAfter = matchIndex + searchString.Length < candidate.Length;
                        // invert is always true, so XOR with it means each neighbouring character
                        // must not be a letter or digit. A match at the start or end of the string
                        // has no neighbour on that side, so it passes that test.
                        bool boundaryBefore = !hasCharBefore || char.IsLetterOrDigit(candidate[matchIndex - 1]) ^ invert;
                        bool boundaryAfter = !hasCharAfter || char.IsLetterOrDigit(candidate[matchIndex + searchString.Length]) ^ invert;
                        int wholeWordBit;
                        if (!boundaryBefore || !boundaryAfter)
                        {
                            wholeWordBit = 0;
                        }
                        else
                        {
                            wholeWordBit = 1;
                        }
                        b = (wholeWordBit != 0);
                        if (!b)
                        {
                            // Restarting one character past the last match also finds overlapping
                            // occurrences. A start equal to the length is allowed and gives -1,
                            // which ends the loop.
                            int next = matchIndex + 1;
                            matchIndex = next <= candidate.Length ? candidate.IndexOf(searchString, next, System.StringComparison.Ordinal) : -1;
                        }
                    }
                }
            }
            return b;
        }
        
        /// <summary>
        /// Tests the fields whose flag bits are set, in the order source, destination, resource ID,
        /// and stops at the first hit. Null records and null or empty search text never match.
        /// </summary>
        private bool isStringPresent(StringRecord record, string searchString, int flags)
        {
            bool b;
            if (record == null || searchString == null || searchString.Length == 0)
            {
                b = false;
            }
            else
            {
                string sourceString = record.sourceString;
                string destinationString = record.destinationString;
                string resourceID = record.resourceID;
                int ampersandBit;
                if (searchString.IndexOf('&') == -1)
                {
                    ampersandBit = 0;
                }
                else
                {
                    ampersandBit = 1;
                }
                bool searchHasAmpersand = ampersandBit != 0;
                // When the search text has no '&', the fields are compared with their '&'
                // characters removed. So "Open" finds "&Open", while a search containing '&' is
                // compared with the raw text.
                if (!searchHasAmpersand)
                {
                    sourceString = this.formatString(record.sourceString);
                    destinationString = this.formatString(record.destinationString);
                    resourceID = this.formatString(record.resourceID);
                }
                int ignoreCaseBit;
                if ((flags & FLAG_MATCH_CASE) != 0)
                {
                    ignoreCaseBit = 0;
                }
                else
                {
                    ignoreCaseBit = 1;
                }
                // Without match case, both sides are lowercased before the ordinal `IndexOf`. So
                // "OK" and "ok" both match "Ok".
                bool ignoreCase = ignoreCaseBit != 0;
                string sourceText = (!ignoreCase) ? sourceString : sourceString.ToLower();
                string destinationText = (!ignoreCase) ? destinationString : destinationString.ToLower();
                string resourceIDText = (!ignoreCase) ? resourceID : resourceID.ToLower();
                searchString = ((!ignoreCase) ? searchString : searchString.ToLower());
                if ((flags & FLAG_MATCH_WORD) != 0)
                {
                    b = ((flags & FLAG_SOURCE_LANG) != 0 && this.hasWholeWord(sourceText, searchString))
                        || ((flags & FLAG_DESTINATION_LANG) != 0 && this.hasWholeWord(destinationText, searchString))
                        || ((flags & FLAG_RESOURCE_ID) != 0 && this.hasWholeWord(resourceIDText, searchString));
                }
                else
                {
                    b = ((flags & FLAG_SOURCE_LANG) != 0 && sourceText.IndexOf(searchString, System.StringComparison.Ordinal) != -1)
                        || ((flags & FLAG_DESTINATION_LANG) != 0 && destinationText.IndexOf(searchString, System.StringComparison.Ordinal) != -1)
                        || ((flags & FLAG_RESOURCE_ID) != 0 && resourceIDText.IndexOf(searchString, System.StringComparison.Ordinal) != -1);
                }
            }
            return b;
        }
        
        private void onCellEnter(object sender, EnterCellEvent e)
        {
            // The grid reports grid row numbers, which is the form `searchIndex` holds.
            this.searchIndex = e.row;
        }
        
        private void onBeforeEdit(object sender, BeforeEditEvent e)
        {
            this.searchIndex = this.grid.getSelRow();
        }
        
        /// <summary>
        /// After a match, `selectRow` leaves `searchIndex` one row past the match in the old
        /// direction. Moving two rows puts it one row past the match in the new direction. For
        /// example, a forward match at record 4 leaves grid row 6, and switching to reverse gives
        /// 4, so the next search starts at record 3. `searchStartIndex` is reset to the current
        /// match's grid row.
        /// </summary>
        private void onReverseCheckChanged(object sender, Event e)
        {
            this.searchIndex = (!this.reverseSearchCheck.getChecked()) ? (this.searchIndex + 2) : (this.searchIndex - 2);
            this.searchStartIndex = ((!this.reverseSearchCheck.getChecked()) ? (this.searchIndex - 1) : (this.searchIndex + 1));
            this.onSearchCriteriaChanged(null, null);
        }
        
        /// <summary>
        /// Copies every checkbox into the static fields and then re-evaluates the Find button,
        /// since `canEnableOk` reads only the static copies. The sender and event are unused, so
        /// `onReverseCheckChanged` passes nulls.
        /// </summary>
        private void onSearchCriteriaChanged(object sender, Event e)
        {
            FindPage.sourceChecked = this.sourceCheck.getChecked();
            FindPage.destinationChecked = this.destinationCheck.getChecked();
            FindPage.constantsChecked = this.constantsCheck.getChecked();
            FindPage.caseChecked = this.caseCheck.getChecked();
            FindPage.wholeWordChecked = this.wholeWordCheck.getChecked();
            FindPage.reverseSearchChecked = this.reverseSearchCheck.getChecked();
            FindPage.dialog.checkOk();
        }
        
        /// <summary>
        /// New search text starts a new search. The start row comes from the grid again, the next
        /// match becomes the new start point, and the status line is cleared.
        /// </summary>
        private void onTextChanged(object sender, Event e)
        {
            this.isSearching = false;
            this.searchStartIndex = 1;
            this.foundFirst = false;
            this.hintLabel.setText("");
            FindPage.lastSearchString = this.findEdit.getText();
            FindPage.dialog.checkOk();
        }
        
        /// <summary>
        /// Visits each record at most once per call. It scans from the start record to one end,
        /// then wraps and covers the rest. It returns true at the first match, which it selects,
        /// and false when nothing matches or there are no records.
        /// </summary>
        private bool searchRecords(Sequence records, string searchString)
        {
            bool isReverse = this.reverseSearchCheck.getChecked();
            int searchFlags = ((!this.sourceCheck.getChecked()) ? 0 : FLAG_SOURCE_LANG) | ((!this.destinationCheck.getChecked()) ? 0 : FLAG_DESTINATION_LANG) | ((!this.constantsCheck.getChecked()) ? 0 : FLAG_RESOURCE_ID) | ((!this.caseCheck.getChecked()) ? 0 : FLAG_MATCH_CASE) | ((!this.wholeWordCheck.getChecked()) ? 0 : FLAG_MATCH_WORD);
            // Grid row minus one gives the record index. This is clamped to 0..size, so a start
            // past the last record still works in both directions.
            int startIndex = (!this.isSearching) ? this.grid.getRow() : this.searchIndex;
            startIndex--;
            if (startIndex < 0)
            {
                startIndex = 0;
            }
            else if (startIndex > records.size())
            {
                startIndex = records.size();
            }
            this.isSearching = true;
            if (isReverse)
            {
                // A start equal to the record count is moved to the last record, so `records.at`
                // is never called with the count.
                for (int i = (startIndex < records.size()) ? startIndex : records.size() - 1; i >= 0; i += -1)
                {
                    StringRecord stringRecord = (StringRecord)records.at(i);
                    if (this.isStringPresent(stringRecord, searchString, searchFlags))
                    {
                        this.selectRow(i);
                        return true;
                    }
                }
                // Wrapped part of a reverse search: from the last record down to just above the
                // start. Entering it marks that the search has gone round.
                for (int j = records.size() - 1; j > startIndex; j += -1)
                {
                    this.hasTraversedAllRows = true;
                    StringRecord stringRecord2 = (StringRecord)records.at(j);
                    if (this.isStringPresent(stringRecord2, searchString, searchFlags))
                    {
                        this.selectRow(j);
                        return true;
                    }
                }
            }
            else
            {
                // For example, with 10 records and grid row 4, the start is record 3. Records 3 to
                // 9 are checked first, then 0 to 2.
                for (int k = startIndex; k < records.size(); k++)
                {
                    StringRecord stringRecord3 = (StringRecord)records.at(k);
                    if (this.isStringPresent(stringRecord3, searchString, searchFlags))
                    {
                        this.selectRow(k);
                        return true;
                    }
                }
                // Wrapped part of a forward search, covering the records before the start.
                for (int l = 0; l < startIndex; l++)
                {
                    this.hasTraversedAllRows = true;
                    StringRecord stringRecord4 = (StringRecord)records.at(l);
                    if (this.isStringPresent(stringRecord4, searchString, searchFlags))
                    {
                        this.selectRow(l);
                        return true;
                    }
                }
            }
            return false;
        }
        
        /// <summary>
        /// Takes a record index, selects its grid row (index + 1) and scrolls to it. The grid is
        /// repainted at once, and the editor's hint shows the record's resource ID.
        /// </summary>
        private void selectRow(int rowIndex)
        {
            this.searchIndex = rowIndex + 1;
            this.grid.clearSelRows();
            this.grid.setSelRow(this.searchIndex, true);
            this.grid.scroll(this.searchIndex, 1);
            this.grid.invalidate();
            this.grid.update();
            this.hintLabel.setText("Status: Match found.");
            StringRecord record = this.table.getRecord(rowIndex);
            if (record != null)
            {
                this.editor.setHint(record.resourceID);
            }
            // Returning to the first match's row after a wrap means every record has been
            // searched. The user is told, and the wrap flag is cleared for the next pass.
            if (this.searchStartIndex == this.searchIndex && this.hasTraversedAllRows)
            {
                FlatMessageBox.show(FindPage.dialog, "Finished searching the resources.", "Resource Editor", 64);
                this.hasTraversedAllRows = false;
            }
            // This test comes after the wrap check, so the first match only records the start row
            // and cannot trigger the finished message.
            if (!this.foundFirst)
            {
                this.foundFirst = true;
                this.searchStartIndex = this.searchIndex;
            }
            // Steps one row past the match in the current direction so the next Find moves on.
            // `processOk` and `onReverseCheckChanged` rely on this offset.
            this.searchIndex += ((!this.reverseSearchCheck.getChecked()) ? 1 : -1);
        }
        
        /// <summary>
        /// Lays out the controls and restores every checkbox and the search text from the static
        /// fields. Each change event is wired to its handler by method name.
        /// </summary>
        private void initForm()
        {
            this.setText("Find");
            this.setClientSize(new com.ms.wfc.ui.Point(385, 133));
            this.findLabel.setLocation(new com.ms.wfc.ui.Point(8, 11));
            this.findLabel.setSize(new com.ms.wfc.ui.Point(34, 23));
            this.findLabel.setTabIndex(0);
            this.findLabel.setTabStop(false);
            this.findLabel.setText("Find:");
            this.findEdit.setLocation(new com.ms.wfc.ui.Point(46, 8));
            this.findEdit.setSize(new com.ms.wfc.ui.Point(162, 20));
            this.findEdit.setTabIndex(1);
            this.findEdit.setText(FindPage.lastSearchString);
            this.findEdit.addOnTextChanged(new EventHandler(this, "onTextChanged"));
            this.searchGroupBox.setLocation(new com.ms.wfc.ui.Point(8, 36));
            this.searchGroupBox.setSize(new com.ms.wfc.ui.Point(200, 90));
            this.searchGroupBox.setTabIndex(3);
            this.searchGroupBox.setTabStop(false);
            this.searchGroupBox.setText("Search");
            this.sourceCheck.setLocation(new com.ms.wfc.ui.Point(8, 12));
            this.sourceCheck.setSize(new com.ms.wfc.ui.Point(160, 23));
            this.sourceCheck.setTabIndex(0);
            this.sourceCheck.setText("Source Language");
            this.sourceCheck.setChecked(FindPage.sourceChecked);
            this.sourceCheck.addOnCheckedChanged(new EventHandler(this, "onSearchCriteriaChanged"));
            this.destinationCheck.setLocation(new com.ms.wfc.ui.Point(8, 36));
            this.destinationCheck.setSize(new com.ms.wfc.ui.Point(175, 23));
            this.destinationCheck.setTabIndex(1);
            this.destinationCheck.setText("Destination Language");
            this.destinationCheck.setChecked(FindPage.destinationChecked);
            this.destinationCheck.addOnCheckedChanged(new EventHandler(this, "onSearchCriteriaChanged"));
            this.constantsCheck.setLocation(new com.ms.wfc.ui.Point(8, 60));
            this.constantsCheck.setSize(new com.ms.wfc.ui.Point(180, 23));
            this.constantsCheck.setTabIndex(2);
            this.constantsCheck.setText("Resource Constants");
            this.constantsCheck.setChecked(FindPage.constantsChecked);
            this.constantsCheck.addOnCheckedChanged(new EventHandler(this, "onSearchCriteriaChanged"));
            this.reverseSearchCheck.setLocation(new com.ms.wfc.ui.Point(216, 37));
            this.reverseSearchCheck.setSize(new com.ms.wfc.ui.Point(180, 23));
            this.reverseSearchCheck.setTabIndex(4);
            this.reverseSearchCheck.setText("Reverse Search Direction");
            this.reverseSearchCheck.setChecked(FindPage.reverseSearchChecked);
            this.reverseSearchCheck.addOnCheckedChanged(new EventHandler(this, "onReverseCheckChanged"));
            this.caseCheck.setLocation(new com.ms.wfc.ui.Point(216, 61));
            this.caseCheck.setSize(new com.ms.wfc.ui.Point(100, 23));
            this.caseCheck.setTabIndex(5);
            this.caseCheck.setText("Match Case");
            this.caseCheck.setChecked(FindPage.caseChecked);
            this.caseCheck.addOnCheckedChanged(new EventHandler(this, "onSearchCriteriaChanged"));
            this.wholeWordCheck.setLocation(new com.ms.wfc.ui.Point(216, 85));
            this.wholeWordCheck.setSize(new com.ms.wfc.ui.Point(150, 23));
            this.wholeWordCheck.setTabIndex(6);
            this.wholeWordCheck.setText("Match Whole Word");
            this.wholeWordCheck.setChecked(FindPage.wholeWordChecked);
            this.wholeWordCheck.addOnCheckedChanged(new EventHandler(this, "onSearchCriteriaChanged"));
            this.hintLabel.setLocation(new com.ms.wfc.ui.Point(216, 112));
            this.hintLabel.setSize(new com.ms.wfc.ui.Point(150, 23));
            this.hintLabel.setTabIndex(6);
            this.hintLabel.setTabStop(false);
            this.hintLabel.setText("");
            // The three field checkboxes are added to the group box rather than the page, so their
            // locations are relative to the group box.
            this.setNewControls(new Control[]
            {
                this.reverseSearchCheck,
                this.wholeWordCheck,
                this.caseCheck,
                this.searchGroupBox,
                this.findEdit,
                this.findLabel,
                this.hintLabel
            });
            this.searchGroupBox.setNewControls(new Control[]
            {
                this.constantsCheck,
                this.destinationCheck,
                this.sourceCheck
            });
        }
    }
}
