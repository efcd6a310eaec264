/*
 * Lets a RenvonixFace cross into COM: the constructor takes the face and keeps it, and
 * getWrappedObject returns it as a plain object.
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
    /// AutoDual exposes the public members through a dual class interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [JavaInterfaces("2;com/ms/com/ILWrappers/IUnknown;com/ms/vjsharp/com/INETCallableWrapper;")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class RenvonixFace_NCW : com.ms.com.ILWrappers.IUnknown, com.ms.vjsharp.com.INETCallableWrapper
    {
        
        /// <summary>
        /// Written once, by the constructor.
        /// </summary>
        private RenvonixFace _java_obj;
        
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public RenvonixFace_NCW(RenvonixFace obj)
        {
            this._java_obj = obj;
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public virtual object getWrappedObject()
        {
            // Whatever the constructor received, including null, is what comes back here.
            return _java_obj;
        }
    }
}
