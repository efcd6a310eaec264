/*
 * Gives COM code access to a RenvonixExtrusionFeature: the instance is captured once in the
 * constructor and getWrappedObject returns it, with no checks or conversion along the way.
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
    [EditorBrowsable(EditorBrowsableState.Never)]
    [JavaInterfaces("2;com/ms/com/ILWrappers/IUnknown;com/ms/vjsharp/com/INETCallableWrapper;")]
    public class RenvonixExtrusionFeature_NCW : com.ms.com.ILWrappers.IUnknown, com.ms.vjsharp.com.INETCallableWrapper
    {
        
        private RenvonixExtrusionFeature _java_obj;
        
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public RenvonixExtrusionFeature_NCW(RenvonixExtrusionFeature obj)
        {
            // A null argument is accepted and stored.
            this._java_obj = obj;
        }
        
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual object getWrappedObject()
        {
            // Cast the result to RenvonixExtrusionFeature to use it; the declared return type is
            // object.
            return _java_obj;
        }
    }
}
