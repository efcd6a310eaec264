/*
 * Reports a missing folder. The base exception gets the display form of the reference, while
 * getFolderReference returns the separate raw reference, so callers can show one and act on the
 * other.
 */
using System;

namespace com.renvonix.repository
{

    public class FolderDoesNotExistException : com.renvonix.repository.RepositoryUserException
    {
        private System.String folderReference;

        public FolderDoesNotExistException(System.String folderReferenceAsDisplayString, System.String folderReference)
            : base("DOM_THE_FOLDER_DOES_NOT_EXIST", folderReferenceAsDisplayString)
        {

            this.folderReference = folderReference;
        }

        public virtual System.String getFolderReference()
        {

            return folderReference;
        }
    }
}
