/*
 * Wraps one topological loop for COM automation. The body and face it belongs to are resolved
 * through the session's wrapper lookup. The edge and coedge lists are new collection objects built
 * on each call over the loop's current sequences. These four getters first check that the session
 * still holds this wrapper as valid. They return null when it does not, or when a failure is
 * handed to ExceptionMap and that call returns.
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
    using com.renvonix.design;
    using com.renvonix.topology;
    using com.renvonix.utils;
    using com.fenvovio.jgl;
    using com.ms.com;
    using com.ms.vjsharp.com;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using java.lang;
    using java.util;
    [ClassInterface(ClassInterfaceType.None), JavaInterfaces("4;com/ms/com/IUnknown;ValreVo/IADLoop;com/renvonix/utils/IAdapter;com/ms/vjsharp/com/ICOMAccessable;"), ComVisible(true)]
    public class RenvonixLoop : IUnknown, IADLoop, IAdapter, ICOMAccessable
    {
        private RenvonixRoot root;
        private RenvonixPartSession session;
        /// <summary>
        /// The underlying loop; getSource returns it to code that unwraps this IAdapter.
        /// </summary>
        private ILoop loop;
        [EditorBrowsable(EditorBrowsableState.Never), NonSerialized, JavaFlags(0x8082)]
        private object _ncw_obj;

        [JavaFlags(0)]
        public RenvonixLoop(RenvonixRoot root, RenvonixPartSession session, ILoop loop)
        {
            this.root = root;
            this.session = session;
            this.loop = loop;
        }

        public virtual ADObjectType get_Type()
        {
            return ADObjectType.adObjectTopolgy;
        }

        public virtual ADTopologyType get_TopologyType()
        {
            return ADTopologyType.adTopoLoop;
        }

        /// <summary>
        /// Loops offer no reference string; every call throws a ComFailException.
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
        /// The owning body is resolved through the session's wrapper lookup rather than by creating
        /// a wrapper here. The result is cast to RenvonixBody, so a wrapper of another type fails
        /// the cast and goes to ExceptionMap.
        /// </summary>
        public virtual IADBody get_Body()
        {
            try
            {
                if (isObjectValid())
                {
                    return (RenvonixBody) this.session.getAutomationWrapper(this.loop.getOwningBody());
                }
            }
            catch (global::System.Exception exception)
            {
                Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(throwable);
            }
            return null;
        }

        public virtual IADFace get_Face()
        {
            try
            {
                if (isObjectValid())
                {
                    return (RenvonixFace) this.session.getAutomationWrapper(this.loop.getFace());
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
                    return new RenvonixEdges(this.root, this.session, this.loop.getEdges());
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
        /// Coedges are built from getEdgeReferences, while get_Edges above uses getEdges.
        /// </summary>
        public virtual IADCoedges get_Coedges()
        {
            try
            {
                if (isObjectValid())
                {
                    return new RenvonixCoedges(this.root, this.session, this.loop.getEdgeReferences());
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
        /// Unlike the other getters, this one does no validity check and no exception handling.
        /// </summary>
        public virtual bool get_IsOuter()
        {
            return this.loop.isOuter();
        }

        public virtual object getSource()
        {
            return this.loop;
        }

        public virtual string getText()
        {
            return null;
        }

        /// <summary>
        /// The session decides validity, and it is passed this wrapper rather than the raw loop.
        /// </summary>
        [JavaFlags(0)]
        public virtual bool isObjectValid()
        {
            return this.session.isObjectValid(this);
        }

        /// <summary>
        /// ObjectImpl.clone runs before the shallow copy, and any exception it raises stops the
        /// copy. The copy shares root, session, loop and the cached callable wrapper with the
        /// original.
        /// </summary>
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(0x408005)]
        public virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        /// <summary>
        /// Uses the Java-style string form from ObjectImpl.
        /// </summary>
        [JavaFlags(0x408001)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }

        /// <summary>
        /// Creates one callable wrapper on first use and reuses it afterwards.
        /// </summary>
        [JavaFlags(0x8001), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual object getNETCallableWrapper()
        {
            if (this._ncw_obj == null)
            {
                this._ncw_obj = new RenvonixLoop_NCW(this);
            }
            return this._ncw_obj;
        }
        /// <summary>
        /// The explicit IADLoop members route COM property reads to the matching get_ methods.
        /// </summary>
        ValreVo.IADBody ValreVo.IADLoop.Body { get { return get_Body(); } }
        ValreVo.IADCoedges ValreVo.IADLoop.Coedges { get { return get_Coedges(); } }
        ValreVo.IADEdges ValreVo.IADLoop.Edges { get { return get_Edges(); } }
        ValreVo.IADFace ValreVo.IADLoop.Face { get { return get_Face(); } }
        bool ValreVo.IADLoop.IsOuter { get { return get_IsOuter(); } }
        ValreVo.IADPartSession ValreVo.IADLoop.Part { get { return get_Part(); } }
        ValreVo.ADTopologyType ValreVo.IADLoop.TopologyType { get { return get_TopologyType(); } }
        ValreVo.ADObjectType ValreVo.IADLoop.Type { get { return get_Type(); } }
    }
}
