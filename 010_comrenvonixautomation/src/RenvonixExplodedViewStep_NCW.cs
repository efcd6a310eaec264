/*
 * Makes a RenvonixExplodedViewStep reachable from COM: the constructor stores the instance it is
 * given and getWrappedObject returns it unchanged, so the class adds no other behaviour.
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
    public class RenvonixExplodedViewStep_NCW : com.ms.com.ILWrappers.IUnknown, com.ms.vjsharp.com.INETCallableWrapper
    {
        
        /// <summary>
        /// Assigned only in the constructor and read only by getWrappedObject.
        /// </summary>
        private RenvonixExplodedViewStep _java_obj;
        
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public RenvonixExplodedViewStep_NCW(RenvonixExplodedViewStep obj)
        {
            this._java_obj = obj;
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public virtual object getWrappedObject()
        {
            // Typed as object, so callers cast back to RenvonixExplodedViewStep; a null passed to
            // the constructor comes back as null.
            return _java_obj;
        }
    }
}
