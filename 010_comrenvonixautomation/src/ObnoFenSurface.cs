/*
 * Wraps one design surface for COM automation: it answers type, name, root, session and topology
 * queries, and it applies deletions and rigid transforms through the part session's engineering
 * session. Most members first ask the part session whether this wrapper is still valid, and they
 * return null or do nothing when it is not. Faces, edges and vertices are read from the surface
 * body of the owning design's active configuration. They are wrapped in collection objects that
 * share this wrapper's root and session. Edits run as engineering-session operations, and failures
 * are wrapped as Java throwables and passed to the shared ExceptionMap handler.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using com.ms.com.JCW;
using com.ms.com;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.com;
using com.renvonix.utils;
using com.renvonix.net;
using com.renvonix.geometry;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.parametrics;
using com.renvonix.topology;
using com.renvonix.client;
using com.renvonix.engineering;
using com.renvonix.engineering.app;
using com.renvonix.engineering.client;
using com.renvonix.design;

namespace com.renvonix.automation {
    [ClassInterface(ClassInterfaceType.None)]
    [JavaInterfaces("4;com/ms/com/IUnknown;ValreVo/IADDesignSurface;com/renvonix/utils/IAdapter;"
        + "com/ms/vjsharp/com/ICOMAccessable;")]
    [ComVisible(true)]
    public class ObnoFenSurface : IUnknown, ValreVo.IADDesignSurface, IAdapter, ICOMAccessable
    {
        public virtual ValreVo.ADObjectType get_Type()
        {
            return ValreVo.ADObjectType.adObjectDesignSurface;
        }

        public virtual String get_Name()
        {
            return (isObjectValid()) ? surface.getName() : default(String);
        }

        public virtual void set_Name(String name)
        {
            // Renaming goes through the engineering session's setName, passing the surface, while
            // reading uses the surface directly. On an invalid wrapper the rename is skipped
            // without any error.
            if (isObjectValid()) session.getEngineeringSession().setName(
                surface, name);
        }

        public virtual ValreVo.IADRoot get_Root()
        {
            return root;
        }

        public virtual ValreVo.IADPartSession get_Session()
        {
            // Returns the part session object itself, which implements the session interface, or
            // null once that session is no longer valid.
            return (session.isSessionValid()) ? session : default(ValreVo.IADPartSession);
        }

        public virtual void Delete()
        {
            try {
                // Deletion needs both a valid wrapper and the surface's own canDelete consent. The
                // engineering session deletes from an array, so the single surface is put into a
                // one-element array.
                if (isObjectValid() && ((IDeletable)surface).canDelete()) {
                    com.fenvovio.jgl.Array deleteArray = new com.fenvovio.jgl.Array();
                    deleteArray.add(surface);
                    session.getEngineeringSession().deleteObjects(deleteArray);
                } else
                    throw ExceptionMap.getSingleton().getCustomException(-2147220953);
            } catch (System.Exception t) {
                // The custom exception thrown in the else branch is caught here too. So every
                // failure, including a refused deletion, reaches the ExceptionMap handler instead
                // of leaving the method directly.
                java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(t);
                ExceptionMap.getSingleton().handleException(throwable);
            }
        }

        public virtual ValreVo.IADFaces get_Faces()
        {
            try {
                if (isObjectValid()) {
                    // Surface bodies are looked up per configuration, so the owning design's
                    // active configuration id selects which body's faces are exposed. Edges and
                    // vertices below use the same lookup.
                    java.lang.Integer id = surface.getOwner().getOwnedDesign().getActiveConfiguration().
                        getId();
                    return new RenvonixFaces(root, session, surface.getSurfaceBody(id).getFaces());
                }
            } catch (System.Exception t) {
                java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(t);
                ExceptionMap.getSingleton().handleException(throwable);
                return default(ValreVo.IADFaces);
            }
            // Reached when the wrapper is invalid, so callers get null rather than an empty
            // collection.
            return default(ValreVo.IADFaces);
        }

        public virtual ValreVo.IADEdges get_Edges()
        {
            try {
                if (isObjectValid()) {
                    java.lang.Integer id = surface.getOwner().getOwnedDesign().getActiveConfiguration().
                        getId();
                    return new RenvonixEdges(root, session, surface.getSurfaceBody(id).getEdges());
                }
            } catch (System.Exception t) {
                java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(t);
                ExceptionMap.getSingleton().handleException(throwable);
                return default(ValreVo.IADEdges);
            }
            return default(ValreVo.IADEdges);
        }

        public virtual ValreVo.IADVertices get_Vertices()
        {
            try {
                if (isObjectValid()) {
                    java.lang.Integer id = surface.getOwner().getOwnedDesign().getActiveConfiguration().
                        getId();
                    // Vertices come from the same configuration-specific body as faces and edges,
                    // so all three agree for a given active configuration.
                    return new RenvonixVertices(root, session, surface.getSurfaceBody(id).getVertices(
                        ));
                }
            } catch (System.Exception t) {
                java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(t);
                ExceptionMap.getSingleton().handleException(throwable);
                return default(ValreVo.IADVertices);
            }
            return default(ValreVo.IADVertices);
        }

        public virtual ValreVo.IADTransformation get_Transform()
        {
            try {
                TransformXYZ transform = surface.getTransform();
                // A surface with no stored transform yields null rather than an identity
                // transformation wrapper.
                return (transform == default(TransformXYZ)) ? default(ValreVo.IADTransformation) : new RenvonixTransformation(
                    transform);
            } catch (System.Exception t) {
                java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(t);
                ExceptionMap.getSingleton().handleException(throwable);
                return default(ValreVo.IADTransformation);
            }
        }

        public virtual void set_Transform(ValreVo.IADTransformation transform)
        {
            // The argument must be a RenvonixTransformation, because its TransformXYZ is taken out
            // by a cast. The decomposition then rejects any transform carrying shear or scale, so
            // only rigid moves get through.
            TransformXYZ t = ((RenvonixTransformation)transform).getTransform();
            TransformXYZ.DecomposedTransformData decomposedTrans = t.decompose();
            if (decomposedTrans.hasShear || decomposedTrans.hasScale)
                throw ExceptionMap.getSingleton().getCustomException(-2147220732);
            IParameterTransaction paramTransaction = default(IParameterTransaction);
            IDesignSession designSession = (IDesignSession)session.getEngineeringSession();
            Object changeIdentifier = default(Object);
            try {
                // startChanging and the parameter transaction bracket the edit. The finally block
                // always calls stopChanging with the returned identifier, and it cancels the
                // transaction if it is still held and open.
                changeIdentifier = session.startChanging();
                paramTransaction = designSession.openParameterTransaction();
                TransformXYZ currentTransform = surface.getTransform();
                // The new transform is composed onto the existing one, not substituted. With a
                // current placement C the result is C.multiply(t), and only a surface with no
                // placement takes t as it is.
                TransformXYZ transformXYZ = (currentTransform == default(TransformXYZ)) ? t : currentTransform.multiply(t);
                IDesignOperationFactory designOpFactory = designSession.getOperationFactory();
                // Repositioning is expressed as an insert-surface operation on the existing
                // surface and its entity wrapper, carrying the combined transform.
                ITopologyOperation designOp = designOpFactory.newInsertSurfaceOperation(surface, surface.getEntityWrapperObject(
                    ), transformXYZ);
                IDesignState currentState = designSession.getWorkspace().getOwnedDesign().getCurrentState();
                int curStateID = currentState.getStateID();
                // The operation must modify the state the surface belongs to, so a different state
                // is made current first. Example: with current state 7 and surface state 4, state
                // 4 becomes current.
                if (surface.getStateID() != curStateID) {
                    IDesignState state = designSession.getWorkspace().getOwnedDesign().getStateForID(surface.getStateID()
                        );
                    designSession.setCurrentState(state);
                }
                // The change is recorded under the surface's name. The last argument tells the
                // session whether the workspace's design is an assembly.
                designSession.modifyCurrentState(paramTransaction,
                    designOp, this.get_Name(), designSession.getWorkspace().getOwnedDesign() is IDesignAssembly
                    );
                // Clearing the reference after modifyCurrentState stops the finally block from
                // cancelling the transaction. If anything throws before this point, finally still
                // sees it set and cancels it when it is open.
                paramTransaction = default(IParameterTransaction);
                // The surface's state id is read again after the edit. Continuing the example, if
                // the original current id 7 is greater than it, state 7 is made current again,
                // restoring the caller's current state.
                int surfaceStateID = surface.getStateID();
                if (curStateID > surfaceStateID) designSession.setCurrentState(currentState
                    );
            } catch (System.Exception e) {
                java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(e);
                ExceptionMap.getSingleton().handleException(throwable);
            }
             finally {
                session.stopChanging(changeIdentifier);
                if (paramTransaction != null) {
                    if (paramTransaction.isOpen())
                        designSession.cancelParameterTransaction();
                    paramTransaction = default(IParameterTransaction);
                }
            }
        }

        /// <summary>
        /// Root and session are handed on to every collection this wrapper creates, so faces, edges
        /// and vertices report the same root and session.
        /// </summary>
        private RenvonixRoot root;
        private RenvonixPartSession session;
        /// <summary>
        /// The wrapped design object; getSource exposes it to code working through IAdapter.
        /// </summary>
        private com.renvonix.design.IDesignSurface surface;

        [JavaFlags(0)]
        public ObnoFenSurface(RenvonixRoot root, RenvonixPartSession session, com.renvonix.design.IDesignSurface surface
            ) : base()
        {
            this.root = root;
            this.session = session;
            this.surface = surface;
        }

        public virtual Object getSource()
        {
            return surface;
        }

        public virtual String getText()
        {
            return default(String);
        }

        /// <summary>
        /// Validity is decided by the part session for this wrapper, so every guarded member
        /// follows what the session reports.
        /// </summary>
        public virtual bool isObjectValid()
        {
            return session.isObjectValid(this);
        }

        #region MemberwiseClone - VJ# generated code

        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual Object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        #endregion

        #region ToString - VJ# generated code

        [JavaFlags(4227073)]
        public override String ToString()
        {
            return ObjectImpl.jloToString(this);
        }

        #endregion

        [JavaFlags(32769)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual Object getNETCallableWrapper()
        {
            // The .NET callable wrapper is created on first request and cached in _ncw_obj, so
            // repeated calls return the same instance.
            if (_ncw_obj == null) _ncw_obj = new ObnoFenSurface_NCW(this);
            return _ncw_obj;
        }

        [JavaFlags(32898)]
        [NonSerialized]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private Object _ncw_obj;
        /// <summary>
        /// The explicit interface properties forward to the get_ and set_ methods, so COM callers
        /// get the same validity checks and error routing.
        /// </summary>
        ValreVo.IADEdges ValreVo.IADDesignSurface.Edges { get { return get_Edges(); } }
        ValreVo.IADFaces ValreVo.IADDesignSurface.Faces { get { return get_Faces(); } }
        string ValreVo.IADDesignSurface.Name { get { return get_Name(); } set { set_Name(value); } }
        ValreVo.IADRoot ValreVo.IADDesignSurface.Root { get { return get_Root(); } }
        ValreVo.IADPartSession ValreVo.IADDesignSurface.Session { get { return get_Session(); } }
        ValreVo.IADTransformation ValreVo.IADDesignSurface.Transform { get { return get_Transform(); } set { set_Transform(value); } }
        ValreVo.ADObjectType ValreVo.IADDesignSurface.Type { get { return get_Type(); } }
        ValreVo.IADVertices ValreVo.IADDesignSurface.Vertices { get { return get_Vertices(); } }
    }
}
