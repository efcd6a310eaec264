/*
 * Holds a RenvonixFolderItem for use from COM; the item is passed to the constructor and read back
 * with getWrappedObject, and nothing else in the class touches it.
 */
namespace com.renvonix.automation
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using com.ms.com;
    using com.ms.vjsharp.com;
    using com.ms.vjsharp.cor;
    
    
    /// <summary>
    /// ComVisible plus AutoDual publish the public members on a dual class interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [ComVisible(true)]
    [JavaInterfaces("2;com/ms/com/ILWrappers/IUnknown;com/ms/vjsharp/com/INETCallableWrapper;")]
    public class RenvonixFolderItem_NCW : com.ms.com.ILWrappers.IUnknown, com.ms.vjsharp.com.INETCallableWrapper
    {
        
        private RenvonixFolderItem _java_obj;
        
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public RenvonixFolderItem_NCW(RenvonixFolderItem obj)
        {
            this._java_obj = obj;
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public virtual object getWrappedObject()
        {
            // The return type is object; cast it to reach the item.
            return _java_obj;
        }
    }
}
