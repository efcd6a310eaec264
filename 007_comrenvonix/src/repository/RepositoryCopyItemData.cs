/*
 * Serializable carrier for one repository item being copied: its reference, the data of each
 * version in the order addVersion is called, and optional note history and lock objects. The
 * version list starts empty; note history and lock stay null until their setters run.
 */
namespace com.renvonix.repository {
using System;
using com.fenvovio.jgl;
[Serializable] public class RepositoryCopyItemData {
    private Sequence	versionData;
    private Sequence	noteHistory;
    private RepositoryReference	reference;
    private Object		@lock;

    // Constructor.
    public RepositoryCopyItemData(RepositoryReference reference) {
	this.reference = reference;
        this.versionData = new SList();
    }
    // Sets.
    public virtual void addVersion(RepositoryCopyVersionData version) {
	versionData.add(version);
    }
    public virtual void setLock(Object @lock) {
	this.@lock = @lock;
    }
    public virtual void setNoteHistory(Sequence noteHistory) {
	this.noteHistory = noteHistory;
    }
    // Gets.
    public virtual Object getLock() {
	return @lock;
    }
    public virtual Sequence getNoteHistory() {
	return noteHistory;
    }
    public virtual RepositoryReference getRepositoryReference() {
	return reference;
    }
    public virtual Sequence getVersionData() {
	return versionData;
    }
}
}
