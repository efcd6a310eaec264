/*
 * Serializable, read-only record of one item version for a copy: serialized workspace,
 * uncompressed blob size, comment, author, timestamp, version number and constituent profile.
 * Every field is set once by the constructor and afterwards only read.
 */
namespace com.renvonix.repository {
using System;
using com.renvonix.utils;
using com.renvonix.executive;
[Serializable] public class RepositoryCopyVersionData {
    private ISerializedWorkspace	workspace;
    private long	blobUncompressedSize;
    private string	comment;
    private string	author;
    private string	timestamp;
    private Profile	constituents;
    private int		versionNumber;

    // Constructor.
    public RepositoryCopyVersionData(ISerializedWorkspace workspace,
				     long blobUncompressedSize,
				     string comment,
				     string author,
				     string timestamp,
				     int versionNumber,
				     Profile constituents) {
        // The constructor takes versionNumber before constituents, the reverse of the field order,
        // so callers pass them in parameter order.
        this.workspace			= workspace;
        this.blobUncompressedSize	= blobUncompressedSize;
        this.comment			= comment;
        this.author			= author;
        this.timestamp			= timestamp;
        this.versionNumber		= versionNumber;
        this.constituents		= constituents;
    }
    // Gets.
    public virtual string getAuthor() {
	return author;
    }
    public virtual long getBlobUncompressedSize() {
	return blobUncompressedSize;
    }
    public virtual string getComment() {
	return comment;
    }
    public virtual Profile getConstituents() {
	return constituents;
    }
    public virtual string getTimestamp() {
	return timestamp;
    }
    public virtual int getVersionNumber() {
	return versionNumber;
    }
    public virtual ISerializedWorkspace getWorkspace() {
	return workspace;
    }
}
}
