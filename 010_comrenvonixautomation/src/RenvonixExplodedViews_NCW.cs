/*
 * Wraps a RenvonixExplodedViews instance for COM callers: construct the wrapper with the instance,
 * then call getWrappedObject to get that instance back.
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
    public class RenvonixExplodedViews_NCW : com.ms.com.ILWrappers.IUnknown, com.ms.vjsharp.com.INETCallableWrapper
    {
        
        /// <summary>
        /// The only state; nothing in this class replaces it after construction.
        /// </summary>
        private RenvonixExplodedViews _java_obj;
        
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public RenvonixExplodedViews_NCW(RenvonixExplodedViews obj)
        {
            this._java_obj = obj;
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public virtual object getWrappedObject()
        {
            // Returns object rather than RenvonixExplodedViews, so a cast is needed before using
            // the instance's own members.
            return _java_obj;
        }
    }
}
