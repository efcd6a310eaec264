/*
 * Exception that carries the array of add-ons that failed to load, and passes a fixed message and
 * a false flag to the LException base.
 */
namespace com.renvonix.addon.client
{
    using System;
    using com.renvonix.executive.locale;

    public class AddOnLoadFailedException : LException
    {
        public com.fenvovio.jgl.Array failedAddOns;

        public AddOnLoadFailedException(com.fenvovio.jgl.Array failedAddOns) : base("Add-On load failed", false)
        {
            this.failedAddOns = failedAddOns;
        }
    }
}
