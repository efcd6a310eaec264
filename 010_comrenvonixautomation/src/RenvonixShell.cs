/*
 * Presents one topological shell of a part to automation clients and lets them walk to its body,
 * lump, faces and edges. Each navigation getter first asks the owning part session whether this
 * wrapper is still valid and returns null without error when it is not; any failure goes to the
 * shared ExceptionMap and the result is null. Body and lump are looked up through the session's
 * getAutomationWrapper, while faces and edges are wrapped in a new collection object on every
 * call.
 */
namespace com.renvonix.automation
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [com.ms.vjsharp.cor.JavaInterfaces("4;com/ms/com/IUnknown;ValreVo/IADShell;com/renvonix/utils/IAdapter;com/ms/vjsharp/com/ICOMAccessable;")]
    public class RenvonixShell : com.ms.com.IUnknown, ValreVo.IADShell, com.renvonix.utils.IAdapter, com.ms.vjsharp.com.ICOMAccessable
    {        
        /// <summary>
        /// Passed on to the face and edge collections this class creates.
        /// </summary>
        private RenvonixRoot root;
        /// <summary>
        /// Judges validity and maps topology objects to their wrappers.
        /// </summary>
        private RenvonixPartSession session;
        /// <summary>
        /// The engine shell being wrapped; getSource returns it as-is.
        /// </summary>
        private com.renvonix.topology.IShell shell;

        [com.ms.vjsharp.cor.JavaFlags(0)]
        public RenvonixShell(RenvonixRoot root, RenvonixPartSession session, com.renvonix.topology.IShell shell)
        {
            this.root = root;
            this.session = session;
            this.shell = shell;
        }

        public virtual ValreVo.ADObjectType get_Type()
        {
            return ValreVo.ADObjectType.ADShellObject;
        }
        
        public virtual ValreVo.ADTopologyType get_TopologyType()
        {
            return ValreVo.ADTopologyType.ADShellTopologyType;
        }

        /// <summary>
        /// Always fails with a COM error carrying a fixed HRESULT; no reference string is produced
        /// for a shell.
        /// </summary>
        public virtual string get_Reference()
        {
            throw new com.ms.com.ComFailException(-2147467263);
        }

        /// <summary>
        /// Returns the owning session even when the shell is no longer valid, as no validity check
        /// is made here.
        /// </summary>
        public virtual ValreVo.IADPartSession get_Part()
        {
            return this.session;
        }

        public virtual ValreVo.IADBody get_Body()
        {
            ValreVo.IADBody result = null;
            try
            {
                if (this.isObjectValid())
                {
                    // The owning body is mapped through the session's wrapper cache and cast to
                    // RenvonixBody. A different wrapper type throws, which the catch turns into a
                    // handled error and a null result.
                    result = (RenvonixBody) this.session.getAutomationWrapper(this.shell.getOwningBody());
                }
            }
            catch (System.Exception throwable)
            {
                java.lang.Throwable ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(throwable);
                ExceptionMap.getSingleton().handleException(ex);
                result = null;
            }
            return result;
        }
        
        public virtual ValreVo.IADFaces get_Faces()
        {
            ValreVo.IADFaces result = null;
            try
            {
                if (this.isObjectValid())
                {
                    // A new RenvonixFaces is built on each call around the shell's current face
                    // list, sharing root and session with this shell.
                    result = new RenvonixFaces(this.root, this.session, this.shell.getFaces());
                }
            }
            catch (System.Exception throwable)
            {
                java.lang.Throwable ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(throwable);
                ExceptionMap.getSingleton().handleException(ex);
                result = null;
            }
            return result;
        }
        
        public virtual ValreVo.IADEdges get_Edges()
        {
            ValreVo.IADEdges result = null;
            try
            {
                if (this.isObjectValid())
                {
                    result = new RenvonixEdges(this.root, this.session, this.shell.getEdges());
                }
            }
            catch (System.Exception throwable)
            {
                java.lang.Throwable ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(throwable);
                ExceptionMap.getSingleton().handleException(ex);
                result = null;
            }
            return result;
        }
        
        /// <summary>
        /// Same pattern as get_Body: an invalid shell gives null, and a wrapper that is not a
        /// RenvonixLump throws in the cast and ends in the catch below.
        /// </summary>
        public virtual ValreVo.IADLump get_Lump()
        {
            ValreVo.IADLump result = null;
            try
            {
                if (this.isObjectValid())
                {
                    result = (RenvonixLump) this.session.getAutomationWrapper(this.shell.getLump());
                }
            }
            catch (System.Exception throwable)
            {
                java.lang.Throwable ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(throwable);
                ExceptionMap.getSingleton().handleException(ex);
                result = null;
            }
            return result;
        }
        
        /// <summary>
        /// IAdapter member: the source is the engine shell; getText gives null, as there is no
        /// display text.
        /// </summary>
        public virtual object getSource()
        {
            return this.shell;
        }

        public virtual string getText()
        {
            return null;
        }

        /// <summary>
        /// Validity is decided by the session, which receives this wrapper itself.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual bool isObjectValid()
        {
            return this.session.isObjectValid(this);
        }
        
        /// <summary>
        /// ObjectImpl.clone runs and its result is discarded; the returned object is the .NET
        /// shallow copy sharing root, session and shell.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        public virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.NonSerialized]
        [com.ms.vjsharp.cor.JavaFlags(32898)]
        private object _ncw_obj;

        /// <summary>
        /// Lazily creates one RenvonixShell_NCW and returns that instance on later calls.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public virtual object getNETCallableWrapper()
        {
            if (_ncw_obj == null)
            {
                _ncw_obj = new RenvonixShell_NCW(this);
            }
            return _ncw_obj;
        }
        /// <summary>
        /// Explicit IADShell properties forward to the get_ methods.
        /// </summary>
        ValreVo.IADBody ValreVo.IADShell.Body { get { return get_Body(); } }
        ValreVo.IADEdges ValreVo.IADShell.Edges { get { return get_Edges(); } }
        ValreVo.IADFaces ValreVo.IADShell.Faces { get { return get_Faces(); } }
        ValreVo.IADLump ValreVo.IADShell.Lump { get { return get_Lump(); } }
        ValreVo.IADPartSession ValreVo.IADShell.Part { get { return get_Part(); } }
        ValreVo.ADTopologyType ValreVo.IADShell.TopologyType { get { return get_TopologyType(); } }
        ValreVo.ADObjectType ValreVo.IADShell.Type { get { return get_Type(); } }
    }
}
