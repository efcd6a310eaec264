/*
 * Exposes a RenvonixFolder to COM; the folder is fixed when the wrapper is built and
 * getWrappedObject returns it, so one wrapper always refers to the folder it was constructed with.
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
    /// EditorBrowsable(Never) keeps this type out of IntelliSense lists.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    [JavaInterfaces("2;com/ms/com/ILWrappers/IUnknown;com/ms/vjsharp/com/INETCallableWrapper;")]
    [ComVisible(true)]
    public class RenvonixFolder_NCW : com.ms.com.ILWrappers.IUnknown, com.ms.vjsharp.com.INETCallableWrapper
    {
        
        private RenvonixFolder _java_obj;
        
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public RenvonixFolder_NCW(RenvonixFolder obj)
        {
            this._java_obj = obj;
        }
        
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual object getWrappedObject()
        {
            // Cast the object result back to RenvonixFolder before use.
            return _java_obj;
        }
    }
}
