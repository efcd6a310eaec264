/*
 * Holds one RenvonixExplodedView so it can be handed across to COM; the wrapped instance is fixed
 * at construction and read back through getWrappedObject, the class's only method besides the
 * constructor.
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
    /// ComVisible with AutoDual gives COM clients a dual class interface over the public members.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [JavaInterfaces("2;com/ms/com/ILWrappers/IUnknown;com/ms/vjsharp/com/INETCallableWrapper;")]
    public class RenvonixExplodedView_NCW : com.ms.com.ILWrappers.IUnknown, com.ms.vjsharp.com.INETCallableWrapper
    {
        
        private RenvonixExplodedView _java_obj;
        
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public RenvonixExplodedView_NCW(RenvonixExplodedView obj)
        {
            // Stores the argument as is; no null check is made.
            this._java_obj = obj;
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public virtual object getWrappedObject()
        {
            return _java_obj;
        }
    }
}
