/*
 * Exposes a RenvonixImportFileFeature to COM: the constructor keeps the feature passed in and
 * getWrappedObject returns it, so the wrapper holds exactly one piece of state.
 */
namespace com.renvonix.automation
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using com.ms.com;
    using com.ms.vjsharp.com;
    using com.ms.vjsharp.cor;
    
    
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [JavaInterfaces("2;com/ms/com/ILWrappers/IUnknown;com/ms/vjsharp/com/INETCallableWrapper;")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class RenvonixImportFileFeature_NCW : com.ms.com.ILWrappers.IUnknown, com.ms.vjsharp.com.INETCallableWrapper
    {
        
        private RenvonixImportFileFeature _java_obj;
        
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public RenvonixImportFileFeature_NCW(RenvonixImportFileFeature obj)
        {
            // No validation; the argument, null included, is stored as given.
            this._java_obj = obj;
        }
        
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual object getWrappedObject()
        {
            // Returned as object; callers cast it back to RenvonixImportFileFeature.
            return _java_obj;
        }
    }
}
