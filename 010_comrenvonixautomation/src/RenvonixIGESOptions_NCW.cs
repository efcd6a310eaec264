/*
 * Holds a RenvonixIGESOptions instance for COM access; build the wrapper with the instance and
 * read it back through getWrappedObject.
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
    /// AutoDual gives COM both early-bound and late-bound (IDispatch) access to the public members.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [JavaInterfaces("2;com/ms/com/ILWrappers/IUnknown;com/ms/vjsharp/com/INETCallableWrapper;")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class RenvonixIGESOptions_NCW : com.ms.com.ILWrappers.IUnknown, com.ms.vjsharp.com.INETCallableWrapper
    {
        
        private RenvonixIGESOptions _java_obj;
        
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public RenvonixIGESOptions_NCW(RenvonixIGESOptions obj)
        {
            this._java_obj = obj;
        }
        
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual object getWrappedObject()
        {
            // Declared as object, so cast to RenvonixIGESOptions before using it.
            return _java_obj;
        }
    }
}
