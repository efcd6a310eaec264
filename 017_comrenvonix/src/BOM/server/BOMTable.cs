/*
 * Keeps a bill-of-materials table for a design. It holds an ordered list of record IDs, maps that
 * tie each record ID to its row, its item number and its part reference, and a list of column
 * headers whose positions match the cell positions in every row. Row and column objects insert
 * themselves into these structures when they are constructed, so adding, removing or moving a
 * column also inserts, removes or moves one cell in every row. Editing operations such as sort,
 * resequenceItems, deleteColumns, deleteRecords and setColumns return Restorer objects that undo
 * and redo the change. update regenerates rows from the design, and the constituent checks walk
 * the version graph and cache their answers until the next update.
 */
using com.ms.vjsharp.cor;
using System;
using System.ComponentModel;
using com.renvonix.admin;
using com.renvonix.design;
using com.renvonix.engineering;
using com.renvonix.engineering.server;
using com.renvonix.os;
using com.renvonix.repository;
using com.renvonix.utils;
using com.fenvovio.jgl;
using Range = com.fenvovio.jgl.Range;
using com.fenvovio.jgl.algorithms;
using java.util;
using java.lang;
using com.ms.wfc.app;
using com.renvonix.net.collaboration;
using com.ms.vjsharp.lang;
using HashMap = com.fenvovio.jgl.HashMap;
using HashSet = com.fenvovio.jgl.HashSet;
using Array = com.fenvovio.jgl.Array;
using Queue = com.fenvovio.jgl.Queue;

namespace com.renvonix.BOM.server
{
	[JavaInterfaces("3;com/renvonix/BOM/IBOMTable;com/renvonix/BOM/server/IBOMTableEdit;com/renvonix/BOM/IBOMTableConstants;")]
	public partial class BOMTable : ReplicatableObject, IBOMTable, IBOMTableEdit, IBOMTableConstants
	{

		private static HashMap BOM_STD_ATTRIBUTES;

		/// <summary>
		/// When true, new records are inserted at position 0 instead of the end, getLastRowHeight
		/// reads row 0, and resequenceItems numbers rows downward; invert reverses the record list
		/// whenever setInverted changes the flag.
		/// </summary>
		private bool tableInverted;

		/// <summary>
		/// Sort direction that the three sort predicates read during Sorting.sort; sort writes it
		/// before sorting and SortRestorer puts the old or new value back.
		/// </summary>
		private bool sortAscending = true;

		/// <summary>
		/// Column whose cell values the sort predicates compare; it is set together with
		/// sortAscending.
		/// </summary>
		private int sortColumnIndex = 0;

		private bool isTemplateTable;

		/// <summary>
		/// Maps a part item reference to a record ID. It is read with values(key) and equalRange,
		/// so one part can hold several record IDs, told apart by their configuration ID.
		/// </summary>
		private HashMap items = new HashMap(true);

		/// <summary>
		/// Maps a record ID to an Integer item number. Item-number lookups, uniqueness checks and
		/// newItemNumber all read this map; the item-number column cell is only a displayed copy
		/// that the code rewrites whenever this map changes.
		/// </summary>
		private HashMap idToItemNumMap = new HashMap();

		/// <summary>
		/// Column headers in display order; position i here matches cell i in every BOMRecord, so
		/// every column change must also edit each record's cell list.
		/// </summary>
		private SList columns = new SList();

		/// <summary>
		/// Maps a record ID to its BOMRecord. Column edits walk its enumeration to reach every row,
		/// and DeleteColumnRestorer pairs saved cells with rows by that same enumeration order.
		/// </summary>
		private HashMap idToRecordMap = new HashMap();

		/// <summary>
		/// Record IDs in row order; every rowIndex parameter indexes this list, and sort, invert,
		/// moveRecord and resequenceItems reorder or replace it.
		/// </summary>
		private DList records = new DList();

		/// <summary>
		/// The design version the rows are generated from; update and traverseConstituents both
		/// return false while it is null.
		/// </summary>
		private RepositoryVersionReference designVersion;

		/// <summary>
		/// Configuration that update uses; null means the design's active configuration, which
		/// getConfigurationID reports as -1.
		/// </summary>
		private Integer configurationID;

		private IDesignWorkspace designWorkspace;

		private BOMTableWorkspace workspace;

		/// <summary>
		/// Used by update, which passes this table as both the second and third argument of
		/// updateTable.
		/// </summary>
		private BOMTableGenerator bomGenerator = new BOMTableGenerator();

		/// <summary>
		/// Cached answer of anyConstituentsUnreplaced as UNINITIALIZED, TRUE or FALSE; update
		/// resets it so the next call walks the constituents again.
		/// </summary>
		private int anyConstituentsObsolete = UNINITIALIZED;

		/// <summary>
		/// The same three-state cache for anyConstituentsChanged, also reset by update.
		/// </summary>
		private int constituentsChanged = UNINITIALIZED;

		/// <summary>
		/// Marks a cache as not yet computed; TRUE and FALSE below are the two computed states.
		/// </summary>
		private static int UNINITIALIZED = -1;

		private static int TRUE = 1;

		private static int FALSE = 0;

		/// <summary>
		/// The sort predicates are built once per table because they read sortColumnIndex and
		/// sortAscending from the table at compare time instead of holding copies.
		/// </summary>
		private readonly BinaryPredicate dateSortPredicate;

		private readonly BinaryPredicate numericalSortPredicate;

		private readonly BinaryPredicate stringSortPredicate;

		private double headerRowHeight;

		private double defaultRowHeight;

		private double defaultColumnWidth;

		private int tableStyle;

		private FontDescription headerFont;

		private int headerFontColor;

		private FontDescription dataFont;

		private int dataFontColor;

		private int defaultAlignment;

		/// <summary>
		/// Creates an empty table for the workspace and design version with default layout values;
		/// rows and columns are added later through the generator or the editing methods.
		/// </summary>
		public BOMTable(BOMTableWorkspace workspace, RepositoryVersionReference designVersion)
			: base()
		{
			dateSortPredicate = new DateSortPredicate(this);
			numericalSortPredicate = new NumericalSortPredicate(this);
			stringSortPredicate = new StringSortPredicate(this);
			// setColumns gives new columns defaultColumnWidth, and an empty table reports
			// headerRowHeight as its last row height.
			headerRowHeight = 6.25;
			defaultRowHeight = 6.25;
			defaultColumnWidth = 25;
			tableStyle = 3;
			headerFont = new FontDescription(FontDescription.DEFAULT_GUI);
			headerFontColor = -16777216;
			dataFont = new FontDescription(FontDescription.DEFAULT_GUI);
			dataFontColor = -16777216;
			defaultAlignment = 1;
			this.workspace = workspace;
			this.designVersion = designVersion;
		}

		/// <summary>
		/// Takes only the other table's design version; its rows, columns and layout are not
		/// carried over.
		/// </summary>
		public BOMTable(BOMTableWorkspace workspace, BOMTable bomTable)
			: this(workspace, bomTable.designVersion)
		{
		}

		/// <summary>
		/// A table with no design version: update returns false until setDesignVersion or
		/// setFontsAlignmentsAndSource supplies one.
		/// </summary>
		public BOMTable(BOMTableWorkspace workspace)
			: this(workspace, (RepositoryVersionReference)null)
		{
		}

		/// <summary>
		/// Writes the table's structures to the console: the row order, each record with its own
		/// dump, each items entry, then a dump of each distinct part key; a key that is not a
		/// RepositoryReference prints a marker line instead.
		/// </summary>
		public virtual void debugDump(string prefix)
		{
			if (prefix == null)
			{
				prefix = "";
			}
			System.Console.Out.WriteLine(prefix + ApplicationContext.getShortClassNameAndHash(this));
			prefix += "   ";
			System.Console.Out.WriteLine(prefix + "===========================");
			System.Console.Out.WriteLine(prefix + records.size() + " = records.size ()");
			Enumeration e = records.elements();
			int i = 0;
			while (e.hasMoreElements())
			{
				BOMRecordID id = (BOMRecordID)e.nextElement();
				System.Console.Out.WriteLine(prefix + "records[" + i + "] = " + ApplicationContext.getShortClassNameAndHash(id));
				i++;
			}
			System.Console.Out.WriteLine(prefix + "===========================");
			System.Console.Out.WriteLine(prefix + idToRecordMap.size() + " = idToRecordMap.size ()");
			ForwardIterator fit = idToRecordMap.start();
			while (fit.hasMoreElements())
			{
				Pair pair = (Pair)fit.get();
				BOMRecordID id = (BOMRecordID)pair.first;
				BOMTable.BOMRecord rec = (BOMTable.BOMRecord)pair.second;
				System.Console.Out.WriteLine(prefix + "   " + "----------- BOMRecordID hash = " + java.lang.System.identityHashCode
					(id) + " ------------");
				rec.debugDump(prefix + "   ");
				fit.advance();
			}
			System.Console.Out.WriteLine(prefix + " = items.size () = " + items.size());
			System.Console.Out.WriteLine(prefix + "===========================");
			// Part keys are collected into a set so that a part mapped to several records is
			// dumped once.
			HashSet rvrs = new HashSet();
			ForwardIterator it = items.start();
			while (it.hasMoreElements())
			{
				Pair pair = (Pair)it.get();
				object item = pair.first;
				object rec = pair.second;
				rvrs.add(item);
				System.Console.Out.WriteLine(prefix + "   " + "key = " + ApplicationContext.getShortClassNameAndHash
					(item) + ", value = " + ApplicationContext.getShortClassNameAndHash(rec));
				it.advance();
			}
			System.Console.Out.WriteLine(prefix + "---------- BOMTable.items ... Repository References --------------");
			Enumeration allRvrs = rvrs.elements();
			while (allRvrs.hasMoreElements())
			{
				object thing = allRvrs.nextElement();
				if (thing is RepositoryReference)
				{
					RepositoryReference rvr = (RepositoryReference)thing;
					rvr.debugDump(prefix + "   ");
				}
				else
				{
					System.Console.Out.WriteLine(" !!!!!!!!!!!! ");
				}
			}
			return;
		}

		/// <summary>
		/// Finds the record whose item number equals the given string. keys is called with an
		/// Integer value, so it yields the record IDs mapped to that number; the first one is
		/// returned, or null when none has it. A string that is not an integer makes the Integer
		/// constructor throw.
		/// </summary>
		public virtual BOMRecordID getBOMRecordIDForItemNumber(string itemNumber)
		{
			Enumeration e = idToItemNumMap.keys(new Integer(itemNumber));
			return (e.hasMoreElements()) ? (BOMRecordID)e.nextElement() : null;
		}

		/// <summary>
		/// Returns the first record ID under the part whose configuration ID equals configID and
		/// whose item type is 0 or matches the part's item type; returns null when the part has no
		/// records or none of them match.
		/// </summary>
		public virtual BOMRecordID getBOMRecordIDForPartAndConfigID(RepositoryReference partRvr, Integer configID)
		{
			BOMRecordID id = null;
			Enumeration e = items.values(partRvr);
			while (e.hasMoreElements())
			{
				id = (BOMRecordID)e.nextElement();
				int itemType = id.getItemType();
				// An item type of 0 on the ID acts as a wildcard. Example: an ID of type 0 matches
				// a part of any type, while an ID of type 2 matches only a part of type 2.
				bool typeMatch = itemType == 0 || itemType == partRvr.getItemType
					();
				if (id.getConfigID().Equals(configID))
				{
					if (typeMatch)
					{
						return id;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the part version of the row whose part is the item, or whose part the session's
		/// tracker maps to the item (a row left under an older reference); null when no row matches.
		/// </summary>
		public virtual RepositoryVersionReference getRelatedRVR(RepositoryReference item)
		{
			EngineeringSession session = workspace.getEngineeringSession();
			Enumeration e = idToRecordMap.elements();
			while (e.hasMoreElements())
			{
				// Rows without a part version, such as user rows made by addRecord, are skipped.
				RepositoryVersionReference rowRef = ((BOMTable.BOMRecord)e.nextElement()).getConstituentRef();
				if (rowRef == null)
				{
					continue;
				}
				// Without a session, only the row's own part reference is compared.
				RepositoryVersionReference tracked = (session == null) ? null : session.findMatchingRVR(rowRef.getRepositoryItemReference());
				if (rowRef.getRepositoryItemReference().Equals(item) || (tracked != null && tracked.getRepositoryItemReference().Equals(item)))
				{
					return rowRef;
				}
			}
			return null;
		}

		/// <summary>
		/// Gives each listed record its new item number, in the map and in the item-number cell.
		/// </summary>
		public virtual void updateBOMRecords(HashMap oldNewMap)
		{
			// Looked up once; when there is no item-number column, only the map is updated.
			int itemNumColumnIndex = getItemNumberColumnIndex();
			Enumeration e = oldNewMap.keys();
			while (e.hasMoreElements())
			{
				// Keys are record IDs and values are anything whose string form is an integer; IDs
				// no longer in the table are skipped. Example: an entry id to 7 sets the map entry
				// to 7 and writes "7" into the item-number cell, which also clears that cell's
				// original value.
				BOMRecordID id = (BOMRecordID)e.nextElement();
				BOMTable.BOMRecord rec = (BOMTable.BOMRecord)idToRecordMap.get(id);
				if (rec == null)
				{
					continue;
				}
				// The value goes through its string form into an Integer.
				Integer item = new Integer(oldNewMap.get(id).ToString());
				idToItemNumMap.put(id, item);
				if (itemNumColumnIndex != -1)
				{
					rec.setValue(itemNumColumnIndex, item.ToString());
				}
			}
		}

		public virtual IBOMColumnHeader getColumnHeader(int columnIndex)
		{
			return (IBOMColumnHeader)columns.at(columnIndex);
		}

		public virtual int getColumnHeaderCount()
		{
			return columns.size();
		}

		/// <summary>
		/// Returns a new sequence holding the header objects themselves in column order, with
		/// hidden columns left out when onlyVisibleOnes is set.
		/// </summary>
		public virtual Sequence getColumnHeaders(bool onlyVisibleOnes)
		{
			Sequence columnHeaders = new Array();
			Enumeration e = columns.elements();
			while (e.hasMoreElements())
			{
				BOMTable.BOMColumnHeader columnHeader = (BOMTable.BOMColumnHeader)e.nextElement();
				if (onlyVisibleOnes && !columnHeader.isVisible())
				{
					continue;
				}
				columnHeaders.add(columnHeader);
			}
			return columnHeaders;
		}

		public virtual double getDefaultColumnWidth()
		{
			return defaultColumnWidth;
		}

		public virtual double getDefaultRowHeight()
		{
			return defaultRowHeight;
		}

		public virtual RepositoryVersionReference getDesignVersion()
		{
			return this.designVersion;
		}

		/// <summary>
		/// -1 stands for no configuration set, in which case update uses the design's active
		/// configuration.
		/// </summary>
		public virtual int getConfigurationID()
		{
			return (this.configurationID == null) ? -1 : this.configurationID.intValue();
		}

		public virtual IDesignWorkspace getDesignWorkspace()
		{
			return this.designWorkspace;
		}

		public virtual double getHeaderRowHeight()
		{
			return headerRowHeight;
		}

		public virtual int getHeaderAlignment(int columnIndex)
		{
			return ((BOMTable.BOMColumnHeader)columns.at(columnIndex)).getHeaderAlignment();
		}

		public virtual FontDescription getHeaderFont()
		{
			return headerFont;
		}

		public virtual int getHeaderFontColor()
		{
			return headerFontColor;
		}

		public virtual int getDataAlignment(int columnIndex)
		{
			return ((BOMTable.BOMColumnHeader)columns.at(columnIndex)).getDataAlignment();
		}

		public virtual FontDescription getDataFont()
		{
			return dataFont;
		}

		public virtual int getDataFontColor()
		{
			return dataFontColor;
		}

		public virtual int getTableStyle()
		{
			return this.tableStyle;
		}

		/// <summary>
		/// Null when the record ID has no entry in the map.
		/// </summary>
		public virtual string getItemNumberForBOMRecordID(BOMRecordID bomRecordID)
		{
			Integer itemNumber = (Integer)idToItemNumMap.get(bomRecordID);
			return (itemNumber != null) ? itemNumber.ToString() : null;
		}

		/// <summary>
		/// Scans the headers for the item-number property ID and returns the first position holding
		/// it, or -1 when the table has no such column; callers treat -1 as a reason to skip
		/// writing item-number cells.
		/// </summary>
		public virtual int getItemNumberColumnIndex()
		{
			int index = -1;
			int i = 0;
			Enumeration e = columns.elements();
			while (e.hasMoreElements())
			{
				if (((BOMTable.BOMColumnHeader)e.nextElement()).getPropertyID().Equals("ID_E6E51E08_2427_446C_968B_26372EA765C4"
					))
				{
					return i;
				}
				i++;
			}
			return index;
		}

		/// <summary>
		/// Walks down the member chain from the outer member. At each level the inclusion may map
		/// the current configuration to the included design's own one. If the included design is an
		/// assembly, the assembly part's record at that configuration is looked up, and a record
		/// not marked deletable gives the answer; otherwise the walk goes to the sub-member. The
		/// walk stops at the first level that is not an assembly, and the item itself is then
		/// looked up at the configuration reached; null when it has no record.
		/// </summary>
		public virtual string getItemNumberForPart(RepositoryReference item, IDesignMember member, Integer viewConfigID
			)
		{
			BOMRecordID bomRecordID = null;
			IDesignMember prevMember = member;
			Integer configID = viewConfigID;
			while (prevMember != null)
			{
				IDesignInclusion includedDesignPair = prevMember.getInclusion();
				IDesign includedDesign = (!includedDesignPair.isDesignAvailable()) ? null : includedDesignPair.getIncludedDesign
					();
				// A null answer keeps the configuration from the level above.
				Integer thisConfigID = includedDesignPair.getDesignConfigurationId(configID);
				// get the designs configID if look up by the view such as "Active (Auto-Update)"
				if (thisConfigID != null)
				{
					configID = thisConfigID;
				}
				if (includedDesign != null && includedDesign is IDesignAssembly)
				{
					RepositoryReference asmItemRef = includedDesign
                        .getOwner().getCurrentVersion().getRepositoryItemReference();
					bomRecordID = getBOMRecordIDForPartAndConfigID(asmItemRef, configID);
					if (bomRecordID != null)
					{
						IBOMRecord rec = getRecord(bomRecordID);
						bool userRecord = rec != null && rec.isDeletable();
						if (!userRecord)
						{
							return getItemNumberForBOMRecordID(bomRecordID);
						}
						// if the user record is found keep going on down 
						// in the off chance that there is another match of a real record
						// further into the assembly
					}
					prevMember = prevMember.getSubMember();
				}
				else
				{
					prevMember = null;
				}
			}
			// configID is the last configuration resolved on the way down, not necessarily
			// viewConfigID.
			bomRecordID = getBOMRecordIDForPartAndConfigID(item, configID);
			if (bomRecordID != null)
			{
				return getItemNumberForBOMRecordID(bomRecordID);
			}
			return null;
		}

		/// <summary>
		/// Height to give a new row. Example: an empty table gives the header row height; a table
		/// of three rows gives the height of row 2, or of row 0 when inverted, since inverted
		/// tables insert new rows at the front.
		/// </summary>
		public virtual double getLastRowHeight()
		{
			double rowHeight = 0;
			BOMRecordID id;
			if (records.size() == 0)
			{
				rowHeight = getHeaderRowHeight();
			}
			else
			{
				// take tableInverted into account
				id = (BOMRecordID)records.at(tableInverted ? 0 : records.size() - 1);
				rowHeight = ((BOMTable.BOMRecord)getRecord(id)).getHeight();
			}
			return rowHeight;
		}

		public virtual Enumeration getPartReferences()
		{
			return items.keys();
		}

		public virtual Enumeration getPartBOMRecordIDs()
		{
			return items.elements();
		}

		public virtual IBOMTableWorkspace getOwner()
		{
			return workspace;
		}

		/// <summary>
		/// Returns null for an index at or beyond the row count; the record is found through the
		/// row order list and then idToRecordMap.
		/// </summary>
		public virtual IBOMRecord getRecord(int rowIndex)
		{
			IBOMRecord rec;
			if (rowIndex >= records.size())
			{
				rec = null;
			}
			else
			{
				BOMRecordID identifier = (BOMRecordID)records.at(rowIndex);
				rec = (IBOMRecord)idToRecordMap.get(identifier);
			}
			return rec;
		}

		public virtual IBOMRecord getRecord(string itemNumber)
		{
			BOMRecordID identifier = getBOMRecordIDForItemNumber(itemNumber);
			return (identifier != null) ? (IBOMRecord)idToRecordMap.get(identifier) : null;
		}

		public virtual IBOMRecord getRecord(BOMRecordID identifier)
		{
			return (IBOMRecord)idToRecordMap.get(identifier);
		}

		public virtual int getRecordCount()
		{
			return records.size();
		}

		/// <summary>
		/// Returns rows in row order, with hidden ones left out when onlyVisibleOnes is set.
		/// </summary>
		public virtual Sequence getRecords(bool onlyVisibleOnes)
		{
			Sequence recordsSeq = new Array();
			Enumeration e = records.elements();
			while (e.hasMoreElements())
			{
				BOMRecordID id = (BOMRecordID)e.nextElement();
				IBOMRecord rec = (IBOMRecord)idToRecordMap.get(id);
				if (onlyVisibleOnes && !rec.isVisible())
				{
					continue;
				}
				recordsSeq.add(rec);
			}
			return recordsSeq;
		}

		/// <summary>
		/// Null when the row does not exist or when the column index is beyond that row's cells.
		/// </summary>
		public virtual string getValue(int rowIndex, int columnIndex)
		{
			IBOMRecord @record = getRecord(rowIndex);
			return (@record == null) ? null : @record.getValue(columnIndex);
		}

		/// <summary>
		/// The value a cell held before the user overrode it; null when the cell is not overridden
		/// or the row does not exist.
		/// </summary>
		public virtual string getValueOriginal(int rowIndex, int columnIndex)
		{
			BOMTable.BOMRecord @record = (BOMTable.BOMRecord)getRecord(rowIndex);
			return (@record == null) ? null : @record.getValueOriginal(columnIndex);
		}

		/// <summary>
		/// Toggles the flag and reverses the row order; item numbers stay with their records, so
		/// numbers that rose down the rows now fall down them.
		/// </summary>
		public virtual void invert()
		{
			bool flip = true;
			tableInverted ^= flip;
			Reversing.reverse(records);
		}

		public virtual bool isInverted()
		{
			return tableInverted;
		}

		/// <summary>
		/// True when no record holds the number; keys with the Integer value finds any record IDs
		/// mapped to it, and the XOR with true negates that.
		/// </summary>
		public virtual bool isItemNumberUnique(int itemNumber)
		{
			bool flip = true;
			return idToItemNumMap.keys(new Integer(itemNumber)).hasMoreElements() ^ flip;
		}

		/// <summary>
		/// User rows and rows marked deletable can be deleted; other generated rows and missing
		/// rows cannot. deleteRecords applies the same test.
		/// </summary>
		public virtual bool isRecordDeletable(int rowIndex)
		{
			BOMTable.BOMRecord rec = (BOMTable.BOMRecord)getRecord(rowIndex);
			return (rec != null) ? (rec.isUserRecord() || rec.isDeletable()) : false;
		}

		public virtual bool isTemplate()
		{
			return isTemplateTable;
		}

		public virtual int numberOfColumns()
		{
			return columns.size();
		}

		public virtual int numberOfRows()
		{
			return records.size();
		}

		/// <summary>
		/// Creates a row only when it is a user row or has a part, and only when the item number is
		/// free; otherwise returns null. The BOMRecord constructor builds the cells and inserts the
		/// row at the end, or at the front when inverted, so the returned record is already in the
		/// table.
		/// </summary>
		public virtual IBOMRecord addRecord(int itemNumber, bool userRecord, RepositoryVersionReference partRef, Integer
			 configID, Sequence values, bool isHidden, double rowHeight)
		{
			IBOMRecord rec;
			if (!userRecord && partRef == null)
			{
				rec = null;
			}
			else
			{
				if (!isItemNumberUnique(itemNumber))
				{
					rec = null;
				}
				else
				{
					rec = new BOMTable.BOMRecord(this, new Integer(itemNumber), userRecord, partRef, configID
						, values, isHidden, rowHeight);
				}
			}
			return rec;
		}

		/// <summary>
		/// Adds a user column at the end whose property comes from newUserProperty, so its ID is a
		/// new GUID for any data type other than 3.
		/// </summary>
		public virtual IBOMColumnHeader appendColumn(string displayName, int dataType, double
			 width)
		{
			BOMTable _enclosing = this;
			IBOMColumnHeader column = appendColumn(_enclosing.newUserProperty(dataType, null), displayName
				, width);
			return column;
		}

		/// <summary>
		/// Headers are collected before any removal, so later indices still name the columns the
		/// caller meant; indices at or beyond the column count are skipped. Returns the restorers
		/// from deleteColumns.
		/// </summary>
		public virtual Sequence deleteColumns(UserContext userContext, int[] columnIndices
			, IEngineeringSession bomSession)
		{
			Sequence columnHeaders = new Array();
			for (int i = 0; i < columnIndices.Length; i++)
			{
				if (columnIndices[i] >= columns.size())
				{
					continue;
				}
				columnHeaders.add(columns.at(columnIndices[i]));
			}
			return deleteColumns(userContext, columnHeaders, bomSession);
		}

		/// <summary>
		/// Row IDs are gathered first and then deleted together, so removing one row does not shift
		/// the indices of the others. Rows that cannot be deleted are skipped inside deleteRecords.
		/// </summary>
		public virtual Sequence deleteRecords(int[] rowIndices)
		{
			Sequence identifiers = new Array();
			for (int i = 0; i < rowIndices.Length; i++)
			{
				int rowIndex = rowIndices[i];
				BOMRecordID identifier = (BOMRecordID)records.at(rowIndex);
				if (identifier != null)
				{
					identifiers.add(identifier);
				}
			}
			return deleteRecords(identifiers);
		}

		/// <summary>
		/// Inserts a new user column before index; returns null when index is at or beyond the end,
		/// where appendColumn has to be used instead.
		/// </summary>
		public virtual IBOMColumnHeader insertColumn(int index, string displayName, int dataType
			, double width)
		{
			BOMTable _enclosing = this;
			IBOMColumnHeader column = insertColumn(index, _enclosing.newUserProperty(dataType, null), displayName
				, width);
			return column;
		}

		/// <summary>
		/// One more than the largest item number in use, so gaps are not reused. Example: numbers
		/// 3, 7 and 5 give 8; an empty table gives 1.
		/// </summary>
		public virtual int newItemNumber()
		{
			int maxItemNumber = 0;
			Enumeration e = idToItemNumMap.elements();
			while (e.hasMoreElements())
			{
				int itemNumber = ((Integer)e.nextElement()).intValue();
				if (itemNumber > maxItemNumber)
				{
					maxItemNumber = itemNumber;
				}
			}
			return maxItemNumber + 1;
		}

		/// <summary>
		/// Prints all headers on one line and then each row's cell values, hidden ones included, to
		/// the console.
		/// </summary>
		public virtual void printBOMToScreenForTesting()
		{
			System.Console.Out.WriteLine("===========================================");
			Enumeration columns = getColumnHeaders(false).elements();
			while (columns.hasMoreElements())
			{
				IBOMColumnHeader col = (IBOMColumnHeader)columns.nextElement();
				System.Console.Out.Write(col.getDisplayName() + " ");
			}
			System.Console.Out.WriteLine("");
			System.Console.Out.WriteLine("===========================================");
			Enumeration records = getRecords(false).elements();
			while (records.hasMoreElements())
			{
				IBOMRecord rec = (IBOMRecord)records.nextElement();
				System.Console.Out.WriteLine("        ");
				Enumeration recValues = rec.getValues(false).elements();
				while (recValues.hasMoreElements())
				{
					System.Console.Out.Write(recValues.nextElement() + "        ");
				}
			}
			System.Console.Out.WriteLine("");
			System.Console.Out.WriteLine("===========================================");
			System.Console.Out.Flush();
			System.Console.Out.WriteLine(" ");
			return;
		}

		/// <summary>
		/// Renumbers rows from the current order into new structures: visible rows first, then
		/// hidden rows. Example, not inverted, five rows with two hidden: the first pass numbers
		/// the three visible rows 1 to 3 and returns 4; 4 is not 6, so a second pass numbers the
		/// hidden rows 4 and 5 and places them after. Inverted, the first pass takes the hidden
		/// rows counting down from 5, giving 5 and 4, and the second gives the visible rows 3, 2
		/// and 1.
		/// </summary>
		public virtual Restorer resequenceItems()
		{
			Restorer restorer = null;
			DList newRecords = new DList();
			HashMap newIDToItemNumMap = new HashMap();
			DList oldRecords = records;
			HashMap oldIDToItemNumMap = idToItemNumMap;
			int currentItem = (!tableInverted) ? 1 : records.size();
			currentItem = resequence(newRecords, newIDToItemNumMap, currentItem, !tableInverted);
			// The second pass runs only when the first did not number every row; records still
			// refers to the old list here, so its size is the full row count.
			if ((!tableInverted && currentItem != records.size() + 1) || (tableInverted && 
				currentItem != 0))
			{
				resequence(newRecords, newIDToItemNumMap, currentItem, tableInverted);
			}
			// The old list and map are left untouched for the restorer, which swaps the references
			// back on undo.
			records = newRecords;
			idToItemNumMap = newIDToItemNumMap;
			restorer = new ResequenceRestorer(this, oldRecords, oldIDToItemNumMap, newRecords
				, newIDToItemNumMap);
			return restorer;
		}

		/// <summary>
		/// Pushes new property values into the row for the part and configuration. properties
		/// yields pairs whose first element is a property ID and values yields the values in the
		/// same order, so both must stay in step; a property with no column still consumes its
		/// value. Nothing happens when there is no such row.
		/// </summary>
		public virtual void setPropertyValues(RepositoryReference part, Integer configID
			, Enumeration properties, Enumeration values)
		{
			BOMRecordID id = getBOMRecordIDForPartAndConfigID(part, configID);
			if (id == null)
			{
				return;
			}
			BOMTable.BOMRecord rec = (BOMTable.BOMRecord)idToRecordMap.get(id);
			if (rec == null)
			{
				return;
			}
			while (properties.hasMoreElements())
			{
				string propID = ((Pair)properties.nextElement()).first.ToString();
				string value = values.nextElement().ToString();
				int columnIndex = getColumnIndex(propID);
				if (columnIndex == -1)
				{
					continue;
				}
				// A non-null original value means the user overrode this cell: the new value goes
				// into the original so the override stays shown; otherwise the shown value is
				// replaced.
				string tmpValue = rec.getValueOriginal(columnIndex);
				if (tmpValue != null)
				{
					rec.setValueOriginal(columnIndex, value);
				}
				else
				{
					rec.setValue(columnIndex, value);
				}
			}
		}

		/// <summary>
		/// Works like setPropertyValues but first moves the row to a new part version. The row is
		/// looked up under the old part and then under the new one, in case it was already moved.
		/// </summary>
		public virtual void setPropertyValuesAndUpdateRVR(RepositoryReference oldReference
			, RepositoryVersionReference newReference, Integer configID, Enumeration properties
			, Enumeration values)
		{
			BOMRecordID id = getBOMRecordIDForPartAndConfigID(oldReference, configID);
			if (id == null)
			{
				id = getBOMRecordIDForPartAndConfigID(newReference.getRepositoryItemReference(), 
					configID);
			}
			if (id == null)
			{
				return;
			}
			BOMTable.BOMRecord rec = (BOMTable.BOMRecord)idToRecordMap.get(id);
			if (rec == null)
			{
				return;
			}
			// The row's own part version changes first; then the items entries under the old part
			// with this row's configuration are moved under the new part's item reference.
			rec.setDesignVersion(newReference);
			// Fixing up the items hash map.
			if (oldReference != null)
			{
				Range er = items.equalRange(oldReference);
				HashMapIterator it = (HashMapIterator)er.begin;
				HashMapIterator end = (HashMapIterator)er.end;
				while (!it.Equals(end))
				{
					BOMRecordID item = (BOMRecordID)it.value();
					if (item.getConfigID().Equals(id.getConfigID()))
					{
						// If the config IDs match.
						items.remove(it);
						// The record ID itself is reused; only the key it is stored under changes.
						items.add(newReference.getRepositoryItemReference(), id);
					}
					it.advance();
				}
			}
			// adjust the records after the rvrs are seeded in
			while (properties.hasMoreElements())
			{
				string propID = ((Pair)properties.nextElement()).first.ToString();
				string value = values.nextElement().ToString();
				int columnIndex = getColumnIndex(propID);
				if (columnIndex == -1)
				{
					continue;
				}
				string tmpValue = rec.getValueOriginal(columnIndex);
				if (tmpValue != null)
				{
					rec.setValueOriginal(columnIndex, value);
				}
				else
				{
					rec.setValue(columnIndex, value);
				}
			}
		}

		/// <summary>
		/// Reverses the rows only on an actual change, so calling it twice with the same value
		/// leaves the order alone.
		/// </summary>
		public virtual void setInverted(bool isInverted)
		{
			if (tableInverted != isInverted)
			{
				invert();
			}
		}

		/// <summary>
		/// Marks the row for the part and configuration as deletable or not, which decides whether
		/// deleteRecords and isRecordDeletable accept it; does nothing when there is no such row.
		/// </summary>
		public virtual void setPartAsDeletable(RepositoryReference part, Integer configID
			, bool isDeletable)
		{
			BOMRecordID id = getBOMRecordIDForPartAndConfigID(part, configID);
			if (id == null)
			{
				return;
			}
			BOMTable.BOMRecord rec = (BOMTable.BOMRecord)idToRecordMap.get(id);
			if (rec != null)
			{
				rec.setDeletable(isDeletable);
			}
		}

		/// <summary>
		/// Position of the first column with the property ID, or -1 when there is none or
		/// propertyID is null.
		/// </summary>
		public virtual int getColumnIndex(string propertyID)
		{
			int columnIndex = -1;
			if (propertyID == null)
			{
				return columnIndex;
			}
			int i = 0;
			Enumeration e = columns.elements();
			while (e.hasMoreElements())
			{
				string headerPropertyID = ((BOMTable.BOMColumnHeader)e.nextElement()).getPropertyID
					();
				if (headerPropertyID.Equals(propertyID))
				{
					return i;
				}
				i++;
			}
			return columnIndex;
		}

		public virtual void setDefaultColumnWidth(double width)
		{
			defaultColumnWidth = width;
		}

		public virtual void setDefaultRowHeight(double height)
		{
			defaultRowHeight = height;
		}

		public virtual void setDesignVersion(RepositoryVersionReference designVersion)
		{
			this.designVersion = designVersion;
		}

		public virtual void setConfigurationID(Integer configurationID)
		{
			this.configurationID = configurationID;
		}

		/// <summary>
		/// Copies layout and source settings; a null font keeps the current font. The inverted flag
		/// is set directly without reversing rows, unlike setInverted, and the configuration is
		/// always stored, so update then uses it instead of the design's active configuration.
		/// </summary>
		public virtual void setFontsAlignmentsAndSource(FontDescription headerFont, int headerFontColor
			, FontDescription dataFont, int dataFontColor, int tableStyle, bool tableInverted
			, RepositoryVersionReference sourceReference, int configurationID)
		{
			if (headerFont != null)
			{
				this.headerFont = headerFont;
			}
			this.headerFontColor = headerFontColor;
			if (dataFont != null)
			{
				this.dataFont = dataFont;
			}
			this.dataFontColor = dataFontColor;
			this.tableStyle = tableStyle;
			this.tableInverted = tableInverted;
			designVersion = sourceReference;
			this.configurationID = new Integer(configurationID);
		}

		public virtual void setHeaderRowHeight(double height)
		{
			headerRowHeight = height;
		}

		public virtual void setTemplate(bool isTemplate)
		{
			this.isTemplateTable = isTemplate;
		}

		//-------------------------------  private utility code   -------------------
		private void addRecordToTable(BOMTable.BOMRecord record, RepositoryVersionReference
			 partRef, Integer itemNumber, Integer configID, int index)
		{
			BOMRecordID recordID = record.getBOMRecordID();
			records.insert(index, recordID);
			//HashMap part rvrs to recordID
			if (partRef != null)
			{
				items.add(partRef.getRepositoryItemReference(), recordID);
			}
			//HashMap recordid and itemNumber
			idToItemNumMap.add(recordID, itemNumber);
			//HashMap recordid and BOM record
			idToRecordMap.add(recordID, record);
		}

		/// <summary>
		/// Asks the root session whether the design version has a constituent change against the
		/// workspace's current version, and marks the workspace dirty when it does.
		/// </summary>
		public virtual void updateAllVersions(bool deepUpdate)
		{
			EngineeringSession workspace = this.workspace.getEngineeringSession();
			EngineeringSession parent = (EngineeringSession)workspace.getRootSession();
			RepositoryVersionReference documentSuccessorRVR = this.workspace.getCurrentVersion
				();
			RepositoryVersionReference constituentParentRVR = getDesignVersion();
			bool isObsolete = parent.getConstituentChange(constituentParentRVR, documentSuccessorRVR
				);
			if (isObsolete)
				workspace.makeDirty();
		}

		/// <summary>
		/// The answer is cached in anyConstituentsObsolete as a three-state int, so the traversal
		/// runs only on the first call after the table is made or updated (update resets the field
		/// to UNINITIALIZED).
		/// </summary>
		[JavaFlags(4)]
		public virtual bool anyConstituentsUnreplaced()
		{
			BOMTable _enclosing = this;
			BOMTableWorkspace btw = (BOMTableWorkspace)getOwner();
			IEngineeringSession rootSession = btw.getEngineeringSession().getRootSession();
			if (anyConstituentsObsolete == UNINITIALIZED)
			{
				// ObsoleteVersionCheckPredicate judges each parent and child pair;
				// traverseConstituents stops at its first RETURN_TRUE.
				BOMTable.VersionCheckPredicate predicate = new ObsoleteVersionCheckPredicate(this, rootSession
					);
				bool anyObsolete = _enclosing.traverseConstituents(predicate);
				if (anyObsolete)
					anyConstituentsObsolete = TRUE;
				else
					anyConstituentsObsolete = FALSE;
			}
			return anyConstituentsObsolete == TRUE;
		}

		/// <summary>
		/// Caches its answer the same way as anyConstituentsUnreplaced, using
		/// ChangedVersionCheckPredicate; the result stays until update resets constituentsChanged.
		/// </summary>
		[JavaFlags(4)]
		public virtual bool anyConstituentsChanged()
		{
			BOMTable _enclosing = this;
			BOMTableWorkspace btw = (BOMTableWorkspace)getOwner();
			EngineeringSession rootSession = (EngineeringSession)btw.getEngineeringSession().getRootSession();
			if (constituentsChanged == UNINITIALIZED)
			{
				BOMTable.VersionCheckPredicate predicate = new ChangedVersionCheckPredicate(this, 
					rootSession);
				bool anyChanged = _enclosing.traverseConstituents(predicate);
				if (anyChanged)
					constituentsChanged = TRUE;
				else
					constituentsChanged = FALSE;
			}
			return constituentsChanged == TRUE;
		}

		/// <summary>
		/// Brings the rows in line with the design that the table is for, through the generator,
		/// with the design session of the design version as the source, at the table's configuration
		/// or else the design's active one. The cached constituent checks are reset. Returns false
		/// when the table has no design or its session cannot be had.
		/// </summary>
		public virtual bool update(UserContext userContext, IEngineeringSession bomSession, bool useLatestVersion)
		{
			if (designVersion == null)
			{
				return false;
			}
			com.renvonix.design.server.DesignSession designSession = ((EngineeringSession)bomSession).getSubSessionForVersion(designVersion) as com.renvonix.design.server.DesignSession;
			if (designSession == null)
			{
				return false;
			}
			com.renvonix.design.server.Design design = (com.renvonix.design.server.Design)designSession.getWorkspace().getOwnedDesign();
			// configurationID, when set, wins over the design's active configuration.
			Integer configID = (configurationID != null) ? configurationID : design.getActiveConfiguration().getId();
			// Both caches are reset before regeneration so the next constituent query walks the
			// new state.
			anyConstituentsObsolete = UNINITIALIZED;
			constituentsChanged = UNINITIALIZED;
			return bomGenerator.updateTable(new BOMSource(this, design, configID.intValue()), this, this);
		}

		/// <summary>
		/// The design of the part in the given row, from the BOM session's sub-session for the
		/// row's part version; null for a user row or a row that is not in the table.
		/// </summary>
		public virtual com.renvonix.design.IDesign getDesignForBOMRecordID(BOMRecordID recordID, IBOMTableSession session)
		{
			BOMTable.BOMRecord rec = (BOMTable.BOMRecord)idToRecordMap.get(recordID);
			RepositoryVersionReference partRef = (rec == null) ? null : rec.getConstituentRef();
			com.renvonix.design.IDesignSession designSession = (partRef == null) ? null : ((EngineeringSession)session).getSubSessionForVersion(partRef) as com.renvonix.design.IDesignSession;
			return (designSession == null) ? null : designSession.getWorkspace().getOwnedDesign();
		}

		//---------------------------  protected BOMTable code   -----------------------
		public virtual BOMTable.BOMRecord newBOMRecord(Integer itemNumber, bool userRecord
			, RepositoryVersionReference constituentRef, BOMRecordID recordID, Sequence cells
			, bool isVisible, bool deletable, double rowHeight)
		{
			bool flip = true;
			// flipping the logic: the record takes an isHidden flag
			BOMTable.BOMRecord rec = new BOMTable.BOMRecord(this, itemNumber, userRecord, constituentRef
				, recordID, null, cells, isVisible ^ flip, rowHeight);
			rec.setDeletable(deletable);
			return rec;
		}

		/// <summary>
		/// The header constructor inserts itself into columns at index, or appends itself when
		/// alwaysAdd is set or index is at or past the end; no cells are added to rows here.
		/// </summary>
		public virtual BOMTable.BOMColumnHeader newBOMColumnHeader(int index, string propertyID
			, string displayName, int propertyType, int dataType, double width, int headerAlignment
			, int dataAlignment, bool alwaysAdd)
		{
			BOMTable.BOMColumnHeader column = new BOMTable.BOMColumnHeader(this, index, propertyID
				, displayName, propertyType, dataType, width, headerAlignment, dataAlignment, alwaysAdd
				);
			return column;
		}

		/// <summary>
		/// A cell that is not overridden and has an empty original value stores null, so it is not
		/// treated as overridden; an overridden cell keeps even an empty original.
		/// </summary>
		public virtual BOMTable.BOMDataCell newBOMDataCell(string value, string originalValue
			, bool overRidden)
		{
			if (!overRidden && originalValue.Length <= 0)
			{
				originalValue = null;
			}
			return new BOMTable.BOMDataCell(this, value, originalValue);
		}

		/// <summary>
		/// The header constructor appends itself because its index equals the column count; then
		/// every row gets an empty cell at the end, so cell counts keep matching the column count.
		/// </summary>
		[JavaFlags(0)]
		public virtual IBOMColumnHeader appendColumn(EngineeringProperty property, string
			 displayName, double width)
		{
			BOMTable.BOMColumnHeader column = new BOMTable.BOMColumnHeader(this, columns.size
				(), property, displayName, width);
			Enumeration recs = idToRecordMap.elements();
			while (recs.hasMoreElements())
			{
				((BOMTable.BOMRecord)recs.nextElement()).appendCell(new BOMTable.BOMDataCell(this
					, ""));
			}
			return column;
		}

		/// <summary>
		/// Adds a user row with the next free item number, no part and no configuration, cells
		/// built from the columns, and the height of the last row.
		/// </summary>
		[JavaFlags(0)]
		public virtual IBOMRecord appendNewUserRecord()
		{
			IBOMRecord rec = addRecord(newItemNumber(), true, null, null, null, false, getLastRowHeight
				());
			return rec;
		}

		/// <summary>
		/// Removes each header, and the cell at its position from every row, keeping one restorer
		/// per column. Restorers are pushed to the front, so running them in sequence order
		/// reinserts the last deleted column first and saved positions come back correctly. When a
		/// configuration-name column is among them, update runs once after all deletions.
		/// </summary>
		[JavaFlags(0)]
		public virtual Sequence deleteColumns(UserContext userContext, Sequence columnHeaders
			, IEngineeringSession bomSession)
		{
			Sequence restorers = new Array();
			bool updateAll = false;
			Enumeration e = columnHeaders.elements();
			while (e.hasMoreElements())
			{
				BOMTable.BOMColumnHeader column = (BOMTable.BOMColumnHeader)e.nextElement();
				Sequence removedCells = new Array();
				// The position is taken before removal; DeleteColumnRestorer reinserts at it.
				int columnPosition = columns.indexOf(column);
				columns.remove(column);
				if (column.getPropertyID().Equals("ID_CONFIGURATION_NAME") || column.getPropertyID(
					).Equals("ID_PART_CONFIGURATION_NAME"))
				{
					updateAll = true;
				}
				Enumeration recs = idToRecordMap.elements();
				while (recs.hasMoreElements())
				{
					// Cells are saved in idToRecordMap's enumeration order, and
					// DeleteColumnRestorer hands them back in that same order, so the map must
					// enumerate the same rows in the same order at undo time.
					removedCells.add(((BOMTable.BOMRecord)recs.nextElement()).removeCell(columnPosition
						));
				}
				restorers.pushFront(new DeleteColumnRestorer(this, columnPosition, column, removedCells
					, userContext, bomSession));
			}
			if (updateAll)
			{
				update(userContext, bomSession, false);
			}
			return restorers;
		}

		[JavaFlags(0)]
		public virtual Sequence deleteRecords(Sequence identifiers)
		{
			BOMTable _enclosing = this;
			Sequence restorers = new Array();
			Enumeration e = identifiers.elements();
			while (e.hasMoreElements())
			{
				BOMRecordID recordID = (BOMRecordID)e.nextElement();
				BOMTable.BOMRecord rec = (BOMTable.BOMRecord)idToRecordMap.get(recordID);
				// Missing rows and generated rows not marked deletable are skipped without a
				// restorer.
				if (rec == null || (!rec.isUserRecord() && !rec.isDeletable()))
				{
					continue;
				}
				// Part, item number and position are read before removal because
				// removeRecordFromTable clears them from the structures.
				RepositoryVersionReference partRef = rec.getConstituentRef();
				Integer itemNumber = (Integer)idToItemNumMap.get(recordID);
				int recordPosition = records.indexOf(recordID);
				_enclosing.removeRecordFromTable(rec);
				// Pushed to the front so that restoring in sequence order reinserts rows in
				// reverse deletion order, which keeps the saved positions valid.
				restorers.pushFront(new DeleteRecordRestorer(this, rec, partRef, itemNumber, recordPosition
					));
			}
			return restorers;
		}

		[JavaFlags(0)]
		public virtual void hideColumn(BOMTable.BOMColumnHeader columnHeader)
		{
			columnHeader.hide();
		}

		[JavaFlags(0)]
		public virtual void hideRecord(BOMTable.BOMRecord record)
		{
			record.hide();
		}

		/// <summary>
		/// Each row gets an empty cell at index, matching the header the constructor inserted
		/// there. An index at or past the end returns null and changes nothing.
		/// </summary>
		[JavaFlags(0)]
		public virtual IBOMColumnHeader insertColumn(int index, EngineeringProperty property
			, string displayName, double width)
		{
			IBOMColumnHeader _return;
			if (index >= columns.size())
			{
				_return = null;
			}
			else
			{
				BOMTable.BOMColumnHeader column = new BOMTable.BOMColumnHeader(this, index, property
					, displayName, width);
				Enumeration recs = idToRecordMap.elements();
				while (recs.hasMoreElements())
				{
					((BOMTable.BOMRecord)recs.nextElement()).insertCell(index, new BOMTable.BOMDataCell
						(this, ""));
				}
				_return = column;
			}
			return _return;
		}

		/// <summary>
		/// Moves the header, and the cell at oldPosition in every row, to newPosition; a position
		/// at or beyond the count leaves the table unchanged. Example: columns A B C D, moving 0 to
		/// 2 gives B C A D.
		/// </summary>
		[JavaFlags(0)]
		public virtual void moveColumn(int oldPosition, int newPosition)
		{
			if (oldPosition >= columns.size() || newPosition >= columns.size())
			{
				return;
			}
			// newPosition indexes the list after removal, which is what the example above shows.
			object oldColumn = columns.remove(oldPosition);
			columns.insert(newPosition, oldColumn);
			Enumeration recs = idToRecordMap.elements();
			while (recs.hasMoreElements())
			{
				BOMTable.BOMRecord rec = (BOMTable.BOMRecord)recs.nextElement();
				BOMTable.BOMDataCell cell = rec.removeCell(oldPosition);
				rec.insertCell(newPosition, cell);
			}
		}

		/// <summary>
		/// Reorders only the row list; item numbers stay with their records until resequenceItems.
		/// </summary>
		[JavaFlags(0)]
		public virtual void moveRecord(int oldPosition, int newPosition)
		{
			if (oldPosition >= records.size() || newPosition >= records.size())
			{
				return;
			}
			// As with columns, the insert position counts in the list after removal.
			object oldRecord = records.remove(oldPosition);
			records.insert(newPosition, oldRecord);
		}

		[JavaFlags(0)]
		public virtual void setColumnDisplayName(int columnIndex, string name)
		{
			BOMTable.BOMColumnHeader column = (BOMTable.BOMColumnHeader)getColumnHeader(columnIndex
				);
			column.setDisplayName(name);
		}

		/// <summary>
		/// Makes the columns match columnDataList in content and order. Columns absent from the
		/// list are deleted first; then each list entry is added at its list position when missing,
		/// or renamed when its display name differs. New columns trigger update to fill them, and a
		/// new item-number column is filled from the item number map. The returned restorer undoes
		/// and redoes the whole change.
		/// </summary>
		[JavaFlags(0)]
		public virtual Restorer setColumns(UserContext userContext, Sequence columnDataList
			, IEngineeringSession bomSession)
		{
			BOMTable _enclosing = this;
			Sequence columnsToDelete = new Array();
			Enumeration ea = columns.elements();
			while (ea.hasMoreElements())
			{
				BOMTable.BOMColumnHeader column = (BOMTable.BOMColumnHeader)ea.nextElement();
				if (!_enclosing.isColumnPresent(columnDataList, column.getPropertyID()))
				{
					columnsToDelete.add(column);
				}
			}
			// After this deletion and the additions below, columns hold exactly the listed
			// properties, so the move pass can read columns.at(j) for every list position j.
			Sequence colRestorers = deleteColumns(userContext, columnsToDelete, bomSession);
			Sequence columnsToAdd = new Array();
			Sequence originalOrder = new Array();
			Sequence newOrder = new Array();
			Sequence columnsRenamedTo = new Array();
			Sequence columnsRenamedToBe = new Array();
			Sequence columnsRenamedFrom = new Array();
			bool thisColumnIsItemNumber = false;
			int j = 0;
			Enumeration e = columnDataList.elements();
			while (e.hasMoreElements())
			{
				BOMColumnData newCol = (BOMColumnData)e.nextElement();
				string propertyID = newCol.getPropertyID();
				if (!_enclosing.isColumnPresent(columns, propertyID))
				{
					// Bit 16 of the property type marks a user column; such columns get a property
					// from newUserProperty instead of the listed property.
					bool userColumn = (newCol.getPropertyType() & 16) == 16;
					// Past the current end the column is appended, because insertColumn returns
					// null for such an index.
					if (j >= columns.size())
					{
						columnsToAdd.add(appendColumn(!userColumn ? newCol.getProperty() : _enclosing.newUserProperty
							(newCol.getDataType(), newCol.getPropertyID()), newCol.getDisplayName(), _enclosing
							.defaultColumnWidth));
					}
					else
					{
						columnsToAdd.add(insertColumn(j, !userColumn ? newCol.getProperty() : _enclosing
							.newUserProperty(newCol.getDataType(), newCol.getPropertyID()), newCol.getDisplayName
							(), _enclosing.defaultColumnWidth));
					}
					if (propertyID.Equals("ID_E6E51E08_2427_446C_968B_26372EA765C4"))
					{
						thisColumnIsItemNumber = true;
					}
				}
				else
				{
					BOMTable.BOMColumnHeader column = _enclosing.getColumnHeader(propertyID);
					string oldName = column.getDisplayName();
					string newName = newCol.getDisplayName();
					if (!newName.Equals(oldName))
					{
						column.setDisplayName(newName);
						columnsRenamedToBe.add(column);
						columnsRenamedFrom.add(oldName);
						columnsRenamedTo.add(newName);
					}
				}
				j++;
			}
			// originalOrder is taken after the deletions and additions, so undo restores this
			// order before removing the added columns and reinstating the deleted ones.
			j = 0;
			Enumeration columnEnum = columns.elements();
			while (columnEnum.hasMoreElements())
			{
				originalOrder.add(((BOMTable.BOMColumnHeader)columnEnum.nextElement()).getPropertyID());
			}
			Enumeration dataEnum = columnDataList.elements();
			while (dataEnum.hasMoreElements())
			{
				BOMColumnData cd = (BOMColumnData)dataEnum.nextElement();
				string propertyId = cd.getPropertyID();
				string columnHeaderPropId = ((BOMTable.BOMColumnHeader)columns.at(j)).getPropertyID
					();
				newOrder.add(propertyId);
				// Moving the wanted column into slot j shifts the columns after it, but slots
				// before j are already final.
				if (!columnHeaderPropId.Equals(propertyId) && _enclosing.getColumnIndex(propertyId
					) != -1)
				{
					_enclosing.moveColumn(_enclosing.getColumnIndex(propertyId), j);
				}
				j++;
			}
			// update fills the cells of newly added columns, which start out empty.
			if (columnsToAdd.size() > 0)
			{
				update(userContext, bomSession, false);
			}
			// The item-number cells of a newly added item-number column are written from
			// idToItemNumMap for every row.
			if (thisColumnIsItemNumber)
			{
				int columnIndex = getColumnIndex("ID_E6E51E08_2427_446C_968B_26372EA765C4");
				if (columnIndex != -1)
				{
					Enumeration re = records.elements();
					while (re.hasMoreElements())
					{
						BOMRecordID identifier = (BOMRecordID)re.nextElement();
						BOMTable.BOMRecord rec = (BOMTable.BOMRecord)idToRecordMap.get(identifier);
						rec.setValue(columnIndex, rec.getItemNumber());
					}
				}
			}
			Restorer _return = new SetColumnsRestorer(this, originalOrder, userContext, columnsToAdd
				, bomSession, columnsRenamedToBe, columnsRenamedFrom, colRestorers, columnsToDelete
				, columnsRenamedTo, newOrder);
			return _return;
		}

		[JavaFlags(0)]
		public virtual void setColumnWidth(int columnIndex, double width)
		{
			BOMTable.BOMColumnHeader column = (BOMTable.BOMColumnHeader)getColumnHeader(columnIndex
				);
			column.setWidth(width);
		}

		/// <summary>
		/// Goes through modifyCellValue so the original value is tracked and an item-number edit
		/// also updates the item number map.
		/// </summary>
		[JavaFlags(0)]
		public virtual void setCellValue(int rowIndex, int columnIndex, string value)
		{
			BOMTable.BOMRecord rec = (BOMTable.BOMRecord)getRecord(rowIndex);
			rec.modifyCellValue(columnIndex, value);
		}

		[JavaFlags(0)]
		public virtual void setDataAlignment(int columnIndex, int dataAlignment)
		{
			((BOMTable.BOMColumnHeader)columns.at(columnIndex)).setDataAlignment(dataAlignment
				);
		}

		[JavaFlags(0)]
		public virtual void setHeaderAlignment(int columnIndex, int headerAlignment)
		{
			((BOMTable.BOMColumnHeader)columns.at(columnIndex)).setHeaderAlignment(headerAlignment
				);
		}

		[JavaFlags(0)]
		public virtual void setHeaderFont(FontDescription headerFont)
		{
			this.headerFont = headerFont;
		}

		[JavaFlags(0)]
		public virtual void setHeaderFontColor(int headerFontColor)
		{
			this.headerFontColor = headerFontColor;
		}

		[JavaFlags(0)]
		public virtual void setDataFont(FontDescription dataFont)
		{
			this.dataFont = dataFont;
		}

		[JavaFlags(0)]
		public virtual void setDataFontColor(int dataFontColor)
		{
			this.dataFontColor = dataFontColor;
		}

		[JavaFlags(0)]
		public virtual void setRowHeight(int rowIndex, double height)
		{
			BOMTable.BOMRecord rec = (BOMTable.BOMRecord)getRecord(rowIndex);
			rec.setRowHeight(height);
		}

		[JavaFlags(0)]
		public virtual void setTableStyle(int tableStyle)
		{
			this.tableStyle = tableStyle;
		}

		/// <summary>
		/// The old row order is copied first so SortRestorer can put it back. The new sort column
		/// and direction are stored before the predicate is chosen, since the predicates read them
		/// from the table while comparing.
		/// </summary>
		[JavaFlags(0)]
		public virtual Restorer sort(int columnIndex, bool ascending)
		{
			BOMTable _enclosing = this;
			int oldSortColumnIndex = sortColumnIndex;
			bool oldSortAscending = sortAscending;
			Sequence oldRecords = new Array();
			Copying.copy(records, oldRecords);
			sortColumnIndex = columnIndex;
			sortAscending = ascending;
			BinaryPredicate predicate = _enclosing.getSortingPredicate(columnIndex);
			// Only sort if we have a predicate.
			if (predicate != null)
			{
				Sorting.sort(records, predicate);
			}
			Restorer restorer = new SortRestorer(this, oldRecords, oldSortColumnIndex, oldSortAscending
				, columnIndex, ascending);
			return restorer;
		}

		[JavaFlags(0)]
		public virtual void unHideColumn(BOMTable.BOMColumnHeader columnHeader)
		{
			columnHeader.unHide();
		}

		[JavaFlags(0)]
		public virtual void unHideRecord(BOMTable.BOMRecord record)
		{
			record.unhide();
		}

		/// <summary>
		/// Removes the record from the row order and both ID maps, then finds its part key in items
		/// through keys(recordID) and drops the entries under that key whose configuration ID
		/// matches the record's.
		/// </summary>
		private void removeRecordFromTable(BOMTable.BOMRecord record)
		{
			BOMRecordID recordID = record.getBOMRecordID();
			records.remove(recordID);
			idToRecordMap.remove(recordID);
			idToItemNumMap.remove(recordID);
			Enumeration keys = items.keys(recordID);
			if (keys.hasMoreElements())
			{
				Range range = items.equalRange(keys.nextElement());
				HashMapIterator it = (HashMapIterator)range.begin;
				HashMapIterator end = (HashMapIterator)range.end;
				while (!it.Equals(end))
				{
					BOMRecordID id = (BOMRecordID)it.value();
					if (id.getConfigID().Equals(recordID.getConfigID()))
					{
						items.remove(it);
					}
					it.advance();
				}
			}
		}

		/// <summary>
		/// Makes a property of the given data type with property type 16, the bit that marks user
		/// columns. For data type 3 the passed property ID is kept; any other data type gets a new
		/// GUID as its ID.
		/// </summary>
		private EngineeringProperty newUserProperty(int dataType, string propertyID)
		{
			string id = "";
			if (dataType == 3)
			{
				id = propertyID;
			}
			else
			{
				id = OSAdapter.getSingleton().createNewGuid().ToString();
			}
			return new EngineeringProperty(id, dataType, 16);
		}

		/// <summary>
		/// Data type 0 sorts numerically, 2 by date, and every other type as case-insensitive text.
		/// </summary>
		private BinaryPredicate getSortingPredicate(int columnIndex)
		{
			int dataType = getColumnHeader(columnIndex).getDataType();
			BinaryPredicate predicate;
			switch (dataType)
			{
				case 0:
					predicate = numericalSortPredicate;
					break;
				case 2:
					predicate = dateSortPredicate;
					break;
				default:
					predicate = stringSortPredicate;
					break;
			}
			return predicate;
		}

		/// <summary>
		/// Header with the property ID, or null; setColumns uses it to rename an existing column.
		/// </summary>
		private BOMTable.BOMColumnHeader getColumnHeader(string propertyID)
		{
			Enumeration e = columns.elements();
			while (e.hasMoreElements())
			{
				BOMTable.BOMColumnHeader column = (BOMTable.BOMColumnHeader)e.nextElement();
				string headerPropertyID = column.getPropertyID();
				if (headerPropertyID.Equals(propertyID))
				{
					return column;
				}
			}
			return null;
		}

		/// <summary>
		/// Accepts a sequence of either BOMColumnData or BOMColumnHeader objects, which lets
		/// setColumns test both directions with one method.
		/// </summary>
		private bool isColumnPresent(Sequence columnDataList, string propertyID)
		{
			Enumeration e = columnDataList.elements();
			while (e.hasMoreElements())
			{
				object column = e.nextElement();
				string columnPropertyID = (column is BOMColumnData) ? ((BOMColumnData)column).getPropertyID
					() : ((BOMTable.BOMColumnHeader)column).getPropertyID();
				if (columnPropertyID.Equals(propertyID))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// One pass over the current row order that numbers only rows whose visibility equals
		/// visibleItems, appending them to newRecords in order. Numbers rise from currentItem, or
		/// fall when the table is inverted, and are written to the item-number cell when that
		/// column exists. Returns the next number to hand out.
		/// </summary>
		private int resequence(DList newRecords, HashMap newIDToItemNumMap, int currentItem
			, bool visibleItems)
		{
			int itemNumColumnIndex = getItemNumberColumnIndex();
			ForwardIterator fit = records.start();
			while (!fit.atEnd())
			{
				BOMRecordID id = (BOMRecordID)fit.get();
				BOMTable.BOMRecord rec = (BOMTable.BOMRecord)idToRecordMap.get(id);
				if (rec.isVisible() == visibleItems)
				{
					// The post-increment or post-decrement hands out the current number and moves
					// on. Example: inverted with currentItem 5, two matching rows get 5 and 4 and
					// the pass returns 3.
					Integer item = new Integer(tableInverted ? currentItem-- : currentItem++);
					if (itemNumColumnIndex != -1)
					{
						rec.setValue(itemNumColumnIndex, item.ToString());
					}
					newRecords.add(id);
					newIDToItemNumMap.put(id, item);
				}
				fit.advance();
			}
			return currentItem;
		}

		/// <summary>
		/// Breadth-first walk of the constituent graph from the design version, asking the
		/// predicate about each parent and child pair and returning true at the first RETURN_TRUE;
		/// RETURN_FALSE and CONTINUE both let the walk go on. Returns false when the document
		/// version, design version or constituent map is missing.
		/// </summary>
		private bool traverseConstituents(BOMTable.VersionCheckPredicate versionCheckPredicate)
		{
			RepositoryVersionReference documentVersion = getOwner().getCurrentVersion();
			RepositoryVersionReference sourceVersion = designVersion;
			IEngineeringSession rootSession = ((BOMTableWorkspace)getOwner()).getEngineeringSession().getRootSession();
			if (documentVersion == null || sourceVersion == null)
			{
				return false;
			}
			ConstituentMap constituentMap = rootSession.getConstituentMapLocal();
			if (constituentMap == null)
			{
				return false;
			}
			// The document and its source design form the first pair checked.
			if (versionCheckPredicate.execute(documentVersion, sourceVersion) == versionCheckPredicate.RETURN_TRUE)
			{
				return true;
			}
			Queue pending = new Queue();
			pending.push(sourceVersion);
			while (!pending.isEmpty())
			{
				RepositoryVersionReference parent = (RepositoryVersionReference)pending.pop();
				object constituents = constituentMap.getConstituents(parent);
				// A parent whose constituents are not a sequence is treated as a leaf.
				if (!(constituents is Sequence))
				{
					continue;
				}
				ForwardIterator it = ((Sequence)constituents).start();
				while (!it.atEnd())
				{
					RepositoryVersionReference child = (RepositoryVersionReference)it.nextElement();
					// For an obsolete child the walk continues from the version the root session
					// reports as replacing it, or from the child itself when the same version
					// comes back.
					if (rootSession.isObsoleteVersion(child))
					{
						if (versionCheckPredicate.execute(parent, child) == versionCheckPredicate.RETURN_TRUE)
						{
							return true;
						}
						RepositoryVersionReference replaced = rootSession.getReplacedReference(parent, child);
						pending.add(!replaced.Equals(child) ? replaced : child);
					}
					else
					{
						if (versionCheckPredicate.execute(parent, child) == versionCheckPredicate.RETURN_TRUE)
						{
							return true;
						}
						pending.add(child);
					}
				}
			}
			return false;
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}

		[InnerAttribute]
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/BinaryPredicate;")]
		public class DateSortPredicate : BinaryPredicate
		{
			public DateSortPredicate(BOMTable _enclosing)
			{
				this._enclosing = _enclosing;
			}

			/// <summary>
			/// Returns whether the first record should come before the second. Cell values are
			/// parsed as a long and wrapped in Time, with null or empty meaning Time(0); equal
			/// dates fall back to comparing item numbers. A null record ID gives false.
			/// </summary>
			public virtual bool execute(object first, object second)
			{
				bool execute;
				BOMRecordID r1 = (BOMRecordID)first;
				BOMRecordID r2 = (BOMRecordID)second;
				if (r1 == null || r2 == null)
				{
					execute = false;
				}
				else
				{
					BOMTable.BOMRecord rec1 = (BOMTable.BOMRecord)this._enclosing.idToRecordMap.get(r1
						);
					string dateStr1 = (rec1 != null) ? rec1.getValue(this._enclosing.sortColumnIndex)
						 : null;
					BOMTable.BOMRecord rec2 = (BOMTable.BOMRecord)this._enclosing.idToRecordMap.get(r2
						);
					string dateStr2 = (rec2 != null) ? rec2.getValue(this._enclosing.sortColumnIndex)
						 : null;
					Time date1 = (dateStr1 != null && !dateStr1.Equals("")) ? new Time(new Long
						(dateStr1).longValue()) : new Time(0);
					Time date2 = (dateStr2 != null && !dateStr2.Equals("")) ? new Time(new Long
						(dateStr2).longValue()) : new Time(0);
					bool greaterThan =  // datetime comparison
						(!date1.Equals(date2)) ? date1.compareTo (date2) > 0: Integer.parseInt (rec1.getItemNumber ()) > Integer.parseInt (rec2.getItemNumber ()); 
					// Example: ascending, equal dates, item numbers 4 and 2: greaterThan is true,
					// execute is false, so item 2 sorts first.
					execute = (this._enclosing.sortAscending) ? !greaterThan : greaterThan;
				}
				return execute;
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}

			private readonly BOMTable _enclosing;
		}

		[InnerAttribute]
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/BinaryPredicate;")]
		public class NumericalSortPredicate : BinaryPredicate
		{
			public NumericalSortPredicate(BOMTable _enclosing)
			{
				this._enclosing = _enclosing;
			}

			/// <summary>
			/// Null values, from a missing record or a column beyond the row's cells, give false.
			/// Equal numbers fall back to item numbers. A value that is not a number makes
			/// Double.valueOf throw.
			/// </summary>
			public virtual bool execute(object first, object second)
			{
				bool execute;
				BOMRecordID r1 = (BOMRecordID)first;
				BOMRecordID r2 = (BOMRecordID)second;
				if (r1 == null || r2 == null)
				{
					execute = false;
				}
				else
				{
					BOMTable.BOMRecord rec1 = (BOMTable.BOMRecord)this._enclosing.idToRecordMap.get(r1
						);
					string value1 = (rec1 != null) ? rec1.getValue(this._enclosing.sortColumnIndex) : 
						null;
					BOMTable.BOMRecord rec2 = (BOMTable.BOMRecord)this._enclosing.idToRecordMap.get(r2
						);
					string value2 = (rec2 != null) ? rec2.getValue(this._enclosing.sortColumnIndex) : 
						null;
					if (value1 == null || value2 == null)
					{
						execute = false;
					}
					else
					{
						// Empty cells count as -1, so in ascending order blanks come before zero
						// and positive values. Example: "2.5" against "" compares 2.5 with -1,
						// greaterThan is true, and ascending returns false.
						value1 = (value1.Length != 0) ? value1 : "-1";
						value2 = (value2.Length != 0) ? value2 : "-1";
						double d1 = java.lang.Double.valueOf(value1).doubleValue();
						double d2 = java.lang.Double.valueOf(value2).doubleValue();
						bool greaterThan = (d1 != d2) ? d1 > d2: Integer.parseInt (rec1.getItemNumber ()) > Integer.parseInt (rec2.getItemNumber ()); 
						execute = (this._enclosing.sortAscending) ? !greaterThan : greaterThan;
					}
				}
				return execute;
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}

			private readonly BOMTable _enclosing;
		}

		[InnerAttribute]
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/BinaryPredicate;")]
		public class StringSortPredicate : BinaryPredicate
		{
			public StringSortPredicate(BOMTable _enclosing)
			{
				this._enclosing = _enclosing;
			}

			/// <summary>
			/// Compares upper-cased values, so case is ignored, and a null value counts as empty;
			/// equal values fall back to item numbers as in the other predicates.
			/// </summary>
			public virtual bool execute(object first, object second)
			{
				bool execute;
				BOMRecordID r1 = (BOMRecordID)first;
				BOMRecordID r2 = (BOMRecordID)second;
				if (r1 == null || r2 == null)
				{
					execute = false;
				}
				else
				{
					BOMTable.BOMRecord rec1 = (BOMTable.BOMRecord)this._enclosing.idToRecordMap.get(r1
						);
					string value1 = (rec1 != null) ? rec1.getValue(this._enclosing.sortColumnIndex) : 
						null;
					BOMTable.BOMRecord rec2 = (BOMTable.BOMRecord)this._enclosing.idToRecordMap.get(r2
						);
					string value2 = (rec2 != null) ? rec2.getValue(this._enclosing.sortColumnIndex) : 
						null;
					value1 = (value1 != null) ? StringImpl.toUpperCase(value1) : StringImpl.createString
						("");
					value2 = (value2 != null) ? StringImpl.toUpperCase(value2) : StringImpl.createString
						("");
					bool greaterThan = (!value1.Equals(value2)) ? StringImpl.compareTo(value1
						, value2) > 0: Integer.parseInt (rec1.getItemNumber ()) > Integer.parseInt (rec2.getItemNumber ()); 
					execute = (this._enclosing.sortAscending) ? !greaterThan : greaterThan;
				}
				return execute;
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}

			private readonly BOMTable _enclosing;
		}

		/// <summary>
		/// Holds both the old and the new row list and number map from resequenceItems. Each
		/// restore points the table at one pair, rewrites every item-number cell from the map now
		/// in place, and flips undo, so calls alternate between undo and redo. The stored list and
		/// map objects themselves are put back, not copies.
		/// </summary>
		[InnerAttribute]
		[JavaFlags(32)]
		public class ResequenceRestorer : Restorer
		{
			[JavaFlags(0)]
			public bool undo = true;

			public ResequenceRestorer(BOMTable _enclosing, DList oldRecords, HashMap oldIDToItemNumMap
				, DList newRecords, HashMap newIDToItemNumMap)
			{
				this._enclosing = _enclosing;
				this.oldRecords = oldRecords;
				this.oldIDToItemNumMap = oldIDToItemNumMap;
				this.newRecords = newRecords;
				this.newIDToItemNumMap = newIDToItemNumMap;
			}

			public override void restore()
			{
				bool flip = true;
				if (this.undo)
				{
					this._enclosing.records = this.oldRecords;
					this._enclosing.idToItemNumMap = this.oldIDToItemNumMap;
				}
				else
				{
					this._enclosing.records = this.newRecords;
					this._enclosing.idToItemNumMap = this.newIDToItemNumMap;
				}
				// Update the 'Item #' values
				int itemNumColumnIndex = this._enclosing.getItemNumberColumnIndex();
				if (itemNumColumnIndex != -1)
				{
					ForwardIterator fit = this._enclosing.records.start();
					while (!fit.atEnd())
					{
						BOMRecordID id = (BOMRecordID)fit.get();
						BOMTable.BOMRecord rec = (BOMTable.BOMRecord)this._enclosing.idToRecordMap.get(id
							);
						Integer itemNumber = (Integer)this._enclosing.idToItemNumMap.get(id);
						rec.setValue(itemNumColumnIndex, itemNumber.ToString());
						fit.advance();
					}
				}
				this.undo ^= flip;
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}

			private readonly BOMTable _enclosing;

			public readonly DList oldRecords;

			public readonly HashMap oldIDToItemNumMap;

			public readonly DList newRecords;

			public readonly HashMap newIDToItemNumMap;
		}

		/// <summary>
		/// Column description. Creating a header inserts it into the enclosing table's column list,
		/// so constructing one is itself a table edit; cells in rows must be added separately.
		/// </summary>
		[InnerAttribute]
		[JavaFlags(33)]
		[JavaInterfaces("1;com/renvonix/BOM/IBOMColumnHeader;")]
		public class BOMColumnHeader : ReplicatableObject, IBOMColumnHeader
		{
			private double width;

			private int propertyType;

			private int dataType;

			private bool isHidden;

			private string displayName;

			private string propertyID;

			private EngineeringProperty property;

			private int headerAlignment;

			private int dataAlignment;

			private BOMColumnData columnData;

			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private BOMTable enclosingTable;

			/// <summary>
			/// Builds the property from ID, data type and property type and uses the table's
			/// default alignment for both header and data.
			/// </summary>
			public BOMColumnHeader(BOMTable _enclosing, int index, string propertyID, string
				 displayName, int propertyType, int datatype, double width)
				: this(_enclosing, index, new EngineeringProperty(propertyID, datatype, propertyType
					), displayName, width, _enclosing.defaultAlignment, _enclosing.defaultAlignment, false)
			{
				enclosingTable = _enclosing;
				if (_enclosing == null)
				{
					ObjectImpl.getClass(_enclosing);
				}
			}

			public BOMColumnHeader(BOMTable _enclosing, int index, EngineeringProperty property
				, string displayName, double width)
				: this(_enclosing, index, property, displayName, width, _enclosing.defaultAlignment
					, _enclosing.defaultAlignment, false)
			{
				enclosingTable = _enclosing;
				if (_enclosing == null)
				{
					ObjectImpl.getClass(_enclosing);
				}
			}

			/// <summary>
			/// Builds the property and keeps the given alignments; every constructor ends in the
			/// last one, which registers the header.
			/// </summary>
			public BOMColumnHeader(BOMTable _enclosing, int index, string propertyID, string
				 displayName, int propertyType, int datatype, double width, int headerAlignment
				, int dataAlignment, bool alwaysAdd)
				: this(_enclosing, index, new EngineeringProperty(propertyID, datatype, propertyType
					), displayName, width, headerAlignment, dataAlignment, alwaysAdd)
			{
				enclosingTable = _enclosing;
				if (_enclosing == null)
				{
					ObjectImpl.getClass(_enclosing);
				}
			}

			/// <summary>
			/// Copies ID, data type and property type out of the property, a null display name
			/// becoming empty. The header appends itself when alwaysAdd is set or index is at or
			/// beyond the column count, and otherwise inserts itself at index.
			/// </summary>
			public BOMColumnHeader(BOMTable _enclosing, int index, EngineeringProperty property
				, string displayName, double width, int headerAlignment, int dataAlignment, bool
				 alwaysAdd)
			{
				enclosingTable = _enclosing;
				if (_enclosing == null)
				{
					ObjectImpl.getClass(_enclosing);
				}
				this.property = property;
				this.propertyID = property.getID();
				this.dataType = property.getDataType();
				this.propertyType = property.getPropertyType();
				this.displayName = (displayName != null) ? displayName : "";
				this.width = width;
				this.headerAlignment = headerAlignment;
				this.dataAlignment = dataAlignment;
				if (alwaysAdd || index >= _enclosing.columns.size())
				{
					_enclosing.columns.add(this);
				}
				else
				{
					_enclosing.columns.insert(index, this);
				}
			}

			/// <summary>
			/// Returns a BOMColumnData built from a clone of the property and the current display
			/// name.
			/// </summary>
			public virtual BOMColumnData getColumnData()
			{
				BOMColumnData column = new BOMColumnData((EngineeringProperty)property.MemberwiseClone
					(), displayName);
				return column;
			}

			public virtual int getDataAlignment()
			{
				return dataAlignment;
			}

			public virtual int getDataType()
			{
				return dataType;
			}

			public virtual string getDisplayName()
			{
				return StringImpl.createString(displayName);
			}

			public virtual int getHeaderAlignment()
			{
				return headerAlignment;
			}

			public virtual string getPropertyID()
			{
				return StringImpl.createString(propertyID);
			}

			public virtual int getPropertyType()
			{
				return propertyType;
			}

			public virtual double getWidth()
			{
				return this.width;
			}

			/// <summary>
			/// The XOR with true negates the hidden flag.
			/// </summary>
			public virtual bool isVisible()
			{
				bool flip = true;
				return isHidden ^ flip;
			}

			[JavaFlags(0)]
			public virtual void hide()
			{
				isHidden = true;
			}

			[JavaFlags(0)]
			public virtual void unHide()
			{
				isHidden = false;
			}

			[JavaFlags(0)]
			public virtual void setDataAlignment(int dataAlignment)
			{
				this.dataAlignment = dataAlignment;
			}

			[JavaFlags(0)]
			public virtual void setDisplayName(string displayName)
			{
				this.displayName = displayName;
			}

			[JavaFlags(0)]
			public virtual void setHeaderAlignment(int headerAlignment)
			{
				this.headerAlignment = headerAlignment;
			}

			[JavaFlags(0)]
			public virtual void setWidth(double width)
			{
				this.width = width;
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// One cell. value is what is shown; a non-null originalValue means the cell was overridden
		/// and holds the value it replaced. The constructor and setValue turn every whitespace
		/// character into a space, while setValueOriginal stores its argument as given.
		/// </summary>
		[Serializable]
		[JavaFlags(33)]
		[InnerAttribute]
		public class BOMDataCell
		{
			private string value;

			private string originalValue;

			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private BOMTable enclosingTable;

			public BOMDataCell(BOMTable _enclosing, string value)
				: this(_enclosing, value, null)
			{
				enclosingTable = _enclosing;
				if (_enclosing == null)
				{
					ObjectImpl.getClass(_enclosing);
				}
			}

			public BOMDataCell(BOMTable _enclosing, string value, string originalValue)
			{
				BOMTable.BOMDataCell __ = this;
				enclosingTable = _enclosing;
				if (_enclosing == null)
				{
					ObjectImpl.getClass(_enclosing);
				}
				this.value = __.getPrintableString(value);
				this.originalValue = __.getPrintableString(originalValue);
			}

			public virtual string getValue()
			{
				return StringImpl.createString(this.value);
			}

			public virtual string getValueOriginal()
			{
				string originalValue;
				if (this.originalValue != null)
				{
					originalValue = StringImpl.createString(this.originalValue);
				}
				else
				{
					originalValue = null;
				}
				return originalValue;
			}

			public virtual void setValue(string value)
			{
				BOMTable.BOMDataCell __ = this;
				this.value = __.getPrintableString(value);
			}

			public virtual void setValueOriginal(string value)
			{
				originalValue = value;
			}

			/// <summary>
			/// Null stays null; each whitespace character becomes one space. Example: a tab between
			/// a and b and a newline before c give "a b c".
			/// </summary>
			private string getPrintableString(string value)
			{
				string output;
				if (value == null)
				{
					output = null;
				}
				else
				{
					StringBuffer buffer = new StringBuffer();
					for (int i = 0; i < StringImpl.length(value); i++)
					{
						if (Character.isWhitespace(StringImpl.charAt(value, i)))
						{
							buffer.append(' ');
						}
						else
						{
							buffer.append(StringImpl.charAt(value, i));
						}
					}
					output = buffer.ToString();
				}
				return output;
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// One row: its cells in column order, its record ID, its part version, and its user,
		/// deletable, hidden and height settings. Its item number lives in the table's
		/// idToItemNumMap, not in the record.
		/// </summary>
		[InnerAttribute]
		[JavaFlags(33)]
		[JavaInterfaces("1;com/renvonix/BOM/IBOMRecord;")]
		public class BOMRecord : ReplicatableObject, IBOMRecord
		{
			private SList fields = new SList();

			private bool userRecord;

			private bool deletable;

			private BOMRecordID recordID;

			private bool isHidden = false;

			private double rowHeight;

			private RepositoryVersionReference constituentRef = null;

			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private BOMTable enclosingTable;

			/// <summary>
			/// Builds one cell per column: from values when given, otherwise empty except the
			/// item-number column, which gets the item number. The record ID is made from the part
			/// version and configuration. The record then adds itself to the table, so a
			/// constructed record is always in the table.
			/// </summary>
			public BOMRecord(BOMTable _enclosing, Integer itemNumber, bool userRecord, RepositoryVersionReference
				 partRef, Integer configID, Sequence values, bool isHidden, double rowHeight)
			{
				enclosingTable = _enclosing;
				if (_enclosing == null)
				{
					ObjectImpl.getClass(_enclosing);
				}
				this.userRecord = userRecord;
				this.isHidden = isHidden;
				this.rowHeight = rowHeight;
				this.recordID = new BOMRecordID(partRef, configID);
				this.constituentRef = partRef;
				int itemNumberCol = _enclosing.getItemNumberColumnIndex();
				for (int i = 0; i < _enclosing.columns.size(); i++)
				{
					string value = "";
					if (values != null)
					{
						// values must hold at least as many elements as there are columns.
						value = values.at(i).ToString();
					}
					else if (i == itemNumberCol)
					{
						value = StringImpl.createString(itemNumber.ToString());
					}
					fields.add(new BOMTable.BOMDataCell(_enclosing, value));
				}
				// Position records.size() appends; position 0 puts the row at the top of an
				// inverted table.
				_enclosing.addRecordToTable(this, partRef, itemNumber, configID, !_enclosing.tableInverted
					 ? _enclosing.records.size() : 0);
			}

			/// <summary>
			/// Rebuilds a record around an existing record ID and cell objects; the cells are used
			/// as given, so their count should match the columns. It also adds itself to the table.
			/// </summary>
			public BOMRecord(BOMTable _enclosing, Integer itemNumber, bool userRecord, RepositoryVersionReference
				 constituentRef, BOMRecordID bomRecordID, Integer configID, Sequence values, bool
				 isHidden, double rowHeight)
			{
				enclosingTable = _enclosing;
				if (_enclosing == null)
				{
					ObjectImpl.getClass(_enclosing);
				}
				this.userRecord = userRecord;
				this.isHidden = isHidden;
				this.rowHeight = rowHeight;
				this.recordID = bomRecordID;
				this.constituentRef = constituentRef;
				int itemNumberCol = _enclosing.getItemNumberColumnIndex();
				fields = new SList();
				for (int i = 0; i < values.size(); i++)
				{
					BOMTable.BOMDataCell cell = (BOMTable.BOMDataCell)values.at(i);
					fields.add(cell);
				}
				_enclosing.addRecordToTable(this, constituentRef, itemNumber, configID, !_enclosing
					.tableInverted ? _enclosing.records.size() : 0);
			}

			public virtual void debugDump(string prefix)
			{
				if (prefix == null)
				{
					prefix = "";
				}
				System.Console.Out.WriteLine(prefix + ApplicationContext.getShortClassNameAndHash(this));
				prefix += "   ";
				System.Console.Out.WriteLine(prefix + "deletable: " + deletable);
				System.Console.Out.WriteLine(prefix + "isHidden:  " + isHidden);
				if (constituentRef != null)
				{
					System.Console.Out.WriteLine(prefix + "constituentRef ... ");
					constituentRef.debugDump(prefix + "   ");
				}
				else
				{
					System.Console.Out.WriteLine(prefix + "constituentRef = null ");
				}
				if (recordID != null)
				{
					System.Console.Out.WriteLine(prefix + "recordID ... ");
					recordID.debugDump(prefix + "   ");
				}
				else
				{
					System.Console.Out.WriteLine(prefix + "recordID = null ");
				}
			}

			/// <summary>
			/// Data alignment of each column in column order, hidden ones left out when asked.
			/// </summary>
			public virtual int[] getAlignments(bool onlyVisibleCells)
			{
				Sequence columnHeaders = this.enclosingTable.getColumnHeaders(onlyVisibleCells);
				int[] alignments = new int[columnHeaders.size()];
				int i = 0;
				Enumeration e = columnHeaders.elements();
				while (e.hasMoreElements())
				{
					alignments[i] = ((BOMTable.BOMColumnHeader)e.nextElement()).getDataAlignment();
					i++;
				}
				return alignments;
			}

			public virtual double getHeight()
			{
				return this.rowHeight;
			}

			/// <summary>
			/// Read from the table's map, so it reflects resequencing and item-number edits; null
			/// when the record has no entry.
			/// </summary>
			public virtual string getItemNumber()
			{
				Integer itemNumber = (Integer)this.enclosingTable.idToItemNumMap.get(this.recordID);
				return (itemNumber != null) ? itemNumber.ToString() : null;
			}

			/// <summary>
			/// Unlike getItemNumber, this expects an entry; a missing one leaves a null on which
			/// intValue fails.
			/// </summary>
			public virtual int getItemNumberIntValue()
			{
				int itemNumberIntValue = ((Integer)this.enclosingTable.idToItemNumMap.get(this.recordID)).intValue
					();
				return itemNumberIntValue;
			}

			/// <summary>
			/// Null for a column index beyond the row's cells.
			/// </summary>
			public virtual string getValue(int columnIndex)
			{
				string _return;
				if (columnIndex < fields.size())
				{
					BOMTable.BOMDataCell cell = (BOMTable.BOMDataCell)this.fields.at(columnIndex);
					string value = cell.getValue();
					_return = value;
				}
				else
				{
					_return = null;
				}
				return _return;
			}

			public virtual string getValueOriginal(int columnIndex)
			{
				BOMTable.BOMDataCell cell = getCell(columnIndex);
				return (cell == null) ? null : cell.getValueOriginal();
			}

			/// <summary>
			/// Cell values in column order, skipping cells whose column is hidden when asked; cells
			/// with no matching header are always kept.
			/// </summary>
			public virtual Sequence getValues(bool onlyVisibleCells)
			{
				Sequence values = new Array();
				Enumeration e = fields.elements();
				int i = 0;
				while (e.hasMoreElements())
				{
					BOMTable.BOMDataCell cell = (BOMTable.BOMDataCell)e.nextElement();
					int columnIndex = i++;
					if (onlyVisibleCells && columnIndex < this.enclosingTable.columns.size() && !((BOMTable.BOMColumnHeader
						)this.enclosingTable.columns.at(columnIndex)).isVisible())
					{
						continue;
					}
					values.add(cell.getValue());
				}
				return values;
			}

			public virtual Sequence getCells(bool onlyVisibleCells)
			{
				Sequence values = new Array();
				Enumeration e = fields.elements();
				while (e.hasMoreElements())
				{
					values.add((BOMTable.BOMDataCell)e.nextElement());
				}
				return values;
			}

			public virtual bool isDeletable()
			{
				return this.deletable;
			}

			public virtual bool isVisible()
			{
				bool flip = true;
				return this.isHidden ^ flip;
			}

			public virtual bool isUserRecord()
			{
				return this.userRecord;
			}

			public virtual BOMRecordID getBOMRecordID()
			{
				return this.recordID;
			}

			public virtual RepositoryVersionReference getConstituentRef()
			{
				return this.constituentRef;
			}

			public virtual void hide()
			{
				isHidden = true;
			}

			/// <summary>
			/// User edit of one cell; returns the previous value, or null when the column is beyond
			/// the row's cells. For data type 3 columns, and for columns without bit 16 on
			/// generated rows, the first edit saves the prior value as the original, and editing
			/// back to it clears the override. Example: generated Steel, edit to Brass saves Steel;
			/// a later edit to Steel clears the original.
			/// </summary>
			public virtual string modifyCellValue(int columnIndex, string value)
			{
				string _return;
				if (columnIndex < fields.size())
				{
					BOMTable.BOMDataCell cell = (BOMTable.BOMDataCell)this.fields.at(columnIndex);
					string currentValue = cell.getValue();
					string originalValue = cell.getValueOriginal();
					int propertyType = ((BOMTable.BOMColumnHeader)this.enclosingTable.columns.at(columnIndex)).getPropertyType
						();
					int dataType = ((BOMTable.BOMColumnHeader)this.enclosingTable.columns.at(columnIndex)).getDataType
						();
					if (dataType == 3 || ((propertyType & 16) == 0 && !userRecord))
					{
						if (originalValue == null)
						{
							cell.setValueOriginal(currentValue);
						}
						else if (originalValue.Equals(value))
						{
							cell.setValueOriginal(null);
						}
					}
					cell.setValue(value);
					// An edit to the item-number column must parse as an integer; the new number
					// goes into idToItemNumMap, and entries under the record's part key with the
					// same configuration are pointed at this record's ID.
					if (columnIndex == this.enclosingTable.getItemNumberColumnIndex())
					{
						Integer newItemNum = new Integer(value);
						Enumeration ids = this.enclosingTable.items.keys(this.recordID);
						if (ids.hasMoreElements())
						{
							Range ir = this.enclosingTable.items.equalRange(ids.nextElement());
							HashMapIterator it = (HashMapIterator)ir.begin;
							HashMapIterator end = (HashMapIterator)ir.end;
							while (!it.Equals(end))
							{
								BOMRecordID id = (BOMRecordID)it.value();
								if (id.getConfigID().Equals(this.recordID.getConfigID()))
								{
									// If the config IDs match.
									it.value(this.recordID);
								}
								it.advance();
							}
						}
						this.enclosingTable.idToItemNumMap.put(this.recordID, newItemNum);
					}
					_return = currentValue;
				}
				else
				{
					_return = null;
				}
				return _return;
			}

			public virtual void setDesignVersion(RepositoryVersionReference constituentRef)
			{
				this.constituentRef = constituentRef;
			}

			/// <summary>
			/// Sets a generated value and clears any override on the cell, unlike modifyCellValue;
			/// ignored beyond the row's cells.
			/// </summary>
			public virtual void setValue(int columnIndex, string value)
			{
				if (columnIndex < fields.size())
				{
					BOMTable.BOMDataCell cell = (BOMTable.BOMDataCell)this.fields.at(columnIndex);
					cell.setValue(value);
					cell.setValueOriginal(null);
				}
			}

			/// <summary>
			/// Changes only the saved original, leaving the shown value; ignored beyond the row's
			/// cells.
			/// </summary>
			public virtual void setValueOriginal(int columnIndex, string value)
			{
				if (columnIndex < fields.size())
				{
					BOMTable.BOMDataCell cell = (BOMTable.BOMDataCell)this.fields.at(columnIndex);
					cell.setValueOriginal(value);
				}
			}

			public virtual void unhide()
			{
				isHidden = false;
			}

			[JavaFlags(0)]
			public virtual void appendCell(BOMTable.BOMDataCell cell)
			{
				fields.add(cell);
			}

			[JavaFlags(0)]
			public virtual BOMTable.BOMDataCell getCell(int index)
			{
				// No range check here; callers pass an existing cell position.
				return (BOMTable.BOMDataCell)this.fields.at(index);
			}

			[JavaFlags(0)]
			public virtual void insertCell(int index, BOMTable.BOMDataCell cell)
			{
				fields.insert(index, cell);
			}

			[JavaFlags(0)]
			public virtual void setDeletable(bool isDeletable)
			{
				deletable = isDeletable;
			}

			[JavaFlags(0)]
			public virtual void setRowHeight(double rowHeight)
			{
				this.rowHeight = rowHeight;
			}

			[JavaFlags(0)]
			public virtual BOMTable.BOMDataCell removeCell(int index)
			{
				return (BOMTable.BOMDataCell)this.fields.remove(index);
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public override object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Per-pair test used by traverseConstituents. execute answers with RETURN_TRUE (0),
		/// RETURN_FALSE (1) or CONTINUE (2), and the traversal only singles out RETURN_TRUE,
		/// stopping with true on it.
		/// </summary>
		[InnerAttribute]
		[JavaFlags(1058)]
		public abstract class VersionCheckPredicate
		{
			[JavaFlags(16)]
			public readonly int RETURN_TRUE;

			[JavaFlags(16)]
			public readonly int RETURN_FALSE;

			[JavaFlags(16)]
			public readonly int CONTINUE;

			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private BOMTable enclosingTable;

			public abstract int execute(RepositoryVersionReference parentReference, RepositoryVersionReference
				 childReference);

			[JavaFlags(2)]
			public VersionCheckPredicate(BOMTable _enclosing)
			{
				enclosingTable = _enclosing;
				if (_enclosing == null)
				{
					ObjectImpl.getClass(_enclosing);
				}
				RETURN_TRUE = 0;
				RETURN_FALSE = 1;
				CONTINUE = 2;
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Puts one deleted column back at its old position, gives every row its saved cell back in
		/// idToRecordMap's enumeration order, and reruns update when the column was a
		/// configuration-name column, as deleteColumns did on removal.
		/// </summary>
		[InnerAttribute]
		[JavaFlags(32)]
		public class DeleteColumnRestorer : Restorer
		{
			public override void restore()
			{
				// The header goes back first so header and cell positions agree once the cells are
				// inserted.
				this._enclosing.columns.insert(this.columnPosition, this.column);
				Enumeration cells = this.removedCells.elements();
				Enumeration recs = this._enclosing.idToRecordMap.elements();
				while (recs.hasMoreElements())
				{
					((BOMTable.BOMRecord)recs.nextElement()).insertCell(this.columnPosition, (BOMTable.BOMDataCell
						)cells.nextElement());
				}
				if (this.column.getPropertyID().Equals("ID_CONFIGURATION_NAME") || this.column.getPropertyID
					().Equals("ID_PART_CONFIGURATION_NAME"))
				{
					this._enclosing.update(this.userContext, this.bomSession, false);
				}
			}

			public DeleteColumnRestorer(BOMTable _enclosing, int columnPosition, BOMTable.BOMColumnHeader
				 column, Sequence removedCells, UserContext userContext, IEngineeringSession bomSession
				)
			{
				this._enclosing = _enclosing;
				this.columnPosition = columnPosition;
				this.column = column;
				this.removedCells = removedCells;
				this.userContext = userContext;
				this.bomSession = bomSession;
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public override object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}

			private readonly BOMTable _enclosing;

			private readonly int columnPosition;

			private readonly BOMTable.BOMColumnHeader column;

			private readonly Sequence removedCells;

			private readonly UserContext userContext;

			private readonly IEngineeringSession bomSession;
		}

		/// <summary>
		/// Puts a deleted row back at its saved position with its old part and item number through
		/// addRecordToTable; the record object is the one that was removed, so its cells and ID are
		/// unchanged.
		/// </summary>
		[InnerAttribute]
		[JavaFlags(32)]
		public class DeleteRecordRestorer : Restorer
		{
			public override void restore()
			{
				this._enclosing.addRecordToTable(this.rec, this.partRef, this.itemNumber, null, this.recordPosition
					);
			}

			public DeleteRecordRestorer(BOMTable _enclosing, BOMTable.BOMRecord rec, RepositoryVersionReference
				 partRef, Integer itemNumber, int recordPosition)
			{
				this._enclosing = _enclosing;
				this.rec = rec;
				this.partRef = partRef;
				this.itemNumber = itemNumber;
				this.recordPosition = recordPosition;
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public override object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}

			private readonly BOMTable _enclosing;

			private readonly BOMTable.BOMRecord rec;

			private readonly RepositoryVersionReference partRef;

			private readonly Integer itemNumber;

			private readonly int recordPosition;
		}

		/// <summary>
		/// Undo puts columns back into originalOrder, deletes the columns setColumns added and
		/// keeps their restorers for redo, restores old display names, then runs the deletion
		/// restorers to bring deleted columns back. Redo deletes those columns again, reapplies the
		/// new names, reruns the saved restorers to reinsert the added columns, and moves columns
		/// into newOrder. undo flips after each call.
		/// </summary>
		[InnerAttribute]
		[JavaFlags(32)]
		public class SetColumnsRestorer : Restorer
		{
			private Sequence redoRestorers;

			[JavaFlags(0)]
			public bool undo = true;

			public override void restore()
			{
				if (this.undo)
				{
					int index = 0;
					java.util.Enumeration originalOrderEnum = this.originalOrder.elements();
					while (originalOrderEnum.hasMoreElements())
					{
						string origPropID = originalOrderEnum.nextElement().ToString();
						string propIDAtIndex = ((BOMTable.BOMColumnHeader)this._enclosing.columns.at(index)).getPropertyID
							();
						if (!propIDAtIndex.Equals(origPropID) && this._enclosing.getColumnIndex(origPropID) != -
							1)
						{
							this._enclosing.moveColumn(this._enclosing.getColumnIndex(origPropID), index);
						}
						index++;
					}
					// The restorers from this deletion are what redo runs to bring the added
					// columns back.
					this.redoRestorers = this._enclosing.deleteColumns(this.userContext, this.columnsToAdd, 
						this.bomSession);
					Enumeration cols = this.columnsRenamedToBe.elements();
					Enumeration names = this.columnsRenamedFrom.elements();
					while (cols.hasMoreElements())
					{
						((BOMTable.BOMColumnHeader)cols.nextElement()).setDisplayName(names.nextElement()
							.ToString());
					}
					Enumeration colRestorerEnum = this.colRestorers.elements();
					while (colRestorerEnum.hasMoreElements())
					{
						((Restorer)colRestorerEnum.nextElement()).restore();
					}
					this.undo = false;
				}
				else
				{
					this._enclosing.deleteColumns(this.userContext, this.deletedColumns, this.bomSession);
					Enumeration cols = this.columnsRenamedToBe.elements();
					Enumeration names = this.columnsRenamedTo.elements();
					while (cols.hasMoreElements())
					{
						((BOMTable.BOMColumnHeader)cols.nextElement()).setDisplayName(names.nextElement()
							.ToString());
					}
					Enumeration restorerEnum = this.redoRestorers.elements();
					while (restorerEnum.hasMoreElements())
					{
						((Restorer)restorerEnum.nextElement()).restore();
					}
					int index = 0;
					java.util.Enumeration newOrderEnum = this.newOrder.elements();
					while (newOrderEnum.hasMoreElements())
					{
						string newPropID = newOrderEnum.nextElement().ToString();
						string propIDAtIndex = ((BOMTable.BOMColumnHeader)this._enclosing.columns.at(index)).getPropertyID
							();
						if (!propIDAtIndex.Equals(newPropID) && this._enclosing.getColumnIndex(newPropID) != -1
							)
						{
							this._enclosing.moveColumn(this._enclosing.getColumnIndex(newPropID), index);
						}
						index++;
					}
					this.undo = true;
				}
			}

			public SetColumnsRestorer(BOMTable _enclosing, Sequence originalOrder, UserContext userContext
				, Sequence columnsToAdd, IEngineeringSession bomSession, Sequence columnsRenamedToBe
				, Sequence columnsRenamedFrom, Sequence colRestorers, Sequence deletedColumns, Sequence
				 columnsRenamedTo, Sequence newOrder)
			{
				this._enclosing = _enclosing;
				this.originalOrder = originalOrder;
				this.userContext = userContext;
				this.columnsToAdd = columnsToAdd;
				this.bomSession = bomSession;
				this.columnsRenamedToBe = columnsRenamedToBe;
				this.columnsRenamedFrom = columnsRenamedFrom;
				this.colRestorers = colRestorers;
				this.deletedColumns = deletedColumns;
				this.columnsRenamedTo = columnsRenamedTo;
				this.newOrder = newOrder;
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public override object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}

			private readonly BOMTable _enclosing;

			private readonly Sequence originalOrder;

			private readonly UserContext userContext;

			private readonly Sequence columnsToAdd;

			private readonly IEngineeringSession bomSession;

			private readonly Sequence columnsRenamedToBe;

			private readonly Sequence columnsRenamedFrom;

			private readonly Sequence colRestorers;

			private readonly Sequence deletedColumns;

			private readonly Sequence columnsRenamedTo;

			private readonly Sequence newOrder;
		}

		/// <summary>
		/// Swaps the row order between the order before sort and the sorted order, together with
		/// the sort column and direction. The sorted order is copied on the first undo, since sort
		/// kept only the old one; later calls alternate.
		/// </summary>
		[InnerAttribute]
		[JavaFlags(32)]
		public class SortRestorer : Restorer
		{
			private Sequence newRecords;

			private bool undo = true;

			public override void restore()
			{
				if (this.undo)
				{
					if (this.newRecords == null)
					{
						this.newRecords = new Array();
						Copying.copy(this._enclosing.records, this.newRecords);
					}
					// The list object is cleared and refilled, not replaced, so every holder of
					// the table's records list sees the change.
					this._enclosing.records.clear();
					Copying.copy(this.oldRecords, this._enclosing.records);
					this._enclosing.sortColumnIndex = this.old_sortColumnIndex;
					this._enclosing.sortAscending = this.old_sortAscending;
					this.undo = false;
				}
				else
				{
					this._enclosing.records.clear();
					Copying.copy(this.newRecords, this._enclosing.records);
					this._enclosing.sortColumnIndex = this.new_sortColumnIndex;
					this._enclosing.sortAscending = this.new_sortAscending;
					this.undo = true;
				}
			}

			public SortRestorer(BOMTable _enclosing, Sequence oldRecords, int old_sortColumnIndex
				, bool old_sortAscending, int new_sortColumnIndex, bool new_sortAscending)
			{
				this._enclosing = _enclosing;
				this.oldRecords = oldRecords;
				this.old_sortColumnIndex = old_sortColumnIndex;
				this.old_sortAscending = old_sortAscending;
				this.new_sortColumnIndex = new_sortColumnIndex;
				this.new_sortAscending = new_sortAscending;
				this.newRecords = null;
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public override object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}

			private readonly BOMTable _enclosing;

			private readonly Sequence oldRecords;

			private readonly int old_sortColumnIndex;

			private readonly bool old_sortAscending;

			private readonly int new_sortColumnIndex;

			private readonly bool new_sortAscending;
		}
	}
}
