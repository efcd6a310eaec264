/*
 * Reports a file locked by another user, passing a fixed message key and the item's display string
 * to the base exception.
 */
using System;

namespace com.renvonix.repository
{

    public class FileLockedByOtherUserException : com.renvonix.repository.RepositoryUserException
    {

        public FileLockedByOtherUserException(System.String itemDisplayString)
            : base("ERR_REPO_FILE_LOCKED_BY_OTHER_USER", itemDisplayString)
        {
        }
    }
}
