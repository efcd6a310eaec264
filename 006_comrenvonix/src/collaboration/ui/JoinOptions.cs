using System;
using com.renvonix.repository;
namespace com.renvonix.collaboration.ui {
/// <summary>
// ! * JoinOptions is data class used to contain information required to join
// ! * an existing Renvonix collaborattion session.  Applications that support
// ! * collaboration should use this object to convey settings from their
// ! * user interface to the collaboration framework.
/// </summary>
public class JoinOptions {
    public readonly bool replicate;
    /// <summary>
    /// A null copyVersion means no repository version is copied to the local repository.
    /// </summary>
    public readonly RepositoryVersionReference copyVersion;
    
    /// <summary>
    /// !* Constructs a new JoinOptions with the specified options.
    /// </summary>
    // ! * @param   replicate Set the to true to replicate all documents in the
    // ! * current session to the local system, false otherwise.
    // ! * @param   copyVersion to copy the specified <i>RepositoryVersionReference</i>
    // ! * to the local repository, <i>null</i> for no copy.
    public JoinOptions(bool replicate, RepositoryVersionReference copyVersion) {
        // Both fields are readonly, so an instance cannot change after it is handed to the
        // collaboration framework.
        this.replicate = replicate;
        this.copyVersion = copyVersion;
    }
    
    /// <summary>
    /// Calls the J# clone hook first, then makes a shallow copy; copyVersion is shared with the
    /// original, not duplicated.
    /// </summary>
    public virtual  Object MemberwiseClone() {
       com.ms.vjsharp.lang.ObjectImpl.clone(this);
       return base.MemberwiseClone();
    }

    public override String ToString() {
        return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
    }

}
}
