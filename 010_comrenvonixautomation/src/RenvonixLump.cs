/*
 * Wraps one topological lump for COM automation and links it to its owning body and to the shells,
 * faces and edges it contains. The body is resolved through the session's wrapper lookup. The
 * three lists are wrapped in new collection objects on each call. Each of those getters first
 * checks with the session that this wrapper is still valid. It returns null when the wrapper is
 * not valid, or when a failure is handed to ExceptionMap and that call returns.
 */
using System;

namespace com.renvonix.automation
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using ValreVo;
    using com.renvonix.automation;
    using com.renvonix.topology;
    using com.renvonix.utils;
    using com.fenvovio.jgl;
    using com.ms.com;
    using com.ms.vjsharp.com;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using java.lang;
    using java.util;
    [ClassInterface(ClassInterfaceType.None), ComVisible(true), JavaInterfaces("4;com/ms/com/IUnknown;ValreVo/IADLump;com/renvonix/utils/IAdapter;com/ms/vjsharp/com/ICOMAccessable;")]
    public class RenvonixLump : IUnknown, IADLump, IAdapter, ICOMAccessable
    {
        private RenvonixRoot root;
        private RenvonixPartSession session;
        /// <summary>
        /// The lump being wrapped; getSource returns it to code that unwraps IAdapter objects.
        /// </summary>
        private ILump lump;
        [EditorBrowsable(EditorBrowsableState.Never), NonSerialized, JavaFlags(0x8082)]
        private object _ncw_obj;

        [JavaFlags(0)]
        public RenvonixLump(RenvonixRoot root, RenvonixPartSession session, ILump lump)
        {
            this.root = root;
            this.session = session;
            this.lump = lump;
        }

        public virtual ADObjectType get_Type()
        {
            return ADObjectType.adObjectTopolgy;
        }

        public virtual ADTopologyType get_TopologyType()
        {
            return ADTopologyType.adTopoLump;
        }

        /// <summary>
        /// Lumps offer no reference string; the call always throws ComFailException.
        /// </summary>
        public virtual string get_Reference()
        {
            throw new ComFailException(-2147467263);
        }

        public virtual IADPartSession get_Part()
        {
            return this.session;
        }

        /// <summary>
        /// The owning body's wrapper comes from the session lookup and is cast to RenvonixBody, so
        /// a wrapper of another type fails the cast and goes to ExceptionMap.
        /// </summary>
        public virtual IADBody get_Body()
        {
            try
            {
                if (isObjectValid())
                {
                    return (RenvonixBody) this.session.getAutomationWrapper(this.lump.getOwningBody());
                }
            }
            catch (global::System.Exception exception)
            {
                Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(throwable);
            }
            return null;
        }

        /// <summary>
        /// A new RenvonixShells is built over the lump's current shell sequence on every call.
        /// </summary>
        public virtual IADShells get_Shells()
        {
            try
            {
                if (isObjectValid())
                {
                    return new RenvonixShells(this.root, this.session, this.lump.getShells());
                }
            }
            catch (global::System.Exception exception)
            {
                Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(throwable);
            }
            return null;
        }

        /// <summary>
        /// Faces are read with one call on the lump and wrapped in a fresh RenvonixFaces.
        /// </summary>
        public virtual IADFaces get_Faces()
        {
            try
            {
                if (isObjectValid())
                {
                    return new RenvonixFaces(this.root, this.session, this.lump.getFaces());
                }
            }
            catch (global::System.Exception exception)
            {
                Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(throwable);
            }
            return null;
        }

        public virtual IADEdges get_Edges()
        {
            try
            {
                if (isObjectValid())
                {
                    return new RenvonixEdges(this.root, this.session, this.lump.getEdges());
                }
            }
            catch (global::System.Exception exception)
            {
                Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(throwable);
            }
            return null;
        }

        public virtual object getSource()
        {
            return this.lump;
        }

        public virtual string getText()
        {
            return null;
        }

        /// <summary>
        /// The session judges validity from this wrapper, not from the raw lump.
        /// </summary>
        [JavaFlags(0)]
        public virtual bool isObjectValid()
        {
            return this.session.isObjectValid(this);
        }

        /// <summary>
        /// Makes a shallow copy after ObjectImpl.clone, and the copy keeps the same lump, session
        /// and cached callable wrapper.
        /// </summary>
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
        /// The callable wrapper is made on the first request and cached in _ncw_obj.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
        public virtual object getNETCallableWrapper()
        {
            if (this._ncw_obj == null)
            {
                this._ncw_obj = new RenvonixLump_NCW(this);
            }
            return this._ncw_obj;
        }
        /// <summary>
        /// The explicit IADLump members forward COM property reads to the get_ methods.
        /// </summary>
        ValreVo.IADBody ValreVo.IADLump.Body { get { return get_Body(); } }
        ValreVo.IADEdges ValreVo.IADLump.Edges { get { return get_Edges(); } }
        ValreVo.IADFaces ValreVo.IADLump.Faces { get { return get_Faces(); } }
        ValreVo.IADPartSession ValreVo.IADLump.Part { get { return get_Part(); } }
        ValreVo.IADShells ValreVo.IADLump.Shells { get { return get_Shells(); } }
        ValreVo.ADTopologyType ValreVo.IADLump.TopologyType { get { return get_TopologyType(); } }
        ValreVo.ADObjectType ValreVo.IADLump.Type { get { return get_Type(); } }
    }
}
