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

            System.String result = itemName;
            return result;
        }

        public virtual com.renvonix.repository.RepositoryReference getRepositoryReference()
        {

            com.renvonix.repository.RepositoryReference repositoryReference = reference;
            return repositoryReference;
        }
    }
}
