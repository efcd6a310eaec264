/*
 * Reports that an item of the given name already exists. The name and a fixed message key go to
 * the base exception, and both the name and the related repository reference are kept for callers
 * to read back.
 */
using System;

namespace com.renvonix.repository
{

    public class ItemAlreadyExistsException : com.renvonix.repository.RepositoryUserException
    {
        private System.String itemName;
        private com.renvonix.repository.RepositoryReference reference;

        public ItemAlreadyExistsException(System.String itemName, com.renvonix.repository.RepositoryReference reference)
            : base("ERR_REPO_ITEM_ALREADY_EXISTS", itemName)
        {

            this.itemName = itemName;
            this.reference = reference;
        }

        public virtual System.String getItemName()
        {

            return itemName;
        }

        public virtual com.renvonix.repository.RepositoryReference getRepositoryReference()
        {

            return reference;
        }
    }
}
