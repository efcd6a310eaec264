/*
 * Adds shell-specific reads to a part feature: its standard thickness, the faces with their own
 * thicknesses and those thickness values, the removed faces, and whether the shell goes outward.
 * Every getter checks validity through the part session and then reads the IShellOperation held by
 * the feature's design state, turning engine objects into automation wrappers through the session.
 * The thickness and face getters hand failures to ExceptionMap and return null, while
 * get_MultiThicknesses and get_IsShellOutward have no handler, so their errors reach the caller.
 */
namespace com.renvonix.automation
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [com.ms.vjsharp.cor.JavaInterfaces("4;com/ms/com/IUnknown;ValreVo/IADShellFeature;com/renvonix/utils/IAdapter;com/ms/vjsharp/com/ICOMAccessable;")]
    public class RenvonixShellFeature : RenvonixPartFeature, com.ms.com.IUnknown, ValreVo.IADShellFeature, com.renvonix.utils.IAdapter, com.ms.vjsharp.com.ICOMAccessable
    {        
        /// <summary>
        /// Copies of the constructor arguments that are also passed to the base feature; this class
        /// reads its own copies.
        /// </summary>
        private RenvonixRoot root;
        private com.renvonix.design.IDesignState state;
        private RenvonixPartSession session;
        
        public RenvonixShellFeature(RenvonixRoot root, RenvonixPartSession session, com.renvonix.design.IDesignState state) : base(root, session, state)
        {
            this.root = root;
            this.state = state;
            this.session = session;
        }
        
        public override ValreVo.ADPartFeatureType get_FeatureType()
        {
            return ValreVo.ADPartFeatureType.ADShellFeatureType;
        }

        /// <summary>
        /// Returns null when the feature is invalid, when the operation has no thickness parameter,
        /// or after a handled failure.
        /// </summary>
        public virtual ValreVo.IADParameter get_StandardThickness()
        {
            RenvonixShellFeature _this = this;
            RenvonixParameter result = null;
            if (_this.isObjectValid())
            {
                try
                {
                    com.renvonix.parametrics.IDoubleParameter parameter = _this.getOperation().getThickness();
                    // The wrapper is cast to RenvonixParameter; a wrapper of another type throws
                    // and is handled below.
                    result = (parameter != null) ? ((RenvonixParameter) _this.session.getAutomationWrapper(parameter)) : null;
                }
                catch (System.Exception throwable)
                {
                    java.lang.Throwable ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(throwable);
                    ExceptionMap.getSingleton().handleException(ex);
                    result = null;
                }
            }
            return result;
        }

        /// <summary>
        /// A valid feature yields a collector unless a failure is handled; it is empty when the
        /// operation has no multi-thickness face list.
        /// </summary>
        public virtual ValreVo.IObjectCollector get_MultiThicknessFaces()
        {
            RenvonixShellFeature _this = this;
            ValreVo.IObjectCollector result = null;
            if (_this.isObjectValid())
            {
                try
                {
                    com.fenvovio.jgl.Sequence multiThickFaces = _this.getOperation().getMultiThickFaces();
                    ObjectCollector collector = new ObjectCollector();
                    if (multiThickFaces != null)
                    {
                        // Walks the sequence with a forward iterator; elements that are not IFace
                        // are skipped, so the collector can hold fewer items than the sequence.
                        com.fenvovio.jgl.ForwardIterator faces = multiThickFaces.start();
                        while (faces.hasMoreElements())
                        {
                            object genCast = faces.get();
                            if (genCast is com.renvonix.topology.IFace)
                            {
                                RenvonixFace item = (RenvonixFace) _this.session.getAutomationWrapper((com.renvonix.topology.IFace) genCast);
                                collector.Add(item);
                            }
                            faces.advance();
                        }
                    }
                    result = collector;
                }
                catch (System.Exception throwable)
                {
                    java.lang.Throwable ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(throwable);
                    ExceptionMap.getSingleton().handleException(ex);
                    result = null;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the thickness values as a double array, or null when the feature is invalid;
        /// nothing here catches errors from the operation.
        /// </summary>
        public virtual System.Array get_MultiThicknesses()
        {
            RenvonixShellFeature _this = this;
            System.Array result;
            if (_this.isObjectValid())
            {
                double[] thicknesses = _this.getOperation().getThicknesses().@get();
                result = thicknesses;
            }
            else
            {
                result = null;
            }
            return result;
        }

        public virtual ValreVo.IObjectCollector get_RemovedFaces()
        {
            RenvonixShellFeature _this = this;
            ValreVo.IObjectCollector result = null;
            if (_this.isObjectValid())
            {
                try
                {
                    com.fenvovio.jgl.Sequence removedFaces = _this.getOperation().getRemovedFaces();
                    ObjectCollector collector = new ObjectCollector();
                    if (_this.isObjectValid())
                    {
                        com.fenvovio.jgl.ForwardIterator faces = removedFaces.start();
                        while (faces.hasMoreElements())
                        {
                            object genCast = faces.get();
                            // As with the multi-thickness faces, elements that are not IFace are
                            // left out.
                            if (genCast is com.renvonix.topology.IFace)
                            {
                                RenvonixFace item = (RenvonixFace) _this.session.getAutomationWrapper((com.renvonix.topology.IFace) genCast);
                                collector.Add(item);
                            }
                            faces.advance();
                        }
                    }
                    result = collector;
                }
                catch (System.Exception throwable)
                {
                    java.lang.Throwable ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(throwable);
                    ExceptionMap.getSingleton().handleException(ex);
                    result = null;
                }
            }
            return result;
        }

        /// <summary>
        /// True only for a positive thickness value: 2.0 gives true, while 0.0, -2.0 or a missing
        /// parameter give false.
        /// </summary>
        public virtual bool get_IsShellOutward()
        {
            RenvonixShellFeature _this = this;
            bool result = false;
            if (_this.isObjectValid())
            {
                com.renvonix.parametrics.IDoubleParameter parameter = _this.getOperation().getThickness();
                result = (parameter != null) ? (parameter.getDoubleValue() > 0.0) : false;
            }
            return result;
        }
        
        /// <summary>
        /// The adapter source is the design state, not the shell operation read from it.
        /// </summary>
        public override object getSource()
        {
            return this.state;
        }
        
        public override string getText()
        {
            return null;
        }
        
        /// <summary>
        /// Returns null for an invalid feature; the cast throws InvalidCastException if the design
        /// state holds an operation that is not an IShellOperation.
        /// </summary>
        private com.renvonix.design.IShellOperation getOperation()
        {
            RenvonixShellFeature _this = this;
            com.renvonix.design.IShellOperation result;
            if (_this.isObjectValid())
            {
                result = (com.renvonix.design.IShellOperation) _this.state.getOperation();
            }
            else
            {
                result = null;
            }
            return result;
        }
        
        /// <summary>
        /// The session receives this feature wrapper itself and decides whether it is still valid.
        /// </summary>
        private bool isObjectValid()
        {
            return this.session.isObjectValid(this);
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.NonSerialized]
        [com.ms.vjsharp.cor.JavaFlags(32898)]
        private object _ncw_obj;

        /// <summary>
        /// Overrides the base accessor so a shell feature gets its own cached
        /// RenvonixShellFeature_NCW instead of the base wrapper.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public override object getNETCallableWrapper()
        {
            if (_ncw_obj == null)
            {
                _ncw_obj = new RenvonixShellFeature_NCW(this);
            }
            return _ncw_obj;
        }
        /// <summary>
        /// Explicit properties forward to the get_ methods; FeatureType is exposed through
        /// IADPartFeature.
        /// </summary>
        bool ValreVo.IADShellFeature.IsShellOutward { get { return get_IsShellOutward(); } }
        ValreVo.IObjectCollector ValreVo.IADShellFeature.MultiThicknessFaces { get { return get_MultiThicknessFaces(); } }
        global::System.Array ValreVo.IADShellFeature.MultiThicknesses { get { return get_MultiThicknesses(); } }
        ValreVo.IObjectCollector ValreVo.IADShellFeature.RemovedFaces { get { return get_RemovedFaces(); } }
        ValreVo.IADParameter ValreVo.IADShellFeature.StandardThickness { get { return get_StandardThickness(); } }
        ValreVo.ADPartFeatureType ValreVo.IADPartFeature.FeatureType { get { return get_FeatureType(); } }
    }
}
