/*
 * Signals that a writable workspace could not be had for lack of write permission. It passes a
 * fixed message key and the item's display string to the base exception and keeps the display
 * string for getItemDisplayString.
 */
using System;
using java.io;
using com.ms.vjsharp.cor;

namespace com.renvonix.repository
{

    public class DoNotHaveWritePermissionException : com.renvonix.repository.RepositoryUserException
    {
        private System.String itemDisplayString;

        public DoNotHaveWritePermissionException(System.String itemDisplayString)
            : base("ERR_REPO_NO_PERMISSION_TO_GET_WRITABLE_WORKSPACE", itemDisplayString)
        {

            this.itemDisplayString = itemDisplayString;
        }

        public virtual System.String getItemDisplayString()
        {

            return itemDisplayString;
        }
    }
}
