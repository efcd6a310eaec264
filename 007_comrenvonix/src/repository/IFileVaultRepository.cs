/*
 * Creates and updates items in a named vault on behalf of a UserContext. createEmptyDocument
 * returns a string. createItem and updateItem take an ISerializedWorkspace and return an
 * ItemThumbnail. Their createVersion and keepCheckedout flags control whether a version is made
 * and whether the item stays checked out. updateItem addresses an existing item by
 * RepositoryReference and also takes verifyItemGuid and versionNumber.
 */
namespace com.renvonix.repository
{
    #region Using directives

    using System;
    using System.Runtime.InteropServices;
    using com.renvonix.admin;
    using com.renvonix.utils;

    #endregion


    public interface IFileVaultRepository
    {
        /* --- Methods List --- */
        //throws RepositoryException
        string createEmptyDocument(UserContext userContext, 
            string itemName, int itemType, string vaultName, object itemMetadata);

        //throws RepositoryException
        ItemThumbnail createItem(UserContext userContext, string itemName, int itemType, com.renvonix.utils.Guid guid,
            ISerializedWorkspace initialWorkspace, string comment, string vaultName, object itemMetadata,
            bool createVersion, bool keepCheckedout);

        //throws RepositoryException
        ItemThumbnail updateItem(UserContext userContext, RepositoryReference repoReference, ISerializedWorkspace initialWorkspace,
            string comment, bool verifyItemGuid, object itemMetadata, bool createVersion, bool keepCheckedout, int versionNumber);
    }
}
