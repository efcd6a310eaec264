/*
 * Wraps a RenvonixMoveFaceFeature for COM; construct it with the feature, then getWrappedObject
 * returns that feature untouched.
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
    /// ComVisible with AutoDual publishes a dual class interface for the public members, and
    /// EditorBrowsable(Never) keeps the type out of IntelliSense.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [JavaInterfaces("2;com/ms/com/ILWrappers/IUnknown;com/ms/vjsharp/com/INETCallableWrapper;")]
    public class RenvonixMoveFaceFeature_NCW : com.ms.com.ILWrappers.IUnknown, com.ms.vjsharp.com.INETCallableWrapper
    {
        
        private RenvonixMoveFaceFeature _java_obj;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public RenvonixMoveFaceFeature_NCW(RenvonixMoveFaceFeature obj)
        {
            this._java_obj = obj;
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public virtual object getWrappedObject()
        {
            // Returns the object held since construction, which may be null.
            return _java_obj;
        }
    }
}
