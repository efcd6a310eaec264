/*
 * Makes a RenvonixHoleFeature available to COM through a holder that stores the feature at
 * construction and returns it from getWrappedObject, adding no logic of its own.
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
    public class RenvonixHoleFeature_NCW : com.ms.com.ILWrappers.IUnknown, com.ms.vjsharp.com.INETCallableWrapper
    {
        
        /// <summary>
        /// Private and assigned only in the constructor.
        /// </summary>
        private RenvonixHoleFeature _java_obj;
        
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public RenvonixHoleFeature_NCW(RenvonixHoleFeature obj)
        {
            this._java_obj = obj;
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public virtual object getWrappedObject()
        {
            // Returns the stored value as object; a null given at construction is returned as
            // null.
            return _java_obj;
        }
    }
}
