namespace com.renvonix.automation
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using com.ms.com;
    using com.ms.vjsharp.com;
    using com.ms.vjsharp.cor;
    
    
    /// <summary>
    /// This class is visible to COM through an AutoDual interface made from the public members.
    /// Their order and signatures must stay stable for early binding.
    /// </summary>
    [JavaInterfaces("2;com/ms/com/ILWrappers/IUnknown;com/ms/vjsharp/com/INETCallableWrapper;")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class RenvonixConicalSurface_NCW : com.ms.com.ILWrappers.IUnknown, com.ms.vjsharp.com.INETCallableWrapper
    {
        
        private RenvonixConicalSurface _java_obj;
        
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public RenvonixConicalSurface_NCW(RenvonixConicalSurface obj)
        {
            this._java_obj = obj;
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public virtual object getWrappedObject()
        {
            // Returns the same instance that was passed in, not a copy.
            return _java_obj;
        }
    }
}
