/*
 * Parses and rebuilds repository references made of an identifier, ":", a folder path that starts
 * and ends with "/", an optional item name, and an optional "?" with a decimal version, as in
 * "X:/a/b/doc?3". The constructor splits the text into four fields. The setters change those
 * fields later, and the get methods join them back into full, folder, parent, item or display
 * references. The constructor and the setters share the static validators, so a parsed value and a
 * set value obey the same character rules. Names for stored items are checked or repaired
 * separately, against a wider list of illegal characters.
 */
namespace com.renvonix.repository {
using System;
using System.Text;
using com.renvonix.utils;
using com.renvonix.executive;
using com.renvonix.executive.locale;
public partial class ReferenceParser {
    public const string REPOSITORY_DELIMITER = ":";
    public const string PATH_DELIMITER = "/";
    public const string VERSION_DELIMITER = "?";

    /// <summary>
    /// Shared by getValidName, which replaces these characters, and isNameValid, which rejects
    /// them; the reference delimiters ":", "/" and "?" are in the list, so a name that passes
    /// cannot split a reference.
    /// </summary>
    private static readonly char[]	illegalCharacters = {
        '\\', '/', ':', '*', '?', '\"', '<', '>', '|', '\t', '\n'
    };
    private const char REPLACEMENT_CHAR = '_';

    /// <summary>
    /// Everything before the first ":" of the reference; getRepositoryIdentifier parses it anew on
    /// each call.
    /// </summary>
    private string		identifierString;
    /// <summary>
    /// Starts and ends with "/" once set, and "/" alone is the root; null when the reference ends
    /// at the ":", in which case itemName is null too.
    /// </summary>
    private string		folderPath;
    private string		itemName;
    /// <summary>
    /// Zero means no version: getReference and the display methods then omit the "?" part, so
    /// "doc?0" parses but is written back as "doc".
    /// </summary>
    private int		versionID;

    //////////////////////////////////////////////////////////
    // Constructor.
    public ReferenceParser(string reference) {
	if(reference == null)
	    throw new RepositoryException("ERR_REPO_INVALID_NULL_REFERENCE", true);
	
	// Trim the reference.
	reference = reference.Trim();
		
	// Separate the repository identifier from the rest of the string
	int	repositoryMarker = reference.IndexOf(REPOSITORY_DELIMITER, StringComparison.Ordinal);
	// The first ":" is used, so any later ":" falls into the folder path or item name, where the
	// validators reject it.
	if(repositoryMarker == -1)
	    throw new RepositoryException("ERR_REPO_INVALID_REF_MISSING_REPO_NAME", true);
	identifierString = reference.Substring(0, repositoryMarker).Trim();
	    
	// Separate the two parts to the right of the repository identifier
	if(repositoryMarker < reference.Length-1) {
	    // The final "/" ends the folder path; whatever follows it is the item name and version.
	    int	finalFolderMarker = reference.LastIndexOf(PATH_DELIMITER, StringComparison.Ordinal);
	    if(finalFolderMarker == -1)
		throw new RepositoryException("ERR_REPO_INVALID_REF_MISSING_FOLDER_PATH", true);
	    // The length finalFolderMarker-repositoryMarker keeps the text from just after ":" through
	    // the final "/"; for "X:/a/b/doc?3" the ":" is at 1 and the last "/" at 6, giving "/a/b/".
	    folderPath = reference.Substring(repositoryMarker+1, finalFolderMarker-repositoryMarker).Trim();
	    // Validated before the version is looked for, so a "?" inside the folder path is rejected
	    // here rather than read as a version marker.
	    validateFolderPath(folderPath);

	    // A reference ending in "/" names a folder only, leaving itemName null and versionID 0.
	    if(finalFolderMarker < reference.Length-1) {
		// Initialize these local to use the same validation methods as the setters.
		int	versionMarker = reference.LastIndexOf("?", StringComparison.Ordinal);
		if(versionMarker != -1) {
		    // We have a version.
		    string	versionIDString = reference.Substring(versionMarker+1);
		    // Checked before parsing, so an empty or non-digit version such as "doc?" or "doc?x"
		    // raises a RepositoryException.
		    validateVersionID(versionIDString);
		    versionID = java.lang.Integer.parseInt(versionIDString);
		    // For "X:/a/b/doc?3" the "?" is at 10, so the name starts at 7 and runs 10-6-1 = 3
		    // characters, "doc".
		    itemName = reference.Substring(finalFolderMarker+1, versionMarker-finalFolderMarker-1).Trim();
		}
		else {
		    // No version.
		    itemName = reference.Substring(finalFolderMarker+1).Trim();
		}
		validateItemName(itemName);
	    }
	}
    }
    /// <summary>
    /// Repairs a name instead of rejecting it, replacing every illegal character with "_", so
    /// "a/b:c" becomes "a_b_c"; unlike isNameValid, length is not checked.
    /// </summary>
    public static string getValidName(string name) {
        StringBuilder bldr = new StringBuilder(name);

        for (int r = 0; r < illegalCharacters.Length; ++r) {
            bldr.Replace(illegalCharacters[r], REPLACEMENT_CHAR); 
        }

        return bldr.ToString();
    }
    /// <summary>
    /// Returns nothing and reports failure by throwing RepositoryUserException. The checks run in
    /// order: empty, then illegal characters in list order, with tab given its own message, then a
    /// length over 160, whose message shows the limit and the first 20 characters. A name that is
    /// both too long and holds an illegal character reports the character.
    /// </summary>
    public static void isNameValid(string name) {
	if(name == null || name.Length == 0)
	    throw new RepositoryUserException("ERR_REPO_INVALID_NAME_LENGTH", true);

	for(int i=0; i<illegalCharacters.Length; i++)
	    if(name.IndexOf(illegalCharacters[i]) > -1) {
		if(illegalCharacters[i] == '\t')
		    throw new RepositoryUserException("ERR_REPO_INVALID_CHAR_TAB", name);
		throw new RepositoryUserException("ERR_REPO_INVALID_CHAR",
						  new object[] {new java.lang.Character(illegalCharacters[i]),
						  name});
	    }
	
	if(name.Length > 160)
	    throw new RepositoryUserException("ERR_REPO_NAME_EXCEEDS_MAX_LENGTH", 
        new object[] {new java.lang.Integer(160), name.Substring(0, 20)});
    }
    /// <summary>
    /// This method handles reference adds, so it must update the parent portion of the path, but not the itemName.
    /// </summary>
    public virtual void addFolderToPath(string newFolder) {
	// newFolder must not be null. One leading "/" is dropped and a trailing one added so the join
	// never doubles or misses a delimiter: "/a/" plus " /b " becomes "/a/b/". Blank input leaves
	// the path unchanged.
	newFolder = newFolder.Trim();
	
	if(newFolder.Length > 0) {
	    if(newFolder.StartsWith(PATH_DELIMITER, StringComparison.Ordinal))  // Remove a leading delimiter, if any.
		newFolder = newFolder.Substring(PATH_DELIMITER.Length);
	    
	    if(!newFolder.EndsWith(PATH_DELIMITER, StringComparison.Ordinal))  // Add a terminating delimiter, if none exists.
		newFolder = newFolder + PATH_DELIMITER;
	    
	    folderPath = folderPath + newFolder;
	    validateFolderPath(folderPath);
	}
    }
    /// <summary>
    /// Returns the last segment without its slashes: for "/a/b/" the backward search starts at
    /// index 3 and finds the "/" at 2, so the result is the single character at 3, "b". The root
    /// gives "" and no folder gives null.
    /// </summary>
    public virtual string getFolderName() {
	if(folderPath == null)
	    return null;
	int	lastIndex = folderPath.Length;
	if(lastIndex == 1)
	    return "";  // The root folder.
	int	firstIndex = folderPath.LastIndexOf(PATH_DELIMITER, lastIndex-2, StringComparison.Ordinal);
	return folderPath.Substring(firstIndex+1, lastIndex-1-(firstIndex+1));
    }
    public virtual string getFolderPath() {
	return folderPath;
    }
    public virtual string getItemName() {
	return itemName;
    }
    /// <summary>
    /// Rebuilt from the current fields, so setter changes show; the item is added only under a
    /// folder, and the version only after an item and only when non-zero.
    /// </summary>
    public virtual string getReference() {
	string	reference = identifierString + REPOSITORY_DELIMITER;
	if(folderPath != null) {
	    reference = reference + folderPath;
	    if(itemName != null) {
		reference = reference + itemName;
		if(versionID != 0)
		    reference = reference + VERSION_DELIMITER + java.lang.Integer.toString(versionID);
	    }
	}
	return reference;
    }
    /// <summary>
    /// Same layout as getReference but led by the localized repository name. A name starting with
    /// "//" has every "/" turned into "\" and takes no ":", so "//srv/share" becomes "\\srv\share"
    /// followed directly by the folder path. Any exception, such as an identifier that does not
    /// parse, falls back to getReference.
    /// </summary>
    public virtual string getReferenceForDisplay() {	// i.e. w/localized repo name
	try {
	    string	name = getRepositoryIdentifier().getLocalizedName();
	    string reference; 

	    if(name.StartsWith("//", StringComparison.Ordinal))
		reference = name.Replace('/', '\\');
	    else
		reference = name + REPOSITORY_DELIMITER;
	    
	    if(folderPath != null) {
		reference = reference + folderPath;
		if(itemName != null) {
		    reference = reference + itemName;
		    if(versionID != 0)
			reference = reference + VERSION_DELIMITER + java.lang.Integer.toString(versionID);
		}
	    }
	    return reference;
	}
	catch(Exception t) {
	    return getReference();
	}
    }
    /// <summary>
    /// Like getReferenceForDisplay, but always appends ":" after the localized name, with no "//"
    /// handling.
    /// </summary>
    public virtual string getReferenceForDisplayLocalized() {	// i.e. w/localized repo name
	try {
	    string	reference = getRepositoryIdentifier().getLocalizedName() + REPOSITORY_DELIMITER;
	    if(folderPath != null) {
		reference = reference + folderPath;
		if(itemName != null) {
		    reference = reference + itemName;
		    if(versionID != 0)
			reference = reference + VERSION_DELIMITER + java.lang.Integer.toString(versionID);
		}
	    }
	    return reference;
	}
	catch(Exception t) {
	    return getReference();
	}
    }
    /// <summary>
    /// Keeps everything up to and including the "/" before the last segment: "/a/b/" gives "/a/"
    /// and "/a/" gives "/". The root has no parent and gives "".
    /// </summary>
    public virtual string getParentFolderPath() {
	if(folderPath == null)
	    return null;
	int	lastIndex = folderPath.Length;
	if(lastIndex == 1)
	    return "";  // The root folder.
	int	firstIndex = folderPath.LastIndexOf(PATH_DELIMITER, lastIndex-2, StringComparison.Ordinal);
	return folderPath.Substring(0, firstIndex+1);
    }
    /// <summary>
    /// For the root folder the parent path is "", so this yields just the identifier and ":".
    /// </summary>
    public virtual string getParentFolderReference() {
	return identifierString + REPOSITORY_DELIMITER + getParentFolderPath();
    }
    public virtual string getFolderReference() {
	if(folderPath == null)
	    return null;
	return identifierString + REPOSITORY_DELIMITER + folderPath;
    }
    /// <summary>
    /// Folder-only counterpart of getReferenceForDisplay, with the same "//" rule and a fallback to
    /// getFolderReference.
    /// </summary>
    public virtual string getFolderReferenceForDisplay() {	// i.e. w/localized repo name
	if(folderPath == null)
	    return null;
	try {
	    string	name = getRepositoryIdentifier().getLocalizedName();
	    string folderReferenceForDisplay;
	    if(name.StartsWith("//", StringComparison.Ordinal))
		folderReferenceForDisplay = name.Replace('/', '\\') + folderPath;
	    else
		folderReferenceForDisplay = name + REPOSITORY_DELIMITER + folderPath;

        return folderReferenceForDisplay;
	}
	catch(Exception t) {
	    return getFolderReference();
	}
    }
    public virtual string getFolderReferenceForDisplayLocalized() {	// i.e. w/localized repo name
	if(folderPath == null)
	    return null;
	try {
	    return getRepositoryIdentifier().getLocalizedName() + REPOSITORY_DELIMITER + folderPath;
	}
	catch(Exception t) {
	    return getFolderReference();
	}
    }
    /// <summary>
    /// Leaves out the version, so "X:/a/b/doc?3" gives "X:/a/b/doc"; null when no item is set.
    /// </summary>
    public virtual string getItemReference() {
	if(itemName == null)
	    return null;
	return identifierString + REPOSITORY_DELIMITER + folderPath + itemName;
    }
    /// <summary>
    /// Omits the identifier and version; gives "" when there is no folder.
    /// </summary>
    public virtual string getRelativeItemReference() {
	string	reference = "";
	if(folderPath != null) {
	    reference = reference + folderPath;
	    if(itemName != null)
		reference = reference + itemName;
	}
	return reference;
    }
    /// <summary>
    /// Parses identifierString anew on each call, throwing RepositoryException unless it has the
    /// "&lt;Repository " ... "/&gt;" form; the display methods rely on that exception for their
    /// fallback.
    /// </summary>
    public virtual RepositoryIdentifier getRepositoryIdentifier() {
	return new RepositoryIdentifier(identifierString);
    }
    public virtual int getVersionID() {
	return versionID;
    }
    public virtual bool isRootFolder() {
	if(folderPath == null)
	    return false;
	return folderPath.Equals(PATH_DELIMITER);
    }
    /// <summary>
    /// Normalizes before validating: the text is trimmed and given a leading and a trailing "/", so
    /// "a/b" becomes "/a/b/" and "" becomes the root "/". Null removes the folder and with it the
    /// item name and version, keeping the rule that an item needs a folder.
    /// </summary>
    public virtual void setFolderPath(string folderPath) {
	if(folderPath != null) {
	    folderPath = folderPath.Trim();
	    if(!folderPath.EndsWith(PATH_DELIMITER, StringComparison.Ordinal))
		folderPath = folderPath + PATH_DELIMITER;
	    if(!folderPath.StartsWith(PATH_DELIMITER, StringComparison.Ordinal))
		folderPath = PATH_DELIMITER + folderPath;
	    validateFolderPath(folderPath);
	}
	else {
	    itemName = null;
	    versionID = 0;
	}
	this.folderPath = folderPath;
    }
    /// <summary>
    /// Null also clears the version, since a version belongs to an item.
    /// </summary>
    public virtual void setItemName(string itemName) {
	if(itemName != null) {
	    itemName = itemName.Trim();
	    validateItemName(itemName);
	}
	else
	    versionID = 0;
	this.itemName = itemName;
    }
    /// <summary>
    /// Not validated; zero means no version.
    /// </summary>
    public virtual void setVersionID(int versionID) {
	this.versionID = versionID;
    }
    ///////////////////////////////////////////////////////
    // Public static support methods.
    public static ReferenceParser createParser(string identifierString) {
	// The text ends in ":/", so the parser holds the root folder "/" and no item.
	return new ReferenceParser(identifierString + REPOSITORY_DELIMITER + PATH_DELIMITER);
    }
    /// <summary>
    /// Checks a single folder name, so "/" is rejected along with ":" and "?"; validateFolderPath
    /// instead allows "/" inside but requires it at both ends.
    /// </summary>
    public static void validateFolderName(string folderPath) {
	if(folderPath.IndexOf(REPOSITORY_DELIMITER, StringComparison.Ordinal) != -1		/* ":" is not legal. */
	   || folderPath.IndexOf(PATH_DELIMITER, StringComparison.Ordinal) != -1		/* "/" is not legal. */
	   || folderPath.IndexOf(VERSION_DELIMITER, StringComparison.Ordinal) != -1	/* "?" is not legal. */
	   )
	    throw new RepositoryException("ERR_REPO_INVALID_REF_BAD_FOLDER_PATH", true);
    }
    public static void validateFolderPath(string folderPath) {
	if(folderPath.IndexOf(REPOSITORY_DELIMITER, StringComparison.Ordinal) != -1		/* ":" is not legal. */
	   || folderPath.IndexOf(VERSION_DELIMITER, StringComparison.Ordinal) != -1	/* "?" is not legal. */
	   || !folderPath.StartsWith(PATH_DELIMITER, StringComparison.Ordinal)		/* Folder path must start with "/" */
	   || !folderPath.EndsWith(PATH_DELIMITER, StringComparison.Ordinal) /* Folder path must end with "/" */
	   )
	    throw new RepositoryException("ERR_REPO_INVALID_REF_BAD_FOLDER_PATH", true);
    }
    /// <summary>
    /// Same character rule as validateFolderName but with the item-name error; used by the
    /// constructor and setItemName.
    /// </summary>
    public static void validateItemName(string itemName) {
	if(itemName.IndexOf(REPOSITORY_DELIMITER, StringComparison.Ordinal) != -1	/* ":" is not legal. */
	   || itemName.IndexOf(PATH_DELIMITER, StringComparison.Ordinal) != -1	/* "/" is not legal. */
	   || itemName.IndexOf(VERSION_DELIMITER, StringComparison.Ordinal) != -1	/* "?" is not legal. */
	   )
	    throw new RepositoryException("ERR_REPO_INVALID_REF_BAD_ITEM_NAME", true);
    }
    /// <summary>
    /// A version is written as decimal digits only, as in "doc?3".
    /// </summary>
    public static void validateVersionID(string versionID) {
	// Starts false for empty text, so "" fails; each character outside "0" to "9" then clears the
	// flag.
	bool digitsOnly = versionID.Length > 0;
	foreach(char c in versionID)
	    digitsOnly &= c >= '0' && c <= '9';
	if(!digitsOnly)
	    throw new RepositoryException("ERR_REPO_INVALID_REF_BAD_VERSION_ID", true);
    }
}
}
