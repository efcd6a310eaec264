/*
 * Exposes a sequence of loops as a COM collection whose items are the session's automation
 * wrappers. GetEnumerator, get_Enum and get_NewEnum each copy the wrappers into a fresh list on
 * every call. Later changes to the sequence therefore do not show in an enumerator already handed
 * out. Item gives zero-based access with bounds checking.
 */
using System;
using System.Collections.Generic;
using System.Collections;
namespace com.renvonix.automation
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using ValreVo;
    using com.renvonix.automation;
    using com.fenvovio.jgl;
    using com.ms.com;
    using com.ms.vjsharp.com;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using java.util;
    [ComVisible(true), JavaInterfaces("1;ValreVo/IADLoops;"), ClassInterface(ClassInterfaceType.None)]
    public class RenvonixLoops : IADLoops
    {
        private RenvonixRoot root;
        private RenvonixPartSession session;
        /// <summary>
        /// Raw loop objects, which are wrapped only when they are read.
        /// </summary>
        private Sequence loops;

        [JavaFlags(0)]
        public RenvonixLoops(RenvonixRoot root, RenvonixPartSession session, Sequence loops)
        {
            this.root = root;
            this.session = session;
            this.loops = loops;
        }

        /// <summary>
        /// The capacity is sized from the sequence, and wrappers are looked up in sequence order.
        /// </summary>
        public virtual IEnumerator GetEnumerator()
        {
            ArrayList arrayList = new ArrayList(this.loops.size());
            Enumeration enumeration = this.loops.elements();
            while (enumeration.hasMoreElements())
            {
                arrayList.Add(this.session.getAutomationWrapper(enumeration.nextElement()));
            }
            return arrayList.GetEnumerator();
        }

        /// <summary>
        /// Builds the same enumeration as get_Enum and passes it through AttemptQI to return it as
        /// an IUnknown.
        /// </summary>
        public virtual IUnknown get_NewEnum()
        {
            RenvonixLoops loops = this;
            return com.ms.com.JCW.__IUnknown_Helper.AttemptQI(loops.getAutoEnum());
        }

        /// <summary>
        /// A null sequence counts as zero loops.
        /// </summary>
        public virtual int get_Count()
        {
            return (this.loops != null) ? this.loops.size() : 0;
        }

        public virtual DIEnum get_Enum()
        {
            RenvonixLoops loops = this;
            return loops.getAutoEnum();
        }

        /// <summary>
        /// Valid indexes run from 0 to Count minus 1, so with three loops Item(3) raises a custom
        /// exception. If the session is not valid, no lookup happens and null is returned. A lookup
        /// that fails and is handled, or that yields null, raises a different custom exception.
        /// </summary>
        public virtual IADLoop Item(int index)
        {
            RenvonixLoop loop = null;
            if (this.session.isSessionValid())
            {
                if ((index < 0) || (index >= this.loops.size()))
                {
                    throw ExceptionMap.getSingleton().getCustomException(-2147220986);
                }
                try
                {
                    loop = (RenvonixLoop) this.session.getAutomationWrapper(this.loops.at(index));
                }
                catch (System.Exception exception)
                {
                    java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
                    ExceptionMap.getSingleton().handleException(throwable);
                }
                if (loop == null)
                {
                    throw ExceptionMap.getSingleton().getCustomException(-2147220976);
                }
            }
            return loop;
        }

        public virtual IADPartSession get_Session()
        {
            return this.session;
        }

        /// <summary>
        /// Copies each wrapper into a new Array that backs the returned EnumVariant.
        /// </summary>
        private EnumVariant getAutoEnum()
        {
            com.fenvovio.jgl.Array con = new com.fenvovio.jgl.Array();
            Enumeration enumeration = this.loops.elements();
            while (enumeration.hasMoreElements())
            {
                con.@add(this.session.getAutomationWrapper(enumeration.nextElement()));
            }
            return new EnumVariant(con);
        }

        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(0x408005)]
        public virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(0x408001)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }
        int ValreVo.IADLoops.Count { get { return get_Count(); } }
        ValreVo.DIEnum ValreVo.IADLoops.Enum { get { return get_Enum(); } }
        ValreVo.IADPartSession ValreVo.IADLoops.Session { get { return get_Session(); } }
    }
}
