/*
 * Keeps a per-user most-recently-used file list and a few other remembered settings in the
 * registry. List entries live under the user's "MRUList" subkey as values named file1, file2 and
 * so on, with file1 newest. Each entry holds a display name and an actual name joined by
 * DELIMITOR. addMRUFile pushes entries down and writes the new one at file1, and the getters split
 * a stored entry back apart. A second subkey holds named settings such as the drawing template
 * choice.
 */
using System;
using System.Runtime.CompilerServices;

namespace com.renvonix.utils
{
	public class MRUHelper : ExtendedObservable
	{
		public static string DELIMITOR = "*";

		/// <summary>
		/// Hard cap on stored entries; addMRUFile never shifts an entry past file10.
		/// </summary>
		private const int MAX_MRUITEMS = 10;

		private const string OTHER_MRU_VALUES = "Other Recently Used";

		private const string DRAWING_TEMPLATE_MRU = "Drawing Template";

		private const string DRAWING_BLANK_INDEX = "Drawing Blank Index";

		private const string DRAWING_USE_BLANK = "Drawing Use Blank";

		public const string LAST_SAVE_FILE_FOLDER_REFERENCE = "lastSaveFileFolderReference";

		public const string LAST_OPEN_FILE_FOLDER_REFERENCE = "lastOpenFileFolderReference";

		public const string LAST_SAVE_REPOSITORY_FOLDER_REFERENCE = "lastSaveRepositoryFolderReference";

		public const string LAST_OPEN_REPOSITORY_FOLDER_REFERENCE = "lastOpenRepositoryFolderReference";

		public const string LAST_SAVE_TAB = "lastSaveTab";

		public const string LAST_OPEN_TAB = "lastOpenTab";

		public const string LAST_IMPORT_FOLDER_REFERENCE = "lastImportFolderReference";

		public const string LAST_EXPORT_FOLDER_REFERENCE = "lastExportFolderReference";

		public const string LAST_INSERTSURFACE_FOLDER_REFERENCE = "lastInsertSurfaceFolderReference";

		public const string LAST_INSERT_NODE_FROM_FILE = "lastInsertNodeFromFile";

		public const string LAST_PDF_PUBLISH_FOLDER_REFERENCE = "lastPDFPublishFolderReference";

		public const string LAST_PDF_PUBLISH_FILE_NAME = "lastPDFPublishFileNameReference";

		public const string LAST_PDF_LOGO_IMAGE_FILE_REFERENCE = "lastPDFLogoImageFileReference";

		public const string LAST_PDF_IMAGE_TEMPLATE_FILE_REFERENCE = "lastPDFImageTemplateFileReference";

		public const string LAST_HTML_FILE_REFERENCE = "lastHTMLFileReference";

		/// <summary>
		/// Subkey for the fileN entries; the entry count is taken as its total number of values.
		/// </summary>
		private readonly global::com.ms.wfc.app.RegistryKey mruKey;

		private readonly global::com.ms.wfc.app.RegistryKey othersKey;

		/// <summary>
		/// How many entries the list shows and shifts; it starts as the stored count and
		/// setMaxMRUCount caps it at 10.
		/// </summary>
		private int numMRUEntries;

		public MRUHelper(User user)
		{
			global::com.ms.wfc.app.RegistryKey registryKey = null;
			try
			{
				registryKey = ApplicationContext.getRenvonixRegistryKeyFromCurrentUser(false);
			}
			catch (System.Exception exception)
			{
				java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
				ApplicationContext.logException(throwable);
			}
			// The path runs from the product key through "User Settings" to a subkey named by
			// user.ToString(), so each user gets separate lists.
			global::com.ms.wfc.app.RegistryKey registryKey2 = registryKey.createSubKey("User Settings");
			global::com.ms.wfc.app.RegistryKey registryKey3 = registryKey2.createSubKey(user.ToString());
			this.mruKey = registryKey3.createSubKey("MRUList");
			this.othersKey = registryKey3.createSubKey("Other Recently Used");
			// The limit starts at however many entries are already stored.
			this.numMRUEntries = this.getActualMRUCount();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void addMRUFile(string displayName, string actualName)
		{
			string newEntry = displayName + MRUHelper.DELIMITOR + actualName;
			// Only entries within both the stored count and the current limit are considered for
			// shifting.
			int shiftCount = java.lang.Math.min(getActualMRUCount(), numMRUEntries);
			int i = 1;
			// Looks for the new entry among existing ones. On a match, shiftCount drops to i - 1,
			// which also ends the loop, so only entries above the duplicate shift and the
			// duplicate itself is overwritten. Example: with file1=A, file2=B and file3=C, adding
			// B gives shiftCount 1, so file2 becomes A, file1 becomes B and file3 stays C.
			while (i <= shiftCount)
			{
				string existingEntry = (string)this.mruKey.getValue("file" + i);
				if (this.compare(existingEntry, newEntry))
				{
					shiftCount = i - 1;
				}
				i++;
			}
			if (shiftCount <= MAX_MRUITEMS)
			{
				// Copying from the bottom slot upward keeps each value from being overwritten
				// before it is copied. Starting at slot 9 at most means a full list of 10 loses
				// its old file10 value.
				for (int slot = java.lang.Math.min(shiftCount, MAX_MRUITEMS - 1); slot >= 1; slot--)
				{
					this.mruKey.setValue("file" + (slot + 1), this.mruKey.getValue("file" + slot));
				}
			}
			// With no stored entries, shiftCount is 0 and only file1 is written.
			this.mruKey.setValue("file1", newEntry);
		}

		/// <summary>
		/// Removes an entry by copying each later entry one slot up, then deleting the last value.
		/// Example: with three entries, deleting index 2 copies file3 into file2 and then deletes
		/// file3.
		/// </summary>
		public virtual void deleteMruEntry(int index)
		{
			for (int i = index; i <= this.mruKey.getValueCount(); i++)
			{
				if (i + 1 <= this.mruKey.getValueCount())
				{
					this.mruKey.setValue("file" + i, this.mruKey.getValue("file" + (i + 1)));
				}
			}
			this.mruKey.deleteValue("file" + this.mruKey.getValueCount());
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual int getActualMRUCount()
		{
			return this.mruKey.getValueCount();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual string getActualName(int index)
		{
			if (index <= this.getActualMRUCount())
			{
				// Returns the text after the last delimiter. With no delimiter, LastIndexOf gives
				// -1, so the whole stored string comes back; an index above the count gives null.
				string storedEntry = this.mruKey.getValue("file" + index).ToString();
				return storedEntry.Substring(storedEntry.LastIndexOf(MRUHelper.DELIMITOR, StringComparison.Ordinal) + 1);
			}
			return null;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual string getDisplayName(int index)
		{
			if (index <= this.getActualMRUCount())
			{
				string storedEntry = this.mruKey.getValue("file" + index).ToString();
				// Splitting at the last delimiter lets a display name itself contain the
				// delimiter; an entry without any delimiter gives null here.
				if (storedEntry.LastIndexOf(MRUHelper.DELIMITOR, StringComparison.Ordinal) != -1)
				{
					return storedEntry.Substring(0, storedEntry.LastIndexOf(MRUHelper.DELIMITOR, StringComparison.Ordinal));
				}
			}
			return null;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual int getDrawingBlankIndex()
		{
			// Value names are matched ignoring case, but the read uses the exact name. A missing
			// value, or one not stored as java.lang.Integer, gives 0.
			foreach (string valueName in this.othersKey.getValueNames())
			{
				if (string.Equals(valueName, "Drawing Blank Index", StringComparison.OrdinalIgnoreCase))
				{
					object value = this.othersKey.getValue("Drawing Blank Index");
					if (value is java.lang.Integer)
					{
						return ((java.lang.Integer)value).intValue();
					}
				}
			}
			return 0;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual bool getDrawingUseBlank()
		{
			foreach (string str in this.othersKey.getValueNames())
			{
				if (string.Equals(str, "Drawing Use Blank", StringComparison.OrdinalIgnoreCase))
				{
					// Returns true only when the stored value's text equals "true" ignoring case;
					// setDrawingTemplateMRU writes this value as a java.lang.Boolean.
					return string.Equals("true", this.othersKey.getValue("Drawing Use Blank").ToString(), StringComparison.OrdinalIgnoreCase);
				}
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual string getDrawingTemplateMRU()
		{
			foreach (string str in this.othersKey.getValueNames())
			{
				if (string.Equals(str, "Drawing Template", StringComparison.OrdinalIgnoreCase))
				{
					object value = this.othersKey.getValue("Drawing Template");
					// Only a string-typed value is returned; anything else falls through to null.
					if (value is string)
					{
						return (string)value;
					}
				}
			}
			return null;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual string getFullName(int index)
		{
			if (index <= this.getActualMRUCount())
			{
				return this.mruKey.getValue("file" + index).ToString();
			}
			return null;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual NameValuePair[] getMRUList()
		{
			// The length is the smaller of the stored count and the limit, so entries beyond the
			// limit stay in the registry but are not listed. A display name can be null for an
			// entry without a delimiter.
			NameValuePair[] mruList = new NameValuePair[java.lang.Math.min(this.mruKey.getValueCount(), this.numMRUEntries)];
			for (int i = 1; i <= mruList.Length; i++)
			{
				string name = this.getDisplayName(i);
				string actualName = this.getActualName(i);
				mruList[i - 1] = new NameValuePair(name, actualName);
			}
			return mruList;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void setDrawingTemplateMRU(string archivableString, int blankSheetIndex, bool useBlank)
		{
			// A null template leaves the previous one in place, while use-blank and the index are
			// always overwritten.
			if (archivableString != null)
			{
				this.othersKey.setValue("Drawing Template", archivableString);
			}
			this.othersKey.setValue("Drawing Use Blank", new java.lang.Boolean(useBlank));
			this.othersKey.setValue("Drawing Blank Index", new java.lang.Integer(blankSheetIndex));
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual int getMaxMRUCount()
		{
			return this.numMRUEntries;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void setMaxMRUCount(int numMRUEntries)
		{
			// Applies only an upper bound of 10.
			this.numMRUEntries = java.lang.Math.min(10, numMRUEntries);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual global::com.ms.wfc.app.RegistryKey getMRUKey()
		{
			return this.mruKey;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual string getValueFromOthersKey(string inputName)
		{
			// Returns null for a null name or an absent value; otherwise the value's text.
			if (inputName != null)
			{
				object value = this.othersKey.getValue(inputName);
				if (value != null)
				{
					return value.ToString();
				}
			}
			return null;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void setValueInOthersKey(string inputName, string inputValue)
		{
			// A null name or value writes nothing.
			if (inputName != null && inputValue != null)
			{
				this.othersKey.setValue(inputName, inputValue);
			}
		}

		/// <summary>
		/// Case-sensitive ordinal equality of whole stored entries, display and actual name
		/// together. addMRUFile uses it to find duplicates, so an override changes what counts as
		/// the same file.
		/// </summary>
		public virtual bool compare(string thisName, string thatName)
		{
			return thisName.Equals(thatName);
		}
	}
}
