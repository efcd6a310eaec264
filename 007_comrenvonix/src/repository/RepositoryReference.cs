/*
 * Represents an item in a repository by a reference string of the form identifier, colon, path,
 * together with a guid, an item type code and an access mask. References are built from their
 * parts, from a Windows or Unix file path, from a folder plus item name, or by parsing the text
 * that toArchivableString writes. The repository identifier is parsed lazily from the reference
 * and cached, and that parse may rewrite the reference itself, so later reads of itemReference can
 * differ from what a constructor stored. Equality and hashing use the guid when present and
 * otherwise the reference text with the item type.
 */
using System;
using com.renvonix.utils;
using Guid = com.renvonix.utils.Guid;
namespace com.renvonix.repository {
    [Serializable]
    public partial class RepositoryReference {
        /// <summary>
        /// Item type codes. toArchivableString writes the number after |T and the string
        /// constructor reads it back with int.Parse, so renumbering changes how existing archived
        /// strings are read.
        /// </summary>
        public const int TYPE_NOT_AVAILABLE = 0;
        public const int TYPE_PART = 1;
        public const int TYPE_ASSEMBLY = 2;
        public const int TYPE_DRAWING = 3;
        public const int TYPE_SYMBOL = 4;
        public const int TYPE_EXTERNAL = 5;
        public const int TYPE_BOM = 6;
        public const int TYPE_SHEET_METAL = 7;
        public const int TYPE_CATALOG_FEATURE = 8;
        public const int TYPE_SHEET_METAL_CATALOG_FEATURE = 9;
        const long serialVersionUID = 6761406258235152747;
        // Single characters that no repository identifier, path or guid holds.
        internal static readonly string DELIMINATOR = "|";
        internal static readonly string DELIMINATOR_ITEMTYPE = "|T";
        internal static readonly string DELIMINATOR_RELPATH = "|R";
        internal static readonly string OLD_DELIMINATOR = "#";
        /// <summary>
        /// Identity for Equals and GetHashCode when set; null for references built from a folder
        /// and item name or from a file path.
        /// </summary>
        readonly Guid guid;
        string itemReference;
        int itemType;
        /// <summary>
        /// Bit mask tested by checkAccess; every constructor except the one taking a mask
        /// explicitly uses int.MinValue.
        /// </summary>
        long accessMask;
        /// <summary>
        /// Cache filled by getRepositoryIdentifier and cleared by setItemReference; null until
        /// first asked for.
        /// </summary>
        RepositoryIdentifier identifier;
        /// <summary>
        /// Folder path relative to a parent item, set only by parsing an |R section or by its
        /// setter, and used by toArchivableString and setFolderPathRelativeToParent(parent).
        /// </summary>
        string folderPathRelativeToParent;
        public RepositoryReference(RepositoryIdentifier identifier, string relativeItemReference, Guid itemGuid) {
            // Builds identifier:relative, e.g. an identifier printing as R with "/a/b" gives
            // "R:/a/b"; the type stays unknown until setItemType.
            itemReference = new System.Text.StringBuilder().Append(identifier.ToString()).Append(":").Append(relativeItemReference).ToString();
            this.guid = itemGuid;
            accessMask = -2147483648;
            itemType = TYPE_NOT_AVAILABLE;
        }
        public RepositoryReference(string itemReference, Guid guid, long accessMask, int itemType) {
            this.itemReference = com.renvonix.admin.ComponentNames.checkForV2RepositoryReferenceConvention(itemReference);
            this.guid = guid;
            this.accessMask = accessMask;
            this.itemType = itemType;
        }
        public RepositoryReference(string @string) {
            // Sections are cut off from the end inward: |R first, then |T, then the guid split.
            // Taking |R off first keeps the relative path out of the text that int.Parse sees.
            // Example: "R:/a/b|G|T2|Rsub/" gives path "sub/", type 2, reference "R:/a/b" and guid
            // text "G".
            int relPathIndex = @string.IndexOf(DELIMINATOR_RELPATH);
            if(relPathIndex != -1) {
                folderPathRelativeToParent = @string.Substring(relPathIndex + DELIMINATOR_RELPATH.Length);
                @string = @string.Substring(0, relPathIndex);
            }
            int itemTypeIndex = @string.IndexOf(DELIMINATOR_ITEMTYPE);
            if(itemTypeIndex == -1) {
                itemType = TYPE_NOT_AVAILABLE;
            }
            else {
                itemType = int.Parse(@string.Substring(itemTypeIndex + DELIMINATOR_ITEMTYPE.Length));
                @string = @string.Substring(0, itemTypeIndex);
            }
            // The first | separates reference from guid; older strings use # instead, and there
            // the last # is taken. With neither present the index stays -1 and Substring(0, -1)
            // throws.
            int deliminatorIndex = @string.IndexOf(DELIMINATOR);
            if(deliminatorIndex == -1) {
                deliminatorIndex = @string.LastIndexOf(OLD_DELIMINATOR);
            }
            this.itemReference = com.renvonix.admin.ComponentNames.checkForV2RepositoryReferenceConvention(@string.Substring(0, deliminatorIndex));
            this.guid = new Guid(@string.Substring(deliminatorIndex + 1));
            this.accessMask = -2147483648;
        }
        public RepositoryReference(string itemReference, Guid guid) : this(itemReference, guid, -2147483648, TYPE_NOT_AVAILABLE) {
        }
        /// <summary>
        /// this is used for references to temporary items, that don't have a parent folder reference yet
        /// </summary>
        public RepositoryReference(string folderReference, string itemName, int itemType) {
            accessMask = -2147483648;
            ReferenceParser parser = new ReferenceParser(folderReference);
            parser.setItemName(itemName);
            itemReference = parser.getItemReference();
            this.itemType = itemType;
            // No guid, so Equals and GetHashCode fall back to itemReference and itemType for such
            // references, and toArchivableString, which calls guid.ToString(), throws on them.
            this.guid = null;
        }
        public static RepositoryReference createReferenceFromFilePath(string inputPath) {
            int colonPosition = -1;
            string serialName;
            string fullPath;
            RepositoryIdentifier repositoryIdentifier;
            // A rooted path of a Unix system with no drive in it ("/srv/a/b.ad_prt" under Mono) names the same file as the UNC path "\\srv\a\b.ad_prt" there.
            if(inputPath.StartsWith("/") && inputPath.IndexOf(":") == -1 && System.IO.Path.DirectorySeparatorChar == '/') inputPath = "\\" + inputPath.Replace('/', '\\');
            // UNC form: the first backslash after the leading pair ends the server name. Example:
            // "\\srv\a\b.ad_prt" gives serialName "//srv" and fullPath "/a/b.ad_prt".
            if(inputPath.StartsWith("\\\\")) {
                colonPosition = inputPath.IndexOf("\\", 2);
                // bail out if the repo identifier could not be determined; not an Renvonix repo path
                if(colonPosition == -1) {
                    return null;
                }
                serialName = inputPath.Substring(0, colonPosition);
                serialName = serialName.Replace('\\', '/');
                fullPath = inputPath.Substring(inputPath.IndexOf("\\", 2));
                fullPath = fullPath.Replace('\\', '/');
                repositoryIdentifier = RepositoryIdentifier.newFileRepositoryIdentifier(serialName);
            }
            else {
                // Drive form: text before the first colon names the repository. Example:
                // "C:\dir\x.ad_asm" gives serialName "C" and fullPath "/dir/x.ad_asm".
                colonPosition = inputPath.IndexOf(":");
                if(colonPosition == -1) {
                    return null;
                }
                serialName = inputPath.Substring(0, colonPosition);
                fullPath = inputPath.Substring(inputPath.IndexOf(":") + 1);
                fullPath = fullPath.Replace('\\', '/');
                repositoryIdentifier = RepositoryIdentifier.newFileRepositoryIdentifier(serialName);
            }
            RepositoryReference repositoryReference = null;
            bool thinksAFileExtensionIsPresent = false;
            // A path is treated as an item only when the text after its last dot is a known
            // extension and the path is not an existing directory; a dot in a folder name with
            // none in the file, as in "C:\v1.2\x", gives a suffix ".2\x" that matches nothing, so
            // the path counts as a folder.
            int lastDotInPathIndex = inputPath.LastIndexOf(".");
            if(lastDotInPathIndex != -1) {
                string extension = inputPath.Substring(lastDotInPathIndex);
                int fType = getRenvonixFileTypeFromExtension(extension);
                if(fType != TYPE_NOT_AVAILABLE) {
                    thinksAFileExtensionIsPresent = true;
                    if(com.ms.wfc.io.File.isDirectory(inputPath)) {
                        thinksAFileExtensionIsPresent = false;
                    }
                }
            }
            try {
                // Folder paths are made to end in "/", e.g. "/dir" becomes "/dir/".
                if(com.ms.wfc.io.File.isDirectory(inputPath) || ! thinksAFileExtensionIsPresent) {
                    if(!fullPath.EndsWith("/")) {
                        fullPath = string.Concat(fullPath, "/");
                    }
                }
                else {
                    // fileName holds the suffix from the last dot, which is then cut off at its
                    // first occurrence: "/a/b.ad_prt" becomes "/a/b", keeping the item name but
                    // not the extension.
                    string fileName = null;
                    if(fullPath.LastIndexOf(".") != -1) {
                        fileName = fullPath.Substring(fullPath.LastIndexOf("."));
                    }
                    fullPath = fullPath.Substring(0, fullPath.IndexOf(fileName));
                }
                repositoryReference = new RepositoryReference(repositoryIdentifier, fullPath, null);
            }
            catch(Exception t) {
                ApplicationContext.logException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(t));
            }
            return repositoryReference;
        }
        /// <summary>
        /// Maps a profile's secureObjectType to a type code: 4 drawing, 8 symbol, 32 external, 64
        /// BOM, and 2 a part family refined by subType (2 assembly, 4 sheet metal, 8 catalog
        /// feature, 16 sheet metal catalog feature, anything else or missing a plain part). Missing
        /// or other values give TYPE_NOT_AVAILABLE; the cast throws if the value is not a
        /// java.lang.Integer.
        /// </summary>
        public static int determineItemType(Profile profile) {
            java.lang.Integer foType = (java.lang.Integer) (profile.getValue("secureObjectType"));
            if(foType != null) {
                int type = foType.intValue();
                if(type == 4) {
                    return TYPE_DRAWING;
                }
                else if(type == 8) {
                    return TYPE_SYMBOL;
                }
                else if(type == 32) {
                    return TYPE_EXTERNAL;
                }
                else if(type == 64) {
                    return TYPE_BOM;
                }
                else if((type == 2)) {
                    java.lang.Integer Subtype = (java.lang.Integer)profile.getValue("subType");
                    if((Subtype != null)) {
                        if((Subtype.intValue() == 2)) {
                            return TYPE_ASSEMBLY;
                        }
                        else if((Subtype.intValue() == 4)) {
                            return TYPE_SHEET_METAL;
                        }
                        else if((Subtype.intValue() == 8)) {
                            return TYPE_CATALOG_FEATURE;
                        }
                        else if((Subtype.intValue() == 16)) {
                            return TYPE_SHEET_METAL_CATALOG_FEATURE;
                        }
                    }
                    return TYPE_PART;
                }
            }
            return TYPE_NOT_AVAILABLE;
        }
        /// <summary>
        /// Looks up a localized display name per type code; unknown codes get the DOM_UNKNOWN_TYPE
        /// text.
        /// </summary>
        public static string getStringRepofItemType(int type) {
            switch(type) {
                case TYPE_NOT_AVAILABLE:
                    return com.renvonix.executive.locale.LString.getLocalizedString("DOM_TYPE_NOT_AVAILABLE");
                case TYPE_PART:
                    return com.renvonix.executive.locale.LString.getLocalizedString("DOM_PART");
                case TYPE_ASSEMBLY:
                    return com.renvonix.executive.locale.LString.getLocalizedString("DOM_ASSEMBLY");
                case TYPE_SHEET_METAL:
                    return com.renvonix.executive.locale.LString.getLocalizedString("DOM_SHEET_METAL");
                case TYPE_DRAWING:
                    return com.renvonix.executive.locale.LString.getLocalizedString("DOM_DRAWING");
                case TYPE_SYMBOL:
                    return com.renvonix.executive.locale.LString.getLocalizedString("DOM_SYMBOL");
                case TYPE_EXTERNAL:
                    return com.renvonix.executive.locale.LString.getLocalizedString("DOM_EXTERNAL_ITEM");
                case TYPE_BOM:
                    return com.renvonix.executive.locale.LString.getLocalizedString("DOM_BILL_OF_MATERIALS");
                case TYPE_CATALOG_FEATURE:
                    return com.renvonix.executive.locale.LString.getLocalizedString("DOM_CATALOG_FEATURE");
                case TYPE_SHEET_METAL_CATALOG_FEATURE:
                    return com.renvonix.executive.locale.LString.getLocalizedString("DOM_SHEET_METAL_CATALOG");
                default:
                    return com.renvonix.executive.locale.LString.getLocalizedString("DOM_UNKNOWN_TYPE");
            }
        }
        public static int getRenvonixFileTypeFromExtension(string extension) {
            if(extension == null) {
                return TYPE_NOT_AVAILABLE;
            }
            else {
                // Matching trims whitespace and ignores case, and the leading dot is required: "
                // .AD_Prt " gives TYPE_PART, while "ad_prt" or null gives TYPE_NOT_AVAILABLE.
                // TYPE_EXTERNAL has no extension here.
                extension = extension.Trim();
                if(extension.ToLower().Equals(".ad_asm".ToLower())) {
                    return TYPE_ASSEMBLY;
                }
                else if(extension.ToLower().Equals(".ad_prt".ToLower())) {
                    return TYPE_PART;
                }
                else if(extension.ToLower().Equals(".ad_smp".ToLower())) {
                    return TYPE_SHEET_METAL;
                }
                else if(extension.ToLower().Equals(".ad_drw".ToLower())) {
                    return TYPE_DRAWING;
                }
                else if(extension.ToLower().Equals(".ad_bom".ToLower())) {
                    return TYPE_BOM;
                }
                else if(extension.ToLower().Equals(".ad_sym".ToLower())) {
                    return TYPE_SYMBOL;
                }
                else if(extension.ToLower().Equals(".ad_pcf".ToLower())) {
                    return TYPE_CATALOG_FEATURE;
                }
                else if(extension.ToLower().Equals(".ad_scf".ToLower())) {
                    return TYPE_SHEET_METAL_CATALOG_FEATURE;
                }
                else {
                    return TYPE_NOT_AVAILABLE;
                }
            }
        }
        /// <summary>
        /// Inverse of getRenvonixFileTypeFromExtension, but it returns upper-case suffixes.
        /// TYPE_NOT_AVAILABLE throws, and TYPE_EXTERNAL or unknown values return null.
        /// </summary>
        public static string getFileExtensionFromItemType(int itemType) {
            string suffix = null;
            if((itemType == TYPE_NOT_AVAILABLE)) {
                throw new RepositoryException("ERR_REPO_INVALID_SECURE_OBJECT_TYPE", ("type: " + Convert.ToString(itemType)));
            }
            if((itemType == TYPE_ASSEMBLY)) {
                suffix = ".AD_ASM";
            }
            else if((itemType == TYPE_PART)) {
                suffix = ".AD_PRT";
            }
            else if((itemType == TYPE_SHEET_METAL)) {
                suffix = ".AD_SMP";
            }
            else if((itemType == TYPE_DRAWING)) {
                suffix = ".AD_DRW";
            }
            else if((itemType == TYPE_BOM)) {
                suffix = ".AD_BOM";
            }
            else if((itemType == TYPE_SYMBOL)) {
                suffix = ".AD_SYM";
            }
            else if((itemType == TYPE_CATALOG_FEATURE)) {
                suffix = ".AD_PCF";
            }
            else if((itemType == TYPE_SHEET_METAL_CATALOG_FEATURE)) {
                suffix = ".AD_SCF";
            }
            return suffix;
        }
        public virtual bool canHaveConstituents() {
            // An unknown type is reported on the console and answered true; of the known types,
            // symbols, external items and both catalog feature types answer false.
            if((itemType == TYPE_NOT_AVAILABLE)) {
                Console.WriteLine("canHaveConstituents itemType was NOT AVAILABLE");
                return true;
            }
            return (((itemType == TYPE_ASSEMBLY) || (itemType == TYPE_PART) || (itemType == TYPE_SHEET_METAL) || (itemType == TYPE_DRAWING) || (itemType == TYPE_BOM))?1:0) == 1;
        }
        public virtual bool checkAccess(int desiredAccess) {
            // desiredAccess is widened to long with sign extension. With the default mask
            // int.MinValue, checkAccess(1) gives 1 & mask = 0, so false, while any negative
            // desiredAccess, whose bit 31 is set, gives true.
            return !(((desiredAccess & accessMask) == 0));
        }
        public override bool Equals(object that) {
            if(!(that is RepositoryReference)) {
                return false;
            }
            RepositoryReference thatRef = (RepositoryReference)that;
            // When both sides have a guid it alone decides, so two references with different paths
            // but one guid are equal; otherwise the reference text and item type must both match.
            if((thatRef.guid != null && (guid != null))) {
                return (thatRef.guid.Equals(guid));
            }
            if(!(thatRef.itemReference.Equals(itemReference))) {
                return false;
            }
            return thatRef.itemType == itemType?true:false;
        }
        public virtual string getFilepathFromFileReference() {
            string fullFilePath = null;
            // isFileReference runs getRepositoryIdentifier, which may rewrite itemReference, so
            // the parser below sees the rewritten reference.
            if(!isFileReference()) {
                throw new RepositoryException("Reference is not a file", false);
            }
            int fType = getItemType();
            if(fType == RepositoryReference.TYPE_NOT_AVAILABLE) {
                throw new RepositoryException("Item type not available", false);
            }
            // For TYPE_EXTERNAL the suffix is null, and StringBuilder.Append of a null string adds
            // nothing, so the path ends with the bare item name.
            string suffix = getFileExtensionFromItemType(fType);
            ReferenceParser parser = new ReferenceParser(getItemReference());
            fullFilePath = new System.Text.StringBuilder().Append(parser.getFolderReferenceForDisplay()).Append(parser.getItemName()).Append(suffix).ToString();
            return fullFilePath;
        }
        public virtual Guid getGuid() {
            return guid;
        }
        public virtual string getItemReference() {
            return itemReference;
        }
        public virtual void setItemReference(string itemReference) {
            this.itemReference = itemReference;
            // Drops the cached identifier so getRepositoryIdentifier parses the new reference on
            // next use.
            identifier = null;
        }
        public virtual RepositoryIdentifier getRepositoryIdentifier() {
            if(isTemporaryReference()) {
                throw new RepositoryException("ERR_REPO_REPO_NOT_FOUND", "Temporary Reference");
            }
            // The identifier is parsed once and cached; parsing also replaces itemReference with
            // the parser's form of it.
            if(identifier == null) {
                ReferenceParser parser = null;
                try {
                    parser = new ReferenceParser(itemReference);
                    identifier = parser.getRepositoryIdentifier();
                    itemReference = parser.getReference();
                }
                catch(RepositoryException) {
                    // Fallback for references the parser rejects: text before the first colon is
                    // resolved as a V3 repository name through the IV3RepositoryNameResolver
                    // registered on the application context under that interface's class name, and
                    // the reference is rebuilt on the resolved identifier. Example: "Old:/a/b"
                    // becomes the resolved identifier's text plus ":/a/b". Without a colon the
                    // original exception is rethrown.
                    int index = itemReference.IndexOf(":");
                    if(index == -1) {
                        throw;
                    }
                    string prefix = itemReference.Substring(0, index);
                    string suffix = itemReference.Substring(index + 1);
                    IV3RepositoryNameResolver resolver = (IV3RepositoryNameResolver) ((ApplicationContext.getSingleton()).getInstanceProperty(java.lang.Class.FromType(typeof (IV3RepositoryNameResolver)).getName()));
                    identifier = resolver.getRepositoryIdentifierForV3Name(prefix);
                    string oldReference = itemReference;
                    itemReference = new System.Text.StringBuilder().Append(identifier.ToString()).Append(":").Append(suffix).ToString();
                    ApplicationContext.debug(new System.Text.StringBuilder().Append("RepositoryReference.getRepositoryIdentifier: upgraded reference from ").Append(oldReference).Append(" to ").Append(itemReference).ToString());
                }
            }
            return identifier;
        }
        public virtual string getItemName() {
            string itemName = null;
            try {
                ReferenceParser parser = new ReferenceParser(itemReference);
                itemName = parser.getItemName();
            }
            catch(Exception) {
                // On any parse failure the whole reference text stands in for the name.
                itemName = itemReference;
            }
            return itemName;
        }
        public virtual int getItemType() {
            return itemType;
        }
        public virtual string getFolderPathRelativeToParent() {
            return folderPathRelativeToParent;
        }
        public virtual string getRelativeItemReference() {
            // Text after the first colon, e.g. "R:/a/b" gives "/a/b"; with no colon IndexOf gives
            // -1 and the whole string is returned.
            int index = itemReference.IndexOf(":");
            return itemReference.Substring(index + 1);
        }
        public override int GetHashCode() {
            // References without a guid hash the reference text with the item type appended, e.g.
            // "R:/a/b" and type 1 hash "R:/a/b1"; others use the guid's hash.
            if(isTemporaryReference() || (guid == null)) {
                string s = new System.Text.StringBuilder().Append(itemReference).Append(itemType).ToString();
                return com.ms.vjsharp.lang.StringImpl.hashCode(s);
            }
            else {
                return guid.GetHashCode();
            }
        }
        /// <summary>
        /// True for a reference into a file system repository (a drive, a share or a vault
        /// folder) rather than into a repository store.
        /// </summary>
        public virtual bool isFileReference() {
            return !isTemporaryReference() && getRepositoryIdentifier().type == RepositoryIdentifier.TYPE_FILE_SYSTEM;
        }
        public virtual bool isTemporaryReference() {
            // False in this class, so the temporary branches in getRepositoryIdentifier,
            // GetHashCode and isFileReference take effect only in a type that overrides this.
            return false;
        }
        public virtual void rename(string newName) {
            // Only the item name changes; folder, guid and type stay, so when a guid is set Equals
            // still matches the old reference.
            ReferenceParser parser = new ReferenceParser(itemReference);
            parser.setItemName(newName);
            itemReference = parser.getItemReference();
        }
        public virtual void setItemType(int itemType) {
            this.itemType = itemType;
        }
        /// <summary>
        /// Places this item in the folder that its relative folder path names from the parent's
        /// folder, and returns true when its item reference changed. Without a relative path
        /// nothing changes.
        /// </summary>
        public virtual bool setFolderPathRelativeToParent(RepositoryReference parent) {
            if(folderPathRelativeToParent == null || parent == null) {
                return false;
            }
            // The result takes repository and folder from the parent and only the item name from
            // this reference.
            ReferenceParser parser = new ReferenceParser(parent.getItemReference());
            string itemName = new ReferenceParser(itemReference).getItemName();
            // Folder paths are joined by plain concatenation, with no separator added between the
            // parent's folder path and the relative one.
            parser.setFolderPath(parser.getFolderPath() + folderPathRelativeToParent);
            parser.setItemName(itemName);
            string relocated = parser.getItemReference();
            if(relocated.Equals(itemReference)) {
                return false;
            }
            itemReference = relocated;
            return true;
        }
        public virtual void setFolderPathRelativeToParent(string folderPathRelativeToParent) {
            this.folderPathRelativeToParent = folderPathRelativeToParent;
        }
        public virtual string toArchivableString() {
            // Writes the form the string constructor parses: reference|guid|Ttype, then |Rpath
            // when a relative path is set, e.g. "R:/a/b|G|T2|Rsub/".
            string s = new System.Text.StringBuilder().Append(itemReference).Append(DELIMINATOR).Append(guid.ToString()).Append(DELIMINATOR_ITEMTYPE).Append(itemType).ToString();
            if(folderPathRelativeToParent != null) {
                s = new System.Text.StringBuilder().Append(s).Append(DELIMINATOR_RELPATH).Append(folderPathRelativeToParent).ToString();
            }
            return s;
        }
        public virtual string toDisplayString() {
            try {
                // Falls back to the raw reference when the parser rejects it; toShortDisplayString
                // does the same for the item name.
                ReferenceParser parser = new ReferenceParser(itemReference);
                return parser.getReferenceForDisplay();
            }
            catch(Exception) {
                return ToString();
            }
        }
        public virtual string toShortDisplayString() {
            try {
                ReferenceParser parser = new ReferenceParser(itemReference);
                return parser.getItemName();
            }
            catch(Exception) {
                return ToString();
            }
        }
        public override string ToString() {
            return itemReference;
        }
        public virtual long getAccessMask() {
            return accessMask;
        }
        public virtual void setAccessMask(long accessMask) {
            this.accessMask = accessMask;
        }
        public virtual void debugDump(string prefix) {
            if(prefix == null) {
                prefix = "";
            }
            Console.WriteLine(prefix + ApplicationContext.getShortClassNameAndHash(this));
            prefix = prefix + "   ";
            Console.Write(prefix + "itemReference = ");
            if(itemReference != null) {
                // Prints the part before the first colon, split onto a second line at "Name" when
                // that text appears, then the rest from the colon on, each continuation line
                // indented under the label.
                int index = itemReference.IndexOf(":");
                if(index >= 0 && index < itemReference.Length) {
                    string s = itemReference.Substring(0, index);
                    int idx = s.IndexOf("Name");
                    if(idx >= 0) {
                        string s2 = s.Substring(idx);
                        s = s.Substring(0, idx);
                        Console.WriteLine(s);
                        Console.WriteLine(prefix + "                " + s2);
                    }
                    else {
                        Console.WriteLine(s);
                    }
                    string s3 = itemReference.Substring(index);
                    Console.WriteLine(prefix + "                " + s3);
                }
                else {
                    Console.WriteLine(this.itemReference);
                }
            }
            else {
                Console.WriteLine("null");
            }
            Console.WriteLine(prefix + "itemType      = " + this.itemType);
            Console.WriteLine(prefix + "folderPathRelativeToParent = " + (folderPathRelativeToParent ?? "null"));
            if(guid != null) {
                Console.WriteLine(prefix + "guid         = " + guid);
            }
            else {
                Console.WriteLine(prefix + "guid         = null ");
            }
            // The cached identifier is dumped only if getRepositoryIdentifier has already filled
            // it.
            if(identifier != null) {
                Console.WriteLine(prefix + "identifier ... ");
                identifier.debugDump(prefix + "   ");
            }
            else {
                Console.WriteLine(prefix + "identifier    = null ");
            }
        }
        /// <summary>
        /// Resolves a V3 repository name to an identifier; getRepositoryIdentifier fetches the
        /// implementation from the application context when ReferenceParser rejects a reference.
        /// </summary>
        public interface IV3RepositoryNameResolver {
            RepositoryIdentifier getRepositoryIdentifierForV3Name(string repositoryName);
        }
    }
}
