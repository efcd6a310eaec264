/*
 * Exposes a RenvonixExternalThreadFeature to COM by keeping it in a private field set by the
 * constructor and returning it from getWrappedObject; the wrapper holds no other state.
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
    /// EditorBrowsable(Never) hides the type from IntelliSense, while ComVisible keeps it usable
    /// from COM.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [JavaInterfaces("2;com/ms/com/ILWrappers/IUnknown;com/ms/vjsharp/com/INETCallableWrapper;")]
    public class RenvonixExternalThreadFeature_NCW : com.ms.com.ILWrappers.IUnknown, com.ms.vjsharp.com.INETCallableWrapper
    {
        
        private RenvonixExternalThreadFeature _java_obj;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public RenvonixExternalThreadFeature_NCW(RenvonixExternalThreadFeature obj)
        {
            this._java_obj = obj;
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public virtual object getWrappedObject()
        {
            // The caller must cast the object result back to RenvonixExternalThreadFeature.
            return _java_obj;
        }
    }
}
