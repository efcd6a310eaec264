/*
 * Wraps a UserAdminWebService object for COM: the constructor stores it, and getWrappedObject
 * returns that same reference. The class is COM-visible, has an auto-dual class interface, and is
 * hidden from editor browsing.
 */
#pragma warning disable 1591

namespace com.renvonix.admin.server {


using System;

[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
[System.Runtime.InteropServices.ComVisible(true)]
[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
public class UserAdminWebService_NCW : com.ms.com.ILWrappers.IUnknown, com.ms.vjsharp.com.INETCallableWrapper
{
    private UserAdminWebService _java_obj;
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public UserAdminWebService_NCW(UserAdminWebService obj)
    {
        _java_obj = obj;
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual Object getWrappedObject()
    {
        return _java_obj;
    }
}

}
