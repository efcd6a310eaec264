/*
 * Exposes a sequence of lumps as a COM collection and turns each raw lump into the session's
 * automation wrapper only when it is read. Each enumeration call builds a new list of wrappers.
 * Item gives bounds-checked, zero-based access.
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
    [ClassInterface(ClassInterfaceType.None), ComVisible(true), JavaInterfaces("1;ValreVo/IADLumps;")]
    public class RenvonixLumps : IADLumps
    {
        private RenvonixRoot root;
        private RenvonixPartSession session;
        /// <summary>
        /// Raw lumps as supplied to the constructor; Item and every enumeration use their order
        /// here.
        /// </summary>
        private Sequence lumps;

        [JavaFlags(0)]
        public RenvonixLumps(RenvonixRoot root, RenvonixPartSession session, Sequence lumps)
        {
            this.root = root;
            this.session = session;
            this.lumps = lumps;
        }

        /// <summary>
        /// Returns the EnumVariant from getAutoEnum after an AttemptQI, so COM receives an
        /// IUnknown.
        /// </summary>
        public virtual IUnknown get_NewEnum()
        {
            RenvonixLumps lumps = this;
            return com.ms.com.JCW.__IUnknown_Helper.AttemptQI(lumps.getAutoEnum());
        }

        /// <summary>
        /// Takes a snapshot: the ArrayList holds wrappers for the lumps present at the time of the
        /// call.
        /// </summary>
        public virtual IEnumerator GetEnumerator()
        {
            ArrayList arrayList = new ArrayList(this.lumps.size());
            Enumeration enumeration = this.lumps.elements();
            while (enumeration.hasMoreElements())
            {
                arrayList.Add(this.session.getAutomationWrapper(enumeration.nextElement()));
            }
            return arrayList.GetEnumerator();
        }

        /// <summary>
        /// Reports 0 when no sequence was supplied.
        /// </summary>
        public virtual int get_Count()
        {
            return (this.lumps != null) ? this.lumps.size() : 0;
        }

        public virtual DIEnum get_Enum()
        {
            RenvonixLumps lumps = this;
            return lumps.getAutoEnum();
        }

        /// <summary>
        /// With two lumps, Item(0) and Item(1) are valid, and Item(2) or Item(-1) raises a custom
        /// exception. When the session is invalid, the method skips the lookup and returns null. A
        /// lookup that throws and is handled, or that returns null, ends in a different custom
        /// exception.
        /// </summary>
        public virtual IADLump Item(int index)
        {
            RenvonixLump lump = null;
            if (this.session.isSessionValid())
            {
                if ((index < 0) || (index >= this.lumps.size()))
                {
                    throw ExceptionMap.getSingleton().getCustomException(-2147220986);
                }
                try
                {
                    lump = (RenvonixLump) this.session.getAutomationWrapper(this.lumps.at(index));
                }
                catch (System.Exception exception)
                {
                    java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
                    ExceptionMap.getSingleton().handleException(throwable);
                }
                if (lump == null)
                {
                    throw ExceptionMap.getSingleton().getCustomException(-2147220976);
                }
            }
            return lump;
        }

        public virtual IADPartSession get_Session()
        {
            return this.session;
        }

        /// <summary>
        /// Backs both get_Enum and get_NewEnum with a freshly filled Array.
        /// </summary>
        private EnumVariant getAutoEnum()
        {
            com.fenvovio.jgl.Array con = new com.fenvovio.jgl.Array();
            Enumeration enumeration = this.lumps.elements();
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
        /// <summary>
        /// COM property reads on IADLumps land on the get_ methods above.
        /// </summary>
        int ValreVo.IADLumps.Count { get { return get_Count(); } }
        ValreVo.DIEnum ValreVo.IADLumps.Enum { get { return get_Enum(); } }
        ValreVo.IADPartSession ValreVo.IADLumps.Session { get { return get_Session(); } }
    }
}
