/*
 * Lets COM callers hold a RenvonixFolders instance: the constructor keeps the instance it is given
 * and getWrappedObject returns it as an object.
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
    [JavaInterfaces("2;com/ms/com/ILWrappers/IUnknown;com/ms/vjsharp/com/INETCallableWrapper;")]
    [ComVisible(true)]
    public class RenvonixFolders_NCW : com.ms.com.ILWrappers.IUnknown, com.ms.vjsharp.com.INETCallableWrapper
    {
        
        /// <summary>
        /// Only state in the wrapper; assigned once and never replaced.
        /// </summary>
        private RenvonixFolders _java_obj;
        
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public RenvonixFolders_NCW(RenvonixFolders obj)
        {
            // Null is accepted and stored unchanged.
            this._java_obj = obj;
        }
        
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual object getWrappedObject()
        {
            // Callers must cast back to RenvonixFolders.
            return _java_obj;
        }
    }
}
