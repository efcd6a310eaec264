/*
 * Wraps a RenvonixLoftFeature for COM use; the feature is given to the constructor, kept in a
 * private field, and returned by getWrappedObject.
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
    /// EditorBrowsable(Never) hides the type from IntelliSense; ComVisible and AutoDual still
    /// expose it to COM.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [JavaInterfaces("2;com/ms/com/ILWrappers/IUnknown;com/ms/vjsharp/com/INETCallableWrapper;")]
    public class RenvonixLoftFeature_NCW : com.ms.com.ILWrappers.IUnknown, com.ms.vjsharp.com.INETCallableWrapper
    {
        
        private RenvonixLoftFeature _java_obj;
        
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public RenvonixLoftFeature_NCW(RenvonixLoftFeature obj)
        {
            this._java_obj = obj;
        }
        
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual object getWrappedObject()
        {
            // Cast the object result to RenvonixLoftFeature.
            return _java_obj;
        }
    }
}
