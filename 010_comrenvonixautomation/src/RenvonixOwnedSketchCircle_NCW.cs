/*
 * Makes a RenvonixOwnedSketchCircle reachable from COM: one private field keeps the instance given
 * to the constructor, and getWrappedObject returns it.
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
    [EditorBrowsable(EditorBrowsableState.Never)]
    [ComVisible(true)]
    [JavaInterfaces("2;com/ms/com/ILWrappers/IUnknown;com/ms/vjsharp/com/INETCallableWrapper;")]
    public class RenvonixOwnedSketchCircle_NCW : com.ms.com.ILWrappers.IUnknown, com.ms.vjsharp.com.INETCallableWrapper
    {
        
        /// <summary>
        /// Never reassigned after construction.
        /// </summary>
        private RenvonixOwnedSketchCircle _java_obj;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public RenvonixOwnedSketchCircle_NCW(RenvonixOwnedSketchCircle obj)
        {
            // Stores the argument as given, null included.
            this._java_obj = obj;
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public virtual object getWrappedObject()
        {
            // Returns object, so callers cast to RenvonixOwnedSketchCircle; a null stored earlier
            // comes back as null.
            return _java_obj;
        }
    }
}
