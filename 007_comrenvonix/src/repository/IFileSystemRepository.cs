/*
 * Registers a file-system repository with admin under a UserContext, looks up the current version
 * of an item from its RepositoryReference, and describes the repository's owner as a string.
 */
namespace com.renvonix.repository
{
    #region Using directives

    using com.renvonix.admin;
    using com.renvonix.utils;

    #endregion


    public interface IFileSystemRepository
    {
        /* --- Methods List --- */
        void registerWithAdmin(UserContext userContext);
        //throws RepositoryException
        RepositoryVersionReference getCurrentVersion(RepositoryReference itemReference);
        string getOwnerDescription();
    }
}
