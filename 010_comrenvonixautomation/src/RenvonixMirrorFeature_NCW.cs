/*
 * Gives COM callers a handle on a RenvonixMirrorFeature: the feature is stored at construction and
 * getWrappedObject returns it, so the wrapper has no behaviour beyond holding it.
 */
namespace com.renvonix.automation
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using com.ms.com;
    using com.ms.vjsharp.com;
    using com.ms.vjsharp.cor;
    
    
    [ComVisible(true)]
    [JavaInterfaces("2;com/ms/com/ILWrappers/IUnknown;com/ms/vjsharp/com/INETCallableWrapper;")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class RenvonixMirrorFeature_NCW : com.ms.com.ILWrappers.IUnknown, com.ms.vjsharp.com.INETCallableWrapper
    {
        
        /// <summary>
        /// Private and never reassigned after the constructor.
        /// </summary>
        private RenvonixMirrorFeature _java_obj;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public RenvonixMirrorFeature_NCW(RenvonixMirrorFeature obj)
        {
            this._java_obj = obj;
        }
        
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual object getWrappedObject()
        {
            // Declared as object; cast to RenvonixMirrorFeature before use, and expect null if
            // null was passed in.
            return _java_obj;
        }
    }
}
