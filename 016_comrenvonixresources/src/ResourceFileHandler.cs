using System;
using System.ComponentModel;
using System.Windows.Forms;
using com.ms.vjsharp;
using com.ms.vjsharp.lang;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.wfc.io;
using com.ms.wfc.util;
using com.fenvovio.jgl;
using com.renvonix.executive.locale;
using com.renvonix.os;

namespace com.renvonix.resources
{
	public partial class ResourceFileHandler
	{
	    /// <summary>
	    /// Constant names are this prefix followed by the upper-case three-letter language code.
	    /// Each value equals the row index of the same language in the encodings table below.
	    /// </summary>
	    public const string LANG_MASK_PREFIX = "MASK_LANG_";
	    public const int MASK_LANG_ENU = 0; // English (U.S.)
	    public const int MASK_LANG_CHS = 1; // Simplified Chinese
	    public const int MASK_LANG_JPN = 2; // Japanese
	    public const int MASK_LANG_DES = 3; // de - CH, Swiss German
	    public const int MASK_LANG_DEU = 4; // de - DE, German
	    public const int MASK_LANG_SVE = 5; // sv - SE, Swedish
	    public const int MASK_LANG_ITA = 6; // it - IT, Italian
	    public const int MASK_LANG_ENC = 7; // en - CA, English (Canada)
	    public const int MASK_LANG_TRK = 8; // tr - TR, Turkish
	    public const int MASK_LANG_PTB = 9; // pt - BR, Portuguese (Brazil)
	    public const int MASK_LANG_ELL = 10; // el - GR, Greek
	    public const int MASK_LANG_FRA = 11; // fr - FR, French
	    public const int MASK_LANG_ESO = 12; // es - ES, Spain
	    public const int MASK_LANG_ZHH = 13; // zh - HK, Chinese (Hong Kong)
	    public const int MASK_LANG_THA = 14; // th - TH, Thai
	    public const int MASK_LANG_KOR = 15; // ko - KR, Korean (Wansung)
	    public const int MASK_LANG_PLK = 16; // pl - PL, Polish
	    public const int MASK_LANG_NLD = 17; // nl - NL, Dutch
	    public const int MASK_LANG_ESM = 18; // es - MX, Spanish (Mexico)
	    public const int MASK_LANG_ESN = 19; // es - ES, Spain Traditional Sort (Normally Excluded)
	    public const int MASK_LANG_SKY = 20; // sk - SK, Slovak
	    public const int MASK_LANG_CSY = 21; // cs - CZ, Czech
	    public const int MASK_LANG_CHT = 22; // zh - TW, Chinese (Taiwan)
	    public const int MASK_LANG_HUN = 23; // hu - HU, Hungarian
		
		/// <summary>
		/// Keys are lower-case three-letter language codes and values are Java encoding names. A
		/// code listed twice in the table would keep only its last encoding.
		/// </summary>
		private static readonly HashMap encodingMap = new HashMap();
		private const string DEFAULT_ENCODING = "UTF8";
		private static readonly string[][] encodings = { 
			new string[]{"enu", "iso-8859-1"}, 	// English (U.S.)
			new string[]{"chs", "GBK"},  // Simplified Chinese
			new string[]{"jpn", "iso-8859-1"}, 	// Japanese
			new string[]{"des", "ANSI_X3.4-1968"},  // de - CH, Swiss German
			new string[]{"deu", "iso-8859-1"}, 	// de - DE, German
			new string[]{"sve", "iso-8859-1"}, 	// sv - SE, Swedish
			new string[]{"ita", "iso-8859-1"},		// it - IT, Italian
			new string[]{"enc", "iso-8859-1"}, 	// en - CA, English (Canada)
			new string[]{"trk", "iso-8859-1"}, 	// tr - TR, Turkish
			new string[]{"ptb", "iso-8859-1"}, 	// pt - BR, Portuguese (Brazil)
			new string[]{"ell", "iso-8859-7"}, 	// el - GR, Greek
			new string[]{"fra", "iso-8859-1"}, 	// fr - FR, French
			new string[]{"eso", "iso-8859-1"}, 	// es - ES, Spain
			new string[]{"zhh", "Big5"}, 			// zh - HK, Chinese (Hong Kong)
			new string[]{"tha", "TIS620.2533"}, 	// th - TH, Thai
			new string[]{"kor", "x-windows-949"}, 	// ko - KR, Korean (Wansung)
			new string[]{"plk", "iso-8859-1"},  	// pl - PL, Polish
			new string[]{"nld", "iso-8859-1"},  	// nl - NL, Dutch
			new string[]{"esm", "iso-8859-1"},  	// es - MX, Spanish (Mexico)
			new string[]{"esn", "iso-8859-1"},  	// es - ES, Spain Traditional Sort (Normally Excluded)
			new string[]{"sky", "iso-8859-1"},  	// sk - SK, Slovak
			new string[]{"csy", "ISO8859_2"}, 	// cs - CZ, Czech
			new string[]{"cht", "Big5"}, 			// zh - TW, Chinese (Taiwan)
			new string[]{"hun", "ISO8859_2"}  	// hu - HU, Hungarian
		};
		/// <summary>
		/// Fills encodingMap before any static method can run, so lookups never see an empty map.
		/// </summary>
		static ResourceFileHandler()
		{
			initialize();
		}
		private static void initialize()
		{
			for(int i=0; i<ResourceFileHandler.encodings.Length; i++)
			{
				string tla = encodings[i][0];
				string encoding = encodings[i][1];
				encodingMap.put(tla, encoding);
			}
		}
		
        /// <summary>
        /// A single stateless instance is shared by every export.
        /// </summary>
        private static readonly BinaryPredicate stringSortPredicate = new ResourceFileHandler.KeySortPredicate();
		
		#region Public Method(s)
		/**
		* Exports a hashmap of resource keys, and their associated string values to a text file,
		* as a series of key value pairs, with a '=' separator.  ie.<br>
		* <br>
		* L_ClassTab_Center=Center<br>
		* L_ClassTab_Class=Class<br>
		* L_XmlCrashDialogMessage=Xml file ({0}) is too large. Maximum allow size is {1} bytes <br>
		* L_UiMenu_InsertMenu=&amp;Insert <br>
		* L_UiMenu_WindowMenu=&amp;Window<br>
		* <br>
		* Note: if the last value of the text file does not end in an empty line, please append one.
		* 
		* @param resourceMap the hashmap of resource keys and their string values
		* @param stringTextFile the destination file
		* @throws FileNotFoundException
		*/
		public static void exportToTextFile(HashMap resourceMap, java.io.File stringTextFile, java.io.File dialogTextFile, LocaleCode localeCode)
		{
			java.io.FileOutputStream fout = null;
			java.io.OutputStreamWriter osw = null;
			java.io.BufferedWriter bw = null;
			DialogResourcesFile drf = null; 
			
			// Only Windows 9x gets a per-language encoding; every other OS writes UTF8.
			string encoding = null;
			try 
			{
				if(OSAdapter.getSingleton().isWindows9x())
				{
					// A missing code falls back to "enu", and a code absent from the table falls
					// back to UTF8.
					string tla = localeCode.getThreeLetterCode();
					if(tla == null)
						tla = "enu";
					encoding = (string) encodingMap.get(tla);
					if(encoding == null)
						encoding = ResourceFileHandler.DEFAULT_ENCODING;
				}
				else 
				{
					encoding = ResourceFileHandler.DEFAULT_ENCODING;
				}
				// Each stream wraps the previous one, so writes pass through bw, then osw, then
				// fout.
				fout = new java.io.FileOutputStream(stringTextFile);
				osw = new java.io.OutputStreamWriter(fout, encoding);
				bw = new java.io.BufferedWriter(osw);
				drf = new DialogResourcesFile(dialogTextFile, true);
				
				 
				// Strings go to the text file in sorted order. Dialogs go to the dialog file in
				// hash-map order, which is not sorted. Values of any other type are dropped.
				com.fenvovio.jgl.Array keyValuePairs = new com.fenvovio.jgl.Array(); 	// Array is a Sequence which is a Container
				HashMap dialogResourcesMap = new HashMap();
				java.util.Enumeration e = resourceMap.keys();
				while(e.hasMoreElements())
				{
					object key = e.nextElement();
					object value = resourceMap.get(key);
					if (value is string)
					    keyValuePairs.add(new Pair(key, value));
					else if (value is LDialog)
					    dialogResourcesMap.add(key, value);
				}
				// Orders keys case-insensitively, and puts upper case before lower case on ties,
				// so output is stable between runs.
				com.fenvovio.jgl.algorithms.Sorting.sort(keyValuePairs, ResourceFileHandler.stringSortPredicate);
				e = keyValuePairs.elements();
				while(e.hasMoreElements())
				{
					Pair p = (Pair) e.nextElement();
					// Values are written as they are, so a value containing a line break would
					// split into extra lines on import.
					bw.write(p.first + "=" + p.second);
					bw.newLine();
					// Flushing every line keeps the lines already written on disk if a later write
					// throws.
					bw.flush();
				}
				e = dialogResourcesMap.elements();
				while (e.hasMoreElements())
				    drf.writeDialog((LDialog) e.nextElement());
			}
			finally 
			{
				// The dialog file is closed first. Closing bw also closes osw and fout, and the
				// later close calls are then harmless repeats.
				if (drf != null)
					drf.close();
				closeWriter(bw);
				closeWriter(osw);
				if (fout != null)
					fout.close();
			}
		}
		
		/**
		* Imports string values from a text file as a series of key value<br>
		* pairs into a hashmap, with a '=' separator.
		* Throws an exception if a line does have not have the '=' separator
		* @param resourceTextFile the text file
		* @throws Exception
		* @return a hashmap of resource keys and their string values
		*/
		public static HashMap importFromTextFile(java.io.File stringResourceTextFile)
		{
			HashMap resourceMap = new HashMap();
		
			// A null or missing file gives an empty map rather than an error.
			if (stringResourceTextFile == null || !stringResourceTextFile.exists())
				return resourceMap;
			
			java.io.FileInputStream fin = null;
			java.io.InputStreamReader incoder = null;
			java.io.BufferedReader bReader = null;
			
		
			try 
			{
				fin = new java.io.FileInputStream(stringResourceTextFile);
				// Always reads UTF8, whatever encoding was used when the file was exported.
				incoder = new java.io.InputStreamReader(fin, ResourceFileHandler.DEFAULT_ENCODING);
				bReader = new java.io.BufferedReader(incoder);
				int lineCount = 0;
				while(true)
				{
					// Incremented before each read, so it is the 1-based number of the line just
					// read, as used in the syntax error.
					lineCount++;
					string line = bReader.readLine();
					if(line == null) 
						break;
					// Blank lines are skipped. Trimming drops trailing spaces from values, but
					// spaces right after '=' are kept.
					line = line.Trim();
					if(line.Length > 0)
					{
						// Only the first '=' separates the key, so values may contain '='. For
						// example, "a=b=c" gives key "a" and value "b=c".
						int separatorIndex = line.IndexOf("=");
						if(separatorIndex == -1)
							throw new java.lang.Exception("Illegal Syntax (line " + lineCount + "): " + line);
						string key = line.Substring(0, separatorIndex).Trim();
						string val = line.Substring(separatorIndex+1);
						// A key seen twice keeps the value from its later line.
						resourceMap.put(key, formatString(val));
					}
				}
			}
			finally 
			{
				closeReader(bReader);
				closeReader(incoder);
				if (fin != null)
					fin.close();
			}
			return resourceMap;
		}
		
		public static void loadDialogResources(java.io.File dialogResourcesTextFile, HashMap resourceMap)
		{
			if (dialogResourcesTextFile == null || !dialogResourcesTextFile.exists())
				return;
			DialogResourcesFile drf = new DialogResourcesFile(dialogResourcesTextFile, false);
			while(true)
			{
				LDialog dialog = drf.readDialog();
				if (dialog == null)
					break;
				// Dialogs are keyed by dialogID, so a repeated ID replaces the earlier dialog, as
				// well as any string stored under that key.
				resourceMap.put(dialog.dialogID, dialog);
			}

			drf.close();
		}
		
		/**
		* Imports string values directly from a Eurocity .txt file into a hashmap,
		* @param resourceTextFile the text file
		* @throws Exception
		*/
		public static void loadEurocityResources(java.io.File stringResourcesTextFile, HashMap eurocityMap, UnaryFunction callback)
		{
			java.io.FileReader fr = null;
			java.io.LineNumberReader lr = null;
			try 
			{
				fr = new java.io.FileReader(stringResourcesTextFile);
				lr = new java.io.LineNumberReader(fr);	
				while(true)
				{
					string line = lr.readLine();
					if(line == null) 
						break;
					line = line.Trim();
					if(line.Length > 0 && !line.StartsWith("%"))
					{
						int separatorIndex = line.IndexOf('\u0001');
						if (separatorIndex == -1)
							continue;
						string key = line.Substring(0, separatorIndex).Trim();
						string val = line.Substring(separatorIndex+1);
						if (callback != null)
						    val = (String) callback.execute(val);
						eurocityMap.put(key, val);
					}
				}
			}
			finally 
			{
				closeReader(lr);
				closeReader(fr);
			}
		}
		/**
		* Imports string values directly from a .properties file into a hashmap,
		* @param resourceTextFile the text file
		* @throws Exception
		*/
		public static void loadStringResources(java.io.File stringResourcesTextFile, HashMap resourceMap, UnaryFunction callback)
		{
			java.io.FileReader fr = null;
			java.io.LineNumberReader lr = null;
			try 
			{
				fr = new java.io.FileReader(stringResourcesTextFile);
				lr = new java.io.LineNumberReader(fr);	
				while(true)
				{
					string line = lr.readLine();
					if(line == null) 
						break;
					line = line.Trim();
					if(line.Length > 0 && !line.StartsWith("#"))
					{
						int separatorIndex = line.IndexOf('=');
						if(separatorIndex == -1)
							throw new java.lang.Exception("Illegal Syntax (line " + lr.getLineNumber() + "): " + line);
						// A leading '@' is not part of the key. For example, in "@L_A=x" the
						// separator is at index 4, so the key is Substring(1, 3), which is "L_A".
						bool hasPrefix = line.StartsWith("@");
						string key = line.Substring(hasPrefix ? 1 : 0, separatorIndex - (hasPrefix ? 1 : 0)).Trim();
						string val = line.Substring(separatorIndex+1);
						if(callback != null)
						    callback.execute(line);
						resourceMap.put(key, formatString(val));
					}
				}
			}
			finally 
			{
				closeReader(lr);
				closeReader(fr);
			}
		}

		/**
		* Reads the resources in a resource file.  The value are generally non-string objects
		 * such as ImageLists, Fonts, or Cursors.
		 * @return a hashmap of resource keys and resource values
		*/
		public static HashMap readResources(java.io.File file)
		{
			HashMap h = new HashMap();
			// Loads the whole resource set, including non-string values.
			IResourceSet srs = Localizer.depersistProperties(file.getAbsolutePath());
			string[] keys = srs.getNames();
			for (int i = 0; i < keys.Length; i++)
				h.add(keys[i], srs.getProperty(keys[i]));
			return h;
		}
		
		/** 
		* Efficiently reads the vesion number in a resource file without the overhead 
		* associated with depersisting the entire resource file.
		**/
		public static int readVersion(java.io.File resourceFile)
		{
			File sof = new File(resourceFile.getAbsolutePath(), 3, unchecked((int) 0x80000000), 3);
			int version;
			try
			{
				version = Localizer.readVersion(sof);
			}
			finally
			{
				sof.close();
			}
			return version;
		}
		
		public static int readVersion(File resourceFile)
		{
			return Localizer.readVersion(resourceFile);
		}

		/**
		* Writes all the resources in (resourceMap) to the resource file specified
		* by the (resourceFile) File object.  If a resource file with the given name
		* already exists, it is replaced and the version number
		* is incremented by one.
		* */
		public static void writeResources(java.io.File file, HashMap resourceMap)
		{
			ResourceSet srs = new ResourceSet();
			java.util.Enumeration e = resourceMap.keys();
			while(e.hasMoreElements())
			{
			    string key = (string)e.nextElement();
				srs.setProperty(key, resourceMap.get(key));
			}
			writeResources(file, srs);
		}
		
		public static void writeResources(java.io.File destinationFile, ResourceSet resourceSet)
		{
            // Stays 0 if the old file cannot be read, so a first write gets version 1.
            int version = 0;
		    try 
		    {
			    version = readVersion(destinationFile);
		    }
		    catch(Exception e)
            {
                // A failed version read is only logged, and the write still goes ahead.
                ThrowableWrapper.wrapThrowable(e).printStackTrace();
		    }
		    File file = null;
		    try 
			{
				java.io.File databaseFile = new java.io.File(destinationFile.getAbsolutePath());
				// The old file is removed before the new one is created, after its version has
				// already been read.
				if(databaseFile.exists())
					databaseFile.delete();
                file = new File(destinationFile.getAbsolutePath(), 4, unchecked((int) 0xC0000000), 3);
                int langMaskCode = getLangLicenseCode(Localizer.getTLAFromResourceFile(destinationFile.getAbsolutePath()));
                // Pre-increment: the new file gets the old version plus one. For example, an old
                // version of 4 is written as 5.
                Localizer.persistProperties(file, resourceSet, ++version, langMaskCode);
            }
            catch(Exception e)
            {
                // Write failures are logged, not thrown, so callers cannot tell that the save
                // failed.
                ThrowableWrapper.wrapThrowable(e).printStackTrace();
            }
		    finally 
		    {
		        if (file != null)
		            file.close();
		    }
		}
		#endregion
	
		#region Private Method(s)
		/// <summary>
		/// Turns the escapes of a resource text file's value (\\, \n, \t, \r) into the characters
		/// they stand for; a backslash before any other character, or at the end, stays.
		/// </summary>
		private static string formatString(string value)
		{
			System.Text.StringBuilder result = new System.Text.StringBuilder(value.Length);
			for (int i = 0; i < value.Length; i++)
			{
				char c = value[i];
				if (c == '\\' && i + 1 < value.Length && "\\ntr".IndexOf(value[i + 1]) != -1)
				{
					char next = value[++i];
					c = next == 'n' ? '\n' : next == 't' ? '\t' : next == 'r' ? '\r' : '\\';
				}
				result.Append(c);
			}
			return result.ToString();
		}

		/// <summary>
		/// The language licence code of a three-letter language code: the value of the MASK_LANG_
		/// constant named after it (e.g. "ell" gives MASK_LANG_ELL, 10). A language without such a
		/// constant has no code, and the lookup throws.
		/// </summary>
		private static int getLangLicenseCode(string tla)
		{
			return java.lang.Class.FromType(typeof(ResourceFileHandler)).getField(LANG_MASK_PREFIX + tla.ToUpper()).getInt(null);
		}

		/// <summary>
		/// Errors on close are swallowed so cleanup in finally blocks cannot hide the original
		/// exception.
		/// </summary>
		private static void closeReader(java.io.Reader reader)
			
		{
			try 
			{
				if (reader != null)
					reader.close();
			}
			catch(Exception)
			{
			}
		}
		
		/// <summary>
		/// Same rule as closeReader, applied to writers.
		/// </summary>
		private static void closeWriter(java.io.Writer writer)
		{
			try 
			{
				if (writer != null)
					writer.close();
			}
			catch(Exception)
			{
			}
		}
		#endregion
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/BinaryPredicate;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
        public class KeySortPredicate : BinaryPredicate
		{
			/// <summary>
			/// Returns true when first sorts before or equal to second. Keys are compared
			/// case-insensitively by ordinal value, with ties broken case-sensitively. For example,
			/// "A" (65) comes before "a" (97), so execute("a","A") is false.
			/// </summary>
			public virtual bool execute(object first, object second)
			{
				string firstVal = ((string) ((Pair) first).first).ToUpper();
				string secondVal = ((string) ((Pair) second).first).ToUpper();
				// Upper-casing here follows the current culture before the ordinal compare.
				int tmp = string.CompareOrdinal(firstVal, secondVal);
				bool o;
				if (tmp == 0)
				{
					bool p;
					if (string.CompareOrdinal((string) ((Pair) first).first, (string) ((Pair) second).first) > 0)
						p = false;
					else
						p = true;
					o = p != false;
				}
				else
				{
					bool q;
					if (tmp > 0)
						q = false;
					else
						q = true;
					o = q != false;
				}
				return o;
			}
						
			public KeySortPredicate()
			{
			}

			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
	}
}
