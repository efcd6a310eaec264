/*
 * Holds a RenvonixLoop so COM clients can pass it around; getWrappedObject returns the loop that
 * was given to the constructor.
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
    public class RenvonixLoop_NCW : com.ms.com.ILWrappers.IUnknown, com.ms.vjsharp.com.INETCallableWrapper
    {
        
        /// <summary>
        /// The wrapped loop; assigned only in the constructor.
        /// </summary>
        private RenvonixLoop _java_obj;
        
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public RenvonixLoop_NCW(RenvonixLoop obj)
        {
            this._java_obj = obj;
        }
        
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual object getWrappedObject()
        {
            // A null stored at construction is returned here as null; otherwise cast the object to
            // RenvonixLoop.
            return _java_obj;
        }
    }
}
