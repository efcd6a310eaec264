/*
 * Identifies a repository by Guid, name, V3Name and a store or file-system type, and turns that
 * into and back from a one-line tag such as <Repository Guid="..." Name="..." V3Name="..."
 * Type="Store"/>. ToString writes the tag, the string constructor reads it back through
 * getAttribute, and toStream and fromStream carry the same tag through a data stream. Equality and
 * hashing key on the Guid, and file-system identifiers are also matched by name.
 * RepositoryIdentifierXmlWrapper offers a separate XML form.
 */
namespace com.renvonix.repository {
using System;
using System.IO;
using com.renvonix.xml;
using com.renvonix.utils;
using com.renvonix.executive.locale;
using Guid = com.renvonix.utils.Guid;

[Serializable] public class RepositoryIdentifier: IXmlSerializable {
    public const string FILENAME = "Identifier";

    public const int TYPE_REPO_STORE = 0;
    public const int TYPE_FILE_SYSTEM = 1;

    public const string STRING_REPO_STORE = "Store";
    public const string STRING_FILE_SYSTEM = "File";

    private const long	serialVersionUID = 4L;
    private const string	PREFIX = "<Repository ";
    private const string	SUFFIX = "/>";
    private const string	ATTRIBUTE_GUID = "Guid";
    private const string	ATTRIBUTE_NAME = "Name";
    private const string	ATTRIBUTE_V3_NAME = "V3Name";
    private const string	ATTRIBUTE_TYPE = "Type";
    private const string	CURRENT_TAG_VERSION = "4.0";
    private const string	INVALID_IDENTIFIER_STRING = "Invalid repository identifier string: ";

    public readonly Guid	guid;
    public readonly string	name;
    public readonly string	v3Name;
    public readonly int		type;

    // Constructors.
    public RepositoryIdentifier(Guid guid, string name, string v3Name, int type) {
	// Null Guid, name or V3Name is refused with a RuntimeException; the type is not checked, and
	// any value other than TYPE_FILE_SYSTEM acts as a store.
	if(guid == null || name == null || v3Name == null)
	    throw new java.lang.RuntimeException("RepositoryIdentifier: at least one constructor argument is null");
	this.guid = guid;
	this.name = name;
	this.v3Name = v3Name;
	this.type = type;
    }
    public RepositoryIdentifier(Guid guid, string name, string v3Name)
	: this(guid, name, v3Name, TYPE_REPO_STORE) {
    }
    public RepositoryIdentifier(Guid guid, string name)
	: this(guid, name, "", TYPE_REPO_STORE) {
    }
    public RepositoryIdentifier(string @string) {
	// Only the outer "<Repository " and "/>" are checked here; getAttribute throws if Guid, Name
	// or V3Name is missing.
	if(!@string.StartsWith(PREFIX, StringComparison.Ordinal) || !@string.EndsWith(SUFFIX, StringComparison.Ordinal))  // Must be a valid identifier string.
	    throw new RepositoryException("ERR_REPO_INVALID_REF_BAD_REPO_NAME", true);
	guid = new Guid(getAttribute(@string, ATTRIBUTE_GUID));
	name = getAttribute(@string, ATTRIBUTE_NAME);
	v3Name = getAttribute(@string, ATTRIBUTE_V3_NAME);
	// A missing Type reads as "Store"; only "File", in any case, gives TYPE_FILE_SYSTEM.
	type = (string.Equals(getAttribute(@string, ATTRIBUTE_TYPE), STRING_FILE_SYSTEM, StringComparison.OrdinalIgnoreCase)
		? TYPE_FILE_SYSTEM : TYPE_REPO_STORE);
    }
    /** This constructor is for CSP - Do not use or remove it!!! */
    public RepositoryIdentifier() {
	// All reference fields stay null, so methods that use guid or name need an identifier built by
	// one of the other constructors.
	guid = null;
	name = null;
	v3Name = null;
	type = TYPE_REPO_STORE;
    }
    //////////////////////////////////////////////////////////
    // Static methods.
    public static bool isValidIdentifierString(string identifierString) {
	// True only if the string constructor succeeds; any exception, including the one a null
	// argument causes, gives false.
	try {
	    new RepositoryIdentifier(identifierString);
	    return true;
	}
	catch(Exception t) {
	    return false;
	}
    }
    public static RepositoryIdentifier newFileRepositoryIdentifier(string driveLetter) {
	// Name is the drive letter, V3Name is empty, and the Guid is the provider manager's
	// file-system Guid.
	return new RepositoryIdentifier(RepositoryProviderManager.getSingleton().getGuidForFileSytem(), driveLetter, "", TYPE_FILE_SYSTEM);
    }
    /// <summary>
    /// Round-trips two identifiers through ToString and the string constructor and prints both
    /// forms for comparison.
    /// </summary>
    public static void main(string[] args) {
	// A couple of sanity tests for toString and String() constructor.
	try {
	    RepositoryIdentifier	repositoryIdentifier =
		new RepositoryIdentifier(new Guid(), "My Repository");
	    java.lang.System.@out.println("Test 1: toString before: [" + repositoryIdentifier.ToString() + "]");
	    repositoryIdentifier = new RepositoryIdentifier(repositoryIdentifier.ToString());
	    java.lang.System.@out.println("Test 1: toString after:  [" + repositoryIdentifier.ToString() + "]");
	    repositoryIdentifier = new RepositoryIdentifier(new Guid(), "My Repository", "The v3 name");
	    java.lang.System.@out.println("Test 2: toString before: [" + repositoryIdentifier.ToString() + "]");
	    repositoryIdentifier = new RepositoryIdentifier(repositoryIdentifier.ToString());
	    java.lang.System.@out.println("Test 2: toString after:  [" + repositoryIdentifier.ToString() + "]");
	}
	catch(Exception t) {
	    java.lang.System.@out.println(t);
	}
    }
    //////////////////////////////////////////////////////////
    // IXmlSerializable interface
    public virtual void onXmlSerializedClassRegistration() {
    }
    //////////////////////////////////////////////////////////
    // The public instance methods
    public override bool Equals(object that) {
	// If this identifier is not file-system, only the Guids are compared, whatever the other's
	// type. If it is, the other must also be file-system with the same Guid and a name equal
	// ignoring case, so a store identifier can equal a file-system one with the same Guid while
	// the reverse call returns false.
	return ((that is RepositoryIdentifier)
		&& (type != TYPE_FILE_SYSTEM
		    ? ((RepositoryIdentifier)that).guid.Equals(guid)
		    : (((RepositoryIdentifier)that).type == TYPE_FILE_SYSTEM
		       && ((RepositoryIdentifier)that).guid.Equals(guid)
		       && ((RepositoryIdentifier)that).name.Equals(name, StringComparison.OrdinalIgnoreCase))));
    }
    public virtual string getLocalizedName() {
	// "$$DefaultUser$$", in any case, is shown as the localized "DOM_DEFAULT_USER" text; other
	// names pass through unchanged.
	return name.Equals("$$DefaultUser$$", StringComparison.OrdinalIgnoreCase)
	    ? LString.getLocalizedString("DOM_DEFAULT_USER")
	    : name;
    }
    public virtual bool hasGuid() {
	return !guid.isNullGuid();
    }
    public override int GetHashCode() {
	// Uses only the Guid; identifiers that Equals matches share a Guid and so a hash.
	return guid.GetHashCode();
    }
    /// <summary>Reads an identifier that toStream wrote.</summary>
    public static RepositoryIdentifier fromStream(java.io.InputStream stream) {
	// Reads one writeUTF string and parses it with the string constructor; the stream is not
	// closed here.
	return new RepositoryIdentifier(new java.io.DataInputStream(stream).readUTF());
    }
    public virtual void toStream(java.io.OutputStream stream) {
	java.io.DataOutputStream dataOutputStream = null;
	// writeUTF prefixes the tag with a two-byte length, which readUTF in fromStream uses; the
	// wrapper goes to FileHelper.closeStream even when writing fails.
	try {
	    dataOutputStream = new java.io.DataOutputStream(stream);
	    dataOutputStream.writeUTF(ToString());
	}
	finally {
	    FileHelper.closeStream(dataOutputStream);
	}
    }
    public override string ToString() {
	// Each attribute is preceded by a space, which getAttribute needs to find it.
	return PREFIX + ATTRIBUTE_GUID
	    + "=\"" + guid.ToString() + "\" "
	    + ATTRIBUTE_NAME
	    + "=\"" + name + "\" "
	    + ATTRIBUTE_V3_NAME
	    + "=\"" + v3Name + "\" "
	    + ATTRIBUTE_TYPE
	    + "=\"" + (type == TYPE_FILE_SYSTEM
				  ? STRING_FILE_SYSTEM : STRING_REPO_STORE) + "\""
	    + SUFFIX;
    }
    public virtual RepositoryIdentifierXmlWrapper toXmlWrapper() {
	return new RepositoryIdentifierXmlWrapper(this);
    }
    private string getAttribute(string @string, string attribute) {
	// The leading space keeps " Name=\"" from matching inside "V3Name=\"", where "Name" follows
	// "3"; the value runs to the next double quote.
	string	attributePrefix = " " + attribute + "=\"";
	int		attribute_i = @string.IndexOf(attributePrefix, StringComparison.Ordinal);
	// Only a missing Type has a default, "Store"; any other missing attribute throws
	// RepositoryException.
	if(attribute_i == -1)
	    return attribute.Equals(ATTRIBUTE_TYPE, StringComparison.OrdinalIgnoreCase)
		? STRING_REPO_STORE
		: throw new RepositoryException("ERR_REPO_INVALID_REF_BAD_REPO_NAME", true);

        int value_i = attribute_i + attributePrefix.Length;
        int string_end = @string.IndexOf('"', value_i);

        return @string.Substring(value_i, string_end - value_i);
    }
    public virtual void debugDump(string prefix) {
	if(prefix == null)
	    prefix = "";
	// Prints the class name and hash, then guid, name and numeric type on lines indented three
	// spaces past the prefix; a null prefix counts as "".
	java.lang.System.@out.println(ApplicationContext.getShortClassNameAndHash(this));
	prefix = prefix + "   ";
	java.lang.System.@out.println(prefix + "guid = " + guid.ToString());
	java.lang.System.@out.println(prefix + "name = " + name);
	java.lang.System.@out.println(prefix + "type = " + java.lang.Integer.toString(type));
    }
}
}
