using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
namespace com.renvonix.resources.editor
{
	using HashMap = com.fenvovio.jgl.HashMap;
	using IResources = com.renvonix.executive.locale.resources.IResources;
	using Selection = com.renvonix.utils.Selection;
	using Alerter = com.renvonix.utils.Alerter;
	using ApplicationContext = com.renvonix.utils.ApplicationContext;
	using ChangeContext = com.renvonix.utils.ChangeContext;
	using ChangeItem = com.renvonix.utils.ChangeItem;
	using ExtendedObservable = com.renvonix.utils.ExtendedObservable;
	using Profile = com.renvonix.utils.Profile;
	using StandardChangeAlerter = com.renvonix.utils.StandardChangeAlerter;
	using StandardRemoveItem = com.renvonix.utils.StandardRemoveItem;
	using IBusyBodyContextObject = com.renvonix.utils.IBusyBodyContextObject;
	using IStandardChangeHandler = com.renvonix.utils.IStandardChangeHandler;
	using NumberFormatter = com.renvonix.utils.NumberFormatter;
	using Restorer = com.renvonix.utils.Restorer;
	using StringUtil = com.renvonix.utils.StringUtil;
	using List = com.ms.wfc.util.List;
	using IEnumerator = com.ms.wfc.util.IEnumerator;
	using com.renvonix.utils;
	using com.ms.wfc.io;
	using com.fenvovio.jgl;
	using com.fenvovio.jgl.algorithms;
	using com.renvonix.executive.locale;
	using com.renvonix.executive.locale.resources;
	
	public class StringTable:ExtendedObservable, IStandardChangeHandler, java.util.Observer, IResources
	{
		/// <summary>
		/// Column 0 is the source text and column 1 the destination text; these values select the
		/// column in getColumnName, reloadDestinationResources and the comparator's getValue calls.
		/// </summary>
		public const int SOURCE_LANG_COL_INDEX = 0;
		public const int DESTINATION_LANG_COL_INDEX = 1;
		
		//Array containing resource keys in the order they appear in the table.
		private com.fenvovio.jgl.Array records = new com.fenvovio.jgl.Array();
		
		//SOURCE
		//^^^^^^
		//Access key for source resource file.
		private com.renvonix.executive.locale.LocaleCode sourceLocaleCode;
		
		//Contains source (English) text tied to resource ids.
		private com.fenvovio.jgl.HashMap sourceMap;
		
		//Version stamp for English resources.
		private int sourceVersion;

		//*** Note that the source information is scant since all information
		//is contained in the English resource. There might be information in the
		//source file that is no longer present in the destination file, that is why
		//I have not brought over anything other than the id and source text.

		//DESTINATION
		//^^^^^^^^^^^
		//Access key for destination resource file.
		private com.renvonix.executive.locale.LocaleCode destinationLocaleCode;

		//Contains translations fir the source text, also tied to resource ids.
		private com.fenvovio.jgl.HashMap destinationMap;

		//Version stamp in destination resource file.
		private int destinationVersion;

		//For quick lookups.
		private com.renvonix.utils.StandardChangeAlerter alerter = new com.renvonix.utils.StandardChangeAlerter();
		
		/// <summary>
		/// Owns the StringRecord objects keyed by resource id, while records holds only the ids in
		/// row order, so the two must change together, as addRecordToTable and
		/// removeRecordFromTable do.
		/// </summary>
		private com.fenvovio.jgl.HashMap idToRecordMap = new com.fenvovio.jgl.HashMap();
		/// <summary>
		/// Undo/redo history; the constructor adds this table as its observer, so update runs
		/// whenever it notifies.
		/// </summary>
		private com.renvonix.utils.ChangeContext changes = new com.renvonix.utils.ChangeContext();
		
		/// <summary>
		/// Row index of the most recent cell edit, set by setCellValueInternal, passed to
		/// noteChanges in update and then cleared; null means there is no single row to report.
		/// </summary>
		private java.lang.Integer lastRowChanged;
		
		/// <summary>
		/// Current sort state read by RecordComparator while sorting; sortInternal sets it and
		/// SortRestorer switches it back and forth on undo and redo.
		/// </summary>
		private bool sortAscending = true;
		private int sortColumnIndex = 0;
		/// <summary>
		/// Built in the constructor with a back reference to this table, because the comparator
		/// receives ids, looks up their records and reads sortColumnIndex and sortAscending at
		/// comparison time.
		/// </summary>
		private readonly com.fenvovio.jgl.BinaryPredicate sortPredicate;
		
		/// <summary>
		/// Progress-reporting key; while it is null, deleteRecordsInternal shows no progress,
		/// whatever the number of records.
		/// </summary>
		private com.renvonix.utils.IBusyBodyContextObject busyBodyKey;

		/// <summary>
		/// Profile for the destination language, read from disk in the constructor and written by
		/// saveProfile; it stores the two maps below under DELETED_RECORDS_KEY and
		/// SOURCE_RECORDS_KEY.
		/// </summary>
		private com.renvonix.utils.Profile languageProfile;
		// this map contains source strings that have been deleted from en.res.
		private com.fenvovio.jgl.HashMap deletedRecordIDsMap;

		// this map contains the original source strings (from en.res) that the translation has been made off.
		private com.fenvovio.jgl.HashMap originalSourceMap;
		/// <summary>
		/// Keys inside the profile object, and the suffix appended to the destination locale's
		/// three-letter code in getLanguageProfileFilePath.
		/// </summary>
		const System.String DELETED_RECORDS_KEY = "Deleted Records";
		const System.String SOURCE_RECORDS_KEY = "Source Records";
		const System.String PROFILE_EXTENSION = ".profile";
		
		/// <summary>
		/// Resource ids removed from both maps in the constructor, so they never become rows, are
		/// absent from getSourceMap, and are never marked deleted by setRecordsInternal.
		/// </summary>
		private static readonly string[] specialCaseStrings = new string[] { "RESOURCE_LANGUAGE", "DOM_CENTIMETER", "DOM_CENTIMETER_1", "DOM_CIRCLE", "DOM_CIRCLES", "DOM_CM", "DOM_CM_1", "DOM_DECIMETER", "DOM_DECIMETERS", "DOM_DEG_1", "DOM_DEGREE", "DOM_DEGREE_1", "DOM_DEGREES", "DOM_DEGREES_1", "DOM_DEKAMETER", "DOM_DEKAMETER_1", "DOM_DEKAMETER_2", "DOM_DEKAMETERS", "DOM_FEET", "DOM_FOOT", "DOM_FT", "DOM_FT_1", "DOM_FURLONG", "DOM_FURLONGS", "DOM_GRADE", "DOM_GRADES", "DOM_GRAM", "DOM_GRAMS", "DOM_GRAMS_1", "DOM_GRAMS_2", "DOM_GRAMS_3", "DOM_HECTOMETER", "DOM_HECTOMETER_1", "DOM_HECTOMETER_2", "DOM_HECTOMETERS_2", "DOM_INCH", "DOM_INCHES", "DOM_INCHES_1", "DOM_INCHES_2", "DOM_INCHES_3", "DOM_KG", "DOM_KG_1", "DOM_KILOGRAM", "DOM_KILOGRAMS", "DOM_KILOMETER", "DOM_KILOMETERS", "DOM_KM", "DOM_KM_1", "DOM_LB", "DOM_LB_1", "DOM_LBS", "DOM_LBS_1", "DOM_METER", "DOM_METERS", "DOM_METERS_1", "DOM_METERS_2", "DOM_MICROMETER", "DOM_MICROMETER_1", "DOM_MIL", "DOM_MILE", "DOM_MILES", "DOM_MILLIMETER", "DOM_MILLIMETER_1", "DOM_MILS", "DOM_MIN", "DOM_MIN_1", "DOM_MINUTE", "DOM_MINUTES", "DOM_MM", "DOM_MM_1", "DOM_NA", "DOM_NANOMETER", "DOM_NANOMETERS", "DOM_NAUTICAL_MILE", "DOM_NAUTICAL_MILES", "DOM_OCTANT", "DOM_OCTANTS", "DOM_POINTS", "DOM_POUND", "DOM_QUADRANT", "DOM_QUADRANTS", "DOM_RAD", "DOM_RAD_1", "DOM_RADIAN", "DOM_RADIANS", "DOM_RADS", "DOM_REVOLUTION", "DOM_REVOLUTION_1", "DOM_SEC", "DOM_SEC_1", "DOM_SECOND", "DOM_SECONDS", "DOM_SEXTANT", "DOM_SEXTANTS", "DOM_TURN", "DOM_TURNS", "DOM_UNKNOWN", "DOM_YARD", "DOM_YARDS", "SERVER_AD_BENDREL", "SERVER_AD_BENDREL_1", "SERVER_AD_BENDREL_2", "SERVER_AD_GLOBALB", "SERVER_AD_KFACTOR", "SERVER_AD_MINIMUM", "SERVER_AD_THICKNE", "SERVER_CM", "SERVER_FEET_SYMBOL", "SERVER_FT", "SERVER_IN", "SERVER_INCHES_SYMBOL", "SERVER_M", "SERVER_MM" };
		
		/// <summary>
		/// The profile is read before any record is built, because its deleted map and
		/// original-source map decide which rows appear and which are flagged as source-changed.
		/// </summary>
		public StringTable(LocaleCode sourceLocaleCode, HashMap sourceMap, int sourceVersion, LocaleCode destinationLocaleCode, HashMap destinationMap, int destinationVersion)
		{
			sortPredicate = new RecordComparator(this);

			//SOURCE
			this.sourceLocaleCode = sourceLocaleCode;
			this.sourceMap = sourceMap;
			this.sourceVersion = sourceVersion;
			
			//DESTINATION
			this.destinationLocaleCode = destinationLocaleCode;
			this.destinationMap = destinationMap;
			this.destinationVersion = destinationVersion;
			
			// The ids are removed from the caller's own map objects, which are also kept in
			// sourceMap and destinationMap, so the caller sees the maps without them too.
			for (int i = 0; i < specialCaseStrings.Length; i++)
			{
				System.String specialCaseString = specialCaseStrings[i];
				sourceMap.remove(specialCaseString);
				destinationMap.remove(specialCaseString);
			}
			
			// readLanguageProfile returns an empty Profile when the file is new or unreadable, so
			// both lookups below may give null.
			languageProfile = readLanguageProfile();
			
			deletedRecordIDsMap = (HashMap) languageProfile.getValue(DELETED_RECORDS_KEY);
			if (deletedRecordIDsMap == null)
			{
				deletedRecordIDsMap = new HashMap();
			}
			// A missing original-source map is seeded from the current source map, so on a first
			// run the comparison below finds no record whose source has changed.
			originalSourceMap = (HashMap) languageProfile.getValue(SOURCE_RECORDS_KEY);
			if (originalSourceMap == null)
			{
				originalSourceMap = (HashMap) sourceMap.MemberwiseClone();
			}
			
			//Sort them in the order the are at with the add method.
			java.util.Enumeration enumeration = sourceMap.keys();
			// Records are first filled in the map's enumeration order; sortTranslatedInternal at
			// the end replaces that order.
			while (enumeration.hasMoreElements())
			{
				System.String resourceID = ((System.String) enumeration.nextElement());
				System.Object sourceString = sourceMap.get(resourceID);
				// Non-string source values are skipped and never become rows.
				if (sourceString is System.String)
				{
					System.String destinationString = (System.String) destinationMap.get(resourceID);
					
					//If it is not in the destination file, use the source string instead.
					if (destinationString == null)
					{
						// An id with no translation shows the source text in the destination
						// column.
						destinationString = (System.String) sourceString;
					}
					
					StringRecord record = new StringRecord(resourceID, (System.String) sourceString, destinationString);
					
					// A record deleted earlier stays hidden only while its source text is
					// unchanged: deleted with "Open" and still "Open", it is skipped; now "Open
					// file", it comes back as a row, leaves the deleted map and is flagged as
					// source-changed.
					System.String deletedSource = (System.String) deletedRecordIDsMap.get(resourceID);
					if (deletedSource != null)
					{
						if (deletedSource.Equals(sourceString))
						{
							continue;  // do not add the record if it was already deleted!
						}
						else
						{
							deletedRecordIDsMap.remove(resourceID);
							record.setSourceChanged(true);
						}
					}
					
					//Populate the idToRecordMap
					idToRecordMap.add(resourceID, record);
					
					//Populate the array of StringRecord references.
					records.add(resourceID);
					
					// Ids seen for the first time take their current text as the original; for
					// known ids, a different original flags the record, which
					// sortTranslatedInternal puts in the first band unless the record counts as
					// translated.
					System.String originalSource = (System.String) originalSourceMap.get(resourceID);
					if (originalSource == null)
					{
						originalSourceMap.add(resourceID, sourceString);
					}
					else
					{
						if (!originalSource.Equals(sourceString))
						{
							record.setSourceChanged(true);
						}
					}
				}
			}
			
			//PERFORMANCE:
			//Let's have a default sort.  This pushes us to the bottom of the queue.
			sortTranslatedInternal();
			
			//Observe the changes.
			changes.addObserver(this);
			// The initial sort above ran directly rather than through recordChange, so building
			// the table records nothing in changes.
			alerter.setup(null, this);
		}
		/// <summary>
		/// Undo and redo state lives in changes; these methods only forward to it.
		/// </summary>
		public virtual bool canRedo()
		{
			return changes.canRedo();
		}
		public virtual bool canUndo()
		{
			return changes.canUndo();
		}
		public virtual void  resetChanges()
		{
			changes.reset();
		}
		public virtual void  undoChange()
		{
			changes.undo();
		}
		public virtual void  redoChange()
		{
			changes.redo();
		}
		/// <summary>
		/// Called when changes notifies its observers. The alerter is checked first, then the row
		/// from the last cell edit (null after other kinds of change) goes to noteChanges and is
		/// cleared, so the next change does not report it again.
		/// </summary>
		public virtual void update(java.util.Observable observable, System.Object @object)
		{
			//Perform the row propogation all at once.
			alerter.check();
			
			noteChanges(lastRowChanged);
			lastRowChanged = null;
		}
		/// <summary>
		/// Forwards to changes; isDirty does not read this flag but reports canUndo.
		/// </summary>
		public virtual void  clearDirty()
		{
			changes.clearDirty();
		}
		/// <summary>
		/// The indices are positions in the current row order; DeleteRecordsChange stores them and
		/// deleteRecordsInternal reads them.
		/// </summary>
		public virtual void  deleteRecords(int[] recordIndices)
		{
			recordChange(new DeleteRecordsChange(this,recordIndices));
		}
		
		/// <summary>
		/// First moves re-translated records' text into originalSourceMap, then stores both maps in
		/// the profile and writes the file.
		/// </summary>
		public virtual void  saveProfile()
		{
			//update the originalSourceMap
			java.util.Enumeration enumeration = idToRecordMap.elements();
			while (enumeration.hasMoreElements())
			{
				StringRecord record = ((StringRecord) enumeration.nextElement());
				// wasSourceChanged set while isSourceChanged is now false means the flagged record
				// has been dealt with, so its current source text becomes the new baseline and the
				// record is not flagged on the next load.
				if (record.wasSourceChanged == true && record.isSourceChanged == false)
				{
					// record has been changed and re-translated, so lets write over the old original source
					originalSourceMap.put(record.resourceID, record.sourceString);
				}
			}
			
			languageProfile.setValue(DELETED_RECORDS_KEY, deletedRecordIDsMap);
			languageProfile.setValue(SOURCE_RECORDS_KEY, originalSourceMap);
			// A failure while writing is printed to the console and not rethrown, so the caller is
			// not told that the profile was not saved.
			try
			{
				System.String languageProfilePath = getLanguageProfileFilePath();
				FileHelper.writeObjectToFile(languageProfile, languageProfilePath);
			}
			catch (System.Exception t)
			{
				Console.Write(t.StackTrace);
			}
		}
		
		/// <summary>
		/// Header text for a column; any index other than 0 or 1 gives an empty string. The source
		/// version is appended as a plain int, the destination version through NumberFormatter.
		/// </summary>
		public virtual System.String getColumnName(int columnIndex)
		{
			System.String result = "";
			
			switch (columnIndex)
			{
				
				case SOURCE_LANG_COL_INDEX: 
					result = "Source: " + LocaleCode.toLocalizedLanguage(sourceLocaleCode.getThreeLetterCode()) + " [Version: " + sourceVersion + "]";
					break;
				
				case DESTINATION_LANG_COL_INDEX: 
					result = "Destination: " + LocaleCode.toLocalizedLanguage(destinationLocaleCode.getThreeLetterCode()) + " [Version: " + NumberFormatter.formatAsInt(destinationVersion) + "]";
					break;
				
			}
			
			return result;
		}
		
		public virtual com.renvonix.executive.locale.LocaleCode getDestinationLocaleCode()
		{
			return destinationLocaleCode;
		}
		
		public virtual int getDestinationVersion()
		{
			return destinationVersion;
		}
		/// <summary>
		/// Out-of-range rows give null, because getRecord(int) returns null for them.
		/// </summary>
		public virtual System.String getFormattedValue(int rowIndex, int columnIndex)
		{
			StringRecord record = getRecord(rowIndex);
			return (record != null)?record.getFormattedValue(columnIndex):null;
		}
		
		/// <summary>
		/// Looks up the id at that row position in records, then the record in the id map; rows
		/// outside 0 to size-1 give null.
		/// </summary>
		public virtual StringRecord getRecord(int rowIndex)
		{
			if ((rowIndex < 0) || (rowIndex >= records.size()))
				return null;
			else
				return ((StringRecord) idToRecordMap.get(records.at(rowIndex)));
		}
		
		/// <summary> Retreives a record based on the resource id of the record.
		///
		/// </summary>
		/// <param name="resourceID"> Resource id of the desired record.
		/// </param>
		/// <returns> The StringRecord associated with the param resourceID.
		///
		/// </returns>
		public virtual StringRecord getRecord(System.String resourceID)
		{
			return (resourceID != null)?((StringRecord) idToRecordMap.get(resourceID)):null;
		}
		
		public virtual int getRecordCount()
		{
			return records.size();
		}
		
		/// <summary>
		/// Returns a MemberwiseClone of the id array rather than the field itself.
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence getRecordIDs()
		{
			return (Array) records.MemberwiseClone();
		}
		
		/// <summary>
		/// Builds a new sequence of StringRecord objects in the current row order; setRecords uses
		/// it to capture the state that its undo puts back.
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence getRecords()
		{
			Sequence result = new Array();
			java.util.Enumeration enumeration = records.elements();
			while (enumeration.hasMoreElements())
			{
				result.add(idToRecordMap.get(((System.String) enumeration.nextElement())));
			}
			return result;
		}
		
		public virtual com.renvonix.utils.StandardChangeAlerter getStandardChangeAlerter()
		{
			return alerter;
		}
		
		public virtual com.fenvovio.jgl.HashMap getSourceMap()
		{
			return (HashMap) sourceMap.MemberwiseClone();
		}
		
		public virtual int getSourceVersion()
		{
			return sourceVersion;
		}
		
		/// <summary>
		/// Counts over idToRecordMap, so row order does not matter; whether a record is translated
		/// is decided by StringRecord.
		/// </summary>
		public virtual int getTranslatedRecordCount()
		{
			int value = 0;
			java.util.Enumeration enumeration = idToRecordMap.elements();
			while (enumeration.hasMoreElements())
			{
				StringRecord record = ((StringRecord) enumeration.nextElement());
				if (record.isTranslated)
					value++;
			}
			
			return value;
		}
		
		public virtual System.String getValue(int rowIndex, int columnIndex)
		{
			StringRecord record = getRecord(rowIndex);
			return (record != null)?record.getValue(columnIndex):null;
		}
		
		/// <summary>
		/// Dirty means there is something to undo, so undoing every change makes the table report
		/// clean again.
		/// </summary>
		public virtual bool isDirty()
		{
			return changes.canUndo();
		}
		
		/// <summary>
		/// noteChanges is called here as well as inside MruSortChange.implementApply.
		/// </summary>
		public virtual void  mruSort()
		{
			recordChange(new MruSortChange(this));
			noteChanges();
		}
		
		/// <summary>
		/// Overwrites the destination text of existing rows only; ids not in the table and
		/// non-string values are ignored. This bypasses recordChange, so it cannot be undone and it
		/// calls no noteChanges.
		/// </summary>
		public virtual void  reloadDestinationResources(HashMap destinationMap)
		{
			java.util.Enumeration enumeration = destinationMap.keys();
			while (enumeration.hasMoreElements())
			{
				System.String resourceID = ((System.String) enumeration.nextElement());
				StringRecord record = (StringRecord) idToRecordMap.get(resourceID);
				System.Object _destinationStr = destinationMap.get(resourceID);
				if ((_destinationStr is System.String) && record != null)
				{
					record.setValue(DESTINATION_LANG_COL_INDEX, (System.String) _destinationStr);
				}
			}
		}
		
		public virtual void  setBusyBodyKey(IBusyBodyContextObject busyBodyKey)
		{
			this.busyBodyKey = busyBodyKey;
		}
		/// <summary>
		/// The current formatted value is read before the change is recorded, so undo writes that
		/// value back into the cell.
		/// </summary>
		public virtual void  setCellValue(int rowIndex, int columnIndex, System.String value)
		{
			recordChange(new SetCellValueChange(this,rowIndex, columnIndex, value, getFormattedValue(rowIndex, columnIndex)));
		}
		
		/// <summary>
		/// Not recorded in changes, so it is not undoable and does not affect isDirty.
		/// </summary>
		public virtual void  setDestinationResourceVersion(int destinationVersion)
		{
			this.destinationVersion = destinationVersion;
			noteChanges();
		}
		
		/// <summary>
		/// getRecords captures the present rows and their order first, so undo can rebuild the
		/// table as it was.
		/// </summary>
		public virtual void  setRecords(Sequence newRecords)
		{
			recordChange(new SetRecordsChange(this,newRecords, getRecords()));
		}
		
		/// <summary>
		/// The column and direction are kept in SortChange; the sorting is done in sortInternal.
		/// </summary>
		public virtual void  sort(int columnIndex, bool sortAscending)
		{
			recordChange(new SortChange(this,columnIndex, sortAscending));
		}
		public virtual void  sortTranslated()
		{
			recordChange(new SortTranslatedChange(this));
			noteChanges();
		}
		/// <summary>
		/// Inserts the id at index, puts the record in the map, and removes the id from the deleted
		/// map, so restoring a deleted row also undeletes it in the profile.
		/// </summary>
		private void  addRecordToTable(StringRecord record, int index)
		{
			System.String resourceID = record.resourceID;
			records.insert(index, resourceID);
			idToRecordMap.add(resourceID, record);
			deletedRecordIDsMap.remove(resourceID);
		}
		/// <summary>
		/// Returns one RecordRestorer per removed record, each pushed to the front, so the sequence
		/// lists them in reverse order of removal; replaying them in that order puts each record
		/// back at the index it had when it was removed.
		/// </summary>
		private com.fenvovio.jgl.Sequence deleteRecordsInternal(int[] recordIndices)
		{
			Sequence oldRecords = new Array();
			
			bool useProgress = false;
			try
			{
				int chunkSize = 0;
				int totalRecords = recordIndices.Length;
				// Progress is shown only with a busy-body key and at least 50 indices, with the
				// work split into chunks of about a twentieth; for example 100 indices give
				// chunkSize 5.
				if (busyBodyKey != null && totalRecords >= 50)
				{
					useProgress = true;
					chunkSize = totalRecords / 20;
				}
				
				if (useProgress)
				{
					// 21 steps are budgeted: one is consumed here and up to 20 more as chunks
					// complete.
					com.renvonix.utils.BusyBodyManager.start(busyBodyKey, 21L);
					com.renvonix.utils.BusyBodyManager.setProgressText(busyBodyKey, "Deleting records...");
					com.renvonix.utils.BusyBodyManager.consume(busyBodyKey);
				}
				
				int chunkCount = 0;
				int totalCount = 0;
				for (int i = 0; i < recordIndices.Length; i++)
				{
					// chunkCount grows only for records actually removed, so skipped ids delay the
					// next progress step.
					if (useProgress && chunkCount >= chunkSize)
					{
						totalCount += chunkSize;
						chunkCount = 0;
						com.renvonix.utils.BusyBodyManager.consume(busyBodyKey);
						com.renvonix.utils.BusyBodyManager.setProgressText(busyBodyKey, "Deleted " + totalCount + " of " + totalRecords + " records...");
					}
					
					int recordIndex = recordIndices[i];
					System.String resourceID = (System.String) records.at(recordIndex);
					StringRecord record = getRecord(resourceID);
					// An id whose record is not in the map is skipped and gets no restorer.
					if (record == null)
						continue;
					
					removeRecordFromTable(record);
					oldRecords.pushFront(new RecordRestorer(this,record, recordIndex));
					
					chunkCount++;
				}
			}
			finally
			{
				// stop runs even if a removal throws, so the progress display is always ended.
				if (useProgress)
				{
					com.renvonix.utils.BusyBodyManager.stop(busyBodyKey);
				}
			}
			
			return oldRecords;
		}
		
		/// <summary>
		/// One profile per destination language, named from its three-letter code; the source
		/// language plays no part in the path.
		/// </summary>
		private System.String getLanguageProfileFilePath()
		{
			return Localizer.getResourceDirectoryPath() + System.IO.Path.DirectorySeparatorChar + destinationLocaleCode.getThreeLetterCode() + PROFILE_EXTENSION;
		}
		
		/// <summary>
		/// Moves most-recently-used ids to the top: first the MRU ids that have a record, in MRU
		/// list order, then every other id in the current order, with duplicateChecker keeping the
		/// second pass from repeating an id. For example rows A,B,C with MRU list C,X give C,A,B, X
		/// being skipped for having no record.
		/// </summary>
		private com.renvonix.utils.Restorer mruSortInternal()
		{
			// The old order is copied before records is replaced, for the returned restorer.
			Sequence oldRecords = new Array();
			com.fenvovio.jgl.algorithms.Copying.copy(records, oldRecords);
			
			java.util.Enumeration enumeration;
			Array orderedRecordsIDs = new Array();
			HashSet duplicateChecker = new HashSet();
			
			List mruStrings = Localizer.getMRUStrings();
			IEnumerator mruEnum = mruStrings.getItemEnumerator();
			System.Object mruResourceId;
			while (mruEnum.hasMoreItems())
			{
				mruResourceId = mruEnum.nextItem();
				if (mruResourceId != null && idToRecordMap.get(mruResourceId) != null)
				{
					orderedRecordsIDs.add(mruResourceId);
					duplicateChecker.add(mruResourceId);
				}
			}
			
			enumeration = records.elements();
			while (enumeration.hasMoreElements())
			{
				System.String resourceID = ((System.String) enumeration.nextElement());
				if (resourceID != null && duplicateChecker.get(resourceID) == null)
				{
					orderedRecordsIDs.add(resourceID);
					duplicateChecker.add(resourceID);
				}
			}
			
			records = (Array) orderedRecordsIDs.MemberwiseClone();
			
			//Return a Restorer representing the old mru status of the records.
			return new MruSortRestorer(this,oldRecords);
		}
		
		/// <summary>
		/// OPEN_OR_CREATE makes an empty file on first use; reading it then throws EOFException,
		/// which is ignored, so a fresh Profile is returned. Any other failure is printed and also
		/// returns the fresh Profile.
		/// </summary>
		private Profile readLanguageProfile()
		{
			System.String languageProfilePath = getLanguageProfileFilePath();

			com.ms.wfc.io.File pf = new com.ms.wfc.io.File(languageProfilePath, com.ms.wfc.io.FileMode.OPEN_OR_CREATE, com.ms.wfc.io.FileAccess.READ, com.ms.wfc.io.FileShare.READ | com.ms.wfc.io.FileShare.WRITE);
			
			Profile result = new Profile();
			try
			{
				result = (Profile) FileHelper.readObjectFromFile(new java.io.File(languageProfilePath));
			}
			catch (java.io.EOFException)
			{
			}
			catch (System.Exception t)
			{
				Console.Write(t.StackTrace);
			}
			
			return result;
		}
		/// <summary>
		/// Every undoable edit goes through here; an exception from changes is reported through
		/// ApplicationContext and not rethrown to the caller.
		/// </summary>
		private void  recordChange(ChangeItem change)
		{
			try
			{
				changes.recordChange(change);
			}
			catch (System.Exception e)
			{
				ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
		}

		/// <summary>
		/// Takes the id out of both structures and remembers its source text in the deleted map,
		/// which the constructor compares against on the next load.
		/// </summary>
		private void  removeRecordFromTable(StringRecord record)
		{
			if (record == null)
				return ;
			
			System.String resourceID = record.resourceID;
			records.remove(resourceID);
			idToRecordMap.remove(resourceID);
			deletedRecordIDsMap.put(resourceID, record.sourceString);
		}
		/// <summary>
		/// Indices outside the row range are ignored; lastRowChanged is set for every valid row,
		/// even when the id has no record.
		/// </summary>
		private void  setCellValueInternal(int rowIndex, int columnIndex, System.String value)
		{
			if (rowIndex >= records.size() || rowIndex < 0)
				return ;
			
			System.String resourceID = records.at(rowIndex).ToString();

			StringRecord record = ((StringRecord) idToRecordMap.get(resourceID));
			if (record != null)
				record.setValue(columnIndex, value);
			
			lastRowChanged = new java.lang.Integer(rowIndex);
		}
		
		/// <summary>
		/// Replaces all rows with newRecords in sequence order and rebuilds the deleted map from
		/// nothing: each source id not among the new records is marked deleted with its source
		/// text. For example source ids A,B,C with new records C,A give rows C,A and mark B
		/// deleted.
		/// </summary>
		private void  setRecordsInternal(Sequence newRecords)
		{
			idToRecordMap.clear();
			records.clear();
			deletedRecordIDsMap.clear();
			
			//Add the records to the new table.
			HashSet resourcesAdded = new HashSet();
			java.util.Enumeration containerEnum = newRecords.elements();
			int index = 0;
			while (containerEnum.hasMoreElements())
			{
				StringRecord containedRecord = ((StringRecord) containerEnum.nextElement());
				addRecordToTable(containedRecord, index++);
				resourcesAdded.add(containedRecord.resourceID);
			}
			
			//See if there's anything missing in this new list; if so, put it in the deleted props file
			java.util.Enumeration enumer = sourceMap.keys();
			while (enumer.hasMoreElements())
			{
				System.String resID = ((System.String) enumer.nextElement());
				if (resourcesAdded.get(resID) == null)
				{
					System.String srcStr = (System.String) sourceMap.get(resID);
					if (srcStr != null)
					{
						deletedRecordIDsMap.put(resID, srcStr);
					}
				}
			}
		}

		/// <summary>
		/// The new sort state is set before Sorting.sort because the comparator reads
		/// sortColumnIndex and sortAscending during the sort; the returned restorer holds both the
		/// old and the new state.
		/// </summary>
		private com.renvonix.utils.Restorer sortInternal(int columnIndex, bool ascending)
		{
			int oldColumnIndex = sortColumnIndex;
			bool oldSortAscending = sortAscending;
			
			Sequence oldRecords = new Array();
			com.fenvovio.jgl.algorithms.Copying.copy(records, oldRecords);
			
			sortColumnIndex = columnIndex;
			sortAscending = ascending;
			Sorting.sort(records, sortPredicate);
			
			return new SortRestorer(this,oldRecords, oldColumnIndex, oldSortAscending, columnIndex, ascending);
		}
		
		/// <summary>
		/// Regroups rows into four bands, keeping their relative order inside each band:
		/// source-changed, then neither translated nor semi-translated, then semi-translated, then
		/// translated. isTranslated is tested first, so a translated record goes last even if its
		/// source changed; for example A translated, B missing, C changed become C,B,A.
		/// </summary>
		private com.renvonix.utils.Restorer sortTranslatedInternal()
		{
			Sequence oldRecords = new Array();
			com.fenvovio.jgl.algorithms.Copying.copy(records, oldRecords);
			
			Sequence tmpRecords = new Array();
			
			Sequence tR1Records = new Array();
			Sequence tR2Records = new Array();
			Sequence missingRecords = new Array();
			Sequence changedRecords = new Array();
			
			java.util.Enumeration enumeration = records.elements();
			while (enumeration.hasMoreElements())
			{
				System.String resourceID = ((System.String) enumeration.nextElement());
				StringRecord record = (StringRecord) idToRecordMap.get(resourceID);
				// Ids with no record are left out of the new order.
				if (record != null)
				{
					if (record.isTranslated)
					{
						tR1Records.add(resourceID);
					}
					else if (record.isSourceChanged)
					{
						changedRecords.add(resourceID);
					}
					else if (record.isSemiTranslated)
					{
						tR2Records.add(resourceID);
					}
					else
					{
						missingRecords.add(resourceID);
					}
				}
			}
			
			enumeration = changedRecords.elements();
			while (enumeration.hasMoreElements())
			{
				tmpRecords.add(enumeration.nextElement());
			}
			
			enumeration = missingRecords.elements();
			while (enumeration.hasMoreElements())
			{
				tmpRecords.add(enumeration.nextElement());
			}
			
			enumeration = tR2Records.elements();
			while (enumeration.hasMoreElements())
			{
				tmpRecords.add(enumeration.nextElement());
			}
			
			enumeration = tR1Records.elements();
			while (enumeration.hasMoreElements())
			{
				tmpRecords.add(enumeration.nextElement());
			}
			
			records = (Array) tmpRecords.MemberwiseClone();
			
			//Return a Restorer representing the old mru status of the records.
			return new SortTranslatedRestorer(this,oldRecords);
		}

		/// <summary>
		/// Predicate for Sorting.sort over resource ids. It compares the chosen column's text
		/// case-insensitively, then case-sensitively on a tie, then by resource id, so rows with
		/// the same text still get a fixed order.
		/// </summary>
		public class RecordComparator:com.fenvovio.jgl.BinaryPredicate
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			private StringTable table;

			public virtual bool execute(System.Object firstKey, System.Object secondKey)
			{
				StringRecord firstRecord = (StringRecord) table.idToRecordMap.get(firstKey);
				StringRecord secondRecord = (StringRecord) table.idToRecordMap.get(secondKey);
				
				// Ids without a record make the predicate false whichever order they are passed
				// in.
				if (firstRecord == null || secondRecord == null)
				{
					return false;
				}
				
				System.String firstText = firstRecord.getValue(table.sortColumnIndex);
				System.String secondText = secondRecord.getValue(table.sortColumnIndex);
				
				System.String firstTextLower = firstText.ToLower();
				System.String secondTextLower = secondText.ToLower();
				
				bool result;
				if (StringUtil.compare(firstTextLower, secondTextLower) == 0)
				{
					if (StringUtil.compare(firstText, secondText) == 0)
					{
						// result is true when the first compares at or after the second; for
						// example the texts "b" and "a" give result true.
						result = (StringUtil.compare(firstRecord.resourceID, secondRecord.resourceID) < 0)?false:true;
					}
					else
					{
						result = (StringUtil.compare(firstText, secondText) < 0)?false:true;
					}
				}
				else
				{
					result = (StringUtil.compare(firstTextLower, secondTextLower) < 0)?false:true;
				}
				bool finalResult = result;
				
				// When ascending, result is negated, so the predicate answers whether the first
				// sorts strictly before the second; when descending, result is returned as it is.
				return (!table.sortAscending)?finalResult:!finalResult;
			}

			public RecordComparator(StringTable table)
			{
				this.table = table;
			}
		}

		/// <summary>
		/// Undoable deletion of rows by index: implementRemove deletes and keeps the restorers,
		/// implementRestore replays them, and both call noteChanges so observers see the new rows.
		/// </summary>
		public class DeleteRecordsChange:StandardRemoveItem
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			private StringTable table;
			public  readonly int[] recordIndices;
			public override Restorer implementRemove()
			{
				Sequence oldRecords = table.deleteRecordsInternal(this.recordIndices);
				table.noteChanges();
				
				return new DeleteRecordsRestorer(this,oldRecords);
			}
			
			public override void  implementRestore(Restorer restorer)
			{
				restorer.restore();
				table.noteChanges();
			}

			public DeleteRecordsChange(StringTable table, int[] recordIndices)
			{
				this.table = table;
				this.recordIndices = recordIndices;
			}

			/// <summary>
			/// Runs the per-record restorers in stored order, which is the reverse of the deletion
			/// order.
			/// </summary>
			public class DeleteRecordsRestorer:Restorer
			{
				[EditorBrowsable(EditorBrowsableState.Never)]
				private DeleteRecordsChange change;
				public  readonly Sequence oldRecords;
				public override void  restore()
				{
					java.util.Enumeration enumer = oldRecords.elements();
					while (enumer.hasMoreElements())
					{
						Restorer item = (Restorer) enumer.nextElement();
						item.restore();
					}
				}

				public DeleteRecordsRestorer(DeleteRecordsChange change, Sequence oldRecords)
				{
					this.change = change;
					this.oldRecords = oldRecords;
				}
			}
		}
		
		/// <summary>
		/// Undoable MRU sort. The first apply sorts and keeps the restorer; unapply and each later
		/// apply call restore, which switches between the old and the new order.
		/// </summary>
		public class MruSortChange:ChangeItem
		{
			private Restorer togglingRestorer;
			[EditorBrowsable(EditorBrowsableState.Never)]
			private StringTable table;

			public override System.Object implementApply()
			{
				if (togglingRestorer == null)
				{
					togglingRestorer = table.mruSortInternal();
				}
				else
				{
					togglingRestorer.restore();
				}
				table.noteChanges();
				
				return null;
			}

			public override System.Object implementUnapply()
			{
				togglingRestorer.restore();
				table.noteChanges();
				
				return null;
			}

			public MruSortChange(StringTable table)
			{
				this.table = table;
				togglingRestorer = null;
			}
		}
		
		/// <summary>
		/// Rows are addressed by index, so undo and redo depend on the row order being the same as
		/// when the edit was made.
		/// </summary>
		public class SetCellValueChange:ChangeItem
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			private StringTable table;
			public  readonly int columnIndex;
			public  readonly System.String originalValue;
			public  readonly int rowIndex;
			public  readonly System.String value;

			public override System.Object implementApply()
			{
				table.setCellValueInternal(rowIndex, columnIndex, value);
				
				return null;
			}

			public override System.Object implementUnapply()
			{
				table.setCellValueInternal(rowIndex, columnIndex, originalValue);
				
				return null;
			}

			public SetCellValueChange(StringTable table, int rowIndex, int columnIndex, System.String value, System.String originalValue)
			{
				this.table = table;
				this.rowIndex = rowIndex;
				this.columnIndex = columnIndex;
				this.value = value;
				this.originalValue = originalValue;
			}
		}
		
		/// <summary>
		/// Undoable replacement of the whole record list: apply installs newRecords and unapply
		/// reinstalls the getRecords snapshot, each rebuilding the deleted map through
		/// setRecordsInternal.
		/// </summary>
		public class SetRecordsChange:ChangeItem
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			private StringTable table;
			public  readonly Sequence newRecords;
			public  readonly Sequence oldRecords;

			public override System.Object implementApply()
			{
				table.setRecordsInternal(newRecords);
				table.noteChanges();
				
				return null;
			}

			public override System.Object implementUnapply()
			{
				table.setRecordsInternal(oldRecords);
				table.noteChanges();
				
				return null;
			}

			public SetRecordsChange(StringTable table, Sequence newRecords, Sequence oldRecords)
			{
				this.table = table;
				this.newRecords = newRecords;
				this.oldRecords = oldRecords;
			}
		}
		
		/// <summary>
		/// Undoable sort by column and direction, toggling like MruSortChange; its restorer also
		/// switches sortColumnIndex and sortAscending.
		/// </summary>
		public class SortChange:ChangeItem
		{
			private Restorer togglingRestorer;
			[EditorBrowsable(EditorBrowsableState.Never)]
			private StringTable table;
			
			public  readonly int columnIndex;
			public  readonly bool sortAscending;

			public override System.Object implementApply()
			{
				if (togglingRestorer == null)
				{
					togglingRestorer = table.sortInternal(columnIndex, sortAscending);
				}
				else
				{
					togglingRestorer.restore();
				}
				table.noteChanges();
				
				return null;
			}

			public override System.Object implementUnapply()
			{
				togglingRestorer.restore();
				table.noteChanges();
				
				return null;
			}

			public SortChange(StringTable table, int columnIndex, bool sortAscending)
			{
				this.table = table;
				this.columnIndex = columnIndex;
				this.sortAscending = sortAscending;
				togglingRestorer = null;
			}
		}
		
		/// <summary>
		/// Undoable four-band sort from sortTranslatedInternal, toggling like MruSortChange.
		/// </summary>
		public class SortTranslatedChange:ChangeItem
		{
			private Restorer togglingRestorer;
			[EditorBrowsable(EditorBrowsableState.Never)]
			private StringTable table;

			public override System.Object implementApply()
			{
				if (togglingRestorer == null)
				{
					togglingRestorer = table.sortTranslatedInternal();
				}
				else
				{
					togglingRestorer.restore();
				}
				table.noteChanges();
				
				return null;
			}

			public override System.Object implementUnapply()
			{
				togglingRestorer.restore();
				table.noteChanges();
				
				return null;
			}

			public SortTranslatedChange(StringTable table)
			{
				this.table = table;
				togglingRestorer = null;
			}
		}

		/// <summary>
		/// Puts one deleted record back at its old index through addRecordToTable.
		/// </summary>
		public class RecordRestorer:Restorer
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			private StringTable table;
			public  readonly int index;
			public  readonly StringRecord record;

			public override void  restore()
			{
				table.addRecordToTable(record, index);
			}

			public RecordRestorer(StringTable table, StringRecord record, int index)
			{
				this.table = table;
				this.record = record;
				this.index = index;
			}
		}
		
		/// <summary>
		/// Toggling restorer with undo starting true. The first restore saves the current order as
		/// newRecords, puts oldRecords back and clears undo; the next one reapplies newRecords, and
		/// so on. The ids are copied into table.records rather than replacing the array.
		/// </summary>
		public class MruSortRestorer:Restorer
		{
			private Sequence newRecords;
			private bool undo;
			[EditorBrowsable(EditorBrowsableState.Never)]
			private StringTable table;
			public  readonly Sequence oldRecords;

			public override void  restore()
			{
				if (undo)
				{
					if (newRecords == null)
					{
						newRecords = new Array();
						// newRecords is taken at the first undo, from the order in place at that
						// moment.
						com.fenvovio.jgl.algorithms.Copying.copy(table.records, newRecords);
					}
					
					table.records.clear();
					com.fenvovio.jgl.algorithms.Copying.copy(oldRecords, table.records);
					undo = false;
				}
				else
				{
					table.records.clear();
					com.fenvovio.jgl.algorithms.Copying.copy(newRecords, table.records);
					undo = true;
				}
			}

			public MruSortRestorer(StringTable table, Sequence oldRecords)
			{
				this.table = table;
				this.oldRecords = oldRecords;
				newRecords = null;
				undo = true;
			}
		}
		
		/// <summary>
		/// Same toggling as MruSortRestorer, but each switch also sets sortColumnIndex and
		/// sortAscending to the matching old or new values.
		/// </summary>
		public class SortRestorer:Restorer
		{
			private Sequence newRecords;
			private bool undo;
			[EditorBrowsable(EditorBrowsableState.Never)]
			private StringTable table;
			public  readonly bool newSortAscending;
			public  readonly int newSortColumnIndex;
			public  readonly int oldColumnIndex;
			public  readonly Sequence oldRecords;
			public  readonly bool oldSortAscending;
			
			public override void  restore()
			{
				if (undo)
				{
					if (newRecords == null)
					{
						newRecords = new Array();
						com.fenvovio.jgl.algorithms.Copying.copy(table.records, newRecords);
					}
					
					table.records.clear();
					com.fenvovio.jgl.algorithms.Copying.copy(oldRecords, table.records);
					table.sortColumnIndex = oldColumnIndex;
					table.sortAscending = oldSortAscending;
					undo = false;
				}
				else
				{
					table.records.clear();
					com.fenvovio.jgl.algorithms.Copying.copy(newRecords, table.records);
					table.sortColumnIndex = newSortColumnIndex;
					table.sortAscending = newSortAscending;
					undo = true;
				}
			}

			public SortRestorer(StringTable table, Sequence oldRecords, int oldColumnIndex, bool oldSortAscending, int newSortColumnIndex, bool newSortAscending)
			{
				this.table = table;
				this.oldRecords = oldRecords;
				this.oldColumnIndex = oldColumnIndex;
				this.oldSortAscending = oldSortAscending;
				this.newSortColumnIndex = newSortColumnIndex;
				this.newSortAscending = newSortAscending;
				newRecords = null;
				undo = true;
			}
		}
		
		/// <summary>
		/// Same toggling as MruSortRestorer, between the order before and after the four-band sort.
		/// </summary>
		public class SortTranslatedRestorer:Restorer
		{
			private Sequence newRecords;
			private bool undo;
			[EditorBrowsable(EditorBrowsableState.Never)]
			private StringTable table;
			public  readonly Sequence oldRecords;

			public override void  restore()
			{
				if (undo)
				{
					if (newRecords == null)
					{
						newRecords = new Array();
						com.fenvovio.jgl.algorithms.Copying.copy(table.records, newRecords);
					}
					
					table.records.clear();
					com.fenvovio.jgl.algorithms.Copying.copy(oldRecords, table.records);
					undo = false;
				}
				else
				{
					table.records.clear();
					com.fenvovio.jgl.algorithms.Copying.copy(newRecords, table.records);
					undo = true;
				}
			}

			public SortTranslatedRestorer(StringTable table, Sequence oldRecords)
			{
				this.table = table;
				this.oldRecords = oldRecords;
				newRecords = null;
				undo = true;
			}
		}
	}
}
