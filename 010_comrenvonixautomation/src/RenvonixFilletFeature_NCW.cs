/*
 * Wraps a RenvonixFilletFeature for COM; construction supplies the feature and getWrappedObject
 * returns it, so the wrapper is only as valid as the object it was built with.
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
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [JavaInterfaces("2;com/ms/com/ILWrappers/IUnknown;com/ms/vjsharp/com/INETCallableWrapper;")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class RenvonixFilletFeature_NCW : com.ms.com.ILWrappers.IUnknown, com.ms.vjsharp.com.INETCallableWrapper
    {
        
        /// <summary>
        /// Private, with no setter; only the constructor assigns it.
        /// </summary>
        private RenvonixFilletFeature _java_obj;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public RenvonixFilletFeature_NCW(RenvonixFilletFeature obj)
        {
            this._java_obj = obj;
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public virtual object getWrappedObject()
        {
            // Declared as object, so callers cast to RenvonixFilletFeature.
            return _java_obj;
        }
    }
}
