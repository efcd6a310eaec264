/*
 * Property bag for the XML form of a RepositoryIdentifier, holding its Guid, exposed through a
 * GuidXmlWrapper, plus its name and V3Name. The type is not kept, so toWrappedObject yields a
 * store identifier. The parameterless constructor leaves all fields null for the properties to
 * fill, and toWrappedObject throws RuntimeException if the Guid, name or V3Name is still null.
 */
namespace com.renvonix.repository {
using System;
using com.renvonix.xml;
using com.renvonix.utils;
using Guid = com.renvonix.utils.Guid;
/** For use only by RepositoryIdentifier */
public class RepositoryIdentifierXmlWrapper: XmlWrapperBase {
    private Guid	identifier;
    private string	name;
    private string v3Name;

    // Constructor.
    public RepositoryIdentifierXmlWrapper(RepositoryIdentifier repositoryIdentifier) {
	identifier = repositoryIdentifier.guid;
	name = repositoryIdentifier.name;
	v3Name = repositoryIdentifier.v3Name;
    }
    public RepositoryIdentifierXmlWrapper() {
    }

    public virtual GuidXmlWrapper Identifier
    {
        get
        {
            // A new GuidXmlWrapper is made on each get; the setter unwraps the given one back to a
            // Guid.
            return new GuidXmlWrapper(this.identifier);
        }
        set
        {
            this.identifier = value.toWrappedObject();
        }
    }

    public virtual string Name
    {
        get
        {
            return this.name;
        }
        set
        {
            this.name = value;
        }
    }

    public virtual string V3Name
    {
        get
        {
            return this.v3Name;
        }
        set
        {
            this.v3Name = value;
        }
    }

    public virtual RepositoryIdentifier toWrappedObject() {
	return new RepositoryIdentifier(identifier, name, v3Name);
    }
}
}
