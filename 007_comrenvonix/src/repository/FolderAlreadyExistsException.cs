/*
 * Reports that a folder already exists. The folder reference is both the argument for the base
 * exception's message key and the value getFolderReference returns.
 */
using System;

namespace com.renvonix.repository
{

    public class FolderAlreadyExistsException : com.renvonix.repository.RepositoryUserException
    {
        private System.String folderReference;

        public FolderAlreadyExistsException(System.String folderReference)
            : base("ERR_REPO_FOLDER_ALREADY_EXISTS", folderReference)
        {

            this.folderReference = folderReference;
        }

        public virtual System.String getFolderReference()
        {

            return folderReference;
        }
    }
}
