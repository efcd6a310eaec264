/*
 * Reads an add-on configuration XML file into public fields that the rest of the add-on code reads
 * directly. loadFromFile first records the file's canonical path, then hands the file to the base
 * loader, and deserialize walks the document from its "ObnoFenAddOn" root with a chain of read
 * helpers. Each helper enters the first matching child, reads its attributes or text, and steps
 * back to the parent so the next helper searches from the root again. Relative DLL and icon paths
 * are resolved against the configuration file's folder, and the import and export extension lists
 * are split into lookup maps keyed by lowercase extension.
 */
using System;
using System.Runtime.CompilerServices;
using com.renvonix.utils;
using File = com.ms.wfc.io.File;

namespace com.renvonix.addon.client
{
	// AddOnConfiguration
	/** An AddOnConfiguration contains the Add-On configuration information for an Add-On configuration
	 * XML file.
	 */
	public class AddOnConfiguration : XMLSerializable
	{
		public const string CONFIG_FILE_EXTENSION = ".adc";
		/// <summary>
		/// type stays TYPE_UNKNOWN until readDLL finds a DLL element; readType uses this to tell
		/// that the required tag was absent.
		/// </summary>
		public const int TYPE_UNKNOWN = 0;
		public const int TYPE_DLL = 1;

		/// <summary>
		/// identifier may be null, as the one-argument AddOn.newAddOn passes; an "identifier"
		/// Property in the file replaces it during readProperties.
		/// </summary>
		public AddOnConfiguration(string identifier)
		{
			this.identifier = identifier;
			type = TYPE_UNKNOWN;
		} //AddOnConfiguration

		/** @exception System.Exception Thrown if the file cannot be read or parsed.*/
		public override void loadFromFile(java.io.File file)
		{
			// filePath has to be set before parsing, because deserialize takes the base folder for
			// relative paths from it and every warning message quotes it.
			try {
				filePath = file.getCanonicalPath();
			}
			catch (System.Exception ex) {
				java.lang.Throwable e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
				ApplicationContext.logException(e);
				// If the canonical path cannot be found, the product directory is used instead, so
				// relative DLL and icon paths are then resolved against that directory's parent
				// folder.
				filePath = ApplicationContext.getProductDirectory();
			}
			base.loadFromFile(file);
		}
		/// <summary>
		/// Writes the parsed values to the application log, one field per line; deserialize calls
		/// it only at log level 4 or higher.
		/// </summary>
		public virtual void dump()
		{
			ApplicationContext.log((("Configuration file \"" + filePath) + "\""));
			ApplicationContext.log((("   AddOn spec version: " + version)));
			ApplicationContext.log((("   DLL location: " + location)));
			ApplicationContext.log((("   friendlyName: " + friendlyName)));
			ApplicationContext.log((("   authorName = " + authorName)));
			ApplicationContext.log((("   authorLink = " + authorLink)));
			ApplicationContext.log((("   copyright: " + copyright)));
			ApplicationContext.log((("   iconFile: " + iconFile)));
			ApplicationContext.log((("   description: " + description)));
			ApplicationContext.log((("   menu: " + menu)));
			ApplicationContext.log((("   PersistentStream name: " + strPersistingStreamName)));
			ApplicationContext.log((("   part: " + part + " sheetMetal: " + sheetMetal + " drawing: " + drawing + " repository: " + repository)));
			ApplicationContext.log((("   identifier: " + identifier)));
		} //dump

		/** @exception System.Exception Thrown if the parsing fails. */
		[MethodImpl(MethodImplOptions.Synchronized)]
		public override void deserialize()
		{
			// Must run first: the getAttribute calls below read from whichever element is current.
			moveToRoot("ObnoFenAddOn");
			// Check the spec version
			string specVersion = getAttribute("specificationVersion");
			// A missing or blank specificationVersion or friendlyName only prints a warning;
			// parsing continues.
			if (specVersion == null || specVersion.Trim().Length <= 0) {
				Console.WriteLine((("Add-On configuration file \"" + filePath) + "\" did not specify a \"specificationVersion\"."));
			}
			friendlyName = getAttribute("friendlyName");
			if (friendlyName == null || friendlyName.Trim().Length <= 0) {
				Console.WriteLine((("Add-On configuration file \"" + filePath) + "\" did not specify a \"friendlyName\"."));
			}
			// The basePath is used to convert a relative dll path into an absolute path
			string basePath = File.getDirectory(filePath);
			// readType runs first so that a missing or unresolvable DLL throws before any other
			// part of the file is read.
			readType(basePath);
			readAuthor();
			readCopyright();
			readIcon(basePath);
			readDescription();
			readMenu();
			readProperties();
			readWorkspace();
			readHasCustomData();
			readFileImportData();
			readFileExportData();
			// Dump the entire configuration
			if (ApplicationContext.getSingleton().getLogLevel() >= 4) {
				dump();
			}
		} //deserialize
		/** @exception System.Exception Thrown if this serialization fails. */
		[MethodImpl(MethodImplOptions.Synchronized)]
		public override void serialize()
		{
		} //serialize

		/** @exception System.Exception Thrown if parsing errors occur. */
		public virtual void readType(string basePath)
		{
			// Throws when no DLL element exists; readDLL itself throws when the element exists but
			// its location is blank or the file is missing.
			readDLL(basePath);
			if (type == TYPE_UNKNOWN) {
				throw new AddOnConfigException((("Error parsing \"" + filePath) + "\": the required <DLL> tag was not found."), /*NORES*/false);
			}
		} //readType

		/** @exception System.Exception Thrown if parsing errors occur. */
		public virtual void readDLL(string basePath)
		{
			// Only the first DLL child is read, because moveToNextChild is called once.
			if (iterateChildren("DLL") && moveToNextChild()) {
				type = TYPE_DLL;
				// Grab the "location" property
				location = getAttribute("location");
				if (location == null || location.Trim().Length <= 0) {
					throw new AddOnConfigException((("Error parsing \"" + filePath) + "\": the <DLL> tag is missing the required \"location\" attribute."), /*NORES*/false);
				}
				else if (! File.isRooted(location)) {
					string absolutePath = File.combine(basePath, location);
					ApplicationContext.logVerbose((((("Add-On configuration file \"" + filePath) + "\" specified relative DLL path " + location + ", changing to " + absolutePath))));
					location = absolutePath;
				}
				// Existence is checked after resolution, so a relative path must exist relative to
				// the configuration file's folder.
				if (! File.exists(location)) {
					throw new AddOnConfigException((("Error parsing \"" + filePath) + "\": the DLL \"" + location + "\" does not exist."), /*NORES*/false);
				}
				// Grab the "loadedWhen" property
				loadedWhen = getAttribute("loadedWhen");
				// An absent loadedWhen stays null; any value other than exactly "Startup" or
				// "Invoke" (case-sensitive) is replaced by "Invoke".
				if (loadedWhen != null && ! loadedWhen.Equals("Startup") && ! loadedWhen.Equals("Invoke")) {
					Console.WriteLine((((("Add-On configuration file \"" + filePath) + "\" specified invalid \"loadedWhen\" attribute: \"" + loadedWhen) + "\".  \"Invoke\" assumed.")));
					loadedWhen = "Invoke";
				}
				moveToParent();
			}
		} //readDLL

		public virtual void readAuthor()
		{
			if (iterateChildren("Author") && moveToNextChild()) {
				authorName = getAttribute("name");
				authorLink = getAttribute("link");
				moveToParent();
			}
		} //readAuthor

		public virtual void readCopyright()
		{
			if (iterateChildren("Copyright")) {
				if (moveToNextChild()) {
					copyright = getText();
					moveToParent();
				}
			}
		} //readCopyright

		public virtual void readDescription()
		{
			if (iterateChildren("Description")) {
				if (moveToNextChild()) {
					description = getText();
					moveToParent();
				}
			}
		} //readDescription

		public virtual void readFileExportData()
		{
			com.fenvovio.jgl.Array elements = getElementsByTagName("FileExport");
			// Cleared first so that the map is rebuilt from scratch on each parse.
			exportFileDescriptionsMap.clear();
			for (int i = 0; i < elements.size(); i++) {
				System.Xml.XmlElement node = (System.Xml.XmlElement)elements.at(i);
				string fileType = null;
				System.Xml.XmlAttribute fileTypeAttr = node.Attributes["Type"];
				if (fileTypeAttr != null) {fileType = fileTypeAttr.Value;}
				// Type is lowercased, so "STEP" and "step" share one map entry; elements without
				// Type, Description or Extension are skipped.
				if (fileType != null && fileType.Length > 0) {
					fileType = fileType.ToLower();
					System.Xml.XmlAttribute descriptionAttr = node.Attributes["Description"];
					if (descriptionAttr != null) {
						string fileDescription = descriptionAttr.Value;
						System.Xml.XmlAttribute commaSeperatedFileExtensionsAttr = node.Attributes["Extension"];
						if (commaSeperatedFileExtensionsAttr != null) {
							string commaSeperatedFileExtensions = commaSeperatedFileExtensionsAttr.Value;
							populateExportExtensionsMap(commaSeperatedFileExtensions, fileType, fileDescription);
							string oldVal = (string)exportFileDescriptionsMap.get(fileType);
							if (oldVal == null) {
								oldVal = "";
							}
							if (fileDescription != null && commaSeperatedFileExtensions != null) {
								// Repeated elements of one type append to the same entry:
								// descriptions "A" with "*.stp", then "B" with "*.step", give
								// "|A|*.stp|B|*.step".
								oldVal = ((((oldVal + "|" + fileDescription) + "|" + commaSeperatedFileExtensions)));
								exportFileDescriptionsMap.put(fileType, oldVal);
							}
						}
					}
				}
			}
		}
		public virtual void readFileImportData()
		{
			com.fenvovio.jgl.Array elements = getElementsByTagName("FileImport");
			// Reset on each parse; every usable FileImport element appends
			// "|description|extensions", so two elements give "|A|*.x|B|*.y".
			strImportFileDescriptions = "";
			for (int i = 0; i < elements.size(); i++) {
				System.Xml.XmlElement node = (System.Xml.XmlElement)elements.at(i);
				System.Xml.XmlAttribute descriptionAttr = node.Attributes["Description"];
				if (descriptionAttr != null) {
					string fileDescription = descriptionAttr.Value;
					// "Extensions" is preferred; "Extension" is read only when "Extensions" is
					// absent.
					System.Xml.XmlAttribute commaSeperatedFileExtensionsAttr = node.Attributes["Extensions"];
					if (commaSeperatedFileExtensionsAttr == null)
						commaSeperatedFileExtensionsAttr = node.Attributes["Extension"];
					if (commaSeperatedFileExtensionsAttr != null) {
						string commaSeperatedFileExtensions = commaSeperatedFileExtensionsAttr.Value;
						populateImportExtensionsMap(commaSeperatedFileExtensions, fileDescription);
						if (fileDescription != null && commaSeperatedFileExtensions != null) {
							strImportFileDescriptions = ((((strImportFileDescriptions + "|" + fileDescription) + "|" + commaSeperatedFileExtensions)));
						}
					}
				}
			}
		}
		public virtual void readMenu()
		{
			if (iterateChildren("Menu")) {
				if (moveToNextChild()) {
					menu = getAttribute("text");
					moveToParent();
				}
			}
		} //readMenu

		public virtual void readProperties()
		{
			// Only the first Property element is examined, and its name is matched
			// case-insensitively against "identifier".
			if (iterateChildren("Property")) {
				if (moveToNextChild()) {
					if (getAttribute("name").Equals("identifier", StringComparison.OrdinalIgnoreCase)) {
						identifier = getAttribute("value");
					}
					moveToParent();
				}
			}
		} //readProperties

		public virtual void readIcon(string basePath)
		{
			if (iterateChildren("Icon") && moveToNextChild()) {
				iconFile = getAttribute("location");
				// Only reached when an Icon element exists; a relative location is joined to the
				// configuration file's folder just like the DLL path.
				if (! File.isRooted(iconFile)) {
					string absolutePath = File.combine(basePath,iconFile);
					ApplicationContext.logVerbose((((("Add-On configuration file \"" + filePath) + "\" specified relative icon path \"" + iconFile + "\", changing to \"" + absolutePath + "\"."))));
					iconFile = absolutePath;
				}
				moveToParent();
			}
			// A missing tag or a missing icon file is only logged; iconFile keeps the unresolved
			// path in the second case.
			if (iconFile == null) {
				ApplicationContext.debug((("Add-On configuration file \"" + filePath) + "\" did not include an <Icon> tag.  Using default icon."));
			}
			else if (! File.exists(iconFile)) {
				Console.WriteLine((((("Add-On configuration file \"" + filePath) + "\" icon file \"" + iconFile) + "\" was not found.  Using default icon.")));
			}
		} //readIcon

		public virtual void readWorkspace()
		{
			bool skipAddOn = false;
			if (iterateChildren("Workspace")) {
				// Several Workspace elements accumulate flags; "Never" clears every flag set so
				// far, though a later element can set flags again.
				while (moveToNextChild()) {
					string typeName = getAttribute("type");
					if (typeName.Equals("Part")) {
						part = true;
					}
					else if (typeName.Equals("Assembly")) {
						assembly = true;
					}
					else if (typeName.Equals("Drawing")) {
						drawing = true;
					}
					else if (typeName.Equals("SheetMetal")) {
						sheetMetal = true;
					}
					else if (typeName.Equals("Repository")) {
						repository = true;
					}
					else if (typeName.Equals("Home")) {
						commandCenter = true;
					}
					else if (typeName.Equals("Always")) {
						commandCenter = true;
						drawing = true;
						part = true;
						assembly = true;
						sheetMetal = true;
						repository = true;
					}
					else if (typeName.Equals("Never")) {
						commandCenter = false;
						drawing = false;
						part = false;
						assembly = false;
						sheetMetal = false;
						repository = false;
						skipAddOn = true;
					}
					else {
						// An unknown type leaves the flags as they are but sets skipAddOn, which
						// stops the "Always" fallback below.
						ApplicationContext.debug((("Add-On configuration file \"" + filePath) + "\" specified an unknown workspace \"" + typeName + "\"."));
						skipAddOn = true;
					}
					moveToParent();
				}
			}
			// repository is not part of this test, so a file whose only workspace is "Repository"
			// still gets every flag set by the fallback.
			if (! part && ! assembly && ! sheetMetal && ! drawing && ! commandCenter && ! skipAddOn) {
				ApplicationContext.logVerbose((("Add-On configuration file \"" + filePath) + "\" did not specify a \"<Workspace>\".  Add-on will be \"Always\" available."));
				commandCenter = true;
				part = true;
				assembly = true;
				sheetMetal = true;
				drawing = true;
				repository = true;
			}
		} //readWorkspace

		public virtual void readHasCustomData()
		{
			if (iterateChildren("PersistentData") && moveToNextChild()) {
				strPersistingStreamName = getAttribute("StreamName");
				// hasPersistingStream is true only when StreamName has some non-whitespace text.
				hasPersistingStream = (strPersistingStreamName != null && strPersistingStreamName.Trim().Length > 0);
				moveToParent();
			}
		} //readHasCustomData

		/// <summary>
		/// Despite the parameter name, entries are separated by ';'. Each piece containing '*'
		/// contributes the text starting two characters after the '*', lowercased: "*.STP;*.step"
		/// maps "stp" and "step" to the pair (fileType, filesDesc). Pieces without '*' are ignored.
		/// </summary>
		private void populateExportExtensionsMap(string commaSeperatedFileExtensions, string fileType, string filesDesc)
		{
			try {
				string remainingStr = commaSeperatedFileExtensions;
				int semiColonPos = remainingStr.IndexOf(';');
				while (semiColonPos >= 0) {
					string curStr = remainingStr.Substring(0, semiColonPos);
					if (curStr.Length > 0) {
						int curStrSearchResult = curStr.IndexOf('*');
						if (curStrSearchResult >= 0) {
							// A lone trailing "*" makes Substring throw; the catch below logs it
							// and stops processing the remaining pieces.
							exportExtensionsMap.add(curStr.Substring(curStrSearchResult + 2).ToLower(), new com.fenvovio.jgl.Pair(fileType, filesDesc));
						}
					}
					remainingStr = remainingStr.Substring(semiColonPos + 1);
					semiColonPos = remainingStr.IndexOf(';');
				}
				// Handles the last piece, which has no ';' after it and so is not reached by the
				// loop.
				int remainingStrSearchResult = remainingStr.IndexOf('*');
				if (remainingStrSearchResult >= 0) {
					exportExtensionsMap.add(remainingStr.Substring(
						remainingStrSearchResult + 2).ToLower(), new com.fenvovio.jgl.Pair(fileType, filesDesc));
				}
			}
			catch (System.Exception ex) {
				java.lang.Throwable e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
				ApplicationContext.log(("AddOnContext.populateExportExtensionsMap: " + e.getMessage()));
			}
		}
		/// <summary>
		/// Same splitting rules as populateExportExtensionsMap, but each extension maps to the
		/// description string alone.
		/// </summary>
		private void populateImportExtensionsMap(string commaSeperatedFileExtensions, string filesDesc)
		{
			try {
				string remainingStr = commaSeperatedFileExtensions;
				int semiColonPos = remainingStr.IndexOf(';');
				while (semiColonPos >= 0) {
					string curStr = remainingStr.Substring(0, semiColonPos);
					if (curStr.Length > 0) {
						int curStrSearchResult = curStr.IndexOf('*');
						if (curStrSearchResult >= 0) {
							importExtensionsMap.add(curStr.Substring(curStrSearchResult + 2).ToLower(), filesDesc);
						}
					}
					remainingStr = remainingStr.Substring(semiColonPos + 1);
					semiColonPos = remainingStr.IndexOf(';');
				}
				int remainingStrSearchResult = remainingStr.IndexOf('*');
				if (remainingStrSearchResult >= 0) {
					importExtensionsMap.add(remainingStr.Substring(
						remainingStrSearchResult + 2).ToLower(), filesDesc);
				}
			}
			catch (System.Exception ex) {
				java.lang.Throwable e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
				ApplicationContext.log(("AddOnContext.populateImportExtensionsMap: " + e.getMessage()));
			}
		}

		public string version;
		public string filePath;
		public string identifier;
		/// <summary>
		/// Holds one of the TYPE_ constants; only TYPE_DLL is ever assigned after construction.
		/// </summary>
		public int type;
		public string location;
		public string menu;
		public string loadedWhen;
		/// <summary>
		/// Set by the "Home" or "Always" workspace, or by the fallback when no workspace flag was
		/// set.
		/// </summary>
		public bool commandCenter;
		public bool part;
		public bool assembly;
		public bool sheetMetal;
		public bool drawing;
		public bool repository;
		public bool hasPersistingStream;
		public string strPersistingStreamName;
		public string description;
		public string iconFile;
		public string copyright;
		public string friendlyName;
		public string authorName;
		public string authorLink;
		public string addOnLink;
		/// <summary>
		/// Concatenation of "|description|extensions" for every FileImport element, or empty when
		/// there are none.
		/// </summary>
		public string strImportFileDescriptions;
		/// <summary>
		/// Keyed by lowercase export Type; each value is the "|description|extensions" string built
		/// by readFileExportData.
		/// </summary>
		public com.fenvovio.jgl.HashMap exportFileDescriptionsMap = new com.fenvovio.jgl.HashMap();
		public com.fenvovio.jgl.HashMap importExtensionsMap = new com.fenvovio.jgl.HashMap(true);
		/// <summary>
		/// Maps each lowercase export extension to a Pair of its file type and description.
		/// </summary>
		public com.fenvovio.jgl.HashMap exportExtensionsMap = new com.fenvovio.jgl.HashMap(true);
	} //AddOnConfiguration
}
