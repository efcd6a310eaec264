/*
 * Exposes a part session's list of shells as an indexed, enumerable automation collection. Each
 * member reads the shell list in place and asks the session for the automation wrapper of each
 * element, so no wrappers are held here. It implements only IADShells and has no .NET
 * callable-wrapper accessor.
 */
namespace com.renvonix.automation
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [com.ms.vjsharp.cor.JavaInterfaces("1;ValreVo/IADShells;")]
    public class RenvonixShells : ValreVo.IADShells
    {        
        private RenvonixRoot root;
        private RenvonixPartSession session;
        /// <summary>
        /// Sequence of engine shells; elements are passed to getAutomationWrapper without a cast.
        /// </summary>
        private com.fenvovio.jgl.Sequence shells;

        [com.ms.vjsharp.cor.JavaFlags(0)]
        public RenvonixShells(RenvonixRoot root, RenvonixPartSession session, com.fenvovio.jgl.Sequence shells)
        {
            this.root = root;
            this.session = session;
            this.shells = shells;
        }
        
        public virtual com.ms.com.IUnknown get_NewEnum()
        {
            RenvonixShells _this = this;
            return com.ms.com.JCW.__IUnknown_Helper.AttemptQI(_this.getAutoEnum());
        }
        
        public virtual System.Collections.IEnumerator GetEnumerator()
        {
            // Builds a fresh list of wrappers per call, so later changes to the shell list do not
            // affect an enumerator already returned.
            System.Collections.ArrayList arrayList = new System.Collections.ArrayList(((com.fenvovio.jgl.Container) this.shells).size());
            java.util.Enumeration enumerator = ((com.fenvovio.jgl.Container) this.shells).elements();
            while (enumerator.hasMoreElements())
            {
                System.Collections.ArrayList items = arrayList;
                object wrapper = this.session.getAutomationWrapper(enumerator.nextElement());
                items.Add(wrapper);
            }
            return arrayList.GetEnumerator();
        }
        
        /// <summary>
        /// Returns 0 when no shell list was given.
        /// </summary>
        public virtual int get_Count()
        {
            return (shells != null) ? shells.size() : 0;
        }

        public virtual ValreVo.DIEnum get_Enum()
        {
            RenvonixShells _this = this;
            return _this.getAutoEnum();
        }
        
        /// <summary>
        /// When the session is no longer valid, returns null without checking the index or raising
        /// an error.
        /// </summary>
        public virtual ValreVo.IADShell Item(int index)
        {
            RenvonixShell wrapper = null;
            if (session.isSessionValid())
            {
                // Valid indexes run from 0 to size minus 1; with three shells, index 3 throws the
                // out-of-range error.
                if ((index < 0) || (index >= shells.size()))
                {
                    throw ExceptionMap.getSingleton().getCustomException(-2147220986);
                }
                try
                {
                    // The wrapper comes from the session cache and must be a RenvonixShell. A
                    // failed cast is handled and reported as not found below.
                    wrapper = (RenvonixShell) session.getAutomationWrapper(shells.at(index));
                }
                catch (System.Exception throwable)
                {
                    java.lang.Throwable ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(throwable);
                    ExceptionMap.getSingleton().handleException(ex);
                }
                // A null wrapper here, left by a handled failure, is reported with a separate
                // not-found error.
                if (wrapper == null)
                {
                    throw ExceptionMap.getSingleton().getCustomException(-2147220976);
                }
            }
            return wrapper;
        }

        public virtual ValreVo.IADPartSession get_Session()
        {
            return this.session;
        }
        
        /// <summary>
        /// Builds the snapshot behind both get_Enum and get_NewEnum, in shell-list order.
        /// </summary>
        private EnumVariant getAutoEnum()
        {
            EnumVariant result = null;
            com.fenvovio.jgl.Array arr = new com.fenvovio.jgl.Array();
            java.util.Enumeration enumerator = shells.elements();
            while (enumerator.hasMoreElements())
            {
                com.fenvovio.jgl.Array items = arr;
                RenvonixPartSession owner = session;
                object wrapper = owner.getAutomationWrapper(enumerator.nextElement());
                items.add(wrapper);
            }
            result = new EnumVariant(arr);
            return result;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        public virtual object MemberwiseClone()
        {
            // The ObjectImpl.clone result is discarded; the returned object is the .NET shallow
            // copy sharing the same session and shell list.
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
        /// <summary>
        /// Explicit IADShells properties forward to the get_ methods.
        /// </summary>
        int ValreVo.IADShells.Count { get { return get_Count(); } }
        ValreVo.DIEnum ValreVo.IADShells.Enum { get { return get_Enum(); } }
        ValreVo.IADPartSession ValreVo.IADShells.Session { get { return get_Session(); } }
    }
}
